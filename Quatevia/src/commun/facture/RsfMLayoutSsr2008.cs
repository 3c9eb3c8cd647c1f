/*
 * Ssr variant that places its 8-character date at 40 instead of 42.
 */
namespace commun.facture
{
	public class RsfMLayoutSsr2008 : RsfMLayout2008
	{
		public const int POS_DAT_ACT = 40;
	}
}
