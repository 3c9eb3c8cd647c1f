/*
 * Computes a fingerprint of the running assembly, and checks a signature read from an XML file in
 * Directories.SysDir against Moteur.ChaineSignatureApplication. VerificationSignature does not
 * call CalculSignature itself; it compares the file against whatever value the engine already
 * holds.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using Quatevia.Pmsi.Lamda.Metier.Versionnalisation;
using Quatevia.Pmsi.Lamda.Metier.Utilite;
using Quatevia.Pmsi.Lamda.Donnees;
using Quatevia.Pmsi.Lamda.Metier.Genrsa;
using Quatevia.Pmsi.Utils;

namespace Quatevia.Pmsi.Lamda.Metier.Versionnalisation
{
    public class VersionningAppli
    {
        /// <summary>
        /// Calcul de la signature de l'application : empreinte (ControlIntegrite.CalculVersion) de
        /// l'exécutable du programme.
        /// </summary>
        public static string CalculSignature()
        {
            // CalculVersion receives a one-element array holding the path of the assembly that
            // defines this class.
            return UtilPOP.ControlIntegrite.CalculVersion(new string[] { typeof(VersionningAppli).Assembly.Location });
        }

        public static bool VerificationSignature()
        {
            XmlTextReader monStreamSys = null;
            try
            {
                string monLu = null;

                string monRep = "" + Directories.SysDir + Quatevia.Const.Code.QUATEVIA_SIGNATU_XML;

                monStreamSys = new XmlTextReader(monRep);
                // Clearing XmlResolver stops the reader from fetching external DTDs or entities.
                monStreamSys.XmlResolver = null;
                // Every node is scanned. When several matching elements exist, the attribute of
                // the last one wins, and when there are none monLu stays null.
                while (monStreamSys.Read())
                {
                    if (monStreamSys.Name == Quatevia.Const.Code.CHAINE_SIGNATURE && monStreamSys.NodeType == XmlNodeType.Element)
                    {
                        monLu = monStreamSys.GetAttribute(Quatevia.Const.Code.CHAINE_SIGNATURE);
                    }
                }
                // Any difference fails with an error message, including a missing element when the
                // engine value is set.
                if (monLu != Moteur.ChaineSignatureApplication)
                {
                    MessageBox.Show(Quatevia.Const.Code.MSG_ERREUR_1, Quatevia.Const.Code.MSG_ERREUR_TITRE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(Quatevia.Const.Code.MSG_ERREUR_2 + ex.Message, Quatevia.Const.Code.MSG_ERREUR_TITRE, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            finally
            {
                if (monStreamSys != null)
                    monStreamSys.Close();
            }
        }
    }
}
