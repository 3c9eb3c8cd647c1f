/*
 * Rewrites fixed-length text records into shorter records. Each of the nine static methods opens
 * one input file and one output file in the system default encoding. It keeps only the lines whose
 * length equals that method's expected width, drops each kept line's first 17 characters, and
 * inserts a five-digit code after the next ten. The methods share no state and never call one
 * another, so the caller picks the order; because every output is opened in overwrite mode, two
 * calls given the same output path leave only the later call's records. Each method returns true
 * on success and false after any failure, most of them after showing a warning dialog.
 */
namespace RecordFileTools
{
	using System;
	using System.Data.SqlClient;
	using System.IO;
	using System.Text;
	using System.Windows.Forms;
	
	using Quatevia.Pmsi.Commun;
	using Quatevia.Pmsi.Utils;
	using Quatevia.Pmsi.Exceptions;
	using Quatevia.Pmsi.Lamda.Donnees;
	
	/// <summary>
	/// Holds only static methods and no fields; every method runs the same read, filter and rewrite
	/// loop and differs only in the accepted line width and the inserted code.
	/// </summary>
	internal class RecordFileConverter
	{
		
		#region Main method
		
		/// <summary>
		/// Turns each 103-character input line into a 91-character line: 10 characters from index
		/// 17, then "99033", then the 76 characters from index 27 to the end. NoInlining stops the
		/// JIT from inlining the method, so it stays a distinct frame in stack traces.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static bool ConvertRecords103(string fichierMonoLigne, string fichierTypeA)
		{
			// Both streams are declared outside the try so the finally block can close whichever
			// of them was actually opened.
			StreamReader monoLigne = null;
			StreamWriter TypeAWriter = null;
			string sMessageErreur = null;
			try
			{
				string ligneLue = null;
				string Local_Text_en_Sortie = null;
				
				// The reader is opened first; if the input cannot be opened, the writer is never
				// created and an existing output file is left untouched.
				monoLigne = new StreamReader(fichierMonoLigne, System.Text.Encoding.Default);
				// Passing false for append truncates an existing output file or creates a new one,
				// so each call replaces any earlier content at that path.
				TypeAWriter = new StreamWriter(fichierTypeA, false,System.Text.Encoding.Default);
				ligneLue = String.Empty;
				Local_Text_en_Sortie = String.Empty;
				// Peek returns -1 only at end of stream, so an empty input file produces an empty
				// output file and a true result.
				while (monoLigne.Peek() != -1)
				{
					ligneLue = monoLigne.ReadLine();
					// If ReadLine yields null here the method returns false without any dialog;
					// the finally block still closes both streams and keeps whatever was already
					// written.
					if(ligneLue == null)
						return false;
					
					// Lines of any other length, blank lines included, are skipped with no count
					// or message, so an input with no matching lines still gives an empty output
					// and true.
					if(ligneLue.Length == 103)
					{
						// Characters 0 to 16 are discarded; Substring(17, 10) keeps indexes 17
						// through 26, and the exact-length test above keeps both substrings in
						// range.
						Local_Text_en_Sortie = ligneLue.Substring(17, 10);
						// Here sMessageErreur holds the record tail from index 27 to the end; for
						// a 103-character line that is 76 characters.
						sMessageErreur = ligneLue.Substring(27);
						// Output length is always input length minus 12: 10 + 5 + (103 - 27) = 91.
						Local_Text_en_Sortie = Local_Text_en_Sortie + "99033" + sMessageErreur;
						
						// WriteLine ends each record with Environment.NewLine, whatever line
						// endings the input used.
						TypeAWriter.WriteLine(Local_Text_en_Sortie);
					}
				}
			}
			catch (Exception exc)
			{
				// Any exception from opening, reading or writing lands here; lines written before
				// the failure stay in the output once the finally block closes the writer.
				string MessageAAfficher = "probleme à la lecture de : " + fichierMonoLigne + " erreur : \n";
				MessageAAfficher = MessageAAfficher + Environment.NewLine + Environment.NewLine + exc.Message;
				// The exception is not rethrown, so the caller only receives false and cannot tell
				// which step failed.
				MessageBox.Show(MessageAAfficher, "Problème rencontré", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
			finally
			{
				// The finally block runs after every return in the try and catch, so both files
				// are closed on each exit path; closing the writer also flushes its buffered
				// lines.
				if (monoLigne != null)
					monoLigne.Close();
				if (TypeAWriter != null)
					TypeAWriter.Close();
			}
			
			// Reached only when the whole input was read without an exception or a null line.
			return true;
			
		}//fin de ConvertRecords103
		
		
		/// <summary>
		/// Same conversion for 66-character lines with "99043" inserted: a 66-character line
		/// becomes 10 + 5 + 39 = 54 characters.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static bool ConvertRecords66(string fichierSecable21, string fichierIndicateur)
		{
			StreamReader secable21Reader = null;
			StreamWriter indicateurWriter = null;
			string sMessageErreur = null;
			try
			{
				string ligneLue = null;
				string Local_Text_en_Sortie = null;
				
				secable21Reader = new StreamReader(fichierSecable21, System.Text.Encoding.Default);
				indicateurWriter = new StreamWriter(fichierIndicateur, false,System.Text.Encoding.Default);
				ligneLue = String.Empty;
				Local_Text_en_Sortie = String.Empty;
				while (secable21Reader.Peek() != -1)
				{
					ligneLue = secable21Reader.ReadLine();
					if(ligneLue == null)
						return false;
					
					if(ligneLue.Length == 66)
					{
						Local_Text_en_Sortie = ligneLue.Substring(17, 10);
						sMessageErreur = ligneLue.Substring(27);
						Local_Text_en_Sortie = Local_Text_en_Sortie + "99043" + sMessageErreur;
						
						indicateurWriter.WriteLine(Local_Text_en_Sortie);
					}
				}
			}
			catch (Exception exc)
			{
				// This message puts the exception text right after "erreur :" with no blank lines
				// before it.
				string MessageAAfficher = "probleme à la lecture de : " + fichierSecable21 + "\n erreur : " + exc.Message;
				MessageBox.Show(MessageAAfficher, "Problème rencontré", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
			finally
			{
				// Closing here also flushes the writer, so a true result means every matching line
				// reached the file.
				if (secable21Reader != null)
					secable21Reader.Close();
				if (indicateurWriter != null)
					indicateurWriter.Close();
			}
			
			return true;
		}//fin de ConvertRecords66
		
		
		/// <summary>
		/// Same conversion for 40-character lines with "99080" inserted: 10 + 5 + 13 = 28
		/// characters per output line.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static bool ConvertRecords40(string fichierIndicateur, string fichierMed)
		{
			StreamReader indicateurReader = null;
			StreamWriter medWriter = null;
			string sMessageErreur = null;
			try
			{
				string ligneLue = null;
				string Local_Text_en_Sortie = null;
				
				indicateurReader = new StreamReader(fichierIndicateur, System.Text.Encoding.Default);
				medWriter = new StreamWriter(fichierMed, false,System.Text.Encoding.Default);
				ligneLue = String.Empty;
				Local_Text_en_Sortie = String.Empty;
				while (indicateurReader.Peek() != -1)
				{
					ligneLue = indicateurReader.ReadLine();
					if(ligneLue == null)
						return false;
					
					// Substring(17, 10) needs at least 27 characters; every width this class
					// accepts is 30 or more, so the fixed offsets never throw.
					if(ligneLue.Length == 40)
					{
						Local_Text_en_Sortie = ligneLue.Substring(17, 10);
						sMessageErreur = ligneLue.Substring(27);
						Local_Text_en_Sortie = Local_Text_en_Sortie + "99080" + sMessageErreur;
						
						medWriter.WriteLine(Local_Text_en_Sortie);
					}
				}
			}
			catch (Exception exc)
			{
				string MessageAAfficher = "probleme à la lecture de : " + fichierIndicateur + "\n erreur : " + exc.Message;
				MessageBox.Show(MessageAAfficher, "Problème rencontré", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
			finally
			{
				if (indicateurReader != null)
					indicateurReader.Close();
				if (medWriter != null)
					medWriter.Close();
			}
			
			return true;
		}//fin de ConvertRecords40
		
		
		/// <summary>
		/// Same conversion for 60-character lines with "99094" inserted: 10 + 5 + 33 = 48
		/// characters per output line.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static bool ConvertRecords60(string fichierActe, string fichierMedicament)
		{
			StreamReader acteReader = null;
			StreamWriter medicamentWriter = null;
			string sMessageErreur = null;
			try
			{
				string ligneLue = null;
				string Local_Text_en_Sortie = null;
				
				acteReader = new StreamReader(fichierActe, System.Text.Encoding.Default);
				medicamentWriter = new StreamWriter(fichierMedicament, false,System.Text.Encoding.Default);
				ligneLue = String.Empty;
				Local_Text_en_Sortie = String.Empty;
				while (acteReader.Peek() != -1)
				{
					ligneLue = acteReader.ReadLine();
					if(ligneLue == null)
						return false;
					
					if(ligneLue.Length == 60)
					{
						Local_Text_en_Sortie = ligneLue.Substring(17, 10);
						sMessageErreur = ligneLue.Substring(27);
						Local_Text_en_Sortie = Local_Text_en_Sortie + "99094" + sMessageErreur;
						
						medicamentWriter.WriteLine(Local_Text_en_Sortie);
					}
				}
			}
			catch (Exception exc)
			{
				string MessageAAfficher = "probleme à la lecture de : " + fichierActe + "\n erreur : " + exc.Message;
				MessageBox.Show(MessageAAfficher, "Problème rencontré", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
			finally
			{
				if (acteReader != null)
					acteReader.Close();
				if (medicamentWriter != null)
					medicamentWriter.Close();
			}
			
			return true;
		}//fin de ConvertRecords60
		
		
		/// <summary>
		/// Accepts the same 40-character width as ConvertRecords40 but inserts "99120"; given the
		/// same output path, whichever of the two runs later replaces the other's records.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static bool ConvertRecords40Alt(string fichierSej, string fichierMed)
		{
			StreamReader sejReader = null;
			StreamWriter medWriter = null;
			string sMessageErreur = null;
			try
			{
				string ligneLue = null;
				string Local_Text_en_Sortie = null;
				
				sejReader = new StreamReader(fichierSej, System.Text.Encoding.Default);
				medWriter = new StreamWriter(fichierMed, false,System.Text.Encoding.Default);
				ligneLue = String.Empty;
				Local_Text_en_Sortie = String.Empty;
				while (sejReader.Peek() != -1)
				{
					ligneLue = sejReader.ReadLine();
					if(ligneLue == null)
						return false;
					
					if(ligneLue.Length == 40)
					{
						Local_Text_en_Sortie = ligneLue.Substring(17, 10);
						sMessageErreur = ligneLue.Substring(27);
						Local_Text_en_Sortie = Local_Text_en_Sortie + "99120" + sMessageErreur;
						
						medWriter.WriteLine(Local_Text_en_Sortie);
					}
				}
			}
			catch (Exception exc)
			{
				string MessageAAfficher = "probleme à la lecture de : " + fichierSej + "\n erreur : " + exc.Message;
				MessageBox.Show(MessageAAfficher, "Problème rencontré", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
			finally
			{
				if (sejReader != null)
					sejReader.Close();
				if (medWriter != null)
					medWriter.Close();
			}
			
			return true;
		}//fin de ConvertRecords40Alt
		
		
		/// <summary>
		/// Converts 103-character lines like ConvertRecords103, yielding 91 characters, but inserts
		/// "99102".
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static bool ConvertRecords103Alt(string fichierDia4, string fichierTypHono)
		{
			StreamReader dia4Reader = null;
			StreamWriter typHonoWriter = null;
			string sMessageErreur = null;
			try
			{
				string ligneLue = null;
				string Local_Text_en_Sortie = null;
				
				dia4Reader = new StreamReader(fichierDia4, System.Text.Encoding.Default);
				typHonoWriter = new StreamWriter(fichierTypHono, false,System.Text.Encoding.Default);
				ligneLue = String.Empty;
				Local_Text_en_Sortie = String.Empty;
				while (dia4Reader.Peek() != -1)
				{
					ligneLue = dia4Reader.ReadLine();
					if(ligneLue == null)
						return false;
					
					if(ligneLue.Length == 103)
					{
						Local_Text_en_Sortie = ligneLue.Substring(17, 10);
						sMessageErreur = ligneLue.Substring(27);
						Local_Text_en_Sortie = Local_Text_en_Sortie + "99102" + sMessageErreur;
						
						typHonoWriter.WriteLine(Local_Text_en_Sortie);
					}
				}
			}
			catch (Exception exc)
			{
				// The exception text follows two blank lines after the header, as in
				// ConvertRecords103.
				string MessageAAfficher = "probleme à la lecture de : " + fichierDia4 + "\n erreur : ";
				MessageAAfficher = MessageAAfficher + Environment.NewLine + Environment.NewLine + exc.Message;
				MessageBox.Show(MessageAAfficher, "Problème rencontré", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
			finally
			{
				if (dia4Reader != null)
					dia4Reader.Close();
				if (typHonoWriter != null)
					typHonoWriter.Close();
			}
			
			return true;
		}//fin de ConvertRecords103Alt
		
		
		/// <summary>
		/// Converts 30-character lines into 18 characters, inserting "99033", the same code as
		/// ConvertRecords103, so the two outputs differ only in record length (18 against 91).
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static bool ConvertRecords30(string fichierTypHono, string fichierAss)
		{
			StreamReader typHonoReader = null;
			StreamWriter assWriter = null;
			string sMessageErreur = null;
			try
			{
				string ligneLue = null;
				string Local_Text_en_Sortie = null;
				
				typHonoReader = new StreamReader(fichierTypHono, System.Text.Encoding.Default);
				assWriter = new StreamWriter(fichierAss, false,System.Text.Encoding.Default);
				ligneLue = String.Empty;
				Local_Text_en_Sortie = String.Empty;
				while (typHonoReader.Peek() != -1)
				{
					ligneLue = typHonoReader.ReadLine();
					if(ligneLue == null)
						return false;
					
					// With width 30, Substring(27) yields only the last three characters, indexes
					// 27 to 29.
					if(ligneLue.Length == 30)
					{
						Local_Text_en_Sortie = ligneLue.Substring(17, 10);
						sMessageErreur = ligneLue.Substring(27);
						Local_Text_en_Sortie = Local_Text_en_Sortie + "99033" + sMessageErreur;
						
						assWriter.WriteLine(Local_Text_en_Sortie);
					}
				}
			}
			catch (Exception exc)
			{
				string MessageAAfficher = "probleme à la lecture de : " + fichierTypHono + "\n erreur : ";
				MessageAAfficher = MessageAAfficher + Environment.NewLine + Environment.NewLine + exc.Message;
				MessageBox.Show(MessageAAfficher, "Problème rencontré", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
			finally
			{
				if (typHonoReader != null)
					typHonoReader.Close();
				if (assWriter != null)
					assWriter.Close();
			}
			
			return true;
		}//fin de ConvertRecords30
		
		
		/// <summary>
		/// Converts 103-character lines into 91 characters with "99043", the code ConvertRecords66
		/// inserts for 66-character lines; both write to an output overwritten on each call, so one
		/// shared path keeps only the later run.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static bool ConvertRecords103Second(string fichierSecable21_2, string fichierIndicateur)
		{
			StreamReader secable21_2Reader = null;
			StreamWriter indicateurWriter = null;
			string sMessageErreur = null;
			try
			{
				string ligneLue = null;
				string Local_Text_en_Sortie = null;
				
				secable21_2Reader = new StreamReader(fichierSecable21_2, System.Text.Encoding.Default);
				indicateurWriter = new StreamWriter(fichierIndicateur, false,System.Text.Encoding.Default);
				ligneLue = String.Empty;
				Local_Text_en_Sortie = String.Empty;
				while (secable21_2Reader.Peek() != -1)
				{
					ligneLue = secable21_2Reader.ReadLine();
					if(ligneLue == null)
						return false;
					
					if(ligneLue.Length == 103)
					{
						Local_Text_en_Sortie = ligneLue.Substring(17, 10);
						sMessageErreur = ligneLue.Substring(27);
						Local_Text_en_Sortie = Local_Text_en_Sortie + "99043" + sMessageErreur;
						
						indicateurWriter.WriteLine(Local_Text_en_Sortie);
					}
				}
			}
			catch (Exception exc)
			{
				string MessageAAfficher = "probleme à la lecture de : " + fichierSecable21_2 + "\n erreur : ";
				MessageAAfficher = MessageAAfficher + Environment.NewLine + Environment.NewLine + exc.Message;
				MessageBox.Show(MessageAAfficher, "Problème rencontré", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
			finally
			{
				if (secable21_2Reader != null)
					secable21_2Reader.Close();
				if (indicateurWriter != null)
					indicateurWriter.Close();
			}
			
			return true;
		}//fin de ConvertRecords103Second
		
		
		/// <summary>
		/// Converts 42-character lines into 30 characters: 10 from index 17, "99240", then the
		/// 15-character tail from index 27.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static bool ConvertRecords42(string fichierAvis, string fichierPov)
		{
			StreamReader avisReader = null;
			StreamWriter povWriter = null;
			string sMessageErreur = null;
			try
			{
				string ligneLue = null;
				string Local_Text_en_Sortie = null;
				
				avisReader = new StreamReader(fichierAvis, System.Text.Encoding.Default);
				povWriter = new StreamWriter(fichierPov, false,System.Text.Encoding.Default);
				ligneLue = String.Empty;
				Local_Text_en_Sortie = String.Empty;
				while (avisReader.Peek() != -1)
				{
					ligneLue = avisReader.ReadLine();
					if(ligneLue == null)
						return false;
					
					if(ligneLue.Length == 42)
					{
						Local_Text_en_Sortie = ligneLue.Substring(17, 10);
						sMessageErreur = ligneLue.Substring(27);
						Local_Text_en_Sortie = Local_Text_en_Sortie + "99240" + sMessageErreur;
						
						povWriter.WriteLine(Local_Text_en_Sortie);
					}
				}
			}
			catch (Exception exc)
			{
				string MessageAAfficher = "probleme à la lecture de : " + fichierAvis + "\n erreur : ";
				MessageAAfficher = MessageAAfficher + Environment.NewLine + Environment.NewLine + exc.Message;
				MessageBox.Show(MessageAAfficher, "Problème rencontré", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
			finally
			{
				if (avisReader != null)
					avisReader.Close();
				if (povWriter != null)
					povWriter.Close();
			}
			
			// As in the other methods, true here means the input was fully read and both files
			// were closed.
			return true;
		}//fin de ConvertRecords42
		#endregion
	}
}
