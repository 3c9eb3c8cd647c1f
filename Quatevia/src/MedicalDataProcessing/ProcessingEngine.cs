namespace MedicalDataProcessing
{
	#region Controle_0902_2008
	#region PRODUCTION_PourMAJ_02052008
	/// <summary>
	/// Holds the numbering schemes for a processing run. Three separate enums share overlapping
	/// integer values, so a number in a log or progress record means nothing unless it is stored
	/// with the enum it came from.
	/// </summary>
	internal class ProcessingEngine
	{
        #region Enumerations

        /// <summary>
        /// Top-level steps are 6 to 10, and sub-steps are the parent number times 100 plus an
        /// index. For example, step 9 with index 14 gives 914. The parent is always the value
        /// divided by 100 in integer division (914 / 100 = 9), and any value under 100 is a
        /// top-level step. Declaration order does not matter: the 9.20 to 9.31 entries come before
        /// 9.05 here, yet sorting by value still puts 905 before 920. The index must stay at 99 or
        /// below, or a sub-step would read as belonging to the next parent. The summaries write
        /// both "8.1" and "9.01", but both styles map to the same x100 encoding, so 801 is "8.1"
        /// and 901 is "9.01".
        /// </summary>
        public enum ProcessingStep
        {
            /// <summary>
            /// Etape 6
            /// </summary>
            InitialisationMoteur= 6,
            /// <summary>
            /// Etape 7
            /// </summary>
            GestionSignature = 7,
            /// <summary>
            /// Etape 8
            /// </summary>
            PreTraitement = 8,
            /// <summary>
            /// Etape 8.1
            /// Sous-Etape PreTraitementRSFArchiveOriginal
            /// </summary>
            PreTraitementRSFArchiveOriginal = 801,
            /// <summary>
            /// Etape 8.2
            /// Sous-Etape PreTraitementFicActesComplet
            /// </summary>
            PreTraitementFicActesComplet = 802,
            /// <summary>
            /// Etape 8.3
            /// Sous-Etape PreTraitementFacturesNouvelles
            /// </summary>
            PreTraitementFacturesNouvelles = 803,
            /// <summary>
            /// Etape 8.4
            /// Sous-Etape PreTraitementFacturesModifiees
            /// </summary>
            PreTraitementFacturesModifiees = 804,
            /// <summary>
            /// Etape 9
            /// </summary>
            Traitement = 9,
            /// <summary>
            /// Etape 9.01
            /// Sous-Etape TraitementRecupRSFnew
            /// </summary>
            TraitementRecupRSFnew = 901,
            /// <summary>
            /// Etape 9.02
            /// Sous-Etape TraitementGeneficFactNewGenere
            /// </summary>
            TraitementGeneficFactNewGenere = 902,
            /// <summary>
            /// Etape 9.03
            /// Sous-Etape TraitementGeneFicListFactNewGenere
            /// </summary>
            TraitementGeneFicListFactNewGenere = 903,
            /// <summary>
            /// Etape 9.20
            /// Sous-Etape TraitementControleRSFModif01
            /// </summary>
            TraitementControleRSFModif01 = 920,
            /// <summary>
            /// Etape 9.21
            /// Sous-Etape TraitementControleRSFModif02
            /// </summary>
            TraitementControleRSFModif02 = 921,
            /// <summary>
            /// Etape 9.22
            /// Sous-Etape TraitementControleRSFModif03
            /// </summary>
            TraitementControleRSFModif03 = 922,
            /// <summary>
            /// Etape 9.23
            /// Sous-Etape TraitementControleRSFModif04
            /// </summary>
            TraitementControleRSFModif04 = 923,
            /// <summary>
            /// Etape 9.24
            /// Sous-Etape TraitementControleRSFModif05
            /// </summary>
            TraitementControleRSFModif05 = 924,
            /// <summary>
            /// Etape 9.25
            /// Sous-Etape TraitementControleRSFModif06
            /// </summary>
            TraitementControleRSFModif06 = 925,
            /// <summary>
            /// Etape 9.26
            /// Sous-Etape TraitementControleRSFModif07
            /// </summary>
            TraitementControleRSFModif07 = 926,
            /// <summary>
            /// Etape 9.27
            /// Sous-Etape TraitementControleRSFModif08
            /// </summary>
            TraitementControleRSFModif08 = 927,
            /// <summary>
            /// Etape 9.28
            /// Sous-Etape TraitementControleRSFModif09
            /// </summary>
            TraitementControleRSFModif09 = 928,
            /// <summary>
            /// Etape 9.29
            /// Sous-Etape TraitementControleRSFModif10
            /// </summary>
            TraitementControleRSFModif10 = 929,
            /// <summary>
            /// Etape 9.30
            /// Sous-Etape TraitementControleRSFModif11
            /// </summary>
            TraitementControleRSFModif11 = 930,
            /// <summary>
            /// Etape 9.31
            /// Sous-Etape TraitementControleRSFModif12
            /// </summary>
            TraitementControleRSFModif12 = 931,
            /// <summary>
            /// Etape 9.05
            /// Sous-Etape TraitementGeneficFactModifGenere
            /// </summary>
            TraitementGeneficFactModifGenere = 905,
            /// <summary>
            /// Etape 9.06
            /// Sous-Etape TraitementConcatFichiers
            /// </summary>
            TraitementConcatFichiers = 906,
            /// <summary>
            /// Etape 9.07
            /// Sous-Etape TraitementCreaFicAnonymisation
            /// </summary>
            TraitementCreaFicAnonymisation = 907,
            /// <summary>
            /// Etape 9.08
            /// Sous-Etape TraitementCreaFicAnoHosp
            /// </summary>
            TraitementCreaFicAnoHosp = 908,
            /// <summary>
            /// Etape 9.09
            /// Sous-Etape TraitementCalculDelais
            /// </summary>
            TraitementCalculDelais = 909,
            /// <summary>
            /// Etape 9.10
            /// Sous-Etape TraitementFicRSFAFinal
            /// </summary>
            TraitementFicRSFAFinal = 910,
            /// <summary>
            /// Etape 9.11
            /// Sous-Etape TraitementAjoutDelais
            /// </summary>
            TraitementAjoutDelais = 911,
            /// <summary>
            /// Etape 9.12
            /// Sous-Etape TraitementPreTraitementRsfaPreface
            /// </summary>
            TraitementPreTraitementRsfaPreface = 912, 
            /// <summary>
            /// Etape 9.13
            /// Sous-Etape TraitementTriRsfaPreface
            /// </summary>
            TraitementTriRsfaPreface = 913, 
            /// <summary>
            /// Etape 9.14
            /// Sous-Etape TraitementGeneRSFAFinal
            /// </summary>
            TraitementGeneRSFAFinal = 914,
            /// <summary>
            /// Etape 10
            /// </summary>
            SauvegardeExport = 10,
            /// <summary>
            /// Etape 10.1
            /// Sous-Etape SauvegardeExportRecopieFichierSauv
            /// </summary>
            SauvegardeExportRecopieFichierSauv = 1001,
            /// <summary>
            /// Etape 10.2
            /// Sous-Etape SauvegardeExportArchiverDossierIn
            /// </summary>
            SauvegardeExportArchiverDossierIn = 1002,
            /// <summary>
            /// Etape 10.3
            /// Sous-Etape SauvegardeExportArchiverDossierOut
            /// </summary>
            SauvegardeExportArchiverDossierOut = 1003            
        }

        /// <summary>
        /// Uses the same names as the top-level ProcessingStep members, but with different numbers:
        /// InitialisationMoteur is 1 here and 6 there. Converting between the two enums by casting
        /// the integer would therefore pick the wrong member. GenerationFichiers is 50 instead of
        /// continuing at 5, so code must not treat these values as a dense 1..n range or use them
        /// as array indexes.
        /// </summary>
        public enum ProcessingPhase
        {
			/// <summary>
            /// Etape 1
            /// </summary>
            InitialisationMoteur = 1,
            /// <summary>
            /// Etape 2
            /// </summary>
            GestionSignature = 2,
            /// <summary>
            /// Etape 3
            /// </summary>
            PreTraitement = 3,
            /// <summary>
            /// Etape 4
            /// </summary>
            Traitement = 4, 
            /// <summary>
            /// Etape 50
            /// </summary>
            GenerationFichiers = 50
        }
		
		
		/// <summary>
		/// Task numbering runs 0 to 14 at the top level, with sub-tasks encoded as parent x 100 +
		/// index. For example, 1133 is 11.33, and 1133 / 100 = 11. Here 801 means task 8.01, while
		/// in ProcessingStep 801 means step 8.1, and 1001 is used by both enums. A stored number is
		/// only decodable together with its enum type. GestionFichiersEntree is 0, which is also
		/// the default value of an uninitialised ProcessingTask, so a zero-valued field cannot be
		/// told apart from a real "input files" stage.
		/// </summary>
		public enum ProcessingTask
        {
			/// <summary>
            /// Etape 0
            /// </summary>
            GestionFichiersEntree = 0,
			/// <summary>
            /// Etape 1
            /// </summary>
            InitialisationMoteur = 1,
            /// <summary>
            /// Etape 2
            /// </summary>
            GestionSignature = 2,
            /// <summary>
            /// Etape 3
            /// </summary>
            PreTraitement = 3,
		    /// <summary>
            /// Etape 4
            /// </summary>
            TraitementAnonymisation = 4,
            /// <summary>
            /// Etape 5
            /// </summary>
            RechercheDifferenceGenerationFichiers = 5,
            /// <summary>
            /// Etape 6
            /// </summary>
            RechercheDifferenceImportFichiers = 6,
            /// <summary>
            /// Etape 6.01
            /// </summary>
            RechercheDifferenceImportFichiersTraArchive = 601,
            /// <summary>
            /// Sub-tasks 601 to 618 come in groups of three per file kind, in this order: archive,
            /// interface, previous consolidated. 602 is the interface import for the same kind as
            /// 601.
            /// </summary>
            RechercheDifferenceImportFichiersTraInterface = 602,
            /// <summary>
            /// Closes the first group of three. The next kind starts at 604, so each kind's archive
            /// entry sits at 601 + 3 x its position.
            /// </summary>
            RechercheDifferenceImportFichiersTraConsolideePrec = 603,
            /// <summary>
            /// Etape 6.04
            /// </summary>
            RechercheDifferenceImportFichiersStaArchive = 604,
            /// <summary>
            /// Second group of three (604 to 606), in the same archive, interface,
            /// previous-consolidated order.
            /// </summary>
            RechercheDifferenceImportFichiersStaInterface = 605,
            /// <summary>
            /// Ends the group started at 604.
            /// </summary>
            RechercheDifferenceImportFichiersStaConsolideePrec = 606,
            /// <summary>
            /// Etape 6.07
            /// </summary>
            RechercheDifferenceImportFichiersRsaArchive = 607,
            /// <summary>
            /// Third group of three (607 to 609).
            /// </summary>
            RechercheDifferenceImportFichiersRsaInterface = 608,
            /// <summary>
            /// Ends the group started at 607.
            /// </summary>
            RechercheDifferenceImportFichiersRsaConsolideePrec = 609,
            /// <summary>
            /// Etape 6.10
            /// </summary>
            RechercheDifferenceImportFichiersAnoArchive = 610,
            /// <summary>
            /// Fourth group of three (610 to 612).
            /// </summary>
            RechercheDifferenceImportFichiersAnoInterface = 611,
            /// <summary>
            /// Ends the group started at 610.
            /// </summary>
            RechercheDifferenceImportFichiersAnoConsolideePrec = 612,
            /// <summary>
            /// Etape 6.13
            /// </summary>
            RechercheDifferenceImportFichiersLegArchive = 613,
            /// <summary>
            /// Fifth group of three (613 to 615).
            /// </summary>
            RechercheDifferenceImportFichiersLegInterface = 614,
            /// <summary>
            /// Ends the group started at 613.
            /// </summary>
            RechercheDifferenceImportFichiersLegConsolideePrec = 615,
            /// <summary>
            /// Etape 6.16
            /// </summary>
            RechercheDifferenceImportFichiersRssArchive = 616,
            /// <summary>
            /// Sixth group of three (616 to 618).
            /// </summary>
            RechercheDifferenceImportFichiersRssInterface = 617,
            /// <summary>
            /// Ends the last three-way group. From 619 on there is one sub-task per supplementary
            /// file kind, with no archive or interface split.
            /// </summary>
            RechercheDifferenceImportFichiersRssConsolideePrec = 618,
			
			/// <summary>
            /// Etape 6.19
            /// </summary>
			RechercheDifferenceImportFichiersMed = 619,
			/// <summary>
			/// From 619 to 628 there is a single import per supplementary file kind. The same ten
			/// kinds, in the same order, appear again at 708 to 717.
			/// </summary>
			RechercheDifferenceImportFichiersDmi = 620,
			/// <summary>
			/// Same kind order as TablesInterFichCompPO at 710.
			/// </summary>
			RechercheDifferenceImportFichiersPo = 621,			
			/// <summary>
			/// Written "Pie" here but "PEI" at 711 and "PIE" in the export stages. Matching stages
			/// across phases by name text would not line up for this kind.
			/// </summary>
			RechercheDifferenceImportFichiersPie = 622,			
			/// <summary>
			/// Kind order here matches 712 and the DIAP export stages.
			/// </summary>
			RechercheDifferenceImportFichiersDiap = 623,
			/// <summary>
			/// Pairs with TablesInterFichCompMEDATU at 713.
			/// </summary>
			RechercheDifferenceImportFichiersMedAtu = 624,
			/// <summary>
			/// Pairs with 714.
			/// </summary>
			RechercheDifferenceImportFichiersMedThrombo = 625,
			/// <summary>
			/// Pairs with 715.
			/// </summary>
			RechercheDifferenceImportFichiersProthesePIP = 626,
			/// <summary>
			/// Pairs with 716.
			/// </summary>
			RechercheDifferenceImportFichiersOrp = 627,
			/// <summary>
			/// Last import sub-task under stage 6. It pairs with TablesInterFichCompEnq at 717, so
			/// 628 - 619 = 717 - 708 = 9.
			/// </summary>
			RechercheDifferenceImportFichiersEnq = 628,
			
            /// <summary>
            /// Etape 7
            /// </summary>
            TablesIntermediaires = 7,
            /// <summary>
            /// Etape 7.01
            /// </summary>
            TablesInterArchiveNoRssNoIdxComp = 701,
            /// <summary>
            /// Interface counterpart of 701. As in stage 6, the archive entry comes before the
            /// interface entry.
            /// </summary>
            TablesInterInterfaceNoRssNoIdxComp = 702,
            /// <summary>
            /// Etape 7.03
            /// </summary>
            TablesInterRssNouveaux = 703,
            /// <summary>
            /// Etape 7.04
            /// </summary>
            TablesInterRssModifies = 704,
            /// <summary>
            /// Etape 7.05
            /// </summary>
            TablesInterAnoModifies = 705,
            /// <summary>
            /// Etape 7.06
            /// </summary>
            TablesInterRssAnoModifies = 706,
            /// <summary>
            /// Etape 7.07
            /// </summary>
            TablesInterRssSupprimes = 707,
            /// <summary>
            /// Etape 7.08
            /// </summary>
			TablesInterFichCompMED = 708,
			/// <summary>
			/// 708 to 717 follow the same kind order as 619 to 628, with an offset of 89 (for
			/// example, 709 - 620 = 89).
			/// </summary>
			TablesInterFichCompDMI = 709,
			/// <summary>
			/// Pairs with import sub-task 621.
			/// </summary>
			TablesInterFichCompPO = 710,
			/// <summary>
			/// Pairs with import sub-task 622.
			/// </summary>
			TablesInterFichCompPEI = 711,
			/// <summary>
			/// Pairs with import sub-task 623.
			/// </summary>
			TablesInterFichCompDIAP = 712,
			/// <summary>
			/// Pairs with import sub-task 624.
			/// </summary>
			TablesInterFichCompMEDATU = 713,
			/// <summary>
			/// Pairs with import sub-task 625.
			/// </summary>
			TablesInterFichCompMEDThrombo = 714,
			/// <summary>
			/// Pairs with import sub-task 626.
			/// </summary>
			TablesInterFichCompProthesePIP = 715,
			/// <summary>
			/// Pairs with import sub-task 627.
			/// </summary>
			TablesInterFichCompORP = 716,
			/// <summary>
			/// Last intermediate-table sub-task (7.17). Stage 8 export tables begin at 801.
			/// </summary>
			TablesInterFichCompEnq = 717,
			/// <summary>
			/// Etape 8
			/// </summary>
			TablesExport = 8,
			/// <summary>
			/// Etape 8.01
			/// </summary>
            TablesExportAfterRSSModifies = 801,
            /// <summary>
			/// Etape 8.02
			/// </summary>
			TablesExportAfterRSSNouveaux = 802,
			/// <summary>
			/// Etape 8.03
			/// </summary>
			TablesExportAfterMEDNouveaux = 803,
			/// <summary>
			/// Etape 8.04
			/// </summary>
			TablesExportAfterMEDModifies = 804,
			/// <summary>
			/// Etape 8.05
			/// </summary>
			TablesExportAfterMEDSupprimes = 805,
			/// <summary>
			/// Etape 8.06
			/// </summary>
			TablesExportAfterDMINouveaux = 806,
			/// <summary>
			/// Etape 8.07
			/// </summary>
			TablesExportAfterDMIModifies = 807,
			/// <summary>
			/// Etape 8.08
			/// </summary>
			TablesExportAfterDMISupprimes = 808,
			/// <summary>
			/// Etape 8.09
			/// </summary>
			TablesExportAfterPONouveaux = 809,
			/// <summary>
			/// Etape 8.10
			/// </summary>
			TablesExportAfterPOModifies = 810,
			/// <summary>
			/// Etape 8.11
			/// </summary>
			TablesExportAfterPOSupprimes = 811,
			/// <summary>
			/// Etape 8.12
			/// </summary>
			TablesExportAfterPIENouveaux = 812,
			/// <summary>
			/// Etape 8.13
			/// </summary>
			TablesExportAfterPIEModifies = 813,
			/// <summary>
			/// Etape 8.14
			/// </summary>
			TablesExportAfterPIESupprimes = 814,
			/// <summary>
			/// Etape 8.15
			/// </summary>
			TablesExportAfterDIAPNouveaux = 815,
			/// <summary>
			/// Etape 8.16
			/// </summary>
			TablesExportAfterDIAPModifies = 816,
			/// <summary>
			/// Etape 8.17
			/// </summary>
			TablesExportAfterDIAPSupprimes = 817,
			/// <summary>
			/// Etape 8.18 finalisation
			/// </summary>
            TablesExportAfterFinalisation = 818,
			/// <summary>
			/// Etape 8.19
			/// </summary>
			TablesExportAfterMEDAtuNouveaux = 819,
			/// <summary>
			/// Etape 8.20
			/// </summary>
			TablesExportAfterMEDAtuModifies = 820,
			/// <summary>
			/// Etape 8.21
			/// </summary>
			TablesExportAfterMEDAtuSupprimes = 821,
			/// <summary>
			/// Etape 8.22
			/// </summary>
			TablesExportAfterMEDThromboNouveaux = 822,
			/// <summary>
			/// Etape 8.23
			/// </summary>
			TablesExportAfterMEDThromboModifies = 823,
			/// <summary>
			/// Etape 8.24
			/// </summary>
			TablesExportAfterMEDThromboSupprimes = 824,
			/// <summary>
			/// Etape 8.25
			/// </summary>
			TablesExportAfterProthesePIPNouveaux = 825,
			/// <summary>
			/// Etape 8.26
			/// </summary>
			TablesExportAfterProthesePIPModifies = 826,
			/// <summary>
			/// Etape 8.27
			/// </summary>
			TablesExportAfterProthesePIPSupprimes = 827,
			/// <summary>
			/// Etape 8.28
			/// </summary>
			TablesExportAfterORPNouveaux = 828,
			/// <summary>
			/// Etape 8.29
			/// </summary>
			TablesExportAfterORPModifies = 829,
			/// <summary>
			/// Etape 8.30
			/// </summary>
			TablesExportAfterORPSupprimes = 830,
			/// <summary>
			/// Etape 8.31
			/// </summary>
			TablesExportAfterEnqNouveaux = 831,
			/// <summary>
			/// Etape 8.32
			/// </summary>
			TablesExportAfterEnqModifies = 832,
			/// <summary>
			/// Etape 8.33
			/// </summary>
			TablesExportAfterEnqSupprimes = 833,
			/// <summary>
			/// Etape 9
			/// </summary>
			TablesExportBefore = 9,
			/// <summary>
			/// Etape 9.01
			/// </summary>
            TablesExportBeforeRSSModifies = 901,
            /// <summary>
            /// Etape 9.02
            /// </summary>
            TablesExportBeforeRSSSupprimes = 902,
            /// <summary>
            /// Etape 10
            /// </summary>
            TableExportLamdaModif = 10,
			/// <summary>
			/// Etape 10.01
			/// </summary>
            TableExportLamdaModifRSSNouveaux = 1001,
            /// <summary>
            /// Etape 10.02
            /// </summary>
            TableExportLamdaModifRSSSupprimes = 1002,
            /// <summary>
            /// Etape 10.03
            /// </summary>
            TableExportLamdaModifRSSModifies = 1003,
            /// <summary>
            /// Etape 10.04
            /// </summary>
            TableExportLamdaModifAnoModifies = 1004,
            /// <summary>
            /// Etape 10.05
            /// </summary>
            TableExportLamdaModifRssAnoModifies = 1005,
            /// <summary>
            /// Etape 10.06
            /// </summary>
            TableExportLamdaModifFichComp = 1006,
            /// <summary>
            /// Etape 10.07
            /// </summary>
            TableExportLamdaModifRSSTarifModifies = 1007,
            /// <summary>
            /// Sub-task 10.08, the last under stage 10. Its value 1008 stays below 1100, so
            /// dividing by 100 still yields parent 10.
            /// </summary>
            TableExportLamdaModifRssTarifAnoModifies = 1008,
            /// <summary>
            /// Etape 11
            /// </summary>
            GenerationFichiersExport = 11,
			/// <summary>
			/// Etape 11.01
			/// </summary>
            GenerationFichiersExportRSAAfter = 1101,
            /// <summary>
            /// Etape 11.02
            /// </summary>
            GenerationFichiersExportANOAfter = 1102,
            /// <summary>
            /// Etape 11.03
            /// </summary>
            GenerationFichiersExportUMAfter = 1103,
            /// <summary>
            /// Etape 11.04
            /// </summary>
            GenerationFichiersExportSTAAfter = 1104,
            /// <summary>
            /// Etape 11.05
            /// </summary>
            GenerationFichiersExportLEGAfter = 1105,
            /// <summary>
            /// Etape 11.06
            /// </summary>
            GenerationFichiersExportRSAIndexAfter = 1106,
			/// <summary>
			/// Etape 11.07
			/// </summary>
			GenerationFichiersExportMEDAfter = 1107,
			/// <summary>
			/// Etape 11.08
			/// </summary>
			GenerationFichiersExportDMIAfter = 1108,
			/// <summary>
			/// Etape 11.09
			/// </summary>
			GenerationFichiersExportPOAfter = 1109,
			/// <summary>
			/// Etape 11.10
			/// </summary>
			GenerationFichiersExportPIEAfter = 1110,
			/// <summary>
			/// Etape 11.11
			/// </summary>
			GenerationFichiersExportDIAPAfter = 1111,
			/// <summary>
			/// Etape 11.12
			/// </summary>
			GenerationFichiersExportMEDAtuAfter = 1112,
			/// <summary>
			/// Etape 11.13
			/// </summary>
			GenerationFichiersExportMEDThromboAfter = 1113,
			/// <summary>
			/// Etape 11.14
			/// </summary>
			GenerationFichiersExportProthesePIPAfter = 1114,
			/// <summary>
			/// Etape 11.15
			/// </summary>
			GenerationFichiersExportORPAfter = 1115,
			/// <summary>
			/// Etape 11.16
			/// </summary>
			GenerationFichiersExportEnqAfter = 1116,
			/// <summary>
			/// Etape 11.17
			/// </summary>
            GenerationFichiersExportRSABefore = 1117,
            /// <summary>
            /// Etape 11.18
            /// </summary>
            GenerationFichiersExportANOBefore = 1118,
            /// <summary>
            /// Etape 11.19
            /// </summary>
            GenerationFichiersExportUMBefore = 1119,
            /// <summary>
            /// Etape 11.20
            /// </summary>
            GenerationFichiersExportSTABefore = 1120,
            /// <summary>
            /// Etape 11.21
            /// </summary>
            GenerationFichiersExportLEGBefore = 1121,
            /// <summary>
            /// Etape 11.22
            /// </summary>
            GenerationFichiersExportRSAIndexBefore = 1122,
			/// <summary>
			/// Etape 11.23
			/// </summary>
			GenerationFichiersExportMEDBefore = 1123,
			/// <summary>
			/// Etape 11.24
			/// </summary>
			GenerationFichiersExportDMIBefore = 1124,
			/// <summary>
			/// Etape 11.25
			/// </summary>
			GenerationFichiersExportPOBefore = 1125,
			/// <summary>
			/// Etape 11.26
			/// </summary>
			GenerationFichiersExportPIEBefore = 1126,
			/// <summary>
			/// Etape 11.27
			/// </summary>
			GenerationFichiersExportDIAPBefore = 1127,
			/// <summary>
			/// Etape 11.28
			/// </summary>
			GenerationFichiersExportMEDAtuBefore = 1128,
			/// <summary>
			/// Etape 11.29
			/// </summary>
			GenerationFichiersExportMEDThromboBefore = 1129,
			/// <summary>
			/// Etape 11.30
			/// </summary>
			GenerationFichiersExportProthesePIPBefore = 1130,
			/// <summary>
			/// Etape 11.31
			/// </summary>
			GenerationFichiersExportORPBefore = 1131,
			/// <summary>
			/// Etape 11.32
			/// </summary>
			GenerationFichiersExportEnqBefore = 1132,
			/// <summary>
			/// Etape 11.33
			/// </summary>
			GenerationFichiersExportLamdaModif = 1133, 			
			/// <summary>
			/// Etape 12
			/// </summary>
			GenerationFichiersRapport = 12,			
			/// <summary>
			/// Etape 13
			/// </summary>
			SauvegardeExport = 13,
			
			/// <summary>
			/// Etape 14
			/// </summary>
			GenerationExport = 14,
        }
        #endregion
	}
	#endregion
	#endregion	//	fin region controle 0902 2008
}
