using System.Runtime.InteropServices;

namespace Quatevia.Pmsi.Lamda.Metier.Genrsa.Any2csv
{
    /// <summary>
    /// Classe de gestion de la librairie any2csv
    /// </summary>
    public class AnyToCsv
    {
        /// <summary>
        /// Interface de liaison avec la librairie any2csv
        /// </summary>
        /// <param name="sNomFicEnt"></param>
        /// <param name="sFicOut"></param>
        /// <param name="sNomRepOut"></param>
        /// <param name="sFic_Fmt"></param>
        /// <returns></returns>
        [DllImport("any2csv.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern int any2csv(string sNomFicEnt,
                                         string sFicOut,
                                         string sNomRepOut,
                                         string sFic_Fmt);

        /// <summary>
        /// Fonction à partir de laquelle on appellera la librairie any2csv
        /// permettant de créer un fichier sur la base d'un fichier RSA 
        /// en appliquant les filtres CM, GHM et Geo autorisés dans le fichier
        /// des paramètres.
        /// </summary>
        /// <param name="sNomFicEnt"></param>
        /// <param name="sFicOut"></param>
        /// <param name="sNomRepOut"></param>
        /// <param name="sFic_Fmt"></param>
        /// <returns></returns>
        public static int LanceAny2csv(string sNomFicEnt,
                                       string sFicOut,
                                       string sNomRepOut,
                                       string sFic_Fmt )
        {
            // Strings are marshalled with the platform default for DllImport, which is ANSI on
            // Windows for this signature.
            return any2csv(sNomFicEnt,
                           sFicOut,
                           sNomRepOut,
                           sFic_Fmt);
        }
    }
}
