/*
 * Imports comparison files into the database for each file category whose presence flag
 * MoteurGenrsa has set, checking ten categories in a fixed order: Med, Dmi, PO, PIE, Diap, MedAtu,
 * MedThrombo, ProthesePIP, Orp and Enq. For each present category, the method opens a progress
 * step with Suivi.RenseigneInit and passes the archive and interface comparison paths from
 * FicGenrsa.FichComp to GestionBase.ImporterFichierFichComp. It adds the previous consolidated
 * file only when Moteur reports the consolidated backup as both correctly signed and existing,
 * then closes the step with Suivi.Renseigne. All inputs are static flags and paths, so they must
 * be set before the call. An exception stops the remaining work, shows a warning box and yields
 * false; otherwise the result is true.
 */
using System.Runtime.CompilerServices;
using System;
using System.Windows.Forms;

namespace Quatevia.Pmsi.Lamda.Metier {
    class ComparisonImporter {
        /// <summary>
        /// Tells the JIT never to inline this method, so it always runs as its own call frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Boolean ImportDifferenceFiles() {
            // A single try covers all ten category blocks, so a failure in one block skips every
            // later category. Imports that already finished are left in place, because this method
            // has no rollback step.
            try {
                // The category flags are tested independently, so any combination of categories
                // can be imported in one call. If no flag is set, nothing is imported and no
                // progress step is opened, but the method still returns true.
                if (Quatevia.Pmsi.Lamda.Metier.Genrsa.MoteurGenrsa.BooleenPresenceFichierMedInterface) {
                    // The progress step is identified by the Etapes.Genrsa enum member converted
                    // to its integer value. The same step id and the same Resource label are
                    // passed again to Suivi.Renseigne at the end of the block, which pairs this
                    // opening call with its closing call.
                    Quatevia.Pmsi.Lamda.Metier.Suivi.RenseigneInit(Convert.ToInt32(Etapes.Genrsa.RechercheDifferenceImportFichiersMed), Quatevia.Pmsi.Lamda.Metier.Resource.ImportFicCompMed, App.Resources.NativeJitHook.DecryptResourceString(174318));
                    // Each ImporterFichierFichComp call receives a comparison file path followed
                    // by two strings fetched from resources by number. Within every block, the
                    // archive file is imported first, then the interface file, then the optional
                    // consolidated file; this order is the same for all ten categories.
                    Quatevia.Pmsi.Lamda.Donnees.GestionBase.ImporterFichierFichComp(Quatevia.Pmsi.Lamda.Metier.Genrsa.FicGenrsa.FichComp.FicMedArchiveComp, App.Resources.NativeJitHook.DecryptResourceString(174334), App.Resources.NativeJitHook.DecryptResourceString(174366));
                    Quatevia.Pmsi.Lamda.Donnees.GestionBase.ImporterFichierFichComp(Quatevia.Pmsi.Lamda.Metier.Genrsa.FicGenrsa.FichComp.FicMedInterfaceComp, App.Resources.NativeJitHook.DecryptResourceString(174398), App.Resources.NativeJitHook.DecryptResourceString(174434));
                    // The && short-circuits, so BooleenSauvConsolideeExiste is read only when the
                    // signature flag is true. The previous consolidated file is imported only when
                    // both flags hold; otherwise the block imports just the archive and interface
                    // files. The same two flags gate every category, so they are read again in
                    // each block.
                    if ((Quatevia.Pmsi.Lamda.Metier.Moteur.BooleenSignatureSauvConsolideeCorrecte) && (Quatevia.Pmsi.Lamda.Metier.Moteur.BooleenSauvConsolideeExiste)) {
                        Quatevia.Pmsi.Lamda.Donnees.GestionBase.ImporterFichierFichComp(Quatevia.Pmsi.Lamda.Metier.Genrsa.FicGenrsa.FichComp.FicMedConsolideePrecComp, App.Resources.NativeJitHook.DecryptResourceString(174470), App.Resources.NativeJitHook.DecryptResourceString(174516));
                    }
                    // This call is reached only if every import in the block succeeded. If an
                    // import throws, the step opened by RenseigneInit is never closed here, and
                    // control jumps straight to the catch.
                    Quatevia.Pmsi.Lamda.Metier.Suivi.Renseigne(Convert.ToInt32(Etapes.Genrsa.RechercheDifferenceImportFichiersMed), Quatevia.Pmsi.Lamda.Metier.Resource.ImportFicCompMed, App.Resources.NativeJitHook.DecryptResourceString(174562));
                }
                // The Dmi block repeats the Med pattern with the Dmi step id, the Dmi label and
                // the Dmi paths from FichComp.
                if (Quatevia.Pmsi.Lamda.Metier.Genrsa.MoteurGenrsa.BooleenPresenceFichierDmiInterface) {
                    Quatevia.Pmsi.Lamda.Metier.Suivi.RenseigneInit(Convert.ToInt32(Etapes.Genrsa.RechercheDifferenceImportFichiersDmi), Quatevia.Pmsi.Lamda.Metier.Resource.ImportFicCompDmi, App.Resources.NativeJitHook.DecryptResourceString(174578));
                    Quatevia.Pmsi.Lamda.Donnees.GestionBase.ImporterFichierFichComp(Quatevia.Pmsi.Lamda.Metier.Genrsa.FicGenrsa.FichComp.FicDmiArchiveComp, App.Resources.NativeJitHook.DecryptResourceString(174594), App.Resources.NativeJitHook.DecryptResourceString(174626));
                    Quatevia.Pmsi.Lamda.Donnees.GestionBase.ImporterFichierFichComp(Quatevia.Pmsi.Lamda.Metier.Genrsa.FicGenrsa.FichComp.FicDmiInterfaceComp, App.Resources.NativeJitHook.DecryptResourceString(174658), App.Resources.NativeJitHook.DecryptResourceString(174694));
                    // The consolidated condition is checked again inside this block, using the
                    // same two Moteur flags as the Med block.
                    if ((Quatevia.Pmsi.Lamda.Metier.Moteur.BooleenSignatureSauvConsolideeCorrecte) && (Quatevia.Pmsi.Lamda.Metier.Moteur.BooleenSauvConsolideeExiste)) {
                        Quatevia.Pmsi.Lamda.Donnees.GestionBase.ImporterFichierFichComp(Quatevia.Pmsi.Lamda.Metier.Genrsa.FicGenrsa.FichComp.FicDmiConsolideePrecComp, App.Resources.NativeJitHook.DecryptResourceString(174730), App.Resources.NativeJitHook.DecryptResourceString(174776));
                    }
                    Quatevia.Pmsi.Lamda.Metier.Suivi.Renseigne(Convert.ToInt32(Etapes.Genrsa.RechercheDifferenceImportFichiersDmi), Quatevia.Pmsi.Lamda.Metier.Resource.ImportFicCompDmi, App.Resources.NativeJitHook.DecryptResourceString(174822));
                }
                // The PO block checks BooleenPresenceFichierPOInterface, but its paths are the
                // Porg members of FichComp (FicPorgArchiveComp, FicPorgInterfaceComp,
                // FicPorgConsolideePrecComp). Any rename has to keep these pairs matched.
                if (Quatevia.Pmsi.Lamda.Metier.Genrsa.MoteurGenrsa.BooleenPresenceFichierPOInterface) {
                    Quatevia.Pmsi.Lamda.Metier.Suivi.RenseigneInit(Convert.ToInt32(Etapes.Genrsa.RechercheDifferenceImportFichiersPo), Quatevia.Pmsi.Lamda.Metier.Resource.ImportFicCompPo, App.Resources.NativeJitHook.DecryptResourceString(174838));
                    Quatevia.Pmsi.Lamda.Donnees.GestionBase.ImporterFichierFichComp(Quatevia.Pmsi.Lamda.Metier.Genrsa.FicGenrsa.FichComp.FicPorgArchiveComp, App.Resources.NativeJitHook.DecryptResourceString(174854), App.Resources.NativeJitHook.DecryptResourceString(174884));
                    Quatevia.Pmsi.Lamda.Donnees.GestionBase.ImporterFichierFichComp(Quatevia.Pmsi.Lamda.Metier.Genrsa.FicGenrsa.FichComp.FicPorgInterfaceComp, App.Resources.NativeJitHook.DecryptResourceString(174916), App.Resources.NativeJitHook.DecryptResourceString(174950));
                    if ((Quatevia.Pmsi.Lamda.Metier.Moteur.BooleenSignatureSauvConsolideeCorrecte) && (Quatevia.Pmsi.Lamda.Metier.Moteur.BooleenSauvConsolideeExiste)) {
                        Quatevia.Pmsi.Lamda.Donnees.GestionBase.ImporterFichierFichComp(Quatevia.Pmsi.Lamda.Metier.Genrsa.FicGenrsa.FichComp.FicPorgConsolideePrecComp, App.Resources.NativeJitHook.DecryptResourceString(174986), App.Resources.NativeJitHook.DecryptResourceString(175030));
                    }
                    Quatevia.Pmsi.Lamda.Metier.Suivi.Renseigne(Convert.ToInt32(Etapes.Genrsa.RechercheDifferenceImportFichiersPo), Quatevia.Pmsi.Lamda.Metier.Resource.ImportFicCompPo, App.Resources.NativeJitHook.DecryptResourceString(175076));
                }
                // The PIE block follows the same three-import pattern with the PIE paths and the
                // RechercheDifferenceImportFichiersPie step.
                if (Quatevia.Pmsi.Lamda.Metier.Genrsa.MoteurGenrsa.BooleenPresenceFichierPIEInterface) {
                    Quatevia.Pmsi.Lamda.Metier.Suivi.RenseigneInit(Convert.ToInt32(Etapes.Genrsa.RechercheDifferenceImportFichiersPie), Quatevia.Pmsi.Lamda.Metier.Resource.ImportFicCompPie, App.Resources.NativeJitHook.DecryptResourceString(175092));
                    Quatevia.Pmsi.Lamda.Donnees.GestionBase.ImporterFichierFichComp(Quatevia.Pmsi.Lamda.Metier.Genrsa.FicGenrsa.FichComp.FicPIEArchiveComp, App.Resources.NativeJitHook.DecryptResourceString(175108), App.Resources.NativeJitHook.DecryptResourceString(175140));
                    Quatevia.Pmsi.Lamda.Donnees.GestionBase.ImporterFichierFichComp(Quatevia.Pmsi.Lamda.Metier.Genrsa.FicGenrsa.FichComp.FicPIEInterfaceComp, App.Resources.NativeJitHook.DecryptResourceString(175172), App.Resources.NativeJitHook.DecryptResourceString(175208));
                    if ((Quatevia.Pmsi.Lamda.Metier.Moteur.BooleenSignatureSauvConsolideeCorrecte) && (Quatevia.Pmsi.Lamda.Metier.Moteur.BooleenSauvConsolideeExiste)) {
                        Quatevia.Pmsi.Lamda.Donnees.GestionBase.ImporterFichierFichComp(Quatevia.Pmsi.Lamda.Metier.Genrsa.FicGenrsa.FichComp.FicPIEConsolideePrecComp, App.Resources.NativeJitHook.DecryptResourceString(175244), App.Resources.NativeJitHook.DecryptResourceString(175290));
                    }
                    Quatevia.Pmsi.Lamda.Metier.Suivi.Renseigne(Convert.ToInt32(Etapes.Genrsa.RechercheDifferenceImportFichiersPie), Quatevia.Pmsi.Lamda.Metier.Resource.ImportFicCompPie, App.Resources.NativeJitHook.DecryptResourceString(175336));
                }
                // The Diap block uses the Diap step id and label. Its three paths come from the
                // Diap members of FichComp.
                if (Quatevia.Pmsi.Lamda.Metier.Genrsa.MoteurGenrsa.BooleenPresenceFichierDiapInterface) {
                    Quatevia.Pmsi.Lamda.Metier.Suivi.RenseigneInit(Convert.ToInt32(Etapes.Genrsa.RechercheDifferenceImportFichiersDiap), Quatevia.Pmsi.Lamda.Metier.Resource.ImportFicCompDiap, App.Resources.NativeJitHook.DecryptResourceString(175352));
                    Quatevia.Pmsi.Lamda.Donnees.GestionBase.ImporterFichierFichComp(Quatevia.Pmsi.Lamda.Metier.Genrsa.FicGenrsa.FichComp.FicDiapArchiveComp, App.Resources.NativeJitHook.DecryptResourceString(175368), App.Resources.NativeJitHook.DecryptResourceString(175402));
                    Quatevia.Pmsi.Lamda.Donnees.GestionBase.ImporterFichierFichComp(Quatevia.Pmsi.Lamda.Metier.Genrsa.FicGenrsa.FichComp.FicDiapInterfaceComp, App.Resources.NativeJitHook.DecryptResourceString(175434), App.Resources.NativeJitHook.DecryptResourceString(175472));
                    if ((Quatevia.Pmsi.Lamda.Metier.Moteur.BooleenSignatureSauvConsolideeCorrecte) && (Quatevia.Pmsi.Lamda.Metier.Moteur.BooleenSauvConsolideeExiste)) {
                        Quatevia.Pmsi.Lamda.Donnees.GestionBase.ImporterFichierFichComp(Quatevia.Pmsi.Lamda.Metier.Genrsa.FicGenrsa.FichComp.FicDiapConsolideePrecComp, App.Resources.NativeJitHook.DecryptResourceString(175508), App.Resources.NativeJitHook.DecryptResourceString(175556));
                    }
                    Quatevia.Pmsi.Lamda.Metier.Suivi.Renseigne(Convert.ToInt32(Etapes.Genrsa.RechercheDifferenceImportFichiersDiap), Quatevia.Pmsi.Lamda.Metier.Resource.ImportFicCompDiap, App.Resources.NativeJitHook.DecryptResourceString(175602));
                }
                // The MedAtu block is separate from the Med block. A run with both flags set
                // imports both groups, each under its own step id and label.
                if (Quatevia.Pmsi.Lamda.Metier.Genrsa.MoteurGenrsa.BooleenPresenceFichierMedAtuInterface) {
                    Quatevia.Pmsi.Lamda.Metier.Suivi.RenseigneInit(Convert.ToInt32(Etapes.Genrsa.RechercheDifferenceImportFichiersMedAtu), Quatevia.Pmsi.Lamda.Metier.Resource.ImportFicCompMedAtu, App.Resources.NativeJitHook.DecryptResourceString(175618));
                    Quatevia.Pmsi.Lamda.Donnees.GestionBase.ImporterFichierFichComp(Quatevia.Pmsi.Lamda.Metier.Genrsa.FicGenrsa.FichComp.FicMedAtuArchiveComp, App.Resources.NativeJitHook.DecryptResourceString(175634), App.Resources.NativeJitHook.DecryptResourceString(175672));
                    Quatevia.Pmsi.Lamda.Donnees.GestionBase.ImporterFichierFichComp(Quatevia.Pmsi.Lamda.Metier.Genrsa.FicGenrsa.FichComp.FicMedAtuInterfaceComp, App.Resources.NativeJitHook.DecryptResourceString(175704), App.Resources.NativeJitHook.DecryptResourceString(175746));
                    if ((Quatevia.Pmsi.Lamda.Metier.Moteur.BooleenSignatureSauvConsolideeCorrecte) && (Quatevia.Pmsi.Lamda.Metier.Moteur.BooleenSauvConsolideeExiste)) {
                        Quatevia.Pmsi.Lamda.Donnees.GestionBase.ImporterFichierFichComp(Quatevia.Pmsi.Lamda.Metier.Genrsa.FicGenrsa.FichComp.FicMedAtuConsolideePrecComp, App.Resources.NativeJitHook.DecryptResourceString(175782), App.Resources.NativeJitHook.DecryptResourceString(175834));
                    }
                    Quatevia.Pmsi.Lamda.Metier.Suivi.Renseigne(Convert.ToInt32(Etapes.Genrsa.RechercheDifferenceImportFichiersMedAtu), Quatevia.Pmsi.Lamda.Metier.Resource.ImportFicCompMedAtu, App.Resources.NativeJitHook.DecryptResourceString(175880));
                }
                // The MedThrombo block follows the same pattern with the MedThrombo step, label
                // and paths.
                if (Quatevia.Pmsi.Lamda.Metier.Genrsa.MoteurGenrsa.BooleenPresenceFichierMedThromboInterface) {
                    Quatevia.Pmsi.Lamda.Metier.Suivi.RenseigneInit(Convert.ToInt32(Etapes.Genrsa.RechercheDifferenceImportFichiersMedThrombo), Quatevia.Pmsi.Lamda.Metier.Resource.ImportFicCompMedThrombo, App.Resources.NativeJitHook.DecryptResourceString(175896));
                    Quatevia.Pmsi.Lamda.Donnees.GestionBase.ImporterFichierFichComp(Quatevia.Pmsi.Lamda.Metier.Genrsa.FicGenrsa.FichComp.FicMedThromboArchiveComp, App.Resources.NativeJitHook.DecryptResourceString(175912), App.Resources.NativeJitHook.DecryptResourceString(175958));
                    Quatevia.Pmsi.Lamda.Donnees.GestionBase.ImporterFichierFichComp(Quatevia.Pmsi.Lamda.Metier.Genrsa.FicGenrsa.FichComp.FicMedThromboInterfaceComp, App.Resources.NativeJitHook.DecryptResourceString(175990), App.Resources.NativeJitHook.DecryptResourceString(176040));
                    if ((Quatevia.Pmsi.Lamda.Metier.Moteur.BooleenSignatureSauvConsolideeCorrecte) && (Quatevia.Pmsi.Lamda.Metier.Moteur.BooleenSauvConsolideeExiste)) {
                        Quatevia.Pmsi.Lamda.Donnees.GestionBase.ImporterFichierFichComp(Quatevia.Pmsi.Lamda.Metier.Genrsa.FicGenrsa.FichComp.FicMedThromboConsolideePrecComp, App.Resources.NativeJitHook.DecryptResourceString(176076), App.Resources.NativeJitHook.DecryptResourceString(176136));
                    }
                    Quatevia.Pmsi.Lamda.Metier.Suivi.Renseigne(Convert.ToInt32(Etapes.Genrsa.RechercheDifferenceImportFichiersMedThrombo), Quatevia.Pmsi.Lamda.Metier.Resource.ImportFicCompMedThrombo, App.Resources.NativeJitHook.DecryptResourceString(176182));
                }
                // The ProthesePIP block follows the same pattern with the ProthesePIP step, label
                // and paths.
                if (Quatevia.Pmsi.Lamda.Metier.Genrsa.MoteurGenrsa.BooleenPresenceFichierProthesePIPInterface) {
                    Quatevia.Pmsi.Lamda.Metier.Suivi.RenseigneInit(Convert.ToInt32(Etapes.Genrsa.RechercheDifferenceImportFichiersProthesePIP), Quatevia.Pmsi.Lamda.Metier.Resource.ImportFicCompProthesePIP, App.Resources.NativeJitHook.DecryptResourceString(176198));
                    Quatevia.Pmsi.Lamda.Donnees.GestionBase.ImporterFichierFichComp(Quatevia.Pmsi.Lamda.Metier.Genrsa.FicGenrsa.FichComp.FicProthesePIPArchiveComp, App.Resources.NativeJitHook.DecryptResourceString(176214), App.Resources.NativeJitHook.DecryptResourceString(176262));
                    Quatevia.Pmsi.Lamda.Donnees.GestionBase.ImporterFichierFichComp(Quatevia.Pmsi.Lamda.Metier.Genrsa.FicGenrsa.FichComp.FicProthesePIPInterfaceComp, App.Resources.NativeJitHook.DecryptResourceString(176294), App.Resources.NativeJitHook.DecryptResourceString(176346));
                    if ((Quatevia.Pmsi.Lamda.Metier.Moteur.BooleenSignatureSauvConsolideeCorrecte) && (Quatevia.Pmsi.Lamda.Metier.Moteur.BooleenSauvConsolideeExiste)) {
                        Quatevia.Pmsi.Lamda.Donnees.GestionBase.ImporterFichierFichComp(Quatevia.Pmsi.Lamda.Metier.Genrsa.FicGenrsa.FichComp.FicProthesePIPConsolideePrecComp, App.Resources.NativeJitHook.DecryptResourceString(176382), App.Resources.NativeJitHook.DecryptResourceString(176444));
                    }
                    Quatevia.Pmsi.Lamda.Metier.Suivi.Renseigne(Convert.ToInt32(Etapes.Genrsa.RechercheDifferenceImportFichiersProthesePIP), Quatevia.Pmsi.Lamda.Metier.Resource.ImportFicCompProthesePIP, App.Resources.NativeJitHook.DecryptResourceString(176490));
                }
                // The Orp block follows the same pattern with the Orp step, label and paths.
                if (Quatevia.Pmsi.Lamda.Metier.Genrsa.MoteurGenrsa.BooleenPresenceFichierOrpInterface) {
                    Quatevia.Pmsi.Lamda.Metier.Suivi.RenseigneInit(Convert.ToInt32(Etapes.Genrsa.RechercheDifferenceImportFichiersOrp), Quatevia.Pmsi.Lamda.Metier.Resource.ImportFicCompOrp, App.Resources.NativeJitHook.DecryptResourceString(176506));
                    Quatevia.Pmsi.Lamda.Donnees.GestionBase.ImporterFichierFichComp(Quatevia.Pmsi.Lamda.Metier.Genrsa.FicGenrsa.FichComp.FicOrpArchiveComp, App.Resources.NativeJitHook.DecryptResourceString(176522), App.Resources.NativeJitHook.DecryptResourceString(176554));
                    Quatevia.Pmsi.Lamda.Donnees.GestionBase.ImporterFichierFichComp(Quatevia.Pmsi.Lamda.Metier.Genrsa.FicGenrsa.FichComp.FicOrpInterfaceComp, App.Resources.NativeJitHook.DecryptResourceString(176586), App.Resources.NativeJitHook.DecryptResourceString(176622));
                    if ((Quatevia.Pmsi.Lamda.Metier.Moteur.BooleenSignatureSauvConsolideeCorrecte) && (Quatevia.Pmsi.Lamda.Metier.Moteur.BooleenSauvConsolideeExiste)) {
                        Quatevia.Pmsi.Lamda.Donnees.GestionBase.ImporterFichierFichComp(Quatevia.Pmsi.Lamda.Metier.Genrsa.FicGenrsa.FichComp.FicOrpConsolideePrecComp, App.Resources.NativeJitHook.DecryptResourceString(176658), App.Resources.NativeJitHook.DecryptResourceString(176704));
                    }
                    Quatevia.Pmsi.Lamda.Metier.Suivi.Renseigne(Convert.ToInt32(Etapes.Genrsa.RechercheDifferenceImportFichiersOrp), Quatevia.Pmsi.Lamda.Metier.Resource.ImportFicCompOrp, App.Resources.NativeJitHook.DecryptResourceString(176750));
                }
                // The Enq block is the last category. When it finishes without error, control
                // leaves the try block and the method returns true.
                if (Quatevia.Pmsi.Lamda.Metier.Genrsa.MoteurGenrsa.BooleenPresenceFichierEnqInterface) {
                    Quatevia.Pmsi.Lamda.Metier.Suivi.RenseigneInit(Convert.ToInt32(Etapes.Genrsa.RechercheDifferenceImportFichiersEnq), Quatevia.Pmsi.Lamda.Metier.Resource.ImportFicCompEnq, App.Resources.NativeJitHook.DecryptResourceString(176766));
                    Quatevia.Pmsi.Lamda.Donnees.GestionBase.ImporterFichierFichComp(Quatevia.Pmsi.Lamda.Metier.Genrsa.FicGenrsa.FichComp.FicEnqArchiveComp, App.Resources.NativeJitHook.DecryptResourceString(176782), App.Resources.NativeJitHook.DecryptResourceString(176814));
                    Quatevia.Pmsi.Lamda.Donnees.GestionBase.ImporterFichierFichComp(Quatevia.Pmsi.Lamda.Metier.Genrsa.FicGenrsa.FichComp.FicEnqInterfaceComp, App.Resources.NativeJitHook.DecryptResourceString(176846), App.Resources.NativeJitHook.DecryptResourceString(176882));
                    if ((Quatevia.Pmsi.Lamda.Metier.Moteur.BooleenSignatureSauvConsolideeCorrecte) && (Quatevia.Pmsi.Lamda.Metier.Moteur.BooleenSauvConsolideeExiste)) {
                        Quatevia.Pmsi.Lamda.Donnees.GestionBase.ImporterFichierFichComp(Quatevia.Pmsi.Lamda.Metier.Genrsa.FicGenrsa.FichComp.FicEnqConsolideePrecComp, App.Resources.NativeJitHook.DecryptResourceString(176918), App.Resources.NativeJitHook.DecryptResourceString(176964));
                    }
                    Quatevia.Pmsi.Lamda.Metier.Suivi.Renseigne(Convert.ToInt32(Etapes.Genrsa.RechercheDifferenceImportFichiersEnq), Quatevia.Pmsi.Lamda.Metier.Resource.ImportFicCompEnq, App.Resources.NativeJitHook.DecryptResourceString(177010));
                }
            }
            catch (Exception e) {
                // The first format argument is Environment.NewLine and the second is the exception
                // message. Any placeholders in the resource format string therefore refer to those
                // two values in that order. Only the message is used, so the exception type and
                // stack trace are not shown to the user.
                string errFichier = String.Format(App.Resources.NativeJitHook.DecryptResourceString(177026), Environment.NewLine, e.Message);
                // The message box is modal with a single OK button and a warning icon, so the
                // calling thread waits here until the user dismisses it. Because of this, the
                // method needs a thread that can show Windows Forms dialogs.
                MessageBox.Show(errFichier, App.Resources.NativeJitHook.DecryptResourceString(177202), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // A false result tells the caller that the run stopped partway through. Categories
                // handled before the failing call may already be imported, and the remaining
                // categories were not processed.
                return false;
            }
            // True is returned whenever no exception escaped, whether ten categories were imported
            // or none.
            return true;
        }
    }
}
