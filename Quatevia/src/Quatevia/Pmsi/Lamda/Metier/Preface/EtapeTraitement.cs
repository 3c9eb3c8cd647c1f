/*
 * Runs the Preface Traitement step. The native control leclc is called on the concatenated invoice
 * file, then the anonymisation files are built, a delays file is computed from the same
 * concatenated file, and the final RSFA file is created. Sub-steps are reported to Suivi with
 * their Etapes.Preface codes, and Traitement returns false at the first failure it tests.
 * CalculDelais turns each typed invoice line into a fixed-width line of ages or day counts, using
 * CalculAge and NbJoursEntre2Dates. RecopieFichiersPourSauvegarde runs separately from Traitement
 * and copies the input, final and log files into the RepPreface backup directories.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Globalization;

namespace Quatevia.Pmsi.Lamda.Metier.Preface
{
    #region Classe de gestion de l'étape de Traitement
    /// <summary>
    /// Classe de gestion de l'étape de Traitement
    /// </summary>
    internal class EtapeTraitement
    {
        /// <summary>
        /// Traitement de l'étape.
        /// </summary>
        /// <returns>Vrai si pas d'erreur.</returns>
        public static bool Traitement()
        {
            Anonymisation.Initialiser();
            // Each reported sub-step resets Suivi.DateHeureDebut, calls RenseigneInit with its
            // code, does its work, then calls Renseigne with the same code. A failing step returns
            // before its Renseigne call.
            Suivi.DateHeureDebut = DateTime.Now;
            Suivi.RenseigneInit(Convert.ToInt32(Etapes.Preface.TraitementCreaFicAnonymisation), "{0}", CstCommun.Suivi.etapeExecutee);

            // Test de retour du programme de contrôle
            int resultat = 0;
            // The native control runs on the concatenated file with fixed arguments: lettre "02",
            // the bare output name ficDSFGenere.txt, and "0.9992" for all four coefficients.
            resultat = LanceControle(RepPreface.RepTravailPreface, MoteurPreface.FicFactConcatene, "ficDSFGenere.txt", "02", "0.9992", "0.9992", "0.9992", "0.9992");
            if (resultat != 0)
            {
                // LanceControle returns 99 after it has already shown the exception message, so no
                // second message is shown here. Any other non-zero code is shown with its value. A
                // native return of 99 also takes this silent path.
                if (resultat != 99)
                {
                    MessageBox.Show("Une erreur est survenue lors du traitement du fichier " + MoteurPreface.FicFactConcatene + ".\r\n Code Retour = " + resultat, "Message d'erreur", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                return false;
            }

            Suivi.Renseigne(Convert.ToInt32(Etapes.Preface.TraitementCreaFicAnonymisation), "{0}", CstCommun.Suivi.etapeExecutee);

            Suivi.DateHeureDebut = DateTime.Now;
            Suivi.RenseigneInit(Convert.ToInt32(Etapes.Preface.TraitementCreaFicAnoHosp), "{0}", CstCommun.Suivi.etapeExecutee);

            // No result is tested here, so this sub-step is marked done whenever CreaAnoInter
            // returns without throwing.
            Anonymisation.CreaAnoInter(MoteurPreface.FicFactConcatene);
            Suivi.Renseigne(Convert.ToInt32(Etapes.Preface.TraitementCreaFicAnoHosp), "{0}", CstCommun.Suivi.etapeExecutee);

            Suivi.DateHeureDebut = DateTime.Now;
            Suivi.RenseigneInit(Convert.ToInt32(Etapes.Preface.TraitementCalculDelais), "{0}", CstCommun.Suivi.etapeExecutee);
            // CalculDelais shows its own error message; a partial delays file stops the processing.
            if (!CalculDelais())
                return false;
            Suivi.Renseigne(Convert.ToInt32(Etapes.Preface.TraitementCalculDelais), "{0}", CstCommun.Suivi.etapeExecutee);

            // Creating the final RSFA file has no Suivi calls here; only its false result is acted
            // on.
            if (!Anonymisation.CreerFichierRSFAFinal())
                return false;

            return true;
        }

        /// <summary>
        /// Lancer le contrôle.
        /// </summary>
        /// <param name="repExecution">Répertoire d'exécution.</param>
        /// <param name="ficFactures">Fichier de factures.</param>
        /// <param name="ficFacturesGenere">Fichier de factures généré.</param>
        /// <param name="lettre">Lettre.</param>
        /// <returns>Code retour du contrôle.</returns>
        private static int LanceControle(string repExecution, string ficFactures, string ficFacturesGenere, string lettre, string CoefGeo, string CoefGeoMars, string CoefTrans, string CoefTransMars)
        {
            try
            {
                // Managed exceptions raised by the call, such as a missing lecletc.dll or entry
                // point, are caught below and mapped to 99.
                return leclc(repExecution, ficFactures, ficFacturesGenere, lettre, CoefGeo, CoefGeoMars, CoefTrans, CoefTransMars);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Une erreur est survenue lors du traitement du fichier " + ficFactures + "." + Environment.NewLine + Environment.NewLine + ex.Message, "Message d'erreur", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return 99;
            }
        }

        /// <summary>
        /// Recopier des fichiers avant de finaliser les traitements.
        /// </summary>
        /// <returns>Vrai si pas d'erreur.</returns>
        public static bool RecopieFichiersPourSauvegarde()
        {
            try
            {
                // Paths are joined by plain concatenation, so SauvIn, SauvOut and RepLogPreface
                // must end with a separator. These copies do not overwrite: an existing
                // destination throws IOException, the catch returns false, and the copies already
                // made stay in place.
                File.Copy(MoteurPreface.FicRSFArchiveOriginal, RepPreface.SauvIn + Moteur.ChaineRacineNomTraitement + "_factureArchive.txt");
                // The interface files are optional and tested by name; the Epure files below are
                // tested by their existence on disk.
                if (!string.IsNullOrEmpty(MoteurPreface.FicFactNewInterface))
                {
                    File.Copy(MoteurPreface.FicFactNewInterface, RepPreface.SauvIn + Moteur.ChaineRacineNomTraitement + "_factureNouvelle.txt");
                }
                
                if (!string.IsNullOrEmpty(MoteurPreface.FicFactModifInterface))
                {
                    File.Copy(MoteurPreface.FicFactModifInterface, RepPreface.SauvIn + Moteur.ChaineRacineNomTraitement + "_factureModifiee.txt");
                }
                

                // Fichiers épurés (si existent)
                if (File.Exists(MoteurPreface.FicFactArchiveEpure))
                {
                    File.Copy(MoteurPreface.FicFactArchiveEpure, RepPreface.SauvIn + Moteur.ChaineRacineNomTraitement + "_factureArchiveEpure.txt");
                }
                                            

                if (File.Exists(MoteurPreface.FicFactNewEpure))
                {
                    File.Copy(MoteurPreface.FicFactNewEpure, RepPreface.SauvIn + Moteur.ChaineRacineNomTraitement + "_factureNouvelleEpure.txt");
                }

                
                if (File.Exists(MoteurPreface.FicFactModifEpure))
                {
                    File.Copy(MoteurPreface.FicFactModifEpure, RepPreface.SauvIn + Moteur.ChaineRacineNomTraitement + "_factureModifieeEpure.txt");
                }

                // Fichier des erreurs
                string nomFicFactErr = RepPreface.RepLogPreface + Moteur.ChaineRacineNomTraitement + "_RsfaFinaleErrGen.err.txt";
                // The error file goes to the log directory, not a backup directory. Like the
                // archive, final RSFA and FicAnoAce sources, it must exist or the method fails.
                File.Copy(MoteurPreface.FicFactErr, nomFicFactErr);

                File.Copy(MoteurPreface.FicRSFAFinal, RepPreface.SauvOut + Moteur.ChaineRacineNomTraitement + "_RSFA.txt");
                // Fichiers d'analyse dans le sous-répertoire de sauvegarde
                File.Copy(MoteurPreface.FicAnoAce, RepPreface.SauvOut + Moteur.ChaineRacineNomTraitement + "_FicAnoAce.txt");
                // Unlike the copies above, AjoutSauvegarde overwrites, so files matching Fic*.txt
                // that are already in SauvOut do not cause a failure.
                string[] Fichiers = Directory.GetFiles(RepPreface.RepLogPreface, "Fic*.txt");
                foreach (string nomFic in Fichiers)
                {
                    AjoutSauvegarde(RepPreface.SauvOut, nomFic);
                }

                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erreur lors des traitements complémentaires." + Environment.NewLine + Environment.NewLine + ex.Message, "Message d'erreur", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
        }

        /// <summary>
        /// Ajouter un ou plusieurs fichiers à la sauvegarde.
        /// </summary>
        /// <param name="sDirIn">Chemin du fichier à ajouter.</param>
        /// <param name="sFicAAj">Fichier à ajouter à la sauvegarde.</param>
        private static void AjoutSauvegarde(string sDirIn, string sFicAAj)
        {
            // sDirIn is the destination directory and is concatenated with the source file name,
            // so it must end with a separator. Any existing file there is overwritten.
            FileInfo srcinfo = new FileInfo(sFicAAj);
            File.Copy(srcinfo.FullName, sDirIn + srcinfo.Name, true);
        }

        /// <summary>
        /// Calcul du délai entre 2 dates
        /// </summary>
        private static bool CalculDelais()
        {
            // One instance is reused for every line; the FormatCode and iPosDat fields read after
            // Typage give the current line's layout. Both streams are opened before the try, so a
            // failure to open either propagates to the caller instead of returning false.
            commun.facture.ORSFType2009 Rsfa = new commun.facture.ORSFType2009();

            // Ouverture fichier delais
            StreamWriter srwCalcul = new StreamWriter(MoteurPreface.FicFactDelais, false, Encoding.Default);
            // Ouverture fichier initial
            StreamReader sr = new StreamReader(MoteurPreface.FicFactConcatene, Encoding.Default);
            // variables calcul
            string sLigne = string.Empty;
            // Dat1 is set only by a 01 line and keeps its value, so each later 02–06 or 10 line
            // measures from the latest 01 date. Lines read before any 01 line give five spaces.
            string Dat1 = string.Empty;
            string Dat2 = string.Empty;
            string Dat3 = string.Empty;
            string Dat4 = string.Empty;
            string Dat5 = string.Empty;
            string Dat6 = string.Empty;

            try
            {
                // On parcourt le fichier des factures
                while ((sLigne = sr.ReadLine()) != null)
                {
                    // Blank lines and lines of 60 characters or fewer produce no output. A longer
                    // line that is too short for an 8-character date at a typed position throws
                    // ArgumentOutOfRangeException and ends the loop through the catch.
                    if (sLigne.Trim() != string.Empty && sLigne.Length > 59)
                    {
                        Rsfa.Typage(sLigne.Substring(0, 1));
                        // A 01 line writes one 3-character age, or NN. By CalculAge's parameter
                        // names, Dat1 is the entry date and Dat2 the birth date.
                        if (Rsfa.FormatCode == "01")
                        //Calcul âge
                        {
                            Dat1 = sLigne.Substring(Rsfa.iPosDat1, 8);
                            Dat2 = sLigne.Substring(Rsfa.iPosDat2, 8);
                            Dat3 = string.Empty;
                            Dat4 = string.Empty;
                            Dat5 = string.Empty;
                            Dat6 = string.Empty;
                            //code applicatif : antériorité des événements
                            srwCalcul.WriteLine(CalculAge(Dat1, Dat2));
                        }
                        else if (Rsfa.FormatCode == "02" || Rsfa.FormatCode == "03" || Rsfa.FormatCode == "04" || Rsfa.FormatCode == "05" || Rsfa.FormatCode == "06")
                        {
                            // Formats 02–06 write one 5-character day count from the latest 01
                            // date to this line's date.
                            Dat2 = sLigne.Substring(Rsfa.iPosDat1, 8);
                            // Calcul délai
                            srwCalcul.WriteLine(NbJoursEntre2Dates(Dat1, Dat2));
                        }
                        else if (Rsfa.FormatCode == "10")
                        {
                            // A 10 line writes five 5-character counts side by side (25
                            // characters), all from the same Dat1. Any other FormatCode writes
                            // nothing, so output lines do not match input lines one to one.
                            Dat2 = sLigne.Substring(Rsfa.iPosDat1, 8);
                            Dat3 = sLigne.Substring(Rsfa.iPosDat2, 8);
                            Dat4 = sLigne.Substring(Rsfa.iPosDat3, 8);
                            Dat5 = sLigne.Substring(Rsfa.iPosDat4, 8);
                            Dat6 = sLigne.Substring(Rsfa.iPosDat5, 8);
                            // Calcul délai
                            srwCalcul.WriteLine("{0}{1}{2}{3}{4}", NbJoursEntre2Dates(Dat1, Dat2), NbJoursEntre2Dates(Dat1, Dat3), NbJoursEntre2Dates(Dat1, Dat4), NbJoursEntre2Dates(Dat1, Dat5), NbJoursEntre2Dates(Dat1, Dat6));
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erreur de traitement." + Environment.NewLine + Environment.NewLine + ex.Message, "Message d'erreur", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                // Closing the writer flushes the lines already written, so after an error the
                // delays file keeps the output up to the failing line.
                if (sr != null)
                {
                    sr.Close();
                }
                if (srwCalcul != null)
                {
                    srwCalcul.Close();
                }
            }
        }

        /// <summary>
        ///  Calcul des jours entre 2 dates sur 5 caractères
        /// </summary>
        /// <param name="date1">date 1 format JJMMAAAA</param>
        /// <param name="date2">date 2 format JJMMAAAA</param>
        /// <returns></returns>
        public static string NbJoursEntre2Dates(string date1, string date2)
        {
            DateTime firstDate = new DateTime();
            DateTime secondDate = new DateTime();
            // Both dates must parse exactly as ddMMyyyy in the invariant culture. An empty string
            // or an impossible date such as 31022020 gives five spaces.
            if (DateTime.TryParseExact(date1, "ddMMyyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out firstDate) && DateTime.TryParseExact(date2, "ddMMyyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out secondDate))
            {
                TimeSpan sp = secondDate.Subtract(firstDate);

                int nombreDeJours = 0;
                // The value is clamped to -9999…99999 so it fits five characters. Example:
                // 01012020 to 31012020 gives "   30", and the reverse order gives "  -30".
                if (sp.Days < -9999)
                {
                    nombreDeJours = -9999;
                }
                else if (sp.Days > 99999)
                {
                    nombreDeJours = 99999;
                }
                else
                {
                    nombreDeJours = sp.Days;
                }

                return nombreDeJours.ToString().PadLeft(5);
            }

            return "".PadLeft(5);
        }

        /// <summary>
        /// Calcul de l'âge
        /// </summary>
        /// <param name="DatEntSej">Date entrée</param>
        /// <param name="DatNaiss">Date naissance</param>
        /// <returns>Age</returns>
        private static string CalculAge(string DatEntSej, string DatNaiss)
        {
            string s = string.Empty;
            try
            {
                // Convertion des dates en objet DateTime
                DateTime dtNaissance = new DateTime(Convert.ToInt32(DatNaiss.Substring(4, 4)), Convert.ToInt32(DatNaiss.Substring(2, 2)), Convert.ToInt32(DatNaiss.Substring(0, 2)));
                DateTime dtEntree = new DateTime(Convert.ToInt32(DatEntSej.Substring(4, 4)), Convert.ToInt32(DatEntSej.Substring(2, 2)), Convert.ToInt32(DatEntSej.Substring(0, 2)));

                // Calcul ages
                int AgeCal = dtEntree.Year - dtNaissance.Year;
                // Subtracts one year when the birthday has not been reached in the entry year.
                // Example: entry 15032020 and birth 20062000 give 20, then 19, returned as 019.
                if (dtEntree.Month < dtNaissance.Month || (dtEntree.Month == dtNaissance.Month && dtEntree.Day < dtNaissance.Day))
                {
                    AgeCal--;
                }

                string CompAge = string.Empty;
                // Ages above 999 are capped at 999, and a negative age (entry before birth) gives
                // 000.
                if (AgeCal > 999)
                {
                    s = "999";
                }
                else if (AgeCal < 0)
                {
                    s = "000";
                }
                else
                {
                    // An age of exactly 0, e.g. birth 01012020 and entry 15032020, returns NN
                    // rather than 000.
                    if (AgeCal > 0)
                    {
                        CompAge = AgeCal.ToString().PadLeft(3, '0');
                        s = CompAge.Replace(' ', '0');
                    }
                    else
                    {
                        // Néonatale
                        // 0 en format Int ne convient pas pour retournement dans Sy3 double format
                        s = "NN";
                    }
                }

            }
            catch
            {
                s = "000";
            }
            return s;
        }

        /// <summary>
        /// Native cdecl entry point in lecletc.dll. Each string is marshalled as a null-terminated
        /// ANSI string, and the int it returns is the control's return code.
        /// </summary>
        [DllImport("lecletc.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern int leclc([MarshalAs(UnmanagedType.LPStr)] String drep, [MarshalAs(UnmanagedType.LPStr)] string ficfacture, [MarshalAs(UnmanagedType.LPStr)] string ficfacttemp, [MarshalAs(UnmanagedType.LPStr)] string letter, [MarshalAs(UnmanagedType.LPStr)] string CoefGeo, [MarshalAs(UnmanagedType.LPStr)] string CoefGeoMars, [MarshalAs(UnmanagedType.LPStr)] string CoefTrans, [MarshalAs(UnmanagedType.LPStr)] string CoefTransMars);
    }
    #endregion
}
