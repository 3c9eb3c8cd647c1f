using System;
using System.Text;
using Quatevia.Pmsi.Commun.Ini;
using System.IO;
using Microsoft.Win32;
using System.Windows.Forms;

namespace Quatevia.Lets.Fusion2.Metier
{
    public class Init
    {
        /// <summary>
        /// Initialise les paramètres du moteur.
        /// Remplit les variables du moteur avec le contenu du fichier FichierIni.
        /// Remplit également les variables de répertoires nécessaires à l'application.
        /// </summary>
        public static bool InitialiserMoteur()
        {
            // The INI path must already be set by InitialiserRepTravailSvg, which builds it from
            // RepTravail.
            IniFile lcFichierIni = new IniFile(Moteur.FichierIniFusion2);
            // Settings are read before the guide file is set. A read failure stops initialisation
            // and shows a message.
            if (!LireParametrage())//Récupération des informations de paramétrage
            {
                MessageBox.Show("Problème lors de la lecture du paramétrage de l'application", "Fusion2 - Initialisation du moteur de traitement", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            if (!InitFichiers())//Initialisation des fichiers
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Initialisation des fichiers guide de l'application.
        /// </summary>
        /// <returns>vrai ou faux selon que l'initialisation est réussie ou non.</returns>
        private static bool InitFichiers()
        {
            Moteur.FicGuideUtilisation = Rep.Doc + "Fusion2.pdf";
            return true;
        }

        /// <summary>
        /// Lit les informations de paramétrage du fichier INI de l'assistant
        /// </summary>
        /// <returns>true ou false.</returns>
        public static bool LireParametrage()
        {
            try
            {
                IniFile Fichier2 = new IniFile(Moteur.FichierIniFusion2);

                Moteur.FicAFusionner = Fichier2.Lit("Param", "FicAFusionner");
                Moteur.FicDest = Fichier2.Lit("Param", "FicDest");
                String ListFicsAFusionner = Fichier2.Lit("Param", Cst.Param.Element.ListeFicAFusionner);

                // If LgEntete is missing or empty, the default "60" is used and written back, so
                // the next start finds an explicit value.
                Moteur.lgEntete = Fichier2.Lit(Cst.Param.Section.Param, Cst.Param.Element.LgEntete);  
                // Vérifier la longueur de l'entête
                if (Moteur.lgEntete == null || Moteur.lgEntete == string.Empty)
                {
                    Moteur.lgEntete = Cst.lgEnteteParDefaut; 
                    // Si la longueur de l'entête n'est pas lue depuis l'ini, 
                    // refaire l'écriture dans l'ini si la variable lgEntete a des caractères.
                    Fichier2.Ecrit(Cst.Param.Section.Param, Cst.Param.Element.LgEntete, Moteur.lgEntete);
                }

                // Split keeps empty items, so "a;;b" gives three entries, one of them empty.
                // Entries are appended to whatever listeFichiers already holds; VerifSaisie clears
                // and refills it before a merge.
                if (ListFicsAFusionner != string.Empty)
                {
                    string[] tabListFics = ListFicsAFusionner.Split(';');
                    foreach (String f in tabListFics)
                    {
                        Moteur.listeFichiers.Add(f);
                    }
                }

                return true;
            }
            catch (Exception Err)
            {
                MessageBox.Show("Problème lors de la lecture du paramétrage de l'application. " + "L'erreur est la suivante : " +
                    Environment.NewLine + Environment.NewLine + Err.Message,
                    "Fusion2 - Lecture du paramétrage de l'application ",
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
        }

        /// <summary>
        /// Méthode permettant d'initialiser le répertoire de travail de l'application.
        /// Recalcule le répertoire de travail en le lisant dans le fichier allusers.
        /// </summary>
        /// <returns>Bool</returns>
        public static bool InitialiserRepTravailSvg()
        {
            try
            {
                // When allusers.par exists, its Param/RepTravail value becomes the working folder.
                // File names are appended to it directly, so it must end with a backslash.
                if (File.Exists(Fic.allUsers))
                {
                    Rep.RecalculeRepertoire(GestionIni.Appli.Lit(Fic.allUsers, Cst.Param.Section.Param,
                        Cst.Param.Element.RepTravail));
                }
                else
                {
                    Rep.RecalculeRepertoire();
                }

                if (!Directory.Exists(Rep.RepTravail))
                    Directory.CreateDirectory(Rep.RepTravail);

                // Création du fichier INI
                Moteur.FichierIniFusion2 = Rep.RepTravail + Cst.App.nomFichierIni;
                // Creates an empty INI file so later reads and writes find it on first start.
                if (!File.Exists(Moteur.FichierIniFusion2))
                    new StreamWriter(Moteur.FichierIniFusion2, false, Encoding.Default).Close();

                return true;
            }
            catch (Exception Err)
            {
                MessageBox.Show("Problème lors de l'initialisation du répertoires de travail. " + "L'erreur est la suivante : " +
                    Environment.NewLine + Environment.NewLine + Err.Message,
                    "Fusion2 - Initialisation des répertoires ",
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
        }
    } // Fin de la classe Init.
} // Fin du namespace Quatevia.Lets.Fusion2.Metier
