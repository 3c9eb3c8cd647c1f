/*
 * Holds the Preface constants in nested classes: the processing mode strings, working file names,
 * the export archive name, and integer positions and lengths. The CompilerServices import exists
 * only for the attribute on the constructor.
 */
using System.Runtime.CompilerServices;

namespace Quatevia.Pmsi.Lamda.Metier.Preface
{
    #region Constantes
    internal class CstPreface
    {
        /// <summary>
        /// Instances hold no state. The NoInlining attribute only stops this empty constructor from
        /// being inlined.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public CstPreface()
        {

        }

        #region ModeTraitement
        public class ModeTraitement
        {
            public const string Auto = "auto";
            public const string Manuel = "manuel";
        }
        #endregion

        /// <summary>
        /// These are bare file names with no directory part.
        /// </summary>
        public class Factures
        {
            public const string nomFicRSFArchiveOriginal = "FicRSFArchiveOriginal.txt";
            public const string nomFicNoEntreeNoLigne = "noEntreeNoLigne.txt";
            public const string nomFicFactureEpure = "ficFacturesEpure.txt";
            public const string nomFicFactureEpureErreurs = "ficFacturesEpureErreurs.txt";
        }

        public class App
        {
            public const string nomFicSspTriRSFAPreface = "ficTriRsfa.ssp";
            public const string nomFicErrTriRSFAPreface = "ficTriRsfa.err.txt";
            public const string nomFicRSFAPrefaceTrie = "ficRsfaTrie.txt";
            public const string nomFicRSFAPrefaceDelais = "ficRsfaDelais.txt";

            public const string nomFicExport = "avap_rafael.zip";
        }

        public class Positions
        {
            /// <summary>
            /// Positions.noEntreeRSFACEA (39) has the same value as Longueurs.longueurMinRSFACE
            /// (39).
            /// </summary>
            public const int noEntreeRSFACEA = 39;
            public const int natureOperationRSFACEA = 49;
            public const int noEntreeRSFACEBCHM = 37;
            public const int noEntreeRSFACELP = 19;
        }

        public class Longueurs
        {
            public const int longueurMinRSFACE = 39;
            public const int noEntreeRSFACEA = 9;
        }
    }
    #endregion
}
