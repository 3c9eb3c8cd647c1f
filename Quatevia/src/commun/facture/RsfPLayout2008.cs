/*
 * Holds only an 8-character date width, with no position constants.
 */
namespace commun.facture
{
	public class RsfPLayout2008
	{
		public const int LG_DATE = 8;
	}
}
