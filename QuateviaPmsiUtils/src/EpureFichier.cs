using System.IO;
using Quatevia.Pmsi.Exceptions;

namespace Quatevia.Pmsi.Utils
{
	public class EpureFichier
	{
	
		// Constructeur
		public EpureFichier(){}

		/// <summary>
		/// Epuration des fichiers (retraitement de la longueur des enregistrements
		/// </summary>
		/// <param name="fichierAEpurer">Nom du fichier à épurer</param>
		/// <param name="repertoireSortie">Repertoire de sortie</param>
		/// <param name="nomFichierSortie">Nom du fichier en sortie</param>
		/// <param name="nomFichierErreurs">Nom du fichier contenant les erreurs</param>
		/// <param name="longueurMinEnreg">Longueur minimum des enregistrements</param>
		/// <param name="longueurMaxEnreg">Longeur maximum des enregistrements</param>
		public static void Go(string fichierAEpurer, string repertoireSortie, string nomFichierSortie, string nomFichierErreurs
			, int longueurMinEnreg, int longueurMaxEnreg)
		{
			// Création du nom des fichiers sortie
			string cheminFichierFiltreLongueurEnreg = repertoireSortie + nomFichierSortie;
			// Plain concatenation, so nomFichierSortie and nomFichierErreurs must carry their own
			// leading separator.
			string cheminFichierErreurLongueurEnreg = repertoireSortie + nomFichierErreurs;
			long totalEnreg = 0;
			long totalEnregVides = 0;
			long totalEnregErreurs = totalEnreg;

			Any2ansi myAny2ansi = new Any2ansi();
			try
			{
				// Création des répertoires si inexsitants
				if (!Directory.Exists(repertoireSortie))
					Directory.CreateDirectory(repertoireSortie);

				// Application du filtre sur les enregistrements valides
				if (myAny2ansi.any2ansi(fichierAEpurer
					,cheminFichierFiltreLongueurEnreg
					,cheminFichierErreurLongueurEnreg
					,true,longueurMinEnreg,longueurMaxEnreg			// Sur longueurs des enregistrements
					,out totalEnreg, out totalEnregVides, out totalEnregErreurs) != 0)
					throw new FiltreFichierFormateException(Quatevia.Pmsi.Utils.Erreurs.FormatFichier.FiltrageErreurInconnue);
			}
			catch
			{
				throw new FiltreFichierFormateException(Quatevia.Pmsi.Utils.Erreurs.FormatFichier.FiltrageErreurInconnue);
			}
		}
	}
}
