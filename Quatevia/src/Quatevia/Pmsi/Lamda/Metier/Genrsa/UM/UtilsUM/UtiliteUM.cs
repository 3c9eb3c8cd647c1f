/*
 * Helpers for the chaining batch: most methods open a log file, write fixed headings or counts,
 * and close it again, while the rest delete, copy, rename, open or sign files. EnTeteAno is the
 * only writer that truncates, so it must run before the other writers for a given log or their
 * lines are wiped. Each writer reopens and closes the file on every call, so nothing stays locked
 * between calls. The file helpers mostly report failure by returning false or by ignoring it
 * rather than throwing.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;

namespace Quatevia.Pmsi.Lamda.Metier.Genrsa.UM.UtilsUM
{
    /// <summary>
    /// Classe de fonctions utilitaires pour l'exécution du batch
    /// le fichier UM
    /// </summary>
    public class UtiliteUM
    {
        /// <summary>
        /// Ecrit l'en-tête du fichier du log
        /// </summary>
        /// <param name="sLog"></param>
        public static void EnTeteAno(String sLog, String sVerEtap1, String sVerEtap2)
        {
            // Opening with append set to false creates or truncates the file, so this header
            // becomes the first content of the log; every other writer here appends.
            StreamWriter swLog = new StreamWriter(sLog, false, System.Text.Encoding.Default);

            swLog.WriteLine("-----------------------------------------------------------------");
            swLog.WriteLine("                 CHAINAGE DES DONNEES PMSI PUBLIC                ");

            swLog.WriteLine();
            swLog.WriteLine("Version Etape1 : " + sVerEtap1);
            swLog.WriteLine("Version Etape2 : " + sVerEtap2);

            // DateTime.Now is formatted with the current culture, so the layout of this line
            // depends on the machine's settings.
            swLog.WriteLine("Date de traitement : " + System.DateTime.Now);
            swLog.WriteLine();

            swLog.WriteLine("Pour retrouver les enregistrements posant problèmes, visualiser le");
            swLog.WriteLine("fichier d'erreur (Menu [Visualisation]/[Erreurs de chainage])");

            swLog.Close();
            swLog.Dispose();
        }

        /// <summary>
        /// Ecrit la phrase correspondant au tri du fichier ANO-HOSP
        /// </summary>
        /// <param name="sTemp"></param>
        public static void TriAnoHosp(String sTemp)
        {
            // Append mode creates the file if it is missing, so the section writers work even when
            // EnTeteAno was not called, but then the log has no header.
            StreamWriter swLog = new StreamWriter(sTemp, true, System.Text.Encoding.Default);

            swLog.WriteLine();
            swLog.WriteLine();
            swLog.WriteLine();
            // The block banner is written only here, so calling TriHospPmsi or FusionAnohHospp
            // without this first leaves their subsections without a banner.
            swLog.WriteLine("---------****** FUSION ANO-HOSP et HOSP-PMSI ******---------------");
            swLog.WriteLine();
            swLog.WriteLine("----------------Tri du fichier ANO-HOSP---------------");
            swLog.WriteLine();

            swLog.Close();
            swLog.Dispose();
        }

        /// <summary>
        /// Ecrit la phrase correspondant au tri du fichier HOSP-PMSI
        /// </summary>
        /// <param name="sTemp"></param>
        public static void TriHospPmsi(String sTemp)
        {
            StreamWriter swLog = new StreamWriter(sTemp, true, System.Text.Encoding.Default);

            swLog.WriteLine();
            swLog.WriteLine();
            swLog.WriteLine("----------------Tri du fichier HOSP-PMSI---------------");
            swLog.WriteLine();

            swLog.Close();
            swLog.Dispose();
        }

        /// <summary>
        /// Ecrit la phrase correspondant a la fusion des fichiers ANO-HOSP et HOSP-PMSI
        /// </summary>
        /// <param name="sTemp"></param>
        public static void FusionAnohHospp(String sTemp)
        {
            StreamWriter swLog = new StreamWriter(sTemp, true, System.Text.Encoding.Default);

            swLog.WriteLine();
            swLog.WriteLine();
            swLog.WriteLine("---------Fusion des fichiers ANO-HOSP/ HOSP-PMSI---------");
            swLog.WriteLine();

            swLog.Close();
            swLog.Dispose();
        }

        /// <summary>
        /// Ecrit la phrase correspondant au tri du fichier ANO-PMSI
        /// </summary>
        /// <param name="sTemp"></param>
        public static void TriAnoPmsi(String sTemp)
        {
            StreamWriter swLog = new StreamWriter(sTemp, true, System.Text.Encoding.Default);

            swLog.WriteLine();
            swLog.WriteLine();
            swLog.WriteLine();
            // As with TriAnoHosp, only this method writes the banner for the ANO-PMSI and modified
            // RSA block before its first subsection.
            swLog.WriteLine("---------****** FUSION ANO-PMSI et RSA modifié ******---------------");
            swLog.WriteLine();
            swLog.WriteLine("----------------Tri du fichier ANO-PMSI---------------");
            swLog.WriteLine();

            swLog.Close();
            swLog.Dispose();
        }

        /// <summary>
        /// Ecrit la phrase correspondant au tri du fichier RSA modifié
        /// </summary>
        /// <param name="sTemp"></param>
        public static void TriRsaMod(String sTemp)
        {
            StreamWriter swLog = new StreamWriter(sTemp, true, System.Text.Encoding.Default);

            swLog.WriteLine();
            swLog.WriteLine();
            swLog.WriteLine("---------------Tri du fichier RSA modifié--------------");
            swLog.WriteLine();

            swLog.Close();
            swLog.Dispose();
        }

        /// <summary>
        /// Ecrit la phrase correspondant a la fusion des fichiers ANO-PMSI et RSA modifié
        /// </summary>
        /// <param name="sTemp"></param>
        public static void FusionAnopRsam(String sTemp)
        {
            StreamWriter swLog = new StreamWriter(sTemp, true, System.Text.Encoding.Default);

            swLog.WriteLine();
            swLog.WriteLine();
            swLog.WriteLine("---------Fusion des fichiers ANO-PMSI/ RSA modifié---------");
            swLog.WriteLine();

            swLog.Close();
            swLog.Dispose();
        }

        /// <summary>
        /// Ecrit la phrase correspondante la détection des doublons parfaits
        /// </summary>
        /// <param name="sTemp"></param>
        public static void EcriDoubParf(String sTemp)
        {
            StreamWriter swLog = new StreamWriter(sTemp, true, System.Text.Encoding.Default);

            // Unlike the other detection headings, no blank line precedes this one, so it sits
            // directly under whatever was written last.
            swLog.WriteLine(" - DETECTION DES DOUBLONS PARFAITS ");

            swLog.Close();
            swLog.Dispose();
        }

        /// <summary>
        /// Ecrit la phrase correspondante la détection des doublons sur le N° Hospit
        /// </summary>
        /// <param name="sTemp"></param>
        public static void EcriDoubCleHosp(String sTemp)
        {
            StreamWriter swLog = new StreamWriter(sTemp, true, System.Text.Encoding.Default);

            swLog.WriteLine();
            swLog.WriteLine(" - DETECTION DES DOUBLONS SUR LE N° HOSP ");

            swLog.Close();
            swLog.Dispose();
        }

        /// <summary>
        /// Ecrit la phrase correspondante la détection des doublons sur le N° RSS
        /// </summary>
        /// <param name="sTemp"></param>
        public static void EcriDoubCleRss(String sTemp)
        {
            StreamWriter swLog = new StreamWriter(sTemp, true, System.Text.Encoding.Default);

            swLog.WriteLine();
            swLog.WriteLine(" - DETECTION DES DOUBLONS SUR LE N° RSS ");

            swLog.Close();
            swLog.Dispose();
        }

        public static void ResPasErreur(String sTemp)
        {
            StreamWriter swLog = new StreamWriter(sTemp, true, System.Text.Encoding.Default);

            // No blank line is written before this line, so it lands directly under the preceding
            // heading.
            swLog.WriteLine(" => Aucun doublon détécté");

            swLog.Close();
            swLog.Dispose();
        }

        public static void NbEnrTtFicTra(String sTemp, decimal dPro1, decimal dFil1, decimal dPro2, decimal dFil2)
        {
            StreamWriter swLog = new StreamWriter(sTemp, true, System.Text.Encoding.Default);
            decimal dEcrits;

            // The written count is the read count minus both filtered counts. For example, dPro1 =
            // 1000, dFil1 = 5 and dFil2 = 3 give 992. If the filtered counts exceed the read
            // count, the result is negative and is printed with a minus sign.
            dEcrits = dPro1 - dFil1 - dFil2;

            // The "##,##0" format always prints at least one digit and groups thousands with the
            // current culture's separator; for example, 12345 prints as 12,345 under an English
            // culture.
            swLog.WriteLine("Nombre d'enregistrements lus:    " + dPro1.ToString("##,##0"));
            swLog.WriteLine("Nombre d'enregistrements écrits: " + dEcrits.ToString("##,##0"));
            swLog.WriteLine("Nombre de doublons parfaits:     " + dFil1.ToString("##,##0"));
            swLog.WriteLine("Nombre de doublons sur N° RSS:   " + dFil2.ToString("##,##0"));

            swLog.Close();
            swLog.Dispose();
        }

        public static void NbEnrTtAnoHosp(String sTemp, decimal dPro1, decimal dFil1, decimal dPro2, decimal dFil2)
        {
            StreamWriter swLog = new StreamWriter(sTemp, true, System.Text.Encoding.Default);
            decimal dEcrits;

            // Same rule as NbEnrTtFicTra, for example 200 - 2 - 1 = 197; only the label of the
            // second filtered count differs.
            dEcrits = dPro1 - dFil1 - dFil2;

            swLog.WriteLine("Nombre d'enregistrements lus:    " + dPro1.ToString("##,##0"));
            swLog.WriteLine("Nombre d'enregistrements écrits: " + dEcrits.ToString("##,##0"));
            swLog.WriteLine("Nombre de doublons parfaits:     " + dFil1.ToString("##,##0"));
            swLog.WriteLine("Nombre de doublons sur N° HOSP:  " + dFil2.ToString("##,##0"));

            swLog.Close();
            swLog.Dispose();
        }

        public static void NbEnrTtHospPmsi_RsaMod(String sTemp, decimal dPro, decimal dFil)
        {
            StreamWriter swLog = new StreamWriter(sTemp, true, System.Text.Encoding.Default);
            decimal dEcrits;

            // With a single filtered count, written = dPro - dFil, so 500 read and 4 filtered log
            // 496 written.
            dEcrits = dPro - dFil;

            swLog.WriteLine("Nombre d'enregistrements lus:    " + dPro.ToString("##,##0"));
            swLog.WriteLine("Nombre d'enregistrements écrits: " + dEcrits.ToString("##,##0"));
            swLog.WriteLine("Nombre de doublons parfaits:     " + dFil.ToString("##,##0"));

            swLog.Close();
            swLog.Dispose();
        }

        public static void NbEnrTtAnoPmsi(String sTemp, decimal dPro1, decimal dFil1, decimal dPro2, decimal dFil2)
        {
            StreamWriter swLog = new StreamWriter(sTemp, true, System.Text.Encoding.Default);
            decimal dEcrits;

            // Same arithmetic and labels as NbEnrTtFicTra; for example, 80 read with 0 and 2
            // filtered logs 78 written.
            dEcrits = dPro1 - dFil1 - dFil2;

            swLog.WriteLine("Nombre d'enregistrements lus:    " + dPro1.ToString("##,##0"));
            swLog.WriteLine("Nombre d'enregistrements écrits: " + dEcrits.ToString("##,##0"));
            swLog.WriteLine("Nombre de doublons parfaits:     " + dFil1.ToString("##,##0"));
            swLog.WriteLine("Nombre de doublons sur N° RSS:   " + dFil2.ToString("##,##0"));

            swLog.Close();
            swLog.Dispose();
        }

        public static void LigVid(String sTemp)
        {
            StreamWriter swLog = new StreamWriter(sTemp, true, System.Text.Encoding.Default);

            swLog.WriteLine();

            swLog.Close();
            swLog.Dispose();
        }

        public static void Suppr(String sFic)
        {
            FileInfo fiFic = new FileInfo(sFic);

            //suppression des fichiers s'ils existent
            try
            {
                // Any exception from the delete is swallowed, so the file may still exist
                // afterwards and the caller is not told; a missing file does nothing.
                if (fiFic.Exists)
                {
                    fiFic.Delete();
                }
            }
            catch
            {
            }
        }

        public static void SupprDoss(String sDir)
        {
            DirectoryInfo diDir = new DirectoryInfo(sDir);
            // The listing runs before the try, so a missing folder throws to the caller instead of
            // showing the message. Only files directly in the folder are listed; subfolders are
            // left alone.
            FileInfo[] i_Files = diDir.GetFiles();

            try
            {
                // The first failed delete ends the loop, so the remaining files stay and only one
                // message is shown.
                for (int i = 0; i < i_Files.Length; i++)
                {
                    i_Files[i].Delete();
                }
            }
            catch (Exception)
            {
                MessageBox.Show("Erreur dans la suppression des fichiers du dossier " + diDir.Name);
            }
        }

        /// <summary>
        /// Maps true to 1 and false to 0.
        /// </summary>
        public static int CorrValeur(Boolean bVal)
        {
            if (bVal == true)
                return 1;
            else
                return 0;
        }

        public static Boolean CopieFic(String sPath1, String sPath2)
        {
            try
            {
                // A missing source returns false without touching the destination. An existing
                // destination is deleted first, because File.Copy without overwrite throws when
                // the target exists, and any exception is turned into false.
                if (File.Exists(sPath1) == true)
                {
                    //suppression du fichier 2
                    Suppr(sPath2);

                    //copie du fichier 1
                    File.Copy(sPath1, sPath2);
                    return true;
                }
                else
                    return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static Boolean Rename(String sPath1, String sPath2)
        {
            try
            {
                // Done as delete destination, copy, then delete source. If the final delete fails
                // after the copy, false is returned although the destination already holds the
                // copy and the source remains.
                if (File.Exists(sPath1) == true)
                {
                    //suppression du fichier 2
                    Suppr(sPath2);

                    //copie du fichier 1
                    File.Copy(sPath1, sPath2);

                    //suppression du fichier 1
                    File.Delete(sPath1);

                    return true;
                }
                else
                    return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static String NomRepVal()
        {
            Char[] cSepar = new Char[2];
            DateTime dtDate;
            String[] sDate;
            DateTime dt = DateTime.Now;

            cSepar[0] = '/';
            cSepar[1] = ':';

            dtDate = dt.Date;
            // The invariant culture guarantees '/' as the separator, so the split yields day,
            // month and year in that order. Date and time both come from the single DateTime.Now
            // value, so they stay consistent.
            sDate = dtDate.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture).Split(cSepar);

            // Joins day, month, year, hour, minute and second into a 14-character string with no
            // separators. For example, hour 9, minute 5 and second 7 end the string with 090507;
            // the padding keeps each part at a fixed width.
            return sDate[0].PadLeft(2, '0') +
                    sDate[1].PadLeft(2, '0') +
                    sDate[2].PadLeft(4, '0') +
                    dt.Hour.ToString().PadLeft(2, '0') +
                    dt.Minute.ToString().PadLeft(2, '0') +
                    dt.Second.ToString().PadLeft(2, '0');

        }

        public static void Affiche(String sVarFic)
        {

            try
            {
                // Ouvre le fichier
                Process.Start(sVarFic);
            }
            catch (Exception oEx)
            {
                // The failure is rethrown as a new Exception whose message prefixes the original
                // one and whose inner exception is the original's own inner exception.
                throw new Exception(
                    "Le fichier n'a pas encore pu être généré ou ne peut s'ouvrir" + Environment.NewLine + oEx.Message,
                    oEx.InnerException);
            }
        }

        public static void SupprTemp(String sPath)
        {
            // Deletes 13 fixed names joined to sPath with a backslash. Suppr skips absent files
            // and ignores failures, so a missing or locked file does not stop the remaining
            // deletions.
            Suppr(sPath + "\\fich1.ssp");
            Suppr(sPath + "\\fich2.ssp");
            Suppr(sPath + "\\rsab.$$$");
            Suppr(sPath + "\\rsab.$$$.srt");
            Suppr(sPath + "\\HOSP-PMSI.$$$");
            Suppr(sPath + "\\ANOHOSP1B.SRT");
            Suppr(sPath + "\\ANOHOSP1.SRT");
            Suppr(sPath + "\\HOSPMSI1.SRT");
            Suppr(sPath + "\\ANO-PMSI.$$$");
            Suppr(sPath + "\\ANO-PMSI.$$$.SRT");
            Suppr(sPath + "\\ANO-PMSI.$$$.SRT1");
            Suppr(sPath + "\\etape1.err");
            Suppr(sPath + "\\etape1.log");
        }

        /// <summary>
        /// concatène un fichier de log (ex : log des traceurs) au fichier log principal
        /// </summary>
        /// <param name="sNomFic">nom du fichier a concatener</param>
        /// <param name="swFic">nom du fichier ou je veux concatener</param>
        public static void ConcatFic(String sNomFic, StreamWriter swFic)
        {
            // A missing source is skipped without error. WriteLine after ReadToEnd adds one more
            // line break after the copied text, and swFic stays open for the caller.
            if (File.Exists(sNomFic))
            {
                StreamReader sr = new StreamReader(sNomFic, System.Text.Encoding.Default);
                swFic.WriteLine(sr.ReadToEnd());
                sr.Close();
            }
        }

        public static void CreaSignManif(String sFicASigner, String sFicManif)
        {
            String sSign;

            // The signature string comes from UtilPOP.ControlIntegrite.CalculHashFile and is
            // written as one line, replacing any previous manifest content.
            sSign = UtilPOP.ControlIntegrite.CalculHashFile(sFicASigner);

            //écriture de la signature du fichier dans le fichier manifeste
            StreamWriter swFicSign = new StreamWriter(sFicManif, false, System.Text.Encoding.Default);
            swFicSign.WriteLine(sSign);
            swFicSign.Close();
        }

        public static Boolean VerifSignManif(String sFicSigne, String sFicManif)
        {
            // Verification is left entirely to UtilPOP.ControlIntegrite, using the same file pair
            // as CreaSignManif.
            return UtilPOP.ControlIntegrite.VerifieIntegrite(sFicSigne, sFicManif);
        }
    }
}
