/*
 * For each of the MED, DMI, POP, PIE and DIAP complementary file kinds whose presence flag is set
 * on MoteurGenrsa, the archive file and then the interface file are imported through GestionBase,
 * and a validity entry is logged through Suivi. Kinds are handled in a fixed order. Any exception
 * stops the remaining kinds, is shown to the user in a warning box, and makes the method return
 * false.
 */
using Quatevia.Pmsi.Exceptions;
using System;
using System.Windows.Forms;
using Quatevia.Pmsi.Lamda.Donnees;
using Quatevia.Pmsi.Lamda.Metier;
using Quatevia.Pmsi.Lamda.Metier.Genrsa;
using Quatevia.Pmsi.Lamda.Metier.Genrsa.FicGenrsa;

namespace NsDmiImport
{
    class CDmiImport
    {
        //Validation import des fichiers MED POP PIE et DIAP
        static public bool ImportAndCheckValiditeImportFichiers()
        {
            // A kind whose flag is false is skipped, so with no flags set nothing is imported and
            // the method returns true.
            try
            {
                if (MoteurGenrsa.BooleenPresenceFichierMedInterface)
                {
                    // The archive file is imported before the interface file, both under the same
                    // "MED" tag. The same archive-then-interface pattern repeats for each kind
                    // below.
                    GestionBase.ImporterFichierFichComp(FichComp.FicMedArchiveComp, "MED");
                    GestionBase.ImporterFichierFichComp(FichComp.FicMedInterfaceComp, "MED");
                    // The difference-check result is converted to an integer and passed to Suivi
                    // along with the kind's import value and its key, here "ValiditeImportMed".
                    Suivi.Renseigne(Convert.ToInt32(CommonFicheGenrsa.RechercheDifferenceImportFichiersMed), CommonFicheGenrsa.ImportFicCompMed, "ValiditeImportMed");
                }
                if (MoteurGenrsa.BooleenPresenceFichierDmiInterface)
                {
                    GestionBase.ImporterFichierFichComp(FichComp.FicDmiArchiveComp, "DMI");
                    GestionBase.ImporterFichierFichComp(FichComp.FicDmiInterfaceComp, "DMI");
                    Suivi.Renseigne(Convert.ToInt32(CommonFicheGenrsa.RechercheDifferenceImportFichiersDmi), CommonFicheGenrsa.ImportFicCompDmi, "ValiditeImportDmi");
                }
                if (MoteurGenrsa.BooleenPresenceFichierPOInterface)
                {
                    GestionBase.ImporterFichierFichComp(FichComp.FicPorgArchiveComp, "POP");
                    GestionBase.ImporterFichierFichComp(FichComp.FicPorgInterfaceComp, "POP");
                    Suivi.Renseigne(Convert.ToInt32(CommonFicheGenrsa.RechercheDifferenceImportFichiersPo), CommonFicheGenrsa.ImportFicCompPo, "ValiditeImportPop");
                }
                if (MoteurGenrsa.BooleenPresenceFichierPIEInterface)
                {
                    GestionBase.ImporterFichierFichComp(FichComp.FicPIEArchiveComp, "PIE");
                    GestionBase.ImporterFichierFichComp(FichComp.FicPIEInterfaceComp, "PIE");
                    Suivi.Renseigne(Convert.ToInt32(CommonFicheGenrsa.RechercheDifferenceImportFichiersPie), CommonFicheGenrsa.ImportFicCompPie, "ValiditeImportPie");
                }
                if (MoteurGenrsa.BooleenPresenceFichierDiapInterface)
                {
                    GestionBase.ImporterFichierFichComp(FichComp.FicDiapArchiveComp, "DIAP");
                    GestionBase.ImporterFichierFichComp(FichComp.FicDiapInterfaceComp, "DIAP");
                    Suivi.Renseigne(Convert.ToInt32(CommonFicheGenrsa.RechercheDifferenceImportFichiersDiap), CommonFicheGenrsa.ImportFicCompDiap, "ValiditeImportDiap");
                }
            }
            catch (Exception e)
            {
                // The user message is built from a fixed prefix, a line break and the exception
                // text only. The stack trace is not shown.
                string message = String.Format("Lamda - oImportationRapprochementMedPiePopDmiDiap - L'importation des dossiers médecalisés a échoué. {0}{1}.", Environment.NewLine, e.Message);
                MessageBox.Show(message, "Lamda", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                // Imports that finished before the failure are not undone here, so callers see
                // only false.
                return false;
            }

            // Reached only when every flagged kind was imported and logged without throwing.
            return true;
        }
    }
}
