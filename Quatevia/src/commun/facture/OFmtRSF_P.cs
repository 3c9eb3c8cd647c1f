using System.Windows.Forms;
using System.Data.OleDb;

namespace commun.facture
{
    /// <summary>
    /// Layout for P records.
    /// </summary>
    public class OFmtRSF_P
    {
        // Variables de positionnement commune
        public static int LG_DATE            = 8;
    }

    /// <summary>
    /// Date of the act in the SSR layout.
    /// </summary>
    public class OFmtRSF_P_SSR : OFmtRSF_P
    {
        // Variables de positionnement
        public static int POS_DAT_ACT        = 35;
    }
}
