/*
 * Ssr variant: its date starts at 41, four before Mco's 45.
 */
namespace commun.facture
{
	public class RsfCLayoutSsr2008 : RsfCLayout2008
	{
		public const int POS_DAT_ACT = 41;
	}
}
