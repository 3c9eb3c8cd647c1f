/*
 * Builds the complementary output files through a CFichComp object. It first runs Creer_RSS_Admin
 * on the final TRA file, then handles the MED, DMI, PO and PIE interface files in that order, and
 * finally the UM file. Each optional file is handled only when its path is set and the file
 * exists, and the matching presence flag in MoteurGenrsa records whether that was the case. The
 * first failure shows a message and returns false, so files after it are not handled in that run.
 */
using System.IO;
using QUATEVIA.API.PP.GENRSA;
using System.Windows.Forms;
using Quatevia.Pmsi.Lamda.Metier.Genrsa;


namespace Export
{
    internal class FileCompiler
    {
        #region constructeur
        public FileCompiler()
        {
        }

        #endregion

        #region static
        /// <summary>
        /// Returns true when every present optional file was handled and, if UM reprocessing
        /// applies, its output file exists. Exceptions are not caught here and go to the caller;
        /// from RunAll they reach its catch block.
        /// </summary>
        public static bool BuildOutputs()
        {
            // The constructor argument is the string from TextDecoder.y followed directly by
            // FichierBaseGENRSA, so the base file path ends the string.
            CFichComp fichComp = new CFichComp(TextDecoder.y("UAByAG8AdgBpAGQAZQByACAAPQAgAE0AaQBjAHIAbwBzAG8AZgB0AC4ASgBlAHQALgBPAEwARQBEAEIALgA0AC4AMAA7AEQAYQB0AGEAIABTAG8AdQByAGMAZQA9AA==") + MoteurGenrsa.FichierBaseGENRSA);
            // Runs before any optional file is handled, and its return value does not change the
            // result of this method.
            fichComp.Creer_RSS_Admin(MoteurGenrsa.FichierTraFinal,
                    RepGenrsa.FmtGenrsa + TextDecoder.y(""), RepGenrsa.WksGenrsa);
            if (!string.IsNullOrEmpty(MoteurGenrsa.FichierMedInterface) && File.Exists(MoteurGenrsa.FichierMedInterface))
            {
                MoteurGenrsa.BooleenPresenceFichierMedInterface = true;
                // A nonzero return counts as failure; the presence flag was already set to true,
                // so it stays true even when the handling fails.
                if (fichComp.tt_MED(Quatevia.Pmsi.Lamda.Metier.Moteur.ChaineNoFiness, TextDecoder.y("MgAwADAAOAA="), TextDecoder.y("MQAyAA=="), MoteurGenrsa.FichierMedInterface,
                    RepGenrsa.FmtGenrsa + TextDecoder.y("bQBlAGQAXwBwAGEAdAAuAGYAbQB0AA=="), RepGenrsa.WksGenrsa) != 0)
                {
                    string mVarMsg = TextDecoder.y("UAByAG8AYgBsAOgAbQBlACAAbABvAHIAcwAgAGQAdQAgAHQAcgBhAGkAdABlAG0AZQBuAHQAIABkAHUAIABmAGkAYwBoAGkAZQByACAAZABlAHMAIABtAOkAZABpAGMAYQBtAGUAbgB0AHMALgAgAA==");
                    MessageBox.Show(mVarMsg, TextDecoder.y("TABBAE0ARABBACAALQAgAFQAcgBhAGkAdABlAHIAIAAtACAAQQBuAG8AbgB5AG0AaQBzAGEAdABpAG8AbgAgAGQAZQBzACAAcwDpAGoAbwB1AHIAcwAgAC0AIABNAOkAZABpAGMAYQBtAGUAbgB0AHMA"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    // Returning here leaves the DMI, PO and PIE presence flags with whatever
                    // values they had before this call.
                    return false;
                }
            }
            else
            {
                // Clearing the flag in this branch keeps a true value from an earlier run from
                // remaining once the path is empty or the file is gone.
                MoteurGenrsa.BooleenPresenceFichierMedInterface = false;
            }
            if (!string.IsNullOrEmpty(MoteurGenrsa.FichierDmiInterface) && File.Exists(MoteurGenrsa.FichierDmiInterface))
            {
                MoteurGenrsa.BooleenPresenceFichierDmiInterface = true;
                // The same rule as for MED applies: each tt_ call gets the same FINESS number and
                // the same two TextDecoder.y arguments, and any nonzero result stops the method.
                if (fichComp.tt_DMI(Quatevia.Pmsi.Lamda.Metier.Moteur.ChaineNoFiness, TextDecoder.y("MgAwADAAOAA="), TextDecoder.y("MQAyAA=="), MoteurGenrsa.FichierDmiInterface, RepGenrsa.FmtGenrsa + TextDecoder.y(""), RepGenrsa.WksGenrsa) != 0)
                {
                    string mVarMsg = TextDecoder.y("UAByAG8AYgBsAOgAbQBlACAAbABvAHIAcwAgAGQAdQAgAHQAcgBhAGkAdABlAG0AZQBuAHQAIABkAHUAIABmAGkAYwBoAGkAZQByACAAZABlAHMAIABEAE0ASQAuACAA");
                    MessageBox.Show(mVarMsg, TextDecoder.y("TABBAE0ARABBACAALQAgAFQAcgBhAGkAdABlAHIAIAAtACAAQQBuAG8AbgB5AG0AaQBzAGEAdABpAG8AbgAgAGQAZQBzACAAcwDpAGoAbwB1AHIAcwAgAC0AIABEAE0ASQA="), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
            }
            else
            {
                MoteurGenrsa.BooleenPresenceFichierDmiInterface = false;
            }
            if (!string.IsNullOrEmpty(MoteurGenrsa.FichierPOInterface) && File.Exists(MoteurGenrsa.FichierPOInterface))
            {
                MoteurGenrsa.BooleenPresenceFichierPOInterface = true;
                if (fichComp.tt_PRESTC(Quatevia.Pmsi.Lamda.Metier.Moteur.ChaineNoFiness, TextDecoder.y("MgAwADAAOAA="), TextDecoder.y("MQAyAA=="), MoteurGenrsa.FichierPOInterface, RepGenrsa.FmtGenrsa + TextDecoder.y("cAByAGUAcwB0AGMAXwBwAGEAdAAuAGYAbQB0AA=="), RepGenrsa.WksGenrsa) != 0)
                {
                    string mVarMsg = TextDecoder.y("UAByAG8AYgBsAOgAbQBlACAAbABvAHIAcwAgAGQAdQAgAHQAcgBhAGkAdABlAG0AZQBuAHQAIABkAHUAIABmAGkAYwBoAGkAZQByACAAZABlAHMAIABQAHIAZQBzAHQAYQB0AGkAbwBuAHMAIABjAG8AbQBwAGwA6QBtAGUAbgB0AGEAaQByAGUAcwAuACAA");
                    MessageBox.Show(mVarMsg, TextDecoder.y("TABBAE0ARABBACAALQAgAFQAcgBhAGkAdABlAHIAIAAtACAAQQBuAG8AbgB5AG0AaQBzAGEAdABpAG8AbgAgAGQAZQBzACAAcwDpAGoAbwB1AHIAcwAgAC0AIABQAHIAZQBzAHQAYQB0AGkAbwBuAHMAIABjAG8AbQBwAGwA6QBtAGUAbgB0AGEAaQByAGUAcwA="), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
            }
            else
            {
                MoteurGenrsa.BooleenPresenceFichierPOInterface = false;
            }
            if (!string.IsNullOrEmpty(MoteurGenrsa.FichierPIEInterface) && File.Exists(MoteurGenrsa.FichierPIEInterface))
            {
                MoteurGenrsa.BooleenPresenceFichierPIEInterface = true;
                if (fichComp.tt_PIE(Quatevia.Pmsi.Lamda.Metier.Moteur.ChaineNoFiness, TextDecoder.y("MgAwADAAOAA="), TextDecoder.y("MQAyAA=="), MoteurGenrsa.FichierPIEInterface, RepGenrsa.FmtGenrsa + TextDecoder.y("cABpAGUAXwBwAGEAdAAuAGYAbQB0AA=="), RepGenrsa.WksGenrsa) != 0)
                {
                    string mVarMsg = TextDecoder.y("UAByAG8AYgBsAOgAbQBlACAAbABvAHIAcwAgAGQAdQAgAHQAcgBhAGkAdABlAG0AZQBuAHQAIABkAHUAIABmAGkAYwBoAGkAZQByACAAZABlAHMAIABQAHIAZQBzAHQAYQB0AGkAbwBuAHMAIABJAG4AdABlAHIALQBFAHQAYQBiAGwAaQBzAHMAZQBtAGUAbgB0AHMALgAgAA==");
                    MessageBox.Show(mVarMsg, TextDecoder.y("TABBAE0ARABBACAALQAgAFQAcgBhAGkAdABlAHIAIAAtACAAQQBuAG8AbgB5AG0AaQBzAGEAdABpAG8AbgAgAGQAZQBzACAAcwDpAGoAbwB1AHIAcwAgAC0AIABQAHIAZQBzAHQAYQB0AGkAbwBuAHMAIABJAG4AdABlAHIALQBFAHQAYQBiAGwAaQBzAHMAZQBtAGUAbgB0AHMA"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
            }
            else
            {
                MoteurGenrsa.BooleenPresenceFichierPIEInterface = false;
            }
            //l'utilisateur a choisi de modifier le fichier UM dans l'interface Erp
            //ou ERP a modifié un fichier um qui avait besoin d'être reparé
            if (MoteurGenrsa.BooleenRetraitementUMOK &&
                MoteurGenrsa.BooleenRetransmettreUM &&
                !string.IsNullOrEmpty(MoteurGenrsa.FichierUM) &&
                File.Exists(MoteurGenrsa.FichierUM))
            {
                // The return value of CreaFicUmDef is not used; success is judged below by whether
                // a file exists at the path passed as its second argument.
                fichComp.CreaFicUmDef(MoteurGenrsa.FichierUM, RepGenrsa.WksGenrsa + TextDecoder.y(""),
                    Quatevia.Pmsi.Lamda.Metier.Moteur.ChaineNoFiness,
                    TextDecoder.y("MgAwADAAOAA="), TextDecoder.y("MQAyAA=="));
                // Checks the same path that was just passed to CreaFicUmDef.
                if (!System.IO.File.Exists(RepGenrsa.WksGenrsa + TextDecoder.y("")))
                {
                    string mVarMsg = TextDecoder.y("UAByAG8AYgBsAOgAbQBlACAAbABvAHIAcwAgAGQAdQAgAHQAcgBhAGkAdABlAG0AZQBuAHQAIABkAHUAIABmAGkAYwBoAGkAZQByACAAZABlAHMAIABVAE0ALgAgAA==");
                    MessageBox.Show(mVarMsg, TextDecoder.y("TABBAE0ARABBACAALQAgAFQAcgBhAGkAdABlAHIAIAAtACAAQQBuAG8AbgB5AG0AaQBzAGEAdABpAG8AbgAgAGQAZQBzACAAcwDpAGoAbwB1AHIAcwAgAC0AIABVAG4AaQB0AOkAcwAgAG0A6QBkAGkAYwBhAGwAZQBzAA=="), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                //pas de traitement à appliquer sur les fichiers um
                return true;
            }
        }

        #endregion
    }
}
