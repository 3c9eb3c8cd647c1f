/*
 * Holds the SQLite settings shared by the whole process: table-name constants, the database file
 * path and two connection strings built from the working folder. The path and strings live in
 * static fields, so every caller sees the same values. The static constructor computes them once,
 * and RecalculeCheminBase computes them again; assigning RepTravail by itself changes nothing
 * else. The expected order is: assign RepTravail, call RecalculeCheminBase, then read
 * ConnectionSQLite or CconnectionSQLiteNew. Both strings point to the same file and differ only in
 * the New flag.
 */
using Quatevia.Pmsi.Lamda.Donnees;

namespace Quatevia.Pmsi.Lamda.Donnees
{
    public class paramSQLite
    {
        /// <summary>
        /// Tables SQLite
        /// </summary>
        public class Tables
        {

            /// <summary>
            /// Callers pass these strings as table names, so changing a value changes the table
            /// that every user of the constant addresses.
            /// </summary>
            public const string TraArchive = "TraArchive";
            public const string NoRssNoLigne = "NoRssNoLigne";
            public const string FichierUM = "FichierUM";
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
            /// <summary>
            /// These are compile-time constants, so their values are copied into calling
            /// assemblies; those assemblies must be rebuilt to see a change.
            /// </summary>
            public const int champRSAComp = 115;
            public const int champAnoComp = 29;
            public const int indexRsa = 10;
            public const int noSeqPmsi = 10;

        }

        /// <summary>
        /// There is nothing to set up per instance, because all state is static and an instance
        /// holds no separate copy of the paths.
        /// </summary>
        public paramSQLite()
        {

        }

        /// <summary>
        /// Runs once, before the first use of any non-constant static member, including the
        /// RepTravail setter. RepTravail is therefore still null here, and null concatenates as
        /// empty, so the path starts out as the relative "Sys\\bd\\Lamda.s3db" until
        /// RecalculeCheminBase is called.
        /// </summary>
        static paramSQLite()
        {
            // Plain concatenation: RepTravail must end with a backslash, otherwise the folder and
            // "Sys" run together. For example "C:\\Travail\\" gives
            // "C:\\Travail\\Sys\\bd\\Lamda.s3db".
            baseSQLite = RepTravail + repBaseSQLite + nomBaseSQLite;
            // Reads the baseSQLite field that was just assigned, so these lines must stay in this
            // order; if they were moved above it, both strings would be built from a null path.
            connectionSQLite = BaseSQLite + ";New=False;Compress=True;Version=3;";
            cconnectionSQLiteNew = BaseSQLite + ";New=True;Compress=True;Version=3;";
        }

        public const string nomBaseSQLite = "Lamda.s3db";
        /// <summary>
        /// The trailing backslash lets nomBaseSQLite be appended with no separator of its own.
        /// </summary>
        public const string repBaseSQLite = "Sys\\bd\\";
        public const string actesArchive = "actesArchive";
        public const string actesNouveaux = "actesNouveaux";
        public const string actesModifies = "actesModifies";
        public const string actesComplet = "actesComplet";

        // Tables des fichiers complémentaires : archive, interface, et leurs copies "Arc_" / "Ind_"
        // (GestionBase.GenererTable...Comp) réduites aux établissements en "%OQN".
        public const string CTableArchiveRum = "ArchiveRum";
        public const string CTableInterfaceRum = "InterfaceRum";
        public const string CTableArchiveRumSqliteComp = "ArchiveRumSqliteComp";
        public const string CTableInterfaceRumSqliteComp = "InterfaceRumSqliteComp";
        public const string CTableArchiveMed = "ArchiveMed";
        public const string CTableInterfaceMed = "InterfaceMed";
        public const string CTableArchiveMedSqliteComp = "ArchiveMedSqliteComp";
        public const string CTableInterfaceMedSqliteComp = "InterfaceMedSqliteComp";
        public const string CTableArchiveDmi = "ArchiveDmi";
        public const string CTableInterfaceDmi = "InterfaceDmi";
        public const string CTableArchiveDmiSqliteComp = "ArchiveDmiSqliteComp";
        public const string CTableInterfaceDmiSqliteComp = "InterfaceDmiSqliteComp";
        public const string CTableArchivePo = "ArchivePo";
        public const string CTableInterfacePo = "InterfacePo";
        public const string CTableArchivePoSqliteComp = "ArchivePoSqliteComp";
        public const string CTableInterfacePoSqliteComp = "InterfacePoSqliteComp";
        public const string CTableArchivePie = "ArchivePie";
        public const string CTableInterfacePie = "InterfacePie";
        public const string CTableArchivePieSqliteComp = "ArchivePieSqliteComp";
        public const string CTableInterfacePieSqliteComp = "InterfacePieSqliteComp";
        public const string CTableArchiveDiap = "ArchiveDiap";
        public const string CTableInterfaceDiap = "InterfaceDiap";
        public const string CTableArchiveDiapSqliteComp = "ArchiveDiapSqliteComp";
        public const string CTableInterfaceDiapSqliteComp = "InterfaceDiapSqliteComp";
        public const string CTableArchiveMedAtu = "ArchiveMedAtu";
        public const string CTableInterfaceMedAtu = "InterfaceMedAtu";
        public const string CTableArchiveMedAtuSqliteComp = "ArchiveMedAtuSqliteComp";
        public const string CTableInterfaceMedAtuSqliteComp = "InterfaceMedAtuSqliteComp";
        public const string CTableArchiveMedbThrombo = "ArchiveMedThrombo";
        public const string CTableInterfaceMedbThrombo = "InterfaceMedThrombo";
        public const string CTableArchiveMedThromboSqliteComp = "ArchiveMedThromboSqliteComp";
        public const string CTableInterfaceMedThromboSqliteComp = "InterfaceMedThromboSqliteComp";
        public const string CTableArchiveProthPIP = "ArchiveProthPIP";
        public const string CTableInterfaceProthPIP = "InterfaceProthPIP";
        public const string CTableArchiveProthPIPSqliteComp = "ArchiveProthPIPSqliteComp";
        public const string CTableInterfaceProthPIPSqliteComp = "InterfaceProthPIPSqliteComp";
        public const string CTableArchiveOrp = "ArchiveOrp";
        public const string CTableInterfaceOrp = "InterfaceOrp";
        public const string CTableArchiveOrpSqliteComp = "ArchiveOrpSqliteComp";
        public const string CTableInterfaceOrpSqliteComp = "InterfaceOrpSqliteComp";
        public const string CTableArchiveEnq = "ArchiveEnq";
        public const string CTableInterfaceEnq = "InterfaceEnq";
        public const string CTableArchiveEnqSqliteComp = "ArchiveEnqSqliteComp";
        public const string CTableInterfaceEnqSqliteComp = "InterfaceEnqSqliteComp";
        // Tables des listes noEntree/noLigne/montants (GestionBase.ImporterFichierNoEntreeNoLigneMontants),
        // dans l'ordre des types Ambulatoire.CFichierVide* : archive initiale, complet, nouveaux, modifiés.
        public const string CTableMedComp = Tables.NoEntreeNoLigneMontantsArchive;
        public const string CTableOrpComp = Tables.NoEntreeNoLigneMontantsComplet;
        public const string CTablePieComp = Tables.NoEntreeNoLigneMontantsNouveaux;
        public const string CTableEnqComp = Tables.NoEntreeNoLigneMontantsModifies;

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
            // Only stores the folder; BaseSQLite and both connection strings keep their old values
            // until RecalculeCheminBase runs.
            set
            {
                _repTravail = value;
            }
        }

        /// <summary>
        /// Public field behind BaseSQLite; writing through either the field or the property changes
        /// the same storage, and neither updates the connection strings.
        /// </summary>
        public static string baseSQLite;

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

        /// <summary>
        /// Set by the static constructor and by RecalculeCheminBase; a value assigned here directly
        /// is overwritten at the next RecalculeCheminBase call.
        /// </summary>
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
            // Built from the BaseSQLite value assigned just above, so the strings match the new
            // path. For example, RepTravail "D:\\Pmsi\\" gives
            // "D:\\Pmsi\\Sys\\bd\\Lamda.s3db;New=False;Compress=True;Version=3;".
            ConnectionSQLite = BaseSQLite + ";New=False;Compress=True;Version=3;";
            CconnectionSQLiteNew = BaseSQLite + ";New=True;Compress=True;Version=3;";

            // Returns only the path; callers read the connection-string properties afterwards. Any
            // path set earlier through BaseSQLite has already been replaced.
            return BaseSQLite;
        }



    }

}
