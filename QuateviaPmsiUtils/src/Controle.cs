using System.Text.RegularExpressions;

namespace Quatevia.Pmsi.Utils
{
	/// <summary>
	/// Classe utilisée pour les Contrôles généraux
	/// </summary>
	public class Controle
	{
		public Controle()
		{
		}

		/// <summary>
		/// Méthode de controle d'un finess à la norme SAE
		/// </summary>
		/// <param name="leFiness">Finess à contrôler</param>
		public static bool Finess(string leFiness)
		{
			try
			{
				// Nine characters: two digits or 2A/2B, then seven digits. No check key is
				// computed.
				Regex exp= new Regex("^(\\d{2}|[2][AB])\\d{7}$");
				if (!exp.IsMatch(leFiness))
				{
					return false;
				}
				return true;			
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Méthode de controle d'une date
		/// </summary>
		/// <param name="laDate">Date à contrôler</param>
		public static bool Date(string laDate)
		{
			try
			{
				// This only accepts 8-character strings of the shape DDMMYYYY, for
				// example 01022000.
				Regex exp= new Regex("^(0[1-9]|[12]\\d|3[01])(0[1-9]|1[0-2])\\d{4}$");
				if (!exp.IsMatch(laDate))
				{
					return false;
				}
				return true;			
			}
			catch
			{
				throw;
			}
		}
	}
}
