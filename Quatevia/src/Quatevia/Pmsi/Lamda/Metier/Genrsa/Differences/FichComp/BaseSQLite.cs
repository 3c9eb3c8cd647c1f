namespace Quatevia.Pmsi.Lamda.Metier.Genrsa.Differences.FichComp
{
    /// <summary>
    /// Chaîne de connexion, noms des tables de résultat et morceaux de SQL que
    /// CreerTablesIntermediairesFichComp assemble pour comparer, fichier complémentaire par fichier
    /// complémentaire, la table intermédiaire de l'interface à celle de l'archive (ParametresFIXES).
    /// Une requête complète se lit : lignes de X dont l'ID est parmi les ID des lignes dont LIGNE
    /// n'est pas dans l'autre table, par ID croissant.
    /// </summary>
    internal class BaseSQLite
    {
        #region Connexion

        public const string SQLITE_DB = "Data Source=";
        public const string SQLITE_PW = ";Version=3;";

        #endregion

        #region Tables des nouveaux, modifiés et supprimés (colonnes des tables intermédiaires)

        public const string TABLE_NOUVEAUX_RSSRSA = "NOUVEAUX_RSSRSA";
        public const string TABLE_MODIFIES_RSSRSA = "MODIFIES_RSSRSA";
        public const string TABLE_SUPPRIMES_RSSRSA = "SUPPRIMES_RSSRSA";

        public const string TABLE_NOUVEAUX_RESSOURCES = "NOUVEAUX_RESSOURCES";
        public const string TABLE_MODIFIES_RESSOURCES = "MODIFIES_RESSOURCES";
        public const string TABLE_SUPPRIMES_RESSOURCES = "SUPPRIMES_RESSOURCES";

        public const string TABLE_NOUVEAUX_ACTES = "NOUVEAUX_ACTES";
        public const string TABLE_MODIFIES_ACTES = "MODIFIES_ACTES";
        public const string TABLE_SUPPRIMES_ACTES = "SUPPRIMES_ACTES";

        public const string TABLE_NOUVEAUX_ERREURS = "NOUVEAUX_ERREURS";
        public const string TABLE_MODIFIES_ERREURS = "MODIFIES_ERREURS";
        public const string TABLE_SUPPRIMES_ERREURS = "SUPPRIMES_ERREURS";

        public const string TABLE_NOUVEAUX_DIAGNOSTICS = "NOUVEAUX_DIAGNOSTICS";
        public const string TABLE_MODIFIES_DIAGNOSTICS = "MODIFIES_DIAGNOSTICS";
        public const string TABLE_SUPPRIMES_DIAGNOSTICS = "SUPPRIMES_DIAGNOSTICS";

        public const string TABLE_NOUVEAUX_MEDATU = "NOUVEAUX_MEDATU";
        public const string TABLE_MODIFIES_MEDATU = "MODIFIES_MEDATU";
        public const string TABLE_SUPPRIMES_MEDATU = "SUPPRIMES_MEDATU";

        public const string TABLE_NOUVEAUX_MEDTHROMBO = "NOUVEAUX_MEDTHROMBO";
        public const string TABLE_MODIFIES_MEDTHROMBO = "MODIFIES_MEDTHROMBO";
        public const string TABLE_SUPPRIMES_MEDTHROMBO = "SUPPRIMES_MEDTHROMBO";

        public const string TABLE_NOUVEAUX_ORP = "NOUVEAUX_ORP";
        public const string TABLE_MODIFIES_ORP = "MODIFIES_ORP";
        public const string TABLE_SUPPRIMES_ORP = "SUPPRIMES_ORP";

        #endregion

        #region Morceaux de requêtes

        public const string DELETE_FROM = "DELETE FROM ";
        public const string SELECTIDFROM = "SELECT ID FROM ";
        public const string SELECTIDDMIFROM = SELECTIDFROM;
        public const string SELECTIDPOFROM = SELECTIDFROM;
        public const string SELECTIDFROMDIAG = SELECTIDFROM;
        /// <summary>
        /// Le fichier MED compare ses lignes comme les autres fichiers.
        /// </summary>
        public const string NOMBRERUM_DIFFERENT = "LIGNE NOT IN ";
        public const string LIGNE_DIFFERENT = "LIGNE NOT IN ";
        /// <summary>
        /// Ouvre la sous-requête sur l'autre table ; la requête la referme après le nom de table.
        /// </summary>
        public const string ENSO = "(SELECT LIGNE FROM ";
        public const string IDCROISSANT = "ID ASC";
        /// <summary>
        /// Clôt la sous-requête ouverte par "X.ID IN (" : sans limite (LIMIT -1).
        /// </summary>
        public const string REQUETEINTERIEURELIMIT = " LIMIT -1)";

        #endregion

        #region Libellés

        public const string DEBUT_TRAITEMENT = "Début de traitement";
        public const string MS_PBACCESDB = "Problème d'accès à la base de données :";
        public const string LM_ERREUR = "Lamda - Tables intermédiaires des fichiers complémentaires";

        #endregion
    }
}
