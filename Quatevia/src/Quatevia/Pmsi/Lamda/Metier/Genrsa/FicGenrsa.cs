/*
 * Holds the file paths that a run reads and writes, sorted into nested classes by kind of file.
 * Each path sits in a private static field and is exposed through a static get/set property. Each
 * default path is a directory value from RepGenrsa joined to a name from Ressource by plain string
 * concatenation, so nothing adds a separator between the two parts. The fields are computed once,
 * when each nested class is initialized. After that, a change to RepGenrsa is not seen unless a
 * setter is called. All values are process-wide, so a set changes the path for every caller.
 */
namespace Quatevia.Pmsi.Lamda.Metier.Genrsa
{
    /// <summary>
    /// Has no members of its own and only groups the nested classes, so callers reach a path
    /// through two names, as in FicGenrsa.RsaFiles.FicRsab.
    /// </summary>
    public class FicGenrsa
    {
        /// <summary>
        /// Keeps the format path under FmtGenrsa, the log and error paths under LogGenrsa, and the
        /// rest under WksGenrsa. Five of its properties (FicLogRsa, FicErrRsa, FicRsaArchiveComp,
        /// FicRsaInterfaceComp, FicRsaNew) are built from the same expressions as the ones of the
        /// same name in RsaFiles. They are held in separate fields, so setting one class's copy
        /// leaves the other's unchanged.
        /// </summary>
        public class RssFiles
        {
            /// <summary>
            /// The class has no static constructor, so the runtime may run these initializers at
            /// any point before the first field access, and the RepGenrsa values read at that
            /// moment are fixed into the strings. With a prefix of "a/" and a name of "b.fmt" the
            /// result is "a/b.fmt". With a prefix of "a", the parts run together as "ab.fmt".
            /// </summary>
            private static string fmtNoRssFicRss = RepGenrsa.FmtGenrsa + Ressource.FmtNoRssFicRss;
            /// <summary>
            /// The directory here differs from the format path above: WksGenrsa rather than
            /// FmtGenrsa.
            /// </summary>
            private static string ficNoRssNoLigne = RepGenrsa.WksGenrsa + Ressource.FicNoRssNoLigne;
            private static string ficNoAdminSejNoLigne = RepGenrsa.WksGenrsa + Ressource.FicNoAdminSejNoLigne;
            private static string ficRssEpure = RepGenrsa.WksGenrsa + Ressource.FicRssEpure;
            private static string ficIniAnonymisation = RepGenrsa.WksGenrsa + Ressource.FicIniAnonymisation;
            /// <summary>
            /// Built from LogGenrsa, which is the same prefix that RsaFiles uses for its own
            /// FicLogRsa.
            /// </summary>
            private static string ficLogRsa = RepGenrsa.LogGenrsa + Ressource.FicLogRsa;
            private static string ficErrRsa = RepGenrsa.LogGenrsa + Ressource.FicErrRsa;
            private static string ficRsaArchiveComp = RepGenrsa.WksGenrsa + Ressource.FicRsaArchiveComp;
            private static string ficRsaInterfaceComp = RepGenrsa.WksGenrsa + Ressource.FicRsaInterfaceComp;
            private static string ficRsaNew = RepGenrsa.WksGenrsa + Ressource.FicRsaNew;

            /// <summary>
            /// The property name does not match the field name or the Ressource member. Look this
            /// path up as NoRssReportFormat, while its default comes from Ressource.FmtNoRssFicRss.
            /// </summary>
            public static string NoRssReportFormat
            {
                get { return fmtNoRssFicRss; }
                // Takes any value without a check, so null or an empty string is stored and
                // returned as-is by later gets. As the value is static, the change applies to
                // every caller in the process.
                set { fmtNoRssFicRss = value; }
            }

            public static string FicNoRssNoLigne
            {
                get { return ficNoRssNoLigne; }
                set { ficNoRssNoLigne = value; }
            }

            public static string FicNoAdminSejNoLigne
            {
                get { return ficNoAdminSejNoLigne; }
                set { ficNoAdminSejNoLigne = value; }
            }

            public static string FicRssEpure
            {
                get { return ficRssEpure; }
                set { ficRssEpure = value; }
            }

            public static string FicIniAnonymisation
            {
                get { return ficIniAnonymisation; }
                set { ficIniAnonymisation = value; }
            }

            public static string FicLogRsa
            {
                get { return ficLogRsa; }
                set { ficLogRsa = value; }
            }

            public static string FicErrRsa
            {
                get { return ficErrRsa; }
                set { ficErrRsa = value; }
            }

            /// <summary>
            /// Starts equal to RsaFiles.FicRsaArchiveComp. After either one is set, the two can
            /// differ.
            /// </summary>
            public static string FicRsaArchiveComp
            {
                get { return ficRsaArchiveComp; }
                set { ficRsaArchiveComp = value; }
            }

            public static string FicRsaInterfaceComp
            {
                get { return ficRsaInterfaceComp; }
                set { ficRsaInterfaceComp = value; }
            }

            /// <summary>
            /// Starts equal to RsaFiles.FicRsaNew, but the two are kept in separate fields.
            /// </summary>
            public static string FicRsaNew
            {
                get { return ficRsaNew; }
                set { ficRsaNew = value; }
            }
        }

        /// <summary>
        /// Puts FicRsab and FicRsabTrie under RepTravailGenrsa, FicSspTriRsab under WksTriGenrsa,
        /// the log and error paths under LogGenrsa, and the rest under WksGenrsa.
        /// FicRsaConsolideePrecComp exists only here, not in RssFiles.
        /// </summary>
        public class RsaFiles
        {
            /// <summary>
            /// Uses the same directory as FicRsabTrie below, so the two files differ only by their
            /// Ressource names.
            /// </summary>
            private static string ficRsab = RepGenrsa.RepTravailGenrsa + Ressource.FicRsab;
            private static string ficRsabTrie = RepGenrsa.RepTravailGenrsa + Ressource.FicRsabTrie;
            /// <summary>
            /// Uses the WksTriGenrsa prefix, which AnoHosp.FicSspTriAnoHosp also uses.
            /// </summary>
            private static string ficSspTriRsab = RepGenrsa.WksTriGenrsa + Ressource.FicSspTriRsab;
            /// <summary>
            /// Has the same expression as RssFiles.ficLogRsa, so both start as the same path, but
            /// setting FicLogRsa here does not update the RssFiles copy.
            /// </summary>
            private static string ficLogRsa = RepGenrsa.LogGenrsa + Ressource.FicLogRsa;
            private static string ficErrRsa = RepGenrsa.LogGenrsa + Ressource.FicErrRsa;
            private static string ficRsaArchiveComp = RepGenrsa.WksGenrsa + Ressource.FicRsaArchiveComp;
            private static string ficRsaInterfaceComp = RepGenrsa.WksGenrsa + Ressource.FicRsaInterfaceComp;
            /// <summary>
            /// Has no match in RssFiles, so any code that needs this path must go through RsaFiles.
            /// </summary>
            private static string ficRsaConsolideePrecComp = RepGenrsa.WksGenrsa + Ressource.FicRsaConsolideePrecComp;
            private static string ficRsaNew = RepGenrsa.WksGenrsa + Ressource.FicRsaNew;

            public static string FicRsab
            {
                get { return ficRsab; }
                set { ficRsab = value; }
            }

            public static string FicRsabTrie
            {
                get { return ficRsabTrie; }
                set { ficRsabTrie = value; }
            }

            public static string FicSspTriRsab
            {
                get { return ficSspTriRsab; }
                set { ficSspTriRsab = value; }
            }

            public static string FicLogRsa
            {
                get { return ficLogRsa; }
                set { ficLogRsa = value; }
            }

            public static string FicErrRsa
            {
                get { return ficErrRsa; }
                set { ficErrRsa = value; }
            }

            public static string FicRsaArchiveComp
            {
                get { return ficRsaArchiveComp; }
                set { ficRsaArchiveComp = value; }
            }

            public static string FicRsaInterfaceComp
            {
                get { return ficRsaInterfaceComp; }
                set { ficRsaInterfaceComp = value; }
            }

            public static string FicRsaConsolideePrecComp
            {
                get { return ficRsaConsolideePrecComp; }
                set { ficRsaConsolideePrecComp = value; }
            }

            public static string FicRsaNew
            {
                get { return ficRsaNew; }
                set { ficRsaNew = value; }
            }
        }

        /// <summary>
        /// Holds thirty paths, all under WksGenrsa. There are ten bases (Med, Dmi, Porg, PIE, Diap,
        /// MedAtu, MedThrombo, ProthesePIP, Orp, Enq), and each comes in an ArchiveComp, an
        /// InterfaceComp and a ConsolideePrecComp form. A new base needs one field in each of the
        /// three groups and three matching properties. Its Ressource names must exist, or the class
        /// will not compile.
        /// </summary>
        public class FichComp
        {
            /// <summary>
            /// The ArchiveComp group; its ten fields follow the base order that the two groups
            /// below repeat.
            /// </summary>
            private static string ficMedArchiveComp = RepGenrsa.WksGenrsa + Ressource.FicMedArchiveComp;
            private static string ficDmiArchiveComp = RepGenrsa.WksGenrsa + Ressource.FicDmiArchiveComp;
            private static string ficPorgArchiveComp = RepGenrsa.WksGenrsa + Ressource.FicPorgArchiveComp;
            private static string ficPIEArchiveComp = RepGenrsa.WksGenrsa + Ressource.FicPIEArchiveComp;
            private static string ficDiapArchiveComp = RepGenrsa.WksGenrsa + Ressource.FicDiapArchiveComp;
            private static string ficMedAtuArchiveComp = RepGenrsa.WksGenrsa + Ressource.FicMedAtuArchiveComp;
            private static string ficMedThromboArchiveComp = RepGenrsa.WksGenrsa + Ressource.FicMedThromboArchiveComp;
            private static string ficProthesePIPArchiveComp = RepGenrsa.WksGenrsa + Ressource.FicProthesePIPArchiveComp;
            private static string ficOrpArchiveComp = RepGenrsa.WksGenrsa + Ressource.FicOrpArchiveComp;
            private static string ficEnqArchiveComp = RepGenrsa.WksGenrsa + Ressource.FicEnqArchiveComp;

            /// <summary>
            /// The InterfaceComp group, in the same base order as the ArchiveComp group above.
            /// </summary>
            private static string ficMedInterfaceComp = RepGenrsa.WksGenrsa + Ressource.FicMedInterfaceComp;
            private static string ficDmiInterfaceComp = RepGenrsa.WksGenrsa + Ressource.FicDmiInterfaceComp;
            private static string ficPorgInterfaceComp = RepGenrsa.WksGenrsa + Ressource.FicPorgInterfaceComp;
            private static string ficPIEInterfaceComp = RepGenrsa.WksGenrsa + Ressource.FicPIEInterfaceComp;
            private static string ficDiapInterfaceComp = RepGenrsa.WksGenrsa + Ressource.FicDiapInterfaceComp;
            private static string ficMedAtuInterfaceComp = RepGenrsa.WksGenrsa + Ressource.FicMedAtuInterfaceComp;
            private static string ficMedThromboInterfaceComp = RepGenrsa.WksGenrsa + Ressource.FicMedThromboInterfaceComp;
            private static string ficProthesePIPInterfaceComp = RepGenrsa.WksGenrsa + Ressource.FicProthesePIPInterfaceComp;
            private static string ficOrpInterfaceComp = RepGenrsa.WksGenrsa + Ressource.FicOrpInterfaceComp;
            private static string ficEnqInterfaceComp = RepGenrsa.WksGenrsa + Ressource.FicEnqInterfaceComp;

            /// <summary>
            /// The ConsolideePrecComp group, which closes the three-way set for each base.
            /// </summary>
            private static string ficMedConsolideePrecComp = RepGenrsa.WksGenrsa + Ressource.FicMedConsolideePrecComp;
            private static string ficDmiConsolideePrecComp = RepGenrsa.WksGenrsa + Ressource.FicDmiConsolideePrecComp;
            private static string ficPorgConsolideePrecComp = RepGenrsa.WksGenrsa + Ressource.FicPorgConsolideePrecComp;
            private static string ficPIEConsolideePrecComp = RepGenrsa.WksGenrsa + Ressource.FicPIEConsolideePrecComp;
            private static string ficDiapConsolideePrecComp = RepGenrsa.WksGenrsa + Ressource.FicDiapConsolideePrecComp;
            private static string ficMedAtuConsolideePrecComp = RepGenrsa.WksGenrsa + Ressource.FicMedAtuConsolideePrecComp;
            private static string ficMedThromboConsolideePrecComp = RepGenrsa.WksGenrsa + Ressource.FicMedThromboConsolideePrecComp;
            private static string ficProthesePIPConsolideePrecComp = RepGenrsa.WksGenrsa + Ressource.FicProthesePIPConsolideePrecComp;
            private static string ficOrpConsolideePrecComp = RepGenrsa.WksGenrsa + Ressource.FicOrpConsolideePrecComp;
            private static string ficEnqConsolideePrecComp = RepGenrsa.WksGenrsa + Ressource.FicEnqConsolideePrecComp;

            /// <summary>
            /// The properties follow the field order: ten ArchiveComp, then ten InterfaceComp, then
            /// ten ConsolideePrecComp. Each property is named after its field with the first letter
            /// in capitals.
            /// </summary>
            public static string FicMedArchiveComp
            {
                get { return ficMedArchiveComp; }
                set { ficMedArchiveComp = value; }
            }

            public static string FicDmiArchiveComp
            {
                get { return ficDmiArchiveComp; }
                set { ficDmiArchiveComp = value; }
            }

            public static string FicPorgArchiveComp
            {
                get { return ficPorgArchiveComp; }
                set { ficPorgArchiveComp = value; }
            }

            public static string FicPIEArchiveComp
            {
                get { return ficPIEArchiveComp; }
                set { ficPIEArchiveComp = value; }
            }

            public static string FicDiapArchiveComp
            {
                get { return ficDiapArchiveComp; }
                set { ficDiapArchiveComp = value; }
            }

            public static string FicMedAtuArchiveComp
            {
                get { return ficMedAtuArchiveComp; }
                set { ficMedAtuArchiveComp = value; }
            }

            public static string FicMedThromboArchiveComp
            {
                get { return ficMedThromboArchiveComp; }
                set { ficMedThromboArchiveComp = value; }
            }

            public static string FicProthesePIPArchiveComp
            {
                get { return ficProthesePIPArchiveComp; }
                set { ficProthesePIPArchiveComp = value; }
            }

            public static string FicOrpArchiveComp
            {
                get { return ficOrpArchiveComp; }
                set { ficOrpArchiveComp = value; }
            }

            public static string FicEnqArchiveComp
            {
                get { return ficEnqArchiveComp; }
                set { ficEnqArchiveComp = value; }
            }

            /// <summary>
            /// Setting an InterfaceComp path has no effect on the ArchiveComp or ConsolideePrecComp
            /// path of the same base. Each one is held on its own.
            /// </summary>
            public static string FicMedInterfaceComp
            {
                get { return ficMedInterfaceComp; }
                set { ficMedInterfaceComp = value; }
            }

            public static string FicDmiInterfaceComp
            {
                get { return ficDmiInterfaceComp; }
                set { ficDmiInterfaceComp = value; }
            }

            public static string FicPorgInterfaceComp
            {
                get { return ficPorgInterfaceComp; }
                set { ficPorgInterfaceComp = value; }
            }

            public static string FicPIEInterfaceComp
            {
                get { return ficPIEInterfaceComp; }
                set { ficPIEInterfaceComp = value; }
            }

            public static string FicDiapInterfaceComp
            {
                get { return ficDiapInterfaceComp; }
                set { ficDiapInterfaceComp = value; }
            }

            public static string FicMedAtuInterfaceComp
            {
                get { return ficMedAtuInterfaceComp; }
                set { ficMedAtuInterfaceComp = value; }
            }

            public static string FicMedThromboInterfaceComp
            {
                get { return ficMedThromboInterfaceComp; }
                set { ficMedThromboInterfaceComp = value; }
            }

            public static string FicProthesePIPInterfaceComp
            {
                get { return ficProthesePIPInterfaceComp; }
                set { ficProthesePIPInterfaceComp = value; }
            }

            public static string FicOrpInterfaceComp
            {
                get { return ficOrpInterfaceComp; }
                set { ficOrpInterfaceComp = value; }
            }

            public static string FicEnqInterfaceComp
            {
                get { return ficEnqInterfaceComp; }
                set { ficEnqInterfaceComp = value; }
            }

            /// <summary>
            /// The ConsolideePrecComp defaults use WksGenrsa, like the other two groups, so all
            /// thirty files share one directory.
            /// </summary>
            public static string FicMedConsolideePrecComp
            {
                get { return ficMedConsolideePrecComp; }
                set { ficMedConsolideePrecComp = value; }
            }

            public static string FicDmiConsolideePrecComp
            {
                get { return ficDmiConsolideePrecComp; }
                set { ficDmiConsolideePrecComp = value; }
            }

            public static string FicPorgConsolideePrecComp
            {
                get { return ficPorgConsolideePrecComp; }
                set { ficPorgConsolideePrecComp = value; }
            }

            public static string FicPIEConsolideePrecComp
            {
                get { return ficPIEConsolideePrecComp; }
                set { ficPIEConsolideePrecComp = value; }
            }

            public static string FicDiapConsolideePrecComp
            {
                get { return ficDiapConsolideePrecComp; }
                set { ficDiapConsolideePrecComp = value; }
            }

            public static string FicMedAtuConsolideePrecComp
            {
                get { return ficMedAtuConsolideePrecComp; }
                set { ficMedAtuConsolideePrecComp = value; }
            }

            public static string FicMedThromboConsolideePrecComp
            {
                get { return ficMedThromboConsolideePrecComp; }
                set { ficMedThromboConsolideePrecComp = value; }
            }

            public static string FicProthesePIPConsolideePrecComp
            {
                get { return ficProthesePIPConsolideePrecComp; }
                set { ficProthesePIPConsolideePrecComp = value; }
            }

            public static string FicOrpConsolideePrecComp
            {
                get { return ficOrpConsolideePrecComp; }
                set { ficOrpConsolideePrecComp = value; }
            }

            public static string FicEnqConsolideePrecComp
            {
                get { return ficEnqConsolideePrecComp; }
                set { ficEnqConsolideePrecComp = value; }
            }
        }

        /// <summary>
        /// Holds a single path under WksGenrsa. It is kept in its own class, apart from the
        /// RssFiles paths.
        /// </summary>
        public class Temp
        {
            private static string rssSupprimes = RepGenrsa.WksGenrsa + Ressource.RssSupprimes;

            public static string RssSupprimes
            {
                get { return rssSupprimes; }
                set { rssSupprimes = value; }
            }
        }

        /// <summary>
        /// Puts FicSspTriAnoHosp under WksTriGenrsa and the other five paths under WksGenrsa.
        /// ArchiveComp and InterfaceComp are built from the same Ressource names and directory as
        /// those in AnonymisationFiles. They start equal but are stored in separate fields.
        /// </summary>
        public class AnoHosp
        {
            private static string ficSspTriAnoHosp = RepGenrsa.WksTriGenrsa + Ressource.FicSspTriAnoHosp;
            private static string archive = RepGenrsa.WksGenrsa + Ressource.Archive;
            private static string archiveComp = RepGenrsa.WksGenrsa + Ressource.ArchiveComp;
            private static string interfaceComp = RepGenrsa.WksGenrsa + Ressource.InterfaceComp;
            /// <summary>
            /// Unlike AnoHosp.Trie below, this one uses the Ressource.FiltreTrie name, but both sit
            /// in WksGenrsa.
            /// </summary>
            private static string filtreTrie = RepGenrsa.WksGenrsa + Ressource.FiltreTrie;
            private static string trie = RepGenrsa.WksGenrsa + Ressource.Trie;

            public static string FicSspTriAnoHosp
            {
                get { return ficSspTriAnoHosp; }
                set { ficSspTriAnoHosp = value; }
            }

            public static string Archive
            {
                get { return archive; }
                set { archive = value; }
            }

            /// <summary>
            /// Starts equal to AnonymisationFiles.ArchiveComp. Setting it here changes only this
            /// copy.
            /// </summary>
            public static string ArchiveComp
            {
                get { return archiveComp; }
                set { archiveComp = value; }
            }

            public static string InterfaceComp
            {
                get { return interfaceComp; }
                set { interfaceComp = value; }
            }

            public static string FiltreTrie
            {
                get { return filtreTrie; }
                set { filtreTrie = value; }
            }

            public static string Trie
            {
                get { return trie; }
                set { trie = value; }
            }
        }

        /// <summary>
        /// Puts its first five paths under WksGenrsa and the four AnoPmsi paths under
        /// RepTravailGenrsa. ArchiveComp and InterfaceComp start equal to their AnoHosp copies.
        /// ConsolideePrecComp exists only here.
        /// </summary>
        public class AnonymisationFiles
        {
            private static string anoHospLogTri = RepGenrsa.WksGenrsa + Ressource.AnoHospLogTri;
            private static string modifiesComp = RepGenrsa.WksGenrsa + Ressource.ModifiesComp;
            private static string archiveComp = RepGenrsa.WksGenrsa + Ressource.ArchiveComp;
            private static string interfaceComp = RepGenrsa.WksGenrsa + Ressource.InterfaceComp;
            private static string consolideePrecComp = RepGenrsa.WksGenrsa + Ressource.ConsolideePrecComp;
            /// <summary>
            /// These four paths use RepTravailGenrsa, the directory that RsaFiles.FicRsab and
            /// Chainage also use, not WksGenrsa.
            /// </summary>
            private static string anoPmsi = RepGenrsa.RepTravailGenrsa + Ressource.AnoPmsi;
            private static string anoPmsiFmt4 = RepGenrsa.RepTravailGenrsa + Ressource.AnoPmsiFmt4;
            private static string anoPmsiSrt = RepGenrsa.RepTravailGenrsa + Ressource.AnoPmsiSrt;
            private static string anoPmsiSrt1 = RepGenrsa.RepTravailGenrsa + Ressource.AnoPmsiSrt1;

            public static string AnoHospLogTri
            {
                get { return anoHospLogTri; }
                set { anoHospLogTri = value; }
            }

            public static string ModifiesComp
            {
                get { return modifiesComp; }
                set { modifiesComp = value; }
            }

            public static string ArchiveComp
            {
                get { return archiveComp; }
                set { archiveComp = value; }
            }

            public static string InterfaceComp
            {
                get { return interfaceComp; }
                set { interfaceComp = value; }
            }

            /// <summary>
            /// Has no match in AnoHosp, so this class is the only holder of this path.
            /// </summary>
            public static string ConsolideePrecComp
            {
                get { return consolideePrecComp; }
                set { consolideePrecComp = value; }
            }

            /// <summary>
            /// The names do not match: AnoPmsiFile returns anoPmsi, built from Ressource.AnoPmsi.
            /// The three properties below map to AnoPmsiFmt4, AnoPmsiSrt and AnoPmsiSrt1 in the
            /// same way.
            /// </summary>
            public static string AnoPmsiFile
            {
                get { return anoPmsi; }
                set { anoPmsi = value; }
            }

            public static string AnoPmsiFormat4File
            {
                get { return anoPmsiFmt4; }
                set { anoPmsiFmt4 = value; }
            }

            /// <summary>
            /// Maps to Ressource.AnoPmsiSrt. Setting it leaves AnoPmsiSortedFirstFile, which comes
            /// from Ressource.AnoPmsiSrt1, unchanged.
            /// </summary>
            public static string AnoPmsiSortedFile
            {
                get { return anoPmsiSrt; }
                set { anoPmsiSrt = value; }
            }

            public static string AnoPmsiSortedFirstFile
            {
                get { return anoPmsiSrt1; }
                set { anoPmsiSrt1 = value; }
            }
        }

        /// <summary>
        /// Holds two paths under WksGenrsa. Each property is named after its field with the first
        /// letter in capitals.
        /// </summary>
        public class RecreatedFiles
        {
            private static string traInterfaceRecree = RepGenrsa.WksGenrsa + Ressource.TraInterfaceRecree;
            private static string traModifiesRecree = RepGenrsa.WksGenrsa + Ressource.TraModifiesRecree;

            public static string TraInterfaceRecree
            {
                get { return traInterfaceRecree; }
                set { traInterfaceRecree = value; }
            }

            public static string TraModifiesRecree
            {
                get { return traModifiesRecree; }
                set { traModifiesRecree = value; }
            }
        }

        /// <summary>
        /// Holds twelve paths, all under LogGenrsa. GenrsaNveaux, ChainageNveauxLog and
        /// ChainageNveauxErr use the same Ressource names as Rapport, but Rapport puts them under
        /// RapportGenrsa. They are the same file only if the two directory values are equal.
        /// </summary>
        public class Log
        {
            private static string rapportFinal = RepGenrsa.LogGenrsa + Ressource.RapportFinal;
            /// <summary>
            /// Shares its Ressource name with Rapport.GenrsaNveaux but not its directory, so an
            /// edit to this line does not carry over to Rapport.
            /// </summary>
            private static string genrsaNveaux = RepGenrsa.LogGenrsa + Ressource.GenrsaNveaux;
            private static string chainageNveauxLog = RepGenrsa.LogGenrsa + Ressource.ChainageNveauxLog;
            private static string chainageNveauxErr = RepGenrsa.LogGenrsa + Ressource.ChainageNveauxErr;
            private static string genrsaModifies = RepGenrsa.LogGenrsa + Ressource.GenrsaModifies;
            private static string chainageModifiesLog = RepGenrsa.LogGenrsa + Ressource.ChainageModifiesLog;
            private static string chainageModifiesErr = RepGenrsa.LogGenrsa + Ressource.ChainageModifiesErr;
            /// <summary>
            /// The LOF group runs from here through lOFNoAdminNveaux. Each of its fields maps to
            /// the Ressource member of the same name, with the first letter in capitals.
            /// </summary>
            private static string lOFRssModifies = RepGenrsa.LogGenrsa + Ressource.LOFRssModifies;
            private static string lOFRssNveaux = RepGenrsa.LogGenrsa + Ressource.LOFRssNveaux;
            private static string lOFRssSupprimes = RepGenrsa.LogGenrsa + Ressource.LOFRssSupprimes;
            private static string lOFNoAdminModifies = RepGenrsa.LogGenrsa + Ressource.LOFNoAdminModifies;
            private static string lOFNoAdminNveaux = RepGenrsa.LogGenrsa + Ressource.LOFNoAdminNveaux;

            /// <summary>
            /// Each property here returns its field of the same name. None of them is derived from
            /// another, so each can be set on its own.
            /// </summary>
            public static string RapportFinal
            {
                get { return rapportFinal; }
                set { rapportFinal = value; }
            }

            public static string GenrsaNveaux
            {
                get { return genrsaNveaux; }
                set { genrsaNveaux = value; }
            }

            public static string ChainageNveauxLog
            {
                get { return chainageNveauxLog; }
                set { chainageNveauxLog = value; }
            }

            public static string ChainageNveauxErr
            {
                get { return chainageNveauxErr; }
                set { chainageNveauxErr = value; }
            }

            public static string GenrsaModifies
            {
                get { return genrsaModifies; }
                set { genrsaModifies = value; }
            }

            public static string ChainageModifiesLog
            {
                get { return chainageModifiesLog; }
                set { chainageModifiesLog = value; }
            }

            public static string ChainageModifiesErr
            {
                get { return chainageModifiesErr; }
                set { chainageModifiesErr = value; }
            }

            public static string LOFRssModifies
            {
                get { return lOFRssModifies; }
                set { lOFRssModifies = value; }
            }

            public static string LOFRssNveaux
            {
                get { return lOFRssNveaux; }
                set { lOFRssNveaux = value; }
            }

            public static string LOFRssSupprimes
            {
                get { return lOFRssSupprimes; }
                set { lOFRssSupprimes = value; }
            }

            public static string LOFNoAdminModifies
            {
                get { return lOFNoAdminModifies; }
                set { lOFNoAdminModifies = value; }
            }

            public static string LOFNoAdminNveaux
            {
                get { return lOFNoAdminNveaux; }
                set { lOFNoAdminNveaux = value; }
            }
        }

        /// <summary>
        /// Holds three paths under RapportGenrsa. They reuse three Ressource names from Log, so a
        /// matching Log property and Rapport property point to the same file name in two
        /// directories.
        /// </summary>
        public class Rapport
        {
            /// <summary>
            /// Has the same Ressource name as Log.genrsaNveaux, with RapportGenrsa as the prefix in
            /// place of LogGenrsa.
            /// </summary>
            private static string genrsaNveaux = RepGenrsa.RapportGenrsa + Ressource.GenrsaNveaux;
            private static string chainageNveauxLog = RepGenrsa.RapportGenrsa + Ressource.ChainageNveauxLog;
            private static string chainageNveauxErr = RepGenrsa.RapportGenrsa + Ressource.ChainageNveauxErr;

            public static string GenrsaNveaux
            {
                get { return genrsaNveaux; }
                set { genrsaNveaux = value; }
            }

            public static string ChainageNveauxLog
            {
                get { return chainageNveauxLog; }
                set { chainageNveauxLog = value; }
            }

            public static string ChainageNveauxErr
            {
                get { return chainageNveauxErr; }
                set { chainageNveauxErr = value; }
            }
        }

        /// <summary>
        /// Holds two paths under RepTravailGenrsa. The nested property Log is separate from the
        /// sibling class FicGenrsa.Log. Outside this class, FicGenrsa.Log names the class, and
        /// FicGenrsa.Chainage.Log names this string.
        /// </summary>
        public class Chainage
        {
            private static string log = RepGenrsa.RepTravailGenrsa + Ressource.Log;
            private static string err = RepGenrsa.RepTravailGenrsa + Ressource.Err;

            /// <summary>
            /// Inside Chainage, the simple name Log refers to this property, not to the sibling
            /// class. Code here that needs the class must qualify it as FicGenrsa.Log.
            /// </summary>
            public static string Log
            {
                get { return log; }
                set { log = value; }
            }

            public static string Err
            {
                get { return err; }
                set { err = value; }
            }
        }

        /// <summary>
        /// Puts the format path under FmtGenrsa, keeps NomFicUMTxt as a bare name with no
        /// directory, and puts the other ten paths under WksTemp. Several property names differ
        /// from their fields and Ressource members, so look them up by property name.
        /// </summary>
        public class MedicalUnitFiles
        {
            private static string fmtUMTypUM = RepGenrsa.FmtGenrsa + Ressource.FmtUMTypUM;
            /// <summary>
            /// Has no directory prefix, so the value is the Ressource name alone. It is not derived
            /// from FicUMTxt, and setting either one leaves the other as it was.
            /// </summary>
            private static string nomFicUMTxt = Ressource.NomFicUMTxt;
            /// <summary>
            /// Built from Ressource.FicUMTxt rather than Ressource.NomFicUMTxt, so this full path
            /// need not end in the bare name above.
            /// </summary>
            private static string ficUMTxt = RepGenrsa.WksTemp + Ressource.FicUMTxt;
            private static string ficUMDef = RepGenrsa.WksTemp + Ressource.FicUMDef;
            private static string ficMnfUM = RepGenrsa.WksTemp + Ressource.FicMnfUM;
            private static string ficUMRes = RepGenrsa.WksTemp + Ressource.FicUMRes;
            private static string ficInfoUMFiltre = RepGenrsa.WksTemp + Ressource.FicInfoUMFiltre;
            private static string ficImportUM = RepGenrsa.WksTemp + Ressource.FicImportUM;
            private static string ficUMLog = RepGenrsa.WksTemp + Ressource.FicUMLog;
            private static string ficErrImportUM = RepGenrsa.WksTemp + Ressource.FicErrImportUM;
            private static string ficResultXml = RepGenrsa.WksTemp + Ressource.FicResultXml;
            private static string ficRecapXml = RepGenrsa.WksTemp + Ressource.FicRecapXml;

            /// <summary>
            /// Returns fmtUMTypUM, whose default comes from Ressource.FmtUMTypUM under FmtGenrsa,
            /// the same prefix as RssFiles.NoRssReportFormat.
            /// </summary>
            public static string MedicalUnitTypeFormat
            {
                get { return fmtUMTypUM; }
                set { fmtUMTypUM = value; }
            }

            public static string NomFicUMTxt
            {
                get { return nomFicUMTxt; }
                set { nomFicUMTxt = value; }
            }

            public static string FicUMTxt
            {
                get { return ficUMTxt; }
                set { ficUMTxt = value; }
            }

            /// <summary>
            /// Returns ficUMDef, built from Ressource.FicUMDef. The next property likewise returns
            /// ficMnfUM, built from Ressource.FicMnfUM.
            /// </summary>
            public static string MedicalUnitDefinitionFile
            {
                get { return ficUMDef; }
                set { ficUMDef = value; }
            }

            public static string MedicalUnitManifestFile
            {
                get { return ficMnfUM; }
                set { ficMnfUM = value; }
            }

            public static string FicUMRes
            {
                get { return ficUMRes; }
                set { ficUMRes = value; }
            }

            public static string FicInfoUMFiltre
            {
                get { return ficInfoUMFiltre; }
                set { ficInfoUMFiltre = value; }
            }

            public static string FicImportUM
            {
                get { return ficImportUM; }
                set { ficImportUM = value; }
            }

            public static string FicUMLog
            {
                get { return ficUMLog; }
                set { ficUMLog = value; }
            }

            public static string FicErrImportUM
            {
                get { return ficErrImportUM; }
                set { ficErrImportUM = value; }
            }

            /// <summary>
            /// The two XML paths, FicResultXml and FicRecapXml, are also under WksTemp, like the
            /// other paths in this class except the format and the bare name.
            /// </summary>
            public static string FicResultXml
            {
                get { return ficResultXml; }
                set { ficResultXml = value; }
            }

            public static string FicRecapXml
            {
                get { return ficRecapXml; }
                set { ficRecapXml = value; }
            }
        }
    }
}
