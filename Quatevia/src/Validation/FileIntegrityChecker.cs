/*
 * Runs a validation pass over the anonymised record files of each data family that the engine
 * reports as present. AllFilesValid reads the static presence flags on MoteurGenrsa and, for each
 * enabled family, calls one per-family method. Each of those methods hands up to three files
 * (archive, interface and previous consolidated) to a RecordFilter method, together with the
 * matching FichComp target. The first false result stops the pass and is returned, so later files
 * and families are never handed to RecordFilter. The class keeps no state of its own. Its results
 * depend entirely on static flags and paths held by MoteurGenrsa and Moteur, so those must be set
 * before any call.
 */
using System.Runtime.CompilerServices;
using System.IO;
using Quatevia.Pmsi.Lamda.Metier.Genrsa;
using Quatevia.Pmsi.Lamda.Metier;
using FileRecordConversion;
using FichComp = Quatevia.Pmsi.Lamda.Metier.Genrsa.FicGenrsa.FichComp;

namespace Validation
{
	/// <summary>
	/// Every member is static and returns a bool, so callers can use any per-family method on its
	/// own as well as through AllFilesValid.
	/// </summary>
	internal class FileIntegrityChecker
	{
		/// <summary>
		/// Families are checked in a fixed order: Med, Dmi, PO, PIE, Diap, MedAtu, MedThrombo,
		/// ProthesePIP, Orp, Enq. Because &amp;&amp; short-circuits, a family whose presence flag
		/// is false is skipped and counts as valid. For example, if only the Dmi and Orp flags are
		/// true and Dmi fails, false is returned and the Orp files are never processed.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool AllFilesValid()
		{
			// The flag is tested before the call, so with the flag off MedFilesValid does not run
			// and touches no files.
			if (MoteurGenrsa.BooleenPresenceFichierMedInterface && !MedFilesValid())
			{
				return false;
			}
			if (MoteurGenrsa.BooleenPresenceFichierDmiInterface && !DmiFilesValid())
			{
				return false;
			}
			if (MoteurGenrsa.BooleenPresenceFichierPOInterface && !PoFilesValid())
			{
				return false;
			}
			if (MoteurGenrsa.BooleenPresenceFichierPIEInterface && !PieFilesValid())
			{
				return false;
			}
			if (MoteurGenrsa.BooleenPresenceFichierDiapInterface && !DiapFilesValid())
			{
				return false;
			}
			if (MoteurGenrsa.BooleenPresenceFichierMedAtuInterface && !MedAtuFilesValid())
			{
				return false;
			}
			if (MoteurGenrsa.BooleenPresenceFichierMedThromboInterface && !MedThromboFilesValid())
			{
				return false;
			}
			if (MoteurGenrsa.BooleenPresenceFichierProthesePIPInterface && !ProthesePipFilesValid())
			{
				return false;
			}
			if (MoteurGenrsa.BooleenPresenceFichierOrpInterface && !OrpFilesValid())
			{
				return false;
			}
			if (MoteurGenrsa.BooleenPresenceFichierEnqInterface && !EnqFilesValid())
			{
				return false;
			}
			// This line is reached only when every enabled family passed. With all ten flags
			// false, it returns true without checking the disk at all.
			return true;
		}

		/// <summary>
		/// A file that does not exist is treated as passing, because File.Exists is tested first.
		/// So a family with none of its three files on disk still returns true.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool MedFilesValid()
		{
			if (File.Exists(MoteurGenrsa.FichierMedArchiveAnonymise) && !RecordFilter.ConvertRecordsLength103First(MoteurGenrsa.FichierMedArchiveAnonymise, FichComp.FicMedArchiveComp))
			{
				return false;
			}
			if (File.Exists(MoteurGenrsa.FichierMedInterfaceAnonymise) && !RecordFilter.ConvertRecordsLength103First(MoteurGenrsa.FichierMedInterfaceAnonymise, FichComp.FicMedInterfaceComp))
			{
				return false;
			}
			// The previous consolidated file is only considered when a consolidated backup exists
			// and its signature is correct. If either flag is false, the file is skipped even if
			// it is on disk, and File.Exists is not even called.
			if (Moteur.BooleenSauvConsolideeExiste && Moteur.BooleenSignatureSauvConsolideeCorrecte && File.Exists(MoteurGenrsa.FichierMedConsolideePrecAnonymise) && !RecordFilter.ConvertRecordsLength103First(MoteurGenrsa.FichierMedConsolideePrecAnonymise, FichComp.FicMedConsolideePrecComp))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Same three-file pattern as MedFilesValid, but every file goes through
		/// ConvertRecordsLength66 with the Dmi FichComp targets.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool DmiFilesValid()
		{
			if (File.Exists(MoteurGenrsa.FichierDmiArchiveAnonymise) && !RecordFilter.ConvertRecordsLength66(MoteurGenrsa.FichierDmiArchiveAnonymise, FichComp.FicDmiArchiveComp))
			{
				return false;
			}
			if (File.Exists(MoteurGenrsa.FichierDmiInterfaceAnonymise) && !RecordFilter.ConvertRecordsLength66(MoteurGenrsa.FichierDmiInterfaceAnonymise, FichComp.FicDmiInterfaceComp))
			{
				return false;
			}
			if (Moteur.BooleenSauvConsolideeExiste && Moteur.BooleenSignatureSauvConsolideeCorrecte && File.Exists(MoteurGenrsa.FichierDmiConsolideePrecAnonymise) && !RecordFilter.ConvertRecordsLength66(MoteurGenrsa.FichierDmiConsolideePrecAnonymise, FichComp.FicDmiConsolideePrecComp))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// The PO files are paired with the FicPorg targets, not targets named after PO. Each one
		/// goes through ConvertRecordsLength40First.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool PoFilesValid()
		{
			if (File.Exists(MoteurGenrsa.FichierPOArchiveAnonymise) && !RecordFilter.ConvertRecordsLength40First(MoteurGenrsa.FichierPOArchiveAnonymise, FichComp.FicPorgArchiveComp))
			{
				return false;
			}
			if (File.Exists(MoteurGenrsa.FichierPOInterfaceAnonymise) && !RecordFilter.ConvertRecordsLength40First(MoteurGenrsa.FichierPOInterfaceAnonymise, FichComp.FicPorgInterfaceComp))
			{
				return false;
			}
			if (Moteur.BooleenSauvConsolideeExiste && Moteur.BooleenSignatureSauvConsolideeCorrecte && File.Exists(MoteurGenrsa.FichierPOConsolideePrecAnonymise) && !RecordFilter.ConvertRecordsLength40First(MoteurGenrsa.FichierPOConsolideePrecAnonymise, FichComp.FicPorgConsolideePrecComp))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// The PIE files use ConvertPieRecords, the only family whose RecordFilter method is not
		/// named after a record length.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool PieFilesValid()
		{
			if (File.Exists(MoteurGenrsa.FichierPIEArchiveAnonymise) && !RecordFilter.ConvertPieRecords(MoteurGenrsa.FichierPIEArchiveAnonymise, FichComp.FicPIEArchiveComp))
			{
				return false;
			}
			if (File.Exists(MoteurGenrsa.FichierPIEInterfaceAnonymise) && !RecordFilter.ConvertPieRecords(MoteurGenrsa.FichierPIEInterfaceAnonymise, FichComp.FicPIEInterfaceComp))
			{
				return false;
			}
			if (Moteur.BooleenSauvConsolideeExiste && Moteur.BooleenSignatureSauvConsolideeCorrecte && File.Exists(MoteurGenrsa.FichierPIEConsolideePrecAnonymise) && !RecordFilter.ConvertPieRecords(MoteurGenrsa.FichierPIEConsolideePrecAnonymise, FichComp.FicPIEConsolideePrecComp))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Diap uses ConvertRecordsLength40Second, a different method from the PO family's
		/// ConvertRecordsLength40First, so the two families are not interchangeable.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool DiapFilesValid()
		{
			if (File.Exists(MoteurGenrsa.FichierDiapArchiveAnonymise) && !RecordFilter.ConvertRecordsLength40Second(MoteurGenrsa.FichierDiapArchiveAnonymise, FichComp.FicDiapArchiveComp))
			{
				return false;
			}
			if (File.Exists(MoteurGenrsa.FichierDiapInterfaceAnonymise) && !RecordFilter.ConvertRecordsLength40Second(MoteurGenrsa.FichierDiapInterfaceAnonymise, FichComp.FicDiapInterfaceComp))
			{
				return false;
			}
			if (Moteur.BooleenSauvConsolideeExiste && Moteur.BooleenSignatureSauvConsolideeCorrecte && File.Exists(MoteurGenrsa.FichierDiapConsolideePrecAnonymise) && !RecordFilter.ConvertRecordsLength40Second(MoteurGenrsa.FichierDiapConsolideePrecAnonymise, FichComp.FicDiapConsolideePrecComp))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// MedAtu uses ConvertRecordsLength103Second. The Med family uses the ...First variant and
		/// MedThrombo the ...Third, so changing one of these calls does not affect the other two
		/// families.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool MedAtuFilesValid()
		{
			if (File.Exists(MoteurGenrsa.FichierMedAtuArchiveAnonymise) && !RecordFilter.ConvertRecordsLength103Second(MoteurGenrsa.FichierMedAtuArchiveAnonymise, FichComp.FicMedAtuArchiveComp))
			{
				return false;
			}
			if (File.Exists(MoteurGenrsa.FichierMedAtuInterfaceAnonymise) && !RecordFilter.ConvertRecordsLength103Second(MoteurGenrsa.FichierMedAtuInterfaceAnonymise, FichComp.FicMedAtuInterfaceComp))
			{
				return false;
			}
			if (Moteur.BooleenSauvConsolideeExiste && Moteur.BooleenSignatureSauvConsolideeCorrecte && File.Exists(MoteurGenrsa.FichierMedAtuConsolideePrecAnonymise) && !RecordFilter.ConvertRecordsLength103Second(MoteurGenrsa.FichierMedAtuConsolideePrecAnonymise, FichComp.FicMedAtuConsolideePrecComp))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// This method keeps the same archive, interface, then consolidated order as the others,
		/// and stops at the first failure.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool MedThromboFilesValid()
		{
			if (File.Exists(MoteurGenrsa.FichierMedThromboArchiveAnonymise) && !RecordFilter.ConvertRecordsLength103Third(MoteurGenrsa.FichierMedThromboArchiveAnonymise, FichComp.FicMedThromboArchiveComp))
			{
				return false;
			}
			if (File.Exists(MoteurGenrsa.FichierMedThromboInterfaceAnonymise) && !RecordFilter.ConvertRecordsLength103Third(MoteurGenrsa.FichierMedThromboInterfaceAnonymise, FichComp.FicMedThromboInterfaceComp))
			{
				return false;
			}
			if (Moteur.BooleenSauvConsolideeExiste && Moteur.BooleenSignatureSauvConsolideeCorrecte && File.Exists(MoteurGenrsa.FichierMedThromboConsolideePrecAnonymise) && !RecordFilter.ConvertRecordsLength103Third(MoteurGenrsa.FichierMedThromboConsolideePrecAnonymise, FichComp.FicMedThromboConsolideePrecComp))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// ProthesePIP files go through ConvertRecordsLength30 with the ProthesePIP FichComp
		/// targets.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool ProthesePipFilesValid()
		{
			if (File.Exists(MoteurGenrsa.FichierProthesePIPArchiveAnonymise) && !RecordFilter.ConvertRecordsLength30(MoteurGenrsa.FichierProthesePIPArchiveAnonymise, FichComp.FicProthesePIPArchiveComp))
			{
				return false;
			}
			if (File.Exists(MoteurGenrsa.FichierProthesePIPInterfaceAnonymise) && !RecordFilter.ConvertRecordsLength30(MoteurGenrsa.FichierProthesePIPInterfaceAnonymise, FichComp.FicProthesePIPInterfaceComp))
			{
				return false;
			}
			if (Moteur.BooleenSauvConsolideeExiste && Moteur.BooleenSignatureSauvConsolideeCorrecte && File.Exists(MoteurGenrsa.FichierProthesePIPConsolideePrecAnonymise) && !RecordFilter.ConvertRecordsLength30(MoteurGenrsa.FichierProthesePIPConsolideePrecAnonymise, FichComp.FicProthesePIPConsolideePrecComp))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Orp files go through ConvertRecordsLength42 with the Orp FichComp targets.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool OrpFilesValid()
		{
			if (File.Exists(MoteurGenrsa.FichierOrpArchiveAnonymise) && !RecordFilter.ConvertRecordsLength42(MoteurGenrsa.FichierOrpArchiveAnonymise, FichComp.FicOrpArchiveComp))
			{
				return false;
			}
			if (File.Exists(MoteurGenrsa.FichierOrpInterfaceAnonymise) && !RecordFilter.ConvertRecordsLength42(MoteurGenrsa.FichierOrpInterfaceAnonymise, FichComp.FicOrpInterfaceComp))
			{
				return false;
			}
			if (Moteur.BooleenSauvConsolideeExiste && Moteur.BooleenSignatureSauvConsolideeCorrecte && File.Exists(MoteurGenrsa.FichierOrpConsolideePrecAnonymise) && !RecordFilter.ConvertRecordsLength42(MoteurGenrsa.FichierOrpConsolideePrecAnonymise, FichComp.FicOrpConsolideePrecComp))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Enq is the last family that AllFilesValid checks, so it runs only after all other
		/// enabled families have passed. Its files go through ConvertRecordsLength35.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool EnqFilesValid()
		{
			if (File.Exists(MoteurGenrsa.FichierEnqArchiveAnonymise) && !RecordFilter.ConvertRecordsLength35(MoteurGenrsa.FichierEnqArchiveAnonymise, FichComp.FicEnqArchiveComp))
			{
				return false;
			}
			if (File.Exists(MoteurGenrsa.FichierEnqInterfaceAnonymise) && !RecordFilter.ConvertRecordsLength35(MoteurGenrsa.FichierEnqInterfaceAnonymise, FichComp.FicEnqInterfaceComp))
			{
				return false;
			}
			// As in every family, this check requires the same two Moteur flags. A consolidated
			// backup that exists but has a bad signature is therefore ignored rather than counted
			// as a failure.
			if (Moteur.BooleenSauvConsolideeExiste && Moteur.BooleenSignatureSauvConsolideeCorrecte && File.Exists(MoteurGenrsa.FichierEnqConsolideePrecAnonymise) && !RecordFilter.ConvertRecordsLength35(MoteurGenrsa.FichierEnqConsolideePrecAnonymise, FichComp.FicEnqConsolideePrecComp))
			{
				return false;
			}
			return true;
		}
	}
}
