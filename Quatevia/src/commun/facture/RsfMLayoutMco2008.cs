/*
 * Mco positions: the date at 42 and the two-character POS_DENT_1 field at 72.
 */
namespace commun.facture
{
	public class RsfMLayoutMco2008 : RsfMLayout2008
	{
		public const int POS_DAT_ACT = 42;

		public const int POS_DENT_1 = 72;
	}
}
