/*
 * Widths inherited by the Mco and Ssr layouts: dates take 8, amounts 7.
 */
namespace commun.facture
{
	public class RsfCLayout2008
	{
		public const int LG_DATE = 8;

		public const int LG_MT_RMBT_AMC = 7;
	}
}
