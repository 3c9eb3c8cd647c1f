/*
 * Runs a fixed chain of steps over a Préface RSF-A text file to produce the LAMDA RSF-A file and a
 * matching anonymisation file. AjoutDelais first inserts delay fields, read from a separate file,
 * into each record and writes the result back over the input. PreTraitementRsfaPreface then
 * inserts an 8-digit line number into each record. TriRsfaPreface sorts the file through the
 * native trific routine and removes that number again with PostTraitementRsfaPreface.
 * ReindexerRSFAPreface calls these steps in that order and, in its final pass, rewrites record
 * keys with counters while writing one anonymisation line for each type 0 record. Each step
 * reports failure by showing a message box and returning false, which stops the chain.
 */
using System;

namespace Quatevia.Pmsi.Lamda.Metier.Preface.Traitement
{
    /// <summary>
    /// Only static members; the record type is always read from the single character at index 9 of
    /// a line.
    /// </summary>
    class ReindexationFacture
    {

		#region "methodes"

		// Methode declarant la methode ANSI C du trieur de fichier (trific.c)
		[System.Runtime.InteropServices.DllImport("Trific.dll", EntryPoint = "trific", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
		private static extern int trific(string nomFicSSP, out UInt64 nbLigTraitees, out UInt64 nbLigFiltrees);

		/// <summary>
		/// Entry point of the chain. Each stage is bracketed by Suivi.RenseigneInit and
		/// Suivi.Renseigne with the same stage id and label, and a failing stage returns false
		/// before its closing Renseigne call. The last stage reads FicPreface.FicRsfaPrefaceTrie
		/// together with MoteurPreface.FicAnoHospIntermediaire, so both files must already exist
		/// and list their type 0 records in the same order.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
		public static bool ReindexerRSFAPreface( string ficRSFApreface, string ficRSFALAMDA )
		{
			// Reused buffer for building each rewritten line; it is cleared before every use.
			System.Text.StringBuilder chaineANO = new System.Text.StringBuilder( 255 );
			String laChaine = String.Empty;
			String ligneOriginale, countLignes;
			// noSejouRSF counts type 0 records (1-based). noSejourEnCours counts changes of the
			// 9-character key between consecutive type 0 records.
			Int32 noSejouRSF = 0;
			Int32 noSejourEnCours = 0;
			Boolean rsfA = false;
			String typeLigneRSF = String.Empty;
			String countLignesinterne = String.Empty;
			// noFiness holds the key of the previous type 0 record, so it is not a constant
			// identifier despite its name.
			String noFiness = String.Empty;
			Int32 numEnregRSFA = 0;
			System.IO.StreamReader leFicPrefAce = null;
			System.IO.StreamWriter leFicLamda = null;
			System.IO.StreamReader ficANOHospIntermediaire = null;
			System.IO.StreamWriter ficAnoAce = null;

			try
			{
				Int32 lastPos_RSF = (ficRSFApreface).LastIndexOf( "_RSF" );
				String ficRSFApreTemp = ficRSFApreface.Substring( 0, lastPos_RSF ) + "_RSFA.txt";

				Suivi.DateHeureDebut = System.DateTime.Now;

				// The delay stage must run first because it overwrites ficRSFApreface, which the
				// pre-processing step then reads.
				Suivi.RenseigneInit( Convert.ToInt32( Etapes.Preface.TraitementAjoutDelais ), "Ajout des délais au RSF", "Préface" );

				//#19573 on ajoute les délais
				if ( !AjoutDelais( ficRSFApreface ) ) return false;

				Suivi.Renseigne( Convert.ToInt32( Etapes.Preface.TraitementAjoutDelais ), "Ajout des délais au RSF", "Préface" );

				Suivi.DateHeureDebut = System.DateTime.Now;

				Suivi.RenseigneInit( Convert.ToInt32( Etapes.Preface.TraitementPreTraitementRsfaPreface ), "Pre-traitement RSFA de Préface", "Préface" );

				if ( !PreTraitementRsfaPreface( ficRSFApreface ) ) return false;

				Suivi.Renseigne( Convert.ToInt32( Etapes.Preface.TraitementPreTraitementRsfaPreface ), "Pre-traitement RSFA de Préface", "Préface" );

				Suivi.DateHeureDebut = System.DateTime.Now;

				Suivi.RenseigneInit( Convert.ToInt32( Etapes.Preface.TraitementTriRsfaPreface ), "Tri du RSFA de Préface", "Préface" );

				if ( !TriRsfaPreface( ficRSFApreface, FicPreface.FicRsfaPrefaceTrie ) ) return false;

				Suivi.Renseigne( Convert.ToInt32( Etapes.Preface.TraitementTriRsfaPreface ), "Tri du RSFA de Préface", "Préface" );

				Suivi.DateHeureDebut = System.DateTime.Now;

				Suivi.RenseigneInit( Convert.ToInt32( Etapes.Preface.TraitementGeneRSFAFinal ), "Génération du RSF final", "Préface" );

				// The four streams stay open for the whole loop and are closed only in the finally
				// block.
				leFicPrefAce = new System.IO.StreamReader( FicPreface.FicRsfaPrefaceTrie, System.Text.Encoding.Default );

				leFicLamda = new System.IO.StreamWriter( ficRSFALAMDA, false, System.Text.Encoding.Default );

				ficANOHospIntermediaire = new System.IO.StreamReader( MoteurPreface.FicAnoHospIntermediaire, System.Text.Encoding.Default );

				ficAnoAce = new System.IO.StreamWriter( MoteurPreface.FicAnoAce, false, System.Text.Encoding.Default );

				while ( ( ligneOriginale = leFicPrefAce.ReadLine() ) != null )
				{
					numEnregRSFA += 1;

					// Blank lines and lines of 39 characters or fewer are dropped without being
					// written.
					if ( ligneOriginale.Trim() != string.Empty && ligneOriginale.Length > 39 )
					{
						// on récupère le type ligne RSF
						typeLigneRSF = ligneOriginale.Substring( 9, 1 );

						// A 59-character line is copied as is and counts as the header, so no
						// blank header is added later.
						if ( ligneOriginale.Length == 59 )  // Si longeur = 59 => prendre la ligne telle-quelle
						{
							leFicLamda.WriteLine( ligneOriginale );
							rsfA = true;
						}
						else
						{
							// If the first kept line is not 59 characters long, a line of 59
							// spaces is written ahead of it. This happens at most once per run.
							if ( !rsfA )
							{
								leFicLamda.WriteLine( laChaine.PadLeft( 59, ' ' ) );
								rsfA = true;
							}

							if ( typeLigneRSF == "0" ) // La ligne annonce un durée de séjour => la differencier et sauvegarder le COUNT de la ligne
							{
								// Example: the third type 0 record read gives noSejouRSF = 3,
								// written as "00000003"; if its first 9 characters match the
								// previous type 0 record, noSejourEnCours keeps its previous
								// value.
								noSejouRSF += 1;

								String noSejouEnCours = ligneOriginale.Substring( 0, 9 );
								if ( noSejouEnCours != noFiness )
								{
									noSejourEnCours += 1;
								}

								// The new key is Moteur.ChaineNoFiness, then noSejourEnCours
								// padded to 9 digits, then noSejouRSF padded to 8 digits. It takes
								// the place of the record's first 9 characters.
								chaineANO.Remove( 0, chaineANO.Length );
								chaineANO.Append( Moteur.ChaineNoFiness );
								chaineANO.Append( noSejourEnCours.ToString().PadLeft( 9, '0' ) );
								chaineANO.Append( noSejouRSF.ToString( countLignesinterne ).PadLeft( 8, '0' ) );

								// The character at index 20 is moved to the end of the line, and
								// its slot is filled with the first character of
								// Moteur.ChaineNoFiness. Other characters keep their positions.
								String pmsiNumeroDossier = ligneOriginale.Substring( 20, 1 );
								ligneOriginale = ligneOriginale.Substring( 0, 20 ) + Moteur.ChaineNoFiness.Substring( 0, 1 ) + ligneOriginale.Substring( 21 ) + pmsiNumeroDossier;

								chaineANO.Append( ligneOriginale.Substring( 9 ) );

								ligneOriginale = chaineANO.ToString();

								// One anonymisation line is consumed for each type 0 record. If
								// that file has fewer lines, ReadLine returns null, and the
								// Substring call on it throws into the catch below.
								countLignes = ficANOHospIntermediaire.ReadLine();

								chaineANO.Remove( 0, chaineANO.Length );
								chaineANO.Append( Moteur.ChaineNoFiness );
								chaineANO.Append( noSejourEnCours.ToString().PadLeft( 9, '0' ) );
								chaineANO.Append( Moteur.ChaineNoFiness );

								// Characters 0–26 of the anonymisation line are kept, characters
								// 27–34 are replaced by the 8-digit noSejouRSF, and the rest from
								// 35 on is kept, so the line must be at least 35 characters long.
								countLignes = countLignes.Substring( 0, 22 )
											+ countLignes.Substring( 22, 5 )
											+ noSejouRSF.ToString( countLignesinterne ).PadLeft( 8, '0' )
											+ countLignes.Substring( 35 );

								// The anonymisation output line is ChaineNoFiness, the 9-digit
								// counter and ChaineNoFiness again, followed by the rebuilt line.
								chaineANO.Append( countLignes );

								ficAnoAce.WriteLine( chaineANO.ToString() );

								noFiness = noSejouEnCours;
							}
							else if ( typeLigneRSF == "1" || typeLigneRSF == "5" || typeLigneRSF == "9" || typeLigneRSF == "6" || typeLigneRSF == "7" || typeLigneRSF == "3" )
							{
								// Detail records of these types get the same key prefix as the
								// type 0 record that came before them, because both counters are
								// carried over from it.
								chaineANO.Remove( 0, chaineANO.Length );
								chaineANO.Append( Moteur.ChaineNoFiness );
								chaineANO.Append( noSejourEnCours.ToString().PadLeft( 9, '0' ) );
								chaineANO.Append( noSejouRSF.ToString( countLignesinterne ).PadLeft( 8, '0' ) );
								chaineANO.Append( ligneOriginale.Substring( 9 ) );

								ligneOriginale = chaineANO.ToString();
							}

							// Lines of any other type that reach this point are written unchanged.
							leFicLamda.WriteLine( ligneOriginale );

							chaineANO.Remove( 0, chaineANO.Length );
						}
					}
				}

				Suivi.Renseigne( Convert.ToInt32( Etapes.Preface.TraitementGeneRSFAFinal ), "Génération du RSF final", "Préface" );

				return true;
			}
			catch ( Exception ex )
			{
				// Any exception, including a missing file or a line too short for a Substring
				// call, ends up here. The streams are still closed by the finally block.
				System.Windows.Forms.MessageBox.Show( "Une erreur inattendue est survenue lors de la réindexation du RSFA de Préface" + Environment.NewLine + Environment.NewLine + ex.Message, "Quatevia.Pmsi.Lamda", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning );

				return false;
			}
			finally
			{
				// Closing the writers flushes their buffers, so the output files are complete only
				// after this block has run.
				if ( leFicPrefAce != null ) leFicPrefAce.Close();
				if ( leFicLamda != null ) leFicLamda.Close();
				if ( ficANOHospIntermediaire != null ) ficANOHospIntermediaire.Close();
				if ( ficAnoAce != null ) ficAnoAce.Close();
			}
		}

		/// <summary>
		/// Reads a copy named *_RSFATEMP.txt and writes *_RSFA.txt, both placed next to the input.
		/// The names are built from the text before the last "_RSF", so an input path without
		/// "_RSF" makes Substring throw and the method returns false.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
		public static bool PreTraitementRsfaPreface( string ficRSFApreface )
		{
			System.IO.StreamReader leFicRSFA = null;
			System.IO.StreamWriter leFicRSFATemporaire = null;

			try
			{
				int lastPos_RSF = ( ficRSFApreface ).LastIndexOf( "_RSF" );
				string ficRSFApreTemp = ficRSFApreface.Substring( 0, lastPos_RSF ) + "_RSFATEMP.txt";
				string ficRSFApre = ficRSFApreface.Substring( 0, lastPos_RSF ) + "_RSFA.txt";

				// A _RSFATEMP.txt file left over from an earlier run is overwritten.
				System.IO.File.Copy( ficRSFApreface, ficRSFApreTemp, true );

				// Reading from the copy keeps the source file untouched while *_RSFA.txt is being
				// created.
				leFicRSFA = new System.IO.StreamReader( ficRSFApreTemp, System.Text.Encoding.Default );

				leFicRSFATemporaire = new System.IO.StreamWriter( ficRSFApre, false, System.Text.Encoding.Default );

				System.Text.StringBuilder reindexation = new System.Text.StringBuilder( 255 );
				String ligneVide = String.Empty;
				String ligneOriginale;
				Int32 numEnreg = 0;

				Boolean rsfA = false;

				String typeLigneRSF = String.Empty;

				String noSejourEnCours = String.Empty;
				String noSejourUbaEnCours = String.Empty;
				Int32 noUBAEnCours = 0;
				// The kept-line, header and blank-header rules are the same as in the final pass
				// of ReindexerRSFAPreface.
				while ( ( ligneOriginale = leFicRSFA.ReadLine() ) != null )
				{
					// numEnreg counts every line read, including skipped blank and short ones, so
					// it is the 1-based physical line number of the file.
					numEnreg += 1;

					if ( ligneOriginale.Trim() != string.Empty && ligneOriginale.Length > 39 )
					{
						// on récupère le type ligne RSF
						typeLigneRSF = ligneOriginale.Substring( 9, 1 );

						if ( ligneOriginale.Length == 59 ) // Si longeur = 59 => prendre la ligne telle-quelle
						{
							leFicRSFATemporaire.WriteLine( ligneOriginale );
							rsfA = true;
						}
						else
						{
							if ( !rsfA )
							{
								leFicRSFATemporaire.WriteLine( ligneVide.PadLeft( 59, ' ' ) );
								rsfA = true;
							}

							if ( typeLigneRSF == "0" ) // La ligne annonce un durée de séjour => la differencier et sauvegarder le COUNT de la ligne
							{
								noSejourEnCours = ligneOriginale.Substring( 0, 9 );

								if ( noSejourEnCours == noSejourUbaEnCours )
								{
									ligneOriginale = ligneOriginale.Substring( 0, 9 ) + numEnreg.ToString( "D8" ) + ligneOriginale.Substring( 9 );
								}
								else
								{
									noUBAEnCours += 1;

									ligneOriginale = ligneOriginale.Substring( 0, 9 ) + numEnreg.ToString( "D8" ) + ligneOriginale.Substring( 9 );
								}

								noSejourUbaEnCours = noSejourEnCours;
							}
							else if ( typeLigneRSF == "1" || typeLigneRSF == "5" || typeLigneRSF == "9" || typeLigneRSF == "6" || typeLigneRSF == "7" || typeLigneRSF == "3" )
							{
								// When the last type 0 key starts with "??", the detail line takes
								// the previous type 0 key in place of its own first 9 characters.
								// If no type 0 record has come yet, noSejourEnCours is empty,
								// Substring throws, and the method returns false.
								if ( noSejourEnCours.Substring( 0, 2 ) == "??" )
								{
									ligneOriginale = noSejourUbaEnCours + numEnreg.ToString( "D8" ) + ligneOriginale.Substring( 9 );
								}
								else
								{
									ligneOriginale = ligneOriginale.Substring( 0, 9 ) + numEnreg.ToString( "D8" ) + ligneOriginale.Substring( 9 );
								}
							}

							// Records of other types are written without an inserted number.
							leFicRSFATemporaire.WriteLine( ligneOriginale );

							reindexation.Remove( 0, reindexation.Length );
						}
					}
				}

				return true;
			}
			catch ( Exception ex )
			{
				System.Windows.Forms.MessageBox.Show( "Une erreur inattendue est survenue lors du pré-traitement du RSFA de Préface" + Environment.NewLine + Environment.NewLine + ex.Message, "Quatevia.Pmsi.Lamda", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning );

				return false;
			}
			finally
			{
				if ( leFicRSFA != null ) leFicRSFA.Close();
				if ( leFicRSFATemporaire != null ) leFicRSFATemporaire.Close();
			}
		}

		/// <summary>
		/// Undoes the numbering after the sort by reading the sorted temporary file and writing the
		/// final sorted file.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
		public static bool PostTraitementRsfaPreface( string ficRSFAprefaceTemp, string ficRSFAprefaceTrie )
		{
			System.IO.StreamReader leFicRSFATemp = null;
			System.IO.StreamWriter leFicRSFATrie = null;

			try
			{
				leFicRSFATemp = new System.IO.StreamReader( ficRSFAprefaceTemp, System.Text.Encoding.Default );

				leFicRSFATrie = new System.IO.StreamWriter( ficRSFAprefaceTrie, false, System.Text.Encoding.Default );

				System.Text.StringBuilder reindexation = new System.Text.StringBuilder( 255 );
				String ligneOriginale = String.Empty;

				// The first line of the sorted file is read and discarded, so it never reaches the
				// output.
				leFicRSFATemp.ReadLine();

				while ( ( ligneOriginale = leFicRSFATemp.ReadLine() ) != null )
				{
					// Blank lines are dropped. Any other line must be at least 17 characters long,
					// or Substring throws and the method returns false.
					if ( ligneOriginale.Trim() != string.Empty )
					{
						reindexation.Remove( 0, reindexation.Length );
						reindexation.Append( ligneOriginale.Substring( 0, 9 ) );
						// This removes characters 9 to 16, the 8-digit record number added before
						// the sort, so each line returns to its layout from before that step.
						reindexation.Append( ligneOriginale.Substring( 17 ) );

						ligneOriginale = reindexation.ToString();
						leFicRSFATrie.WriteLine( ligneOriginale );
						reindexation.Remove( 0, reindexation.Length );
					}
				}

				return true;
			}
			catch ( Exception ex )
			{
				System.Windows.Forms.MessageBox.Show( "Une erreur inattendue est survenue lors du pré-traitement du RSFA de Préface" + Environment.NewLine + Environment.NewLine + ex.Message, "Quatevia.Pmsi.Lamda", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning );

				return false;
			}
			finally
			{
				if ( leFicRSFATemp != null ) leFicRSFATemp.Close();
				if ( leFicRSFATrie != null ) leFicRSFATrie.Close();
			}
		}

		/// <summary>
		/// Sorts the *_RSFA.txt file written by PreTraitementRsfaPreface into *_RSFATRITEMP.txt,
		/// then post-processes it into ficRSFAprefaceTrie. Success requires a return code outside
		/// 2–29 and a filtered line count of zero.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
		public static bool TriRsfaPreface( string ficRSFApreface, string ficRSFAprefaceTrie )
		{
			try
			{
				UInt64 nbLigTT;
				UInt64 nbLigFilt;
				int lastPos_RSF = ( ficRSFApreface ).LastIndexOf( "_RSF" );
				string ficRSFApreTemp = ficRSFApreface.Substring( 0, lastPos_RSF ) + "_RSFA.txt";
				string ficRSFApreTriTemp = ficRSFApreface.Substring( 0, lastPos_RSF ) + "_RSFATRITEMP.txt";

				// Creation du fichier SSP pour le tri
				CreaSspRsfa( FicPreface.FicSspTriRsfaPreface, ficRSFApreTemp, ficRSFApreTriTemp, FicPreface.FicErrTriRsfaPreface );

				// Lancement du tri et recupération du Nbr total de lignes traitees et le nbr de lignes filtrees 
				int codeRetour = LanceTri( FicPreface.FicSspTriRsfaPreface, out nbLigTT, out nbLigFilt );
				// Return codes from 2 to 29 are turned into an exception. Any other code goes on
				// to the filtered-count check.
				if ( codeRetour >= 2 && codeRetour <= 29 )
					throw new Exception( string.Format( "Erreur du tri, code de retour {0}", codeRetour ) );

				// Si le nombre de lignes filtrees est à 0 => Tri OK
				if ( nbLigFilt == 0 )
				{
					// PostTraitement du RSFA après le tri
					if ( !PostTraitementRsfaPreface( ficRSFApreTriTemp, ficRSFAprefaceTrie ) ) return false;

					return true;
				}
				else
				{
					// A non-zero filtered count is treated as failure even when the return code
					// was accepted.
					System.Windows.Forms.MessageBox.Show( "Une erreur inattendue est survenue lors du pré-traitement du RSFA de Préface" + Environment.NewLine + Environment.NewLine + "Le nombre de ligne filtrée est incoherent", "Quatevia.Pmsi.Lamda.Preface", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning );

					return false;
				}
			}
			catch ( Exception ex )
			{
				System.Windows.Forms.MessageBox.Show( "Une erreur inattendue est survenue lors du pré-traitement du RSFA de Préface" + Environment.NewLine + Environment.NewLine + ex.Message, "Quatevia.Pmsi.Lamda.Preface", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning );

				return false;
			}
		}

		/// <summary>
		/// Writes the parameter file read by trific. An existing parameter file and an existing
		/// sort output are deleted first, so no results from an earlier run are left behind.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
		private static void CreaSspRsfa( string sFicSsp, string sInput, string sOutput, string sErr )
		{
			System.IO.FileStream fs = null;
			System.IO.StreamWriter wr = null;

			try
			{
				if ( System.IO.File.Exists( sFicSsp ) == true )
					System.IO.File.Delete( sFicSsp );

				if ( System.IO.File.Exists( sOutput ) == true )
					System.IO.File.Delete( sOutput );

				fs = new System.IO.FileStream( sFicSsp, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite );
				wr = new System.IO.StreamWriter( fs, System.Text.Encoding.Default );

				// Each parameter is written on its own line in KEY=value; form, in a fixed order.
				wr.WriteLine( "ENTREE=" + sInput + ";" );

				wr.WriteLine( "SORTIE=" + sOutput + ";" );

				wr.WriteLine( "NCLES=1;" );

				wr.WriteLine( "ERREUR=" + sErr + ";" );
				String sFAC = "FAC=7550;";
				wr.WriteLine( sFAC );
			}
			catch
			{
				// The exception is rethrown after the message, so the caller's catch shows a
				// second message and returns false.
				System.Windows.Forms.MessageBox.Show( "Une erreur inattendue est survenue lors du tri du RSFA via CreaSspRsfa", "Quatevia.Pmsi.Lamda.Preface", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning );
				throw;
			}
			finally
			{
				if ( wr != null ) wr.Close();
				if ( fs != null ) fs.Close();
			}
		}

		/// <summary>
		/// Writes the delay-enriched records to FicPreface.FicRsfaPrefaceDelais, then replaces
		/// ficRSFApreface with that file. One line of MoteurPreface.FicFactDelais is consumed for
		/// each record of type 0, 1, 3, 5, 6, 9 or 7, in file order. Records of any other type are
		/// not written, so they are missing from the replaced file.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
		public static bool AjoutDelais( string ficRSFApreface )
		{
			System.IO.StreamReader RSFApreface = null;
			System.IO.StreamWriter RSFAAvecDelais = null;
			System.IO.StreamReader delaisRSFA = null; // Rajout des délails aux RSFA #20103

			try
			{
				// The inner finally closes all three streams before the delete and copy below, so
				// the input is no longer open and the output is flushed when it is copied.
				try
				{
					System.Text.StringBuilder laLigneRSF = new System.Text.StringBuilder( 255 );
					String ligneOriginale = String.Empty;
					String ligneDelais = String.Empty;
					String typeLigneRSF = String.Empty;

					RSFApreface = new System.IO.StreamReader( ficRSFApreface, System.Text.Encoding.Default );

					RSFAAvecDelais = new System.IO.StreamWriter( FicPreface.FicRsfaPrefaceDelais, false, System.Text.Encoding.Default );

					delaisRSFA = new System.IO.StreamReader( MoteurPreface.FicFactDelais, System.Text.Encoding.Default );

					while ( ( ligneOriginale = RSFApreface.ReadLine() ) != null )
					{
						// A line shorter than 10 characters makes Substring throw, and the inner
						// catch returns false without replacing the input file.
						typeLigneRSF = ligneOriginale.Substring( 9, 1 );

						if ( typeLigneRSF == "0" )
						{
							// on insère dans le tableau seulement les caractères du début de ligne avant la date d'entrée
							laLigneRSF.Remove( 0, laLigneRSF.Length );
							// For type 0, the delay line takes the place of characters 38–40: the
							// line keeps 0–37, then the delay text, then everything from index 41
							// on.
							laLigneRSF.Append( ligneOriginale.Substring( 0, 38 ) );

							// on ajoute le délai effectif de la source HC
							ligneDelais = delaisRSFA.ReadLine();
							laLigneRSF.Append( ligneDelais );

							// on complète par le reste des caractères (caractère d'abandon et date de sortie)
							laLigneRSF.Append( ligneOriginale.Substring( 41 ) );

							RSFAAvecDelais.WriteLine( laLigneRSF );
						}
						else if ( typeLigneRSF == "1" || typeLigneRSF == "5" || typeLigneRSF == "9" || typeLigneRSF == "3" || typeLigneRSF == "6" )
						{
							laLigneRSF.Remove( 0, laLigneRSF.Length );
							// For these types nothing is removed: the delay line is inserted at
							// index 20, and the original characters move right by its length.
							laLigneRSF.Append( ligneOriginale.Substring( 0, 20 ) );

							ligneDelais = delaisRSFA.ReadLine();
							laLigneRSF.Append( ligneDelais );
							laLigneRSF.Append( ligneOriginale.Substring( 20 ) );
							RSFAAvecDelais.WriteLine( laLigneRSF );
						}
						else if ( typeLigneRSF == "7" )
						{
							laLigneRSF.Remove( 0, laLigneRSF.Length );

							// The delay line for type 7 must have at least 25 characters, and the
							// record at least 109.
							ligneDelais = delaisRSFA.ReadLine();

							// On n'insèe que les 45 premiers caractères avant le champ delais
							laLigneRSF.Append( ligneOriginale.Substring( 0, 45 ) );

							// on ajoute le délai effectif de la source HC
							laLigneRSF.Append( ligneDelais.Substring( 0, 5 ) ); // Hdebut

							// The five 5-character delay slices are inserted after original
							// positions 45, 61, 77, 93 and 109, with each 16-character original
							// block kept between them.
							laLigneRSF.Append( ligneOriginale.Substring( 45, 16 ) );
							laLigneRSF.Append( ligneDelais.Substring( 5, 5 ) ); // Hfin

							laLigneRSF.Append( ligneOriginale.Substring( 61, 16 ) );
							laLigneRSF.Append( ligneDelais.Substring( 10, 5 ) ); // FCMDebut

							laLigneRSF.Append( ligneOriginale.Substring( 77, 16 ) );
							laLigneRSF.Append( ligneDelais.Substring( 15, 5 ) ); // FCMFin

							laLigneRSF.Append( ligneOriginale.Substring( 93, 16 ) );
							laLigneRSF.Append( ligneDelais.Substring( 20, 5 ) ); // Tarif de garde

							// on complète par le reste des caractères (durée et taux de prise en charge)
							laLigneRSF.Append( ligneOriginale.Substring( 109 ) );

							RSFAAvecDelais.WriteLine( laLigneRSF );
						}
					}
				}
				catch ( Exception ex )
				{
					System.Windows.Forms.MessageBox.Show( "Une erreur inattendue est survenue lors de l'ajout des délais dans le RSF-A" + Environment.NewLine + Environment.NewLine + ex.Message, "Quatevia.Pmsi.Lamda.Preface", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning );

					return false;
				}
				finally
				{
					if ( RSFApreface != null ) RSFApreface.Close();
					if ( RSFAAvecDelais != null ) RSFAAvecDelais.Close();
					if ( delaisRSFA != null ) delaisRSFA.Close();
				}

				// on vérifie si le fichier RSFApreface existe
				if ( System.IO.File.Exists( ficRSFApreface ) )
				{
					// The delete is needed because File.Copy without the overwrite flag throws
					// when the target exists.
					System.IO.File.Delete( ficRSFApreface );
				}

				System.IO.File.Copy( FicPreface.FicRsfaPrefaceDelais, ficRSFApreface );

				return true;
			}
			catch ( Exception ex )
			{
				System.Windows.Forms.MessageBox.Show( "Une erreur inattendue est survenue lors de l'ajout des délais dans le RSF-A" + Environment.NewLine + Environment.NewLine + ex.Message, "Quatevia.Pmsi.Lamda.Preface", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning );

				return false;
			}
		}

		/// <summary>
		/// Thin wrapper over trific that returns its code and passes both counts on through the
		/// caller's out parameters.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static int LanceTri(string nomFicSSP, out UInt64 nbLigTT, out UInt64 nbLigFilt)
		{
			int ret;
			UInt64 nbLigTTtemp, nbLigFilttemp;

			// With the default DllImport settings the path string is marshalled as an ANSI string,
			// so characters outside the system code page may not arrive intact.
			ret = trific(nomFicSSP, out nbLigTTtemp, out nbLigFilttemp);

			nbLigTT = nbLigTTtemp;

			nbLigFilt = nbLigFilttemp;

			return ret;
		}

		#endregion
	}
}
