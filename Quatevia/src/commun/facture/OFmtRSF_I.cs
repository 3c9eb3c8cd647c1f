/*
 * The shared LG_DATE is 8, and the SSR start positions are 35 and 43; the second equals the first
 * plus LG_DATE.
 */
using System.Windows.Forms;
using System.Data.OleDb;

namespace commun.facture
{
    public class OFmtRSF_I
    {
        // Variables de positionnement commune
        public static int LG_DATE            = 8;
    }

    public class OFmtRSF_I_SSR : OFmtRSF_I
    {
        // Variables de positionnement
        public static int POS_DAT_ENT        = 35;
        public static int POS_DAT_FIN        = 43;
    }
}
