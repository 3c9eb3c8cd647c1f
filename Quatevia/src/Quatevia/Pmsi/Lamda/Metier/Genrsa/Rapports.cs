using App.Resources;
namespace Quatevia.Pmsi.Lamda.Metier.Genrsa
{
    /// <summary>
    /// Static holder for the report file paths of one grouping run. All state is static and shared
    /// by the whole process, so two runs in the same process overwrite each other's paths.
    /// Initialise once per run, before any report is written.
    /// </summary>
    public class Rapports
    {
        /// <summary>
        /// Backing fields for the public properties below. Each one is set only through its
        /// property or by the static constructor.
        /// </summary>
        private static string _ficRapportFinal;
        private static string _ficRapportRssNouveaux;
        private static string _ficRapportRssModifies;
        private static string _ficRapportRssSupprimes;
        private static string _ficRapportAnoHospModifies;
        private static string _ficRapportAnoModifies;
        private static string _ficRapportMedNouveaux;
        private static string _ficRapportMedSupprimes;
        private static string _ficRapportDMINouveaux;
        private static string _ficRapportDMISupprimes;
        private static string _ficRapportPONouveaux;
        private static string _ficRapportPOSupprimes;
        private static string _ficRapportPIENouveaux;
        private static string _ficRapportPIESupprimes;
        private static string _ficRapportDiapNouveaux;
        private static string _ficRapportDiapSupprimes;
        private static string _ficRapportMedAtuNouveaux;
        private static string _ficRapportMedAtuSupprimes;
        private static string _ficRapportMedThromboNouveaux;
        private static string _ficRapportMedThromboSupprimes;
        private static string _ficRapportProthesePIPNouveaux;
        private static string _ficRapportProthesePIPSupprimes;
        private static string _ficRapportOrpNouveaux;
        private static string _ficRapportOrpSupprimes;
        private static string _ficRapportEnqNouveaux;
        private static string _ficRapportEnqSupprimes;
        /// <summary>
        /// This field is declared last but assigned in InitialiserRapports next to the other RSS
        /// reports. A new report needs a field, a property, an entry in the static constructor and
        /// an assignment in InitialiserRapports, or it stays an empty string.
        /// </summary>
        private static string _ficRapportRssAnnuleRemplace;
        /// <summary>
        /// Nom du fichier du rapport final 
        /// </summary>
        public static string FicRapportFinal 
        { 
            // Setters are public, so any caller can redirect one report path after initialisation.
            // InitialiserRapports overwrites such changes when it runs again.
            get { return Rapports._ficRapportFinal; } 
            set { Rapports._ficRapportFinal = value; } 
        }
        /// <summary>
        /// Nom du fichier du rapport des mako médic nouveaux
        /// </summary>
        public static string FicRapportMedNouveaux 
        { 
            get { return Rapports._ficRapportMedNouveaux; } 
            set { Rapports._ficRapportMedNouveaux = value; } 
        }
        /// <summary>
        /// Nom du fichier du rapport des mako médic supprimés
        /// </summary>
        public static string FicRapportMedSupprimes 
        { 
            get { return Rapports._ficRapportMedSupprimes; } 
            set { Rapports._ficRapportMedSupprimes = value; } 
        }
        /// <summary>
        /// Nom du fichier du rapport des mako DMI nouveaux
        /// </summary>
        public static string FicRapportDMINouveaux 
        { 
            get { return Rapports._ficRapportDMINouveaux; } 
            set { Rapports._ficRapportDMINouveaux = value; } 
        }
        /// <summary>
        /// Nom du fichier du rapport des mako DMI supprimés
        /// </summary>
        public static string FicRapportDMISupprimes 
        { 
            get { return Rapports._ficRapportDMISupprimes; } 
            set { Rapports._ficRapportDMISupprimes = value; } 
        }
        /// <summary>
        /// Nom du fichier du rapport des mako PO nouveaux
        /// </summary>
        public static string FicRapportPONouveaux 
        { 
            get { return Rapports._ficRapportPONouveaux; } 
            set { Rapports._ficRapportPONouveaux = value; } 
        }
        /// <summary>
        /// Nom du fichier du rapport des mako PO supprimés
        /// </summary>
        public static string FicRapportPOSupprimes 
        { 
            get { return Rapports._ficRapportPOSupprimes; } 
            set { Rapports._ficRapportPOSupprimes = value; } 
        }
        /// <summary>
        /// Nom du fichier du rapport des mako PIE nouveaux
        /// </summary>
        public static string FicRapportPIENouveaux 
        { 
            get { return Rapports._ficRapportPIENouveaux; } 
            set { Rapports._ficRapportPIENouveaux = value; } 
        }
        /// <summary>
        /// Nom du fichier du rapport des mako PIE supprimés
        /// </summary>
        public static string FicRapportPIESupprimes
        {
            get { return Rapports._ficRapportPIESupprimes; }
            set { Rapports._ficRapportPIESupprimes = value; }
        }
        /// <summary>
        /// Nom du fichier du rapport des mako Diap nouveaux
        /// </summary>
        public static string FicRapportDiapNouveaux
        {
            get { return Rapports._ficRapportDiapNouveaux; }
            set { Rapports._ficRapportDiapNouveaux = value; }
        }
        /// <summary>
        /// Nom du fichier du rapport des mako Diap supprimés
        /// </summary>
        public static string FicRapportDiapSupprimes
        {
            get { return Rapports._ficRapportDiapSupprimes; }
            set { Rapports._ficRapportDiapSupprimes = value; }
        }
        /// <summary>
        /// Nom du fichier du rapport des mako Med_Atu nouveaux
        /// </summary>
        public static string FicRapportMedAtuNouveaux
        {
            get { return Rapports._ficRapportMedAtuNouveaux; }
            set { Rapports._ficRapportMedAtuNouveaux = value; }
        }
        /// <summary>
        /// Nom du fichier du rapport des mako Med_Atu supprimés
        /// </summary>
        public static string FicRapportMedAtuSupprimes
        {
            get { return Rapports._ficRapportMedAtuSupprimes; }
            set { Rapports._ficRapportMedAtuSupprimes = value; }
        }
        /// <summary>
        /// Nom du fichier du rapport des mako Med_Thrombo nouveaux
        /// </summary>
        public static string FicRapportMedThromboNouveaux
        {
            get { return Rapports._ficRapportMedThromboNouveaux; }
            set { Rapports._ficRapportMedThromboNouveaux = value; }
        }
        /// <summary>
        /// Nom du fichier du rapport des mako Med_Thrombo supprimés
        /// </summary>
        public static string FicRapportMedThromboSupprimes
        {
            get { return Rapports._ficRapportMedThromboSupprimes; }
            set { Rapports._ficRapportMedThromboSupprimes = value; }
        }
        /// <summary>
        /// Nom du fichier du rapport des mako Prothèse_PIP nouveaux
        /// </summary>
        public static string FicRapportProthesePIPNouveaux
        {
            get { return Rapports._ficRapportProthesePIPNouveaux; }
            set { Rapports._ficRapportProthesePIPNouveaux = value; }
        }
        /// <summary>
        /// Nom du fichier du rapport des mako Prothèse_PIP supprimés
        /// </summary>
        public static string FicRapportProthesePIPSupprimes
        {
            get { return Rapports._ficRapportProthesePIPSupprimes; }
            set { Rapports._ficRapportProthesePIPSupprimes = value; }
        }
        /// <summary>
        /// Nom du fichier du rapport des mako ORP nouveaux
        /// </summary>
        public static string FicRapportOrpNouveaux
        {
            get { return Rapports._ficRapportOrpNouveaux; }
            set { Rapports._ficRapportOrpNouveaux = value; }
        }
        /// <summary>
        /// Nom du fichier du rapport des mako ORP supprimés
        /// </summary>
        public static string FicRapportOrpSupprimes
        {
            get { return Rapports._ficRapportOrpSupprimes; }
            set { Rapports._ficRapportOrpSupprimes = value; }
        }
        /// <summary>
        /// Nom du fichier du rapport des mako ENQ nouveaux
        /// </summary>
        public static string FicRapportEnqNouveaux
        {
            get { return Rapports._ficRapportEnqNouveaux; }
            set { Rapports._ficRapportEnqNouveaux = value; }
        }
        /// <summary>
        /// Nom du fichier du rapport des mako ENQ supprimés
        /// </summary>
        public static string FicRapportEnqSupprimes
        {
            get { return Rapports._ficRapportEnqSupprimes; }
            set { Rapports._ficRapportEnqSupprimes = value; }
        }
        /// <summary>
        /// Nom du fichier du rapport des mako RSS nouveaux
        /// </summary>
        public static string FicRapportRssNouveaux 
        { 
            get { return Rapports._ficRapportRssNouveaux; } 
            set { Rapports._ficRapportRssNouveaux = value; } 
        }
        /// <summary>
        /// Nom du fichier du rapport des mako RSS modifiés
        /// </summary>
        public static string FicRapportRssModifies 
        { 
            get { return Rapports._ficRapportRssModifies; } 
            set { Rapports._ficRapportRssModifies = value; } 
        }
        /// <summary>
        /// Nom du fichier du rapport des mako RSS supprimés
        /// </summary>
        public static string FicRapportRssSupprimes 
        { 
            get { return Rapports._ficRapportRssSupprimes; } 
            set { Rapports._ficRapportRssSupprimes = value; } 
        }
        /// <summary>
        /// Nom du fichier du rapport des mako RSS annulés-remplacés
        /// </summary>
        public static string FicRapportRssAnnuleRemplace
        {
            // The property is set by InitialiserRapports like all others, although its field is
            // declared after the rest.
            get { return Rapports._ficRapportRssAnnuleRemplace; }
            set { Rapports._ficRapportRssAnnuleRemplace = value; }
        }
        /// <summary>
        /// Nom du fichier du rapport des anomalie hospit modifiés
        /// </summary>
        public static string FicRapportAnoHospModifies 
        { 
            get { return Rapports._ficRapportAnoHospModifies; } 
            set { Rapports._ficRapportAnoHospModifies = value; } 
        }
        /// <summary>
        /// Nom du fichier du rapport des anomalies modifiés
        /// </summary>
        public static string FicRapportAnoModifies 
        { 
            get { return Rapports._ficRapportAnoModifies; } 
            set { Rapports._ficRapportAnoModifies = value; } 
        }
        /// <summary>
        /// Initialisation des variables static
        /// </summary>
        static Rapports()
        {
            // Every path starts as an empty string rather than null, so code that reads a property
            // before InitialiserRapports runs gets "" and not a null reference. Any code that
            // writes a report must therefore treat an empty path as "not initialised yet".
            _ficRapportFinal = string.Empty;
            _ficRapportRssNouveaux = string.Empty;
            _ficRapportRssModifies = string.Empty;
            _ficRapportRssSupprimes = string.Empty;
            // Both anomaly report paths start empty, like every other report path.
            _ficRapportAnoHospModifies = string.Empty;
            _ficRapportAnoModifies = string.Empty;
            _ficRapportMedNouveaux = string.Empty;
            _ficRapportMedSupprimes = string.Empty;
            _ficRapportDMINouveaux = string.Empty;
            _ficRapportDMISupprimes = string.Empty;
            _ficRapportPONouveaux = string.Empty;
            _ficRapportPOSupprimes = string.Empty;
            _ficRapportPIENouveaux = string.Empty;
            _ficRapportPIESupprimes = string.Empty;
            _ficRapportDiapNouveaux = string.Empty;
            _ficRapportDiapSupprimes= string.Empty;
            _ficRapportMedAtuNouveaux = string.Empty;
            _ficRapportMedAtuSupprimes= string.Empty;
            _ficRapportMedThromboNouveaux= string.Empty;
            _ficRapportMedThromboSupprimes= string.Empty;
            _ficRapportProthesePIPNouveaux= string.Empty;
            _ficRapportProthesePIPSupprimes= string.Empty;
            _ficRapportOrpNouveaux= string.Empty;
            _ficRapportOrpSupprimes= string.Empty;
            _ficRapportEnqNouveaux= string.Empty;
            _ficRapportEnqSupprimes= string.Empty; 
            _ficRapportRssAnnuleRemplace=string.Empty;
        }
        /// <summary>
        /// Rebuilds every report path from the run's log folder. The order of the assignments does
        /// not matter, since each line sets one independent property from the same folder.
        /// </summary>
        public static bool InitialiserRapports()
        {
            // Every path is the current value of RepGenrsa.LogGenrsa with a file name appended,
            // read once at this call. Changing LogGenrsa afterwards does not move the reports;
            // call this method again to rebuild all paths. The name is concatenated directly, so
            // LogGenrsa must already end with a path separator, or the file name will be glued
            // onto the folder name.
            FicRapportFinal = RepGenrsa.LogGenrsa + NativeJitHook.DecryptResourceString(191516);
            FicRapportRssNouveaux = RepGenrsa.LogGenrsa + NativeJitHook.DecryptResourceString(191572);
            FicRapportRssModifies = RepGenrsa.LogGenrsa + NativeJitHook.DecryptResourceString(191628);
            // The cancelled-and-replaced report is built between the modified and deleted RSS
            // reports, which matches the order of the resource identifiers. Keep a new report's
            // identifier and its assignment together when adding one.
            FicRapportRssAnnuleRemplace = RepGenrsa.LogGenrsa + NativeJitHook.DecryptResourceString(191684);
            FicRapportRssSupprimes = RepGenrsa.LogGenrsa + NativeJitHook.DecryptResourceString(191752);
            FicRapportAnoHospModifies = RepGenrsa.LogGenrsa + NativeJitHook.DecryptResourceString(191810);
            FicRapportAnoModifies = RepGenrsa.LogGenrsa + NativeJitHook.DecryptResourceString(191874);
            // From here on, each supplementary item has a "new" and a "deleted" report, assigned
            // as pairs in the same order as the property declarations.
            FicRapportMedNouveaux = RepGenrsa.LogGenrsa + NativeJitHook.DecryptResourceString(191930);
            FicRapportMedSupprimes = RepGenrsa.LogGenrsa + NativeJitHook.DecryptResourceString(191986);
            FicRapportDMINouveaux = RepGenrsa.LogGenrsa + NativeJitHook.DecryptResourceString(192044);
            FicRapportDMISupprimes = RepGenrsa.LogGenrsa + NativeJitHook.DecryptResourceString(192100);
            FicRapportPONouveaux = RepGenrsa.LogGenrsa + NativeJitHook.DecryptResourceString(192158);
            FicRapportPOSupprimes = RepGenrsa.LogGenrsa + NativeJitHook.DecryptResourceString(192212);
            FicRapportPIENouveaux = RepGenrsa.LogGenrsa + NativeJitHook.DecryptResourceString(192268);
            FicRapportPIESupprimes = RepGenrsa.LogGenrsa + NativeJitHook.DecryptResourceString(192324);
            FicRapportDiapNouveaux = RepGenrsa.LogGenrsa + NativeJitHook.DecryptResourceString(192382);
            FicRapportDiapSupprimes = RepGenrsa.LogGenrsa + NativeJitHook.DecryptResourceString(192440);
            FicRapportMedAtuNouveaux = RepGenrsa.LogGenrsa + NativeJitHook.DecryptResourceString(192500);
            FicRapportMedAtuSupprimes = RepGenrsa.LogGenrsa + NativeJitHook.DecryptResourceString(192562);
            FicRapportMedThromboNouveaux = RepGenrsa.LogGenrsa + NativeJitHook.DecryptResourceString(192626);
            FicRapportMedThromboSupprimes = RepGenrsa.LogGenrsa + NativeJitHook.DecryptResourceString(192696);
            FicRapportProthesePIPNouveaux = RepGenrsa.LogGenrsa + NativeJitHook.DecryptResourceString(192768);
            FicRapportProthesePIPSupprimes = RepGenrsa.LogGenrsa + NativeJitHook.DecryptResourceString(192840);
            FicRapportOrpNouveaux = RepGenrsa.LogGenrsa + NativeJitHook.DecryptResourceString(192914);
            FicRapportOrpSupprimes = RepGenrsa.LogGenrsa + NativeJitHook.DecryptResourceString(192970);
            FicRapportEnqNouveaux = RepGenrsa.LogGenrsa + NativeJitHook.DecryptResourceString(193028);
            FicRapportEnqSupprimes = RepGenrsa.LogGenrsa + NativeJitHook.DecryptResourceString(193084);
            // The method always returns true because no step here checks its result. A caller that
            // tests the value cannot use it to detect a missing log folder or an empty LogGenrsa.
            // In that case the paths are still assigned, just relative or malformed.
            return true;
        }
    }
}
