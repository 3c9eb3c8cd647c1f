/*
 * Records which interface files are present by reading each path from a static member of
 * MoteurGenrsa and writing the matching static presence flag back to that class. Every flag is
 * reassigned on every call, so a flag set true earlier is cleared if its file has since gone or
 * been emptied. The Med, MedAtu and MedThrombo files count only when they exist and hold at least
 * one byte; the others only need to exist. The paths must be set on MoteurGenrsa before the call,
 * and the flags reflect the disk as of the last call.
 */
namespace FileChecks
{
    using System.Runtime.CompilerServices;
    using Quatevia.Pmsi.Lamda.Metier.Genrsa;

    internal class InterfaceFileChecker
    {

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool CheckInterfaceFiles()
        {

            // A null or empty path counts as absent without touching the disk; File.Exists also
            // returns false for a directory path or a path the process cannot check, so those
            // cases clear the flag too.
            if (!string.IsNullOrEmpty(MoteurGenrsa.FichierMedInterfaceAnonymise)
                && System.IO.File.Exists(MoteurGenrsa.FichierMedInterfaceAnonymise))
            {
                // Size is checked only after existence is confirmed; a zero-byte file (Length 0)
                // clears the flag exactly as a missing file does.
                System.IO.FileInfo fichierPmsiSs = new System.IO.FileInfo(MoteurGenrsa.FichierMedInterfaceAnonymise);

                if (fichierPmsiSs.Length > 0)
                {
                    MoteurGenrsa.BooleenPresenceFichierMedInterface = true;
                }
                else
                {
                    MoteurGenrsa.BooleenPresenceFichierMedInterface = false;
                }
            }
            else
            {
                MoteurGenrsa.BooleenPresenceFichierMedInterface = false;
            }

            // Unlike the Med file, only existence is tested here, so a zero-byte DMI file still
            // sets its flag to true.
            if (!string.IsNullOrEmpty(MoteurGenrsa.FichierDmiInterface)
                && System.IO.File.Exists(MoteurGenrsa.FichierDmiInterface))
            {
                MoteurGenrsa.BooleenPresenceFichierDmiInterface = true;
            }
            else
            {
                MoteurGenrsa.BooleenPresenceFichierDmiInterface = false;
            }

            if (!string.IsNullOrEmpty(MoteurGenrsa.FichierPOInterface)
                && System.IO.File.Exists(MoteurGenrsa.FichierPOInterface))
            {
                MoteurGenrsa.BooleenPresenceFichierPOInterface = true;
            }
            else
            {
                MoteurGenrsa.BooleenPresenceFichierPOInterface = false;
            }

            if (!string.IsNullOrEmpty(MoteurGenrsa.FichierPIEInterface)
                && System.IO.File.Exists(MoteurGenrsa.FichierPIEInterface))
            {
                MoteurGenrsa.BooleenPresenceFichierPIEInterface = true;
            }
            else
            {
                MoteurGenrsa.BooleenPresenceFichierPIEInterface = false;
            }


            if (!string.IsNullOrEmpty(MoteurGenrsa.FichierDiapInterface)
                && System.IO.File.Exists(MoteurGenrsa.FichierDiapInterface))
            {
                MoteurGenrsa.BooleenPresenceFichierDiapInterface = true;
            }
            else
            {
                MoteurGenrsa.BooleenPresenceFichierDiapInterface = false;
            }

            // Same two-step rule as the Med file: the path must exist and the file's Length must
            // be greater than 0.
            if (!string.IsNullOrEmpty(MoteurGenrsa.FichierMedAtuInterfaceAnonymise)
                && System.IO.File.Exists(MoteurGenrsa.FichierMedAtuInterfaceAnonymise))
            {
                System.IO.FileInfo fichierPmsiSs = new System.IO.FileInfo(MoteurGenrsa.FichierMedAtuInterfaceAnonymise);

                if (fichierPmsiSs.Length > 0)
                {
                    MoteurGenrsa.BooleenPresenceFichierMedAtuInterface = true;
                }
                else
                {
                    MoteurGenrsa.BooleenPresenceFichierMedAtuInterface = false;
                }
            }
            else
            {
                MoteurGenrsa.BooleenPresenceFichierMedAtuInterface = false;
            }

            // Also requires a non-empty file; a file that exists with Length 0 leaves this flag
            // false.
            if (!string.IsNullOrEmpty(MoteurGenrsa.FichierMedThromboInterfaceAnonymise)
                && System.IO.File.Exists(MoteurGenrsa.FichierMedThromboInterfaceAnonymise))
            {
                System.IO.FileInfo fichierPmsiSs = new System.IO.FileInfo(MoteurGenrsa.FichierMedThromboInterfaceAnonymise);

                if (fichierPmsiSs.Length > 0)
                {
                    MoteurGenrsa.BooleenPresenceFichierMedThromboInterface = true;
                }
                else
                {
                    MoteurGenrsa.BooleenPresenceFichierMedThromboInterface = false;
                }
            }
            else
            {
                MoteurGenrsa.BooleenPresenceFichierMedThromboInterface = false;
            }

			// Existence alone decides this flag, with no size check.
			if (!string.IsNullOrEmpty(MoteurGenrsa.FichierProthesePIPInterface)
                && System.IO.File.Exists(MoteurGenrsa.FichierProthesePIPInterface))
            {
                MoteurGenrsa.BooleenPresenceFichierProthesePIPInterface = true;
            }
            else
            {
                MoteurGenrsa.BooleenPresenceFichierProthesePIPInterface = false;
            }

            // Existence alone decides this flag as well; this is the last flag set before
            // returning.
            if (!string.IsNullOrEmpty(MoteurGenrsa.FichierOrpInterface)
                && System.IO.File.Exists(MoteurGenrsa.FichierOrpInterface))
            {
                MoteurGenrsa.BooleenPresenceFichierOrpInterface = true;
            }
            else
            {
                MoteurGenrsa.BooleenPresenceFichierOrpInterface = false;
            }


            // Reached on every path through the method, after all nine flags have been written.
            return true;
        }
    }
}
