namespace commun.facture
{
    /// <summary>
    /// Layout for B records.
    /// </summary>
    public class OFmtRSF_B
    {
        // Variables de positionnement commune
        public static int LG_DATE            = 8;
    }

    /// <summary>
    /// The entry date starts at 40 and takes LG_DATE = 8 characters, so the end date follows at 48.
    /// </summary>
    public class OFmtRSF_B_SSR : OFmtRSF_B
    {
        // Variables de positionnement
        public static int POS_DAT_ENT        = 40;
        public static int POS_DAT_FIN        = 48;
    }
}
