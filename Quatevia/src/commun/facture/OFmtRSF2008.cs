namespace commun.facture
{
    /// <summary>
    /// Fixed-width field positions (POS_) and lengths (LG_) shared by the A 2008 record formats;
    /// subclasses add the positions that differ between SSR and MCO.
    /// </summary>
    public class OFmtRSF_A2008    // Format commun A2008
    {
        /// <summary>
        /// The positions come from the record layout and are not used in this code, so whether they
        /// count from 0 or 1 cannot be told here.
        /// </summary>
        public static int POS_FINESS = 1;
        public static int POS_NUM_ENTREE = 30;
        public static int LG_NUMADMINSEJ = 20;
        public static int LG_NUM_SECU = 13;
        public static int LG_FINESS = 9;
        public static int LG_DATE = 8;
        public static int LG_SEXE = 1;
        public static int POS_DATE_ENT = 56;
        public static int POS_DATE_SOR = 64;
    }

// Fichier RSS A 2008 SSR

    public class OFmtRSF_A_SSR2008 : OFmtRSF_A2008    // Format AFF SSR 2008
    {
        /// <summary>
        /// LG_NUM_ENTREE is declared here, not in the base class, so it is reachable only through
        /// the SSR or MCO type.
        /// </summary>
        public static int LG_NUM_ENTREE = 9;
        public static int POS_NUMADMINSEJ = 9;
        public static int POS_NUM_SECU = 21;
        public static int POS_DAT_NAIS = 53;
        public static int POS_SEXE = 19;
    }

//Fichier RSS A 2008 MCO

    public class OFmtRSF_A_MCO2008 : OFmtRSF_A2008    // Format AFF MCO 2008
    {
        public static int LG_NUM_ENTREE = 9;
        public static int POS_NUM_SECU = 12;
        public static int POS_DAT_NAIS = 47;
        public static int POS_SEXE = 10;
        public static int LG_NUM_SEQUENTIEL = 8;
        /// <summary>
        /// Same offset as the inherited POS_NUM_ENTREE (30), so in MCO records the sequential
        /// number shares its start with the entry number.
        /// </summary>
        public static int POS_NUM_SEQUENTIEL = 30;
    }

// Fichier RSS B 2008 Commun
    public class OFmtRSF_B2008    // Format Commun B 2008
    {
        public static int LG_DATE = 8;
    }

// Fichier RSS B 2008 SSR
    public class OFmtRSF_B_SSR2008 : OFmtRSF_B2008    // Format Commun B 2008 SSR
    {
        /// <summary>
        /// A date field of LG_DATE (8) characters starting at 40 ends just before POS_DAT_FIN at
        /// 48, so the two dates are adjacent.
        /// </summary>
        public static int POS_DAT_ENT = 40;
        public static int POS_DAT_FIN = 48;
    }

// Fichier RSS P 2008 SSR
    public class OFmtRSF_P_SSR2008 : RsfPLayout2008 // Format P 2008 SSR
    {
        public static int POS_DAT_ACT=35;
    }
}
