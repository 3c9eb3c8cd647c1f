/*
 * Defines the numeric codes that the processing engine uses to label its stages, detailed steps
 * and tasks, as three enums nested in one internal class. The detail and task enums pair top-level
 * codes with sub-codes that use the parent code as a prefix: parent times 100 plus an index, so
 * detail code 8 heads 801 to 804. Some members share a name across enums but not a value, for
 * example InitialisationMoteur, which is 1 in two enums and 6 in ProcessDetailCode. Converting
 * between these enums must therefore go by name, not by casting the integer.
 */
namespace ProcessingEngine
{
    /// <summary>
    /// The nested enums are declared public, but the internal containing class still limits them to
    /// code that can see that class.
    /// </summary>
    internal class EngineStepCodes
    {
        /// <summary>
        /// Values 1 to 4 run in sequence and GenerationFichiers jumps to 50. Casting any integer
        /// from 5 to 49 to this enum gives a value that Enum.IsDefined rejects.
        /// </summary>
        public enum ProcessStage
        {
        	InitialisationMoteur = 1,
            GestionSignature = 2,
            PreTraitement = 3,
            Traitement = 4,
            GenerationFichiers = 50,
        }

        /// <summary>
        /// Parents and their sub-codes: PreTraitement 8 owns 801 to 804, Traitement 9 owns 901 to
        /// 931, and SauvegardeExport 10 owns 1001 to 1003. Integer division by 100 turns a sub-code
        /// back into its parent value, for example 1002 / 100 = 10.
        /// </summary>
        public enum ProcessDetailCode
        {
            InitialisationMoteur = 6,
            GestionSignature = 7,
            PreTraitement = 8,
            PreTraitementRSFArchiveOriginal = 801,
            PreTraitementFicActesComplet = 802,
            PreTraitementFacturesNouvelles = 803,
            PreTraitementFacturesModifiees = 804,
            Traitement = 9,
            TraitementRecupRSFnew = 901,
            TraitementGeneficFactNewGenere = 902,
            TraitementGeneFicListFactNewGenere = 903,
            /// <summary>
            /// The twelve control codes take 920 to 931 but are declared before 905 to 914. Enum
            /// comparison and sorting use the value, so they come after TraitementGeneRSFAFinal
            /// rather than in declaration order. No member has the value 904.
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
            SauvegardeExport = 10,
            SauvegardeExportRecopieFichierSauv = 1001,
            SauvegardeExportArchiverDossierIn = 1002,
            SauvegardeExportArchiverDossierOut = 1003,
        }

        /// <summary>
        /// Parents 6 to 11 have sub-codes under the same prefix rule; 0 to 5 and 12 to 14 stand
        /// alone. Because 0 is defined here, a default or unset ProcessTaskCode reads as
        /// GestionFichiersEntree.
        /// </summary>
        public enum ProcessTaskCode
        {
            GestionFichiersEntree = 0,
            InitialisationMoteur = 1,
            GestionSignature = 2,
            PreTraitement = 3,
            TraitementAnonymisation = 4,
            RechercheDifferenceGenerationFichiers = 5,
            RechercheDifferenceImportFichiers = 6,
            /// <summary>
            /// Archive and Interface variants come in pairs, Archive on the odd value and Interface
            /// on the even one, from 601/602 up to 609/610.
            /// </summary>
            RechercheDifferenceImportFichiersTraArchive = 601,
            RechercheDifferenceImportFichiersTraInterface = 602,
            RechercheDifferenceImportFichiersStaArchive = 603,
            RechercheDifferenceImportFichiersStaInterface = 604,
            RechercheDifferenceImportFichiersRsaArchive = 605,
            RechercheDifferenceImportFichiersRsaInterface = 606,
            RechercheDifferenceImportFichiersAnoArchive = 607,
            RechercheDifferenceImportFichiersAnoInterface = 608,
            RechercheDifferenceImportFichiersLegArchive = 609,
            RechercheDifferenceImportFichiersLegInterface = 610,
            /// <summary>
            /// Values resume at 613; no member uses 611 or 612.
            /// </summary>
            RechercheDifferenceImportFichiersMed = 613,
            RechercheDifferenceImportFichiersDmi = 614,
            RechercheDifferenceImportFichiersPo = 615,
            RechercheDifferenceImportFichiersPie = 616,
            RechercheDifferenceImportFichiersDiap = 617,
            RechercheDifferenceImportFichiersMedAtu = 618,
            RechercheDifferenceImportFichiersMedThrombo = 619,
            RechercheDifferenceImportFichiersProthesePIP = 620,
            RechercheDifferenceImportFichiersOrp = 621,
            RechercheDifferenceImportFichiersEnq = 622,
            TablesIntermediaires = 7,
            TablesInterArchiveNoRssNoIdxComp = 701,
            TablesInterInterfaceNoRssNoIdxComp = 702,
            TablesInterRssNouveaux = 703,
            TablesInterRssModifies = 704,
            TablesInterAnoModifies = 705,
            TablesInterRssAnoModifies = 706,
            TablesInterRssSupprimes = 707,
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
            TablesExport = 8,
            /// <summary>
            /// Apart from the two RSS codes, each file kind gets three consecutive values in the
            /// order Nouveaux, Modifies, Supprimes, for example MED 803 to 805 and DMI 806 to 808.
            /// </summary>
            TablesExportAfterRSSModifies = 801,
            TablesExportAfterRSSNouveaux = 802,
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
            /// <summary>
            /// Finalisation takes 818, between the DIAP triple and the MEDAtu triple.
            /// </summary>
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
            TablesExportBefore = 9,
            TablesExportBeforeRSSModifies = 901,
            TablesExportBeforeRSSSupprimes = 902,
            /// <summary>
            /// Sub-codes 1001 to 1008 reuse numbers that ProcessDetailCode gives to
            /// SauvegardeExport sub-codes, with 1001 in both. The value alone does not tell which
            /// enum it came from.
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
            GenerationFichiersExport = 11,
            /// <summary>
            /// The After codes 1101 to 1116 and the Before codes 1117 to 1132 list the same sixteen
            /// file kinds in the same order. Each Before code is its After code plus 16: RSA is
            /// 1101 and 1117, and Enq is 1116 and 1132.
            /// </summary>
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
            /// <summary>
            /// This single code takes 1133, the value right after the Before block.
            /// </summary>
            GenerationFichiersExportLamdaModif = 1133,
            GenerationFichiersRapport = 12,
            SauvegardeExport = 13,
            GenerationExport = 14,
        }
    }
}
