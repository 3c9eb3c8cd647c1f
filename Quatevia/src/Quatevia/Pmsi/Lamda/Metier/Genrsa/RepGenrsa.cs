namespace Quatevia.Pmsi.Lamda.Metier.Genrsa
{
    /// <summary>
    ///      repertoires nécessaires à la consolidation-conversion RSA
    /// </summary>
    public class RepGenrsa
    {
        //repertoire nb: le passage de la premiere lettre de chaine en minuscule en majusucule ne passe pas jusqu'a la version 5.4 
        //le faire à la main pour eviter le bug et eviter d'avoir 2 versions Genrsa

        private static string repInstallGenrsa;
        // répertoire de travail Genrsa
        private static string repTravailGenrsa;
        /// <summary>
        /// repertoire de sauvegarde GENRSA
        /// </summary>
        private static string sauvegardeGenrsa, sauvegardeGenrsaConsolidee;
        /// <summary>
        /// repertoire systeme Genrsa
        /// </summary>
        private static string sysGenrsa;
        /// <summary>
        /// repertoire des formats Genrsa
        /// </summary>
        private static string fmtGenrsa;
        /// <summary>
        /// repertoire de reference Genrsa
        /// </summary>
        private static string refGenrsa;
        /// <summary>
        /// repertoire des documents Genrsa
        /// </summary>
        private static string docGenrsa;
        /// <summary>
        /// repertoire de logs de Genrsa
        /// </summary>
        private static string logGenrsa;
        /// <summary>
        /// repertoire de travail de Genrsa
        /// </summary>
        private static string wksGenrsa;
        /// <summary>
        /// repertoire de renommage de Genrsa
        /// </summary>
        private static string renomGenrsa;
        /// <summary>
        /// repertoire de tries et export de Genrsa
        /// </summary>
        private static string wksRsaGenrsa;
        /// <summary>
        /// repertoire de Tri
        /// </summary>
        private static string wksTriGenrsa;
        /// <summary>
        /// repertoire de WKS pour le sauvegarde
        /// </summary>
        private static string wksTemp;
        /// <summary>
        /// repertoire d'entree de Genrsa
        /// </summary>
        private static string sauvIn;
        /// <summary>
        /// repertoire de sortie de Genrsa
        /// </summary>
        private static string sauvOut;
        /// <summary>
        /// repertoire d'archivage des entrees de Genrsa
        /// </summary>
        private static string sauvInArchive;
        /// <summary>
        /// repertoire d'archivage des sorties de Genrsa
        /// </summary>
        private static string sauvOutArchive;
        /// <summary>
        /// repertoire d'entree de Genrsa
        /// </summary>
        private static string sauvInEntree;
        /// <summary>
        /// repertoire de sortie de Genrsa
        /// </summary>
        private static string sauvOutEntree;
        /// <summary>
        /// repertoire d'entree consolidee de Genrsa
        /// </summary>
        private static string sauvInConsolidee;
        /// <summary>
        /// repertoire de sortie consolidee de Genrsa
        /// </summary>
        private static string sauvOutConsolidee;
        /// <summary>
        /// repertoire d'entree consolidee precedente de Genrsa
        /// </summary>
        private static string sauvInConsolideePrec;
        /// <summary>
        /// repertoire de sortie consolidee precedente de Genrsa
        /// </summary>
        private static string sauvOutConsolideePrec;
        /// <summary>
        /// repertoire exporter de Genrsa
        /// </summary>
        private static string exporterGenrsa;
        /// <summary>
        /// repertoire export de Genrsa
        /// </summary>
        private static string exportGenrsa;
        /// <summary>
        /// repertoire des rapports de Genrsa
        /// </summary>
        private static string rapportGenrsa;

        /// <summary>
        /// repertoire de tables Genrsa
        /// </summary>
        private static string tables;
        /// <summary>
        /// repertoire de tables Genrsa 1010C
        /// </summary>
        private static string tables1010c;
        /// <summary>
        /// repertoire de tables Genrsa 1111
        /// </summary>
        private static string tables1111;

        /// <summary>
        /// Every property is a plain static get/set with no check and no locking. Any caller can
        /// replace a path with null or an empty string for the whole process.
        /// </summary>
        public static string RepInstallGenrsa
        {
            // The getter returns the stored string as it is. Nothing here creates the folder or
            // checks that it exists.
            get { return RepGenrsa.repInstallGenrsa; }
            set { RepGenrsa.repInstallGenrsa = value; }
        }

        public static string RepTravailGenrsa
        {
            get { return RepGenrsa.repTravailGenrsa; }
            set { RepGenrsa.repTravailGenrsa = value; }
        }

        public static string SauvegardeGenrsa
        {
            get { return RepGenrsa.sauvegardeGenrsa; }
            set { RepGenrsa.sauvegardeGenrsa = value; }
        }

        public static string SauvegardeGenrsaConsolidee
        {
            get { return RepGenrsa.sauvegardeGenrsaConsolidee; }
            set { RepGenrsa.sauvegardeGenrsaConsolidee = value; }
        }

        public static string SysGenrsa
        {
            get { return RepGenrsa.sysGenrsa; }
            set { RepGenrsa.sysGenrsa = value; }
        }

        public static string FmtGenrsa
        {
            get { return RepGenrsa.fmtGenrsa; }
            set { RepGenrsa.fmtGenrsa = value; }
        }

        public static string RefGenrsa
        {
            get { return RepGenrsa.refGenrsa; }
            set { RepGenrsa.refGenrsa = value; }
        }

        public static string DocGenrsa
        {
            get { return RepGenrsa.docGenrsa; }
            set { RepGenrsa.docGenrsa = value; }
        }

        public static string LogGenrsa
        {
            get { return RepGenrsa.logGenrsa; }
            set { RepGenrsa.logGenrsa = value; }
        }

        public static string WksGenrsa
        {
            get { return RepGenrsa.wksGenrsa; }
            set { RepGenrsa.wksGenrsa = value; }
        }

        public static string RenomGenrsa
        {
            get { return RepGenrsa.renomGenrsa; }
            set { RepGenrsa.renomGenrsa = value; }
        }

        public static string WksRsaGenrsa
        {
            get { return RepGenrsa.wksRsaGenrsa; }
            set { RepGenrsa.wksRsaGenrsa = value; }
        }

        public static string WksTriGenrsa
        {
            get { return RepGenrsa.wksTriGenrsa; }
            set { RepGenrsa.wksTriGenrsa = value; }
        }

        public static string WksTemp
        {
            get { return RepGenrsa.wksTemp; }
            set { RepGenrsa.wksTemp = value; }
        }

        public static string SauvIn
        {
            get { return RepGenrsa.sauvIn; }
            set { RepGenrsa.sauvIn = value; }
        }

        public static string SauvOut
        {
            get { return RepGenrsa.sauvOut; }
            set { RepGenrsa.sauvOut = value; }
        }

        public static string SauvInArchive
        {
            get { return RepGenrsa.sauvInArchive; }
            set { RepGenrsa.sauvInArchive = value; }
        }

        public static string SauvOutArchive
        {
            get { return RepGenrsa.sauvOutArchive; }
            set { RepGenrsa.sauvOutArchive = value; }
        }

        public static string SauvInEntree
        {
            get { return RepGenrsa.sauvInEntree; }
            set { RepGenrsa.sauvInEntree = value; }
        }

        public static string SauvOutEntree
        {
            get { return RepGenrsa.sauvOutEntree; }
            set { RepGenrsa.sauvOutEntree = value; }
        }

        public static string SauvInConsolidee
        {
            get { return RepGenrsa.sauvInConsolidee; }
            set { RepGenrsa.sauvInConsolidee = value; }
        }

        public static string SauvOutConsolidee
        {
            get { return RepGenrsa.sauvOutConsolidee; }
            set { RepGenrsa.sauvOutConsolidee = value; }
        }

        public static string SauvInConsolideePrec
        {
            get { return RepGenrsa.sauvInConsolideePrec; }
            set { RepGenrsa.sauvInConsolideePrec = value; }
        }

        public static string SauvOutConsolideePrec
        {
            get { return RepGenrsa.sauvOutConsolideePrec; }
            set { RepGenrsa.sauvOutConsolideePrec = value; }
        }

        public static string ExporterGenrsa
        {
            get { return RepGenrsa.exporterGenrsa; }
            set { RepGenrsa.exporterGenrsa = value; }
        }

        public static string ExportGenrsa
        {
            get { return RepGenrsa.exportGenrsa; }
            set { RepGenrsa.exportGenrsa = value; }
        }

        public static string RapportGenrsa
        {
            get { return RepGenrsa.rapportGenrsa; }
            set { RepGenrsa.rapportGenrsa = value; }
        }

        public static string Tables
        {
            get { return RepGenrsa.tables; }
            set { RepGenrsa.tables = value; }
        }

        public static string Tables1010c
        {
            get { return RepGenrsa.tables1010c; }
            set { RepGenrsa.tables1010c = value; }
        }

        public static string Tables1111
        {
            get { return RepGenrsa.tables1111; }
            set { RepGenrsa.tables1111=value; }
        }

        /// <summary>
        /// Runs once, before the first access to any member of RepGenrsa, and fills every path from
        /// the Directories base folders. A setter used later changes only that one value. Paths
        /// already derived from it keep the old base, so changing RepInstallGenrsa or
        /// RepTravailGenrsa afterwards does not move the folders built under them.
        /// </summary>
        static RepGenrsa()
        {
            //Génrsa
            repInstallGenrsa = Directories.Demarrage + @"\genrsa\";
            // The case of every folder name is written out in full here. Per the class note, the
            // first-letter case change is not applied before version 5.4, so the install folder
            // stays "genrsa" while the work folder is "GENRSA".
            repTravailGenrsa = Directories.Lamda + @"\GENRSA\";
            // Every folder here ends with a backslash, so a file name is appended to it directly;
            // SysGenrsa alone has none, the base file name brings its own.
            sauvegardeGenrsa = Directories.SvgLamda + @"\GENRSA\";
            // This path is built from SvgGenrsaConsolidee, not from SvgLamda. The consolidated
            // backup can therefore sit under a different root from sauvegardeGenrsa.
            sauvegardeGenrsaConsolidee = Directories.SvgGenrsaConsolidee + @"\GENRSA\CONSOLIDEE\";
            // Order matters here. sysGenrsa, fmtGenrsa, refGenrsa, docGenrsa and the three table
            // folders read the RepInstallGenrsa property, so repInstallGenrsa must be assigned
            // above them. If it were moved below, they would be built on null and end up as
            // relative paths such as "\system".
            sysGenrsa = RepInstallGenrsa + @"system";
            fmtGenrsa = RepInstallGenrsa + @"format\";
            refGenrsa = RepInstallGenrsa + @"reference\";
            docGenrsa = RepInstallGenrsa + @"DocGenrsa\";
            // Every path from here to rapportGenrsa reads RepTravailGenrsa, so it depends on
            // repTravailGenrsa being assigned earlier in this constructor.
            logGenrsa = RepTravailGenrsa + @"log\";
            wksGenrsa = RepTravailGenrsa + @"wks\";
            renomGenrsa = RepTravailGenrsa + @"renom\";
            wksRsaGenrsa = RepTravailGenrsa + @"RSA\";
            wksTriGenrsa = RepTravailGenrsa + @"WKS_TRI\";
            // This path nests one level deeper than the others because it reads WksGenrsa, which
            // must already be set. If the work folder is Lamda\GENRSA, this gives
            // Lamda\GENRSA\wks\WKS_TEMP.
            wksTemp = WksGenrsa + @"WKS_TEMP\";
            // The IN/OUT pairs below, covering ENTREE, CONSOLIDEE, CONSOLIDEE_PREC and ARCHIVAGE,
            // are all siblings directly under the work folder. Renaming one side without the other
            // breaks the pairing that the names follow.
            sauvIn = RepTravailGenrsa + @"IN\";
            sauvOut = RepTravailGenrsa + @"OUT\";
            sauvInArchive = RepTravailGenrsa + @"IN_ARCHIVAGE\";
            sauvOutArchive = RepTravailGenrsa + @"OUT_ARCHIVAGE\";
            sauvInEntree = RepTravailGenrsa + @"IN_ENTREE\";
            sauvOutEntree = RepTravailGenrsa + @"OUT_ENTREE\";
            sauvInConsolidee = RepTravailGenrsa + @"IN_CONSOLIDEE\";
            sauvOutConsolidee = RepTravailGenrsa + @"OUT_CONSOLIDEE\";
            sauvInConsolideePrec = RepTravailGenrsa + @"IN_CONSOLIDEE_PREC\";
            sauvOutConsolideePrec = RepTravailGenrsa + @"OUT_CONSOLIDEE_PREC\";
            // EXPORTER and EXPORT are two separate folders. They differ only by a suffix, so the
            // two properties must not be swapped.
            exporterGenrsa = RepTravailGenrsa + @"EXPORTER\";
            exportGenrsa = RepTravailGenrsa + @"EXPORT\";
            rapportGenrsa = RepTravailGenrsa + @"RAPPORT\";

            //Table Genrsa

            tables = RepInstallGenrsa + @"Tables\";
            // These table folders sit directly under the install folder, beside Tables rather than
            // inside it. For an install folder of X\genrsa, this gives X\genrsa\1010C and
            // X\genrsa\1111.
            tables1010c = RepInstallGenrsa + @"1010C\";
            tables1111 = RepInstallGenrsa + @"1111\";
        }
    }
}
