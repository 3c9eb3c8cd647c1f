/*
 * Position and length values kept as mutable public static fields, shared in OFmtRSF_A and
 * format-specific in two subclasses. Because they are static, a subclass name reaches the base
 * field itself.
 */
using System.Windows.Forms;
using System.Data.OleDb;

namespace commun.facture
{
    public class OFmtRSF_A
    {
        // Variables de positionnement commune
        public static int POS_FINESS         = 1;
        public static int POS_NUM_ENTREE     = 10;
        public static int LG_NUMADMINSEJ     = 20;
        public static int LG_NUM_SECU        = 13;
        public static int LG_FINESS          = 9;
        public static int LG_DATE            = 8;
        public static int LG_SEXE            = 1;
    }

    public class OFmtRSF_A_SSR : OFmtRSF_A
    {
        // Variables de positionnement
        public static int LG_NUM_ENTREE      = 9;  // 7 en M
        public static int POS_NUMADMINSEJ    = 9;  // Sans objet en M
        /// <summary>
        /// Each SSR position here is 2 more than its MCO counterpart (21 vs 19, 53 vs 51, 19 vs
        /// 17), as is LG_NUM_ENTREE (9 vs 7).
        /// </summary>
        public static int POS_NUM_SECU       = 21; 
        public static int POS_DAT_NAIS       = 53; 
        public static int POS_SEXE           = 19; 
    }

    public class OFmtRSF_A_MCO : OFmtRSF_A
    {
        // Variables de positionnement
        public static int LG_NUM_ENTREE = 7;
        public static int POS_NUM_SECU = 19;
        public static int POS_DAT_NAIS = 51;
        public static int POS_SEXE = 17;
    }
}
