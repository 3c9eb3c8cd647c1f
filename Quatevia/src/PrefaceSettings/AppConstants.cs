/*
 * Groups fixed values as constants in nested classes: mode strings, names of intermediate and
 * export files, and integer positions and length limits for RSFA records.
 */
namespace PrefaceSettings
{
    internal class AppConstants
    {
        public class ModeValues
        {
            public const string Auto = "auto";
            public const string Manuel = "manuel";
        }

        public class FactureFileNames
        {
            public const string nomFicRSFArchiveOriginal = "FicRSFArchiveOriginal.txt";
            public const string nomFicNoEntreeNoLigne = "noEntreeNoLigne.txt";
            public const string nomFicFactureEpure = "ficFacturesEpure.txt";
            public const string nomFicFactureEpureErreurs = "ficFacturesEpureErreurs.txt";
        }

        public class RsfaFileNames
        {
            public const string nomFicSspTriRSFAPreface = "ficTriRsfa.ssp";
            public const string nomFicErrTriRSFAPreface = "ficTriRsfa.err.txt";
            public const string nomFicRSFAPrefaceTrie = "ficRsfaTrie.txt";
            public const string nomFicRSFAPrefaceDelais = "ficRsfaDelais.txt";

            //Export
            public const string nomFicExport = "avap_rafael.zip";
        }

        //anonymisation
        public class CeaFieldPositions
        {
            /// <summary>
            /// The name noEntreeRSFACEA also exists in RsfaFieldLimits with a different value, so
            /// references must keep the class name to get the intended one.
            /// </summary>
            public const int noEntreeRSFACEA = 30;
            public const int natureOperationRSFACEA = 40;
        }

        public class RsfaFieldLimits
        {
            /// <summary>
            /// gestionDelais skips any line whose length is not strictly greater than this value.
            /// </summary>
            public const int longueurMinRSFACE = 39;
            public const int noEntreeRSFACEA = 9;
        }

    }
}
