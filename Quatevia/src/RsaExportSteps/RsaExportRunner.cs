/*
 * Runs the RSA export steps in order. It refreshes the input-file presence flags, renames files
 * through GestionLogFicComp.RenomFicComp, then copies the RSA and ANO interface files and matching
 * log files into RepGenrsa.SauvOut. Each public step catches its own exceptions, shows a message
 * built from resource strings looked up by numeric identifier, and returns false, so the caller
 * only sees a boolean.
 */
using System;
using App.Resources;

namespace RsaExportSteps
{
    internal class RsaExportRunner
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool ExecuteExport()
        {
                string message;
            try
            {
                // UpdateFilePresenceFlags returns true on every path, so this branch is not taken.
                // The call matters for the flags it sets.
                if (!InputFilePresence.InputPresenceChecker.UpdateFilePresenceFlags())
                {
                    return false;
                }
                // RenomFicComp runs before CopyExportFiles, so the log directory listing taken
                // there reflects the state after renaming.
                Quatevia.Pmsi.Lamda.Metier.Genrsa.Log.GestionLogFicComp.RenomFicComp();
                if (!CopyExportFiles())
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                message = NativeJitHook.DecryptResourceString(196514);
                message += NativeJitHook.DecryptResourceString(196624);
                message = message + Environment.NewLine + Environment.NewLine + ex.Message;

                System.Windows.Forms.MessageBox.Show(message, NativeJitHook.DecryptResourceString(196682), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                return false;
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool CopyExportFiles()
        {
                string[] txtFiles;
                string[] txtLogFiles;
                string[] fileOutNames;

                string message;
                bool resultat;
            try
            {
                // Destinations are built by plain string concatenation. File.Copy is called
                // without overwrite, so an existing file of that name throws and the whole step
                // returns false.
                System.IO.File.Copy(Quatevia.Pmsi.Lamda.Metier.Genrsa.MoteurGenrsa.FichierRSAInterfaceAnonymise, Quatevia.Pmsi.Lamda.Metier.Genrsa.RepGenrsa.SauvOut + Quatevia.Pmsi.Lamda.Metier.Moteur.ChaineRacineNomTraitement + NativeJitHook.DecryptResourceString(196742));
                System.IO.File.Copy(Quatevia.Pmsi.Lamda.Metier.Genrsa.MoteurGenrsa.FichierAnoInterfaceAnonymise, Quatevia.Pmsi.Lamda.Metier.Genrsa.RepGenrsa.SauvOut + Quatevia.Pmsi.Lamda.Metier.Moteur.ChaineRacineNomTraitement + NativeJitHook.DecryptResourceString(196764));

                txtFiles = System.IO.Directory.GetFiles(Quatevia.Pmsi.Lamda.Metier.Genrsa.RepGenrsa.LogGenrsa, NativeJitHook.DecryptResourceString(196786));
                txtLogFiles = System.IO.Directory.GetFiles(Quatevia.Pmsi.Lamda.Metier.Genrsa.RepGenrsa.LogGenrsa, NativeJitHook.DecryptResourceString(196800));

                // The two listings are joined with the first pattern's files first. A file
                // matching both patterns appears twice and is simply copied again over itself.
                fileOutNames = new string[txtFiles.Length + txtLogFiles.Length];
                txtFiles.CopyTo(fileOutNames, 0);
                txtLogFiles.CopyTo(fileOutNames, txtFiles.Length);

                foreach (string fileName in fileOutNames)
                {
                    CopyFileToDirectory(Quatevia.Pmsi.Lamda.Metier.Genrsa.RepGenrsa.SauvOut, fileName);
                }

                resultat = true;
            }
            catch (Exception ex)
            {
                message = NativeJitHook.DecryptResourceString(196814);
                message += NativeJitHook.DecryptResourceString(197056);
                message = message + Environment.NewLine + Environment.NewLine + ex.Message;

                System.Windows.Forms.MessageBox.Show(message, NativeJitHook.DecryptResourceString(197114), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                resultat = false;
            }

            return resultat;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void CopyFileToDirectory(string dest, string filePath)
        {
                System.IO.FileInfo FileInfoLo;

            FileInfoLo = new System.IO.FileInfo(filePath);

            // Overwrite is true here, unlike the two copies above, so a file already in dest is
            // replaced. dest is concatenated directly with the file name.
            System.IO.File.Copy(FileInfoLo.FullName, dest + FileInfoLo.Name, true);
        }
    }
}
