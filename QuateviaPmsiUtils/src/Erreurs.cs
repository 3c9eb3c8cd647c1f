namespace Quatevia.Pmsi.Utils
{
	/// <summary>
	/// Recense toutes les erreurs gérées et utilisées par Quatevia.Pmsi.Utils
	/// </summary>
	public class Erreurs
	{
		// Constructeur par défaut
		public Erreurs(){}
		
		/// <summary>
		/// Recensement des messsages de gestion d'erreurs pour DecoupFichier
		/// </summary>
		public class Titre
		{
			// Constructeur par défaut
			public Titre(){}
			/// <summary>
			/// Prefix built into every FormatFichier message. These are const, so callers in other
			/// assemblies keep the old text until they are rebuilt.
			/// </summary>
			public const string decoupFichier = "DecoupFichier - ";
		}

		/// <summary>
		/// Recensement des source d'erreurs liées au filtrage du fichier à découper
		/// </summary>
		public  class FormatFichier
		{	
			// Constructeur par défaut
			public FormatFichier(){}
			public const string FiltrageErreurInconnue = Titre.decoupFichier + "Problème lors du filtrage du fichier sur les longueurs d'enregistrements";
			public const string EnregsFaux = Titre.decoupFichier + "Aucun enregistrement du fichier n'est valide";
			/// <summary>
			/// Ends with ": " because the numeric return code is appended right after it.
			/// </summary>
			public const string FiltrageCodeRetour = Titre.decoupFichier + "La fonction de filtrage du fichier sur les longueurs d'enregistrement n'a pas abouti, le code de retour est : ";
			public const string FiltreCodeRetour = Titre.decoupFichier + "La fonction de filtre suivant un format n'a pas abouti, le code de retour est : ";
			public const string FiltreErreurInconnue = Titre.decoupFichier + "La fonction de filtre suivant un format n'a pas abouti, le code de retour est : ";
		}
		/// <summary>
		/// No title prefix. The caller appends these after the code, matching return codes 1, 2 and
		/// 3 in that order.
		/// </summary>
		public  class AnyToAnsi
		{
			public const string ficEntree = "Le fichier en entrée n'a pas pu être ouvert.";
			public const string ficSortie = "Le fichier en sortie n'a pas pu être ouvert";
			public const string decoupage = "Problème lors du découpage du fichier";
		}
	}
}
