/*
 * Widths inherited by the Mco and Ssr layouts: 8 for dates, 2 for LG_DENT.
 */
namespace commun.facture
{
	public class RsfMLayout2008
	{
		public const int LG_DATE = 8;

		public const int LG_DENT = 2;
	}
}
