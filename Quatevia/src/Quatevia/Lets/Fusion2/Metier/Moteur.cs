using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Windows.Forms;
using Quatevia.Pmsi.Commun.Ini;

namespace Quatevia.Lets.Fusion2.Metier
{
    public class Moteur
    {
        #region Variables
        private static string _fichierConfigFusion2;
        private static string _fichierIniFusion2;
        private static IniFile iniUI => new IniFile(FichierIniFusion2);
        private static bool _boolAfficheAideRapide;
        private static bool _boolReinitBase;
        private static bool _boolFusionOK;
        private static string _ficGuideUtilisation = string.Empty;
        private static string _chaineRacineNomFichier;
        private static string _ficAFusionner;
		private static string _ficDest;
		private static string _repFicsAFusionner;
        private static string _chaineVersion;
        private static int _entierNbFicsAFusionner;
        private static List<string> _listFicsAFusionner;

        public static List<String> listeFichiers = new List<string>();

        // Longueur de l'entête des unités à assembler (lue dans le fichier init de l'appli)
        public static string lgEntete;
        #endregion Variables
        #region Accesseurs/Modificateurs

        /// <summary>
        /// Le fichier de configuration de l'application.
        /// </summary>
        public static string FichierConfigFusion2 {
            get { return _fichierConfigFusion2; }
            set { _fichierConfigFusion2 = value; }
        }

        /// <summary>
        /// Le fichier INI de l'application.
        /// </summary>
        public static string FichierIniFusion2 {
            get { return _fichierIniFusion2; }
            set { _fichierIniFusion2 = value; }
        }
        
        /// <summary>
        /// Le fichier qui contient le guide utilisation de l'application.
        /// </summary>
        public static string FicGuideUtilisation {
            get { return _ficGuideUtilisation; }
            set { _ficGuideUtilisation = value; }
        }
        
        /// <summary>
        /// Est-ce que l'agent aide rapide doit être affiché à chaque démarrage?
        /// </summary>
        public static bool BoolAfficheAideRapide {
            get { return _boolAfficheAideRapide; }
            set { _boolAfficheAideRapide = value; }
        }
       
        /// <summary>
        /// Est-ce que la base doit être réinitialisée?
        /// </summary>
        public static bool BoolReinitBase {
            get { return _boolReinitBase; }
            set { _boolReinitBase = value; }
        }
        
        /// <summary>
        /// Est-ce que l'opération est éffectuée?
        /// </summary>
        public static bool BoolFusionOK {
            get { return _boolFusionOK; }
            set { _boolFusionOK = value; }
        }
       
        /// <summary>
        /// La racine du nom de fichier.
        /// </summary>
        public static string ChaineRacineNomFichier {
            get { return _chaineRacineNomFichier; }
            set { _chaineRacineNomFichier = value; }
        }
               
        /// <summary>
        /// Le fichier au format FICA à fusionner.
        /// </summary>
        public static string FicAFusionner
        {
            get { return _ficAFusionner; }
            set { _ficAFusionner = value; }
        }

		/// <summary>
		/// Le fichier de destination de l'opération.
		/// </summary>
		public static string FicDest
		{
			get { return _ficDest; }
			set { _ficDest = value; }
		}

        /// <summary>
        /// Le répertoire des fics à fusionner.
        /// </summary>
        public static string RepFicsAFusionner
        {
            get { return _repFicsAFusionner; }
            set { _repFicsAFusionner = value; }
        }
       
        /// <summary>
        /// La version du moteur.
        /// </summary>
        public static string ChaineVersion {
            get { return _chaineVersion; }
            set { _chaineVersion = value; }
        }

        /// <summary>
        /// Le nb de fichiers à fusionner.
        /// </summary>
        public static int EntierNbFicsAFusionner
        {
            get { return _entierNbFicsAFusionner; }
            set { _entierNbFicsAFusionner = value; }
        }

        /// <summary>
        /// La liste de fichiers à fusionner.
        /// </summary>
        [Obsolete("Cette liste est obsolète. Utilisée dans la fenêtre FrmFusion2, qui n'est plus du tout active.")]
        public static List<string> ListFicsAFusionner
        {
            get { return _listFicsAFusionner; }
            set { _listFicsAFusionner = value; }
        }

        #endregion Accesseurs/Modificateurs

        #region Méthodes

        /// <summary>
        /// Fonction qui assemble les fichiers sélectionnés dans un fichier au format 
        /// FICA et enleve les entetes des fichiers avant l'assemblage. 
        /// Les infos à assembler sont récupérées du moteur Fusion2 (ListeFicAFusionner : Liste des fichiers à assembler -
        /// lgEntete : Longueur de l'entête à supprimer lors de l'assemblage - 
        /// FicDest : Le fichier de destination)
        /// </summary>
        /// <returns>Booléen</returns>
        public static bool AssemblerFichiers()
        {
            int nLigne = 0;
            StreamWriter swFichierDest = null;
            try
            {
                // Rereads LgEntete and the file list from the INI, replacing the list loaded at
                // start-up. An empty list stops the merge here.
                if (!VerifSaisie()) return false;

                //*************************************************************************
                // Code de l'assemblage des fichiers sélectionnés au même format
                //*************************************************************************
                // Supprimer le fichier destination s'il existe déjà
                if (File.Exists(Moteur.FicDest))
                {
                    // The writer below opens in append mode, so deleting first is what makes each
                    // merge start from an empty file.
                    File.Delete(Moteur.FicDest);
                }

                // Instancier l'objet StreamWriter pour la création du fichier de destination.
                swFichierDest = new StreamWriter(Moteur.FicDest, true, Encoding.Default);

                // Boucler sur chaque fichier à fusionner. 
                // Rajouter sa liste à la chaîne.
                foreach (string ficSource in listeFichiers)
                {
                    if (ficSource != String.Empty)
                    {
                        string strLigneSource = string.Empty;
                        // Récupérer les lignes du fichier à fusionner et les écrire dans le fichier destination.
                        using (StreamReader srFichierSource = new StreamReader(ficSource, Encoding.Default))
                        {
                            // nLigne only tells the first line of each source apart. It is reset
                            // after every file, so each file gets its own header check.
                            while ((strLigneSource = srFichierSource.ReadLine()) != null)
                            {
                                // La première ligne n'est conservée que si elle est plus longue que l'entête :
                                // sinon il s'agit de l'entête, qui n'est pas recopiée.
                                if (nLigne == 0)
                                {
                                    // A first line is treated as a header unless it is longer than
                                    // lgEntete. With "60", a line of 60 characters is dropped and
                                    // one of 61 is kept. A value that is not numeric makes
                                    // Convert.ToInt32 throw, which ends up in the catch. A null
                                    // value converts to 0, so any non-empty first line is kept.
                                    if (strLigneSource.Length > Convert.ToInt32(Moteur.lgEntete))
                                    {
                                        // Ecrire la première ligne dans le fichier Destination.
                                        swFichierDest.WriteLine(strLigneSource);
                                    }
                                    nLigne++;
                                }
                                else
                                {
                                    // Il faut écrire la ligne dans le fichier Destination.
                                    swFichierDest.WriteLine(strLigneSource);
                                }
                            }
                        }
                    }
                    // Remet le compteur nLigne à 0 pour le prochain fichier source.
                    nLigne = 0;
                }
                return true;
            }
            catch (Exception Err)
            {
                MessageBox.Show("L'assemblage des fichiers a provoqué une erreur. L'erreur est la suivante : " +
                    Err.Message, "Fusion2 - Assemblage des fichiers",
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally // Pour fermer tout dans tous les cas!
            {
                // Closing flushes the buffered lines. After an error, the lines written so far
                // stay in the destination file.
                if (swFichierDest != null) swFichierDest.Close();
            }
        }

        public static bool VerifSaisie()
        {
            // Récupérer la longueur de l'entête
            lgEntete = iniUI.Lit("Param", "LgEntete");

            // Récupérer la liste des fichiers à fusionner.
            string ListFicsAFusionner = iniUI.Lit("Param", "ListeFicAFusionner");
            // When the INI has no list, listeFichiers keeps its previous contents and the method
            // returns false after the message.
            if (ListFicsAFusionner != string.Empty)
            {
                string[] tabListFics = ListFicsAFusionner.Split(';');
                // Suppression de tous les éléments déjà remplis dans la liste :
                // on ne veut pas avoir des doublons ;-)
                listeFichiers.Clear();
                foreach (String f in tabListFics)
                {
                    // Empty entries, for example from a trailing ';', are left out here.
                    if (f != string.Empty)
                        listeFichiers.Add(f);
                }
            }
            else
            {
                MessageBox.Show("Veuillez renseigner le ou les fichiers à assembler.",
                    "Fusion2 - Assemblage des fichiers",
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            return true;
        }
        #endregion Méthodes
    } // Fin de la classe Moteur
} // Fin du namespace Quatevia.Lets.Fusion2.Metier
