/*
 * Fetches an archive signature for the current FINESS through GetInfoPMSI and turns it into a
 * saved signature zip. RecupererFichierSignature is the entry point. It requires
 * Moteur.ChaineNoFiness and calls RecupererSignature, which stores the value in MoteurGenrsa or
 * MoteurPreface. It then reads the value back from there and hands it to GenSign, which builds the
 * zip under Directories.Sign and lets the user pick where to move it. Both methods report errors
 * through message boxes and return false instead of throwing.
 */
using System;
using Quatevia.Pmsi.Lamda.Donnees;
using System.Windows.Forms;
using Quatevia.Pmsi.Lamda.Metier.Versionnalisation;
using Quatevia.Common.ePmsiInfo;
using Quatevia.Pmsi.Lamda.Metier.Genrsa;
using Quatevia.Pmsi.Lamda.Metier.Preface;

namespace Quatevia.Pmsi.Lamda.Metier
{
    public class GestionSignature
    {
        #region RecupererSignature
        /// <summary>
        /// Recupere la signature en fonction du champ du pmsi
        /// </summary>
        public static bool RecupererSignature(string typeFichier)
        {           
            try
            {
                // Only the exact lowercase strings "epmsi" and "preface" are accepted, and the
                // same literals choose the target engine below.
                if (typeFichier != "epmsi" && typeFichier != "preface")
                {
                    string messages = "Le fichier à récupérer la signature ne correspond à acun fichier de type : ";
                    messages        += typeFichier;
                    MessageBox.Show(messages, "Récupération de la signature", MessageBoxButtons.OK, MessageBoxIcon.Exclamation); 
                    return false;
                }

                ParamInfoPMSI infoPmsi = new ParamInfoPMSI();

                // The request is fixed to year and period 2014, the MCO field and public status;
                // only the FINESS and the file type vary between calls.
                infoPmsi.Annee               = Convert.ToInt32("2014");
                infoPmsi.Finess              = Moteur.ChaineNoFiness;
                infoPmsi.Periode             = Convert.ToInt32("2014");
                infoPmsi.ChampDuPMSI         = EnumParamEpmsi.ChampPMSI.Mco;
                infoPmsi.StatutEtablissement = EnumParamEpmsi.StatutEtab.Public;
                infoPmsi.TypeFichier         = typeFichier == "epmsi" ? EnumParamEpmsi.TypeFichier.Epmsi : EnumParamEpmsi.TypeFichier.Preface;

                GetInfoPMSI getInfoPmsi = new GetInfoPMSI(infoPmsi);

                string signature = string.Empty;

                // An empty SignatureArchive is still stored and reported as success; the caller
                // filters it out afterwards.
                signature = getInfoPmsi.SignatureArchive;

                // The result is kept in static engine state, and RecupererFichierSignature reads
                // it back from there instead of receiving it as a return value.
                if (typeFichier == "epmsi")
                {
                    MoteurGenrsa.ChaineSignatureArchiveEpmsi = signature; //on preleve la signature seulement si on a verifie le fichier
                }
                if (typeFichier == "preface")
                {
                    MoteurPreface.ChaineSignatureArchiveEpmsi = signature;
                }
                return true;
            }
            catch (Exception ex)
            {
                string messages = "Impossible de récupérer la signature depuis un fichier GEN-RSA." + Environment.NewLine + Environment.NewLine;
                messages += ex.Message;
                string titres = "Récupération de la signature";
                MessageBox.Show(messages, titres, MessageBoxButtons.OK, MessageBoxIcon.Exclamation); 
                return false;
            }
        }
        #endregion

        #region RecupererFichierSignature
        /// <summary>
        /// Recuper le fichier signature epmsi
        /// </summary>
        /// <param name="typeFichier">type de fichier : epmsi ou preface</param>
        /// <returns>true or false</returns>
        public static bool RecupererFichierSignature(string typeFichier)
        {
            String modifArchive = String.Empty;
            try
            {
                // An empty FINESS stops the process before any lookup, since the FINESS is one of
                // the two fields of the request that vary.
                if (String.IsNullOrEmpty(Moteur.ChaineNoFiness))
                {
                    string messages = "";
                    messages        += "Vous n'avez pas charger un fichier EPMSI ou Preface." + Environment.NewLine;
                    messages        += " ça marchera avec un charger le finess et la signature ne sera pas redondante.";
                     
                    MessageBox.Show(messages, "Signature" , MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
                // RecupererSignature returns true only for "epmsi" or "preface", so one of the two
                // branches below always sets modifArchive.
                if (RecupererSignature(typeFichier))
                {
                    if (typeFichier == "epmsi")
                    {
                        modifArchive = MoteurGenrsa.ChaineSignatureArchiveEpmsi;
                    }
                    if (typeFichier == "preface")
                    {
                        modifArchive = MoteurPreface.ChaineSignatureArchiveEpmsi;
                    }
                }
                else
                {
                    string messages = "Impossible de récupérer la signature du fichier : "  + typeFichier;
                    MessageBox.Show(messages, "Signature", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }

                // An empty signature stops here silently, because RecupererSignature shows no
                // message in that case.
                if (modifArchive == "")
                {
                    return false;
                }
                // The literal "1.0.0" is refused with a message, and no zip is built.
                if (modifArchive == "1.0.0")
                {
                    string messages =  "Le fichier d un epmsi que vous essayez de traiter a ete complete";
                           messages += " par le programme de test MONENTREE" + Environment.NewLine + "impossible d'y inclure une signature legitime";

                    MessageBox.Show(messages , "Génération de signature", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
                // GenererZipSignature writes the signature and manifest under Directories.Sign and
                // archives them; it shows its own message when it fails.
                if (!GenSign.GenererZipSignature(modifArchive, Directories.RepTravail + Quatevia.Const.Code.ZIP_SIGN, Directories.Sign))
                {
                    return false;
                }
 
                // The method returns true once the zip is built, whether the user then saves it,
                // cancels the folder dialog or picks a refused folder.
                GenSign.EnregistrerFichierSignature(typeFichier);
                return true;
            }
            catch (Exception ex)
            {
                // Any unexpected exception becomes a message and a false result.
                string  messages  =  "Impossible de récupérer la signature depuis un fichier rsa." + Environment.NewLine + Environment.NewLine;
                        messages += ex.Message;
                string titres = Quatevia.Const.Code.MSG_TITRE_11;
                MessageBox.Show(messages, titres, MessageBoxButtons.OK, MessageBoxIcon.Information); 
                return false;
            }
        }
        #endregion
    }
}
