namespace Quatevia.Pmsi.Lamda.Metier {
    /// <summary>
    ///   Une classe de ressource fortement typée destinée, entre autres, à la consultation des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resource {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:Éviter les propriétés non utilisées du générateur de classes", Justification="Classe de ressource fortement typée pour laquelle un accès par le biais de code e" +
            "st nécessaire.")]
        internal Resource() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Quatevia.Pmsi.Lamda.Metier.Resource", typeof(Resource).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Remplace la propriété CurrentUICulture du thread actuel pour toutes
        ///   les recherches de ressources à l'aide de cette classe de ressource fortement typée.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string ComparaisonPrefaceAuto {
            get {
                return ResourceManager.GetString("ComparaisonPrefaceAuto", resourceCulture);
            }
        }
        
        internal static string GenerationExport {
            get {
                return ResourceManager.GetString("GenerationExport", resourceCulture);
            }
        }
        
        internal static string GenerationFichiersComparaison {
            get {
                return ResourceManager.GetString("GenerationFichiersComparaison", resourceCulture);
            }
        }
        
        internal static string GenerationFichiersExportANOAfter {
            get {
                return ResourceManager.GetString("GenerationFichiersExportANOAfter", resourceCulture);
            }
        }
        
        internal static string GenerationFichiersExportANOBefore {
            get {
                return ResourceManager.GetString("GenerationFichiersExportANOBefore", resourceCulture);
            }
        }
        
        internal static string GenerationFichiersExportDIAPAfter {
            get {
                return ResourceManager.GetString("GenerationFichiersExportDIAPAfter", resourceCulture);
            }
        }
        
        internal static string GenerationFichiersExportDIAPBefore {
            get {
                return ResourceManager.GetString("GenerationFichiersExportDIAPBefore", resourceCulture);
            }
        }
        
        internal static string GenerationFichiersExportDMIAfter {
            get {
                return ResourceManager.GetString("GenerationFichiersExportDMIAfter", resourceCulture);
            }
        }
        
        internal static string GenerationFichiersExportDMIBefore {
            get {
                return ResourceManager.GetString("GenerationFichiersExportDMIBefore", resourceCulture);
            }
        }
        
        internal static string GenerationFichiersExportEnqAfter {
            get {
                return ResourceManager.GetString("GenerationFichiersExportEnqAfter", resourceCulture);
            }
        }
        
        internal static string GenerationFichiersExportEnqBefore {
            get {
                return ResourceManager.GetString("GenerationFichiersExportEnqBefore", resourceCulture);
            }
        }
        
        internal static string GenerationFichiersExportLamdaModif {
            get {
                return ResourceManager.GetString("GenerationFichiersExportLamdaModif", resourceCulture);
            }
        }
        
        internal static string GenerationFichiersExportLEGAfter {
            get {
                return ResourceManager.GetString("GenerationFichiersExportLEGAfter", resourceCulture);
            }
        }
        
        internal static string GenerationFichiersExportLEGBefore {
            get {
                return ResourceManager.GetString("GenerationFichiersExportLEGBefore", resourceCulture);
            }
        }
        
        internal static string GenerationFichiersExportMEDAfter {
            get {
                return ResourceManager.GetString("GenerationFichiersExportMEDAfter", resourceCulture);
            }
        }
        
        internal static string GenerationFichiersExportMEDAtuAfter {
            get {
                return ResourceManager.GetString("GenerationFichiersExportMEDAtuAfter", resourceCulture);
            }
        }
        
        internal static string GenerationFichiersExportMEDAtuBefore {
            get {
                return ResourceManager.GetString("GenerationFichiersExportMEDAtuBefore", resourceCulture);
            }
        }
        
        internal static string GenerationFichiersExportMEDBefore {
            get {
                return ResourceManager.GetString("GenerationFichiersExportMEDBefore", resourceCulture);
            }
        }
        
        internal static string GenerationFichiersExportMEDThromboAfter {
            get {
                return ResourceManager.GetString("GenerationFichiersExportMEDThromboAfter", resourceCulture);
            }
        }
        
        internal static string GenerationFichiersExportMEDThromboBefore {
            get {
                return ResourceManager.GetString("GenerationFichiersExportMEDThromboBefore", resourceCulture);
            }
        }
        
        internal static string GenerationFichiersExportORPAfter {
            get {
                return ResourceManager.GetString("GenerationFichiersExportORPAfter", resourceCulture);
            }
        }
        
        internal static string GenerationFichiersExportORPBefore {
            get {
                return ResourceManager.GetString("GenerationFichiersExportORPBefore", resourceCulture);
            }
        }
        
        internal static string GenerationFichiersExportPIEAfter {
            get {
                return ResourceManager.GetString("GenerationFichiersExportPIEAfter", resourceCulture);
            }
        }
        
        internal static string GenerationFichiersExportPIEBefore {
            get {
                return ResourceManager.GetString("GenerationFichiersExportPIEBefore", resourceCulture);
            }
        }
        
        internal static string GenerationFichiersExportPOAfter {
            get {
                return ResourceManager.GetString("GenerationFichiersExportPOAfter", resourceCulture);
            }
        }
        
        internal static string GenerationFichiersExportPOBefore {
            get {
                return ResourceManager.GetString("GenerationFichiersExportPOBefore", resourceCulture);
            }
        }
        
        internal static string GenerationFichiersExportProthesePIPAfter {
            get {
                return ResourceManager.GetString("GenerationFichiersExportProthesePIPAfter", resourceCulture);
            }
        }
        
        internal static string GenerationFichiersExportProthesePIPBefore {
            get {
                return ResourceManager.GetString("GenerationFichiersExportProthesePIPBefore", resourceCulture);
            }
        }
        
        internal static string GenerationFichiersExportRSAAfter {
            get {
                return ResourceManager.GetString("GenerationFichiersExportRSAAfter", resourceCulture);
            }
        }
        
        internal static string GenerationFichiersExportRSABefore {
            get {
                return ResourceManager.GetString("GenerationFichiersExportRSABefore", resourceCulture);
            }
        }
        
        internal static string GenerationFichiersExportRSAIndexAfter {
            get {
                return ResourceManager.GetString("GenerationFichiersExportRSAIndexAfter", resourceCulture);
            }
        }
        
        internal static string GenerationFichiersExportRSAIndexBefore {
            get {
                return ResourceManager.GetString("GenerationFichiersExportRSAIndexBefore", resourceCulture);
            }
        }
        
        internal static string GenerationFichiersExportSTAAfter {
            get {
                return ResourceManager.GetString("GenerationFichiersExportSTAAfter", resourceCulture);
            }
        }
        
        internal static string GenerationFichiersExportSTABefore {
            get {
                return ResourceManager.GetString("GenerationFichiersExportSTABefore", resourceCulture);
            }
        }
        
        internal static string GenerationFichiersExportUMAfter {
            get {
                return ResourceManager.GetString("GenerationFichiersExportUMAfter", resourceCulture);
            }
        }
        
        internal static string GenerationFichiersExportUMBefore {
            get {
                return ResourceManager.GetString("GenerationFichiersExportUMBefore", resourceCulture);
            }
        }
        
        internal static string GenerationFichiersPrefaceAuto {
            get {
                return ResourceManager.GetString("GenerationFichiersPrefaceAuto", resourceCulture);
            }
        }
        
        internal static string GenerationRapports {
            get {
                return ResourceManager.GetString("GenerationRapports", resourceCulture);
            }
        }
        
        internal static string GestionFichiersEntree {
            get {
                return ResourceManager.GetString("GestionFichiersEntree", resourceCulture);
            }
        }
        
        internal static string GestionSignatureGenrsa {
            get {
                return ResourceManager.GetString("GestionSignatureGenrsa", resourceCulture);
            }
        }
        
        internal static string GestionSignaturePreface {
            get {
                return ResourceManager.GetString("GestionSignaturePreface", resourceCulture);
            }
        }
        
        internal static string GestionSignaturePrefaceAuto {
            get {
                return ResourceManager.GetString("GestionSignaturePrefaceAuto", resourceCulture);
            }
        }
        
        internal static string Import {
            get {
                return ResourceManager.GetString("Import", resourceCulture);
            }
        }
        
        internal static string ImportAnoArchive {
            get {
                return ResourceManager.GetString("ImportAnoArchive", resourceCulture);
            }
        }
        
        internal static string ImportAnoConsolideePrec {
            get {
                return ResourceManager.GetString("ImportAnoConsolideePrec", resourceCulture);
            }
        }
        
        internal static string ImportAnoInterface {
            get {
                return ResourceManager.GetString("ImportAnoInterface", resourceCulture);
            }
        }
        
        internal static string ImportFicComp {
            get {
                return ResourceManager.GetString("ImportFicComp", resourceCulture);
            }
        }
        
        internal static string ImportFicCompDiap {
            get {
                return ResourceManager.GetString("ImportFicCompDiap", resourceCulture);
            }
        }
        
        internal static string ImportFicCompDmi {
            get {
                return ResourceManager.GetString("ImportFicCompDmi", resourceCulture);
            }
        }
        
        internal static string ImportFicCompEnq {
            get {
                return ResourceManager.GetString("ImportFicCompEnq", resourceCulture);
            }
        }
        
        internal static string ImportFicCompMed {
            get {
                return ResourceManager.GetString("ImportFicCompMed", resourceCulture);
            }
        }
        
        internal static string ImportFicCompMedAtu {
            get {
                return ResourceManager.GetString("ImportFicCompMedAtu", resourceCulture);
            }
        }
        
        internal static string ImportFicCompMedThrombo {
            get {
                return ResourceManager.GetString("ImportFicCompMedThrombo", resourceCulture);
            }
        }
        
        internal static string ImportFicCompOrp {
            get {
                return ResourceManager.GetString("ImportFicCompOrp", resourceCulture);
            }
        }
        
        internal static string ImportFicCompPie {
            get {
                return ResourceManager.GetString("ImportFicCompPie", resourceCulture);
            }
        }
        
        internal static string ImportFicCompPo {
            get {
                return ResourceManager.GetString("ImportFicCompPo", resourceCulture);
            }
        }
        
        internal static string ImportFicCompProthesePIP {
            get {
                return ResourceManager.GetString("ImportFicCompProthesePIP", resourceCulture);
            }
        }
        
        internal static string ImportLegArchive {
            get {
                return ResourceManager.GetString("ImportLegArchive", resourceCulture);
            }
        }
        
        internal static string ImportLegConsolideePrec {
            get {
                return ResourceManager.GetString("ImportLegConsolideePrec", resourceCulture);
            }
        }
        
        internal static string ImportLegInterface {
            get {
                return ResourceManager.GetString("ImportLegInterface", resourceCulture);
            }
        }
        
        internal static string ImportRsaArchive {
            get {
                return ResourceManager.GetString("ImportRsaArchive", resourceCulture);
            }
        }
        
        internal static string ImportRsaConsolideePrec {
            get {
                return ResourceManager.GetString("ImportRsaConsolideePrec", resourceCulture);
            }
        }
        
        internal static string ImportRsaInterface {
            get {
                return ResourceManager.GetString("ImportRsaInterface", resourceCulture);
            }
        }
        
        internal static string ImportRssArchive {
            get {
                return ResourceManager.GetString("ImportRssArchive", resourceCulture);
            }
        }
        
        internal static string ImportRssConsolideePrec {
            get {
                return ResourceManager.GetString("ImportRssConsolideePrec", resourceCulture);
            }
        }
        
        internal static string ImportRssInterface {
            get {
                return ResourceManager.GetString("ImportRssInterface", resourceCulture);
            }
        }
        
        internal static string ImportStaArchive {
            get {
                return ResourceManager.GetString("ImportStaArchive", resourceCulture);
            }
        }
        
        internal static string ImportStaConsolideePrec {
            get {
                return ResourceManager.GetString("ImportStaConsolideePrec", resourceCulture);
            }
        }
        
        internal static string ImportStaInterface {
            get {
                return ResourceManager.GetString("ImportStaInterface", resourceCulture);
            }
        }
        
        internal static string ImportTraArchive {
            get {
                return ResourceManager.GetString("ImportTraArchive", resourceCulture);
            }
        }
        
        internal static string ImportTraConsolideePrec {
            get {
                return ResourceManager.GetString("ImportTraConsolideePrec", resourceCulture);
            }
        }
        
        internal static string ImportTraInterface {
            get {
                return ResourceManager.GetString("ImportTraInterface", resourceCulture);
            }
        }
        
        internal static string InitialisationMoteurGenrsa {
            get {
                return ResourceManager.GetString("InitialisationMoteurGenrsa", resourceCulture);
            }
        }
        
        internal static string InitialisationMoteurPreface {
            get {
                return ResourceManager.GetString("InitialisationMoteurPreface", resourceCulture);
            }
        }
        
        internal static string InitialisationMoteurPrefaceAuto {
            get {
                return ResourceManager.GetString("InitialisationMoteurPrefaceAuto", resourceCulture);
            }
        }
        
        internal static string PreTraitementGenrsa {
            get {
                return ResourceManager.GetString("PreTraitementGenrsa", resourceCulture);
            }
        }
        
        internal static string PreTraitementPreface {
            get {
                return ResourceManager.GetString("PreTraitementPreface", resourceCulture);
            }
        }
        
        internal static string PreTraitementPrefaceAuto {
            get {
                return ResourceManager.GetString("PreTraitementPrefaceAuto", resourceCulture);
            }
        }
        
        internal static string SauvegardeExportGenrsa {
            get {
                return ResourceManager.GetString("SauvegardeExportGenrsa", resourceCulture);
            }
        }
        
        internal static string SauvegardeExportPreface {
            get {
                return ResourceManager.GetString("SauvegardeExportPreface", resourceCulture);
            }
        }
        
        internal static string TableExportLamdaModifAnoModifies {
            get {
                return ResourceManager.GetString("TableExportLamdaModifAnoModifies", resourceCulture);
            }
        }
        
        internal static string TableExportLamdaModifFichComp {
            get {
                return ResourceManager.GetString("TableExportLamdaModifFichComp", resourceCulture);
            }
        }
        
        internal static string TableExportLamdaModifRssAnoModifies {
            get {
                return ResourceManager.GetString("TableExportLamdaModifRssAnoModifies", resourceCulture);
            }
        }
        
        internal static string TableExportLamdaModifRSSModifies {
            get {
                return ResourceManager.GetString("TableExportLamdaModifRSSModifies", resourceCulture);
            }
        }
        
        internal static string TableExportLamdaModifRSSNouveaux {
            get {
                return ResourceManager.GetString("TableExportLamdaModifRSSNouveaux", resourceCulture);
            }
        }
        
        internal static string TableExportLamdaModifRSSSupprimes {
            get {
                return ResourceManager.GetString("TableExportLamdaModifRSSSupprimes", resourceCulture);
            }
        }
        
        internal static string TableExportLamdaModifRssTarifAnoModifies {
            get {
                return ResourceManager.GetString("TableExportLamdaModifRssTarifAnoModifies", resourceCulture);
            }
        }
        
        internal static string TableExportLamdaModifRSSTarifModifies {
            get {
                return ResourceManager.GetString("TableExportLamdaModifRSSTarifModifies", resourceCulture);
            }
        }
        
        internal static string TablesExport {
            get {
                return ResourceManager.GetString("TablesExport", resourceCulture);
            }
        }
        
        internal static string TablesExportAfterDIAPModifies {
            get {
                return ResourceManager.GetString("TablesExportAfterDIAPModifies", resourceCulture);
            }
        }
        
        internal static string TablesExportAfterDIAPNouveaux {
            get {
                return ResourceManager.GetString("TablesExportAfterDIAPNouveaux", resourceCulture);
            }
        }
        
        internal static string TablesExportAfterDIAPSupprimes {
            get {
                return ResourceManager.GetString("TablesExportAfterDIAPSupprimes", resourceCulture);
            }
        }
        
        internal static string TablesExportAfterDMIModifies {
            get {
                return ResourceManager.GetString("TablesExportAfterDMIModifies", resourceCulture);
            }
        }
        
        internal static string TablesExportAfterDMINouveaux {
            get {
                return ResourceManager.GetString("TablesExportAfterDMINouveaux", resourceCulture);
            }
        }
        
        internal static string TablesExportAfterDMISupprimes {
            get {
                return ResourceManager.GetString("TablesExportAfterDMISupprimes", resourceCulture);
            }
        }
        
        internal static string TablesExportAfterEnqModifies {
            get {
                return ResourceManager.GetString("TablesExportAfterEnqModifies", resourceCulture);
            }
        }
        
        internal static string TablesExportAfterEnqNouveaux {
            get {
                return ResourceManager.GetString("TablesExportAfterEnqNouveaux", resourceCulture);
            }
        }
        
        internal static string TablesExportAfterEnqSupprimes {
            get {
                return ResourceManager.GetString("TablesExportAfterEnqSupprimes", resourceCulture);
            }
        }
        
        internal static string TablesExportAfterFinalisation {
            get {
                return ResourceManager.GetString("TablesExportAfterFinalisation", resourceCulture);
            }
        }
        
        internal static string TablesExportAfterMEDAtuModifies {
            get {
                return ResourceManager.GetString("TablesExportAfterMEDAtuModifies", resourceCulture);
            }
        }
        
        internal static string TablesExportAfterMEDAtuNouveaux {
            get {
                return ResourceManager.GetString("TablesExportAfterMEDAtuNouveaux", resourceCulture);
            }
        }
        
        internal static string TablesExportAfterMEDAtuSupprimes {
            get {
                return ResourceManager.GetString("TablesExportAfterMEDAtuSupprimes", resourceCulture);
            }
        }
        
        internal static string TablesExportAfterMEDModifies {
            get {
                return ResourceManager.GetString("TablesExportAfterMEDModifies", resourceCulture);
            }
        }
        
        internal static string TablesExportAfterMEDNouveaux {
            get {
                return ResourceManager.GetString("TablesExportAfterMEDNouveaux", resourceCulture);
            }
        }
        
        internal static string TablesExportAfterMEDSupprimes {
            get {
                return ResourceManager.GetString("TablesExportAfterMEDSupprimes", resourceCulture);
            }
        }
        
        internal static string TablesExportAfterMEDThromboModifies {
            get {
                return ResourceManager.GetString("TablesExportAfterMEDThromboModifies", resourceCulture);
            }
        }
        
        internal static string TablesExportAfterMEDThromboNouveaux {
            get {
                return ResourceManager.GetString("TablesExportAfterMEDThromboNouveaux", resourceCulture);
            }
        }
        
        internal static string TablesExportAfterMEDThromboSupprimes {
            get {
                return ResourceManager.GetString("TablesExportAfterMEDThromboSupprimes", resourceCulture);
            }
        }
        
        internal static string TablesExportAfterORPModifies {
            get {
                return ResourceManager.GetString("TablesExportAfterORPModifies", resourceCulture);
            }
        }
        
        internal static string TablesExportAfterORPNouveaux {
            get {
                return ResourceManager.GetString("TablesExportAfterORPNouveaux", resourceCulture);
            }
        }
        
        internal static string TablesExportAfterORPSupprimes {
            get {
                return ResourceManager.GetString("TablesExportAfterORPSupprimes", resourceCulture);
            }
        }
        
        internal static string TablesExportAfterPIEModifies {
            get {
                return ResourceManager.GetString("TablesExportAfterPIEModifies", resourceCulture);
            }
        }
        
        internal static string TablesExportAfterPIENouveaux {
            get {
                return ResourceManager.GetString("TablesExportAfterPIENouveaux", resourceCulture);
            }
        }
        
        internal static string TablesExportAfterPIESupprimes {
            get {
                return ResourceManager.GetString("TablesExportAfterPIESupprimes", resourceCulture);
            }
        }
        
        internal static string TablesExportAfterPOModifies {
            get {
                return ResourceManager.GetString("TablesExportAfterPOModifies", resourceCulture);
            }
        }
        
        internal static string TablesExportAfterPONouveaux {
            get {
                return ResourceManager.GetString("TablesExportAfterPONouveaux", resourceCulture);
            }
        }
        
        internal static string TablesExportAfterPOSupprimes {
            get {
                return ResourceManager.GetString("TablesExportAfterPOSupprimes", resourceCulture);
            }
        }
        
        internal static string TablesExportAfterProthesePIPModifies {
            get {
                return ResourceManager.GetString("TablesExportAfterProthesePIPModifies", resourceCulture);
            }
        }
        
        internal static string TablesExportAfterProthesePIPNouveaux {
            get {
                return ResourceManager.GetString("TablesExportAfterProthesePIPNouveaux", resourceCulture);
            }
        }
        
        internal static string TablesExportAfterProthesePIPSupprimes {
            get {
                return ResourceManager.GetString("TablesExportAfterProthesePIPSupprimes", resourceCulture);
            }
        }
        
        internal static string TablesExportAfterRSSModifies {
            get {
                return ResourceManager.GetString("TablesExportAfterRSSModifies", resourceCulture);
            }
        }
        
        internal static string TablesExportAfterRSSNouveaux {
            get {
                return ResourceManager.GetString("TablesExportAfterRSSNouveaux", resourceCulture);
            }
        }
        
        internal static string TablesExportBeforeRSSModifies {
            get {
                return ResourceManager.GetString("TablesExportBeforeRSSModifies", resourceCulture);
            }
        }
        
        internal static string TablesExportBeforeRSSSupprimes {
            get {
                return ResourceManager.GetString("TablesExportBeforeRSSSupprimes", resourceCulture);
            }
        }
        
        internal static string TablesInterAnoModifies {
            get {
                return ResourceManager.GetString("TablesInterAnoModifies", resourceCulture);
            }
        }
        
        internal static string TablesInterArchiveNoRssNoIdxComp {
            get {
                return ResourceManager.GetString("TablesInterArchiveNoRssNoIdxComp", resourceCulture);
            }
        }
        
        internal static string TablesInterFichCompDIAP {
            get {
                return ResourceManager.GetString("TablesInterFichCompDIAP", resourceCulture);
            }
        }
        
        internal static string TablesInterFichCompDMI {
            get {
                return ResourceManager.GetString("TablesInterFichCompDMI", resourceCulture);
            }
        }
        
        internal static string TablesInterFichCompEnq {
            get {
                return ResourceManager.GetString("TablesInterFichCompEnq", resourceCulture);
            }
        }
        
        internal static string TablesInterFichCompMED {
            get {
                return ResourceManager.GetString("TablesInterFichCompMED", resourceCulture);
            }
        }
        
        internal static string TablesInterFichCompMEDATU {
            get {
                return ResourceManager.GetString("TablesInterFichCompMEDATU", resourceCulture);
            }
        }
        
        internal static string TablesInterFichCompMEDThrombo {
            get {
                return ResourceManager.GetString("TablesInterFichCompMEDThrombo", resourceCulture);
            }
        }
        
        internal static string TablesInterFichCompORP {
            get {
                return ResourceManager.GetString("TablesInterFichCompORP", resourceCulture);
            }
        }
        
        internal static string TablesInterFichCompPIE {
            get {
                return ResourceManager.GetString("TablesInterFichCompPIE", resourceCulture);
            }
        }
        
        internal static string TablesInterFichCompPO {
            get {
                return ResourceManager.GetString("TablesInterFichCompPO", resourceCulture);
            }
        }
        
        internal static string TablesInterFichCompProthesePIP {
            get {
                return ResourceManager.GetString("TablesInterFichCompProthesePIP", resourceCulture);
            }
        }
        
        internal static string TablesInterInterfaceNoRssNoIdxComp {
            get {
                return ResourceManager.GetString("TablesInterInterfaceNoRssNoIdxComp", resourceCulture);
            }
        }
        
        internal static string TablesIntermedaires {
            get {
                return ResourceManager.GetString("TablesIntermedaires", resourceCulture);
            }
        }
        
        internal static string TablesInterRssAnoModifies {
            get {
                return ResourceManager.GetString("TablesInterRssAnoModifies", resourceCulture);
            }
        }
        
        internal static string TablesInterRssModifies {
            get {
                return ResourceManager.GetString("TablesInterRssModifies", resourceCulture);
            }
        }
        
        internal static string TablesInterRssNouveaux {
            get {
                return ResourceManager.GetString("TablesInterRssNouveaux", resourceCulture);
            }
        }
        
        internal static string TablesInterRssSupprimes {
            get {
                return ResourceManager.GetString("TablesInterRssSupprimes", resourceCulture);
            }
        }
        
        internal static string TraitementAnonymisation {
            get {
                return ResourceManager.GetString("TraitementAnonymisation", resourceCulture);
            }
        }
        
        internal static string TraitementPreface {
            get {
                return ResourceManager.GetString("TraitementPreface", resourceCulture);
            }
        }
        
        internal static string DecoupeFicAnony {
            get {
                return ResourceManager.GetString("DecoupeFicAnony", resourceCulture);
            }
        }
        
        internal static string DifferenceImportFichiers {
            get {
                return ResourceManager.GetString("DifferenceImportFichiers", resourceCulture);
            }
        }
        
        internal static string EnteteArchiveComp {
            get {
                return ResourceManager.GetString("EnteteArchiveComp", resourceCulture);
            }
        }
        
        internal static string EnteteConsolideeComp {
            get {
                return ResourceManager.GetString("EnteteConsolideeComp", resourceCulture);
            }
        }
        
        internal static string EnteteInterfaceComp {
            get {
                return ResourceManager.GetString("EnteteInterfaceComp", resourceCulture);
            }
        }
        
        internal static string ErreurCreationConcat {
            get {
                return ResourceManager.GetString("ErreurCreationConcat", resourceCulture);
            }
        }
        
        internal static string ErreurTestConcat {
            get {
                return ResourceManager.GetString("ErreurTestConcat", resourceCulture);
            }
        }
        
        internal static string Etape3Cs {
            get {
                return ResourceManager.GetString("Etape3Cs", resourceCulture);
            }
        }
        
        internal static string LibTitleBox {
            get {
                return ResourceManager.GetString("LibTitleBox", resourceCulture);
            }
        }
        
        internal static string TitreFenetreDefaut {
            get {
                return ResourceManager.GetString("TitreFenetreDefaut", resourceCulture);
            }
        }
        
        internal static string TableFicCompDiapArc {
            get {
                return ResourceManager.GetString("TableFicCompDiapArc", resourceCulture);
            }
        }
        
        internal static string TableFicCompDiapInt {
            get {
                return ResourceManager.GetString("TableFicCompDiapInt", resourceCulture);
            }
        }
        
        internal static string TableFicCompDiapCon {
            get {
                return ResourceManager.GetString("TableFicCompDiapCon", resourceCulture);
            }
        }
        
        internal static string TableFicCompDmiArc {
            get {
                return ResourceManager.GetString("TableFicCompDmiArc", resourceCulture);
            }
        }
        
        internal static string TableFicCompDmiInt {
            get {
                return ResourceManager.GetString("TableFicCompDmiInt", resourceCulture);
            }
        }
        
        internal static string TableFicCompDmiCon {
            get {
                return ResourceManager.GetString("TableFicCompDmiCon", resourceCulture);
            }
        }
        
        internal static string TableFicCompMedArc {
            get {
                return ResourceManager.GetString("TableFicCompMedArc", resourceCulture);
            }
        }
        
        internal static string TableFicCompMedInt {
            get {
                return ResourceManager.GetString("TableFicCompMedInt", resourceCulture);
            }
        }
        
        internal static string TableFicCompMedCon {
            get {
                return ResourceManager.GetString("TableFicCompMedCon", resourceCulture);
            }
        }
        
        internal static string TableFicCompMedAtuArc {
            get {
                return ResourceManager.GetString("TableFicCompMedAtuArc", resourceCulture);
            }
        }
        
        internal static string TableFicCompMedAtuInt {
            get {
                return ResourceManager.GetString("TableFicCompMedAtuInt", resourceCulture);
            }
        }
        
        internal static string TableFicCompMedAtuCon {
            get {
                return ResourceManager.GetString("TableFicCompMedAtuCon", resourceCulture);
            }
        }
        
        internal static string TableFicCompMedThromboArc {
            get {
                return ResourceManager.GetString("TableFicCompMedThromboArc", resourceCulture);
            }
        }
        
        internal static string TableFicCompMedThromboInt {
            get {
                return ResourceManager.GetString("TableFicCompMedThromboInt", resourceCulture);
            }
        }
        
        internal static string TableFicCompMedThromboCon {
            get {
                return ResourceManager.GetString("TableFicCompMedThromboCon", resourceCulture);
            }
        }
        
        internal static string TableFicCompOrpArc {
            get {
                return ResourceManager.GetString("TableFicCompOrpArc", resourceCulture);
            }
        }
        
        internal static string TableFicCompOrpInt {
            get {
                return ResourceManager.GetString("TableFicCompOrpInt", resourceCulture);
            }
        }
        
        internal static string TableFicCompOrpCon {
            get {
                return ResourceManager.GetString("TableFicCompOrpCon", resourceCulture);
            }
        }
        
        internal static string TableFicCompPIEArc {
            get {
                return ResourceManager.GetString("TableFicCompPIEArc", resourceCulture);
            }
        }
        
        internal static string TableFicCompPIEInt {
            get {
                return ResourceManager.GetString("TableFicCompPIEInt", resourceCulture);
            }
        }
        
        internal static string TableFicCompPIECon {
            get {
                return ResourceManager.GetString("TableFicCompPIECon", resourceCulture);
            }
        }
        
        internal static string TableFicCompPorgArc {
            get {
                return ResourceManager.GetString("TableFicCompPorgArc", resourceCulture);
            }
        }
        
        internal static string TableFicCompPorgInt {
            get {
                return ResourceManager.GetString("TableFicCompPorgInt", resourceCulture);
            }
        }
        
        internal static string TableFicCompPorgCon {
            get {
                return ResourceManager.GetString("TableFicCompPorgCon", resourceCulture);
            }
        }
    }
}
