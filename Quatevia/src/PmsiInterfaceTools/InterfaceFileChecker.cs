/*
 * Records, for each of five interface file paths held on MoteurGenrsa (MED, DMI, PO, PIE and
 * Diap), whether that file can be found. Each check writes its result into the matching presence
 * flag on MoteurGenrsa. The checks are independent and do not depend on each other's order. The
 * method itself does not report which files exist; only the flags carry that outcome.
 */
using System.Windows.Forms;
using System.IO;
using System.Xml.Serialization;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Data.SQLite;
using Quatevia.Pmsi.Lamda.Metier;
using Quatevia.Pmsi.Lamda.Metier.Genrsa;
using Quatevia.Pmsi.Utils;
using Quatevia.Pmsi.Commun;
using Quatevia.Pmsi.AlgoCommun;
using Quatevia.Pmsi.Exceptions;
using Quatevia.Common;
using Quatevia.Pmsi.Lamda.Donnees.Metier;

namespace PmsiInterfaceTools
{
    class InterfaceFileChecker
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool CheckInterfaceFiles(
            )
        {
            // A file counts as present only when its path is neither null nor empty and
            // File.Exists finds it; any other case gives false.
            if (!string.IsNullOrEmpty(MoteurGenrsa.FichierMedInterface) && File.Exists(MoteurGenrsa.FichierMedInterface))
            {
                MoteurGenrsa.BooleenPresenceFichierMedInterface = true;
            }
            else
            {
                // Each flag is written on both branches, so a true left over from an earlier call
                // is cleared when the path has since become empty or the file has been removed.
                MoteurGenrsa.BooleenPresenceFichierMedInterface = false;
            }
            if (!string.IsNullOrEmpty(MoteurGenrsa.FichierDmiInterface) && File.Exists(MoteurGenrsa.FichierDmiInterface))
            {
                MoteurGenrsa.BooleenPresenceFichierDmiInterface = true;
            }
            else
            {
                MoteurGenrsa.BooleenPresenceFichierDmiInterface = false;
            }
            if (!string.IsNullOrEmpty(MoteurGenrsa.FichierPOInterface) && File.Exists(MoteurGenrsa.FichierPOInterface))
            {
                MoteurGenrsa.BooleenPresenceFichierPOInterface = true;
            }
            else
            {
                MoteurGenrsa.BooleenPresenceFichierPOInterface = false;
            }
            if (!string.IsNullOrEmpty(MoteurGenrsa.FichierPIEInterface) && File.Exists(MoteurGenrsa.FichierPIEInterface))
            {
                MoteurGenrsa.BooleenPresenceFichierPIEInterface = true;
            }
            else
            {
                MoteurGenrsa.BooleenPresenceFichierPIEInterface = false;
            }
            if (!string.IsNullOrEmpty(MoteurGenrsa.FichierDiapInterface) && File.Exists(MoteurGenrsa.FichierDiapInterface))
            {
                MoteurGenrsa.BooleenPresenceFichierDiapInterface = true;
            }
            else
            {
                MoteurGenrsa.BooleenPresenceFichierDiapInterface = false;
            }
            // The result is true whatever the flags hold, so callers cannot use it to learn
            // whether any file was found.
            return true;
        }
    }
}
