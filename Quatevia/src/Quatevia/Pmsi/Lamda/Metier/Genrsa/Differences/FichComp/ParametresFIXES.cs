namespace Quatevia.Pmsi.Lamda.Metier.Genrsa.Differences.FichComp
{
    /// <summary>
    /// Tables intermédiaires comparées par CreerTablesIntermediairesFichComp : pour chaque fichier
    /// complémentaire, celle de l'interface (Inter) et celle de l'archive (InterExterne). Elles ont
    /// les colonnes ID (rang de la ligne), ID_LETTRE (identifiant du fichier de comparaison) et
    /// LIGNE ; CreerTablesConsolidees les construit à partir des tables où ImportFichiersFichComp
    /// a chargé les fichiers de comparaison.
    /// </summary>
    internal class ParametresFIXES
    {
        public const string BaseMedInter = "INTER_FICH_COMP_MED";
        public const string BaseMedInterExterne = "INTER_FICH_COMP_MED_EXTERNE";
        public const string BaseDmiInter = "INTER_FICH_COMP_DMI";
        public const string BaseDmiInterExterne = "INTER_FICH_COMP_DMI_EXTERNE";
        public const string BasePOInter = "INTER_FICH_COMP_PO";
        public const string BasePOInterExterne = "INTER_FICH_COMP_PO_EXTERNE";
        public const string BasePIEInter = "INTER_FICH_COMP_PIE";
        public const string BasePIEInterExterne = "INTER_FICH_COMP_PIE_EXTERNE";
        public const string BaseDiapInter = "INTER_FICH_COMP_DIAP";
        public const string BaseDiapInterExterne = "INTER_FICH_COMP_DIAP_EXTERNE";
        public const string BaseMedAtuInter = "INTER_FICH_COMP_MED_ATU";
        public const string BaseMedAtuInterExterne = "INTER_FICH_COMP_MED_ATU_EXTERNE";
        public const string BaseMedThromboInter = "INTER_FICH_COMP_MED_THROMBO";
        public const string BaseMedThromboInterExterne = "INTER_FICH_COMP_MED_THROMBO_EXTERNE";
        public const string BaseOrpInter = "INTER_FICH_COMP_ORP";
        public const string BaseOrpInterExterne = "INTER_FICH_COMP_ORP_EXTERNE";

        /// <summary>
        /// Seules les lignes dont l'identifiant n'est pas inférieur au plus petit identifiant de
        /// l'autre table sont comparées.
        /// </summary>
        public const string LongueurId = "X.ID_LETTRE";
    }
}
