/*
 * Sets a presence flag on MoteurGenrsa for each of eight anonymised complementary PMSI files: MED,
 * DMI, PO, PIE, DIAP, MedAtu, MedThrombo and Orp. A flag is true only when its path is set and the
 * file exists on disk. The checks are independent and run in a fixed order, and none of them ends
 * the method early.
 */
using System.IO;

using Quatevia.Pmsi.Lamda.Metier.Genrsa.Log;

namespace Quatevia.Pmsi.Lamda.Metier.Genrsa.FicComp
{
    /// <summary>
    /// Holds no state of its own; its only results are the static flags it writes on MoteurGenrsa.
    /// </summary>
    class GestionFicComp
    {

        /// <summary>
        /// TRAITFICCOMP
        /// </summary>
        public static bool TraitFicComp()
        {
            // Fichier MED
            if (!string.IsNullOrEmpty(MoteurGenrsa.FichierMedInterfaceAnonymise) && File.Exists(MoteurGenrsa.FichierMedInterfaceAnonymise))
            {
                // File.Exists returns false rather than throwing for a path it cannot check, so a
                // malformed path only leaves the flag false.
                MoteurGenrsa.BooleenPresenceFichierMedInterface = true;
            } else
            {
                // Each flag is written on both branches, so a flag left true by an earlier call is
                // cleared when its file is gone.
                MoteurGenrsa.BooleenPresenceFichierMedInterface = false;
            }

            // Fichier DMI
            if (!string.IsNullOrEmpty(MoteurGenrsa.FichierDmiInterfaceAnonymise) && File.Exists(MoteurGenrsa.FichierDmiInterfaceAnonymise))
            {
                // A missing file is not treated as an error; its flag is set false and checking
                // moves on to the next file.
                MoteurGenrsa.BooleenPresenceFichierDmiInterface = true;
            }
            else
            {
                MoteurGenrsa.BooleenPresenceFichierDmiInterface = false;
            }

            // Fichier PO
            if (!string.IsNullOrEmpty(MoteurGenrsa.FichierPOInterfaceAnonymise) && File.Exists(MoteurGenrsa.FichierPOInterfaceAnonymise))
            {
                // With an empty FichierPOInterfaceAnonymise, the IsNullOrEmpty test
                // short-circuits, File.Exists is never called, and the flag becomes false.
                MoteurGenrsa.BooleenPresenceFichierPOInterface = true;
            }
            else
            {
                MoteurGenrsa.BooleenPresenceFichierPOInterface = false;
            }

            // Fichier PIE
            if (!string.IsNullOrEmpty(MoteurGenrsa.FichierPIEInterfaceAnonymise) && File.Exists(MoteurGenrsa.FichierPIEInterfaceAnonymise))
            {
                MoteurGenrsa.BooleenPresenceFichierPIEInterface = true;
            } else
            {
                MoteurGenrsa.BooleenPresenceFichierPIEInterface = false;
            }

            // Fichier DIAP
            if (!string.IsNullOrEmpty(MoteurGenrsa.FichierDiapInterfaceAnonymise) && File.Exists(MoteurGenrsa.FichierDiapInterfaceAnonymise))
            {
                MoteurGenrsa.BooleenPresenceFichierDiapInterface = true;
            }
            else
            {
                MoteurGenrsa.BooleenPresenceFichierDiapInterface = false;
            }

            // Fichier MedAtu
            if (!string.IsNullOrEmpty(MoteurGenrsa.FichierMedAtuInterfaceAnonymise) && File.Exists(MoteurGenrsa.FichierMedAtuInterfaceAnonymise))
            {
                MoteurGenrsa.BooleenPresenceFichierMedAtuInterface = true;
            }
            else
            {
                MoteurGenrsa.BooleenPresenceFichierMedAtuInterface = false;
            }

            // Fichier MedThrombo
            if (!string.IsNullOrEmpty(MoteurGenrsa.FichierMedThromboInterfaceAnonymise) && File.Exists(MoteurGenrsa.FichierMedThromboInterfaceAnonymise))
            {
                MoteurGenrsa.BooleenPresenceFichierMedThromboInterface = true;
            }
            else
            {
                MoteurGenrsa.BooleenPresenceFichierMedThromboInterface = false;
            }

            // Fichier Orp
            if (!string.IsNullOrEmpty(MoteurGenrsa.FichierOrpInterfaceAnonymise) && File.Exists(MoteurGenrsa.FichierOrpInterfaceAnonymise))
            {
                MoteurGenrsa.BooleenPresenceFichierOrpInterface = true;
            }
            else
            {
                MoteurGenrsa.BooleenPresenceFichierOrpInterface = false;
            }

            // Returns true on every path, even when none of the eight files is present.
            return true;
        }
    }
}
