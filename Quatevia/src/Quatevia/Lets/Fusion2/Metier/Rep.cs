/*
 * Holds the application's folder paths as static strings that end with a backslash. The startup,
 * application-data and documentation folders are set when the type is first used. The work-folder
 * paths are rebuilt by one of the RecalculeRepertoire overloads, which callers run before relying
 * on them.
 */
using System;
using System.Windows.Forms;

namespace Quatevia.Lets.Fusion2.Metier
{
    public class Rep
    {
        public static string RepTravail, RepSauvegarde;

        /// <summary>
        /// Initializers run in textual order, so Sys and Doc can use Demarrage. RepTravail is still
        /// null at this point, and concatenating null gives just the suffix: Bd starts as sys\bd\
        /// until an overload runs.
        /// </summary>
        public static string
            Demarrage = Application.StartupPath + @"\",
            AppData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\",         // AppData ajouté pour versionnalisation
            Sys = Demarrage + @"sys\",
            Doc = Demarrage + @"doc\",
            Bd = RepTravail + @"sys\bd\",
            Exporter = RepTravail + @"exporter\",
            Wks = RepTravail + @"wks\",
            Log = RepTravail + @"log\";

        /// <summary>
        /// La méthode va recalculer le répertoire de travail en utilisant
        /// le nom de l'exécutable
        /// </summary>
        public static void RecalculeRepertoire()
        {
            // This is the default work folder, a fixed QUATEVIA\Fusion2 subfolder under the
            // roaming application-data folder.
            RepTravail  = AppData + @"QUATEVIA\Fusion2\";
            Sys         = Demarrage + @"\sys\";
            Bd          = RepTravail + @"sys\bd\";
            Exporter    = RepTravail + @"exporter\";
            Log         = RepTravail + @"log\";
            Wks         = RepTravail + @"wks\";
        }

        public static void RecalculeRepertoire(string monRepTravail)
        {
            // The given folder is used as is, so it needs a trailing backslash for the derived
            // paths to be well-formed.
            RepTravail = monRepTravail;
            Sys = Demarrage + @"sys\";
            Bd = RepTravail + @"sys\bd\";
            Exporter = RepTravail + @"exporter\";
            Log = RepTravail + @"log\";
        }

        public static void RecalculeRepertoire(string monRepTravail, string monRepSauvegarde)
        {
            // This overload also records the backup folder, and it places Sys under the work
            // folder instead of the startup folder.
            RepTravail = monRepTravail;
            RepSauvegarde = monRepSauvegarde;
            Sys = RepTravail + @"sys\";
            Bd = RepTravail + @"sys\bd\";
            Log = RepTravail + @"log\";
            Wks = RepTravail + @"wks\";
            Exporter = RepTravail + @"exporter\";
        }
    } // Fin de la classe Rep.
} // Fin du namespace Quatevia.Lets.Fusion2.Metier
