/*
 * Date width of 8 characters, inherited by RsfILayoutSsr2008.
 */
namespace commun.facture
{
	public class RsfILayout2008
	{
		public const int LG_DATE = 8;
	}
}
