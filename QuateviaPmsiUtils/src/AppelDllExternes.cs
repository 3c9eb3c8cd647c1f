using System.Runtime.InteropServices; 			// Bibliotheque pour la manipulation de appel externes DLL.

namespace Quatevia.Pmsi.Utils
{
    /// <summary>
    /// Classe utilisée pour les appels externes aux dlls.
    /// </summary>
    public class AppelDllExternes
    {
        /// <summary>
        /// Méthode permettant d'appeler une dll
        /// </summary>
        /// <param name="nomFicEnt">FIchier d'entrée</param>
        /// <param name="ficOut">Fichier en sortie</param>
        /// <param name="nomRepOut">Rpertoire de sortie</param>
        /// <param name="ficFmt">Fichier de format utilisé</param>
        [DllImport("any2csv", EntryPoint="any2csvcpt", CallingConvention=CallingConvention.Cdecl)]
        private static extern int any2csvcpt (string nomFicEnt, string ficOut, string nomRepOut, string ficFmt);


        /// <summary>
        /// Méthode de filtrage d'un fichier à partir d'un fichier format
        /// </summary>
        /// <param name="pathFicEntree">Fichier d'entrée</param>
        /// <param name="ficSortie">Fichier de sortie</param>
        /// <param name="repSortie">Repertoire où sera mis le fichier en sortie</param>
        /// <param name="ficFormat">Fichier Format</param>
        public static int filtreSelonFormat(string pathFicEntree, string ficSortie, string repSortie, string ficFormat)
        {
            int iRetour=0;

            try
            {
                // The native converter's return code is passed through unchanged; a missing
                // any2csv library raises DllNotFoundException here.
                iRetour = any2csvcpt(pathFicEntree, ficSortie, repSortie, ficFormat);
            }
            catch
            {
                throw;
            }

            return iRetour;
        }
    }
}
