/*
 * Imports the complementary files of each kind whose interface-presence flag is set on
 * MoteurGenrsa, reporting progress through Suivi. Every kind follows the same sequence:
 * RenseigneInit with its step code and label, then GestionBase.ImporterFichierFichComp on the
 * archive file and then on the interface file, then Renseigne with the same code and label. The
 * flags are static state on MoteurGenrsa, so they must hold their final values before this runs.
 * The first exception from any step ends the whole run, shows a message box and makes the method
 * return false.
 */
using System;
using System.Windows.Forms;
using Quatevia.Pmsi.Lamda.Donnees;
using Quatevia.Pmsi.Lamda.Metier;
using Quatevia.Pmsi.Lamda.Metier.Genrsa;
using ProcessingEngine;

namespace FichCompImport
{
    /// <summary>
    /// Stateless holder for the import routine, reached only through its static method.
    /// </summary>
    internal class ComplementaryFileImporter
    {
        /// <summary>
        /// Permet d'importer les fichiers complémentaires médicaux.
        /// </summary>
        /// <returns>Vrai si les import sont OK</returns>
        public static bool ImportComplementaryFiles()
        {
            // One try covers every kind, so a failure in one kind also skips every kind checked
            // after it.
            try
            {
                // Kinds whose flag is false get no progress entry and no import call at all.
                if (MoteurGenrsa.BooleenPresenceFichierMedInterface)
                {
                    // Opens the progress step before any file is read; the matching Renseigne
                    // further down uses the same step code and label.
                    Suivi.RenseigneInit(Convert.ToInt32(EngineStepCodes.ProcessTaskCode.RechercheDifferenceImportFichiersMed), Resource.ImportFicCompMed, "");
                    // The archive file is always imported before the interface file of the same
                    // kind. Both calls pass an empty string as the second argument.
                    GestionBase.ImporterFichierFichComp(FicGenrsa.FichComp.FicMedArchiveComp, "");
                    GestionBase.ImporterFichierFichComp(FicGenrsa.FichComp.FicMedInterfaceComp, "");
                    // Reached only if both imports returned without throwing. After an exception
                    // this step was opened by RenseigneInit but never gets its Renseigne call.
                    Suivi.Renseigne(Convert.ToInt32(EngineStepCodes.ProcessTaskCode.RechercheDifferenceImportFichiersMed), Resource.ImportFicCompMed, "");
                }
                // Same sequence as above, for the Dmi kind.
                if (MoteurGenrsa.BooleenPresenceFichierDmiInterface)
                {
                    Suivi.RenseigneInit(Convert.ToInt32(EngineStepCodes.ProcessTaskCode.RechercheDifferenceImportFichiersDmi), Resource.ImportFicCompDmi, "");
                    GestionBase.ImporterFichierFichComp(FicGenrsa.FichComp.FicDmiArchiveComp, "");
                    GestionBase.ImporterFichierFichComp(FicGenrsa.FichComp.FicDmiInterfaceComp, "");
                    Suivi.Renseigne(Convert.ToInt32(EngineStepCodes.ProcessTaskCode.RechercheDifferenceImportFichiersDmi), Resource.ImportFicCompDmi, "");
                }
                if (MoteurGenrsa.BooleenPresenceFichierPOInterface)
                {
                    Suivi.RenseigneInit(Convert.ToInt32(EngineStepCodes.ProcessTaskCode.RechercheDifferenceImportFichiersPo), Resource.ImportFicCompPo, "");
                    GestionBase.ImporterFichierFichComp(FicGenrsa.FichComp.FicPorgArchiveComp, "");
                    GestionBase.ImporterFichierFichComp(FicGenrsa.FichComp.FicPorgInterfaceComp, "");
                    Suivi.Renseigne(Convert.ToInt32(EngineStepCodes.ProcessTaskCode.RechercheDifferenceImportFichiersPo), Resource.ImportFicCompPo, "");
                }
                if (MoteurGenrsa.BooleenPresenceFichierPIEInterface)
                {
                    Suivi.RenseigneInit(Convert.ToInt32(EngineStepCodes.ProcessTaskCode.RechercheDifferenceImportFichiersPie), Resource.ImportFicCompPie, "");
                    GestionBase.ImporterFichierFichComp(FicGenrsa.FichComp.FicPIEArchiveComp, "");
                    GestionBase.ImporterFichierFichComp(FicGenrsa.FichComp.FicPIEInterfaceComp, "");
                    Suivi.Renseigne(Convert.ToInt32(EngineStepCodes.ProcessTaskCode.RechercheDifferenceImportFichiersPie), Resource.ImportFicCompPie, "");
                }
                // Each remaining block repeats the pattern with its own flag, step code, label and
                // pair of FichComp files. A new kind needs all five values to match, or progress
                // is reported under the wrong step.
                if (MoteurGenrsa.BooleenPresenceFichierDiapInterface)
                {
                    Suivi.RenseigneInit(Convert.ToInt32(EngineStepCodes.ProcessTaskCode.RechercheDifferenceImportFichiersDiap), Resource.ImportFicCompDiap, "");
                    GestionBase.ImporterFichierFichComp(FicGenrsa.FichComp.FicDiapArchiveComp, "");
                    GestionBase.ImporterFichierFichComp(FicGenrsa.FichComp.FicDiapInterfaceComp, "");
                    Suivi.Renseigne(Convert.ToInt32(EngineStepCodes.ProcessTaskCode.RechercheDifferenceImportFichiersDiap), Resource.ImportFicCompDiap, "");
                }
                if (MoteurGenrsa.BooleenPresenceFichierMedAtuInterface)
                {
                    Suivi.RenseigneInit(Convert.ToInt32(EngineStepCodes.ProcessTaskCode.RechercheDifferenceImportFichiersMedAtu), Resource.ImportFicCompMedAtu, "");
                    GestionBase.ImporterFichierFichComp(FicGenrsa.FichComp.FicMedAtuArchiveComp, "");
                    GestionBase.ImporterFichierFichComp(FicGenrsa.FichComp.FicMedAtuInterfaceComp, "");
                    Suivi.Renseigne(Convert.ToInt32(EngineStepCodes.ProcessTaskCode.RechercheDifferenceImportFichiersMedAtu), Resource.ImportFicCompMedAtu, "");
                }
                if (MoteurGenrsa.BooleenPresenceFichierMedThromboInterface)
                {
                    Suivi.RenseigneInit(Convert.ToInt32(EngineStepCodes.ProcessTaskCode.RechercheDifferenceImportFichiersMedThrombo), Resource.ImportFicCompMedThrombo, "");
                    GestionBase.ImporterFichierFichComp(FicGenrsa.FichComp.FicMedThromboArchiveComp, "");
                    GestionBase.ImporterFichierFichComp(FicGenrsa.FichComp.FicMedThromboInterfaceComp, "");
                    Suivi.Renseigne(Convert.ToInt32(EngineStepCodes.ProcessTaskCode.RechercheDifferenceImportFichiersMedThrombo), Resource.ImportFicCompMedThrombo, "");
                }
                if (MoteurGenrsa.BooleenPresenceFichierProthesePIPInterface)
                {
                    Suivi.RenseigneInit(Convert.ToInt32(EngineStepCodes.ProcessTaskCode.RechercheDifferenceImportFichiersProthesePIP), Resource.ImportFicCompProthesePIP, "");
                    GestionBase.ImporterFichierFichComp(FicGenrsa.FichComp.FicProthesePIPArchiveComp, "");
                    GestionBase.ImporterFichierFichComp(FicGenrsa.FichComp.FicProthesePIPInterfaceComp, "");
                    Suivi.Renseigne(Convert.ToInt32(EngineStepCodes.ProcessTaskCode.RechercheDifferenceImportFichiersProthesePIP), Resource.ImportFicCompProthesePIP, "");
                }
                if (MoteurGenrsa.BooleenPresenceFichierOrpInterface)
                {
                    Suivi.RenseigneInit(Convert.ToInt32(EngineStepCodes.ProcessTaskCode.RechercheDifferenceImportFichiersOrp), Resource.ImportFicCompOrp, "");
                    GestionBase.ImporterFichierFichComp(FicGenrsa.FichComp.FicOrpArchiveComp, "");
                    GestionBase.ImporterFichierFichComp(FicGenrsa.FichComp.FicOrpInterfaceComp, "");
                    Suivi.Renseigne(Convert.ToInt32(EngineStepCodes.ProcessTaskCode.RechercheDifferenceImportFichiersOrp), Resource.ImportFicCompOrp, "");
                }
                // Last kind checked; its imports run after all earlier enabled kinds.
                if (MoteurGenrsa.BooleenPresenceFichierEnqInterface)
                {
                    Suivi.RenseigneInit(Convert.ToInt32(EngineStepCodes.ProcessTaskCode.RechercheDifferenceImportFichiersEnq), Resource.ImportFicCompEnq, "");
                    GestionBase.ImporterFichierFichComp(FicGenrsa.FichComp.FicEnqArchiveComp, "");
                    GestionBase.ImporterFichierFichComp(FicGenrsa.FichComp.FicEnqInterfaceComp, "");
                    Suivi.Renseigne(Convert.ToInt32(EngineStepCodes.ProcessTaskCode.RechercheDifferenceImportFichiersEnq), Resource.ImportFicCompEnq, "");
                }
            }
            catch (Exception e)
            {
                // The resource text is itself part of the format string, so String.Format parses
                // it too. A {0} inside it becomes a newline and " Exception : {1}" becomes the
                // exception message. For example, if the resource read "Import failed{0}", the box
                // would show "Import failed", a line break, two blank lines, then " Exception : "
                // followed by e.Message.
                var messageException = string.Format(
                    Resource.ErreurImportFichCompMed + Environment.NewLine + Environment.NewLine + " Exception : {1}", Environment.NewLine,
                    e.Message);
                // The box is modal, so the method does not return until the user clicks OK.
                MessageBox.Show(messageException, Resource.TitreMsgBoxStop, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                // False tells the caller that at least one enabled import did not finish. Imports
                // already done before the failure are not undone here.
                return false;
            }
            // Also returned when no flag is set and nothing was imported.
            return true;
        }
    }
}
