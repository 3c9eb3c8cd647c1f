/*
 * Merges the data files of several establishments into one set of output files under a single
 * establishment code taken from the configuration. RestaurerDernieresArchives reads the list of
 * establishment codes into the shared tab list, sorts it, and unpacks the latest input and output
 * backup of each into the save folders. The preparation step unzips those output archives into a
 * temporary folder, computes a signature over what is left, and each file there is then routed by
 * its type to a handler. Each handler appends the file's lines to the merged file and adds to its
 * index column the last index of the establishment just before it in tab. Those last indices are
 * kept in static arrays, so one establishment's files must be handled before the next one's.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using App.Resources;
using Quatevia.Pmsi.Commun.Ini;
using Quatevia.Pmsi.Lamda.Metier.Epop;
using Quatevia.Pmsi.Lamda.Metier.Genrsa;
using Quatevia.Pmsi.Lamda.Metier.Preface;
using Quatevia.Pmsi.Lamda.Metier.Utilite;
using UtilPOP;

namespace Quatevia.Pmsi.Lamda.Metier
{
	/// <summary>
	/// Static merge routines; the public entry points are InitFusion, FusionnerGenrsa and
	/// FusionnerPreface, and all working state lives in static fields shared by them.
	/// </summary>
	public class Fusion
	{
		/// <summary>
		/// Last index seen in one column-61 file type for each establishment, stored by the
		/// position of its code in tab; the column-61 handler writes it and every shifting handler
		/// reads it.
		/// </summary>
		private static double[] noIndexBefore = new double[10];

		/// <summary>
		/// Counterpart of noIndexBefore for the other column-61 file type; the shift given to the
		/// next establishment is the larger of the two entries.
		/// </summary>
		private static double[] noIndexAfter = new double[10];

		/// <summary>
		/// Last shifted nine-character index of the RSFA Lamda file for each establishment
		/// position, read back as the shift for the next establishment.
		/// </summary>
		private static double[] noIndexRsfaLamda = new double[10];

		/// <summary>
		/// Last shifted eight-character index of the RSFA Preface file for each establishment
		/// position, used the same way as noIndexRsfaLamda.
		/// </summary>
		private static double[] noIndexRsfaPreface = new double[10];

		/// <summary>
		/// Result of ControlIntegrite.CalculVersion over the unpacked working files; a preparation
		/// method sets it and the public merge methods copy it into the engine after the merge.
		/// </summary>
		private static string signatureDonnees;

		/// <summary>
		/// Position in tab of the code in the file name being handled; it is -1 when that code is
		/// absent from tab.
		/// </summary>
		private static int noEtab;

		/// <summary>
		/// Sorted nine-character establishment codes read from the list file; a file's
		/// establishment position is its index in this list.
		/// </summary>
		private static ArrayList tab = new ArrayList();

		/// <summary>
		/// Maps a file type key to the code that picks its handler; it is built on first use and
		/// kept for later runs.
		/// </summary>
		private static Dictionary<string, int> typesFichiersGenrsa;

		public Fusion()
		{
		}

		/// <summary>
		/// Reads three settings from the Lamda configuration file into Moteur; the name patterns
		/// and output paths of every merge method are built from ChaineNoFiness, ChaineAnnee and
		/// ChainePeriode.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void InitFusion()
		{
			IniFile iniFile = new IniFile(Moteur.FichierConfigLamda);
			Moteur.ChaineNoFiness = iniFile.Lit(NativeJitHook.DecryptResourceString(3368), NativeJitHook.DecryptResourceString(3382));
			Moteur.ChaineAnnee = iniFile.Lit(NativeJitHook.DecryptResourceString(3398), NativeJitHook.DecryptResourceString(3412));
			Moteur.ChainePeriode = iniFile.Lit(NativeJitHook.DecryptResourceString(3426), NativeJitHook.DecryptResourceString(3440));
		}

		/// <summary>
		/// Runs the full Genrsa merge: restore the latest archives, merge their files, record the
		/// signature, build the export file, then back up the result; returns false after showing a
		/// message on any failure.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool FusionnerGenrsa()
		{
			try
			{
				ArrayList tableauArchive = new ArrayList();
				try
				{
					// A failure here, such as an establishment with no matching backup, is
					// reported separately and stops the merge before any working folder is
					// cleared.
					tableauArchive = RestaurerDernieresArchives(NativeJitHook.DecryptResourceString(3458));
				}
				catch (Exception ex)
				{
					string text = NativeJitHook.DecryptResourceString(3474);
					string message = NativeJitHook.DecryptResourceString(3540);
					message = message + NativeJitHook.DecryptResourceString(3700) + Environment.NewLine + Environment.NewLine + ex.Message;
					MessageBox.Show(message, text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return false;
				}
				// Clears the export and temporary folders and fills them, so signatureDonnees is
				// only valid after this call returns.
				FusionnerFichiersGenrsa(tableauArchive);
				MoteurGenrsa.ChaineSignatureArchiveEpmsi = signatureDonnees;
				MoteurGenrsa.FichierSignatureDatim = RepGenrsa.RepTravailGenrsa + Moteur.ChaineRacineNomTraitement + NativeJitHook.DecryptResourceString(3758);
				Export export = new Export();
				string path;
				// When the establishment code is being changed, the export file name uses the
				// sending name root instead of the regular treatment name root.
				if (Moteur.ChangementNoFiness)
				{
					path = RepGenrsa.ExporterGenrsa + Moteur.ChaineRacineNomTraitementEnvoi + NativeJitHook.DecryptResourceString(3788);
				}
				else
				{
					path = RepGenrsa.ExporterGenrsa + Moteur.ChaineRacineNomTraitement + NativeJitHook.DecryptResourceString(3812);
				}
				// A false result from the export ends the run without a message and without
				// creating the backup below.
				if (!export.CreerFicFusionEPmsi(RepGenrsa.WksGenrsa, path))
				{
					return false;
				}
				Sauvegarde.CreerSauvegarde(NativeJitHook.DecryptResourceString(3836), RepGenrsa.SauvIn, RepGenrsa.ExporterGenrsa, true, false);
				// The closing message only appears when at least one establishment archive was
				// restored; an empty list still runs the merge but leaves it silent.
				if (tableauArchive.Count > 0)
				{
					MessageBox.Show(NativeJitHook.DecryptResourceString(3852), NativeJitHook.DecryptResourceString(4118), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
				return true;
			}
			catch (Exception ex2)
			{
				string text2 = NativeJitHook.DecryptResourceString(4230);
				string message2 = NativeJitHook.DecryptResourceString(4342);
				message2 = message2 + NativeJitHook.DecryptResourceString(4480) + Environment.NewLine + Environment.NewLine + ex2.Message;
				MessageBox.Show(message2, text2, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return false;
			}
		}

		/// <summary>
		/// Clears the save folders of the chosen treatment, loads tab from the list file, then for
		/// each code unzips the newest matching input and output backups into those save folders;
		/// returns the output archive paths in tab order and throws when a code has no backup.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static ArrayList RestaurerDernieresArchives(string typeTraitement)
		{
			string path = Directories.Lamda + NativeJitHook.DecryptResourceString(4538);
			string ligne = string.Empty;
			// The type argument is compared with separate resource strings, and only a match
			// clears a pair of save folders; the RepGenrsa pair and the RepPreface pair are each
			// tied to one comparison.
			if (typeTraitement == NativeJitHook.DecryptResourceString(4562))
			{
				Quatevia.Pmsi.Utils.Dossier.SupprimeFichiers(RepGenrsa.SauvIn);
				Quatevia.Pmsi.Utils.Dossier.SupprimeFichiers(RepGenrsa.SauvOut);
			}
			else if (typeTraitement == NativeJitHook.DecryptResourceString(4578))
			{
				Quatevia.Pmsi.Utils.Dossier.SupprimeFichiers(RepPreface.SauvIn);
				Quatevia.Pmsi.Utils.Dossier.SupprimeFichiers(RepPreface.SauvOut);
			}
			// tab is emptied first because it is shared and would otherwise keep codes from an
			// earlier run.
			tab.Clear();
			if (File.Exists(path))
			{
				using (StreamReader streamReader = new StreamReader(path, Encoding.Default))
				{
					while ((ligne = streamReader.ReadLine()) != null)
					{
						// Only the first nine characters of each line are kept; a shorter line
						// makes Substring throw, which the caller reports as a restore error.
						tab.Add(ligne.Substring(0, 9));
					}
				}
			}
			// With no code listed, the shared empty list itself is returned, so the caller merges
			// nothing and skips its final message.
			if (tab.Count == 0)
			{
				string message = NativeJitHook.DecryptResourceString(4596);
				MessageBox.Show(message, NativeJitHook.DecryptResourceString(4802), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return tab;
			}
			// Sorting fixes each establishment's position, and therefore which establishment
			// supplies the index shift to which.
			tab.Sort();
			ArrayList archives = new ArrayList();
			foreach (string etablissement in tab)
			{
				string noFiness = etablissement.Substring(0, 9);
				string[] fileSystemEntries;
				// The search pattern combines the code with the configured year and period, and
				// looks in the Genrsa or the Preface backup folder depending on the branch.
				if (typeTraitement == NativeJitHook.DecryptResourceString(4868))
				{
					string motif = noFiness + NativeJitHook.DecryptResourceString(4884) + Moteur.ChaineAnnee + NativeJitHook.DecryptResourceString(4890) + Moteur.ChainePeriode + NativeJitHook.DecryptResourceString(4896);
					fileSystemEntries = Directory.GetFileSystemEntries(RepGenrsa.SauvegardeGenrsa, motif);
				}
				else
				{
					string motif = noFiness + NativeJitHook.DecryptResourceString(4928) + Moteur.ChaineAnnee + NativeJitHook.DecryptResourceString(4934) + Moteur.ChainePeriode + NativeJitHook.DecryptResourceString(4940);
					fileSystemEntries = Directory.GetFileSystemEntries(RepPreface.SauvegardePreface, motif);
				}
				ArrayList horodatages = new ArrayList();
				foreach (string entree in fileSystemEntries)
				{
					// Keeps only the text after the last separator, so the fixed offsets below
					// count from the start of the bare file name.
					int position = entree.LastIndexOf(NativeJitHook.DecryptResourceString(4978));
					string nomFichier = entree.Substring(position + 1);
					string horodatage = string.Empty;
					// The fourteen-character timestamp starts at offset 17, or at 18 once the
					// period value is 10 or more.
					if (Convert.ToInt32(Moteur.ChainePeriode) < 10)
					{
						horodatage = nomFichier.Substring(17, 14);
						// Reorders ddMMyyyyhhmmss into yyyyMMddhhmmss, so a plain string sort puts
						// the newest backup last.
						horodatage = horodatage.Substring(4, 4) + horodatage.Substring(2, 2) + horodatage.Substring(0, 2) + horodatage.Substring(8);
						horodatages.Add(horodatage);
					}
					else
					{
						horodatage = nomFichier.Substring(18, 14);
						horodatage = horodatage.Substring(4, 4) + horodatage.Substring(2, 2) + horodatage.Substring(0, 2) + horodatage.Substring(8);
						horodatages.Add(horodatage);
					}
				}
				// After sorting, the last entry is the most recent backup of this establishment.
				horodatages.Sort();
				if (horodatages.Count > 0)
				{
					string archiveSortie = string.Empty;
					string archiveEntree = string.Empty;
					string arg = horodatages[horodatages.Count - 1].ToString();
					// Puts the chosen timestamp back into ddMMyyyyhhmmss form, the form it has
					// inside the backup file names, before the archive paths are rebuilt.
					arg = arg.Substring(6, 2) + arg.Substring(4, 2) + arg.Substring(0, 4) + arg.Substring(8);
					if (typeTraitement == NativeJitHook.DecryptResourceString(4984))
					{
						archiveSortie = RepGenrsa.SauvegardeGenrsa + noFiness + NativeJitHook.DecryptResourceString(5000) + Moteur.ChaineAnnee + NativeJitHook.DecryptResourceString(5006) + Moteur.ChainePeriode + NativeJitHook.DecryptResourceString(5012) + arg + NativeJitHook.DecryptResourceString(5018);
						archiveEntree = RepGenrsa.SauvegardeGenrsa + noFiness + NativeJitHook.DecryptResourceString(5046) + Moteur.ChaineAnnee + NativeJitHook.DecryptResourceString(5052) + Moteur.ChainePeriode + NativeJitHook.DecryptResourceString(5058) + arg + NativeJitHook.DecryptResourceString(5064);
						// The input archive goes to SauvIn and the output archive to SauvOut;
						// these files are unzipped in addition to being returned.
						Util.DezipperDossier(archiveEntree, RepGenrsa.SauvIn);
						Util.DezipperDossier(archiveSortie, RepGenrsa.SauvOut);
					}
					else
					{
						archiveSortie = RepPreface.SauvegardePreface + noFiness + NativeJitHook.DecryptResourceString(5090) + Moteur.ChaineAnnee + NativeJitHook.DecryptResourceString(5096) + Moteur.ChainePeriode + NativeJitHook.DecryptResourceString(5102) + arg + NativeJitHook.DecryptResourceString(5108);
						archiveEntree = RepPreface.SauvegardePreface + noFiness + NativeJitHook.DecryptResourceString(5142) + Moteur.ChaineAnnee + NativeJitHook.DecryptResourceString(5148) + Moteur.ChainePeriode + NativeJitHook.DecryptResourceString(5154) + arg + NativeJitHook.DecryptResourceString(5160);
						Util.DezipperDossier(archiveEntree, RepPreface.SauvIn);
						Util.DezipperDossier(archiveSortie, RepPreface.SauvOut);
					}
					// Only the output archive path is returned; the preparation step unzips these
					// into the temporary folder for merging.
					archives.Add(archiveSortie);
				}
				else
				{
					// An establishment without any matching backup stops the whole restore; the
					// message ends with its code.
					Exception ex = new Exception(NativeJitHook.DecryptResourceString(5192) + noFiness);
					throw ex;
				}
			}
			return archives;
		}

		/// <summary>
		/// Unpacks the archives, then handles every temporary file in name order and dispatches it
		/// by type to the handler that knows where its index column is; files of an unknown type
		/// are skipped.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool FusionnerFichiersGenrsa(ArrayList archives)
		{
			PreparerEspaceGenrsa(archives);
			ArrayList fichiers = new ArrayList();
			string[] files = Directory.GetFiles(RepGenrsa.WksTemp);
			fichiers.AddRange(files);
			fichiers.Sort();
			foreach (string fichier in fichiers)
			{
				// The separator is kept at the start of nomFichier, which is why the code is read
				// from offset 1 and not 0.
				string nomFichier = fichier.Substring(fichier.LastIndexOf(NativeJitHook.DecryptResourceString(5326)));
				// Because the temporary files are sorted by name and the names begin with the
				// code, all files of one establishment are handled before those of the next code
				// in tab.
				noEtab = tab.IndexOf(nomFichier.Substring(1, 9));
				// The type key is a resource prefix followed by the file's ending from its last
				// marker, marker included, and it must match a dictionary key exactly.
				string typeFichier = NativeJitHook.DecryptResourceString(5332) + nomFichier.Substring(nomFichier.LastIndexOf(NativeJitHook.DecryptResourceString(5338)));
				if (fichiers.Count == 0)
				{
					continue;
				}
				// The 31 keys map to codes 0 to 30; each code picks one handler in the switch
				// below.
				if (typesFichiersGenrsa == null)
				{
					Dictionary<string, int> types = new Dictionary<string, int>(31);
					types.Add(NativeJitHook.DecryptResourceString(5344), 0);
					types.Add(NativeJitHook.DecryptResourceString(5372), 1);
					types.Add(NativeJitHook.DecryptResourceString(5398), 2);
					types.Add(NativeJitHook.DecryptResourceString(5426), 3);
					types.Add(NativeJitHook.DecryptResourceString(5452), 4);
					types.Add(NativeJitHook.DecryptResourceString(5482), 5);
					types.Add(NativeJitHook.DecryptResourceString(5512), 6);
					types.Add(NativeJitHook.DecryptResourceString(5540), 7);
					types.Add(NativeJitHook.DecryptResourceString(5570), 8);
					types.Add(NativeJitHook.DecryptResourceString(5598), 9);
					types.Add(NativeJitHook.DecryptResourceString(5626), 10);
					types.Add(NativeJitHook.DecryptResourceString(5654), 11);
					types.Add(NativeJitHook.DecryptResourceString(5684), 12);
					types.Add(NativeJitHook.DecryptResourceString(5718), 13);
					types.Add(NativeJitHook.DecryptResourceString(5760), 14);
					types.Add(NativeJitHook.DecryptResourceString(5788), 15);
					types.Add(NativeJitHook.DecryptResourceString(5816), 16);
					types.Add(NativeJitHook.DecryptResourceString(5842), 17);
					types.Add(NativeJitHook.DecryptResourceString(5870), 18);
					types.Add(NativeJitHook.DecryptResourceString(5896), 19);
					types.Add(NativeJitHook.DecryptResourceString(5922), 20);
					types.Add(NativeJitHook.DecryptResourceString(5948), 21);
					types.Add(NativeJitHook.DecryptResourceString(5976), 22);
					types.Add(NativeJitHook.DecryptResourceString(6008), 23);
					types.Add(NativeJitHook.DecryptResourceString(6048), 24);
					types.Add(NativeJitHook.DecryptResourceString(6076), 25);
					types.Add(NativeJitHook.DecryptResourceString(6102), 26);
					types.Add(NativeJitHook.DecryptResourceString(6130), 27);
					types.Add(NativeJitHook.DecryptResourceString(6156), 28);
					types.Add(NativeJitHook.DecryptResourceString(6186), 29);
					types.Add(NativeJitHook.DecryptResourceString(6210), 30);
					typesFichiersGenrsa = types;
				}
				int codeType;
				if (!typesFichiersGenrsa.TryGetValue(typeFichier, out codeType))
				{
					continue;
				}
				// Handlers differ only in where the index sits: fixed columns 21, 61, 26 or 18,
				// semicolon field 4 or 2, or no index at all.
				switch (codeType)
				{
				case 0:
				case 1:
					FusionnerFichierIndexColonne21(fichier, noEtab, typeFichier);
					break;
				case 2:
				case 3:
					// This handler also records the establishment's last index, so for each
					// establishment it must run before the next establishment's files are shifted.
					FusionnerFichierIndexColonne61(fichier, noEtab, typeFichier);
					break;
				case 4:
				case 5:
				case 6:
				case 7:
				case 8:
				case 9:
				case 10:
				case 11:
				case 12:
				case 13:
				case 14:
				case 15:
				case 16:
				case 17:
				case 18:
				case 19:
				case 20:
				case 21:
				case 22:
				case 23:
					FusionnerFichierIndexColonne26(fichier, noEtab, typeFichier);
					break;
				case 24:
				case 25:
					FusionnerFichierCsvIndexChamp4(fichier, noEtab, typeFichier);
					break;
				case 26:
				case 27:
					FusionnerFichierIndexColonne18(fichier, noEtab, typeFichier);
					break;
				case 28:
					FusionnerFichierCsvIndexChamp2(fichier, noEtab, typeFichier);
					break;
				case 29:
				case 30:
					// These types are only given the new establishment code; no index is changed.
					FusionnerFichierSansIndex(fichier, noEtab, typeFichier);
					break;
				}
			}
			return true;
		}

		/// <summary>
		/// Empties the export and temporary folders, unzips every output archive into the temporary
		/// folder, deletes files with either of two excluded three-letter extensions, and computes
		/// signatureDonnees over the remaining sorted paths.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void PreparerEspaceGenrsa(ArrayList archives)
		{
			// The handlers open their output files in append mode, so clearing the export folder
			// here makes each run start from empty merged files.
			Quatevia.Pmsi.Utils.Dossier.SupprimeFichiers(RepGenrsa.ExporterGenrsa);
			Quatevia.Pmsi.Utils.Dossier.SupprimeFichiers(RepGenrsa.WksTemp);
			foreach (string item in archives)
			{
				Util.DezipperDossier(item, RepGenrsa.WksTemp);
			}
			string[] files = Directory.GetFiles(RepGenrsa.WksTemp);
			foreach (string fichier in files)
			{
				// Takes the three characters after the last dot; a file with no dot or a shorter
				// extension makes Substring throw.
				string extension = fichier.Substring(fichier.LastIndexOf('.')).Substring(1, 3);
				if (extension == NativeJitHook.DecryptResourceString(6236) || extension == NativeJitHook.DecryptResourceString(6246))
				{
					File.Delete(fichier);
				}
			}
			files = Directory.GetFiles(RepGenrsa.WksTemp);
			// Sorting makes the signature independent of the order in which the directory lists
			// its files.
			Array.Sort(files);
			signatureDonnees = ControlIntegrite.CalculVersion(files);
		}

		/// <summary>
		/// Appends a file to its merged output with the code replaced and the ten-digit index at
		/// column 21 moved past the previous establishment's indices; it does not record any index.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void FusionnerFichierIndexColonne21(string cheminFichier, int indexEtab, string typeFichier)
		{
			bool decaler;
			double decalage;
			// The first establishment in tab keeps its indices; every later one is shifted by the
			// larger last index recorded for the one before it.
			if (indexEtab == 0)
			{
				decalage = 0.0;
				decaler = false;
			}
			else
			{
				decaler = true;
				// Example: with 120 and 135 recorded for the previous establishment, the shift is
				// 135.
				decalage = (noIndexBefore[indexEtab - 1] > noIndexAfter[indexEtab - 1]) ? noIndexBefore[indexEtab - 1] : noIndexAfter[indexEtab - 1];
			}
			// The output name is built from the configured code, year and period plus a suffix
			// chosen by the file type, so every establishment's file of a type lands in the same
			// file.
			string cheminSortie = RepGenrsa.ExporterGenrsa + Moteur.ChaineNoFiness + NativeJitHook.DecryptResourceString(6256) + Moteur.ChaineAnnee + NativeJitHook.DecryptResourceString(6262) + Moteur.ChainePeriode + NativeJitHook.DecryptResourceString(6268);
			if (typeFichier == NativeJitHook.DecryptResourceString(6274))
			{
				cheminSortie += NativeJitHook.DecryptResourceString(6302);
			}
			else
			{
				cheminSortie += NativeJitHook.DecryptResourceString(6326);
			}
			using (StreamReader streamReader = new StreamReader(cheminFichier, Encoding.Default))
			{
				// Appending is what joins establishments together; each new establishment's lines
				// follow the earlier ones.
				using (StreamWriter streamWriter = new StreamWriter(cheminSortie, append: true, Encoding.Default))
				{
					string ligne;
					while ((ligne = streamReader.ReadLine()) != null)
					{
						// The first nine characters, the establishment code, are replaced by the
						// configured code on every line.
						ligne = Moteur.ChaineNoFiness + ligne.Substring(9);
						if (decaler)
						{
							double index = Convert.ToInt32(ligne.Substring(21, 10));
							double nouvelIndex = index + decalage;
							// Example: "0000000007" with a shift of 135 becomes 142 written as
							// "0000000142"; PadLeft only pads and never cuts a longer value.
							ligne = ligne.Substring(0, 21) + nouvelIndex.ToString().PadLeft(10, '0') + ligne.Substring(31);
							streamWriter.WriteLine(ligne);
						}
						else
						{
							streamWriter.WriteLine(ligne);
						}
					}
				}
			}
		}

		/// <summary>
		/// Same append and shift as the column-21 handler but at column 61, and it also stores the
		/// last value it wrote into noIndexBefore or noIndexAfter for this establishment's
		/// position.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void FusionnerFichierIndexColonne61(string cheminFichier, int indexEtab, string typeFichier)
		{
			bool decaler;
			double decalage;
			double dernierIndex = 0.0;
			if (indexEtab == 0)
			{
				decalage = 0.0;
				decaler = false;
			}
			else
			{
				decaler = true;
				decalage = (noIndexBefore[indexEtab - 1] > noIndexAfter[indexEtab - 1]) ? noIndexBefore[indexEtab - 1] : noIndexAfter[indexEtab - 1];
			}
			string cheminSortie = RepGenrsa.ExporterGenrsa + Moteur.ChaineNoFiness + NativeJitHook.DecryptResourceString(6348) + Moteur.ChaineAnnee + NativeJitHook.DecryptResourceString(6354) + Moteur.ChainePeriode + NativeJitHook.DecryptResourceString(6360);
			if (typeFichier == NativeJitHook.DecryptResourceString(6366))
			{
				cheminSortie += NativeJitHook.DecryptResourceString(6394);
			}
			else
			{
				cheminSortie += NativeJitHook.DecryptResourceString(6418);
			}
			using (StreamReader streamReader = new StreamReader(cheminFichier, Encoding.Default))
			{
				using (StreamWriter streamWriter = new StreamWriter(cheminSortie, append: true, Encoding.Default))
				{
					string ligne;
					while ((ligne = streamReader.ReadLine()) != null)
					{
						ligne = Moteur.ChaineNoFiness + ligne.Substring(9);
						// The value recorded includes the shift. It is therefore a running total
						// across establishments, not the establishment's own last index.
						dernierIndex = Convert.ToDouble(ligne.Substring(61, 10)) + decalage;
						if (decaler)
						{
							double index = Convert.ToInt32(ligne.Substring(61, 10));
							double nouvelIndex = index + decalage;
							ligne = ligne.Substring(0, 61) + nouvelIndex.ToString().PadLeft(10, '0') + ligne.Substring(71);
							streamWriter.WriteLine(ligne);
						}
						else
						{
							streamWriter.WriteLine(ligne);
						}
					}
				}
			}
			// Which array is filled depends on the file type, so the two column-61 types keep
			// separate totals; an empty file records 0, giving the next establishment no shift
			// from this type.
			if (typeFichier == NativeJitHook.DecryptResourceString(6440))
			{
				noIndexBefore[indexEtab] = dernierIndex;
			}
			else
			{
				noIndexAfter[indexEtab] = dernierIndex;
			}
		}

		/// <summary>
		/// Appends a file with the code replaced and the ten-digit index at column 26 shifted; the
		/// output name takes the type key without its first two characters, so each of the twenty
		/// types mapped here gets its own merged file.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void FusionnerFichierIndexColonne26(string cheminFichier, int indexEtab, string typeFichier)
		{
			double index = 0.0;
			double nouvelIndex = 0.0;
			double decalage = 0.0;
			string ligne = string.Empty;
			string cheminSortie = string.Empty;
			cheminSortie = RepGenrsa.ExporterGenrsa + Moteur.ChaineNoFiness + NativeJitHook.DecryptResourceString(6468) + Moteur.ChaineAnnee + NativeJitHook.DecryptResourceString(6474) + Moteur.ChainePeriode + NativeJitHook.DecryptResourceString(6480);
			cheminSortie += typeFichier.Substring(2);
			bool decaler;
			if (indexEtab == 0)
			{
				decalage = 0.0;
				decaler = false;
			}
			else
			{
				decaler = true;
				decalage = ((noIndexBefore[indexEtab - 1] > noIndexAfter[indexEtab - 1]) ? noIndexBefore[indexEtab - 1] : noIndexAfter[indexEtab - 1]);
			}
			using (StreamReader streamReader = new StreamReader(cheminFichier, Encoding.Default))
			{
				using (StreamWriter streamWriter = new StreamWriter(cheminSortie, append: true, Encoding.Default))
				{
					while ((ligne = streamReader.ReadLine()) != null)
					{
						ligne = Moteur.ChaineNoFiness + ligne.Substring(9);
						if (decaler)
						{
							index = Convert.ToDouble(ligne.Substring(26, 10));
							nouvelIndex = index + decalage;
							ligne = ligne.Substring(0, 26) + nouvelIndex.ToString().PadLeft(10, '0') + ligne.Substring(36);
							streamWriter.WriteLine(ligne);
						}
						else
						{
							streamWriter.WriteLine(ligne);
						}
					}
				}
			}
		}

		/// <summary>
		/// Appends a file with the code replaced and the ten-digit index at column 18 shifted; it
		/// records nothing for later establishments.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void FusionnerFichierIndexColonne18(string cheminFichier, int indexEtab, string typeFichier)
		{
			bool decaler;
			double decalage;
			if (indexEtab == 0)
			{
				decalage = 0.0;
				decaler = false;
			}
			else
			{
				decaler = true;
				decalage = (noIndexBefore[indexEtab - 1] > noIndexAfter[indexEtab - 1]) ? noIndexBefore[indexEtab - 1] : noIndexAfter[indexEtab - 1];
			}
			string cheminSortie = RepGenrsa.ExporterGenrsa + Moteur.ChaineNoFiness + NativeJitHook.DecryptResourceString(6486) + Moteur.ChaineAnnee + NativeJitHook.DecryptResourceString(6492) + Moteur.ChainePeriode + NativeJitHook.DecryptResourceString(6498);
			if (typeFichier == NativeJitHook.DecryptResourceString(6504))
			{
				cheminSortie += NativeJitHook.DecryptResourceString(6532);
			}
			else
			{
				cheminSortie += NativeJitHook.DecryptResourceString(6556);
			}
			using (StreamReader streamReader = new StreamReader(cheminFichier, Encoding.Default))
			{
				using (StreamWriter streamWriter = new StreamWriter(cheminSortie, append: true, Encoding.Default))
				{
					string ligne;
					while ((ligne = streamReader.ReadLine()) != null)
					{
						ligne = Moteur.ChaineNoFiness + ligne.Substring(9);
						if (decaler)
						{
							double index = Convert.ToInt32(ligne.Substring(18, 10));
							double nouvelIndex = index + decalage;
							ligne = ligne.Substring(0, 18) + nouvelIndex.ToString().PadLeft(10, '0') + ligne.Substring(28);
							streamWriter.WriteLine(ligne);
						}
						else
						{
							streamWriter.WriteLine(ligne);
						}
					}
				}
			}
		}

		/// <summary>
		/// Rebuilds each semicolon-separated line around the configured code and a shifted,
		/// ten-digit field 4; field 5 gives how many further fields follow and are copied.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void FusionnerFichierCsvIndexChamp4(string cheminFichier, int indexEtab, string typeFichier)
		{
			bool decaler;
			double decalage;
			double nouvelIndex;
			int nbChamps = 0;
			string[] champs = null;
			string ligne = string.Empty;
			if (indexEtab == 0)
			{
				decalage = 0.0;
				decaler = false;
			}
			else
			{
				decaler = true;
				decalage = ((noIndexBefore[indexEtab - 1] > noIndexAfter[indexEtab - 1]) ? noIndexBefore[indexEtab - 1] : noIndexAfter[indexEtab - 1]);
			}
			string cheminSortie = string.Empty;
			cheminSortie = RepGenrsa.ExporterGenrsa + Moteur.ChaineNoFiness + NativeJitHook.DecryptResourceString(6578) + Moteur.ChaineAnnee + NativeJitHook.DecryptResourceString(6584) + Moteur.ChainePeriode + NativeJitHook.DecryptResourceString(6590);
			if (typeFichier == NativeJitHook.DecryptResourceString(6596))
			{
				cheminSortie += NativeJitHook.DecryptResourceString(6624);
			}
			else
			{
				cheminSortie += NativeJitHook.DecryptResourceString(6648);
			}
			using (StreamReader streamReader = new StreamReader(cheminFichier, Encoding.Default))
			{
				using (StreamWriter streamWriter = new StreamWriter(cheminSortie, append: true, Encoding.Default))
				{
					while ((ligne = streamReader.ReadLine()) != null)
					{
						// Field 0, the establishment code, is not copied; the configured code
						// takes its place in the rebuilt line.
						champs = ligne.Split(';');
						if (decaler)
						{
							double index = Convert.ToDouble(champs[4]);
							nouvelIndex = index + decalage;
						}
						else
						{
							nouvelIndex = Convert.ToDouble(champs[4]);
						}
						nbChamps = Convert.ToInt32(champs[5]);
						// The index is padded to ten digits even when it is not shifted, so
						// unshifted lines may change width too.
						ligne = Moteur.ChaineNoFiness + NativeJitHook.DecryptResourceString(6670) + champs[1] + NativeJitHook.DecryptResourceString(6676) + champs[2] + NativeJitHook.DecryptResourceString(6682) + champs[3] + NativeJitHook.DecryptResourceString(6688) + nouvelIndex.ToString().PadLeft(10, '0') + NativeJitHook.DecryptResourceString(6694) + champs[5] + NativeJitHook.DecryptResourceString(6700);
						// Example: field 5 equal to 2 copies fields 6 and 7, each followed by a
						// separator; fewer fields than announced makes the indexing throw.
						for (int i = 0; i < nbChamps; i++)
						{
							ligne = ligne + champs[i + 6] + NativeJitHook.DecryptResourceString(6706);
						}
						// Drops the last character, left by the separator appended after the final
						// extra field.
						if (nbChamps > 0)
						{
							ligne = ligne.Substring(0, ligne.Length - 1);
						}
						streamWriter.WriteLine(ligne);
					}
				}
			}
		}

		/// <summary>
		/// Runs the Preface merge with the same sequence as FusionnerGenrsa, but with the Preface
		/// folders, the RSFA handlers and Export.Creer to build the result.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool FusionnerPreface()
		{
			try
			{
				ArrayList tableauArchive = new ArrayList();
				try
				{
					tableauArchive = RestaurerDernieresArchives(NativeJitHook.DecryptResourceString(6718));
				}
				catch (Exception ex)
				{
					string text = NativeJitHook.DecryptResourceString(6736);
					string message = NativeJitHook.DecryptResourceString(6802);
					message = message + NativeJitHook.DecryptResourceString(6962) + Environment.NewLine + Environment.NewLine + ex.Message;
					MessageBox.Show(message, text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return false;
				}
				// Sets signatureDonnees through PreparerEspacePreface, which is why the signature
				// is copied only after this call.
				FusionnerFichiersPreface(tableauArchive);
				MoteurPreface.ChaineSignatureArchiveEpmsi = signatureDonnees;
				MoteurPreface.FichierSignatureDatim = RepPreface.RepTravailPreface + Moteur.ChaineRacineNomTraitement + NativeJitHook.DecryptResourceString(7020);
				Export export = new Export();
				// A false result from the export ends the run without a message and without a
				// backup.
				if (!export.Creer(NativeJitHook.DecryptResourceString(7048)))
				{
					return false;
				}
				Sauvegarde.CreerSauvegarde(NativeJitHook.DecryptResourceString(7066), RepPreface.SauvIn, RepPreface.ExporterPreface, true, false);
				if (tableauArchive.Count > 0)
				{
					MessageBox.Show(NativeJitHook.DecryptResourceString(7084), NativeJitHook.DecryptResourceString(7344), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
				return true;
			}
			catch (Exception ex2)
			{
				string text2 = NativeJitHook.DecryptResourceString(7448);
				string message2 = NativeJitHook.DecryptResourceString(7552);
				message2 = message2 + NativeJitHook.DecryptResourceString(7738) + Environment.NewLine + Environment.NewLine + ex2.Message;
				MessageBox.Show(message2, text2, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return false;
			}
		}

		/// <summary>
		/// Preface counterpart of PreparerEspaceGenrsa: same clearing, unzipping, extension filter
		/// and signature, over the Preface export and temporary folders.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void PreparerEspacePreface(ArrayList archives)
		{
			Quatevia.Pmsi.Utils.Dossier.SupprimeFichiers(RepPreface.ExporterPreface);
			Quatevia.Pmsi.Utils.Dossier.SupprimeFichiers(RepPreface.WksTemp);
			foreach (string item in archives)
			{
				Util.DezipperDossier(item, RepPreface.WksTemp);
			}
			string[] files = Directory.GetFiles(RepPreface.WksTemp);
			foreach (string fichier in files)
			{
				string extension = fichier.Substring(fichier.LastIndexOf('.')).Substring(1, 3);
				if (extension == NativeJitHook.DecryptResourceString(7796) || extension == NativeJitHook.DecryptResourceString(7806))
				{
					File.Delete(fichier);
				}
			}
			files = Directory.GetFiles(RepPreface.WksTemp);
			Array.Sort(files);
			signatureDonnees = ControlIntegrite.CalculVersion(files);
		}

		/// <summary>
		/// Handles every unpacked Preface file in name order; only the two RSFA types are merged
		/// and every other file is ignored.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool FusionnerFichiersPreface(ArrayList archives)
		{
			PreparerEspacePreface(archives);
			ArrayList fichiers = new ArrayList();
			string[] files = Directory.GetFiles(RepPreface.WksTemp);
			fichiers.AddRange(files);
			fichiers.Sort();
			foreach (string fichier in fichiers)
			{
				// As in the Genrsa loop, the separator stays at the start of the name, so the code
				// is read from offset 1.
				string nomFichier = fichier.Substring(fichier.LastIndexOf(NativeJitHook.DecryptResourceString(7816)));
				noEtab = tab.IndexOf(nomFichier.Substring(1, 9));
				string typeFichier = NativeJitHook.DecryptResourceString(7822) + nomFichier.Substring(nomFichier.LastIndexOf(NativeJitHook.DecryptResourceString(7828)));
				if (fichiers.Count == 0)
				{
					continue;
				}
				if (typeFichier == NativeJitHook.DecryptResourceString(7834))
				{
					FusionnerFichierRsfaPreface(fichier, noEtab, typeFichier);
				}
				else if (typeFichier == NativeJitHook.DecryptResourceString(7858))
				{
					FusionnerFichierRsfaLamda(fichier, noEtab, typeFichier);
				}
			}
			return true;
		}

		/// <summary>
		/// Appends an RSFA Preface file shifting two indices at once, the nine characters at column
		/// 9 by the previous Lamda total and the eight at column 18 by the previous Preface total,
		/// and records only the Preface total.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void FusionnerFichierRsfaPreface(string cheminFichier, int indexEtab, string typeFichier)
		{
			double decalageLamda;
			double decalagePreface;
			double indexLamda = 0.0;
			double nouvelIndexLamda = 0.0;
			double indexPreface = 0.0;
			double nouvelIndexPreface = 0.0;
			string ligne = string.Empty;
			bool decaler;
			if (indexEtab == 0)
			{
				decalageLamda = 0.0;
				decalagePreface = 0.0;
				decaler = false;
			}
			else
			{
				decaler = true;
				// The Lamda shift comes from totals that only the RSFA Lamda handler writes, so
				// that file of the previous establishment must already have been handled.
				decalageLamda = noIndexRsfaLamda[indexEtab - 1];
				decalagePreface = noIndexRsfaPreface[indexEtab - 1];
			}
			string cheminSortie = RepPreface.ExporterPreface + Moteur.ChaineNoFiness + NativeJitHook.DecryptResourceString(7888) + Moteur.ChaineAnnee + NativeJitHook.DecryptResourceString(7894) + Moteur.ChainePeriode + NativeJitHook.DecryptResourceString(7900);
			using (StreamReader streamReader = new StreamReader(cheminFichier, Encoding.Default))
			{
				using (StreamWriter streamWriter = new StreamWriter(cheminSortie, append: true, Encoding.Default))
				{
					while ((ligne = streamReader.ReadLine()) != null)
					{
						// Blank lines are skipped and are not written to the merged file.
						if (ligne.Trim().Length > 0)
						{
							ligne = Moteur.ChaineNoFiness + ligne.Substring(9);
							if (decaler)
							{
								indexLamda = Convert.ToInt32(ligne.Substring(9, 9));
								nouvelIndexLamda = indexLamda + decalageLamda;
								indexPreface = Convert.ToInt32(ligne.Substring(18, 8));
								nouvelIndexPreface = indexPreface + decalagePreface;
								// Example: with shifts of 50 and 30, indices 000000004 and
								// 00000002 become 000000054 and 00000032.
								ligne = ligne.Substring(0, 9) + nouvelIndexLamda.ToString().PadLeft(9, '0') + nouvelIndexPreface.ToString().PadLeft(8, '0') + ligne.Substring(26);
								streamWriter.WriteLine(ligne);
							}
							else
							{
								// Unshifted values are still read, so the first establishment's
								// last Preface index is recorded too.
								nouvelIndexLamda = Convert.ToInt32(ligne.Substring(9, 9));
								nouvelIndexPreface = Convert.ToInt32(ligne.Substring(18, 8));
								streamWriter.WriteLine(ligne);
							}
						}
					}
				}
			}
			// The value kept is from the last non-blank line, already shifted, which makes it a
			// running total across establishments; with no such line it is 0.
			noIndexRsfaPreface[indexEtab] = nouvelIndexPreface;
		}

		/// <summary>
		/// Appends an RSFA Lamda file with the nine-character index at column 9 shifted by the
		/// previous establishment's total, then records its own last index for the next one.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void FusionnerFichierRsfaLamda(string cheminFichier, int indexEtab, string typeFichier)
		{
			double decalage;
			double index = 0.0;
			double nouvelIndex = 0.0;
			string ligne = string.Empty;
			bool decaler;
			if (indexEtab == 0)
			{
				decalage = 0.0;
				decaler = false;
			}
			else
			{
				decaler = true;
				decalage = noIndexRsfaLamda[indexEtab - 1];
			}
			string cheminSortie = string.Empty;
			cheminSortie = RepPreface.ExporterPreface + Moteur.ChaineNoFiness + NativeJitHook.DecryptResourceString(7922) + Moteur.ChaineAnnee + NativeJitHook.DecryptResourceString(7928) + Moteur.ChainePeriode + NativeJitHook.DecryptResourceString(7934);
			using (StreamReader streamReader = new StreamReader(cheminFichier, Encoding.Default))
			{
				using (StreamWriter streamWriter = new StreamWriter(cheminSortie, append: true, Encoding.Default))
				{
					while ((ligne = streamReader.ReadLine()) != null)
					{
						if (ligne.Trim().Length > 0)
						{
							ligne = Moteur.ChaineNoFiness + ligne.Substring(9);
							if (decaler)
							{
								index = Convert.ToInt32(ligne.Substring(9, 9));
								nouvelIndex = index + decalage;
								ligne = ligne.Substring(0, 9) + nouvelIndex.ToString().PadLeft(9, '0') + ligne.Substring(18);
								streamWriter.WriteLine(ligne);
							}
							else
							{
								nouvelIndex = Convert.ToInt32(ligne.Substring(9, 9));
								streamWriter.WriteLine(ligne);
							}
						}
					}
				}
			}
			// Stores the last non-blank line's index, shifted, or 0 for a file without such lines.
			noIndexRsfaLamda[indexEtab] = nouvelIndex;
		}

		/// <summary>
		/// Rebuilds each semicolon-separated line from fields 1 to 4 under the configured code,
		/// shifting field 2 and padding it to ten digits only when shifting.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void FusionnerFichierCsvIndexChamp2(string cheminFichier, int indexEtab, string typeFichier)
		{
			bool decaler;
			double decalage;
			if (indexEtab == 0)
			{
				decalage = 0.0;
				decaler = false;
			}
			else
			{
				decaler = true;
				decalage = ((noIndexBefore[indexEtab - 1] > noIndexAfter[indexEtab - 1]) ? noIndexBefore[indexEtab - 1] : noIndexAfter[indexEtab - 1]);
			}
			string cheminSortie = string.Empty;
			cheminSortie = RepGenrsa.ExporterGenrsa + Moteur.ChaineNoFiness + NativeJitHook.DecryptResourceString(7962) + Moteur.ChaineAnnee + NativeJitHook.DecryptResourceString(7968) + Moteur.ChainePeriode + NativeJitHook.DecryptResourceString(7974);
			using (StreamReader streamReader = new StreamReader(cheminFichier, Encoding.Default))
			{
				using (StreamWriter streamWriter = new StreamWriter(cheminSortie, append: true, Encoding.Default))
				{
					string ligne;
					while ((ligne = streamReader.ReadLine()) != null)
					{
						// Fields beyond index 4 are not carried into the rebuilt line, and a line
						// with fewer than five fields makes the indexing throw.
						string[] champs = ligne.Split(';');
						if (decaler)
						{
							double index = Convert.ToInt32(champs[2]);
							double nouvelIndex = index + decalage;
							ligne = Moteur.ChaineNoFiness + NativeJitHook.DecryptResourceString(8002) + champs[1] + NativeJitHook.DecryptResourceString(8008) + nouvelIndex.ToString().PadLeft(10, '0') + NativeJitHook.DecryptResourceString(8014) + champs[3] + NativeJitHook.DecryptResourceString(8020) + champs[4];
							streamWriter.WriteLine(ligne);
						}
						else
						{
							ligne = Moteur.ChaineNoFiness + NativeJitHook.DecryptResourceString(8026) + champs[1] + NativeJitHook.DecryptResourceString(8032) + champs[2] + NativeJitHook.DecryptResourceString(8038) + champs[3] + NativeJitHook.DecryptResourceString(8044) + champs[4];
							streamWriter.WriteLine(ligne);
						}
					}
				}
			}
		}

		/// <summary>
		/// Appends a file with only its establishment code replaced, into one of two merged files
		/// chosen by the type.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void FusionnerFichierSansIndex(string cheminFichier, int indexEtab, string typeFichier)
		{
			string ligne = string.Empty;
			string cheminSortie = string.Empty;
			cheminSortie += RepGenrsa.ExporterGenrsa + Moteur.ChaineNoFiness + NativeJitHook.DecryptResourceString(8050) + Moteur.ChaineAnnee + NativeJitHook.DecryptResourceString(8056) + Moteur.ChainePeriode + NativeJitHook.DecryptResourceString(8062);
			if (typeFichier == NativeJitHook.DecryptResourceString(8068))
			{
				cheminSortie += NativeJitHook.DecryptResourceString(8094);
			}
			else
			{
				cheminSortie += NativeJitHook.DecryptResourceString(8116);
			}
			using (StreamReader streamReader = new StreamReader(cheminFichier, Encoding.Default))
			{
				using (StreamWriter streamWriter = new StreamWriter(cheminSortie, append: true, Encoding.Default))
				{
					while ((ligne = streamReader.ReadLine()) != null)
					{
						// A line shorter than nine characters makes Substring throw, which ends
						// the merge through the caller's error message.
						ligne = Moteur.ChaineNoFiness + ligne.Substring(9);
						streamWriter.WriteLine(ligne);
					}
				}
			}
		}
	}
}
