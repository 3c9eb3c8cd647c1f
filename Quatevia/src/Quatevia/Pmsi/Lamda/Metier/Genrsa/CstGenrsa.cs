/*
 * Gathers fixed text values as const strings in nested classes: folder names (Rep), application
 * file names and flags (App, with Tra and Extensions inside), RSS and RSA working file names,
 * per-kind archive, interface and previous-consolidated file names (FichComp), table names
 * (TablesGenrsa), and two version strings (EtapesAnonymisation). None of these classes holds state
 * or runs code. They are not static, so they can be instantiated, but an instance carries nothing.
 * C# copies const values into each assembly that uses them, so changing a value here requires
 * rebuilding every assembly that refers to it.
 */
namespace Quatevia.Pmsi.Lamda.Metier.Genrsa
{
    public class CstGenrsa
    {
        /// <summary>
        /// Rep holds folder names that are combined with file names from the classes below.
        /// </summary>
        public class Rep
        {
            #region Constantes
            /// <summary>
            /// Ends with an escaped backslash, so a file name can be appended directly: Rapport +
            /// "module_recap.xsl" gives rapports\module_recap.xsl. Rsa has no trailing separator,
            /// so one must be added before appending a file name to it.
            /// </summary>
            public const string Rapport = "rapports\\";
            public const string Rsa = "rsa";
            #endregion
        }

        /// <summary>
        /// App holds file names and flags, with Tra and Extensions nested inside it. They are
        /// reached as CstGenrsa.App.Tra and CstGenrsa.App.Extensions.
        /// </summary>
        public class App
        {
            #region Constantes
            public const string nomFicSspTriRsab = "ficTriRsab.ssp";
            public const string nomFicSspTriAnoHosp = "ficTriAnoHosp.ssp";
            /// <summary>
            /// Chainage and Export both hold the text "1" as strings, not as an integer or a bool.
            /// Any code using them therefore works with text.
            /// </summary>
            public const string Chainage = "1";
            public const string Export = "1";
            /// <summary>
            /// Log and error file names come in pairs. Rsa keeps its own pair, nomFicLogRsa and
            /// nomFicErrRsa.
            /// </summary>
            public const string nomFicLogEtape1 = "chainage.log.txt";
            public const string nomFicErrEtape1 = "chainage.err.txt";
            /// <summary>
            /// There is one file name for rejected interface lines for RSS and another for AnoHosp,
            /// so the two kinds of rejected lines go to separate files.
            /// </summary>
            public const string nomFicLignesErreurRssInterface = "LignesErrRssInterface.log.txt";
            public const string nomFicLignesErreurAnoHospInterface = "LignesErrAnoHospInterface.log.txt";
            public const string ficUMtxt = "fic_um.txt";
            public const string nomFicModuleRecap = "module_recap.xsl";
            public const string nomFicModuleGenrsa = "module_genrsa.xsl";
            public const string nomFicStyleGenrsa = "style_genrsa.css";
            public const string nomFicExport = "avap_rsa.zip";


            /// <summary>
            /// Tra holds the names of the three recreated files (interface, new and modified), each
            /// ending in "Recree.txt".
            /// </summary>
            public class Tra
            {
                public const string fichierTraInterfaceRecree = "traInterfaceRecree.txt";
                public const string fichierTraNewRecree = "traNewRecree.txt";
                public const string fichierTraModifRecree = "traModifRecree.txt";
            }

            /// <summary>
            /// The value starts with a dot, so it is appended to a base file name rather than used
            /// alone. The whole suffix is fixed text.
            /// </summary>
            public class Extensions
            {
                public const string fichierTraArchive = ".2015.12.tra.txt";
            }
            #endregion
        }

        /// <summary>
        /// Rss holds the working file names for RSS processing.
        /// </summary>
        public class Rss
        {
            #region Constantes
            public const string fichierRSSNveaux = "rss_nveaux.txt";
            public const string fichierRSSModifies = "rss_modifies.txt";
            /// <summary>
            /// formatNoRSSFicRSS and nomFicNoRssFicRss share the base name noRssFicRss and differ
            /// only in extension, .fmt against .txt.
            /// </summary>
            public const string formatNoRSSFicRSS = "noRssFicRss.fmt";
            public const string nomFicNoRssFicRss = "noRssFicRss.txt";
            public const string nomFicNoRssNoLigne = "noRssNoLigne.txt";
            public const string nomFicNoAdminSejNoLigne = "noAdminSejNoLigne.txt";
            /// <summary>
            /// The error file name is the base name with "Erreurs" inserted before ".txt":
            /// ficRssEpure.txt becomes ficRssEpureErreurs.txt.
            /// </summary>
            public const string nomFicRssEpure = "ficRssEpure.txt";
            public const string nomFicRssEpureErreurs = "ficRssEpureErreurs.txt";
            #endregion            
        }

        /// <summary>
        /// Rsa holds RSA file names. The three comparison files follow the pattern
        /// &lt;variant&gt;Comp.rsa.txt.
        /// </summary>
        public class Rsa
        {
            #region Constantes
            public const string nomFicRsaArchiveComp = "archiveComp.rsa.txt";
            public const string nomFicRsaInterfaceComp = "interfaceComp.rsa.txt";
            public const string nomFicRsaConsolideePrecComp = "ConsolideePrecComp.rsa.txt";
            public const string nomFicRsaNew = "rsaNew.rsa.txt";
            /// <summary>
            /// nomFicRsabTrie is nomFicRsab with ".srt" appended, so rsab.$$$ becomes rsab.$$$.srt.
            /// If one changes, the other must change in step. The '$' characters are ordinary
            /// characters in a C# string literal.
            /// </summary>
            public const string nomFicRsab = "rsab.$$$";
            public const string nomFicRsabTrie = "rsab.$$$.srt";
            public const string nomFicLogRsa = "rsa.log.txt";
            public const string nomFicErrRsa = "rsa.err.txt";
            #endregion            
        }

        /// <summary>
        /// FichComp holds file names for ten kinds, each in three variants (archiveComp,
        /// interfaceComp and consolideePrecComp), named &lt;variant&gt;.&lt;kind&gt;.txt. No
        /// consolidated file name is listed here, although TablesGenrsa.FichComp has a Consolidee
        /// table for each kind.
        /// </summary>
        public class FichComp
        {
            #region Constantes
            public const string nomFicMedArchiveComp = "archiveComp.med.txt";
            public const string nomFicDmiArchiveComp = "archiveComp.dmi.txt";
            /// <summary>
            /// The kind segment is "porg" in these file names but "PO" in the matching
            /// TablesGenrsa.FichComp table names.
            /// </summary>
            public const string nomFicPorgArchiveComp = "archiveComp.porg.txt";
            public const string nomFicPIEArchiveComp = "archiveComp.pie.txt";
            public const string nomFicDiapArchiveComp = "archiveComp.diap.txt";
            public const string nomFicMedAtuArchiveComp = "archiveComp.medatu.txt";
            public const string nomFicMedThromboArchiveComp = "archiveComp.medthrombo.txt";
            public const string nomFicProthesePIPArchiveComp = "archiveComp.prothesePIP.txt";
            public const string nomFicOrpArchiveComp = "archiveComp.orp.txt";
            public const string nomFicEnqArchiveComp = "archiveComp.enq.txt";

            /// <summary>
            /// The interface group lists the same ten kinds, in the same order, as the archive
            /// group above.
            /// </summary>
            public const string nomFicMedInterfaceComp = "interfaceComp.med.txt";
            public const string nomFicDmiInterfaceComp = "interfaceComp.dmi.txt";
            public const string nomFicPorgInterfaceComp = "interfaceComp.porg.txt";
            public const string nomFicPIEInterfaceComp = "interfaceComp.pie.txt";
            public const string nomFicDiapInterfaceComp = "interfaceComp.diap.txt";
            public const string nomFicMedAtuInterfaceComp = "interfaceComp.medatu.txt";
            public const string nomFicMedThromboInterfaceComp = "interfaceComp.medthrombo.txt";
            public const string nomFicProthesePIPInterfaceComp = "interfaceComp.prothesePIP.txt";
            public const string nomFicOrpInterfaceComp = "interfaceComp.orp.txt";
            public const string nomFicEnqInterfaceComp = "interfaceComp.enq.txt";
            
            /// <summary>
            /// The previous-consolidated group again lists the ten kinds in the same order,
            /// completing three file names per kind.
            /// </summary>
            public const string nomFicMedConsolideePrecComp = "consolideePrecComp.med.txt";
            public const string nomFicDmiConsolideePrecComp = "consolideePrecComp.dmi.txt";
            public const string nomFicPorgConsolideePrecComp = "consolideePrecComp.porg.txt";
            public const string nomFicPIEConsolideePrecComp = "consolideePrecComp.pie.txt";
            public const string nomFicDiapConsolideePrecComp = "consolideePrecComp.diap.txt";
            public const string nomFicMedAtuConsolideePrecComp = "consolideePrecComp.medatu.txt";
            public const string nomFicMedThromboConsolideePrecComp = "consolideePrecComp.medthrombo.txt";
            public const string nomFicProthesePIPConsolideePrecComp = "consolideePrecComp.prothesePIP.txt";
            public const string nomFicOrpConsolideePrecComp = "consolideePrecComp.orp.txt";
            public const string nomFicEnqConsolideePrecComp = "consolideePrecComp.enq.txt";
            #endregion            
        }

        /// <summary>
        /// TablesGenrsa holds table names. Each value equals its constant's name, except in Ano,
        /// where "Ano" is added in front.
        /// </summary>
        public class TablesGenrsa
        {
            /// <summary>
            /// Tra, Sta, Leg and Rss each come in four variants: Interface, Archive, ConsolideePrec
            /// and Consolidee. The Rsa comparison names follow the same pattern and add a fifth,
            /// RsaModifiesComp.
            /// </summary>
            public class Rss
            {
                public const string TraInterface = "TraInterface";
                public const string TraArchive = "TraArchive";
                public const string TraConsolideePrec = "TraConsolideePrec";
                public const string TraConsolidee = "TraConsolidee";

                public const string StaInterface = "StaInterface";
                public const string StaArchive = "StaArchive";
                public const string StaConsolideePrec = "StaConsolideePrec";
                public const string StaConsolidee = "StaConsolidee";

                public const string LegInterface = "LegInterface";
                public const string LegArchive = "LegArchive";
                public const string LegConsolideePrec = "LegConsolideePrec";
                public const string LegConsolidee = "LegConsolidee";

                public const string RssInterface = "RssInterface";
                public const string RssArchive = "RssArchive";
                public const string RssConsolideePrec = "RssConsolideePrec";
                public const string RssConsolidee = "RssConsolidee";

                /// <summary>
                /// The value matches the base name of Rss.nomFicNoRssNoLigne without its ".txt".
                /// </summary>
                public const string NoRssNoLigne = "NoRssNoLigne";

                public const string RsaArchiveComp = "RsaArchiveComp";
                public const string RsaInterfaceComp = "RsaInterfaceComp";
                public const string RsaConsolideePrecComp = "RsaConsolideePrecComp";
                public const string RsaConsolideeComp = "RsaConsolideeComp";
                /// <summary>
                /// No Rsa file name in this class matches RsaModifiesComp.
                /// </summary>
                public const string RsaModifiesComp = "RsaModifiesComp";
            }

            /// <summary>
            /// Each value is "Ano" plus the constant's name, so ArchiveComp gives "AnoArchiveComp".
            /// This keeps the Ano names distinct from the Rsa and FichComp table names that end in
            /// the same suffixes.
            /// </summary>
            public class Ano
            {
                #region Constantes
                public const string ArchiveComp = "AnoArchiveComp";
                public const string InterfaceComp = "AnoInterfaceComp";
                public const string ConsolideePrecComp = "AnoConsolideePrecComp";
                public const string ConsolideeComp = "AnoConsolideeComp";                
                #endregion
            }

            /// <summary>
            /// There are ten kinds, each with four variants, with the kind as the prefix. For
            /// example, Med with ArchiveComp gives "MedArchiveComp", while the file for the same
            /// data is FichComp.nomFicMedArchiveComp = "archiveComp.med.txt".
            /// </summary>
            public class FichComp
            {
                #region Constantes
                public const string MedArchiveComp = "MedArchiveComp";
                public const string MedInterfaceComp = "MedInterfaceComp";
                public const string MedConsolideePrecComp = "MedConsolideePrecComp";
                public const string MedConsolideeComp = "MedConsolideeComp";

                public const string DmiArchiveComp = "DmiArchiveComp";
                public const string DmiInterfaceComp = "DmiInterfaceComp";
                public const string DmiConsolideePrecComp = "DmiConsolideePrecComp";
                public const string DmiConsolideeComp = "DmiConsolideeComp";

                public const string POArchiveComp = "POArchiveComp";
                public const string POInterfaceComp = "POInterfaceComp";
                public const string POConsolideePrecComp = "POConsolideePrecComp";
                public const string POConsolideeComp = "POConsolideeComp";

                public const string PIEArchiveComp = "PIEArchiveComp";
                public const string PIEInterfaceComp = "PIEInterfaceComp";
                public const string PIEConsolideePrecComp = "PIEConsolideePrecComp";
                public const string PIEConsolideeComp = "PIEConsolideeComp";

                public const string DiapArchiveComp = "DiapArchiveComp";
                public const string DiapInterfaceComp = "DiapInterfaceComp";
                public const string DiapConsolideePrecComp = "DiapConsolideePrecComp";
                public const string DiapConsolideeComp = "DiapConsolideeComp";

                public const string MedAtuArchiveComp = "MedAtuArchiveComp";
                public const string MedAtuInterfaceComp = "MedAtuInterfaceComp";
                public const string MedAtuConsolideePrecComp = "MedAtuConsolideePrecComp";
                public const string MedAtuConsolideeComp = "MedAtuConsolideeComp";

                public const string MedThromboArchiveComp = "MedThromboArchiveComp";
                public const string MedThromboInterfaceComp = "MedThromboInterfaceComp";
                public const string MedThromboConsolideePrecComp = "MedThromboConsolideePrecComp";
                public const string MedThromboConsolideeComp = "MedThromboConsolideeComp";

                public const string ProthesePIPArchiveComp = "ProthesePIPArchiveComp";
                public const string ProthesePIPInterfaceComp = "ProthesePIPInterfaceComp";
                public const string ProthesePIPConsolideePrecComp = "ProthesePIPConsolideePrecComp";
                public const string ProthesePIPConsolideeComp = "ProthesePIPConsolideeComp";

                public const string OrpArchiveComp = "OrpArchiveComp";
                public const string OrpInterfaceComp = "OrpInterfaceComp";
                public const string OrpConsolideePrecComp = "OrpConsolideePrecComp";
                public const string OrpConsolideeComp = "OrpConsolideeComp";

                public const string EnqArchiveComp = "EnqArchiveComp";
                public const string EnqInterfaceComp = "EnqInterfaceComp";
                public const string EnqConsolideePrecComp = "EnqConsolideePrecComp";
                /// <summary>
                /// The Enq group closes the ten kinds. A kind added to CstGenrsa.FichComp needs its
                /// four table names here as well.
                /// </summary>
                public const string EnqConsolideeComp = "EnqConsolideeComp";
                #endregion            
            }
        }        

        /// <summary>
        /// The versions are strings, so any ordering done on them is textual. Compared as text,
        /// "2.10" sorts before "2.3".
        /// </summary>
        public class EtapesAnonymisation
        {
            #region Constantes
            public const string VersionEtape1 = "2.3";
            /// <summary>
            /// Each step's version is set separately, so changing VersionEtape1 leaves
            /// VersionEtape2 as it is.
            /// </summary>
            public const string VersionEtape2 = "2.2";
            #endregion
        }
    }
}
