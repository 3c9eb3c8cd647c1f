/*
 * Builds the PMSI export archive for either the GENRSA or the PREFACE flow, and computes the
 * signature files that go into it. Creer drives one run. First the matching PrepareExport method
 * queues files onto the shared ePOPArchive: the export directory's files, the signature file and,
 * when establishments are merged, a generated node file. Then GenererFichierExport fills the
 * archive header, names the output file and calls construitArchive. The static
 * CreerFichierSignatureDatim methods copy a filtered subset of the saved input and output files
 * into a TempoSignature folder, sort it, and store ControlIntegrite.CalculVersion's result both on
 * the engine class and in a text file. Most methods show a message box and return false on
 * failure, while AjoutExport and CopyDir let exceptions propagate.
 */
using System;
using System.IO;
using GestionArchivePop;
using System.Collections;
using System.Windows.Forms;
using UtilPOP;
using Quatevia.Pmsi.Utils;
using Quatevia.Pmsi.Lamda.Metier.Preface;
using Quatevia.Pmsi.Lamda.Metier.Genrsa;
using Quatevia.Pmsi.Commun;
using System.Configuration;
using System.Text;
using System.Collections.Generic;
using Quatevia.ePOP3;

namespace Quatevia.Pmsi.Lamda.Metier.Epop
{
    /// <summary>
    /// Each instance owns one archive, so the files queued by the preparation step and the header
    /// set by GenererFichierExport must go through the same instance.
    /// </summary>
    public class Export
    {
        /// <summary>
        /// Created once in the constructor. AjoutExport feeds it and GenererFichierExport
        /// configures and builds it, so queued files and header values live as long as this Export
        /// instance.
        /// </summary>
        private ePOPArchive ArchiveEpop;

    	public Export()
    	{
            ArchiveEpop = new ePOPArchive();
    	}
    
        /// <summary>
        /// Runs a whole export for type "GENRSA" or "PREFACE", using an exact, case-sensitive
        /// comparison. Any other value skips preparation and goes straight to GenererFichierExport,
        /// where neither branch matches, so the archive path and archive type stay empty. Returns
        /// true only when every step returned true.
        /// </summary>
        public bool Creer(string type)
        {
            try
            {

                if (type == "GENRSA")
                {
                    // A failed preparation, already shown to the user, stops the archive.
                    if (!PrepareExportGenrsa())
                    {
                        return false;
                    }
                }

                // The PREFACE preparation also rewrites its signature file before queuing it,
                // while the GENRSA path only queues the existing path.
                if (type == "PREFACE")
                {
                    if (!PrepareExportPreface())
                    {
                        return false;
                    }
                }

                // Runs after preparation so that every queued file is already on ArchiveEpop when
                // construitArchive is called.
                if (!GenererFichierExport(type))
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                // Each called method catches and reports its own errors, so this box appears only
                // for exceptions escaping them.
                String message;
                message = "L'export des données PMSI ne c'est pas déroulé correctement. \r\n\r\n";
                message += ex.Message;
                MessageBox.Show(message, "Export des données", MessageBoxButtons.OK, MessageBoxIcon.Warning);    
                return false;
            }
        }

        /// <summary>
        /// Queues, in this order, every file currently in RepGenrsa.ExporterGenrsa, then the GENRSA
        /// signature file, then, in merge mode, a freshly written node file. Returns false when
        /// node file creation fails (its message was already shown) or on any exception.
        /// </summary>
        public bool PrepareExportGenrsa()
        {
            StreamWriter sw = null;
            String[] liste;
            string repGenrsaTempo = RepGenrsa.WksGenrsa;
            try
            {
                string ficFusion;
                int i;

                // Directory.GetFiles lists top-level files only. An empty directory just skips the
                // loop, and a missing one throws into the catch below.
                liste = Directory.GetFiles(RepGenrsa.ExporterGenrsa);
                if (liste.Length != 0)
                {
                    for (i = 0; i < liste.Length; i++)
                    {
                        AjoutExport(liste[i]);
                    }
                }

                // The signature file is queued by path only and is not written here.
                // CreerFichierSignatureDatimGENRSA is the method in this class that writes to this
                // path.
                AjoutExport(MoteurGenrsa.FichierSignatureDatim);

                if(Moteur.FusionEtab)
                {
                    // The node file name follows the archive naming roots. With a changed number
                    // it is the sending root plus "e.noeud.txt", otherwise the processing root
                    // plus ".noeud.txt". Both are appended to WksGenrsa with no separator, so that
                    // path has to end with one.
                    if (Moteur.ChangementNoFiness)
                    {
                        ficFusion = repGenrsaTempo + Moteur.ChaineRacineNomTraitementEnvoi + "e.noeud.txt";
                    }
                    else
                    {
                        ficFusion = repGenrsaTempo + Moteur.ChaineRacineNomTraitement + ".noeud.txt";
                    }

                    if (!CreerFicFusionEPmsi(repGenrsaTempo, ficFusion))
                    {
                        return false;
                    }

                    AjoutExport(ficFusion);
                    // The copy lands in the export directory after it was listed above, so this
                    // .fusionne file is not queued in the current run. File.Copy without overwrite
                    // throws if a .fusionne of that name already exists, and the method then
                    // returns false.
                    File.Copy(ficFusion, RepGenrsa.ExporterGenrsa + Moteur.ChaineRacineNomTraitement + ".fusionne");

                }
                return true;
            }
            catch (Exception ex)
            {
                String message;
                message = "ERREUR lors de la préparation du fichier à exporter pour GENRSA.\r\n";
                message += "\r\n\r\n" + ex.Message;
                MessageBox.Show(message, "Export des données", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                if (sw != null)
                    sw.Close();
            }
        }

        /// <summary>
        /// Same steps as PrepareExportGenrsa, applied to the PREFACE directories, except that the
        /// signature file is first regenerated. The boolean result of
        /// CreerFichierSignatureDatimPREFACE is not checked: on failure that method shows its own
        /// message and this one continues.
        /// </summary>
        public bool PrepareExportPreface()
        {
            StreamWriter sw = null;
            String[] liste;

            string repPrefaceTempo = RepPreface.WksPreface;
            try
            {
                string ficFusion;
                int i;


                // Runs before the listing and before the signature path is queued. It also sets
                // MoteurPreface.ChaineSignatureDatim, which GenererFichierExport later uses as the
                // archive ID.
                CreerFichierSignatureDatimPREFACE();
                liste = Directory.GetFiles(RepPreface.ExporterPreface);
                if (liste.Length != 0)
                {
                    for (i = 0; i < liste.Length; i++)
                    {
                        AjoutExport(liste[i]);
                    }
                }

                //sauvegarde du fichier de signature
                AjoutExport(MoteurPreface.FichierSignatureDatim);

                if (Moteur.FusionEtab)
                {
                    if (Moteur.ChangementNoFiness)
                    {
                        // Same naming rule as the GENRSA node file, here rooted in the WksPreface
                        // work directory.
                        ficFusion = repPrefaceTempo + Moteur.ChaineRacineNomTraitementEnvoi + "e.noeud.txt";
                    }
                    else
                    {
                        ficFusion = repPrefaceTempo + Moteur.ChaineRacineNomTraitement + ".noeud.txt";
                    }
                    
                    if (!CreerFicFusionEPmsi(repPrefaceTempo, ficFusion))
                    {
                        return false;
                    }

                    AjoutExport(ficFusion);
                    // As for GENRSA, the .fusionne copy is made after the directory listing and
                    // does not overwrite an existing file.
                    File.Copy(ficFusion, RepPreface.ExporterPreface + Moteur.ChaineRacineNomTraitement + ".fusionne");
                }

                return true;
            }
            catch (Exception ex)
            {
                String message;
                message = "ERREUR lors de la préparation du fichier à exporter pour PREFACE.\r\n";
                message += "\r\n\r\n" + ex.Message;
                MessageBox.Show(message, "Export des données", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                if (sw != null)
                    sw.Close();
            }
        }

        /// <summary>
        /// Writes the node file fic by keeping the first nine characters of each line of the
        /// IPMSIPMA file in the Lamda directory. For example, a line "123456789ABC" becomes
        /// "123456789". A line shorter than nine characters makes Substring throw, which is
        /// reported and returns false.
        /// </summary>
        public bool CreerFicFusionEPmsi(string rep, string fic)
        {
            StreamWriter sw = null;
            try
            {
                string ligne, IpmsipmaFic;

                IpmsipmaFic = Directories.Lamda + "IPMSIPMA";
                // The writer is opened, truncating fic, before IPMSIPMA is checked, so a missing
                // IPMSIPMA still yields an empty node file and a true result.
                sw = new StreamWriter(fic, false, System.Text.Encoding.Default);

                if (File.Exists(IpmsipmaFic))
                {
                    // Reading and writing both use Encoding.Default, so the copied prefixes stay
                    // in the same code page.
                    using (StreamReader sr = new StreamReader(IpmsipmaFic, System.Text.Encoding.Default))
                    {
                        while ((ligne = sr.ReadLine()) != null)
                        {
                            sw.WriteLine(ligne.Substring(0, 9));
                        }
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                string message = String.Format("ERREUR lors de la création du fichier des noeuds.{0}{0}{1}", Environment.NewLine, ex.Message);
                MessageBox.Show(message, "message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                // Closing in finally flushes whatever was written, even when the read loop fails.
                if (sw != null)
                    sw.Close();
            }
        }

        /// <summary>
        /// Fills the archive header, derives the output file name, resets a GestionExport work
        /// folder and builds the archive. The header number is the sending number when
        /// ChangementNoFiness is set, otherwise the normal one. Year and period come from Moteur,
        /// while target application, field and status are fixed strings.
        /// </summary>
        public bool GenererFichierExport(string type)
        {
            String chFic, typeArchive, signatureApplicationGeneratrice, temporaire;
            Boolean retourFonction;

            try
            {
                //définition des info de l'entête du fichier d'export
                if(Moteur.ChangementNoFiness)
                {
                    ArchiveEpop.Finess = Moteur.ChaineNoFinessEnvoi;
                }
                else
                {
                    ArchiveEpop.Finess = Moteur.ChaineNoFiness;
                }
                ArchiveEpop.Annee = Moteur.ChaineAnnee;
                ArchiveEpop.Periode = Moteur.ChainePeriode;
                ArchiveEpop.ApplicationCible = "Base nationale";
                ArchiveEpop.ChampPMSI = "Info Détail Résumé";
                ArchiveEpop.Statut = "Production";

                    chFic = string.Empty;
                    typeArchive = string.Empty;
                    // The sending root is rebuilt on every call from the header number, year and
                    // period, each followed by a dot. Number "F", year "A" and period "P" give
                    // "F.A.P.". It is set before InitialiseRacineNomTraitement is called.
                    Moteur.ChaineRacineNomTraitementEnvoi = ArchiveEpop.Finess + "." + Moteur.ChaineAnnee + "." + Moteur.ChainePeriode + ".";
                        
                    Moteur.InitialiseRacineNomTraitement();


                // The value read from MoteurGenrsa.FichierExport is replaced a few lines below in
                // both branches.
                if(type == "GENRSA")
                {
                    //nom du fichier export pour GENRSA
                    chFic = MoteurGenrsa.FichierExport;
                    typeArchive = "Acquittement d'archive";

                    //on purge le dossier d'export
                    Dossier.SupprimeFichiers(RepGenrsa.ExportGenrsa);

                    // GENRSA naming: the sending root plus ".RETEPMSIPMA" when the number changed,
                    // otherwise the processing root plus ".RETLPMSIPMA". Because the sending root
                    // already ends with a dot, "F.A.P." yields "F.A.P..RETEPMSIPMA".
                    if (Moteur.ChangementNoFiness)
                    {
                        chFic = RepGenrsa.ExportGenrsa + Moteur.ChaineRacineNomTraitementEnvoi + ".RETEPMSIPMA";
                    }
                    else
                    {
                        chFic = RepGenrsa.ExportGenrsa + Moteur.ChaineRacineNomTraitement + ".RETLPMSIPMA";
                    }
                    
                    // Stores the full path back on MoteurGenrsa, so the built file's location is
                    // available through FichierExport.
                    MoteurGenrsa.FichierExport = chFic;

                    // The ID is the value CreerFichierSignatureDatimGENRSA stored. It matches the
                    // first line of the queued signature file only if that method ran after the
                    // signatures last changed.
                    ArchiveEpop.ArchiveID = MoteurGenrsa.ChaineSignatureDatim;
                }

                if (type == "PREFACE")
                {
                    //nom du fichier export pour PREFACE
                    chFic = MoteurPreface.FichierExport;
                    typeArchive = "Acquittement d'archive";

                    //on purge le dossier d'export au cas ou
                    Dossier.SupprimeFichiers(RepPreface.ExportPreface);

                    // Unlike GENRSA, PREFACE uses ".RETEPMSIPMA" in both cases, and only the root
                    // differs.
                    if (Moteur.ChangementNoFiness)
                    {
                        chFic = RepPreface.ExportPreface + Moteur.ChaineRacineNomTraitementEnvoi + ".RETEPMSIPMA";
                    }
                    else
                    {
                        chFic = RepPreface.ExportPreface + Moteur.ChaineRacineNomTraitement + ".RETEPMSIPMA";
                    }
                    MoteurPreface.FichierExport = chFic;

                    // Through Creer, PrepareExportPreface has just recomputed this signature, so
                    // the ID matches the first line of the queued PREFACE signature file.
                    ArchiveEpop.ArchiveID = MoteurPreface.ChaineSignatureDatim;
                }


                // For a type other than the two handled, both values are still the empty strings
                // set above.
                ArchiveEpop.ArchiveFilePath = chFic;
                ArchiveEpop.TypeArchive = typeArchive;


                //info du générateur : c'est l'application cliente qui l'a fournit
                String ChaineNomApplication = ConfigurationSettings.AppSettings["NomApplication"];
                // Both keys come from appSettings. A missing key gives null, which concatenation
                // treats as empty, so the generator name becomes, for example, "Name/" or just
                // "/".
                String ChaineNomEditeur = ConfigurationSettings.AppSettings["EditeurApplication"];

                signatureApplicationGeneratrice = ChaineNomApplication + @"/" + ChaineNomEditeur;
                ArchiveEpop.ApplicationGeneratrice = signatureApplicationGeneratrice;
                ArchiveEpop.SignatureApplicationGeneratrice = Moteur.ChaineSignatureApplication;
                // The export is always a single-part archive: part "01/01", number "01", data file
                // name "EPMSI".
                ArchiveEpop.NbPartiesArchive = "01/01";
                ArchiveEpop.NumeroArchive = "01";
                ArchiveEpop.DatafileName = "EPMSI";

                // The work folder sits under the Lamda directory and is created when missing,
                // otherwise emptied, so it starts each build with no files.
                temporaire = Directories.Lamda + "GestionExport";
                if (!Directory.Exists(temporaire))
                {
                    Directory.CreateDirectory(temporaire);
                }
                else
                {
                    Dossier.SupprimeFichiers(temporaire);
                }
                ArchiveEpop.RepertoireTemporaire = temporaire;

                //construction de l'archive
                ArchiveEpop.construitArchive();

                if (!Directory.Exists(temporaire))
                {
                    Directory.Delete(temporaire);
                }

                retourFonction = true;
            }
            catch (Exception ex)
            {
                string message = "Le fichier d'export n'a pas pu être créé : \r\n";
                message += "\r\n\r\n" + ex.Message;
                MessageBox.Show(message, "Export des données", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Every failure in this method, including one inside construitArchive, ends here
                // with one message and false.
                retourFonction = false;
            }
            return retourFonction;
        }

        /// <summary>
        /// Static and independent of ArchiveEpop. It puts the single file ficExport in a new Basket
        /// and exports it to repExport, showing any failure and returning false.
        /// </summary>
        public static bool ExportBasket(string repExport, string ficExport)
        {
            Basket basket = new Basket("");
           try
	        {
                basket.AddFile(ficExport);

                basket.Export(repExport);
                return true;
            }
           catch (Exception ex)
           {
               String message;
               message = "Erreur lors de l'export des fichiers.";
               message = message + System.Environment.NewLine + System.Environment.NewLine;
               message += ex.Message;
               MessageBox.Show(message, "Export des données", MessageBoxButtons.OK, MessageBoxIcon.Warning);
               return false;
           }
        }

        /// <summary>
        /// Writes the GENRSA signature file and sets MoteurGenrsa.ChaineSignatureDatim. The first
        /// line is the signature over the filtered SauvIn and SauvOut files, and the second is the
        /// control value from ControleCnamGenrsa. Merged runs then append fields gathered from .TXT
        /// files. Other runs append the archive signature, a second signature over the entry
        /// directories, and names and signatures held on Moteur and MoteurGenrsa.
        /// </summary>
        public static bool CreerFichierSignatureDatimGENRSA(bool fusion)
        {
            ArrayList listeFoFicFusion = new ArrayList();
            ArrayList listeSortieEntree = new ArrayList();

            // The work folder is created when missing, otherwise emptied, so only this call's
            // copies are signed.
            string repTempo = RepGenrsa.WksGenrsa + @"\TempoSignature\";
            StreamWriter sw = null;
            StreamReader sr = null;
            string ligneLue;
            int numLig = 0;
            string contenuFoRSA = string.Empty;
            string contenuFoRSS = string.Empty;
            string contenuFoRCM1 = string.Empty;
            string contenuFoRAC = string.Empty;
            string contenuFoRAT = string.Empty;
            string contenuFoRAF = string.Empty;
            string contenuFoRAM = string.Empty;

            try
            {
                if (!Directory.Exists(repTempo))
                {
                    Directory.CreateDirectory(repTempo);
                }
                else
                {
                    Dossier.SupprimeFichiers(repTempo);
                }

                // Opening the writer truncates any previous signature file, so a failure later on
                // leaves it partial or empty.
                sw = new StreamWriter(MoteurGenrsa.FichierSignatureDatim, false, System.Text.Encoding.Default);
                //fichiers de la fusion
                String[] fichiers = Directory.GetFiles(RepGenrsa.SauvIn);
                String[] fichiersOut = Directory.GetFiles(RepGenrsa.SauvOut);
                // Input files come first, then output files. The entries are full paths, so only
                // the text after the last backslash is tested and used as the copy name.
                listeFoFicFusion.AddRange(fichiers);
                listeFoFicFusion.AddRange(fichiersOut);

                //on supprime META-INF du repertoire temporaire
                if (!Directory.Exists(repTempo))
                {
                    Directory.CreateDirectory(repTempo);
                }
                for (int i = 0; i < listeFoFicFusion.Count; i++)
                {
                    string[] LesFichiers = listeFoFicFusion[i].ToString().Split('\\');
                    string FichierEnCours = LesFichiers[LesFichiers.Length - 1];
                    // EndsWith is case-sensitive here, so only uppercase .MF, .RSA, .RSS, .RCM and
                    // .TXT are excluded, and "x.rsa" would be copied and signed. Two files with
                    // the same name in SauvIn and SauvOut make the second File.Copy throw, because
                    // it does not overwrite.
                    if (!FichierEnCours.EndsWith(".MF") && !FichierEnCours.EndsWith(".RSA") && !FichierEnCours.EndsWith(".RSS") && !FichierEnCours.EndsWith(".RCM") && !FichierEnCours.EndsWith(".TXT"))
                        File.Copy(listeFoFicFusion[i].ToString(), repTempo + FichierEnCours);
                }

                String[] fichiersFO = Directory.GetFiles(repTempo);
                // Directory.GetFiles returns no guaranteed order, so sorting the paths keeps the
                // input to CalculVersion stable between runs.
                Array.Sort(fichiersFO);
                MoteurGenrsa.ChaineSignatureDatim = ControlIntegrite.CalculVersion(fichiersFO);

                
                sw.WriteLine(MoteurGenrsa.ChaineSignatureDatim);

                //on intègre le controle cnam signature datim PMSIPMA
                string ctlCnam = ControleCnamGenrsa.CalcCtlCNAM();
                sw.WriteLine(ctlCnam);

                // In merge mode the same input and output list is scanned a second time, now
                // keeping only the .TXT files.
                if (fusion)
                {
                    for (int i = 0; i < listeFoFicFusion.Count; i++)
                    {
                        string[] LesFichiers = listeFoFicFusion[i].ToString().Split('\\');
                        string FichierEnCours = LesFichiers[LesFichiers.Length - 1];
                        if (FichierEnCours.EndsWith(".TXT"))
                        {
                            sr = new StreamReader(listeFoFicFusion[i].ToString(), System.Text.Encoding.Default);
                            numLig = 1;
                            while ((ligneLue = sr.ReadLine()) != null)
                            {
                                if (numLig == 3)
                                {
                                    contenuFoRSA = contenuFoRSA + ligneLue + ";";
                                }
                                else if (numLig == 4)
                                {
                                    contenuFoRSS = contenuFoRSS + ligneLue + ";";
                                }
                                else if (numLig == 6)
                                {
                                    contenuFoRCM1 = contenuFoRCM1 + ligneLue + ";";
                                }
                                else if (numLig == 7)
                                {
                                    contenuFoRAC = contenuFoRAC + ligneLue + ";";
                                }
                                else if (numLig == 8)
                                {
                                    contenuFoRAT = contenuFoRAT + ligneLue + ";";
                                }
                                else if (numLig == 9)
                                {
                                    contenuFoRAF = contenuFoRAF + ligneLue + ";";
                                }
                                else if (numLig == 10)
                                {
                                    contenuFoRAM = contenuFoRAM + ligneLue + ";";
                                }
                                numLig = numLig + 1;
                            }
                        }
                    }

                    //on retire le ; de fin
                    sw.WriteLine(contenuFoRSA.Substring(0, contenuFoRSA.Length - 1));
                    // Each trailing ";" is cut, so "a;b;" is written as "a;b". If no .TXT file
                    // reached a given line, that string is empty, Substring(0, -1) throws, and the
                    // method ends in the catch with false.
                    sw.WriteLine(contenuFoRSS.Substring(0, contenuFoRSS.Length - 1));
                    // The LAMDA backup name sits between the RSS and RCM1 lines, so the written
                    // order differs from the order in which the fields were read.
                    sw.WriteLine(Moteur.ChaineNomFichierSauvegardeLAMDA);
                    sw.WriteLine(contenuFoRCM1.Substring(0, contenuFoRCM1.Length - 1));
                    sw.WriteLine(contenuFoRAC.Substring(0, contenuFoRAC.Length - 1));
                    sw.WriteLine(contenuFoRAT.Substring(0, contenuFoRAT.Length - 1));
                    sw.WriteLine(contenuFoRAF.Substring(0, contenuFoRAF.Length - 1));
                    sw.WriteLine(contenuFoRAM.Substring(0, contenuFoRAM.Length - 1));
                }
                else
                {
                    // Non-merged layout: third line is the archive signature held on MoteurGenrsa,
                    // fourth is a second signature over the entry directories.
                    sw.WriteLine(MoteurGenrsa.ChaineSignatureArchiveEpmsi);

                    //on purge le répertoire temporaire
                    Dossier.SupprimeFichiers(repTempo);

                    //fichiers inconsolidés
                    String[] fichiersEntree = Directory.GetFiles(RepGenrsa.SauvInEntree);
                    String[] fichiersOutEntree = Directory.GetFiles(RepGenrsa.SauvOutEntree);
                    listeSortieEntree.AddRange(fichiersEntree);
                    listeSortieEntree.AddRange(fichiersOutEntree);

                    //on supprime META-INF du repertoire temporaire
                    if (!Directory.Exists(repTempo))
                    {
                        Directory.CreateDirectory(repTempo);
                    }
                    for (int i = 0; i < listeSortieEntree.Count; i++)
                    {
                        string[] LesFichiers = listeSortieEntree[i].ToString().Split('\\');
                        string FichierEnCours = LesFichiers[LesFichiers.Length - 1];
                        // This filter tests lowercase extensions and does not exclude .TXT files,
                        // unlike the filter used for the main signature.
                        if (!FichierEnCours.EndsWith(".MF") && !FichierEnCours.EndsWith(".rsa") && !FichierEnCours.EndsWith(".rss") && !FichierEnCours.EndsWith(".rcm"))
                            File.Copy(listeSortieEntree[i].ToString(), repTempo + FichierEnCours);
                    }

                    fichiersFO = Directory.GetFiles(repTempo);
                    Array.Sort(fichiersFO);
                    // This second signature is only written to the file and is not stored on
                    // MoteurGenrsa.
                    sw.WriteLine(ControlIntegrite.CalculVersion(fichiersFO));

                    Dossier.SupprimeFichiers(repTempo);
                    // The work folder is removed only in this branch, while in merge mode the
                    // copies stay until the next call empties it.
                    Directory.Delete(repTempo);
                    // The last six lines are, in fixed order: LAMDA backup name, GENRSA update
                    // backup name, consolidated signature, consolidated backup name, previous
                    // consolidated signature and previous consolidated backup name. The
                    // consolidated signature is the value
                    // CreerFichierSignatureDatimGENRSAConsolidee stores.
                    sw.WriteLine(Moteur.ChaineNomFichierSauvegardeLAMDA);
                    sw.WriteLine(Moteur.ChaineNomFichierSauvegardeGENRSAMaj);
                    sw.WriteLine(MoteurGenrsa.ChaineSignatureDatimConsolidee);
                    sw.WriteLine(Moteur.ChaineNomFichierSauvegardeConsolidee);
                    sw.WriteLine(Moteur.ChaineSignatureSauvegardeConsolideePrecedente);
                    sw.WriteLine(Moteur.ChaineNomFichierSauvegardeConsolideePrecedente);
                }

                return true;
            }
            catch (Exception ex)
            {
                string message = "ERREUR lors du calcul de la signature PMSIPMA.\r\n";
                message += "\r\n\r\n" + ex.Message;
                MessageBox.Show(message, "Export des données", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                if (sw != null)
                    sw.Close();
                if (sr != null)
                    sr.Close();
            }
        }

        /// <summary>
        /// Computes the consolidated signature over SauvInConsolidee and SauvOutConsolidee with the
        /// same copy, sort and CalculVersion steps. It stores the result on MoteurGenrsa and writes
        /// it as the only line of FichierSignatureDatimConsolidee. The work folder is left in place
        /// at the end.
        /// </summary>
        public static bool CreerFichierSignatureDatimGENRSAConsolidee()
        {
            ArrayList listeFoFicFusion = new ArrayList();

            string repTempo = RepGenrsa.WksGenrsa + @"\TempoSignature\";
            StreamWriter sw = null;
            StreamReader sr = null;

            try
            {
                if (!Directory.Exists(repTempo))
                {
                    Directory.CreateDirectory(repTempo);
                }
                else
                {
                    Dossier.SupprimeFichiers(repTempo);
                }

                sw = new StreamWriter(MoteurGenrsa.FichierSignatureDatimConsolidee, false, System.Text.Encoding.Default);
                //fichiers de la fusion
                String[] fichiersEntree = Directory.GetFiles(RepGenrsa.SauvInConsolidee);
                String[] fichiersOutEntree = Directory.GetFiles(RepGenrsa.SauvOutConsolidee);
                listeFoFicFusion.AddRange(fichiersEntree);
                listeFoFicFusion.AddRange(fichiersOutEntree);

                //on supprime META-INF du repertoire temporaire
                if (!Directory.Exists(repTempo))
                {
                    Directory.CreateDirectory(repTempo);
                }
                for (int i = 0; i < listeFoFicFusion.Count; i++)
                {
                    string[] LesFichiers = listeFoFicFusion[i].ToString().Split('\\');
                    string FichierEnCours = LesFichiers[LesFichiers.Length - 1];
                    // Lowercase extensions are excluded, and the last test is "txt" without a dot,
                    // so any name ending in those three letters is skipped.
                    if (!FichierEnCours.EndsWith(".MF") && !FichierEnCours.EndsWith(".rsa") && !FichierEnCours.EndsWith(".rss") && !FichierEnCours.EndsWith(".rcm") && !FichierEnCours.EndsWith("txt"))
                        File.Copy(listeFoFicFusion[i].ToString(), repTempo + FichierEnCours);
                }

                String[] fichiersFO = Directory.GetFiles(repTempo);
                Array.Sort(fichiersFO);
                MoteurGenrsa.ChaineSignatureDatimConsolidee = ControlIntegrite.CalculVersion(fichiersFO);

                sw.WriteLine(MoteurGenrsa.ChaineSignatureDatimConsolidee);

                return true;
            }
            catch (Exception ex)
            {
                string message = "ERREUR lors du calcul de la signature PMSIPMA.\r\n";
                message += "\r\n\r\n" + ex.Message;
                MessageBox.Show(message, "Export des données", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                if (sw != null)
                    sw.Close();
                if (sr != null)
                    sr.Close();
            }
        }

        /// <summary>
        /// Writes the PREFACE signature file with three lines: the signature over the filtered
        /// SauvIn and SauvOut files, the control value from ControleCnamPreface, and the archive
        /// signature held on MoteurPreface. The signature is also stored on
        /// MoteurPreface.ChaineSignatureDatim, which GenererFichierExport uses as the archive ID.
        /// </summary>
        public static bool CreerFichierSignatureDatimPREFACE()
        {
            ArrayList listeFoFicFusion = new ArrayList();

            string repTempo = RepPreface.WksPreface + @"\TempoSignature\";
            StreamWriter sw = null;

            try
            {
                sw = new StreamWriter(MoteurPreface.FichierSignatureDatim, false, System.Text.Encoding.Default);
                //fichiers de la fusion
                String[] fichiersEntree = Directory.GetFiles(RepPreface.SauvIn);
                String[] fichiersOutEntree = Directory.GetFiles(RepPreface.SauvOut);
                listeFoFicFusion.AddRange(fichiersEntree);
                listeFoFicFusion.AddRange(fichiersOutEntree);

                //on supprime META-INF du repertoire temporaire
                if (!Directory.Exists(repTempo))
                {
                    Directory.CreateDirectory(repTempo);
                }
                for (int i = 0; i < listeFoFicFusion.Count; i++)
                {
                    string[] LesFichiers = listeFoFicFusion[i].ToString().Split('\\');
                    string FichierEnCours = LesFichiers[LesFichiers.Length - 1];
                    // Only .MF and lowercase .rsa, .rss and .rcm are excluded, so .TXT files and
                    // uppercase variants are signed.
                    if (!FichierEnCours.EndsWith(".MF") && !FichierEnCours.EndsWith(".rsa") && !FichierEnCours.EndsWith(".rss") && !FichierEnCours.EndsWith(".rcm"))
                        File.Copy(listeFoFicFusion[i].ToString(), repTempo + FichierEnCours);
                }

                String[] fichiersFO = Directory.GetFiles(repTempo);
                Array.Sort(fichiersFO);
                MoteurPreface.ChaineSignatureDatim = ControlIntegrite.CalculVersion(fichiersFO);

                sw.WriteLine(MoteurPreface.ChaineSignatureDatim);

                //on intègre le controle cnam signature datim PMSIPMA
                string ctlCnam = ControleCnamPreface.CalcCtlCNAM();
                sw.WriteLine(ctlCnam);

                sw.WriteLine(MoteurPreface.ChaineSignatureArchiveEpmsi);

                // Removing the copies and the folder on success leaves no TempoSignature folder
                // for the next run.
                Dossier.SupprimeFichiers(repTempo);
                Directory.Delete(repTempo);

                return true;
            }
            catch (Exception ex)
            {
                string message = "ERREUR lors du calcul de la signature PMSIPMA.\r\n";
                message += "\r\n\r\n" + ex.Message;
                MessageBox.Show(message, "Export des données", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                if (sw != null)
                    sw.Close();
            }
        }

        /// <summary>
        /// The only path by which files reach ArchiveEpop. Exceptions from ajoutFichier are not
        /// caught here and reach the caller's catch.
        /// </summary>
        public void AjoutExport(string fichier)
        {
            ArchiveEpop.ajoutFichier(fichier);
        }

        #region methodes de copie de repertoire
        
        /// <summary>
        /// Copies the top-level files of sourceDir into destDir, overwriting files of the same
        /// name. Subdirectories are not copied, and a missing source does nothing. If destDir does
        /// not exist, File.Copy throws, and the catch rethrows the exception unchanged with its
        /// stack trace.
        /// </summary>
        public static void CopyDir(string sourceDir, string destDir)
    	{
    		try
    		{
                DirectoryInfo dir = new DirectoryInfo(sourceDir);
                if (dir.Exists) { 
                  foreach (String f1 in Directory.GetFiles(sourceDir)) 
                  { 
                    String destName = Path.Combine(destDir, Path.GetFileName(f1)); 
                    File.Copy(f1, destName, true); 
                  } 
                }
    		}
    		catch
    		{
        		throw;
			}
		}

        #endregion

    }
}
