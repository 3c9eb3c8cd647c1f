/*
 * Mco positions; the date at 45 takes the inherited 8 characters.
 */
namespace commun.facture
{
	public class RsfCLayoutMco2008 : RsfCLayout2008
	{
		public const int POS_DAT_ACT = 45;

		public const int POS_MT_RMBT_AMC = 103;
	}
}
