namespace Quatevia.Pmsi.Lamda.Metier.Preface.Tri
{
    using System;
    using System.IO;
    using System.Runtime.InteropServices;

    ///<summary>
    /// Procédures de tri du fichier RSF dans le cadre de Préface.
    ///</summary>
    ///<remarks>
    /// Procédures de création du fichier SSP qui permet d'appeler la DLL 
    /// de tri "Trific.dll".
    /// Appel en C# de la DLL via P/Invoke.
    /// Elle permet d'utiliser la DLL native Trific.dll à partir dun code C#
    /// sans utilisation de fichier BAT ou de procédures shells.
    ///</remarks>
    public class TrierRSF
    {
        /// <summary>
        /// Native sort entry point using the cdecl calling convention. It receives the path of the
        /// SSP script and returns the number of lines processed and the number filtered.
        /// </summary>
        [DllImport("Trific.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern int trific(String nomFicSSP, out ulong nbLigTraitees, out ulong nbLigFiltrees);
        ///<summary>
        /// Procédures d'appel de la création du fichier SSP et de son interprétation par le programme de tri.
        ///</summary> 
        /// <returns>
        /// Booléen en fonction du succès ou non de l'opération
        /// </returns>
        public static bool TriRsf()
        {
            ulong nbLigTT;
            ulong nbLigFilt;

            try
            {
                // The SSP script must exist before the sort runs. CreaSspRsf shows its own message
                // and then rethrows, so a failed script stops before the sort call.
                CreaSspRsf(RepPreface.WksPreface + "fichrsf.ssp", 
                           RepPreface.WksPreface + "factArchiveModifies.txt",
                           RepPreface.WksPreface + "factArchiveModifiesTrie.txt",
                           RepPreface.RepTravailPreface + "triRsfArchiveModif.err.txt");

                // A sort error code (2 to 29) is raised as an exception; both line counts are
                // discarded.
                int codeRetour = LanceTri(RepPreface.WksPreface + "fichrsf.ssp", 
                        out nbLigTT, out nbLigFilt);
                if (codeRetour >= 2 && codeRetour <= 29)
                    throw new Exception(string.Format("Erreur du tri, code de retour {0}", codeRetour));

                return true;
            }
            catch (Exception ex)
            {
                string message = string.Format("Un problème s'est produit lors du tri du fichier RSF " +
                                               "archive des factures modifiées. " +
                                               "L'erreur est la suivante : {0} {0} {1}",
                                               Environment.NewLine,
                                               ex.Message);

                System.Windows.Forms.MessageBox.Show(message,
                                                     "Lamda - Actes et consultations externes : tri du fichier RSF",
                                                     System.Windows.Forms.MessageBoxButtons.OK,
                                                     System.Windows.Forms.MessageBoxIcon.Exclamation);
                return false;
            }
        }

        ///<summary>
        /// Procédure de création d'un fichier SSP en vue du tri désiré par le programme.
        ///</summary> 
        private static void CreaSspRsf(String fichierSsp, 
            String fichierATrier, String fichierTrie, String fichierErreur)
        {
            // Overwrites any existing script. FileMode.Create truncates the file when it already
            // exists.
            FileStream ssp = 
                new FileStream(fichierSsp, 
                               FileMode.Create, 
                               FileAccess.ReadWrite);
            StreamWriter sr = new StreamWriter(ssp, System.Text.Encoding.Default);

            try
            {
                // The previous sorted output is deleted before the script is written, so an old
                // result never remains.
                Quatevia.Pmsi.Utils.Fichier.Supprime(fichierTrie);

                sr.WriteLine("INPUTFILE(" + fichierATrier + ")");
                sr.WriteLine("OUTPUTFILE(" + fichierTrie + ")");
                // Lines are delimited by CR LF (0x0D,0x0A), with 0x00 given as the field
                // delimiter.
                sr.WriteLine("FILETYPE(DELIMITED," + "\"" + "0x00" + "\" ," + "\"" + "0x0D,0x0A" + "\"" + ")");
                sr.WriteLine("LOGFILE(" + fichierErreur + ",TRUE)");
                // Sorts in ascending order on a string key at offset 0 with length 9, which is the
                // first 9 characters of each line.
                sr.WriteLine("KEY(String,ASC,0,0,9)");
            }
            catch
            {
                System.Windows.Forms.MessageBox.Show("Erreur dans la création d'un fichier temporaire"
                    , "Avertissement",
                           System.Windows.Forms.MessageBoxButtons.OK,
                           System.Windows.Forms.MessageBoxIcon.Exclamation);
                throw;
            }
            finally
            {
                sr.Close();
                ssp.Close();
            }
        }

        ///<summary>
        /// Procédure d'appel du programme de tri.
        ///</summary>
        public static int LanceTri(String nomFicSSP, out ulong nbLigTT, out ulong nbLigFilt)
        {
            // Returns the native result code unchanged.
            return trific(nomFicSSP, out nbLigTT, out nbLigFilt);
        }
    }
}
