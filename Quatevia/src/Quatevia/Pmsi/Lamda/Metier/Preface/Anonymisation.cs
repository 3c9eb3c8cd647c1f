/*
 * Turns the "B" lines of an input file into fixed-layout lines of an intermediate file.
 * CreaAnoInter cuts fixed columns out of each such line with ExtraireEnregistrementPmsi and hands
 * them to the native fabanohosp entry point through CalculerSignature, which keeps the returned
 * text in the static sSignCurr. FmtANOMagic then slices that text by position, and CalcIdSej turns
 * its 17-character number and a date taken from the line into a five-digit day count and a marker
 * character. Initialiser must run first, because it creates the shared builder and the temporary
 * file collection; Dispose clears that static state and deletes the registered temporary files.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;

namespace Quatevia.Pmsi.Lamda.Metier.Preface
{
    /// <summary>
    /// All state except FicAnoDef is static, so every instance and every call shares the same
    /// buffer, signature and temporary files.
    /// </summary>
    public class Anonymisation
    {

        private static string FicAnoTemp;
        private static string FicVidHosp;
        private string FicAnoDef;
        private static StringBuilder sbInter;
        private static string sSignCurr;
        private static TempFileCollection TmpCol;

        public static string sFicAnoTemp
        {
            get { return FicAnoTemp; }
        }

        public string sFicVidHosp
        {
            get { return FicVidHosp; }
        }

        public string AnoDefFile
        {
            get { return FicAnoDef; }
            // The stored name always gets ".ANO" appended, so setting "RESULT" makes the getter
            // return "RESULT.ANO"; the getter adds nothing.
            set { FicAnoDef = value + ".ANO"; }
        }


        #region Initialiser

        public static void Initialiser()
        {
            // Reused by ExtraireEnregistrementPmsi for every line; until this runs it is null and
            // CreaAnoInter fails on its first "B" line.
            sbInter = new StringBuilder(255);
            TmpCol = new TempFileCollection();
            // Both names are built from the collection's base path plus a suffix; adding them with
            // keepFile false lets TmpCol.Delete in Dispose remove them.
            FicAnoTemp = TmpCol.BasePath + "_Ano";
            FicVidHosp = TmpCol.BasePath + "_VidHosp";
            TmpCol.AddFile(FicAnoTemp, false);
            TmpCol.AddFile(FicVidHosp, false);
        }

        #endregion

        #region CreaAnoInter

        /// <summary>
        /// Cération du fichier intermédiaire
        /// </summary>
        /// <param name="fichierRSF">nom du fichier RSF en entrée</param>
        /// <returns>Retourne vrai si le fichier a été créé, faux dans le cas contraire</returns>
        public static bool CreaAnoInter(string fichierRSF)
        {

            string sType = string.Empty;
            string chaine = string.Empty;
            string sIPP = string.Empty;
            string sNO1 = string.Empty;
            string sNO2 = string.Empty;

            string line = string.Empty;
            StreamReader SRead = null;
            StreamWriter SW = null;

            FmtANOMagic FmtANO;

            try
            {
                FmtANO = new FmtANOMagic();
                SRead = new StreamReader(fichierRSF, Encoding.Default);
                SW = new StreamWriter(MoteurPreface.FicAnoHospIntermediaire, false, Encoding.Default);

                // Lines are handled one at a time; nothing carries over between them except
                // sSignCurr, which is overwritten before each use.
                while ((line = SRead.ReadLine()) != null)
                {
                    // An empty line makes Substring throw here, which ends the whole run through
                    // the catch below and returns false with the output only partly written.
                    sType = line.Substring(0, 1);
                    if (string.Compare(sType, 0, "B", 0, 1) == 0)
                    {
                        // Fixed columns: a "B" line must be at least 73 characters long, since the
                        // last field read ends at index 73.
                        sIPP = line.Substring(31, 8).PadLeft(8, '0');
                        sNO1 = line.Substring(57, 8);
                        sNO2 = line.Substring(65, 8);

                        // CalculerSignature throws on a non-zero native return code, so one
                        // failing line stops the run and is reported through the message box.
                        CalculerSignature(ExtraireEnregistrementPmsi(line));

                        FmtANO.Init(sSignCurr);
                        // The day count is derived from the 17-character number and the eight
                        // characters at index 57, which CalcIdSej reads as ddMMyyyy.
                        chaine = CalcIdSej(FmtANO.sNumANO, sNO1);
                        // Output order: four one-character fields, the sixth character of the
                        // CalcIdSej result, the 17-character number, the first five characters of
                        // that result, then the three fields copied from the input.
                        SW.WriteLine("{0}{1}{2}{3}{4}{5}{6}{7}{8}{9}", FmtANO.sCRSec, FmtANO.sCRDatnais, FmtANO.CrSex, FmtANO.CrAdmission, chaine.Substring(5, 1), FmtANO.sNumANO, chaine.Substring(0, 5), sIPP, sNO1, sNO2);
                    }
                }
                return true;
            }
            catch (Exception ee)
            {
                string message = "Erreur de traitement du fichier : " + fichierRSF + "\r\n\r\n";
                message += "Description de l'erreur :\r\n";
                message = message + Environment.NewLine + Environment.NewLine + ee.Message;
                System.Windows.Forms.MessageBox.Show(message, "CREATION FICHIER ANONYMIZAT",
                                                     MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                // Closing in finally flushes the writer and releases both files on success and
                // failure alike.
                if (SRead != null)
                    SRead.Close();
                if (SW != null)
                    SW.Close();
            }
        }

        /// <summary>
        /// Extaction du PMSI
        /// </summary>
        /// <param name="ligne">Ligne PMSI a extraire (Type B)</param>
        /// <returns></returns>
        private static string ExtraireEnregistrementPmsi(string ligne)
        {
            // Clearing instead of allocating reuses the shared buffer; the result is always 40
            // characters: 13 from index 12, 8 from index 48, 1 from index 10 and 18 zeros.
            sbInter.Remove(0, sbInter.Length);
            sbInter.Append(ligne.Substring(12, 13));
            sbInter.Append(ligne.Substring(48, 8));
            sbInter.Append(ligne.Substring(10, 1));
            sbInter.Append("00" + "00" + "00000000000000");
            return sbInter.ToString();
        }

        /// <summary>
        /// Calcul de la signature
        /// </summary>
        /// <param name="pEnrgtx">Enregistrement en entrée</param>
        private static void CalculerSignature(string pEnrgtx)
        {
            IntPtr p2 = IntPtr.Zero;
            IntPtr p1 = IntPtr.Zero; ;
            p2 = IntPtr.Zero;
            p1 = IntPtr.Zero;

            StringBuilder sbLot4Mali = new StringBuilder(255);
            try
            {
                // The two 1024-byte unmanaged blocks receive integers written by the native call:
                // p2 the length of the result and p1 a return code.
                p2 = Marshal.AllocHGlobal(1024);
                p1 = Marshal.AllocHGlobal(1024);

                // The builder has a capacity of 255 and receives the native output; only the first
                // ReadInt32(p2) characters are kept, so a length larger than the text returned
                // makes Substring throw.
                FabAnoHosp(pEnrgtx, sbLot4Mali, p2, p1);

                if (Marshal.ReadInt32(p1) != 0)
                {
                    throw new Exception("Erreur Magic au calcul de signature.");
                }

                // p2 int pointeur s/ résultat
                sSignCurr = sbLot4Mali.ToString().Substring(0, Marshal.ReadInt32(p2));
            }
            catch (Exception ee)
            {
                // Every failure, including the non-zero code above, leaves as a new Exception
                // whose message starts with the same text followed by the inner message.
                throw new Exception("Erreur Magic au calcul de signature." + ee.Message);
            }
            finally   // enleve les allocations consommées, pour cloturage
            {
                // Freed in finally so the blocks are released even when the call or the checks
                // throw.
                if (p2 != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(p2);
                }
                if (p1 != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(p1);
                }
                sbLot4Mali = null;
            }
        }

        /// <summary>
        /// Declared with stdcall; the StringBuilder is passed as an output buffer and the two
        /// pointers receive output integers.
        /// </summary>
        [DllImport("magic.dll", EntryPoint = "fabanohosp", CallingConvention = CallingConvention.StdCall)]
        private static extern void FabAnoHosp(string enregistrement, StringBuilder resultat, IntPtr longueur, IntPtr codeRetour);

        #endregion

        #region CalcIdSej

        /// <summary>
        /// Calcule l'identifiant de séjour à partir du numéro ANO et de la date d'entrée
        /// </summary>
        /// <param name="IPP">Numéro IPP crypté</param>
        /// <param name="DateRef">Date d'entrée</param>
        /// <returns></returns>
        public static string CalcIdSej(string IPP, string DateRef)
        {
            DateTime DtRef; ;

            try
            {
                // DateRef must start with eight characters in ddMMyyyy order, so "15032010"
                // becomes "15/03/2010"; DateTime.Parse uses the current culture, so this reads as
                // day/month/year only under a culture with that order.
                string speriode = DateRef.Substring(0, 2) + "/" + DateRef.Substring(2, 2) + "/" + DateRef.Substring(4, 4);
                DtRef = DateTime.Parse(speriode);

                // Dates before 1940 return five zeros with no trailing marker character.
                if (DtRef.Year < 1940)
                    return "00000"; // Couvre le cas de extraire sur 5 caractères quand date inf à 1940

                int Sigma = 0;
                // Sums the character codes of the first 17 characters; a shorter IPP throws and
                // ends in the catch.
                for (int i = 0; i < 17; i++)
                {
                    Sigma += IPP[i];
                }

                // Example: Sigma 1000 gives day 1000 % 27 + 1 = 2, month 1000 % 11 + 1 = 11 and
                // year 1940 + 10 = 1950, so 02/11/1950; the day stays in 1..27 and the month in
                // 1..11, so every combination is a valid date.
                int jj = (Sigma % 27) + 1;
                int jm = (Sigma % 11) + 1;
                int jan = 1940 + (Sigma % 11);

                DateTime DtIPP = DateTime.Parse(jj.ToString().PadLeft(2, '0') + "/" + jm.ToString().PadLeft(2, '0') + "/" + jan.ToString().PadLeft(4, '0'));
                TimeSpan rng = DtRef.Subtract(DtIPP);

                // Duration makes the gap positive whichever date is later, and both dates are at
                // midnight, so TotalDays is whole: equal dates give "00000A", a 150-day gap gives
                // "00150A".
                return rng.Duration().TotalDays.ToString().PadLeft(5, '0') + "A";
            }
            catch
            {
                // Any parse or index failure returns ten zeros, from which the caller still takes
                // five digits and a sixth character.
                return "0000000000";// Couvre le cas ou la date n'est pas valide
            }
        }

        #region Creer Fichier RSF Anonymisat

        /// <summary>
        /// Création du fichier de remplacement
        /// </summary>
        /// <returns>Retourne vrai si le fichier est formaté correctement, faux dans le cas contraire</returns>
        public static bool CreerFichierRSFAFinal()
        {
            try
            {
                // The source is the fixed name P_INTER.RSA in the working directory; the result is
                // the reindexer's answer, and any exception from it is shown and turned into
                // false.
                if (!Traitement.ReindexationFacture.ReindexerRSFAPreface(RepPreface.RepTravailPreface + "P_INTER.RSA", MoteurPreface.FicRSFAFinal))
                    return false;
                return true;
            }
            catch (Exception ee)
            {
                string message = "Erreur de création du fichier :" + MoteurPreface.FicRSFAFinal + " . Le fichier est peut être déjà ouvert ! ";
                message += "\r\n\r\nDescription de l'erreur :\r\n";
                message = message + Environment.NewLine + Environment.NewLine + ee.Message;
                System.Windows.Forms.MessageBox.Show(message, "CREATION FICHIER ANONYMIZAT",
                                                     MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
        }

        #endregion

        #endregion

        #region Dispose

        /// <summary>
        /// Vide les variables de classe et supprime les fichiers temporaires
        /// </summary>
        public void Dispose()
        {
            // These fields are static, so clearing them affects every instance; Initialiser must
            // run again before CreaAnoInter is used.
            FicAnoTemp = null;
            FicVidHosp = null;
            FicAnoDef = null;
            sbInter = null;
            sSignCurr = null;

            // File.Delete does not throw for a missing file, so names already removed cause no
            // error; TmpCol is only set by Initialiser, which must have run.
            foreach (string File in TmpCol)
            {
                System.IO.File.Delete(File);
            }

            TmpCol.Delete();
        }

        #endregion

        #region FmtANOMagic
        public class FmtANOMagic
        {

            /// <summary>
            /// Holds the text given to Init; every property slices it at fixed positions, so before
            /// Init it is empty and any property read throws.
            /// </summary>
            string sEngtSsrhab;

            // Définition des constantes de position

            const int POS_CRSecu = 4;
            /// <summary>
            /// Zero-based positions: indexes 4 to 7 hold the four one-character fields, 8 to 24 the
            /// 17-character number and 25 to 44 the 20-character field.
            /// </summary>
            const int POS_CRDateN = 5;
            const int POS_CRSex = 6;
            const int POS_CRAdmin = 7;
            const int POS_NUMANO = 8;
            const int POS_NUMADMIN = 25;

            // Définition des constantes de longueur

            const int LG_CR = 1;
            const int LG_NUMANO = 17;
            const int LG_NUMADMIN = 20;

            public FmtANOMagic()
            {
                sEngtSsrhab = string.Empty;
            }

            public string sCRSec
            {
                get
                {
                    return sEngtSsrhab.Substring(POS_CRSecu, LG_CR);
                }
            }

            public string sCRDatnais
            {
                get
                {
                    return sEngtSsrhab.Substring(POS_CRDateN, LG_CR);
                }
            }

            public string CrSex
            {
                get
                {
                    return sEngtSsrhab.Substring(POS_CRSex, LG_CR);
                }
            }

            public string CrAdmission
            {
                get
                {
                    return sEngtSsrhab.Substring(POS_CRAdmin, LG_CR);
                }
            }

            public string sNumANO
            {
                get
                {
                    return sEngtSsrhab.Substring(POS_NUMANO, LG_NUMANO);
                }
            }

            public string sNumAdmin
            {
                get
                {
                    // Needs source text of at least 45 characters; blanks on both sides are
                    // removed.
                    return sEngtSsrhab.Substring(POS_NUMADMIN, LG_NUMADMIN).Trim();
                }
            }

            /// <summary>
            /// Replaces the sliced text; CreaAnoInter calls it once per "B" line with the new
            /// signature.
            /// </summary>
            public void Init(string sEnrgt)
            {
                sEngtSsrhab = sEnrgt;
            }
        }
        #endregion
    }
}
