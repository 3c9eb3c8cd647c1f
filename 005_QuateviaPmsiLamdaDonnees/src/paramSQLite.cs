using Quatevia.Pmsi.Lamda.Donnees;

namespace Quatevia.Pmsi.Lamda.Donnees
{
    /// <summary>
    /// Static holder for the database file location, connection strings, table names and field
    /// sizes shared by the data layer; all state is static, so every instance sees the same values.
    /// </summary>
    public class paramSQLite
    {
        /// <summary>
        /// Tables SQLite
        /// </summary>
        public class Tables
        {

            public const string TraArchive = "TraArchive";
            public const string NoRssNoLigne = "NoRssNoLigne";
            public const string FichierUM = "FichierUM";
            /// <summary>
            /// This value ends with a trailing space, so it does not equal the bare table name in
            /// string comparisons.
            /// </summary>
            public const string NoAdminSejNoLigne = "NoAdminSejNoLigne ";
            public const string AnoModifies = "AnoModifies";
            public const string AnoArchiveComp = "AnoArchiveComp";
            public const string AnoModifiesComp = "AnoModifiesComp";
            public const string NoEntreeNoLigneMontantsArchive = "NoEntreeNoLigneMontantsArchive";
            public const string NoEntreeNoLigneMontantsComplet = "NoEntreeNoLigneMontantsComplet";
            public const string NoEntreeNoLigneMontantsNouveaux = "NoEntreeNoLigneMontantsNouveaux";
            public const string NoEntreeNoLigneMontantsModifies = "NoEntreeNoLigneMontantsModifies";

        }
        
        public class Champs
        {
            public const int champRSAComp = 115;
            public const int champAnoComp = 29;
            public const int indexRsa = 10;
            public const int noSeqPmsi = 10;

        }

        public paramSQLite()
        {

        }

        /// <summary>
        /// Runs once before first use, so RepTravail is still unset here unless something assigned
        /// it earlier; the paths are then built from an empty prefix and must be refreshed with
        /// RecalculeCheminBase.
        /// </summary>
        static paramSQLite()
        {
            // Plain concatenation: RepTravail must end with a backslash, otherwise the folder and
            // "sys" run together. For example "C:\\Travail\\" gives
            // "C:\\Travail\\sys\\bd\\Lamda.s3db".
            baseSQLite = RepTravail + repBaseSQLite + nomBaseSQLite;
            connectionSQLite = BaseSQLite + "<options de connexion SQLite>";
            cconnectionSQLiteNew = BaseSQLite + "<options de connexion SQLite (nouvelle)>";
        }

        public const string nomBaseSQLite = "Lamda.s3db";
        public const string repBaseSQLite = "sys\\bd\\";
        public const string actesArchive = "actesArchive";
        public const string actesNouveaux = "actesNouveaux";
        public const string actesModifies = "actesModifies";
        public const string actesComplet = "actesComplet";

        /// <summary>
        /// Setting RepTravail does not rebuild the derived paths; callers must call
        /// RecalculeCheminBase afterwards.
        /// </summary>
        private static string _repTravail;

        /// <summary>
        /// stocke l'emplacement du dossier de travail
        /// </summary>
        public static string RepTravail
        {
            get
            {
                return _repTravail;
            }
            set
            {
                _repTravail = value;
            }
        }

        private static string baseSQLite;

        public static string BaseSQLite
        {
            get
            {
                return baseSQLite;
            }
            set
            {
                baseSQLite = value;
            }
        }

        private static string connectionSQLite;

        public static string ConnectionSQLite
        {
            get
            {
                return connectionSQLite;
            }
            set
            {
                connectionSQLite = value;
            }
        }

        private static string cconnectionSQLiteNew;

        public static string CconnectionSQLiteNew
        {
            get
            {
                return cconnectionSQLiteNew;
            }
            set
            {
                cconnectionSQLiteNew = value;
            }
        }


        /// <summary>
        /// remet le cheminementd des fichiers existant par défaut après avoir remplace le chemein
        /// </summary>
        /// <returns></returns>
        public static string RecalculeCheminBase()
        {
            // On recalcule le nouveau cheminement
            BaseSQLite = RepTravail + repBaseSQLite + nomBaseSQLite;
            // Both connection strings derive from BaseSQLite, so it must be assigned first.
            ConnectionSQLite = BaseSQLite + "<options de connexion SQLite>";
            CconnectionSQLiteNew = BaseSQLite + "<options de connexion SQLite (nouvelle)>";

            return BaseSQLite;
        }



    }

}
