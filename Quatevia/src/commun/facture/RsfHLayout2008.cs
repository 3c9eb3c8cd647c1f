/*
 * Date width of 8 characters, inherited by RsfHLayoutSsr2008.
 */
namespace commun.facture
{
	public class RsfHLayout2008
	{
		public const int LG_DATE = 8;
	}
}
