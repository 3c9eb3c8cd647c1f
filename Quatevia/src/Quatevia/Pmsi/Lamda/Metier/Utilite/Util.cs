/*
 * Shared static helpers for the PMSI processing tools. Most methods open a report file in append
 * mode with Encoding.Default, write a banner or a set of record counts, and close it again. A
 * report is therefore built by calling them in sequence after EnTeteAno has created or overwritten
 * the file. Other helpers delete, copy, rename, concatenate or count the lines of files, build a
 * timestamped folder name, open files, check administrator rights, format a duration, and zip or
 * unzip a folder tree. Errors are handled per method: some helpers swallow them, some show a
 * message and return false, and some let them reach the caller.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Text;
using System.Diagnostics;
using System.Security.Cryptography;
using System.IO.Compression;

namespace Quatevia.Pmsi.Lamda.Metier.Utilite
{
    public class Util
    {
        public Util() { }

        // Composition du bloc en tête du fichier de log

        public static void EnTeteAno(string sLog, string sVerEtap1, string sVerEtap2)
        {
            // Passing false overwrites any existing file, so this call must be the first write to
            // a log; every later helper appends to it.
            StreamWriter sw = new StreamWriter(sLog,false, Encoding.Default);
            sw.WriteLine("-----------------------------------------------------------------");
            sw.WriteLine("                 CHAINAGE DES DONNEES PMSI PUBLIC                ");
            sw.WriteLine();
            sw.WriteLine("Version Etape1 : " + sVerEtap1);
            sw.WriteLine("Version Etape2 : " + sVerEtap2);
            // DateTime.Now is formatted with the current culture's default date and time pattern.
            sw.WriteLine("Date de traitement : " + DateTime.Now);
            sw.WriteLine();
            sw.WriteLine("Pour retrouver les enregistrements posant problèmes, visualiser le");
            sw.WriteLine("fichier d'erreur (Menu [Visualisation]/[Erreurs de chainage])");
            sw.Close();
        }
        /// <summary>
        /// Opens the first section of the ANO-HOSP/HOSP-PMSI merge report. The three leading blank
        /// lines separate it from whatever the file already holds.
        /// </summary>
        public static void ControlAnoHosp(string sTemp)
        {
            StreamWriter sw = new StreamWriter(sTemp,true,Encoding.Default);
            sw.WriteLine();
            sw.WriteLine();
            sw.WriteLine();
            sw.WriteLine("---------****** FUSION ANO-HOSP et HOSP-PMSI ******---------------");
            sw.WriteLine();
            sw.WriteLine("----------------Contrôle du fichier ANO-HOSP----------");
            sw.WriteLine();
            sw.Close();
        }

        /// <summary>
        /// TriAnoHosp, ControlHospPmsi, TriHospPmsi and FusionAnohHospp share one layout: two blank
        /// lines, a sub-heading, then one blank line. They are appended in the order of the
        /// processing steps.
        /// </summary>
        public static void TriAnoHosp(string sTemp)
        {
            StreamWriter sw = new StreamWriter(sTemp, true, Encoding.Default);
            sw.WriteLine();
            sw.WriteLine();
            sw.WriteLine("----------------Tri du fichier ANO-HOSP---------------");
            sw.WriteLine();
            sw.Close();
        }

        public static void ControlHospPmsi(string sTemp)
        {
            StreamWriter sw = new StreamWriter(sTemp, true, Encoding.Default);
            sw.WriteLine();
            sw.WriteLine();
            sw.WriteLine("----------------Contrôle du fichier HOSP-PMSI---------");
            sw.WriteLine();
            sw.Close();
        }

        public static void TriHospPmsi(string sTemp)
        {
            StreamWriter sw = new StreamWriter(sTemp, true, Encoding.Default);
            sw.WriteLine();
            sw.WriteLine();
            sw.WriteLine("----------------Tri du fichier HOSP-PMSI---------------");
            sw.WriteLine();
            sw.Close();
        }

        public static void FusionAnohHospp(string sTemp)
        {
            StreamWriter sw = new StreamWriter(sTemp, true, Encoding.Default);
            sw.WriteLine();
            sw.WriteLine();
            sw.WriteLine("---------Fusion des fichiers ANO-HOSP/ HOSP-PMSI---------");
            sw.WriteLine();
            sw.Close();
        }

        /// <summary>
        /// Opens the second merge section in a single call, writing both the section title and its
        /// first sub-heading, like ControlAnoHosp.
        /// </summary>
        public static void TriAnoPmsi(string sTemp)
        {
            StreamWriter sw = new StreamWriter(sTemp, true, Encoding.Default);
            sw.WriteLine();
            sw.WriteLine();
            sw.WriteLine();
            sw.WriteLine("---------****** FUSION ANO-PMSI et RSA modifié ******---------------");
            sw.WriteLine();
            sw.WriteLine("----------------Tri du fichier ANO-PMSI---------------");
            sw.WriteLine();
            sw.Close();
        }


        public static void TriRsaMod(string sTemp)
        {
            StreamWriter sw = new StreamWriter(sTemp, true, Encoding.Default);
            sw.WriteLine();
            sw.WriteLine();
            sw.WriteLine("---------------Tri du fichier RSA modifié--------------");
            sw.WriteLine();
            sw.Close();
        }

        public static void FusionAnopRsam(string sTemp)
        {
            StreamWriter sw = new StreamWriter(sTemp, true, Encoding.Default);
            sw.WriteLine();
            sw.WriteLine();
            sw.WriteLine("---------Fusion des fichiers ANO-PMSI/ RSA modifié---------");
            sw.WriteLine();
            sw.Close();
        }

        /// <summary>
        /// This banner has no leading blank line, so it follows the previous output directly. The
        /// two other duplicate banners each add one.
        /// </summary>
        public static void EcriDoubParf(string sTemp)
        {
            StreamWriter sw = new StreamWriter(sTemp, true, Encoding.Default);
            sw.WriteLine(" - DETECTION DES DOUBLONS PARFAITS ");
            sw.Close();
        }

        public static void EcriDoubCleHosp(string sTemp)
        {
            StreamWriter sw = new StreamWriter(sTemp, true, Encoding.Default);
            sw.WriteLine();
            sw.WriteLine(" - DETECTION DES DOUBLONS SUR LE N° HOSP ");
            sw.Close();
        }

        public static void EcriDoubCleRss(string sTemp)
        {
            StreamWriter sw = new StreamWriter(sTemp, true, Encoding.Default);
            sw.WriteLine();
            sw.WriteLine(" - DETECTION DES DOUBLONS SUR LE N° RSS ");
            sw.Close();
        }

        /// <summary>
        /// Appended after a duplicate-detection banner when that check found nothing.
        /// </summary>
        public static void ResPasErreur(string sTemp)
        {
            StreamWriter sw = new StreamWriter(sTemp, true, Encoding.Default);
            sw.WriteLine(" => Aucun doublon détécté");
            sw.Close();
        }


        /// <summary>
        /// The written count is derived rather than passed: records read minus perfect duplicates
        /// minus RSS duplicates. For example, 1000 read with 12 and 3 duplicates gives 985 written.
        /// The "##,##0" format uses the current culture's group separator and no decimals, so
        /// 1234567 prints as 1,234,567 under an English culture.
        /// </summary>
        public static void NbEnrTtFicTra(string sTemp, decimal dPro1, decimal dFil1, decimal dPro2, decimal dFil2)
        {
            StreamWriter sw = new StreamWriter(sTemp, true, Encoding.Default);
            decimal dSonJf5 = dPro1 - dFil1 - dFil2;

            sw.WriteLine("Nombre d'enregistrements lus:    " + dPro1.ToString("##,##0"));
            sw.WriteLine("Nombre d'enregistrements écrits: " + dSonJf5.ToString("##,##0"));
            sw.WriteLine("Nombre de doublons parfaits:     " + dFil1.ToString("##,##0"));
            sw.WriteLine("Nombre de doublons sur N° RSS:   " + dFil2.ToString("##,##0"));
            sw.Close();
        }

        public static void NbEnrTtAnoHospSupprimes(string sTemp, decimal pnbSupprCle, decimal pnbSupprLongueur)
        {
            StreamWriter sw = new StreamWriter(sTemp, true, Encoding.Default);
            sw.WriteLine("Nombre d'enregistrements supprimés (clé d'intégrité incorrecte) :    " 
                + pnbSupprCle.ToString("##,##0"));
            // The key-integrity line is always written, even for zero. The length line appears
            // only when at least one record was dropped for length.
            if (pnbSupprLongueur > 0)
            {
                sw.WriteLine("Nombre d'enregistrements supprimés (longueur incorrecte) :           " 
                    + pnbSupprLongueur.ToString("##,##0"));
            }
            sw.Close();
        }

        /// <summary>
        /// Unlike NbEnrTtAnoHospSupprimes, this method writes the length line even when the count
        /// is zero.
        /// </summary>
        public static void NbEnrTtHospPmsiSupprimes(string sTemp, decimal pnbSupprLongueur)
        {
            StreamWriter sw = new StreamWriter(sTemp, true, Encoding.Default);
            sw.WriteLine("Nombre d'enregistrements supprimés (longueur incorrecte) :           " 
                + pnbSupprLongueur.ToString("##,##0"));
             sw.Close();
        }

        /// <summary>
        /// The written count uses the same subtraction as NbEnrTtFicTra; only the label of the
        /// second duplicate kind differs.
        /// </summary>
        public static void NbEnrTtAnoHosp(string sTemp, decimal dPro1, decimal dFil1, decimal dPro2, decimal dFil2)
        {
            StreamWriter sw = new StreamWriter(sTemp, true, Encoding.Default);
            decimal dSonJf5 = dPro1 - dFil1 - dFil2;

            sw.WriteLine("Nombre d'enregistrements lus:    " + dPro1.ToString("##,##0"));
            sw.WriteLine("Nombre d'enregistrements écrits: " + dSonJf5.ToString("##,##0"));
            sw.WriteLine("Nombre de doublons parfaits:     " + dFil1.ToString("##,##0"));
            sw.WriteLine("Nombre de doublons sur N° HOSP:  " + dFil2.ToString("##,##0"));
            sw.Close();
        }

        /// <summary>
        /// There is a single filter here, so written = read − perfect duplicates. For example, 500
        /// read with 4 duplicates gives 496.
        /// </summary>
        public static void NbEnrTtHospPmsi_RsaMod(string sTemp, decimal dPro, decimal dFil)
        {
            StreamWriter sw = new StreamWriter(sTemp, true, Encoding.Default);
            decimal dSonJf5 = dPro - dFil;

            sw.WriteLine("Nombre d'enregistrements lus:    " + dPro.ToString("##,##0"));
            sw.WriteLine("Nombre d'enregistrements écrits: " + dSonJf5.ToString("##,##0"));
            sw.WriteLine("Nombre de doublons parfaits:     " + dFil.ToString("##,##0"));
            sw.Close();
        }

        /// <summary>
        /// The written count is read minus both duplicate counts, as in NbEnrTtFicTra.
        /// </summary>
        public static void NbEnrTtAnoPmsi(string sTemp, decimal dPro1, decimal dFil1, decimal dPro2, decimal dFil2)
        {
            StreamWriter sw = new StreamWriter(sTemp, true, Encoding.Default);
            decimal dSonJf5 = dPro1 - dFil1 - dFil2;

            sw.WriteLine("Nombre d'enregistrements lus:    " + dPro1.ToString("##,##0"));
            sw.WriteLine("Nombre d'enregistrements écrits: " + dSonJf5.ToString("##,##0"));
            sw.WriteLine("Nombre de doublons parfaits:     " + dFil1.ToString("##,##0"));
            sw.WriteLine("Nombre de doublons sur N° RSS:   " + dFil2.ToString("##,##0"));
            sw.Close();
        }

        public static void LigVid(string sTemp)
        {
            StreamWriter sw = new StreamWriter(sTemp, true, Encoding.Default);
            sw.WriteLine();
            sw.Close();
        }

        // Procédure de suppression d'un fichier 

        public static void Suppr(string sFic)
        {
            // The FileInfo constructor sits outside the try, so a malformed path throws to the
            // caller. Failures from the delete itself, such as a locked file, are swallowed, so
            // the caller cannot tell whether the file is gone.
            FileInfo fiTemp = new FileInfo(sFic);
            try
            {
                if (fiTemp.Exists)
                {
                    fiTemp.Delete();
                }
            }
            catch
            {
            }
        }

        // Procédure de suppression d'un dossier

        public static void SupprDoss(string sDir)
        {
            // Only files directly inside the folder are deleted; subfolders and the folder itself
            // remain. GetFiles runs before the try, so a missing folder throws to the caller.
            // Inside the loop, the first failing delete stops it with a single message and leaves
            // the remaining files in place.
            DirectoryInfo di = new DirectoryInfo(sDir);
            FileInfo[] fiTemp = di.GetFiles();
            try
            {
                // On supprimer tous les fichiers du dossier
                for (int i = 0; i < fiTemp.Length; i++)
                {
                    fiTemp[i].Delete();
                }
            }
            catch (Exception)
            {
                MessageBox.Show("Erreur dans la suppression des fichiers du dossier " + di.Name);
            }
        }

        // Procédure de convertion d'un boléen suivant chagement de support SQLSERVER et Access
        public static int CorrValeur(bool bVal)
        {
            // Maps true to 1 and false to 0.
            if (bVal == true)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }

        // Fonction de copie d'un fichier 

        public static bool CopieFic(string sPath1, string sPath2)
        {
            // If the source is missing, the method returns false without touching the target. An
            // existing target is deleted first because File.Copy without overwrite throws when the
            // target exists. If that deletion silently fails, the copy throws and the method
            // returns false.
            try
            {
                // On vérifier l'existence du fichier en entrée
                if (File.Exists(sPath1) == true)
                {
                    // On supprime le fichier sortie 
                    Suppr(sPath2);
                    // On copie le fichier
                    File.Copy(sPath1, sPath2);
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        // Fonction de renommage d'un fichier 

        public static bool Rename(string sPath1, string sPath2)
        {
            // Implemented as a copy followed by a delete. If deleting the source fails after a
            // successful copy, the method returns false while both files exist.
            try
            {
                // On vérifier l'existence du fichier en entrée
                if (File.Exists(sPath1) == true)
                {
                    // On supprime le fichier sortie 
                    Suppr(sPath2);
                    // On copie le fichier
                    File.Copy(sPath1, sPath2);
                    // On supprime l'ancien fichier
                    File.Delete(sPath1);
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }


        // Fonction de calcul d'un nom de répertoire à partir de la date et de l'heure

        public static string NomRepVal()
        {
            char[] cSep = { '/', ':' };
            DateTime dtVal = DateTime.Now;
            // Formats the date as day/month/year with '/' separators, whatever the current
            // culture. The result is 14 digits: day, month, year, hour, minute and second, each
            // padded.
            string[] sRetVal = dtVal.Date.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture).Split(cSep);
            // Day, month, year, hour, minute and second are concatenated without separators. Both
            // the date and the time come from the same dtVal, so they cannot straddle midnight.
            // For the 5th day of the 3rd month at 9:07:03, the result starts with 0503, has the
            // four-digit year next, and ends with 090703.
            return sRetVal[0].PadLeft(2, '0') + sRetVal[1].PadLeft(2, '0') + sRetVal[2].PadLeft(4, '0') +
              dtVal.Hour.ToString().PadLeft(2, '0') + dtVal.Minute.ToString().PadLeft(2, '0') + dtVal.Second.ToString().PadLeft(2, '0');
        }


        // On affiche le fichier avec l'application associée
        public static void Affiche(string sVarFic)
        {
            try
            {
                // The file path is handed to Process.Start, which opens it with the program the
                // system associates with it.
                Process.Start(sVarFic);
            }
            catch (Exception exc)
            {
                // Any failure is rethrown with a French prefix added to the message. The original
                // exception's InnerException, not the original exception itself, becomes the new
                // inner exception.
                throw new Exception("Le fichier n'a pas encore pu être généré ou ne peut s'ouvrir" + Environment.NewLine + exc.Message, exc.InnerException);                
            }
        }

        // Suppression des fichiers temporaires
        public static void SupprTemp(string sPath)
        {
            // Each name goes through Suppr, so missing or locked temporary files are skipped
            // silently. sPath is expected without a trailing backslash, because every name adds
            // its own.
            Suppr(sPath + @"\fich1.ssp");
            Suppr(sPath + @"\fich2.ssp");
            Suppr(sPath + @"\rsab.$$$");
            Suppr(sPath + @"\rsab1.$$$");
            Suppr(sPath + @"\rsab2.$$$");           
            Suppr(sPath + @"\rsab.$$$.srt");
            Suppr(sPath + @"\rsab1.$$$.srt");
            Suppr(sPath + @"\rsab2.$$$.srt");
            Suppr(sPath + @"\HOSP-PMSI.$$$");
            Suppr(sPath + @"\ANOHOSP1B.SRT");
            Suppr(sPath + @"\ANOHOSP1.SRT");
            Suppr(sPath + @"\HOSPMSI1.SRT");
            Suppr(sPath + @"\ANO-PMSI.$$$");
            Suppr(sPath + @"\ano.fmt5");
            Suppr(sPath + @"\ano.fmtret");
            Suppr(sPath + @"\ANO-PMSI.$$$.SRT");
            Suppr(sPath + @"\ANO-PMSI.$$$.SRT1");
            Suppr(sPath + @"\etape1.err");
            Suppr(sPath + @"\etape1.log");
            Suppr(sPath + @"\anohospctrln.txt");
            Suppr(sPath + @"\hospmsi1n.txt");
            Suppr(sPath + @"\ficanotemp.txt");
        }

        // Concatenation de 2 fichiers

        public static void ConcatFic(string sNomFic, StreamWriter swFic)
        {
            // A missing file is skipped. Otherwise the whole file is read into memory and written
            // with WriteLine, which adds a line break after its content. The writer belongs to the
            // caller and stays open.
            if (File.Exists(sNomFic) == true)
            {
                StreamReader sr = new StreamReader(sNomFic, Encoding.Default);
                swFic.WriteLine(sr.ReadToEnd());
                sr.Close();
            }
        }

        // Fonction pour savoir si l'utilisateur a des droits d'administration
        public static bool IsAnAdministrator()
        {
            try
            {
                // The check uses the current process token. Under User Account Control, an
                // administrator account running without elevation is therefore reported as not in
                // the Administrator role.
                System.Security.Principal.WindowsIdentity identity = System.Security.Principal.WindowsIdentity.GetCurrent();
                System.Security.Principal.WindowsPrincipal principal = new System.Security.Principal.WindowsPrincipal(identity);
                return principal.IsInRole(System.Security.Principal.WindowsBuiltInRole.Administrator);
            }
            catch (Exception exc)
            {
                MessageBox.Show("Problème dans la fonction de détermination des droits d'administration de la machine. " + "L'erreur est la suivante : " +
                Environment.NewLine + Environment.NewLine + exc.Message,
                "GENRSA - Test droits d'administration du poste",
                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
        }

        /// <summary>
        /// Affiche un fichier spécifié en paramètre avec IE.
        /// </summary>
        /// <param name="fichier">Le nom du fichier + chemin à afficher.</param>
        /// <param name="message">Le titre de la fenêtre d'erreur si elle apparaît.</param>
        public static void AfficherFichierAvecIE(string fichier, string message)
        {
            try
            {
                FileInfo _fic = new FileInfo(fichier);
                // An empty title is replaced by a default; a null title is kept as is.
                if (message == string.Empty)
                    message = "Affichage d'un fichier avec IE";

                if (_fic.Exists)
                {
                    // The path is wrapped in quotes so that spaces survive on the command line.
                    // WaitForExit then blocks the calling thread, which is the UI thread when
                    // called from a form, until the browser closes.
                    Process p = Process.Start("Iexplore.exe", "\"" + fichier + "\"");
                    p.WaitForExit();
                }
                else
                    MessageBox.Show("Le fichier à afficher n'existe pas. Veuillez relancer la " +
                        "génération de ce fichier.", message);
            }
            catch (Exception Err)
            {
                MessageBox.Show("Problème lors de l'affichage du fichier sous IE : " +
                    Err.Message, "GENRSA - Affichage fichier sous IE");
            }
        }

        /// <summary>
        /// Fonction pour compter les lignes d'un fichier.
        /// </summary>
        /// <param name="_fic">Le nom du fichier au complet (avec le chemin d'accès)</param>
        /// <returns>Un int qui contient le nb de lignes du fichier argument.</returns>
        public static long nbLignesFichier(string _fic)
        {
            // Permet de compter les lignes d'un fichier.
            long compteur = 0;
            // ReadLine splits on \n, \r or \r\n. An empty file gives 0, a final line without a
            // terminator still counts, and a trailing line break adds no extra line.
            using (StreamReader stream = new StreamReader(_fic, Encoding.Default))
            {
                while (stream.ReadLine() != null)
                {
                    compteur++;
                }
            }
            return compteur;
        }
        
        /// <summary>
        /// Si le fichier passsé en paramètre n'existe pas, ce méthode va créer un fichier vide
        /// pour éviter des disfonctionnements dans Fusion2.
        /// </summary>
        /// <param name="pnomfic">Nom complet du fichier, avec echemin</param>
        public static void CreerFichierVide(string pnomfic)
        {
            // An existing file is never truncated. The using block disposes the writer, which
            // leaves a new file with no text.
            if (!File.Exists(pnomfic))      // Si fichier n'existe pas, créer un fichier vide.
            {
                using (StreamWriter sw = new StreamWriter(pnomfic, false, Encoding.Default))
                {
                    sw.Flush();
                }
            }
        }

        /// <summary>
        /// Méthode permettant de chager un nb de secondes en plusieurs unités de temps.
        /// </summary>
        /// <param name="temps">Un nb de secondes</param>
        /// <returns>Une chaîne de caractères sous forme de 12 heures, 2 minutes et 12 secondes par exemple.</returns>
        public static string ConvertSToHMS(int temps)
        {
            // Each unit appears only when its part is non-zero, with a plural label above 1. For
            // example, 3725 gives 1 hour, 125 % 60 = 5 seconds and 125 / 60 = 2 minutes, producing
            // "1 heure 2 minutes 5 secondes". An input of 0 gives " < 1 seconde".
            string retour = (temps / 3600 > 0 ?
                Convert.ToString(temps / 3600) + (temps / 3600 > 1 ? " heures " : " heure ") : "") +
                (temps % 3600 / 60 > 0 ? Convert.ToString(temps % 3600 / 60)
                    + (temps % 3600 / 60 > 1 ? " minutes " : " minute ") : "") +
                (temps % 3600 % 60 > 0 ? Convert.ToString(temps % 3600 % 60)
                    + (temps % 3600 % 60 > 1 ? " secondes" : " seconde") : " < 1 seconde");
            return retour;
        }

        /// <summary>
        /// Archive le contenu du dossier (sous-dossiers compris) dans le fichier zip.
        /// </summary>
        /// <param name="dossier">Dossier à archiver</param>
        /// <param name="ficZip">Fichier zip à créer (remplacé s'il existe ; il n'est pas repris dans l'archive s'il est dans le dossier)</param>
        /// <param name="repDest">Répertoire de destination des sauvegardes, créé s'il n'existe pas</param>
        /// <returns>Faux, après un message, si l'archivage n'a pas pu se faire</returns>
        public static bool ArchiverDossier(string dossier, string ficZip, string repDest)
        {
            try
            {
                // CreateDirectory does nothing if the folder already exists, and it creates any
                // missing parent folders.
                Directory.CreateDirectory(repDest);
                // The full path lets AjouterDossier recognise the zip when it sits inside the
                // folder being archived, so the archive is not added into itself.
                string zip = Path.GetFullPath(ficZip);
                // Any previous archive is removed first, because opening with
                // ZipArchiveMode.Create fails if the file already exists.
                Suppr(zip);
                using (ZipArchive archive = ZipFile.Open(zip, ZipArchiveMode.Create))
                {
                    // The empty prefix puts the folder's contents at the archive root instead of
                    // under the folder's own name.
                    AjouterDossier(archive, new DirectoryInfo(dossier), string.Empty, zip);
                }
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erreur lors de l'archivage du dossier " + dossier + " :" + Environment.NewLine + Environment.NewLine + ex.Message, "Archivage", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
        }

        private static void AjouterDossier(ZipArchive archive, DirectoryInfo dossier, string prefixe, string zip)
        {
            foreach (FileInfo fichier in dossier.GetFiles())
            {
                // This is an exact, case-sensitive string comparison against the normalised zip
                // path.
                if (Path.GetFullPath(fichier.FullName) == zip) continue;
                // Entry names are built with '/' separators from the accumulated prefix; for
                // example, a file b.txt in subfolder a becomes a/b.txt.
                archive.CreateEntryFromFile(fichier.FullName, prefixe + fichier.Name);
            }
            foreach (DirectoryInfo sousDossier in dossier.GetDirectories())
            {
                // The recursion is depth-first and only files create entries, so an empty
                // subfolder is not stored in the archive.
                AjouterDossier(archive, sousDossier, prefixe + sousDossier.Name + "/", zip);
            }
        }

        /// <summary>
        /// Décompresse le fichier zip dans le répertoire de destination (les fichiers déjà présents sont remplacés).
        /// </summary>
        /// <param name="ficZip">Fichier zip</param>
        /// <param name="repDest">Répertoire de destination</param>
        public static void DezipperDossier(string ficZip, string repDest)
        {
            Directory.CreateDirectory(repDest);
            using (ZipArchive archive = ZipFile.OpenRead(ficZip))
            {
                foreach (ZipArchiveEntry entree in archive.Entries)
                {
                    // Both '\' and '/' in entry names are turned into the platform separator, so
                    // archives written with either convention extract into folders.
                    string cible = Path.Combine(repDest, entree.FullName.Replace('\\', '/').Replace('/', Path.DirectorySeparatorChar));
                    // An entry with an empty Name is a folder entry; it only creates the
                    // directory.
                    if (entree.Name.Length == 0) { Directory.CreateDirectory(cible); continue; }
                    // The parent folders of each file are created before extraction, so entries
                    // may appear in any order.
                    Directory.CreateDirectory(Path.GetDirectoryName(cible));
                    // Passing true for overwrite replaces files that already exist in the
                    // destination.
                    entree.ExtractToFile(cible, true);
                }
            }
        }

    } // Fin de la classe Util
}
