namespace Quatevia.Pmsi.Lamda.Metier
{
    /// <summary>
    /// Constantes des traitements GENRSA (import des fichiers en base) et PREFACE.
    /// </summary>
    public class Constantes
    {
        #region Connexion SQLite
        /// <summary>
        /// Chaîne de connexion : PROVIDER + chemin de la base + VERSION (mêmes options que paramSQLite).
        /// </summary>
        public const string PROVIDER = "Data Source=";
        public const string VERSION = ";New=False;Compress=True;Version=3;";
        #endregion

        #region Import des fichiers GENRSA
        /// <summary>
        /// Source des données passée aux imports de GestionBase.
        /// </summary>
        public const string ARCHIVE = "Archive";
        public const string INTERFACE = "Interface";
        public const string CONSOLIDEE_PREC = "ConsolideePrec";
        /// <summary>
        /// Tables des fichiers STA (CstGenrsa.TablesGenrsa.Rss).
        /// </summary>
        public const string STA_ARCHIVE = "StaArchive";
        public const string STA_INTERFACE = "StaInterface";
        public const string STA_CONSOLIDEE_PREC = "StaConsolideePrec";

        /// <summary>
        /// Texte de suivi au début de chaque import.
        /// </summary>
        public const string IMPORT_TRA_ARCHIVE = "Import du fichier TRA archive";
        public const string IMPORT_TRA_INTERFACE = "Import du fichier TRA interface";
        public const string IMPORT_TRA_CONSOLIDEE_PREC = "Import du fichier TRA consolidé précédent";
        public const string IMPORT_TRA_STA_ARCHIVE = "Import du fichier STA archive";
        public const string IMPORT_TRA_STA_INTERFACE = "Import du fichier STA interface";
        public const string IMPORT_TRA_STA_CONSOLIDEE_PREC = "Import du fichier STA consolidé précédent";
        public const string IMPORT_RSA_ARCHIVE = "Import du fichier RSA archive";
        public const string IMPORT_RSA_INTERFACE = "Import du fichier RSA interface";
        public const string IMPORT_RSA_CONSOLIDEE_PREC = "Import du fichier RSA consolidé précédent";
        public const string IMPORT_ANO_ARCHIVE = "Import du fichier ANO archive";
        public const string IMPORT_ANO_INTERFACE = "Import du fichier ANO interface";
        public const string IMPORT_ANO_CONSOLIDEE_PREC = "Import du fichier ANO consolidé précédent";
        public const string IMPORT_LEG_ARCHIVE = "Import du fichier LEG archive";
        public const string IMPORT_LEG_INTERFACE = "Import du fichier LEG interface";
        public const string IMPORT_LEG_CONSOLIDEE_PREC = "Import du fichier LEG consolidé précédent";
        public const string IMPORT_RSS_ARCHIVE = "Import du fichier RSS archive";
        public const string IMPORT_RSS_INTERFACE = "Import du fichier RSS interface";
        public const string IMPORT_RSS_CONSOLIDEE_PREC = "Import du fichier RSS consolidé précédent";

        /// <summary>
        /// {0} : saut de ligne, {1} : message de l'exception.
        /// </summary>
        public const string ERROR_APPLICATION = "Une erreur s'est produite lors de l'import des fichiers en base :{0}{1}";
        public const string ERREUR_INTEGRATION_TRA = "Intégration des fichiers en base";
        #endregion

        #region PREFACE
        // Ces constantes ne sont lues qu'au travers de MoteurPreface.e (chaînes masquées) :
        // leur texte masqué n'est pas dans le dépôt, chacune porte son propre nom.
        public const string cChaineMessageFichierExporterImpossible = "cChaineMessageFichierExporterImpossible";
        public const string cChaineMessageFichierModifieNonCree = "cChaineMessageFichierModifieNonCree";
        public const string cChaineMessageTitreErreur = "cChaineMessageTitreErreur";
        public const string cChaineMessageTitreInformation = "cChaineMessageTitreInformation";
        public const string cChaineTypeExportPreface = "cChaineTypeExportPreface";
        public const string cRacineNomFichierANOACE = "cRacineNomFichierANOACE";
        public const string cRacineNomFichierRSFA = "cRacineNomFichierRSFA";
        #endregion
    }
}
