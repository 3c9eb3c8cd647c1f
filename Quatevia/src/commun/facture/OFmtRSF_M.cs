/*
 * Shared lengths live in OFmtRSF_M. Each subclass declares its own POS_DAT_ACT (40 for SSR, 38 for
 * MCO), and only the MCO subclass also declares POS_DENT_1.
 */
using System.Windows.Forms;
using System.Data.OleDb;

namespace commun.facture
{
    public class OFmtRSF_M
    {
        // Variables de positionnement commune
        public static int LG_DATE = 8;
        public static int LG_DENT = 2;
        
    }


    public class OFmtRSF_M_SSR : OFmtRSF_M
    {
        // Variables de positionnement
        public static int POS_DAT_ACT = 40;
    }

    public class OFmtRSF_M_MCO : OFmtRSF_M
    {
        // Variables de positionnement
        public static int POS_DAT_ACT = 38;
        public static int POS_DENT_1 = 68;
    }
}
