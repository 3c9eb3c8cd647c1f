using Quatevia.Pmsi.Lamda.Metier.Utilite;
using System.Runtime.CompilerServices;

namespace Quatevia.Pmsi.Lamda.Metier.Preface
{
    /// <summary>
    /// Classe qui gére les repertoires de travail.
    /// </summary>
    public class RepPreface
    {
        #region Methodes Statiques

        /// <summary>
        /// Demarrage ends with a backslash; Lamda and SvgLamda do not, so a separator is put
        /// before the folder name. Each folder here keeps its own trailing backslash for the next
        /// concatenation.
        /// </summary>
        private static string repInstallPreface = Directories.Demarrage + @"Demarrage\";

        private static string repTravailPreface = Directories.Lamda + @"\Preface\";

        private static string sauvegardePreface = Directories.SvgLamda + @"\Preface\";

        /// <summary>
        /// Static fields initialise in textual order, so this reads repTravailPreface only after it
        /// has been set. Moving this line above that field would leave the work folder null and
        /// give the relative path "Log\".
        /// </summary>
        private static string repLogPreface = RepTravailPreface + @"Log\";

        private static string wksPreface = RepTravailPreface + @"Wks\";

        /// <summary>
        /// This depends on wksPreface being initialised first. The result is the work folder
        /// followed by Wks\TempPreface\.
        /// </summary>
        private static string wksTemp = WksPreface + @"TempPreface\";

        private static string sauvInArchive = RepTravailPreface + @"SvgInHP\";

        private static string sauvOutArchive = RepTravailPreface + @"SvgOutHP\";

        private static string sauvIn = RepTravailPreface + @"SvgIn\";

        private static string sauvOut = RepTravailPreface + @"SvgOut\";

        private static string exporterPreface = RepTravailPreface + @"Exporter\";

        private static string exportPreface = RepTravailPreface + @"Export\";

        private static string rapportPreface = RepTravailPreface + @"Rapport\";

        /// <summary>
        /// Référence du repertoire d'installation
        /// </summary>
        public static string RepInstallPreface
        {
            get { return repInstallPreface; }
            set { repInstallPreface = value; }
        }

        /// <summary>
        /// Référence du repertoire de travail
        /// </summary>
        public static string RepTravailPreface
        {
            get { return repTravailPreface; }
            // Setting this later does not rebuild Log, Wks, SvgIn or the other derived folders.
            // Those keep the value computed at type initialisation.
            set { repTravailPreface = value; }
        }

        /// <summary>
        /// Référence de la sauvegarde
        /// </summary>
        public static string SauvegardePreface
        {
            get { return sauvegardePreface; }
            set { sauvegardePreface = value; }
        }

        public static string RepLogPreface
        {
            get { return repLogPreface; }
            set { repLogPreface = value; }
        }

        public static string WksPreface
        {
            get { return wksPreface; }
            set { wksPreface = value; }
        }

        public static string WksTemp
        {
            get { return wksTemp; }
            set { wksTemp = value; }
        }

        // Repertoire de sauvegardes en input Archive
        public static string SauvInArchive
        {
            get { return sauvInArchive; }
            set { sauvInArchive = value; }
        }

        // Repertoire de sauvegardes en output Archive
        public static string SauvOutArchive
        {
            get { return sauvOutArchive; }
            set { sauvOutArchive = value; }
        }
        // Repertoire de sauvegardes en input
        public static string SauvIn
        {
            get { return sauvIn; }
            set { sauvIn = value; }
        }

        // Repertoire de sauvegardes en output
        public static string SauvOut
        {
            get { return sauvOut; }
            set { sauvOut = value; }
        }

        /// <summary>
        /// Référence du repertoire Exporter
        /// </summary>
        public static string ExporterPreface
        {
            get { return exporterPreface; }
            set { exporterPreface = value; }
        }

        /// <summary>
        /// Référence du repertoire Export
        /// </summary>
        public static string ExportPreface
        {
            get { return exportPreface; }
            set { exportPreface = value; }
        }

        /// <summary>
        /// Référence du repertoire rapport
        /// </summary>
        public static string RapportPreface
        {
            get { return rapportPreface; }
            set { rapportPreface = value; }
        }
        #endregion
    }
}
