namespace Quatevia.Pmsi.Lamda.Metier.Cnamts
{
    /// <summary>
    /// Noms des fichiers des sauvegardes consolidées (Sauvegarde.CalculNomFichiers les nomme
    /// racine + date + "GENRSA_TEMP_CON_IN.zip" / "_CON_OUT.zip").
    /// </summary>
    public class DonneesFichier
    {
        /// <summary>Partie du nom du zip IN d'une sauvegarde consolidée</summary>
        public const string META_FILE_CONSOLIDATION_IN_EXTENSION = "_CON_IN.zip";
        /// <summary>Partie du nom du zip OUT d'une sauvegarde consolidée</summary>
        public const string META_FILE_CONSOLIDATION_OUT_EXTENTION = "_CON_OUT.zip";

        // Fins de noms des fichiers d'une sauvegarde consolidée hors de sa signature
        // (Export.CreerFichierSignatureDatimGENRSAConsolidee ne signe ni le texte RSS de l'IN,
        // ni les .rsa, .rss, .rcm, et la signature .dat est ajoutée à l'OUT après) :
        // Fichiers.ListeFiltree écarte les fichiers qui finissent ainsi.
        public const string META_FILE_CONSOLIDATION_IN_MASK = "txt";
        public const string META_FILE_CONSOLIDATION_OUT_MASK = ".dat";
        public const string META_FILE_CONSOLIDATION_CHAPITRES_MASK = ".rsa";
        public const string META_FILE_CONSOLIDATION_VALORISATIONS_MASK = ".rss";
        public const string META_FILE_CONSOLIDATION_FHINTEL_MASK = ".rcm";
    }
}
