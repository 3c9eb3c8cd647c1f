/*
 * Start positions and widths of fields in a fixed-width record: a 9-character field at 1,
 * one-character codes at 10 and 11, 13 characters from 12, and 8-character dates from 48, 57 and
 * 65.
 */
namespace commun.facture
{
	public class OFmtRSFACE_A_2009
	{
		public const int POS_FINESS = 1;

		public const int POS_NUM_ENTREE = 30;

		public const int LG_NUMADMINSEJ = 20;

		public const int LG_NUM_SECU = 13;

		public const int LG_FINESS = 9;

		public const int LG_DATE = 8;

		public const int LG_SEXE = 1;

		public const int LG_CODCIV = 1;

		public const int LG_NUM_ENTREE = 9;

		public const int POS_NUM_SECU = 12;

		public const int POS_DAT_NAIS = 48;

		public const int POS_SEXE = 10;

		public const int POS_CODCIV = 11;

		public const int LG_NUM_SEQUENTIEL = 8;

		/// <summary>
		/// Shares position 30 with POS_NUM_ENTREE, but is 8 wide against 9.
		/// </summary>
		public const int POS_NUM_SEQUENTIEL = 30;

		public const int POS_DATE_ENT = 57;

		public const int POS_DATE_SOR = 65;
	}
}
