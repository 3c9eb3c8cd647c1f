using Quatevia.Pmsi.Lamda.Metier.Genrsa.Tri;
using Quatevia.Pmsi.Lamda.Metier.Utilite;
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Quatevia.Pmsi.Lamda.Metier.Genrsa.Chainage
{
    /// <summary>
    /// Builds the anonymous linkage files in two native steps: etape1 produces the Ano-Pmsi file,
    /// and etape2 rewrites the RSA file with anonymous stay numbers.
    /// </summary>
    public class Chainer
    {
        /// <summary>
        /// Procédure de génération du fichier ANOPMSI.TXT
        /// </summary>
        /// <param name="drep"></param>
        /// <param name="ficanohosp"></param>
        /// <param name="fhosppmsi"></param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("etape1.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern int etape1(String drep, string ficanohosp, string fhosppmsi );

        /// <summary>
        /// Procédure de génération d'un fichier RSA avec des numéros de RSS anonymes.
        /// </summary>
        /// <param name="drep"></param>
        /// <param name="frsamod"></param>
        /// <param name="fanopmsi"></param>
        /// <returns></returns>
        [System.Runtime.InteropServices.DllImport("etape2.dll", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        private static extern int etape2(String drep, string frsamod, string fanopmsi );

        /// <summary>
        /// Crée le fichier de chaînage
        /// </summary>
        /// <returns></returns>
        public static bool Creer()
        {
            // CreaFicRsa needs the Ano-Pmsi file, so it runs only after CreaFicAnoPmsi succeeds.
            if (CreaFicAnoPmsi())
            {
                if (CreaFicRsa())
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Crée le fichier de chaînage ANOPMS
        /// Trie le fichier ANOHOSP par no_sejour_ano
        /// Génère le fichier HOSPPMSIFiltreTrie.txt
        /// </summary>
        /// <returns></returns>
        public static bool CreaFicAnoPmsi()
        {
            try
            {
                //Création des fichiers triés
                if (!Trier.TriAnoHosp())
                {
                    return false;
                }
                if (!Trier.TriHospPmsi())
                {
                    return false;
                }

                //Lance le C de génération du fichier ANOPMSI
                //Les fichiers en entrée et de logs ont été renseigné auparavant
                if (FusionAnoHospHospPmsi() != 0)
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                string sMsg = "Problème lors de la création du fichier Ano. L'erreur est la suivante : ";
                sMsg += Environment.NewLine + Environment.NewLine + e.Message;

                MessageBox.Show(sMsg, "Lamda - Anonymisation des fichiers RSS : création du fichier de chaînage Ano", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Génère le fichier Ano-Pmsi
        /// </summary>
        /// <returns>0 si la génération a abouti</returns>
        public static int FusionAnoHospHospPmsi()
        {
            int ret = -1;
            try
            {
                // Both log files are prepared before the native call that writes to them.
                RoutinesLogEtapeTraitement.FusionAnohHospp(MoteurGenrsa.FichierLogChainage);
                RoutinesLogEtapeTraitement.FusionAnohHospp(MoteurGenrsa.FichierErrChainage);

                ret = GenereFicAnoPmsi(RepGenrsa.RepTravailGenrsa,
                                           MoteurGenrsa.FichierAnoHospInterfaceDedoublonne,
                                           MoteurGenrsa.FichierHospPmsiFiltreTrie);

                if (ret != 0)
                {
                    string sLib = "La génération du fichier Ano-Pmsi n'a pas abouti. Le code retour de la fonction est : " + ret;
                    MessageBox.Show(sLib, "Lamda - Traiter : Génération du fichier Ano-Pmsi", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            catch
            {
                // ret still holds its last value here: -1 when the failure came before the native
                // call.
                string sLib = "La génération du fichier Ano-Pmsi n'a pas abouti. Le code retour de la fonction est : " + ret;
                MessageBox.Show(sLib, "Lamda - Traiter : Génération du fichier Ano-Pmsi", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                // 99 marks an exception that is separate from the native status codes.
                return 99;
            }

            return ret;
        }

        //Crée le fichier HOSPPMSI à partir d'un fichier RSS 
        //en prenant les 7 car du numéro RSS Anonyme et les num Hosp pmsi
        public static bool CreaFicHospPmsi(string fichierRss, string fichierHospPmsiGenere)
        {
            StreamReader fLecture = null;
            StreamWriter fFichierHospPmsiGenere = null;
            StringBuilder sLecture = new StringBuilder();

            try
            {
                fLecture = new StreamReader(fichierRss, Encoding.Default);
                fFichierHospPmsiGenere = new StreamWriter(fichierHospPmsiGenere, false, Encoding.Default);

                //Lecture des lignes du fichier
                string sLigne;

                sLigne = fLecture.ReadLine();
                sLecture.Append(sLigne);

                // Stops at the first blank or missing line; ReadLine returning null appends
                // nothing, so the trimmed text is empty and the loop ends.
                while (sLecture.ToString().Trim() != "")
                {
                    //Ecriture sur une ligne de 7 caractères du N° RSSA et du N° PMSI
                    fFichierHospPmsiGenere.WriteLine(sLecture.ToString().Substring(27, 7) + sLecture.ToString().Substring(34, 20));
                    sLecture.Remove(0, sLecture.ToString().Length);

                    sLigne = fLecture.ReadLine();
                    sLecture.Append(sLigne);
                }
                sLecture.Remove(0, sLecture.ToString().Length);

                return true;
            }
            catch (Exception e)
            {
                MessageBox.Show("Erreur dans la création du fichier Hosp-Pmsi");

                string sLib = string.Format("Erreur dans la création du fichier Hosp-Pmsi {0} : {1} {1} {2}", fichierHospPmsiGenere, Environment.NewLine, e.Message);
                MessageBox.Show(sLib, "Lamda - Traiter : Anonymisation des fichiers", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                return false;
            }
            finally
            {
                if (fLecture != null) fLecture.Close();
                if (fFichierHospPmsiGenere != null) fFichierHospPmsiGenere.Close();
            }
        }

        public static bool CreaFicRsa()
        {
            //Tri sur les fichiers
            Trier.TriAnoPmsi();
            Trier.TriRsab();

            if (!LanceEtape2(RepGenrsa.RepTravailGenrsa, MoteurGenrsa.FichierRSACree, MoteurGenrsa.FichierANOCree))
            {
                MessageBox.Show("Chaînage - Problème dans la génération du fichier RSA.", "Lamda - Traiter : Fichier Rss : anonymisation", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            return true;
        }

        //********* Gestion des C ***********
        //En cas d'erreur, le code retour est groupé avec le status renvoyé par le C
        //Pour savoir d'où vient l'erreur il faut consulter la valeur du C
        private static int GenereFicAnoPmsi(string repDestination, string ficAnoHosp, string ficHospPmsi)
        {
            // Returned unchanged if the native call throws, so 99 also covers a failed load or
            // entry-point lookup.
            int ret = 99;

            try
            {
                ret = etape1(repDestination, ficAnoHosp, ficHospPmsi);
            }
            catch (Exception e)
            {
                string sLib = string.Format("Problème lors de l'appel à la fonction de génération du fichier Ano-Pmsi : {0} {0} {1}", Environment.NewLine, e.Message);

                MessageBox.Show(sLib, "Lamda - Traiter : Anonymisation des fichiers", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                return ret;
            }

            return ret;
        }

        private static bool LanceEtape2(string drep, string frsamod, string fanopmsi)
        {
            // Exceptions from the native call are not caught here and propagate to the caller.
            int ret = etape2(drep, frsamod, fanopmsi);

            if (ret != 0)
                return false;
            return true;
        }
    }
}
