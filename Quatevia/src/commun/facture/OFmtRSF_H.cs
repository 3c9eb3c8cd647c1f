using System.Windows.Forms;
using System.Data.OleDb;

namespace commun.facture
{
    /// <summary>
    /// Layout for H records.
    /// </summary>
    public class OFmtRSF_H
    {
        // Variables de positionnement commune
        public static int LG_DATE = 8;
    }

    /// <summary>
    /// Same date position as the P layout.
    /// </summary>
    public class OFmtRSF_H_SSR : OFmtRSF_H
    {
        // Variables de positionnement
        public static int POS_DAT_ACT = 35;
    }
}
