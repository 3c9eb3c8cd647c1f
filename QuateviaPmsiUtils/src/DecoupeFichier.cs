/*
 * Sends the raw file through Any2ansi with the record-length bounds, which writes a fixed filtered
 * file and an error log in the output directory and returns record totals. Only if that call
 * returns 0 and some record is neither empty nor in error does an external format filter read the
 * filtered file and produce the named output. Any other outcome ends in an exception carrying an
 * Erreurs message.
 */
using System;
using System.IO;
using Quatevia.Pmsi.Exceptions;

namespace Quatevia.Pmsi.Utils
{
	/// <summary>
	/// Permet d'extraire les enregistrements valident d'un fichier brut
	/// </summary>
	public class DecoupeFichier
	{
		// Constructeur
		public DecoupeFichier() { }

		public static void Go(string fichierADecouper, string repertoireSortie, string nomFichierSortie
			, string cheminFichierFormat, int longueurMinEnreg, int longueurMaxEnreg)
		{
			// Création du nom des fichiers sortie
			string fichierFiltreLongueurEnreg = "\\FiltreLongueurEnreg.txt";
			string fichierErreurLongueurEnreg = "\\ErreurLongueurEnreg.log.txt";
			string cheminFichierFiltreLongueurEnreg = repertoireSortie + fichierFiltreLongueurEnreg;
			string cheminFichierErreurLongueurEnreg = repertoireSortie + fichierErreurLongueurEnreg;
			int retour = 0;
			long totalEnreg = 0;
			long totalEnregVides = 0;
			long totalEnregErreurs = totalEnreg;

			Any2ansi myAny2ansi = new Any2ansi();
			try
			{
				// Création des répertoires si inexsitants
				if (!Directory.Exists(repertoireSortie))
					Directory.CreateDirectory(repertoireSortie);

				// Filtre des enregistrements valides
				retour = myAny2ansi.any2ansi(fichierADecouper
					, cheminFichierFiltreLongueurEnreg
					, cheminFichierErreurLongueurEnreg
					, true, longueurMinEnreg, longueurMaxEnreg
					, out totalEnreg, out totalEnregVides, out totalEnregErreurs);
			}
			catch
			{
				// Any failure in directory creation or the length filter is replaced by this
				// single generic exception.
				throw new FiltreFichierFormateException(Quatevia.Pmsi.Utils.Erreurs.FormatFichier.FiltrageErreurInconnue);
			}
			try
			{
				// Filtre des enregistrements selon format
				if (retour == 0)
				{
					//1) s'il n'y a pas de bons enregistrements, fin de traitement
					if (totalEnregVides + totalEnregErreurs == totalEnreg)
					{
						// Every record is empty or rejected, e.g. 10 total, 4 empty, 6 errors, so
						// nothing is left to format.
						throw new FiltreSelonFormatException(Quatevia.Pmsi.Utils.Erreurs.FormatFichier.EnregsFaux);
					}

					//2) nom du fichier en sortie
					int retourAnyToAnsi;
					// The format filter reads the length-filtered file, not the original input.
					retourAnyToAnsi = AppelDllExternes.filtreSelonFormat(cheminFichierFiltreLongueurEnreg
						, nomFichierSortie
						, repertoireSortie
						, cheminFichierFormat);

					if (retourAnyToAnsi != 0)
					{
						throw new FiltreSelonFormatException(
							Quatevia.Pmsi.Utils.Erreurs.FormatFichier.FiltreCodeRetour + retourAnyToAnsi);
					}
				}
				else
				{
					string message = " ";
					int cod_retour = retour;
					// Codes 1 to 3 add an input, output or splitting message; any other code
					// leaves the message as a single space.
					switch (cod_retour)
					{
						case 1:
							message += Quatevia.Pmsi.Utils.Erreurs.AnyToAnsi.ficEntree;
							break;
						case 2:
							message += Quatevia.Pmsi.Utils.Erreurs.AnyToAnsi.ficSortie;
							break;
						case 3:
							message += Quatevia.Pmsi.Utils.Erreurs.AnyToAnsi.decoupage;
							break;
					}
					throw new Exception(
						Quatevia.Pmsi.Utils.Erreurs.FormatFichier.FiltrageCodeRetour + retour + message);
				}
			}
			catch
			{
				// Rethrowing keeps the specific exceptions raised above.
				throw;
			}
		}
	}
}
