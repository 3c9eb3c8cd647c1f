/*
 * LG_DATE and LG_MT_RMBT_AMC are shared static fields, while each subclass declares its own
 * POS_DAT_ACT: 41 for SSR and 39 for MCO.
 */
using System.Windows.Forms;
using System.Data.OleDb;

namespace commun.facture
{
    public class OFmtRSF_C
    {
        // Variables de positionnement commune
        public static int LG_DATE = 8;
        public static int LG_MT_RMBT_AMC = 6;

    }


    public class OFmtRSF_C_SSR : OFmtRSF_C
    {
        // Variables de positionnement
        public static int POS_DAT_ACT = 41;
    }

    public class OFmtRSF_C_MCO : OFmtRSF_C
    {
        // Variables de positionnement
        public static int POS_DAT_ACT = 39;
        public static int POS_MT_RMBT_AMC = 93;
    }
}
