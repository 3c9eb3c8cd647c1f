/*
 * Extracts an ePMSI signature archive into the work directory, checks its signature file against
 * the hash stored in its manifest, and returns the signature text. Recupere drives the flow: it
 * stores the archive path in the shared static FichierEpmsi, unzips into Directories.WksDir, then
 * calls VerifieIntegrite. VerifieIntegrite writes a rebuilt copy of the signature to
 * FilePaths.FicSignAvecUuid and hashes it, and Recupere deletes that copy only after the check
 * returns. Any failure ends in an empty string, usually after an information message box.
 */
using System;
using System.Text;
using System.IO;
using System.Windows.Forms;

namespace Quatevia.Pmsi.Lamda.Metier.Genrsa.Versionnalisation
{
    /// <summary>
    /// Structure des fichiers de signature
    /// </summary>
    public class FichierSignature
    {        
        /// <summary>
        /// Fichier zip de signature EPMSI
        /// </summary>
        static String _fichierEpmsi;
        /// <summary>
        /// Fichier MANIFESTE SIGNATURE EPMSI
        /// </summary>
        static String _fichierManifeste;

        /// <summary>
        /// The constructor does nothing; every other member is static, so a value set by one caller
        /// is seen by every later one.
        /// </summary>
        public FichierSignature()
        {
        }

        /// <summary>
        /// Fichier zip de signature EPMSI
        /// </summary>
        public static string FichierEpmsi
        {
            get { return _fichierEpmsi; }
            set { _fichierEpmsi = value; }
        }

        /// <summary>
        /// Fichier MANIFESTE SIGNATURE EPMSI
        /// </summary>
        public static string FichierManifeste
        {
            get { return _fichierManifeste; }
            set { _fichierManifeste = value; }
        }

        #region Recupere
        /// <summary>
        /// recupeer le fichier signature
        /// </summary>
        public static string Recupere(string fichier, bool preface)
        {
            StreamReader monStreamResSgn = null;

            try
            {
                // The path is stored before the existence check, so FichierEpmsi keeps it even
                // when the file turns out to be missing.
                FichierEpmsi = fichier; //recuperer le fichier signature pour l'epmsi
                if (File.Exists(FichierEpmsi))
                {
                    // The work directory is either passed to Dossier.SupprimeFichiers or created,
                    // so it exists before the archive is unzipped into it.
                    if (Directory.Exists(Directories.WksDir))
                    {
                        Quatevia.Pmsi.Utils.Dossier.SupprimeFichiers(Directories.WksDir);
                    }
                    else
                    {
                        Directory.CreateDirectory(Directories.WksDir);
                    }

                    Quatevia.Pmsi.Lamda.Metier.Utilite.Util.DezipperDossier(FichierEpmsi, Directories.WksDir);

                    String fic1 = Directories.WksDir + Quatevia.Const.Code.FIC_MANIF;
                    String fic2 = Directories.WksDir + Quatevia.Const.Code.FIC_SIGN;
                    // If either the manifest or the signature file did not come out of the
                    // archive, the method shows a message and returns an empty result.
                    if (!File.Exists(fic1) || !File.Exists(fic2))
                    {
                        string messages = Quatevia.Const.Code.MSG_ERREUR_24;
                        messages        += Quatevia.Const.Code.NOUVELLE_LIGNE;
                        messages        += Quatevia.Const.Code.MSG_ERREUR_25;
                        MessageBox.Show(messages, Quatevia.Const.Code.MSG_TITRE_13, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return "";
                    }

                    // A failed integrity check returns an empty string with no message here;
                    // VerifieIntegrite shows a message only when it throws.
                    if (VerifieIntegrite(fic2, fic1) == false)
                    {
                        return "";
                    }
                    // The rebuilt copy written by VerifieIntegrite is removed only now, after the
                    // hash comparison has read it.
                    File.Delete(FilePaths.FicSignAvecUuid);
                    monStreamResSgn = new StreamReader(fic2, System.Text.Encoding.Default);

                    string signature = string.Empty;

                    // For preface archives the first 13 characters of the first line are dropped.
                    // An empty file was already rejected, but a first line shorter than 13
                    // characters makes Substring throw, which ends in the catch block with an
                    // empty result.
                    if (preface)
                    {
                        signature = monStreamResSgn.ReadLine().Substring(13);
                    }
                    else
                    {
                        signature = monStreamResSgn.ReadLine();
                    }

                    // The first line is returned as the signature unless it equals VAL_PSY_1,
                    // which is refused with a message.
                    if (signature != Quatevia.Const.Code.VAL_PSY_1)
                    {
                        return signature;
                    }
                    else
                    {
                        string messageResSgn =  Quatevia.Const.Code.MSG_ERREUR_26;
                                messageResSgn += Quatevia.Const.Code.MSG_ERREUR_27;
                        MessageBox.Show(messageResSgn, Quatevia.Const.Code.MSG_TITRE_13, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return "";
                    }
                 }
                else
                {
                    string message = Quatevia.Const.Code.MSG_ERREUR_28;
                    MessageBox.Show(message, Quatevia.Const.Code.MSG_TITRE_13, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return "";
                }
            }
            catch (Exception ex)
            {
                // Any exception, including unzip and I/O errors, is shown with its own message
                // appended and becomes an empty result.
                string messageException  = Quatevia.Const.Code.MSG_ERREUR_29;
                        messageException += Quatevia.Const.Code.MSG_ERREUR_30;
                        messageException = messageException + Environment.NewLine + Environment.NewLine + ex.Message;

                MessageBox.Show(messageException, Quatevia.Const.Code.MSG_TITRE_13, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return "";
            }
            finally
            {
                // The reader is opened only on the success path, so it can still be null here.
                if (monStreamResSgn != null)
                    monStreamResSgn.Close();
            }
        }
        #endregion
        
        #region VerifieIntegrite
        /// <summary>
        /// verifie l'integrite du fichier signature 
        /// </summary>
        public static bool VerifieIntegrite(string ficSgn, string ficMnf)
        {
            StreamReader  monStreamSgn    = null;
            StreamReader  monStreamMnf    = null;
            StreamWriter  monStreamUuid   = null;
            try
            {
                // The manifest reader and the output writer are opened before the signature is
                // read, so FilePaths.FicSignAvecUuid is overwritten (append is false) even when
                // the check later fails.
                monStreamMnf = new StreamReader(ficMnf, System.Text.Encoding.Default);
                monStreamUuid = new StreamWriter(FilePaths.FicSignAvecUuid, false, System.Text.Encoding.Default);

                monStreamSgn = new StreamReader(ficSgn, System.Text.Encoding.Default);
                // Only the first line of the signature file is used, and a file with no lines
                // fails the check.
                string sSgn = monStreamSgn.ReadLine();

                if (sSgn == null)
                {
                    return false;
                }

                // The hash is taken over this rebuilt two-line copy, the signature line followed
                // by CHAINE_VIDE, rather than over the extracted file itself.
                monStreamUuid.WriteLine(sSgn); 
                monStreamUuid.WriteLine(Quatevia.Const.Code.CHAINE_VIDE);
                // Closing flushes the buffered text to disk, so the hash sees the full content.
                monStreamUuid.Close();

                string sMnf = monStreamMnf.ReadLine();

                if (sMnf == null)
                {
                    return false;
                }
                else
                {
                    // The check passes only when the manifest's first line equals the computed
                    // hash string exactly, character for character.
                    return sMnf == UtilPOP.ControlIntegrite.CalculHashFile(FilePaths.FicSignAvecUuid);
                }
            }
            catch (Exception ex)
            {
                // An exception shows a message and counts as a failed check, so Recupere then
                // returns an empty string.
                string messages  = Quatevia.Const.Code.MSG_ERREUR_31;
                        messages += Quatevia.Const.Code.MSG_ERREUR_32;
                        messages += Quatevia.Const.Code.MSG_ERREUR_33;
                        messages = messages + Environment.NewLine + Environment.NewLine + ex.Message;

                MessageBox.Show(messages, Quatevia.Const.Code.MSG_TITRE_13, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            finally
            {
                if (monStreamUuid != null )
                    monStreamUuid.Close();
                if (monStreamSgn != null)
                    monStreamSgn.Close();
                if (monStreamMnf != null)
                    monStreamMnf.Close();
            }
        }
        #endregion
    }
}
