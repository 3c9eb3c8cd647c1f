/*
 * Gathers the file names that the GENRSA work reads and writes, as string constants grouped by
 * family: RSS, RSA, AnoHosp, the complementary files, the medical units, the rebuilt TRA files,
 * and the logs and reports. Some values are literals and the others copy a CstGenrsa constant, so
 * renaming one of those changes the file name here too. Being const fields, they are inlined where
 * used, so a change takes effect only once the code is rebuilt.
 */
namespace Quatevia.Pmsi.Lamda.Metier.Genrsa
{
    /// <summary>
    /// Noms des fichiers de travail du traitement GENRSA, lus par FicGenrsa qui les place dans les
    /// répertoires de RepGenrsa. Les noms déjà fixés par CstGenrsa (et par l'ancien jeu de
    /// constantes Constants.cs) sont repris tels quels.
    /// </summary>
    internal class Ressource
    {
        #region Fichier RSS

        /// <summary>
        /// These four take their values from CstGenrsa.Rss; only the two names below are literals.
        /// </summary>
        public const string FmtNoRssFicRss = CstGenrsa.Rss.formatNoRSSFicRSS;
        public const string FicNoRssNoLigne = CstGenrsa.Rss.nomFicNoRssNoLigne;
        public const string FicNoAdminSejNoLigne = CstGenrsa.Rss.nomFicNoAdminSejNoLigne;
        public const string FicRssEpure = CstGenrsa.Rss.nomFicRssEpure;
        /// <summary>
        /// Name of the anonymisation settings file, fixed here rather than in CstGenrsa.
        /// </summary>
        public const string FicIniAnonymisation = "wgenrsa.ini";
        public const string RssSupprimes = "rss_supprimes.txt";

        #endregion

        #region Fichier RSA

        /// <summary>
        /// The Comp names come from three sources: archive, interface and previous consolidated.
        /// SchemaBase uses the same three-way split in RsaArchiveComp, RsaInterfaceComp and
        /// RsaConsolideePrecComp.
        /// </summary>
        public const string FicRsaArchiveComp = CstGenrsa.Rsa.nomFicRsaArchiveComp;
        public const string FicRsaInterfaceComp = CstGenrsa.Rsa.nomFicRsaInterfaceComp;
        public const string FicRsaConsolideePrecComp = CstGenrsa.Rsa.nomFicRsaConsolideePrecComp;
        public const string FicRsaNew = CstGenrsa.Rsa.nomFicRsaNew;
        public const string FicRsab = CstGenrsa.Rsa.nomFicRsab;
        public const string FicRsabTrie = CstGenrsa.Rsa.nomFicRsabTrie;
        public const string FicLogRsa = CstGenrsa.Rsa.nomFicLogRsa;
        public const string FicErrRsa = CstGenrsa.Rsa.nomFicErrRsa;
        /// <summary>
        /// The RSAB sort specification comes from CstGenrsa.App, unlike the rest of this region,
        /// which comes from CstGenrsa.Rsa.
        /// </summary>
        public const string FicSspTriRsab = CstGenrsa.App.nomFicSspTriRsab;

        #endregion

        #region Fichier AnoHosp

        /// <summary>
        /// Only this sort specification is shared with CstGenrsa; every other AnoHosp name is a
        /// literal.
        /// </summary>
        public const string FicSspTriAnoHosp = CstGenrsa.App.nomFicSspTriAnoHosp;
        public const string AnoHospLogTri = "anoHospTriLog.txt";
        public const string Archive = "archive.ano.txt";
        public const string ArchiveComp = "archiveComp.ano.txt";
        public const string InterfaceComp = "InterfaceComp.ano.txt";
        public const string ConsolideePrecComp = "consolideePrecComp.ano.txt";
        public const string ModifiesComp = "modifiesComp.anoHosp.txt";
        public const string FiltreTrie = "anohosp1.flt.srt";
        public const string Trie = "anohosp1.srt";
        /// <summary>
        /// The two names after AnoPmsiFmt4 append .srt and .srt1 to this name, so a change here
        /// must also be made in both of them; the $$$ characters are part of the name.
        /// </summary>
        public const string AnoPmsi = "ano-pmsi.$$$";
        public const string AnoPmsiFmt4 = "ano.fmt4";
        public const string AnoPmsiSrt = "ano-pmsi.$$$.srt";
        public const string AnoPmsiSrt1 = "ano-pmsi.$$$.srt1";

        #endregion

        #region Fichiers complémentaires

        /// <summary>
        /// This archive block has ten kinds of complementary file, in this order: Med, Dmi, Porg,
        /// PIE, Diap, MedAtu, MedThrombo, ProthesePIP, Orp and Enq. The interface and previous
        /// consolidated blocks below repeat the same kinds in the same order.
        /// </summary>
        public const string FicMedArchiveComp = CstGenrsa.FichComp.nomFicMedArchiveComp;
        public const string FicDmiArchiveComp = CstGenrsa.FichComp.nomFicDmiArchiveComp;
        public const string FicPorgArchiveComp = CstGenrsa.FichComp.nomFicPorgArchiveComp;
        public const string FicPIEArchiveComp = CstGenrsa.FichComp.nomFicPIEArchiveComp;
        public const string FicDiapArchiveComp = CstGenrsa.FichComp.nomFicDiapArchiveComp;
        public const string FicMedAtuArchiveComp = CstGenrsa.FichComp.nomFicMedAtuArchiveComp;
        public const string FicMedThromboArchiveComp = CstGenrsa.FichComp.nomFicMedThromboArchiveComp;
        public const string FicProthesePIPArchiveComp = CstGenrsa.FichComp.nomFicProthesePIPArchiveComp;
        public const string FicOrpArchiveComp = CstGenrsa.FichComp.nomFicOrpArchiveComp;
        public const string FicEnqArchiveComp = CstGenrsa.FichComp.nomFicEnqArchiveComp;

        /// <summary>
        /// Interface versions, with the same ten kinds in the same order as the archive block.
        /// </summary>
        public const string FicMedInterfaceComp = CstGenrsa.FichComp.nomFicMedInterfaceComp;
        public const string FicDmiInterfaceComp = CstGenrsa.FichComp.nomFicDmiInterfaceComp;
        public const string FicPorgInterfaceComp = CstGenrsa.FichComp.nomFicPorgInterfaceComp;
        public const string FicPIEInterfaceComp = CstGenrsa.FichComp.nomFicPIEInterfaceComp;
        public const string FicDiapInterfaceComp = CstGenrsa.FichComp.nomFicDiapInterfaceComp;
        public const string FicMedAtuInterfaceComp = CstGenrsa.FichComp.nomFicMedAtuInterfaceComp;
        public const string FicMedThromboInterfaceComp = CstGenrsa.FichComp.nomFicMedThromboInterfaceComp;
        public const string FicProthesePIPInterfaceComp = CstGenrsa.FichComp.nomFicProthesePIPInterfaceComp;
        public const string FicOrpInterfaceComp = CstGenrsa.FichComp.nomFicOrpInterfaceComp;
        public const string FicEnqInterfaceComp = CstGenrsa.FichComp.nomFicEnqInterfaceComp;

        /// <summary>
        /// Previous consolidated versions, again the same ten kinds in the same order.
        /// </summary>
        public const string FicMedConsolideePrecComp = CstGenrsa.FichComp.nomFicMedConsolideePrecComp;
        public const string FicDmiConsolideePrecComp = CstGenrsa.FichComp.nomFicDmiConsolideePrecComp;
        public const string FicPorgConsolideePrecComp = CstGenrsa.FichComp.nomFicPorgConsolideePrecComp;
        public const string FicPIEConsolideePrecComp = CstGenrsa.FichComp.nomFicPIEConsolideePrecComp;
        public const string FicDiapConsolideePrecComp = CstGenrsa.FichComp.nomFicDiapConsolideePrecComp;
        public const string FicMedAtuConsolideePrecComp = CstGenrsa.FichComp.nomFicMedAtuConsolideePrecComp;
        public const string FicMedThromboConsolideePrecComp = CstGenrsa.FichComp.nomFicMedThromboConsolideePrecComp;
        public const string FicProthesePIPConsolideePrecComp = CstGenrsa.FichComp.nomFicProthesePIPConsolideePrecComp;
        public const string FicOrpConsolideePrecComp = CstGenrsa.FichComp.nomFicOrpConsolideePrecComp;
        public const string FicEnqConsolideePrecComp = CstGenrsa.FichComp.nomFicEnqConsolideePrecComp;

        #endregion

        #region Fichiers des UM

        /// <summary>
        /// Apart from the text file taken from CstGenrsa.App, the medical unit names are literals,
        /// and most of them share the fic_um stem with a different extension or suffix.
        /// </summary>
        public const string FmtUMTypUM = "umTypUm.fmt";
        /// <summary>
        /// NomFicUMTxt and FicUMTxt hold the same value, CstGenrsa.App.ficUMtxt, so both names give
        /// the same file.
        /// </summary>
        public const string NomFicUMTxt = CstGenrsa.App.ficUMtxt;
        public const string FicUMTxt = CstGenrsa.App.ficUMtxt;
        public const string FicUMDef = "fic_um.def";
        public const string FicMnfUM = "fic_um.mnf";
        public const string FicUMRes = "fic_um.res";
        public const string FicUMLog = "fic_um.log.txt";
        public const string FicImportUM = "fic_um_import.txt";
        public const string FicErrImportUM = "fic_um_import.err.txt";
        public const string FicInfoUMFiltre = "fic_um_filtre.txt";
        public const string FicRecapXml = "recap.xml";
        public const string FicResultXml = "result.xml";

        #endregion

        #region Fichiers TRA recréés

        /// <summary>
        /// Both rebuilt TRA names come from CstGenrsa.App.Tra, where the constant for the modified
        /// file is named fichierTraModifRecree.
        /// </summary>
        public const string TraInterfaceRecree = CstGenrsa.App.Tra.fichierTraInterfaceRecree;
        public const string TraModifiesRecree = CstGenrsa.App.Tra.fichierTraModifRecree;

        #endregion

        #region Journaux et rapports

        /// <summary>
        /// These names mark their batch with a prefix: Nouv for new records, Modif for modified
        /// ones and Suppr for deleted ones. Log files end in .log.txt and error files end in
        /// .err.txt.
        /// </summary>
        public const string RapportFinal = "RapportFinal.log.txt";
        public const string GenrsaNveaux = "NouvGenrsa.log.txt";
        public const string ChainageNveauxLog = "NouvLogChainage.log.txt";
        public const string ChainageNveauxErr = "NouvErrChainage.err.txt";
        public const string GenrsaModifies = "ModifGenrsa.log.txt";
        public const string ChainageModifiesLog = "ModifLogChainage.log.txt";
        public const string ChainageModifiesErr = "ModifErrChainage.err.txt";
        /// <summary>
        /// RSS lists exist for three batches (Modif, Nouv, Suppr), while NoAdmin lists exist for
        /// only two (Modif, Nouv).
        /// </summary>
        public const string LOFRssModifies = "ModifListeRss.txt";
        public const string LOFRssNveaux = "NouvListeRss.txt";
        public const string LOFRssSupprimes = "SupprListeRss.txt";
        public const string LOFNoAdminModifies = "ModifListeNoAdmin.txt";
        public const string LOFNoAdminNveaux = "NouvListeNoAdmin.txt";
        /// <summary>
        /// Log and Err reuse CstGenrsa.App.nomFicLogEtape1 and nomFicErrEtape1 instead of having
        /// names of their own.
        /// </summary>
        public const string Log = CstGenrsa.App.nomFicLogEtape1;
        public const string Err = CstGenrsa.App.nomFicErrEtape1;

        #endregion
    }
}
