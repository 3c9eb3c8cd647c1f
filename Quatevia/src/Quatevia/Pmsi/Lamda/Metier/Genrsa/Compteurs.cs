/*
 * Holds one process-wide set of running totals as static double fields, each reached through a
 * static get/set property, and resets all of them to zero in InitCompteurs. Nothing is stored per
 * instance, so every caller reads and writes the same values, and creating a Compteurs object
 * neither copies nor clears them. A run is expected to call InitCompteurs first and then change
 * totals through the properties. For example, NbRssNouveaux += 1 reads through the getter and
 * writes back through the setter. Without the reset, totals from an earlier run in the same
 * process carry over.
 */
namespace Quatevia.Pmsi.Lamda.Metier.Genrsa
{
    /// <summary>
    /// Compteurs
    /// 
    /// Ensemble des toutes Petites Informations
    /// </summary>
    public class Compteurs
    {
        #region Attributs

        /// <summary>
        /// Totals are doubles, so whole counts stay exact up to 2^53. A static double starts at 0
        /// even if InitCompteurs has never run, so the first run after load begins from zero either
        /// way.
        /// </summary>
        private static double _nbRssArchive;
        private static double _nbRssNouveaux;
        /// <summary>
        /// _nbRssModifies and _nbRssModifiesFichierRss are separate totals with separate
        /// properties, so adding to one leaves the other unchanged.
        /// </summary>
        private static double _nbRssModifies;
        private static double _nbRssModifiesFichierRss;
        private static double _nbRssSupprimes;
        private static double _nbRssDifferents;        

        /// <summary>
        /// The three AnoHosp totals form their own group. _nbAnoModifies below is a separate total,
        /// not part of this group.
        /// </summary>
        private static double _nbAnoHospArchive;
        private static double _nbAnoHospInterface;
        private static double _nbAnoHospModifies;

        private static double _nbAnoModifies;

        /// <summary>
        /// From here each kind has a matching Nouveaux and Supprimes pair, ten pairs in all. Only
        /// _nbRSSAnnuleRemplace interrupts the run of pairs. InitCompteurs resets each of them.
        /// </summary>
        private static double _nbMedNouveaux;
        private static double _nbMedSupprimes;
        private static double _nbDMINouveaux;
        private static double _nbDMISupprimes;
        private static double _nbPONouveaux;
        private static double _nbPOSupprimes;
        private static double _nbPIENouveaux;
        private static double _nbPIESupprimes;
        private static double _nbDiapNouveaux;
        private static double _nbDiapSupprimes;
        /// <summary>
        /// Declared among the per-kind pairs, but InitCompteurs resets it together with the RSS
        /// totals.
        /// </summary>
        private static double _nbRSSAnnuleRemplace;
        private static double _nbMedAtuNouveaux;
        private static double _nbMedAtuSupprimes;
        private static double _nbMedThromboNouveaux;
        private static double _nbMedThromboSupprimes;
        private static double _nbProthesePIPNouveaux;
        private static double _nbProthesePIPSupprimes;
        private static double _nbOrpNouveaux;
        private static double _nbOrpSupprimes;
        private static double _nbEnqNouveaux;
        private static double _nbEnqSupprimes;
        #endregion


        #region Accesseurs
        /// <summary>
        /// Each property reads and writes its backing field directly, with no range check and no
        /// locking. Negative, fractional or NaN values are stored exactly as given.
        /// </summary>
        public static double NbRssArchive
        {
            get
            {
                return _nbRssArchive;
            }
            set
            {
                _nbRssArchive = value;
            }
        }

        public static double NbRssNouveaux
        {
            get
            {
                return _nbRssNouveaux;
            }
            set
            {
                _nbRssNouveaux = value;
            }
        }
        public static double NbRssModifies
        {
            get
            {
                return _nbRssModifies;
            }
            set
            {
                _nbRssModifies = value;
            }
        }
        /// <summary>
        /// _nbRssModifiesFichierRss is reachable only through this property, whose name is spelled
        /// NbRssModifiesFicherRss, so callers must use that spelling.
        /// </summary>
        public static double NbRssModifiesFicherRss
        {
            get
            {
                return _nbRssModifiesFichierRss;
            }
            set
            {
                _nbRssModifiesFichierRss = value;
            }
        }
        public static double NbRssSupprimes
        {
            get
            {
                return _nbRssSupprimes;
            }
            set
            {
                _nbRssSupprimes = value;
            }
        }
        public static double NbRssDifferents
        {
            get
            {
                return _nbRssDifferents;
            }
            set
            {
                _nbRssDifferents = value;
            }
        }

        /// <summary>
        /// Archive, interface and modified totals for AnoHosp each have their own property, and
        /// each is set independently.
        /// </summary>
        public static double NbAnoHospArchive
        {
            get
            {
                return _nbAnoHospArchive;
            }
            set
            {
                _nbAnoHospArchive = value;
            }
        }
        public static double NbAnoHospInterface
        {
            get
            {
                return _nbAnoHospInterface;
            }
            set
            {
                _nbAnoHospInterface = value;
            }
        }
        public static double NbAnoHospModifies
        {
            get
            {
                return _nbAnoHospModifies;
            }
            set
            {
                _nbAnoHospModifies = value;
            }
        }

        /// <summary>
        /// NbAnoModifies backs _nbAnoModifies, which is distinct from NbAnoHospModifies, so setting
        /// one leaves the other as it was.
        /// </summary>
        public static double NbAnoModifies
        {
            get
            {
                return _nbAnoModifies;
            }
            set
            {
                _nbAnoModifies = value;
            }
        }

        public static double NbMedNouveaux
        {
            get
            {
                return _nbMedNouveaux;
            }
            set
            {
                _nbMedNouveaux = value;
            }
        }

        public static double NbMedSupprimes
        {
            get
            {
                return _nbMedSupprimes;
            }
            set
            {
                _nbMedSupprimes = value;
            }
        }

        public static double NbDMINouveaux
        {
            get
            {
                return _nbDMINouveaux;
            }
            set
            {
                _nbDMINouveaux = value;
            }
        }

        public static double NbDMISupprimes
        {
            get
            {
                return _nbDMISupprimes;
            }
            set
            {
                _nbDMISupprimes = value;
            }
        }

        public static double NbPONouveaux
        {
            get
            {
                return _nbPONouveaux;
            }
            set
            {
                _nbPONouveaux = value;
            }
        }

        public static double NbPOSupprimes
        {
            get
            {
                return _nbPOSupprimes;
            }
            set
            {
                _nbPOSupprimes = value;
            }
        }

        public static double NbPIENouveaux
        {
            get
            {
                return _nbPIENouveaux;
            }
            set
            {
                _nbPIENouveaux = value;
            }
        }

        public static double NbPIESupprimes
        {
            get
            {
                return _nbPIESupprimes;
            }
            set
            {
                _nbPIESupprimes = value;
            }
        }

        public static double NbDiapNouveaux
        {
            get
            {
                return _nbDiapNouveaux;
            }
            set
            {
                _nbDiapNouveaux = value;
            }
        }

        public static double NbDiapSupprimes
        {
            get
            {
                return _nbDiapSupprimes;
            }
            set
            {
                _nbDiapSupprimes = value;
            }
        }
        /// <summary>
        /// NbRSSAnnuleRemplace backs the total that InitCompteurs clears alongside the RSS totals
        /// rather than with the per-kind pairs.
        /// </summary>
        public static double NbRSSAnnuleRemplace
        {
            get
            {
                return _nbRSSAnnuleRemplace;
            }
            set
            {
                _nbRSSAnnuleRemplace = value;
            }
        }

        /// <summary>
        /// Each of the remaining properties follows the same plain pattern: the getter returns the
        /// field and the setter overwrites it.
        /// </summary>
        public static double NbMedAtuNouveaux
        {
            get
            {
                return _nbMedAtuNouveaux;
            }
            set
            {
                _nbMedAtuNouveaux = value;
            }
        }

        public static double NbMedAtuSupprimes
        {
            get
            {
                return _nbMedAtuSupprimes;
            }
            set
            {
                _nbMedAtuSupprimes = value;
            }
        }

        public static double NbMedThromboNouveaux
        {
            get
            {
                return _nbMedThromboNouveaux;
            }
            set
            {
                _nbMedThromboNouveaux = value;
            }
        }

        public static double NbMedThromboSupprimes
        {
            get
            {
                return _nbMedThromboSupprimes;
            }
            set
            {
                _nbMedThromboSupprimes = value;
            }
        }

        public static double NbProthesePIPNouveaux
        {
            get
            {
                return _nbProthesePIPNouveaux;
            }
            set
            {
                _nbProthesePIPNouveaux = value;
            }
        }

        public static double NbProthesePIPSupprimes
        {
            get
            {
                return _nbProthesePIPSupprimes;
            }
            set
            {
                _nbProthesePIPSupprimes = value;
            }
        }

        public static double NbOrpNouveaux
        {
            get
            {
                return _nbOrpNouveaux;
            }
            set
            {
                _nbOrpNouveaux = value;
            }
        }

        public static double NbOrpSupprimes
        {
            get
            {
                return _nbOrpSupprimes;
            }
            set
            {
                _nbOrpSupprimes = value;
            }
        }

        public static double NbEnqNouveaux
        {
            get
            {
                return _nbEnqNouveaux;
            }
            set
            {
                _nbEnqNouveaux = value;
            }
        }

        /// <summary>
        /// This is the last property, with nothing computed from the other totals. Any sum or
        /// difference between totals is left to the caller.
        /// </summary>
        public static double NbEnqSupprimes
        {
            get
            {
                return _nbEnqSupprimes;
            }
            set
            {
                _nbEnqSupprimes = value;
            }
        }

        #endregion

        #region Méthodes        
        /// <summary>
        /// Constructeur
        /// </summary>
        public Compteurs()
        {            
        }

        /// <summary>
        /// Initialisation des compteurs
        /// </summary>
        public static void InitCompteurs()
        {
            // Resets all 31 totals to zero by plain assignment. A field added to the class must
            // also be listed here, or it keeps its value from the previous run. For example, a run
            // that leaves NbMedNouveaux at 12.0 reads 0.0 after this call.
            _nbRssArchive = 0;
            _nbRssNouveaux = 0;
            _nbRssModifies = 0;
            _nbRssSupprimes = 0;
            _nbRssModifiesFichierRss = 0;
            _nbRssDifferents = 0;
            // _nbRSSAnnuleRemplace is cleared here with the RSS group even though it is declared
            // further down.
            _nbRSSAnnuleRemplace = 0;

            _nbAnoHospArchive = 0;
            _nbAnoHospInterface = 0;
            _nbAnoHospModifies = 0;

            // _nbAnoModifies is reset separately from the three AnoHosp totals above.
            _nbAnoModifies = 0;

            // The ten Nouveaux/Supprimes pairs are cleared in the same order as their
            // declarations, apart from _nbRSSAnnuleRemplace, which was cleared above.
            _nbMedNouveaux = 0;
            _nbMedSupprimes = 0;
            _nbDMINouveaux = 0;
            _nbDMISupprimes = 0;
            _nbPONouveaux = 0;
            _nbPOSupprimes = 0;
            _nbPIENouveaux = 0;
            _nbPIESupprimes = 0;
            _nbDiapNouveaux = 0;
            _nbDiapSupprimes = 0;
            _nbMedAtuNouveaux = 0;
            _nbMedAtuSupprimes = 0;
            _nbMedThromboNouveaux = 0;
            _nbMedThromboSupprimes = 0;
            _nbProthesePIPNouveaux = 0;
            _nbProthesePIPSupprimes = 0;
            _nbOrpNouveaux = 0;
            _nbOrpSupprimes = 0;
            _nbEnqNouveaux = 0;
            // This is the last reset. No other state exists, so after this call the class reads as
            // it did on first load.
            _nbEnqSupprimes = 0;
        }
        #endregion
    }
}
