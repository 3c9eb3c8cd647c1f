/*
 * Refreshes ten static presence flags on MoteurGenrsa, one for each anonymised interface file path
 * held on the same class. A flag becomes true only when its path is non-empty and File.Exists
 * finds it, and false otherwise, so every call recomputes all ten results from scratch.
 * RsaExportRunner.ExecuteExport calls this as its first step, before renaming logs and copying
 * export files, so the flags reflect the disk at that moment.
 */
using System;
using System.IO;

namespace InputFilePresence
{
    internal class InputPresenceChecker
    {
        /// <summary>
        /// Reads each path field and writes the matching flag. The checks are independent, so an
        /// absent file only clears its own flag and never stops the later checks. A relative path
        /// is resolved by File.Exists against the current working directory.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool UpdateFilePresenceFlags()
        {
            // IsNullOrEmpty is tested first and && short-circuits, so a null or empty path goes
            // straight to the false branch without touching the file system.
            if (!String.IsNullOrEmpty(Quatevia.Pmsi.Lamda.Metier.Genrsa.MoteurGenrsa.FichierMedInterfaceAnonymise) && File.Exists(Quatevia.Pmsi.Lamda.Metier.Genrsa.MoteurGenrsa.FichierMedInterfaceAnonymise))
            {
                Quatevia.Pmsi.Lamda.Metier.Genrsa.MoteurGenrsa.BooleenPresenceFichierMedInterface = true;
            }
            else
            {
                // Setting false explicitly matters: otherwise a flag left true by an earlier call
                // would survive after the file is removed or its path is cleared.
                Quatevia.Pmsi.Lamda.Metier.Genrsa.MoteurGenrsa.BooleenPresenceFichierMedInterface = false;
            }

            if (!String.IsNullOrEmpty(Quatevia.Pmsi.Lamda.Metier.Genrsa.MoteurGenrsa.FichierDmiInterfaceAnonymise) && File.Exists(Quatevia.Pmsi.Lamda.Metier.Genrsa.MoteurGenrsa.FichierDmiInterfaceAnonymise))
            {
                Quatevia.Pmsi.Lamda.Metier.Genrsa.MoteurGenrsa.BooleenPresenceFichierDmiInterface = true;
            }
            else
            {
                Quatevia.Pmsi.Lamda.Metier.Genrsa.MoteurGenrsa.BooleenPresenceFichierDmiInterface = false;
            }

            if (!String.IsNullOrEmpty(Quatevia.Pmsi.Lamda.Metier.Genrsa.MoteurGenrsa.FichierPOInterfaceAnonymise) && File.Exists(Quatevia.Pmsi.Lamda.Metier.Genrsa.MoteurGenrsa.FichierPOInterfaceAnonymise))
            {
                Quatevia.Pmsi.Lamda.Metier.Genrsa.MoteurGenrsa.BooleenPresenceFichierPOInterface = true;
            }
            else
            {
                Quatevia.Pmsi.Lamda.Metier.Genrsa.MoteurGenrsa.BooleenPresenceFichierPOInterface = false;
            }
            if (!String.IsNullOrEmpty(Quatevia.Pmsi.Lamda.Metier.Genrsa.MoteurGenrsa.FichierPIEInterfaceAnonymise) && File.Exists(Quatevia.Pmsi.Lamda.Metier.Genrsa.MoteurGenrsa.FichierPIEInterfaceAnonymise))
            {
                Quatevia.Pmsi.Lamda.Metier.Genrsa.MoteurGenrsa.BooleenPresenceFichierPIEInterface = true;
            }
            else
            {
                Quatevia.Pmsi.Lamda.Metier.Genrsa.MoteurGenrsa.BooleenPresenceFichierPIEInterface = false;
            }
            if (!String.IsNullOrEmpty(Quatevia.Pmsi.Lamda.Metier.Genrsa.MoteurGenrsa.FichierDiapInterfaceAnonymise) && File.Exists(Quatevia.Pmsi.Lamda.Metier.Genrsa.MoteurGenrsa.FichierDiapInterfaceAnonymise))
            {
                Quatevia.Pmsi.Lamda.Metier.Genrsa.MoteurGenrsa.BooleenPresenceFichierDiapInterface = true;
            }
            else
            {
                Quatevia.Pmsi.Lamda.Metier.Genrsa.MoteurGenrsa.BooleenPresenceFichierDiapInterface = false;
            }
            if (!String.IsNullOrEmpty(Quatevia.Pmsi.Lamda.Metier.Genrsa.MoteurGenrsa.FichierMedAtuInterfaceAnonymise) && File.Exists(Quatevia.Pmsi.Lamda.Metier.Genrsa.MoteurGenrsa.FichierMedAtuInterfaceAnonymise))
            {
                Quatevia.Pmsi.Lamda.Metier.Genrsa.MoteurGenrsa.BooleenPresenceFichierMedAtuInterface = true;
            }
            else
            {
                Quatevia.Pmsi.Lamda.Metier.Genrsa.MoteurGenrsa.BooleenPresenceFichierMedAtuInterface = false;
            }

            // File.Exists also gives false for a path that names a directory or that the process
            // cannot access, so such paths leave the flag false rather than throwing.
            if (!String.IsNullOrEmpty(Quatevia.Pmsi.Lamda.Metier.Genrsa.MoteurGenrsa.FichierMedThromboInterfaceAnonymise) && File.Exists(Quatevia.Pmsi.Lamda.Metier.Genrsa.MoteurGenrsa.FichierMedThromboInterfaceAnonymise))
            {
                Quatevia.Pmsi.Lamda.Metier.Genrsa.MoteurGenrsa.BooleenPresenceFichierMedThromboInterface = true;
            }
            else
            {
                Quatevia.Pmsi.Lamda.Metier.Genrsa.MoteurGenrsa.BooleenPresenceFichierMedThromboInterface = false;
            }

            if (!String.IsNullOrEmpty(Quatevia.Pmsi.Lamda.Metier.Genrsa.MoteurGenrsa.FichierProthesePIPInterfaceAnonymise) && File.Exists(Quatevia.Pmsi.Lamda.Metier.Genrsa.MoteurGenrsa.FichierProthesePIPInterfaceAnonymise))
            {
                Quatevia.Pmsi.Lamda.Metier.Genrsa.MoteurGenrsa.BooleenPresenceFichierProthesePIPInterface = true;
            }
            else
            {
                Quatevia.Pmsi.Lamda.Metier.Genrsa.MoteurGenrsa.BooleenPresenceFichierProthesePIPInterface = false;
            }

            if (!String.IsNullOrEmpty(Quatevia.Pmsi.Lamda.Metier.Genrsa.MoteurGenrsa.FichierOrpInterfaceAnonymise) && File.Exists(Quatevia.Pmsi.Lamda.Metier.Genrsa.MoteurGenrsa.FichierOrpInterfaceAnonymise))
            {
                Quatevia.Pmsi.Lamda.Metier.Genrsa.MoteurGenrsa.BooleenPresenceFichierOrpInterface = true;
            }
            else
            {
                Quatevia.Pmsi.Lamda.Metier.Genrsa.MoteurGenrsa.BooleenPresenceFichierOrpInterface = false;
            }

            // This is the last of the ten checks. The order carries no meaning, since no check
            // reads another check's result.
            if (!String.IsNullOrEmpty(Quatevia.Pmsi.Lamda.Metier.Genrsa.MoteurGenrsa.FichierEnqInterfaceAnonymise) && File.Exists(Quatevia.Pmsi.Lamda.Metier.Genrsa.MoteurGenrsa.FichierEnqInterfaceAnonymise))
            {
                Quatevia.Pmsi.Lamda.Metier.Genrsa.MoteurGenrsa.BooleenPresenceFichierEnqInterface = true;
            }
            else
            {
                Quatevia.Pmsi.Lamda.Metier.Genrsa.MoteurGenrsa.BooleenPresenceFichierEnqInterface = false;
            }

            // The result is true on every path through the method, so a caller that tests it for
            // false never takes that branch. A missing file shows up as a false flag, not as a
            // false return.
            return true;
        }
    }
}
