/*
 * Holds the labels and integer codes that name the stages of three kinds of run: a main export
 * processing, a report processing and a comparison. Three nested classes expose public static
 * label strings, and each class fills its labels once in its static constructor from its own
 * prefix field, entete. Three enums give the integer codes. ProcessStep and ComparisonStep number
 * five coarse stages from 1 to 5. ProcessCode numbers the main stages from 0 to 14 and gives six
 * of them sub-stages. Nothing here links a label field to an enum member, so the two can be paired
 * only by matching names.
 */
using System;

namespace DataMigration.Comparison
{
	/// <summary>
	/// Libellés et codes des étapes de traitement
	/// </summary>
	internal class PipelineHost
	{
		/// <summary>
		/// Libellés des étapes du traitement principal
		/// </summary>
		public class ExportStepNames
		{
			/// <summary>
			/// Prefix that the static constructor puts in front of every other label. The
			/// concatenations run once, so assigning a new value to this public field later leaves
			/// the labels already built unchanged.
			/// </summary>
			public static string entete;
			/// <summary>
			/// This is the only label besides entete that the static constructor sets without the
			/// entete prefix.
			/// </summary>
			public static string GestionFichiersEntree;
			public static string InitialisationMoteur;
			public static string GestionSignature;
			public static string PreTraitement;
			public static string TraitementAnonymisation;
			public static string GenerationFichiersComparaison;
			/// <summary>
			/// Import and the Import* labels below share their suffixes with
			/// ProcessCode.RechercheDifferenceImportFichiers (6) and its 6xx sub-codes. For
			/// example, ImportRsaArchive matches RechercheDifferenceImportFichiersRsaArchive (605).
			/// </summary>
			public static string Import;
			public static string ImportTraArchive;
			public static string ImportTraInterface;
			public static string ImportStaArchive;
			public static string ImportStaInterface;
			public static string ImportRsaArchive;
			public static string ImportRsaInterface;
			public static string ImportAnoArchive;
			public static string ImportAnoInterface;
			public static string ImportLegArchive;
			public static string ImportLegInterface;
			/// <summary>
			/// The Med, Dmi, Po, Pie and Diap suffixes match the ProcessCode sub-codes 613 to 617.
			/// </summary>
			public static string ImportFicComp;
			public static string ImportFicCompMed;
			public static string ImportFicCompDmi;
			public static string ImportFicCompPo;
			public static string ImportFicCompPie;
			public static string ImportFicCompDiap;
			/// <summary>
			/// The TablesInter* labels that follow pair by name with the 7xx sub-codes of
			/// ProcessCode.
			/// </summary>
			public static string TablesIntermedaires;
			public static string TablesInterArchiveNoRssNoIdxComp;
			public static string TablesInterInterfaceNoRssNoIdxComp;
			public static string TablesInterRssNouveaux;
			public static string TablesInterRssModifies;
			public static string TablesInterAnoModifies;
			public static string TablesInterRssAnoModifies;
			public static string TablesInterRssSupprimes;
			public static string TablesInterFichCompMED;
			public static string TablesInterFichCompDMI;
			public static string TablesInterFichCompPO;
			public static string TablesInterFichCompPIE;
			public static string TablesInterFichCompDIAP;
			/// <summary>
			/// The TablesExportAfter* labels pair with the 8xx codes, and the TablesExportBefore*
			/// labels at the end of this group pair with 901 and 902.
			/// </summary>
			public static string TablesExport;
			public static string TablesExportAfterRSSModifies;
			public static string TablesExportAfterRSSNouveaux;
			public static string TablesExportAfterMEDNouveaux;
			public static string TablesExportAfterMEDModifies;
			public static string TablesExportAfterMEDSupprimes;
			public static string TablesExportAfterDMINouveaux;
			public static string TablesExportAfterDMIModifies;
			public static string TablesExportAfterDMISupprimes;
			public static string TablesExportAfterPONouveaux;
			public static string TablesExportAfterPOModifies;
			public static string TablesExportAfterPOSupprimes;
			public static string TablesExportAfterPIENouveaux;
			public static string TablesExportAfterPIEModifies;
			public static string TablesExportAfterPIESupprimes;
			public static string TablesExportAfterDIAPNouveaux;
			public static string TablesExportAfterDIAPModifies;
			public static string TablesExportAfterDIAPSupprimes;
			public static string TablesExportAfterFinalisation;
			public static string TablesExportBeforeRSSModifies;
			public static string TablesExportBeforeRSSSupprimes;
			/// <summary>
			/// These labels are declared in a different order from their codes: RSSModifies is 1003
			/// and RSSSupprimes is 1002. Never map labels to codes by position.
			/// </summary>
			public static string TableExportLamdaModifRSSNouveaux;
			public static string TableExportLamdaModifRSSModifies;
			public static string TableExportLamdaModifRSSSupprimes;
			public static string TableExportLamdaModifAnoModifies;
			public static string TableExportLamdaModifRssAnoModifies;
			public static string TableExportLamdaModifFichComp;
			public static string TableExportLamdaModifRSSTarifModifies;
			public static string TableExportLamdaModifRssTarifAnoModifies;
			/// <summary>
			/// The After labels pair with codes 1101 to 1111, the Before labels with 1112 to 1122,
			/// and GenerationFichiersExportLamdaModif with 1123.
			/// </summary>
			public static string GenerationFichiersExportRSAAfter;
			public static string GenerationFichiersExportANOAfter;
			public static string GenerationFichiersExportUMAfter;
			public static string GenerationFichiersExportSTAAfter;
			public static string GenerationFichiersExportLEGAfter;
			public static string GenerationFichiersExportRSAIndexAfter;
			public static string GenerationFichiersExportMEDAfter;
			public static string GenerationFichiersExportDMIAfter;
			public static string GenerationFichiersExportPOAfter;
			public static string GenerationFichiersExportPIEAfter;
			public static string GenerationFichiersExportDIAPAfter;
			public static string GenerationFichiersExportRSABefore;
			public static string GenerationFichiersExportANOBefore;
			public static string GenerationFichiersExportUMBefore;
			public static string GenerationFichiersExportSTABefore;
			public static string GenerationFichiersExportLEGBefore;
			public static string GenerationFichiersExportRSAIndexBefore;
			public static string GenerationFichiersExportMEDBefore;
			public static string GenerationFichiersExportDMIBefore;
			public static string GenerationFichiersExportPOBefore;
			public static string GenerationFichiersExportPIEBefore;
			public static string GenerationFichiersExportDIAPBefore;
			public static string GenerationFichiersExportLamdaModif;
			/// <summary>
			/// SauvegardeExport and GenerationExport match ProcessCode 13 and 14.
			/// GenerationRapports is nearest by name to GenerationFichiersRapport (12).
			/// </summary>
			public static string SauvegardeExport;
			public static string GenerationExport;
			public static string GenerationRapports;

			/// <summary>
			/// Runs once, before the first access to any static member of ExportStepNames, so
			/// readers never see a label before this body has run. It takes no parameters and
			/// cannot be called again.
			/// </summary>
			static ExportStepNames()
			{
				// This must stay first because every following line reads entete. If it were moved
				// below them, those labels would be built from the field's default null instead of
				// this value.
				entete = String.Empty;
				GestionFichiersEntree = String.Empty;
				// Every remaining label is built the same way: the prefix concatenated with a
				// label text, computed once here.
				InitialisationMoteur = entete + String.Empty;
				GestionSignature = entete + String.Empty;
				PreTraitement = entete + String.Empty;
				TraitementAnonymisation = entete + String.Empty;
				GenerationFichiersComparaison = entete + String.Empty;
				Import = entete + String.Empty;
				ImportTraArchive = entete + String.Empty;
				ImportTraInterface = entete + String.Empty;
				ImportStaArchive = entete + String.Empty;
				ImportStaInterface = entete + String.Empty;
				ImportRsaArchive = entete + String.Empty;
				ImportRsaInterface = entete + String.Empty;
				ImportAnoArchive = entete + String.Empty;
				ImportAnoInterface = entete + String.Empty;
				ImportLegArchive = entete + String.Empty;
				ImportLegInterface = entete + String.Empty;
				ImportFicComp = entete + String.Empty;
				ImportFicCompMed = entete + String.Empty;
				ImportFicCompDmi = entete + String.Empty;
				ImportFicCompPo = entete + String.Empty;
				ImportFicCompPie = entete + String.Empty;
				ImportFicCompDiap = entete + String.Empty;
				TablesIntermedaires = entete + String.Empty;
				TablesInterArchiveNoRssNoIdxComp = entete + String.Empty;
				TablesInterInterfaceNoRssNoIdxComp = entete + String.Empty;
				TablesInterRssNouveaux = entete + String.Empty;
				TablesInterRssModifies = entete + String.Empty;
				TablesInterAnoModifies = entete + String.Empty;
				TablesInterRssAnoModifies = entete + String.Empty;
				TablesInterRssSupprimes = entete + String.Empty;
				TablesInterFichCompMED = entete + String.Empty;
				TablesInterFichCompDMI = entete + String.Empty;
				TablesInterFichCompPO = entete + String.Empty;
				TablesInterFichCompPIE = entete + String.Empty;
				TablesInterFichCompDIAP = entete + String.Empty;
				TablesExport = entete + String.Empty;
				TablesExportAfterRSSModifies = entete + String.Empty;
				TablesExportAfterRSSNouveaux = entete + String.Empty;
				TablesExportAfterMEDNouveaux = entete + String.Empty;
				TablesExportAfterMEDModifies = entete + String.Empty;
				TablesExportAfterMEDSupprimes = entete + String.Empty;
				TablesExportAfterDMINouveaux = entete + String.Empty;
				TablesExportAfterDMIModifies = entete + String.Empty;
				TablesExportAfterDMISupprimes = entete + String.Empty;
				TablesExportAfterPONouveaux = entete + String.Empty;
				TablesExportAfterPOModifies = entete + String.Empty;
				TablesExportAfterPOSupprimes = entete + String.Empty;
				TablesExportAfterPIENouveaux = entete + String.Empty;
				TablesExportAfterPIEModifies = entete + String.Empty;
				TablesExportAfterPIESupprimes = entete + String.Empty;
				TablesExportAfterDIAPNouveaux = entete + String.Empty;
				TablesExportAfterDIAPModifies = entete + String.Empty;
				TablesExportAfterDIAPSupprimes = entete + String.Empty;
				TablesExportAfterFinalisation = entete + String.Empty;
				TablesExportBeforeRSSModifies = entete + String.Empty;
				TablesExportBeforeRSSSupprimes = entete + String.Empty;
				TableExportLamdaModifRSSNouveaux = entete + String.Empty;
				TableExportLamdaModifRSSModifies = entete + String.Empty;
				TableExportLamdaModifRSSSupprimes = entete + String.Empty;
				TableExportLamdaModifAnoModifies = entete + String.Empty;
				TableExportLamdaModifRssAnoModifies = entete + String.Empty;
				TableExportLamdaModifFichComp = entete + String.Empty;
				TableExportLamdaModifRSSTarifModifies = entete + String.Empty;
				TableExportLamdaModifRssTarifAnoModifies = entete + String.Empty;
				GenerationFichiersExportRSAAfter = entete + String.Empty;
				GenerationFichiersExportANOAfter = entete + String.Empty;
				GenerationFichiersExportUMAfter = entete + String.Empty;
				GenerationFichiersExportSTAAfter = entete + String.Empty;
				GenerationFichiersExportLEGAfter = entete + String.Empty;
				GenerationFichiersExportRSAIndexAfter = entete + String.Empty;
				GenerationFichiersExportMEDAfter = entete + String.Empty;
				GenerationFichiersExportDMIAfter = entete + String.Empty;
				GenerationFichiersExportPOAfter = entete + String.Empty;
				GenerationFichiersExportPIEAfter = entete + String.Empty;
				GenerationFichiersExportDIAPAfter = entete + String.Empty;
				GenerationFichiersExportRSABefore = entete + String.Empty;
				GenerationFichiersExportANOBefore = entete + String.Empty;
				GenerationFichiersExportUMBefore = entete + String.Empty;
				GenerationFichiersExportSTABefore = entete + String.Empty;
				GenerationFichiersExportLEGBefore = entete + String.Empty;
				GenerationFichiersExportRSAIndexBefore = entete + String.Empty;
				GenerationFichiersExportMEDBefore = entete + String.Empty;
				GenerationFichiersExportDMIBefore = entete + String.Empty;
				GenerationFichiersExportPOBefore = entete + String.Empty;
				GenerationFichiersExportPIEBefore = entete + String.Empty;
				GenerationFichiersExportDIAPBefore = entete + String.Empty;
				GenerationFichiersExportLamdaModif = entete + String.Empty;
				SauvegardeExport = entete + String.Empty;
				GenerationExport = entete + String.Empty;
				GenerationRapports = entete + String.Empty;
			}
		}

		/// <summary>
		/// Libellés des étapes du traitement des rapports
		/// </summary>
		public class ReportStepNames
		{
			/// <summary>
			/// These fields match the ProcessStep member names one to one, from
			/// InitialisationMoteur (1) to SauvegardeExport (5).
			/// </summary>
			public static string entete;
			public static string InitialisationMoteur;
			public static string GestionSignature;
			public static string PreTraitement;
			public static string Traitement;
			public static string SauvegardeExport;

			/// <summary>
			/// Same once-only initialisation as ExportStepNames. It uses this class's own entete,
			/// which is separate from the other classes' prefixes.
			/// </summary>
			static ReportStepNames()
			{
				// Assigned before the labels that read it, for the same reason as in
				// ExportStepNames.
				entete = String.Empty;
				InitialisationMoteur = entete + String.Empty;
				GestionSignature = entete + String.Empty;
				PreTraitement = entete + String.Empty;
				Traitement = entete + String.Empty;
				SauvegardeExport = entete + String.Empty;
			}
		}

		/// <summary>
		/// Libellés des étapes de la comparaison
		/// </summary>
		public class ComparisonStepNames
		{
			/// <summary>
			/// These fields follow ComparisonStep's order, except that Comparaison stands where the
			/// enum has Traitement (4).
			/// </summary>
			public static string entete;
			public static string InitialisationMoteur;
			public static string GestionSignature;
			public static string PreTraitement;
			public static string Comparaison;
			public static string GenerationFichiers;

			static ComparisonStepNames()
			{
				// Must precede the concatenations below, which read it.
				entete = String.Empty;
				InitialisationMoteur = entete + String.Empty;
				GestionSignature = entete + String.Empty;
				PreTraitement = entete + String.Empty;
				Comparaison = entete + String.Empty;
				GenerationFichiers = entete + String.Empty;
			}
		}

		/// <summary>
		/// Codes for the report-processing stages. Values 1 to 3 equal ProcessCode's, but
		/// SauvegardeExport is 5 here and 13 in ProcessCode, so convert between the enums by name
		/// rather than by casting the integer.
		/// </summary>
		public enum ProcessStep : int
		{
			InitialisationMoteur = 1,
			GestionSignature = 2,
			PreTraitement = 3,
			Traitement = 4,
			SauvegardeExport = 5,
		}

		/// <summary>
		/// Numbered like ProcessStep for 1 to 4. Value 5 is GenerationFichiers here where
		/// ProcessStep has SauvegardeExport, so casting 5 between the two enums changes its
		/// meaning.
		/// </summary>
		public enum ComparisonStep : int
		{
			InitialisationMoteur = 1,
			GestionSignature = 2,
			PreTraitement = 3,
			/// <summary>
			/// This code is the stage whose label is ComparisonStepNames.Comparaison.
			/// </summary>
			Traitement = 4,
			GenerationFichiers = 5,
		}

		/// <summary>
		/// Top-level codes run from 0 to 14, and a sub-stage code is its parent times 100 plus an
		/// index. Any value of 100 or more divided by 100 gives its parent. For example, 1107 / 100
		/// = 11, which is GenerationFichiersExport, and 703 / 100 = 7, which is
		/// TablesIntermediaires. Values below 100 are top-level.
		/// </summary>
		public enum ProcessCode : int
		{
			/// <summary>
			/// Zero is a named member, so default(ProcessCode) and an unassigned field read as
			/// GestionFichiersEntree rather than as an unnamed value.
			/// </summary>
			GestionFichiersEntree = 0,
			InitialisationMoteur = 1,
			GestionSignature = 2,
			PreTraitement = 3,
			TraitementAnonymisation = 4,
			/// <summary>
			/// No sub-codes are declared under this stage.
			/// </summary>
			RechercheDifferenceGenerationFichiers = 5,
			RechercheDifferenceImportFichiers = 6,
			/// <summary>
			/// Within each pair the archive variant takes the odd code and the interface variant
			/// the next even one: Tra 601/602, Sta 603/604, Rsa 605/606, Ano 607/608, Leg 609/610.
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
			/// The five complementary file kinds follow as 613 to 617, in the same order as the
			/// ImportFicComp* labels.
			/// </summary>
			RechercheDifferenceImportFichiersMed = 613,
			RechercheDifferenceImportFichiersDmi = 614,
			RechercheDifferenceImportFichiersPo = 615,
			RechercheDifferenceImportFichiersPie = 616,
			RechercheDifferenceImportFichiersDiap = 617,
			/// <summary>
			/// Sub-codes 701 to 712 come under this stage.
			/// </summary>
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
			/// <summary>
			/// Sub-codes 801 to 818 come under this stage. Finalisation (818) is the last of them.
			/// </summary>
			TablesExport = 8,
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
			TablesExportAfterFinalisation = 818,
			/// <summary>
			/// This parent code has only the two RSS sub-codes 901 and 902.
			/// </summary>
			TablesExportBefore = 9,
			TablesExportBeforeRSSModifies = 901,
			TablesExportBeforeRSSSupprimes = 902,
			/// <summary>
			/// The sub-codes run 1001 to 1008. Supprimes (1002) is numbered before Modifies (1003),
			/// unlike the Nouveaux/Modifies/Supprimes order used elsewhere.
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
			/// Sub-codes 1101 to 1123 come under this stage.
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
			/// <summary>
			/// The Before codes continue the numbering instead of restarting, so each Before code
			/// equals its After code plus 11. For example, RSA is 1101 After and 1112 Before, and
			/// DIAP is 1111 After and 1122 Before.
			/// </summary>
			GenerationFichiersExportRSABefore = 1112,
			GenerationFichiersExportANOBefore = 1113,
			GenerationFichiersExportUMBefore = 1114,
			GenerationFichiersExportSTABefore = 1115,
			GenerationFichiersExportLEGBefore = 1116,
			GenerationFichiersExportRSAIndexBefore = 1117,
			GenerationFichiersExportMEDBefore = 1118,
			GenerationFichiersExportDMIBefore = 1119,
			GenerationFichiersExportPOBefore = 1120,
			GenerationFichiersExportPIEBefore = 1121,
			GenerationFichiersExportDIAPBefore = 1122,
			GenerationFichiersExportLamdaModif = 1123,
			/// <summary>
			/// This stage and the two after it have no sub-codes.
			/// </summary>
			GenerationFichiersRapport = 12,
			SauvegardeExport = 13,
			/// <summary>
			/// The highest top-level code. It shares its name with
			/// ExportStepNames.GenerationExport.
			/// </summary>
			GenerationExport = 14,
		}
	}
}
