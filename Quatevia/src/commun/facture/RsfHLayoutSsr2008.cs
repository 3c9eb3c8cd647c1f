/*
 * Date at position 35, eight characters wide through the inherited width.
 */
namespace commun.facture
{
	public class RsfHLayoutSsr2008 : RsfHLayout2008
	{
		public const int POS_DAT_ACT = 35;
	}
}
