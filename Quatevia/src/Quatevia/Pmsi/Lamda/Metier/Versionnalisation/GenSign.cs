using System;
using System.Text;
using System.IO;
using System.Windows.Forms;
using Quatevia.Pmsi.Utils;
using Quatevia.Pmsi.Lamda.Donnees;
using Quatevia.Pmsi.Lamda.Metier.Utilite;

namespace Quatevia.Pmsi.Lamda.Metier.Versionnalisation
{
    /// <summary>
    /// Classe de génération de signature d'un traitement
    /// </summary>
    public class GenSign
    {
        /// <summary>
        /// Génération d'un fichier zip avec signature
        /// </summary>
        /// <param name="signature">la signature courante</param>
        /// <param name="ficGenere">le fichier zip généré</param>
        /// <param name="repDest">le répertoire cible de génération du fichier zip généré </param>
        /// <returns>Retourne un booléen indiquant le succés ou non de l'opération</returns>
        public static bool GenererZipSignature(string signature, string ficGenere, string repDest)
        {
            // All three paths sit directly in Directories.Sign, which is emptied further down.
            // Anything else placed in that folder is lost, and everything left in it ends up in
            // the zip.
            String ficSignature   = ""            + Directories.Sign + Quatevia.Const.Code.FIC_SIGN;
            String ficManifeste   = ""            + Directories.Sign + Quatevia.Const.Code.FIC_MANIF;
            String ficSignZip     = ""            + Directories.Sign + Quatevia.Const.Code.FIC_SIGN_ZIP;
            String HashSha256     = null;

            StreamWriter monStreamSignature = null;
            StreamWriter monStreamManifeste = null;
                   
            try
            {

                // The folder is cleared before writing so the archive built from it holds only
                // this run's signature and manifest files.
                if (!Directory.Exists(Directories.Sign))
                {
                    Directory.CreateDirectory(Directories.Sign);
                }
                else
                {
                    Quatevia.Pmsi.Utils.Dossier.SupprimeFichiers(Directories.Sign);
                }

                // Place la signature dans le fichier de signature du dossier SIGN
                monStreamSignature = new StreamWriter(ficSignature, false, System.Text.Encoding.Default);
                // The hash is taken over this two-line form: the signature followed by a line
                // "1.0". It is not taken over the single-line file that ends up in the archive.
                monStreamSignature.WriteLine(signature);
                monStreamSignature.WriteLine("1.0");
                monStreamSignature.Close();

                // Calcul du hash du fichier de signature
                HashSha256 = UtilPOP.ControlIntegrite.CalculHashFile(ficSignature);

                // Suppression du fichier de signature dans le dossier SIGN
                File.Delete(ficSignature);

                // Place la signature dans le fichier de signature du dossier SIGN
                monStreamSignature = new StreamWriter(ficSignature, false, System.Text.Encoding.Default);
                monStreamSignature.WriteLine(signature);
                monStreamSignature.Close();

                // Place le hash du fichier de signature dans le fichier manifeste du dossier SIGN
                monStreamManifeste = new StreamWriter(ficManifeste, false, System.Text.Encoding.Default);
                // The manifest holds only the hash line. FichierSignature.VerifieIntegrite reads
                // just its first line and compares it with a recomputed hash.
                monStreamManifeste.WriteLine(HashSha256);
                monStreamManifeste.Close();

                // Archivage des fichiers de signature et manifeste du dossier SIGN dans le fichier zip du dossier final
                Util.ArchiverDossier(Directories.Sign, ficSignZip, repDest);

                return true;
            }
            catch (Exception ex)
            {
                // Any failure, including a missing Sign folder that cannot be created or an
                // archiving error, is shown to the user and reported as false rather than thrown.
                string ChaineErreur = Quatevia.Const.Code.MSG_ERREUR_3 ;
                ChaineErreur        = ChaineErreur + Environment.NewLine + Environment.NewLine;
                ChaineErreur        += ex.Message;
                MessageBox.Show(ChaineErreur, Quatevia.Const.Code.MSG_ERREUR_TITRE, MessageBoxButtons.OK, MessageBoxIcon.Information);

                return false;
            }
            finally
            {
                // Calling Close on an already closed StreamWriter has no effect, so closing again
                // here is harmless on the success path. It matters when an exception fires between
                // opening and closing.
                if (monStreamSignature != null)
                    monStreamSignature.Close();
                if (monStreamManifeste != null)
                    monStreamManifeste.Close();
            }

        }

        /// <summary>
        /// Enregistre un fichier de signature avec dans un répertoire choisit par l'utilisateur
        /// </summary>
        /// <param name="typeFichier">Le type de fichier de signature(EPMSI ou MANIFESTE) que l'on veut sauvegarder</param>
        public static void EnregistrerFichierSignature(string typeFichier)
        {
            String ChaineMessage = Quatevia.Const.Code.MSG_TITRE_4;
            FolderBrowserDialog maBoiteDialogue = new FolderBrowserDialog();
                    
            try
            {
                bool ok = false;
                string ficSignature = string.Empty;

                // Any value other than "epmsi" or "preface" leaves the suffix empty, so the saved
                // name is the FINESS string alone.
                if (typeFichier == "epmsi") { ficSignature = Quatevia.Const.Code.FIC_SIGN_ZIP;}
                if (typeFichier == "preface") { ficSignature =Quatevia.Const.Code.FIC_SIGN_SGN;}

                string nomFichier = Moteur.ChaineNoFiness + ficSignature;
            
                // Only FIC_SIGN_ZIP in the Sign folder is checked and moved, whatever typeFichier
                // is. The type changes only the destination name.
                if (File.Exists(Directories.Sign + Quatevia.Const.Code.FIC_SIGN_ZIP))
                {
                    ok = true;
                }
            
                if (ok) // Sauvegarde de la signature uniquement si le fichier ZipSign existe
                {
                    maBoiteDialogue.Description = Quatevia.Const.Code.MSG_CHOIXREP; // choix du répertoire
                    if (maBoiteDialogue.ShowDialog(Moteur.FenetreEnCours) != DialogResult.Cancel)
                    {
                        string repCible = maBoiteDialogue.SelectedPath;
                        // Targets inside the program folder are refused. The comparison is a plain
                        // case-sensitive prefix test on the chosen path.
                        if (repCible.StartsWith(Application.StartupPath)) // si le dossier choisi est dans le répertoire de l'application
                        {
                            String MessageErreur = Quatevia.Const.Code.MSG_ERREUR_5;
                            MessageBox.Show(MessageErreur, ChaineMessage, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                        // An existing file at the target is deleted first because FileInfo.MoveTo
                        // throws when the destination exists.
                        string ficSignEnregistrer = repCible + Quatevia.Const.Code.SLASH + nomFichier;
                        if (File.Exists(ficSignEnregistrer))
                        {
                            File.Delete(ficSignEnregistrer);
                        }

                        FileInfo monFicSgn = new FileInfo(Directories.Sign + Quatevia.Const.Code.FIC_SIGN_ZIP);
                        // The zip is moved, not copied, so it leaves the Sign folder. A second
                        // save attempt then shows the "no signature" message until a new one is
                        // generated.
                        monFicSgn.MoveTo(ficSignEnregistrer); 

                        MessageBox.Show(Quatevia.Const.Code.MSG_ERREUR_6 + ficSignEnregistrer, ChaineMessage, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show(Quatevia.Const.Code.MSG_ERREUR_7, ChaineMessage, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                {
                    MessageBox.Show(Quatevia.Const.Code.MSG_ERREUR_8, ChaineMessage, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(Quatevia.Const.Code.MSG_ERREUR_9 + Environment.NewLine + Environment.NewLine + ex.Message, ChaineMessage, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
    }
}
