/*
 * Builds the FichComp comparison files from anonymised source files whose paths are held in
 * MoteurGenrsa. Generer goes through eight categories in a fixed order. Each category is gated by
 * a MoteurGenrsa presence flag and handled by its own GenererFic...Comparaison method. Each of
 * those methods treats up to three sources in turn (archive, interface, then the consolidated
 * previous file), passing each one to a DecoupFichiersFichComp method together with a matching
 * FicGenrsa.FichComp target path. A false result at any point stops the whole chain and is passed
 * back up, so once a category fails no later category is reached.
 */
using System.IO;

namespace Quatevia.Pmsi.Lamda.Metier.Genrsa.Differences.FichComp
{
    internal class FichiersComparaisonFichComp
    {
        #region Méthodes publiques

        /// <summary>
        /// Entry point; it returns true only when every enabled category succeeds. A category whose
        /// presence flag is false is skipped with no call, so with all eight flags false the method
        /// returns true having done nothing. NoInlining keeps this method and each method below as
        /// its own frame for the JIT.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool Generer()
        {
            // Categories are checked in this order: Med, Dmi, PO, PIE, Diap, MedAtu, MedThrombo,
            // Orp. If the Dmi step fails, for example, PO and everything after it are not
            // attempted, and this method does not undo the calls already made for Med.
            if (MoteurGenrsa.BooleenPresenceFichierMedInterface)
            {
                if (GenererFicMedComparaison() == false)
                {
                    return false;
                }
            }
            if (MoteurGenrsa.BooleenPresenceFichierDmiInterface)
            {
                if (GenererFicDmiComparaison() == false)
                {
                    return false;
                }
            }
            if (MoteurGenrsa.BooleenPresenceFichierPOInterface)
            {
                if (GenererFicPOComparaison() == false)
                {
                    return false;
                }
            }
            if (MoteurGenrsa.BooleenPresenceFichierPIEInterface)
            {
                if (GenererFicPIEComparaison() == false)
                {
                    return false;
                }
            }
            if (MoteurGenrsa.BooleenPresenceFichierDiapInterface)
            {
                if (GenererFicDiapComparaison() == false)
                {
                    return false;
                }
            }
            if (MoteurGenrsa.BooleenPresenceFichierMedAtuInterface)
            {
                if (GenererFicMedAtuComparaison() == false)
                {
                    return false;
                }
            }
            if (MoteurGenrsa.BooleenPresenceFichierMedThromboInterface)
            {
                if (GenererFicMedThromboComparaison() == false)
                {
                    return false;
                }
            }
            // Orp is the last category, so reaching the return below means every enabled category
            // returned true.
            if (MoteurGenrsa.BooleenPresenceFichierOrpInterface)
            {
                if (GenererFicOrpComparaison() == false)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Handles the Med category. The archive and interface sources both go through
        /// DecoupeFichierMed and differ only in their source and target paths. The consolidated
        /// previous source uses the separate DecoupeFichierMedConsolide. Every method below repeats
        /// this three-step shape with its own category's paths and methods.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool GenererFicMedComparaison()
        {
            // A missing source file is not an error: the step is skipped and the method moves on.
            // With no Med source files at all, the result is true.
            if (File.Exists(MoteurGenrsa.FichierMedArchiveAnonymise))
            {
                // The boolean returned by the DecoupFichiersFichComp call is the only failure
                // signal. A false from the archive step means the interface and consolidated steps
                // for Med are not run.
                if (DecoupFichiersFichComp.DecoupeFichierMed(MoteurGenrsa.FichierMedArchiveAnonymise, FicGenrsa.FichComp.FicMedArchiveComp) == false)
                {
                    return false;
                }
            }
            if (File.Exists(MoteurGenrsa.FichierMedInterfaceAnonymise))
            {
                if (DecoupFichiersFichComp.DecoupeFichierMed(MoteurGenrsa.FichierMedInterfaceAnonymise, FicGenrsa.FichComp.FicMedInterfaceComp) == false)
                {
                    return false;
                }
            }
            // The consolidated step needs all three conditions: Moteur must report that a
            // consolidated save exists and that its signature is correct, and the anonymised file
            // must be on disk. The && short-circuits, so File.Exists is not called when either
            // flag is false.
            if (Moteur.BooleenSauvConsolideeExiste && Moteur.BooleenSignatureSauvConsolideeCorrecte && File.Exists(MoteurGenrsa.FichierMedConsolideePrecAnonymise))
            {
                if (DecoupFichiersFichComp.DecoupeFichierMedConsolide(MoteurGenrsa.FichierMedConsolideePrecAnonymise, FicGenrsa.FichComp.FicMedConsolideePrecComp) == false)
                {
                    return false;
                }
            }
            // True means every step that ran succeeded, which includes the case where no step ran.
            return true;
        }

        /// <summary>
        /// Handles the Dmi category with the same archive, interface, consolidated sequence as the
        /// Med method, using Dmi paths.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool GenererFicDmiComparaison()
        {
            if (File.Exists(MoteurGenrsa.FichierDmiArchiveAnonymise))
            {
                if (DecoupFichiersFichComp.DecoupeFichierDmi(MoteurGenrsa.FichierDmiArchiveAnonymise, FicGenrsa.FichComp.FicDmiArchiveComp) == false)
                {
                    return false;
                }
            }
            if (File.Exists(MoteurGenrsa.FichierDmiInterfaceAnonymise))
            {
                if (DecoupFichiersFichComp.DecoupeFichierDmi(MoteurGenrsa.FichierDmiInterfaceAnonymise, FicGenrsa.FichComp.FicDmiInterfaceComp) == false)
                {
                    return false;
                }
            }
            // A failure here returns false even if the archive and interface steps for Dmi have
            // already succeeded.
            if (Moteur.BooleenSauvConsolideeExiste && Moteur.BooleenSignatureSauvConsolideeCorrecte && File.Exists(MoteurGenrsa.FichierDmiConsolideePrecAnonymise))
            {
                if (DecoupFichiersFichComp.DecoupeFichierDmiConsolide(MoteurGenrsa.FichierDmiConsolideePrecAnonymise, FicGenrsa.FichComp.FicDmiConsolideePrecComp) == false)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Handles the PO category. Its sources come from the FichierPO... paths, while its targets
        /// use the FicPorg... names.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool GenererFicPOComparaison()
        {
            if (File.Exists(MoteurGenrsa.FichierPOArchiveAnonymise))
            {
                if (DecoupFichiersFichComp.DecoupeFichierPO(MoteurGenrsa.FichierPOArchiveAnonymise, FicGenrsa.FichComp.FicPorgArchiveComp) == false)
                {
                    return false;
                }
            }
            if (File.Exists(MoteurGenrsa.FichierPOInterfaceAnonymise))
            {
                if (DecoupFichiersFichComp.DecoupeFichierPO(MoteurGenrsa.FichierPOInterfaceAnonymise, FicGenrsa.FichComp.FicPorgInterfaceComp) == false)
                {
                    return false;
                }
            }
            // The consolidated PO step is gated on the same two Moteur flags as every other
            // category.
            if (Moteur.BooleenSauvConsolideeExiste && Moteur.BooleenSignatureSauvConsolideeCorrecte && File.Exists(MoteurGenrsa.FichierPOConsolideePrecAnonymise))
            {
                if (DecoupFichiersFichComp.DecoupeFichierPOConsolide(MoteurGenrsa.FichierPOConsolideePrecAnonymise, FicGenrsa.FichComp.FicPorgConsolideePrecComp) == false)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Handles the PIE category with the same three steps as above.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool GenererFicPIEComparaison()
        {
            if (File.Exists(MoteurGenrsa.FichierPIEArchiveAnonymise))
            {
                if (DecoupFichiersFichComp.DecoupeFichierPIE(MoteurGenrsa.FichierPIEArchiveAnonymise, FicGenrsa.FichComp.FicPIEArchiveComp) == false)
                {
                    return false;
                }
            }
            if (File.Exists(MoteurGenrsa.FichierPIEInterfaceAnonymise))
            {
                if (DecoupFichiersFichComp.DecoupeFichierPIE(MoteurGenrsa.FichierPIEInterfaceAnonymise, FicGenrsa.FichComp.FicPIEInterfaceComp) == false)
                {
                    return false;
                }
            }
            if (Moteur.BooleenSauvConsolideeExiste && Moteur.BooleenSignatureSauvConsolideeCorrecte && File.Exists(MoteurGenrsa.FichierPIEConsolideePrecAnonymise))
            {
                if (DecoupFichiersFichComp.DecoupeFichierPIEConsolide(MoteurGenrsa.FichierPIEConsolideePrecAnonymise, FicGenrsa.FichComp.FicPIEConsolideePrecComp) == false)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Handles the Diap category with the same three steps as above.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool GenererFicDiapComparaison()
        {
            if (File.Exists(MoteurGenrsa.FichierDiapArchiveAnonymise))
            {
                if (DecoupFichiersFichComp.DecoupeFichierDiap(MoteurGenrsa.FichierDiapArchiveAnonymise, FicGenrsa.FichComp.FicDiapArchiveComp) == false)
                {
                    return false;
                }
            }
            if (File.Exists(MoteurGenrsa.FichierDiapInterfaceAnonymise))
            {
                if (DecoupFichiersFichComp.DecoupeFichierDiap(MoteurGenrsa.FichierDiapInterfaceAnonymise, FicGenrsa.FichComp.FicDiapInterfaceComp) == false)
                {
                    return false;
                }
            }
            if (Moteur.BooleenSauvConsolideeExiste && Moteur.BooleenSignatureSauvConsolideeCorrecte && File.Exists(MoteurGenrsa.FichierDiapConsolideePrecAnonymise))
            {
                if (DecoupFichiersFichComp.DecoupeFichierDiapConsolide(MoteurGenrsa.FichierDiapConsolideePrecAnonymise, FicGenrsa.FichComp.FicDiapConsolideePrecComp) == false)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Handles the MedAtu category. Its archive and interface steps share DecoupeFichierMedAtu,
        /// not the plain Med method.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool GenererFicMedAtuComparaison()
        {
            if (File.Exists(MoteurGenrsa.FichierMedAtuArchiveAnonymise))
            {
                if (DecoupFichiersFichComp.DecoupeFichierMedAtu(MoteurGenrsa.FichierMedAtuArchiveAnonymise, FicGenrsa.FichComp.FicMedAtuArchiveComp) == false)
                {
                    return false;
                }
            }
            if (File.Exists(MoteurGenrsa.FichierMedAtuInterfaceAnonymise))
            {
                if (DecoupFichiersFichComp.DecoupeFichierMedAtu(MoteurGenrsa.FichierMedAtuInterfaceAnonymise, FicGenrsa.FichComp.FicMedAtuInterfaceComp) == false)
                {
                    return false;
                }
            }
            if (Moteur.BooleenSauvConsolideeExiste && Moteur.BooleenSignatureSauvConsolideeCorrecte && File.Exists(MoteurGenrsa.FichierMedAtuConsolideePrecAnonymise))
            {
                if (DecoupFichiersFichComp.DecoupeFichierMedAtuConsolide(MoteurGenrsa.FichierMedAtuConsolideePrecAnonymise, FicGenrsa.FichComp.FicMedAtuConsolideePrecComp) == false)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Handles the MedThrombo category, which likewise uses its own DecoupeFichierMedThrombo
        /// pair.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool GenererFicMedThromboComparaison()
        {
            if (File.Exists(MoteurGenrsa.FichierMedThromboArchiveAnonymise))
            {
                if (DecoupFichiersFichComp.DecoupeFichierMedThrombo(MoteurGenrsa.FichierMedThromboArchiveAnonymise, FicGenrsa.FichComp.FicMedThromboArchiveComp) == false)
                {
                    return false;
                }
            }
            if (File.Exists(MoteurGenrsa.FichierMedThromboInterfaceAnonymise))
            {
                if (DecoupFichiersFichComp.DecoupeFichierMedThrombo(MoteurGenrsa.FichierMedThromboInterfaceAnonymise, FicGenrsa.FichComp.FicMedThromboInterfaceComp) == false)
                {
                    return false;
                }
            }
            if (Moteur.BooleenSauvConsolideeExiste && Moteur.BooleenSignatureSauvConsolideeCorrecte && File.Exists(MoteurGenrsa.FichierMedThromboConsolideePrecAnonymise))
            {
                if (DecoupFichiersFichComp.DecoupeFichierMedThromboConsolide(MoteurGenrsa.FichierMedThromboConsolideePrecAnonymise, FicGenrsa.FichComp.FicMedThromboConsolideePrecComp) == false)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Handles the Orp category, the last one Generer calls.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool GenererFicOrpComparaison()
        {
            if (File.Exists(MoteurGenrsa.FichierOrpArchiveAnonymise))
            {
                if (DecoupFichiersFichComp.DecoupeFichierOrp(MoteurGenrsa.FichierOrpArchiveAnonymise, FicGenrsa.FichComp.FicOrpArchiveComp) == false)
                {
                    return false;
                }
            }
            if (File.Exists(MoteurGenrsa.FichierOrpInterfaceAnonymise))
            {
                if (DecoupFichiersFichComp.DecoupeFichierOrp(MoteurGenrsa.FichierOrpInterfaceAnonymise, FicGenrsa.FichComp.FicOrpInterfaceComp) == false)
                {
                    return false;
                }
            }
            // As in every category, when the consolidated save is absent or its signature is not
            // correct, only the archive and interface steps run for Orp.
            if (Moteur.BooleenSauvConsolideeExiste && Moteur.BooleenSignatureSauvConsolideeCorrecte && File.Exists(MoteurGenrsa.FichierOrpConsolideePrecAnonymise))
            {
                if (DecoupFichiersFichComp.DecoupeFichierOrpConsolide(MoteurGenrsa.FichierOrpConsolideePrecAnonymise, FicGenrsa.FichComp.FicOrpConsolideePrecComp) == false)
                {
                    return false;
                }
            }
            // Each category method reaches its final true only when none of its calls returned
            // false.
            return true;
        }

        #endregion
    }
}
