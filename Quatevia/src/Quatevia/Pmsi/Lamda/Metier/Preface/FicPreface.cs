using Quatevia.Pmsi.Lamda.Metier.Utilite;
using System.Runtime.CompilerServices;

namespace Quatevia.Pmsi.Lamda.Metier.Preface
{
    public class FicPreface
    {
        #region Methodes Statiques

        /// <summary>
        /// These paths are built from RepTravailPreface when FicPreface first initialises. Changing
        /// the work folder after that point does not move these files.
        /// </summary>
        private static string ficSspTriRsfaPreface = RepPreface.RepTravailPreface + @"FicSspTriPreRsfa.txt";
        // chemin du fichier en sortie de Préface (Rsfa)
        private static string ficErrTriRsfaPreface = RepPreface.RepTravailPreface + @"FicErrTriPreRsfa.txt";
        // chemin du fichier en sortie de Préface (Rsfa)
        private static string ficRsfaPrefaceTrie = RepPreface.RepTravailPreface + @"FicRsfaPreTrie.txt";
        // chemin du fichier en sortie de Préface (Rsfa)
        private static string ficRsfaPrefaceDelais = RepPreface.RepTravailPreface + @"FicRsfaPreDelais.txt";

        #region Propriétés
        /// <summary>
        /// Fichier d'entrée
        /// </summary>
        public static string FicSspTriRsfaPreface
        {
            get { return ficSspTriRsfaPreface; }
            set { ficSspTriRsfaPreface = value; }
        }

        /// <summary>
        /// Fichier sortie après Modification
        /// </summary>
        public static string FicErrTriRsfaPreface
        {
            get { return ficErrTriRsfaPreface; }
            set { ficErrTriRsfaPreface = value; }
        }

        /// <summary>
        /// Fichier sortie après Modification
        /// </summary>
        public static string FicRsfaPrefaceTrie
        {
            get { return ficRsfaPrefaceTrie; }
            set { ficRsfaPrefaceTrie = value; }
        }

        /// <summary>
        /// Fichier sortie après Modification des délais
        /// </summary>
        public static string FicRsfaPrefaceDelais
        {
            get { return ficRsfaPrefaceDelais; }
            set { ficRsfaPrefaceDelais = value; }
        }
        #endregion
        #endregion

        #region Class Factures
        public class Factures
        {
            /// <summary>
            /// The nested class initialises on its own first use. It can therefore pick up a
            /// different RepTravailPreface than the outer FicPreface paths if the folder was
            /// changed in between.
            /// </summary>
            private static string ficNoEntreeNoLigne = RepPreface.RepTravailPreface + @"NoEntreeNoLigne.txt";

            #region Propriétés
            /// <summary>
            /// Fichier d'entrée
            /// </summary>
            public static string FicNoEntreeNoLigne
            {
                get { return ficNoEntreeNoLigne; }
                set { ficNoEntreeNoLigne = value; }
            }
            #endregion
        }
        #endregion
    }
}
