using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Quatevia.Pmsi.Lamda.Metier.Genrsa
{
    /// <summary>
    /// Classe contenant l'ensemble des appels aux fonctions qui se cachent derrière des dll
    /// </summary>
    public class AppelDllExternes
    {
        // portion de code suivante met a disposition la fonction GENRSA
        //  int WINAPI __declspec(dllimport) genrsa(char *, char *, int, char *, char *, char *, char *, int, char *, char *);
        [DllImport("genrsa.dll", CallingConvention = CallingConvention.StdCall)]
        private static extern int genrsa(string ficEntree, string ficSortie, int chainage, string ficDiff, string ficLog, string dirTab, string ficUM, int statut, string verGenrsa, string ficTra);

        // portion de code suivante met a disposition la fonction trific
        //  int WINAPI __declspec(dllimport) trific(char *, __int64 *, __int64 *);
        [DllImport("trific.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern int trific(String sNomFicSSP, out ulong dNbLigTT, out ulong dNbLigFilt);

        // met a disposition la fonction etape1
        //int __stdcall __declspec(dllimport) etape1(char *, char *, char *);
        [DllImport("etape1.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern int etape1(String drep, String ficanohosp, String fhosppmsi);

        // met a disposition la fonction etape2
        // int __stdcall __declspec(dllimport) etape2(char *, char *, char *);
        [DllImport("etape2.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern int etape2(String drep, String frsamod, String fanopmsi);

        /// <summary>
        /// Any return code other than 0 counts as failure, and that code is shown to the user. The
        /// caller only receives true or false.
        /// </summary>
        public static Boolean goGenrsa(String ficEntree, String ficSortie, int chainage, String ficDiff,
                                    String ficLog, String dirTab, String ficUM, int statut, String verGenrsa,
                                    String ficTra)
        {
            Boolean b = false;
            try
            {
                Int32 retour;

                // lance l'exécution de Genrsa
                retour = AppelDllExternes.genrsa(ficEntree, ficSortie, chainage, ficDiff, ficLog, dirTab, ficUM, statut, verGenrsa, ficTra);
                // The DLL signals success with 0.
                b = (retour == 0 ? true : false);

                if (b == false)
                {
                    String sMessage;

                    sMessage = "Problème lors de l'appel de la dll d'anonymisation de GENRSA. ";
                    sMessage += "Le code retour de la fonction est : " + retour;

                    MessageBox.Show(
                        sMessage, "LAMDA - Traiter - Anonymisation des séjours - Appel genrsa",
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }

                return b;
            }
            catch (Exception oEx)
            {
                MessageBox.Show("Problème lors de l'appel à la dll genrsa : " + oEx.Message);

                return false;
            }
        }

        /// <summary>
        /// The return code from trific is passed on unchanged. The caller decides what a non-zero
        /// value means.
        /// </summary>
        public static Int32 LanceTri(
            String fichierSSP,
            out ulong nbLignesTraitees,
            out ulong nbLignesFiltrees)
        {
            Int32 iRetour = AppelDllExternes.trific(fichierSSP, out nbLignesTraitees, out nbLignesFiltrees);

            return iRetour;            
        }

        /// <summary>
        /// True only when etape1 returns 0.
        /// </summary>
        public static Boolean CreationFichierAnoPmsi(String repertoireTravail, String ficAnoHosp, String ficHospPmsi)
        {
            if (AppelDllExternes.etape1(repertoireTravail, ficAnoHosp, ficHospPmsi) == 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// True only when etape2 returns 0.
        /// </summary>
        public static Boolean lance_etape2(String drep, String frsamod, String fanopmsi)
        {
            Int32 retour = AppelDllExternes.etape2(drep, frsamod, fanopmsi);

            if (retour == 0)
                return true;
            else
                return false;
        }
    }
}
