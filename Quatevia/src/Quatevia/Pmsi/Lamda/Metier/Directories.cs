using System;

namespace Quatevia.Pmsi.Lamda.Metier
{
    /// <summary>
    /// Holds every folder location of the tool in static state shared by the whole process. A
    /// RecalculeRepertoire overload must run before the derived folders are used. Only the static
    /// constructor sets Demarrage, FmtDir and Doc, and no overload changes them.
    /// </summary>
    public class Directories
    {
        #region champs prives
        private static string demarrage;
        private static string repTravail;
        private static string repSauvegarde;
        private static string appData;
        private static string quatevia;
        private static string lamda;
        private static string sys;
        private static string fmt;
        private static string doc;
        private static string svgLamda;
        private static string svgLamdaGenrsa;
        private static string svgGenrsaConsolidee;
        private static string bd;
        private static string export;
        private static string wks;
        private static string sign;
        private static string wksTemp;
        private static string exporter;
        private static string wksGenrsa;
        private static string wksPreface;
        #endregion

        #region propriétés
        /// <summary>
        /// repertoire de démarrage de l'application
        /// </summary>
        public static string Demarrage
        {
            get { return Directories.demarrage; }
            set { Directories.demarrage = value; }
        }
        /// <summary>
        /// répertoire de travail de l' application
        /// </summary>
        public static string RepTravail
        {
            get { return Directories.repTravail; }
            set { Directories.repTravail = value; }
        }
        /// <summary>
        /// répertoire de sauvegarde de l atelier
        /// </summary>
        public static string RepSauvegarde
        {
            get { return Directories.repSauvegarde; }
            set { Directories.repSauvegarde = value; }
        }
        /// <summary>
        /// répertoire AppData du profil de l'utilisateur
        /// </summary>
        public static string AppData
        {
            get { return Directories.appData; }
            set { Directories.appData = value; }
        }
        /// <summary>
        /// répertoire QUATEVIA du profil de l'utilisateur
        /// </summary>
        public static string QUATEVIA
        {
            get { return Directories.quatevia; }
            set { Directories.quatevia = value; }
        }
        /// <summary>
        /// répertoire Lamda du profil de l'utilisateur
        /// </summary>
        public static string Lamda
        {
            get { return Directories.lamda; }
            set { Directories.lamda = value; }
        }
        /// <summary>
        /// répertoire Sys du profil de l'utilisateur
        /// </summary>
        public static string SysDir
        {
            get { return Directories.sys; }
            set { Directories.sys = value; }
        }
        /// <summary>
        /// répertoire Fmt du profil de l'utilisateur
        /// </summary>
        public static string FmtDir
        {
            get { return Directories.fmt; }
            set { Directories.fmt = value; }
        }
        /// <summary>
        /// répertoire des fichier 'exemple' de formatage de l'information PMSI
        /// </summary>
        public static string Doc
        {
            get { return Directories.doc; }
            set { Directories.doc = value; }
        }
        /// <summary>
        /// répertoire de sauvegarde de l'application
        /// </summary>
        public static string SvgLamda
        {
            get { return Directories.svgLamda; }
            set { Directories.svgLamda = value; }
        }
        /// <summary>
        /// répertoire de sauvegarde de l'application Genrsa
        /// </summary>
        public static string SvgLamdaGenrsa
        {
            get { return Directories.svgLamdaGenrsa; }
            set { Directories.svgLamdaGenrsa = value; }
        }
        /// <summary>
        /// repertoire de sauvegarde de genrsa consolidée
        /// </summary>
        public static string SvgGenrsaConsolidee
        {
            get { return Directories.svgGenrsaConsolidee; }
            set { Directories.svgGenrsaConsolidee = value; }
        }
        /// <summary>
        /// répertoire des base de données de l'application
        /// </summary>
        public static string BdDir
        {
            get { return Directories.bd; }
            set { Directories.bd = value; }
        }
        /// <summary>
        /// repertoire de stockage pour les fichiers d'exportation de l'information PMSI MCO
        /// </summary>
        public static string Export
        {
            get { return Directories.export; }
            set { Directories.export = value; }
        }
        /// <summary>
        /// repertoire de stockage des fichiers wks du partenaire donné
        /// </summary>
        public static string WksDir
        {
            get { return Directories.wks; }
            set { Directories.wks = value; }
        }
        /// <summary>
        /// Répertoire de stockage contenant les signatures des établissements (fichier xml)
        /// </summary>
        public static string Sign
        {
            get { return Directories.sign; }
            set { Directories.sign = value; }
        }
        /// <summary>
        /// repertoire de stockage temporaire des fichiers wks du deplomb
        /// </summary>
        public static string WksTemp
        {
            get { return Directories.wksTemp; }
            set { Directories.wksTemp = value; }
        }
        /// <summary>
        /// repertoire de dépôt de l'atelier
        /// </summary>
        public static string Exporter
        {
            get { return Directories.exporter; }
            set { Directories.exporter = value; }
        }
        /// <summary>
        /// repertoire de de stockage genrsa des fichiers wks du partenaire donné
        /// </summary>
        public static string WksGenrsa
        {
            get { return Directories.wksGenrsa; }
            set { Directories.wksGenrsa = value; }
        }
        /// <summary>
        /// repertoire de stockage préface des fichiers wks du partenaire donné
        /// </summary>
        public static string WksPreface
        {
            get { return Directories.wksPreface; }
            set { Directories.wksPreface = value; }
        }
        /// <summary>
        /// extension du fichier d'export (archive du panier ePOP)
        /// </summary>
        public const string Extension = ".zip";
        /// <summary>
        /// dossier de sauvegarde GENRSA par défaut, sous AppData (le même que celui de Moteur.VerifierSaisie)
        /// </summary>
        public const string DossierSauveGENRSAFin = @"epmsi\LAMDA\Archives";
        #endregion

        #region méthodes
        /// <summary>
        /// Recalcul des chemins vers répertoires
        /// </summary>
        static public void RecalculeRepertoire()
        {
            #region inits répertoires
            // Must come first, because every following path is built from RepTravail and then
            // Lamda.
            Directories.RepTravail = Directories.AppData;
            Directories.Exporter = Directories.RepTravail + @"\Export";
            Directories.QUATEVIA = Directories.RepTravail + @"\QUATEVIA";
            Directories.Lamda = Directories.RepTravail + @"\QUATEVIA\Lamda";

            Directories.SysDir = Directories.Lamda + @"\Sys";

            Directories.SvgLamda = Directories.Lamda + @"\Svg";
            Directories.SvgLamdaGenrsa = Directories.Lamda + @"\Genrsa";
            Directories.SvgGenrsaConsolidee = Directories.Lamda + @"\GenrsaConsolidee";

            Directories.BdDir = Directories.Lamda + @"\Bd";
            Directories.Export = Directories.Lamda + @"\Export";
            Directories.WksDir = Directories.Lamda + @"\Wks";
            // Built from WksDir, so it must stay after the WksDir line.
            Directories.WksTemp = Directories.WksDir + @"\Temp";
            Directories.WksGenrsa = Directories.Lamda + @"\Wks";
            Directories.WksPreface = Directories.Lamda + @"\Wks";
            Directories.Sign = Directories.Lamda + @"\Sign";
            #endregion

            #region init fichiers des répertoires
            FilePaths.bddLamda = Directories.BdDir + @"\" + "bdLamda.net.sqlite";
            // Placed directly in the work folder, not under Lamda.
            FilePaths.fichierIniLamda = Directories.RepTravail + @"\" + "lamda.ini";
            FilePaths.FichierSuiviGenrsa = Directories.WksGenrsa + @"\" + "suiviGenrsa.ini";
            FilePaths.FichierSuiviPreface = Directories.WksPreface + @"\" + "suiviPreface.ini";
            FilePaths.FicSignAvecUuid = Directories.WksDir + @"\" + "wkSgnSAvecUUID.xml";
            FilePaths.FicFusion = Directories.Lamda + @"\" + "fichierFusion.txt";
            #endregion
        }

        /// <summary>
        /// Chosen-folder mode: Lamda goes straight under the given folder, with no QUATEVIA level.
        /// For example, "D:\Travail" gives Lamda "D:\Travail\Lamda" and BdDir
        /// "D:\Travail\Lamda\Bd". QUATEVIA and RepSauvegarde are not touched. A trailing backslash
        /// in the argument doubles the separator, and null gives the rooted @"\Lamda".
        /// </summary>
        static public void RecalculeRepertoire(string monRepTravail)
        {
            #region inits répertoires

            Directories.RepTravail = monRepTravail;
            Directories.Exporter = Directories.RepTravail + @"\Export";
            Directories.Lamda = Directories.RepTravail + @"\Lamda";
            Directories.SysDir = Directories.Lamda + @"\Sys";
            Directories.SvgLamda = Directories.Lamda + @"\Svg";
            Directories.SvgLamdaGenrsa = Directories.Lamda + @"\Genrsa";
            Directories.SvgGenrsaConsolidee = Directories.Lamda + @"\GenrsaConsolidee";

            Directories.BdDir = Directories.Lamda + @"\Bd";
            Directories.Export = Directories.Lamda + @"\Export";
            Directories.WksDir = Directories.Lamda + @"\Wks";
            Directories.WksTemp = Directories.WksDir + @"\Temp";
            Directories.WksGenrsa = Directories.Lamda + @"\Wks";
            Directories.WksPreface = Directories.Lamda + @"\Wks";
            Directories.Sign = Directories.Lamda + @"\Sign";
            #endregion

            #region init fichiers des répertoires
            FilePaths.bddLamda = Directories.BdDir + @"\" + "bdLamda.net.sqlite";
            FilePaths.fichierIniLamda = Directories.RepTravail + @"\" + "lamda.ini";
            FilePaths.FichierSuiviGenrsa = Directories.WksGenrsa + @"\" + "suiviGenrsa.ini";
            FilePaths.FichierSuiviPreface = Directories.WksPreface + @"\" + "suiviPreface.ini";
            FilePaths.FicSignAvecUuid = Directories.WksDir + @"\" + "wkSgnSAvecUUID.xml";
            FilePaths.FicFusion = Directories.Lamda + @"\" + "fichierFusion.txt";
            #endregion
        }

        /// <summary>
        /// Like the single-folder overload, except that the three backup folders move under the
        /// backup folder. For example, "D:\Travail" and "E:\Svg" give SvgLamda "E:\Svg\Lamda\Svg",
        /// while BdDir stays "D:\Travail\Lamda\Bd".
        /// </summary>
        static public void RecalculeRepertoire(string monRepTravail, string monRepSauvegarde)
        {
            #region inits répertoires

            Directories.RepTravail = monRepTravail;
            // RepSauvegarde gets the \Lamda suffix here. The backup folders below must build on it
            // rather than on monRepSauvegarde, or they would lose that level.
            Directories.RepSauvegarde = monRepSauvegarde + @"\Lamda";
            Directories.Exporter = Directories.RepTravail + @"\Export";
            Directories.Lamda = Directories.RepTravail + @"\Lamda";
            Directories.SysDir = Directories.Lamda + @"\Sys";
            Directories.SvgLamda = Directories.RepSauvegarde + @"\Svg";
            Directories.SvgLamdaGenrsa = Directories.RepSauvegarde + @"\Genrsa";
            Directories.SvgGenrsaConsolidee = Directories.RepSauvegarde + @"\GenrsaConsolidee";
            Directories.BdDir = Directories.Lamda + @"\Bd";
            Directories.Export = Directories.Lamda + @"\Export";
            Directories.WksDir = Directories.Lamda + @"\Wks";
            Directories.WksTemp = Directories.WksDir + @"\Temp";
            Directories.WksGenrsa = Directories.Lamda + @"\Wks";
            Directories.WksPreface = Directories.Lamda + @"\Wks";
            Directories.Sign = Directories.Lamda + @"\Sign";
            #endregion

            #region init fichiers des répertoires
            FilePaths.bddLamda = Directories.BdDir + @"\" + "bdLamda.net.sqlite";
            FilePaths.fichierIniLamda = Directories.RepTravail + @"\" + "lamda.ini";
            FilePaths.FichierSuiviGenrsa = Directories.WksGenrsa + @"\" + "suiviGenrsa.ini";
            FilePaths.FichierSuiviPreface = Directories.WksPreface + @"\" + "suiviPreface.ini";
            FilePaths.FicSignAvecUuid = Directories.WksDir + @"\" + "wkSgnSAvecUUID.xml";
            FilePaths.FicFusion = Directories.Lamda + @"\" + "fichierFusion.txt";
            #endregion
        }
        #endregion
        #region Constructeur
        /// <summary>
        /// Runs before the first access to any member of Directories. RepTravail is still null
        /// here, because no overload has run yet.
        /// </summary>
        static Directories()
        {
            // StartupPath has no trailing separator, so one is added. Doc relies on it and appends
            // "Doc\" with no leading backslash.
            Directories.demarrage = System.Windows.Forms.Application.StartupPath + @"\";
            // The trailing separator means a later RepTravail + @"\QUATEVIA" contains a doubled
            // backslash when RepTravail comes from AppData.
            Directories.appData = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + @"\";
            // RepTravail is null at this point, and concatenating null gives an empty string. So
            // quatevia is @"\QUATEVIA" and lamda is @"\QUATEVIA\Lamda", both rooted on the current drive
            // until an overload recomputes them.
            Directories.quatevia = RepTravail + @"\QUATEVIA";
            Directories.lamda = RepTravail + @"\QUATEVIA\Lamda";
            // Under the start-up folder, not the profile. Every overload later moves SysDir under
            // Lamda, while FmtDir keeps this original base.
            Directories.sys = System.Windows.Forms.Application.StartupPath + @"\Sys";
            Directories.fmt = sys + @"\Fmt";
            Directories.doc = demarrage + @"Doc\";
            // The backup folders stay empty until an overload fills them. Code that reads them
            // before then gets an empty string.
            Directories.svgLamda = string.Empty;
            Directories.svgLamdaGenrsa = string.Empty;
            Directories.svgGenrsaConsolidee = string.Empty;
            // Built from the profile-less lamda value above, so these folders are only
            // placeholders until recomputed.
            Directories.bd = Directories.lamda + @"\Bd";
            Directories.export = Directories.lamda + @"\Export";
            Directories.wks = Directories.lamda + @"\Wks";
            Directories.sign = Directories.lamda + @"\Sign";
            Directories.wksTemp = Directories.wks + @"\Temp";
            // Holds the null-based @"\Export" as a placeholder until an overload recomputes it
            // under the work folder.
            Directories.exporter = RepTravail + @"\Export";
            // Genrsa and Préface share the Wks folder with WksDir, so their tracking files sit
            // side by side.
            Directories.wksGenrsa = Directories.lamda + @"\Wks";
            Directories.wksPreface = Directories.lamda + @"\Wks";
        }
        #endregion
    }
}
