namespace Quatevia.Pmsi.Lamda.Metier.Cnamts
{
    /// <summary>
    /// Messages de la consolidation MCO (recherche et récupération de la sauvegarde consolidée
    /// précédente).
    /// </summary>
    public class ResMCO
    {
        public const string TITLE_CONTROL_EPMSI = "Contrôle e-PMSI";

        public const string ERR_CONSOLIDATION_RECHERCHE_SAUVEGARDE =
            "Problème dans la recherche de la dernière sauvegarde consolidée transmise sur e-PMSI. ";

        public const string ERR_CONSOLIDATION_RECHERCHE_SAUVEGARDE_ENVOI_DONNEES_COMPLEMENTAIRES =
            "Les données complémentaires ne pourront pas être consolidées avec les envois précédents.";

        /// <summary>{0} : message de l'erreur</summary>
        public const string ERR_CONSOLIDATION_RECHERCHE_FICHIER_SAUVEGARDE =
            "Problème dans la recherche des fichiers de la dernière sauvegarde consolidée : {0}";

        /// <summary>{0} : nom de la sauvegarde consolidée, {1} : dossier</summary>
        public const string ERR_CONSOLIDATION_RECUPERATION_SAUVEGARDE =
            "La sauvegarde consolidée transmise '{0}' n'a pas été trouvée dans le répertoire :\n {1}\nVoulez-vous continuer ?";

        /// <summary>{0} : nom de la sauvegarde consolidée</summary>
        public const string ERR_CONSOLIDATION_RECUPERATION_SAUVEGARDE_NON_COHERENTE =
            "La sauvegarde consolidée transmise '{0}' n'est pas cohérente.\nVoulez-vous continuer ?";

        /// <summary>{0} : nom de la sauvegarde consolidée</summary>
        public const string ERR_CONSOLIDATION_RECUPERATION_SAUVEGARDE_SIGNATURE_NON_CONFORME =
            "La signature de la dernière sauvegarde consolidée transmise '{0}' est incorrecte\nVoulez-vous continuer ?";

        /// <summary>{0} : saut de ligne, {1} : message de l'erreur</summary>
        public const string ERR_CONSOLIDATION_RECUPERATION_SAUVEGARDE_GLOBAL =
            "Une erreur s'est produite lors de la copie ou la décompression des fichiers de la dernière sauvegarde consolidée.{0}{0}{1}";
    }
}
