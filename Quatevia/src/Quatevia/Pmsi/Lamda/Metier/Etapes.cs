/*
 * Defines the numeric step codes for three processing chains as enums nested in Etapes:
 * ActesFicComplet, Genrsa and Preface. Callers turn a member into an int before reporting it to
 * Suivi, as EtapeTraitement does with Etapes.Preface, so the integer value is what gets recorded.
 * In Genrsa and Preface, a sub-step's code is its parent step's number times 100 plus a rank. For
 * example, Preface.Traitement = 9 has sub-steps 901 to 931. Codes are unique only within one enum:
 * 801 is both Genrsa.TablesExportAfterRSSModifies and Preface.PreTraitementRSFArchiveOriginal.
 */
namespace Quatevia.Pmsi.Lamda.Metier
{
    /// <summary>
    /// Has no members of its own and only groups the enums, so they are written as Etapes.Genrsa,
    /// Etapes.Preface and so on.
    /// </summary>
    internal class Etapes
    {
        /// <summary>
        /// Values 1 to 3 match the first codes of Genrsa, but GenerationFichiers is 50 rather than
        /// following on from Traitement = 4.
        /// </summary>
        public enum ActesFicComplet
        {
            InitialisationMoteur = 1,
            GestionSignature = 2,
            PreTraitement = 3,
            Traitement = 4,
            GenerationFichiers = 50
        }

        /// <summary>
        /// Top-level steps run from 0 to 14. Dividing a sub-step code by 100 gives its parent step,
        /// e.g. 1107 / 100 = 11, GenerationFichiersExport.
        /// </summary>
        public enum Genrsa
        {
            /// <summary>
            /// Only Genrsa has a step 0; the other two enums start at 1 or 6.
            /// </summary>
            GestionFichiersEntree = 0,
            InitialisationMoteur = 1,
            GestionSignature = 2,
            /// <summary>
            /// Steps 4 and 5 are followed by sub-steps numbered step × 100 + n, so 601–628 belong
            /// to step 6 and 701–717 to step 7.
            /// </summary>
            PreTraitement = 3,
            TraitementAnonymisation = 4,
            RechercheDifferenceGenerationFichiers = 5,
            /// <summary>
            /// Sub-steps 601–618 come in triples (Archive, Interface, ConsolideePrec) for Tra, Sta,
            /// Rsa, Ano, Leg and Rss, in that order. Codes 619–628 have one code per complementary
            /// file type.
            /// </summary>
            RechercheDifferenceImportFichiers = 6,
            RechercheDifferenceImportFichiersTraArchive = 601,
            RechercheDifferenceImportFichiersTraInterface = 602,
            RechercheDifferenceImportFichiersTraConsolideePrec = 603,
            RechercheDifferenceImportFichiersStaArchive = 604,
            RechercheDifferenceImportFichiersStaInterface = 605,
            RechercheDifferenceImportFichiersStaConsolideePrec = 606,
            RechercheDifferenceImportFichiersRsaArchive = 607,
            RechercheDifferenceImportFichiersRsaInterface = 608,
            RechercheDifferenceImportFichiersRsaConsolideePrec = 609,
            RechercheDifferenceImportFichiersAnoArchive = 610,
            RechercheDifferenceImportFichiersAnoInterface = 611,
            RechercheDifferenceImportFichiersAnoConsolideePrec = 612,
            RechercheDifferenceImportFichiersLegArchive = 613,
            RechercheDifferenceImportFichiersLegInterface = 614,
            RechercheDifferenceImportFichiersLegConsolideePrec = 615,
            RechercheDifferenceImportFichiersRssArchive = 616,
            RechercheDifferenceImportFichiersRssInterface = 617,
            RechercheDifferenceImportFichiersRssConsolideePrec = 618,
            RechercheDifferenceImportFichiersMed = 619,
            RechercheDifferenceImportFichiersDmi = 620,
            RechercheDifferenceImportFichiersPo = 621,
            RechercheDifferenceImportFichiersPie = 622,
            RechercheDifferenceImportFichiersDiap = 623,
            RechercheDifferenceImportFichiersMedAtu = 624,
            RechercheDifferenceImportFichiersMedThrombo = 625,
            RechercheDifferenceImportFichiersProthesePIP = 626,
            RechercheDifferenceImportFichiersOrp = 627,
            RechercheDifferenceImportFichiersEnq = 628,
            /// <summary>
            /// Codes are declared by step, not sorted by value: sub-steps 601–628 come before step
            /// 7, and each top-level step is followed by its own sub-steps.
            /// </summary>
            TablesIntermediaires = 7,
            TablesInterArchiveNoRssNoIdxComp = 701,
            TablesInterInterfaceNoRssNoIdxComp = 702,
            TablesInterRssNouveaux = 703,
            TablesInterRssModifies = 704,
            TablesInterAnoModifies = 705,
            TablesInterRssAnoModifies = 706,
            TablesInterRssSupprimes = 707,
            /// <summary>
            /// Codes 708–717 have one code per complementary file type, in the same order as
            /// 619–628 under step 6: MED, DMI, PO, PEI, DIAP, MEDATU, MEDThrombo, ProthesePIP, ORP,
            /// Enq.
            /// </summary>
            TablesInterFichCompMED = 708,
            TablesInterFichCompDMI = 709,
            TablesInterFichCompPO = 710,
            TablesInterFichCompPEI = 711,
            TablesInterFichCompDIAP = 712,
            TablesInterFichCompMEDATU = 713,
            TablesInterFichCompMEDThrombo = 714,
            TablesInterFichCompProthesePIP = 715,
            TablesInterFichCompORP = 716,
            TablesInterFichCompEnq = 717,
            /// <summary>
            /// Not steps: these two names are the RSS file and anonymised file tables that
            /// CreerTablesIntermediaires compares.
            /// </summary>
            TablesInterRssFichier = 718,
            TablesInterAnoFichier = 719,
            TablesExport = 8,
            /// <summary>
            /// Codes 801–833 are sub-steps of TablesExport. The values are not in declaration order
            /// by file type: Finalisation (818) sits between the DIAP and MEDAtu codes.
            /// </summary>
            TablesExportAfterRSSModifies = 801,
            TablesExportAfterRSSNouveaux = 802,
            /// <summary>
            /// From 803 on, each complementary file type gets a Nouveaux, Modifies, Supprimes
            /// triple. RSS (801–802) has no Supprimes code here; its deletions are coded under
            /// TablesExportBefore (902) and TableExportLamdaModif (1002).
            /// </summary>
            TablesExportAfterMEDNouveaux = 803,
            TablesExportAfterMEDModifies = 804,
            TablesExportAfterMEDSupprimes = 805,
            TablesExportAfterDMINouveaux = 806,
            TablesExportAfterDMIModifies = 807,
            TablesExportAfterDMISupprimes = 808,
            TablesExportAfterPONouveaux = 809,
            TablesExportAfterPOModifies = 810,
            TablesExportAfterPOSupprimes = 811,
            TablesExportAfterPIENouveaux = 812,
            TablesExportAfterPIEModifies = 813,
            TablesExportAfterPIESupprimes = 814,
            TablesExportAfterDIAPNouveaux = 815,
            TablesExportAfterDIAPModifies = 816,
            TablesExportAfterDIAPSupprimes = 817,
            TablesExportAfterFinalisation = 818,
            TablesExportAfterMEDAtuNouveaux = 819,
            TablesExportAfterMEDAtuModifies = 820,
            TablesExportAfterMEDAtuSupprimes = 821,
            TablesExportAfterMEDThromboNouveaux = 822,
            TablesExportAfterMEDThromboModifies = 823,
            TablesExportAfterMEDThromboSupprimes = 824,
            TablesExportAfterProthesePIPNouveaux = 825,
            TablesExportAfterProthesePIPModifies = 826,
            TablesExportAfterProthesePIPSupprimes = 827,
            TablesExportAfterORPNouveaux = 828,
            TablesExportAfterORPModifies = 829,
            TablesExportAfterORPSupprimes = 830,
            TablesExportAfterEnqNouveaux = 831,
            TablesExportAfterEnqModifies = 832,
            TablesExportAfterEnqSupprimes = 833,
            /// <summary>
            /// Step 9 has only two sub-steps, both for RSS: 901 Modifies and 902 Supprimes.
            /// </summary>
            TablesExportBefore = 9,
            TablesExportBeforeRSSModifies = 901,
            TablesExportBeforeRSSSupprimes = 902,
            /// <summary>
            /// Sub-steps 1001–1005 follow the TablesInter change kinds: RSS new, deleted and
            /// modified, ANO modified, and RSS+ANO modified. They are followed by FichComp (1006)
            /// and the two Tarif codes 1007–1008.
            /// </summary>
            TableExportLamdaModif = 10,
            TableExportLamdaModifRSSNouveaux = 1001,
            TableExportLamdaModifRSSSupprimes = 1002,
            TableExportLamdaModifRSSModifies = 1003,
            TableExportLamdaModifAnoModifies = 1004,
            TableExportLamdaModifRssAnoModifies = 1005,
            TableExportLamdaModifFichComp = 1006,
            TableExportLamdaModifRSSTarifModifies = 1007,
            TableExportLamdaModifRssTarifAnoModifies = 1008,
            /// <summary>
            /// Sub-steps 1101–1116 are the "After" exports, 1117–1132 repeat the same file list as
            /// "Before" exports in the same order, and 1133 follows them.
            /// </summary>
            GenerationFichiersExport = 11,
            GenerationFichiersExportRSAAfter = 1101,
            GenerationFichiersExportANOAfter = 1102,
            GenerationFichiersExportUMAfter = 1103,
            GenerationFichiersExportSTAAfter = 1104,
            GenerationFichiersExportLEGAfter = 1105,
            GenerationFichiersExportRSAIndexAfter = 1106,
            GenerationFichiersExportMEDAfter = 1107,
            GenerationFichiersExportDMIAfter = 1108,
            GenerationFichiersExportPOAfter = 1109,
            GenerationFichiersExportPIEAfter = 1110,
            GenerationFichiersExportDIAPAfter = 1111,
            GenerationFichiersExportMEDAtuAfter = 1112,
            GenerationFichiersExportMEDThromboAfter = 1113,
            GenerationFichiersExportProthesePIPAfter = 1114,
            GenerationFichiersExportORPAfter = 1115,
            GenerationFichiersExportEnqAfter = 1116,
            GenerationFichiersExportRSABefore = 1117,
            GenerationFichiersExportANOBefore = 1118,
            GenerationFichiersExportUMBefore = 1119,
            GenerationFichiersExportSTABefore = 1120,
            GenerationFichiersExportLEGBefore = 1121,
            GenerationFichiersExportRSAIndexBefore = 1122,
            GenerationFichiersExportMEDBefore = 1123,
            GenerationFichiersExportDMIBefore = 1124,
            GenerationFichiersExportPOBefore = 1125,
            GenerationFichiersExportPIEBefore = 1126,
            GenerationFichiersExportDIAPBefore = 1127,
            GenerationFichiersExportMEDAtuBefore = 1128,
            GenerationFichiersExportMEDThromboBefore = 1129,
            GenerationFichiersExportProthesePIPBefore = 1130,
            GenerationFichiersExportORPBefore = 1131,
            GenerationFichiersExportEnqBefore = 1132,
            GenerationFichiersExportLamdaModif = 1133,
            /// <summary>
            /// Steps 12 to 14 have no sub-steps in this enum.
            /// </summary>
            GenerationFichiersRapport = 12,
            SauvegardeExport = 13,
            GenerationExport = 14
        }

        /// <summary>
        /// Preface codes start at 6, so they clash with Genrsa's top-level 6–10. For example, 9 is
        /// both Preface.Traitement and Genrsa.TablesExportBefore.
        /// </summary>
        public enum Preface
        {
            InitialisationMoteur = 6,
            GestionSignature = 7,
            PreTraitement = 8,
            PreTraitementRSFArchiveOriginal = 801,
            PreTraitementFicActesComplet = 802,
            PreTraitementFacturesNouvelles = 803,
            PreTraitementFacturesModifiees = 804,
            Traitement = 9,
            /// <summary>
            /// EtapeTraitement.Traitement reports 907, 908 and 909 of these Traitement sub-steps to
            /// Suivi.
            /// </summary>
            TraitementRecupRSFnew = 901,
            TraitementGeneficFactNewGenere = 902,
            TraitementGeneFicListFactNewGenere = 903,
            
            /// <summary>
            /// The twelve control codes are declared between 903 and 905, so declaration order does
            /// not follow value order. ModifNN has the value 919 + NN, e.g. Modif12 = 931.
            /// </summary>
            TraitementControleRSFModif01 = 920,
            TraitementControleRSFModif02 = 921,
            TraitementControleRSFModif03 = 922,
            TraitementControleRSFModif04 = 923,
            TraitementControleRSFModif05 = 924,
            TraitementControleRSFModif06 = 925,
            TraitementControleRSFModif07 = 926,
            TraitementControleRSFModif08 = 927,
            TraitementControleRSFModif09 = 928,
            TraitementControleRSFModif10 = 929,
            TraitementControleRSFModif11 = 930,
            TraitementControleRSFModif12 = 931,

            TraitementGeneficFactModifGenere = 905,
            TraitementConcatFichiers = 906,
            TraitementCreaFicAnonymisation = 907,
            TraitementCreaFicAnoHosp = 908,
            TraitementCalculDelais = 909,
            TraitementFicRSFAFinal = 910,
            TraitementAjoutDelais = 911,
            TraitementPreTraitementRsfaPreface = 912,
            TraitementTriRsfaPreface = 913,
            TraitementGeneRSFAFinal = 914,
            /// <summary>
            /// Backup step with sub-steps 1001–1003; the same integer 10 is
            /// Genrsa.TableExportLamdaModif.
            /// </summary>
            SauvegardeExport = 10,
            SauvegardeExportRecopieFichierSauv = 1001,
            SauvegardeExportArchiverDossierIn = 1002,
            SauvegardeExportArchiverDossierOut = 1003,
        }
    }
}
