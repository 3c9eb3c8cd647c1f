/*
 * Imports the FichComp comparison files into database tables for the same eight categories and
 * presence flags used in FichiersComparaisonFichComp. Importer works through Med, Dmi, PO, PIE,
 * Diap, MedAtu, MedThrombo and Orp in that order. For each enabled category it opens a Suivi
 * progress step, imports the archive and interface files, imports the consolidated previous file
 * when both Moteur save flags are true, then closes the step. The paths it reads are the
 * FicGenrsa.FichComp targets that FichiersComparaisonFichComp passes to its DecoupFichiersFichComp
 * calls, so that generation is expected to run first. Any exception ends the import with a warning
 * box and a false result.
 */
using System;
using System.Windows.Forms;
using Quatevia.Pmsi.Lamda.Donnees;

namespace Quatevia.Pmsi.Lamda.Metier.Genrsa.Differences.FichComp
{
    internal class ImportFichiersFichComp
    {
        #region Méthodes publiques

        /// <summary>
        /// Returns true only if no exception is thrown. The calls here return no boolean result, so
        /// failure is seen only through exceptions from Suivi or GestionBase.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool Importer()
        {
            // A single try covers all categories. An exception during the PO import, for example,
            // skips PIE through Orp and also skips the closing Suivi.Renseigne call for PO.
            try
            {
                if (MoteurGenrsa.BooleenPresenceFichierMedInterface)
                {
                    // The step id is the Etapes.Genrsa value converted to int. The same id and
                    // resource texts are passed again to Suivi.Renseigne when the category is
                    // done, so the two calls bracket that category's imports.
                    Suivi.RenseigneInit(Convert.ToInt32(Etapes.Genrsa.RechercheDifferenceImportFichiersMed), Resource.ImportFicCompMed, Resource.DecoupeFicAnony);
                    // Each import pairs a file with a target table and a header resource. Archive
                    // files use EnteteArchiveComp and interface files use EnteteInterfaceComp.
                    // Consolidated files use EnteteConsolideeComp through the separate
                    // ...Consolide import method.
                    GestionBase.ImporterFichierFichComp(FicGenrsa.FichComp.FicMedArchiveComp, Resource.TableFicCompMedArc, Resource.EnteteArchiveComp);
                    GestionBase.ImporterFichierFichComp(FicGenrsa.FichComp.FicMedInterfaceComp, Resource.TableFicCompMedInt, Resource.EnteteInterfaceComp);
                    // These are the same two Moteur flags as in generation, tested in the reverse
                    // order with the same result. The file-existence test used during generation
                    // is not repeated here.
                    if (Moteur.BooleenSignatureSauvConsolideeCorrecte && Moteur.BooleenSauvConsolideeExiste)
                    {
                        GestionBase.ImporterFichierFichCompConsolide(FicGenrsa.FichComp.FicMedConsolideePrecComp, Resource.TableFicCompMedCon, Resource.EnteteConsolideeComp);
                    }
                    // Closes the Med progress step opened above. It is reached only when all of
                    // that category's imports returned without throwing.
                    Suivi.Renseigne(Convert.ToInt32(Etapes.Genrsa.RechercheDifferenceImportFichiersMed), Resource.ImportFicCompMed, Resource.DecoupeFicAnony);
                }
                // Handles the Dmi category with the same pattern, using Dmi files and tables.
                if (MoteurGenrsa.BooleenPresenceFichierDmiInterface)
                {
                    Suivi.RenseigneInit(Convert.ToInt32(Etapes.Genrsa.RechercheDifferenceImportFichiersDmi), Resource.ImportFicCompDmi, Resource.DecoupeFicAnony);
                    GestionBase.ImporterFichierFichComp(FicGenrsa.FichComp.FicDmiArchiveComp, Resource.TableFicCompDmiArc, Resource.EnteteArchiveComp);
                    GestionBase.ImporterFichierFichComp(FicGenrsa.FichComp.FicDmiInterfaceComp, Resource.TableFicCompDmiInt, Resource.EnteteInterfaceComp);
                    if (Moteur.BooleenSignatureSauvConsolideeCorrecte && Moteur.BooleenSauvConsolideeExiste)
                    {
                        GestionBase.ImporterFichierFichCompConsolide(FicGenrsa.FichComp.FicDmiConsolideePrecComp, Resource.TableFicCompDmiCon, Resource.EnteteConsolideeComp);
                    }
                    Suivi.Renseigne(Convert.ToInt32(Etapes.Genrsa.RechercheDifferenceImportFichiersDmi), Resource.ImportFicCompDmi, Resource.DecoupeFicAnony);
                }
                // Handles the PO category, using the Po step id and texts with the Porg files and
                // tables.
                if (MoteurGenrsa.BooleenPresenceFichierPOInterface)
                {
                    Suivi.RenseigneInit(Convert.ToInt32(Etapes.Genrsa.RechercheDifferenceImportFichiersPo), Resource.ImportFicCompPo, Resource.DecoupeFicAnony);
                    GestionBase.ImporterFichierFichComp(FicGenrsa.FichComp.FicPorgArchiveComp, Resource.TableFicCompPorgArc, Resource.EnteteArchiveComp);
                    GestionBase.ImporterFichierFichComp(FicGenrsa.FichComp.FicPorgInterfaceComp, Resource.TableFicCompPorgInt, Resource.EnteteInterfaceComp);
                    if (Moteur.BooleenSignatureSauvConsolideeCorrecte && Moteur.BooleenSauvConsolideeExiste)
                    {
                        GestionBase.ImporterFichierFichCompConsolide(FicGenrsa.FichComp.FicPorgConsolideePrecComp, Resource.TableFicCompPorgCon, Resource.EnteteConsolideeComp);
                    }
                    Suivi.Renseigne(Convert.ToInt32(Etapes.Genrsa.RechercheDifferenceImportFichiersPo), Resource.ImportFicCompPo, Resource.DecoupeFicAnony);
                }
                // Handles the PIE category with the same bracketed pattern.
                if (MoteurGenrsa.BooleenPresenceFichierPIEInterface)
                {
                    Suivi.RenseigneInit(Convert.ToInt32(Etapes.Genrsa.RechercheDifferenceImportFichiersPie), Resource.ImportFicCompPie, Resource.DecoupeFicAnony);
                    GestionBase.ImporterFichierFichComp(FicGenrsa.FichComp.FicPIEArchiveComp, Resource.TableFicCompPIEArc, Resource.EnteteArchiveComp);
                    GestionBase.ImporterFichierFichComp(FicGenrsa.FichComp.FicPIEInterfaceComp, Resource.TableFicCompPIEInt, Resource.EnteteInterfaceComp);
                    if (Moteur.BooleenSignatureSauvConsolideeCorrecte && Moteur.BooleenSauvConsolideeExiste)
                    {
                        GestionBase.ImporterFichierFichCompConsolide(FicGenrsa.FichComp.FicPIEConsolideePrecComp, Resource.TableFicCompPIECon, Resource.EnteteConsolideeComp);
                    }
                    Suivi.Renseigne(Convert.ToInt32(Etapes.Genrsa.RechercheDifferenceImportFichiersPie), Resource.ImportFicCompPie, Resource.DecoupeFicAnony);
                }
                // Handles the Diap category with the same bracketed pattern.
                if (MoteurGenrsa.BooleenPresenceFichierDiapInterface)
                {
                    Suivi.RenseigneInit(Convert.ToInt32(Etapes.Genrsa.RechercheDifferenceImportFichiersDiap), Resource.ImportFicCompDiap, Resource.DecoupeFicAnony);
                    GestionBase.ImporterFichierFichComp(FicGenrsa.FichComp.FicDiapArchiveComp, Resource.TableFicCompDiapArc, Resource.EnteteArchiveComp);
                    GestionBase.ImporterFichierFichComp(FicGenrsa.FichComp.FicDiapInterfaceComp, Resource.TableFicCompDiapInt, Resource.EnteteInterfaceComp);
                    if (Moteur.BooleenSignatureSauvConsolideeCorrecte && Moteur.BooleenSauvConsolideeExiste)
                    {
                        GestionBase.ImporterFichierFichCompConsolide(FicGenrsa.FichComp.FicDiapConsolideePrecComp, Resource.TableFicCompDiapCon, Resource.EnteteConsolideeComp);
                    }
                    Suivi.Renseigne(Convert.ToInt32(Etapes.Genrsa.RechercheDifferenceImportFichiersDiap), Resource.ImportFicCompDiap, Resource.DecoupeFicAnony);
                }
                // Handles the MedAtu category with the same bracketed pattern.
                if (MoteurGenrsa.BooleenPresenceFichierMedAtuInterface)
                {
                    Suivi.RenseigneInit(Convert.ToInt32(Etapes.Genrsa.RechercheDifferenceImportFichiersMedAtu), Resource.ImportFicCompMedAtu, Resource.DecoupeFicAnony);
                    GestionBase.ImporterFichierFichComp(FicGenrsa.FichComp.FicMedAtuArchiveComp, Resource.TableFicCompMedAtuArc, Resource.EnteteArchiveComp);
                    GestionBase.ImporterFichierFichComp(FicGenrsa.FichComp.FicMedAtuInterfaceComp, Resource.TableFicCompMedAtuInt, Resource.EnteteInterfaceComp);
                    if (Moteur.BooleenSignatureSauvConsolideeCorrecte && Moteur.BooleenSauvConsolideeExiste)
                    {
                        GestionBase.ImporterFichierFichCompConsolide(FicGenrsa.FichComp.FicMedAtuConsolideePrecComp, Resource.TableFicCompMedAtuCon, Resource.EnteteConsolideeComp);
                    }
                    Suivi.Renseigne(Convert.ToInt32(Etapes.Genrsa.RechercheDifferenceImportFichiersMedAtu), Resource.ImportFicCompMedAtu, Resource.DecoupeFicAnony);
                }
                // Handles the MedThrombo category with the same bracketed pattern.
                if (MoteurGenrsa.BooleenPresenceFichierMedThromboInterface)
                {
                    Suivi.RenseigneInit(Convert.ToInt32(Etapes.Genrsa.RechercheDifferenceImportFichiersMedThrombo), Resource.ImportFicCompMedThrombo, Resource.DecoupeFicAnony);
                    GestionBase.ImporterFichierFichComp(FicGenrsa.FichComp.FicMedThromboArchiveComp, Resource.TableFicCompMedThromboArc, Resource.EnteteArchiveComp);
                    GestionBase.ImporterFichierFichComp(FicGenrsa.FichComp.FicMedThromboInterfaceComp, Resource.TableFicCompMedThromboInt, Resource.EnteteInterfaceComp);
                    if (Moteur.BooleenSignatureSauvConsolideeCorrecte && Moteur.BooleenSauvConsolideeExiste)
                    {
                        GestionBase.ImporterFichierFichCompConsolide(FicGenrsa.FichComp.FicMedThromboConsolideePrecComp, Resource.TableFicCompMedThromboCon, Resource.EnteteConsolideeComp);
                    }
                    Suivi.Renseigne(Convert.ToInt32(Etapes.Genrsa.RechercheDifferenceImportFichiersMedThrombo), Resource.ImportFicCompMedThrombo, Resource.DecoupeFicAnony);
                }
                // Orp is the last category, so completing its step means every enabled category
                // imported without an exception.
                if (MoteurGenrsa.BooleenPresenceFichierOrpInterface)
                {
                    Suivi.RenseigneInit(Convert.ToInt32(Etapes.Genrsa.RechercheDifferenceImportFichiersOrp), Resource.ImportFicCompOrp, Resource.DecoupeFicAnony);
                    GestionBase.ImporterFichierFichComp(FicGenrsa.FichComp.FicOrpArchiveComp, Resource.TableFicCompOrpArc, Resource.EnteteArchiveComp);
                    GestionBase.ImporterFichierFichComp(FicGenrsa.FichComp.FicOrpInterfaceComp, Resource.TableFicCompOrpInt, Resource.EnteteInterfaceComp);
                    if (Moteur.BooleenSignatureSauvConsolideeCorrecte && Moteur.BooleenSauvConsolideeExiste)
                    {
                        // Like every consolidated import above, this call runs only when both save
                        // flags are true.
                        GestionBase.ImporterFichierFichCompConsolide(FicGenrsa.FichComp.FicOrpConsolideePrecComp, Resource.TableFicCompOrpCon, Resource.EnteteConsolideeComp);
                    }
                    Suivi.Renseigne(Convert.ToInt32(Etapes.Genrsa.RechercheDifferenceImportFichiersOrp), Resource.ImportFicCompOrp, Resource.DecoupeFicAnony);
                }
            }
            catch (Exception ex)
            {
                // Resource.ImportFicComp is used as a format string: argument 0 receives a line
                // break and argument 1 the exception message. The text is shown under the
                // DifferenceImportFichiers caption with an OK button and a warning icon.
                MessageBox.Show(string.Format(Resource.ImportFicComp, Environment.NewLine, ex.Message),
                                Resource.DifferenceImportFichiers,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                // False is returned only after the box is dismissed, because MessageBox.Show
                // blocks until then. Tables already imported for earlier categories are left as
                // they are by this method.
                return false;
            }
            // Returns true when every enabled category, including the case of none, went through
            // without an exception.
            return true;
        }

        #endregion
    }
}
