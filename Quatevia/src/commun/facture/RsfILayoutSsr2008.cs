/*
 * Two 8-character dates back to back: 35 plus 8 gives 43.
 */
namespace commun.facture
{
	public class RsfILayoutSsr2008 : RsfILayout2008
	{
		public const int POS_DAT_ENT = 35;

		public const int POS_DAT_FIN = 43;
	}
}
