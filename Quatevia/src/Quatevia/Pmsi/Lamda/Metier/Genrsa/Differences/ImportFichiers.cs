/*
 * Loads the input files for the difference search into database tables, one step per file kind and
 * source, in a fixed order: TRA, STA, RSA, ANO, LEG, then RSS. Each kind has an archive step and
 * an interface step. It also has a previous consolidated step, which runs only when Moteur reports
 * both a correct signature and an existing consolidated backup, so a run has either 18 steps or
 * 12. Every step sets Suivi.DateHeureDebut, announces itself with Suivi.RenseigneInit, calls one
 * Donnees.GestionBase import and then reports with Suivi.Renseigne. The first exception stops the
 * run, is shown in a message box and yields false.
 */
namespace Quatevia.Pmsi.Lamda.Metier.Genrsa.Differences
{
    /// <summary>
    /// Cette classe contient les méthodes permettant d'importer les fichiers en base
    /// </summary>
    public class ImportFichiers
    {
        /// <summary>
        /// Importer les fichiers en base
        /// </summary>
        /// <returns>True : Pas d'erreur ; False : Erreur </returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool Importer()
        {
            // One try covers the whole sequence, so an exception in any import or progress call
            // skips every later step, and the step that failed never gets its closing
            // Suivi.Renseigne call.
            try
            {
                // Each step stores a fresh start time in the shared Suivi state before announcing
                // itself, and every step below repeats this pattern.
                Suivi.DateHeureDebut = System.DateTime.Now;
                // The step number is the Etapes.Genrsa value cast to int, and the closing
                // Renseigne call below passes it again with the same resource text.
                Suivi.RenseigneInit(((int)Etapes.Genrsa.RechercheDifferenceImportFichiersTraArchive), Resource.ImportTraArchive, Constantes.IMPORT_TRA_ARCHIVE);
                // The TRA imports take no archive/interface tag, unlike the STA, RSA and LEG
                // imports further down.
                Donnees.GestionBase.ImporterFichierTra(MoteurGenrsa.FichierTraArchive, CstGenrsa.TablesGenrsa.Rss.TraArchive);
                Suivi.Renseigne(((int)Etapes.Genrsa.RechercheDifferenceImportFichiersTraArchive), Resource.ImportTraArchive, "");

                Suivi.DateHeureDebut = System.DateTime.Now;
                Suivi.RenseigneInit(((int)Etapes.Genrsa.RechercheDifferenceImportFichiersTraInterface), Resource.ImportTraInterface, Constantes.IMPORT_TRA_INTERFACE);
                Donnees.GestionBase.ImporterFichierTra(MoteurGenrsa.FichierTraInterface, CstGenrsa.TablesGenrsa.Rss.TraInterface);
                Suivi.Renseigne(((int)Etapes.Genrsa.RechercheDifferenceImportFichiersTraInterface), Resource.ImportTraInterface, "");

                // The previous consolidated steps need both Moteur flags to be true. The same test
                // is evaluated again before each of the six optional blocks, so with either flag
                // false none of the TRA, STA, RSA, ANO, LEG or RSS previous consolidated files is
                // imported in this run.
                if (Moteur.BooleenSignatureSauvConsolideeCorrecte && Moteur.BooleenSauvConsolideeExiste)
                {
                    Suivi.DateHeureDebut = System.DateTime.Now;
                    Suivi.RenseigneInit(((int)Etapes.Genrsa.RechercheDifferenceImportFichiersTraConsolideePrec), Resource.ImportTraConsolideePrec, Constantes.IMPORT_TRA_CONSOLIDEE_PREC);

                    Donnees.GestionBase.ImporterFichierTra(MoteurGenrsa.FichierTraConsolideePrec, CstGenrsa.TablesGenrsa.Rss.TraConsolideePrec);
                    Suivi.Renseigne(((int)Etapes.Genrsa.RechercheDifferenceImportFichiersTraConsolideePrec), Resource.ImportTraConsolideePrec, "");
                }

                // The STA interface step runs before the STA archive step, the reverse of the TRA
                // order above. Both finish before any RSA step, and each RSA step is handed one of
                // these STA tables.
                Suivi.DateHeureDebut = System.DateTime.Now;
                Suivi.RenseigneInit(((int)Etapes.Genrsa.RechercheDifferenceImportFichiersStaInterface), Resource.ImportStaInterface, Constantes.IMPORT_TRA_STA_INTERFACE);
                // Unlike the TRA imports, the STA import takes a third argument naming its source,
                // here the interface constant.
                Donnees.GestionBase.ImporterFichierSta(MoteurGenrsa.FichierStaInterface, CstGenrsa.TablesGenrsa.Rss.StaInterface, Constantes.STA_INTERFACE);
                Suivi.Renseigne(((int)Etapes.Genrsa.RechercheDifferenceImportFichiersStaInterface), Resource.ImportStaInterface, "");

                Suivi.DateHeureDebut = System.DateTime.Now;

                Suivi.RenseigneInit(((int)Etapes.Genrsa.RechercheDifferenceImportFichiersStaArchive), Resource.ImportStaArchive, Constantes.IMPORT_TRA_STA_ARCHIVE);
                Donnees.GestionBase.ImporterFichierSta(MoteurGenrsa.FichierStaArchive, CstGenrsa.TablesGenrsa.Rss.StaArchive, Constantes.STA_ARCHIVE);
                Suivi.Renseigne(((int)Etapes.Genrsa.RechercheDifferenceImportFichiersStaArchive), Resource.ImportStaArchive, "");

                if (Moteur.BooleenSignatureSauvConsolideeCorrecte && Moteur.BooleenSauvConsolideeExiste)
                {
                    Suivi.DateHeureDebut = System.DateTime.Now;
                    Suivi.RenseigneInit(((int)Etapes.Genrsa.RechercheDifferenceImportFichiersStaConsolideePrec), Resource.ImportStaConsolideePrec, Constantes.IMPORT_TRA_STA_CONSOLIDEE_PREC);

                    Donnees.GestionBase.ImporterFichierSta(MoteurGenrsa.FichierStaConsolideePrec, CstGenrsa.TablesGenrsa.Rss.StaConsolideePrec, Constantes.STA_CONSOLIDEE_PREC);
                    Suivi.Renseigne(((int)Etapes.Genrsa.RechercheDifferenceImportFichiersStaConsolideePrec), Resource.ImportStaConsolideePrec, "");
                }

                Suivi.DateHeureDebut = System.DateTime.Now;
                Suivi.RenseigneInit(((int)Etapes.Genrsa.RechercheDifferenceImportFichiersRsaArchive), Resource.ImportRsaArchive, Constantes.IMPORT_RSA_ARCHIVE);
                // The RSA archive import receives its own target table, the STA archive table
                // imported above and the ARCHIVE tag. Its file comes from FicGenrsa.RsaFiles
                // rather than MoteurGenrsa. Moving this step before the STA steps would hand it a
                // table not yet imported in this run.
                Donnees.GestionBase.ImporterFichierRsaComp(FicGenrsa.RsaFiles.FicRsaArchiveComp, CstGenrsa.TablesGenrsa.Rss.RsaArchiveComp, CstGenrsa.TablesGenrsa.Rss.StaArchive, Constantes.ARCHIVE);
                Suivi.Renseigne(((int)Etapes.Genrsa.RechercheDifferenceImportFichiersRsaArchive), Resource.ImportRsaArchive, "");

                Suivi.DateHeureDebut = System.DateTime.Now;
                Suivi.RenseigneInit(((int)Etapes.Genrsa.RechercheDifferenceImportFichiersRsaInterface), Resource.ImportRsaInterface, Constantes.IMPORT_RSA_INTERFACE);

                // The interface RSA step follows the same pattern: the STA interface table and the
                // INTERFACE tag go with the interface RSA file.
                Donnees.GestionBase.ImporterFichierRsaComp(FicGenrsa.RsaFiles.FicRsaInterfaceComp, CstGenrsa.TablesGenrsa.Rss.RsaInterfaceComp, CstGenrsa.TablesGenrsa.Rss.StaInterface, Constantes.INTERFACE);
                Suivi.Renseigne(((int)Etapes.Genrsa.RechercheDifferenceImportFichiersRsaInterface), Resource.ImportRsaInterface, "");

                if (Moteur.BooleenSignatureSauvConsolideeCorrecte && Moteur.BooleenSauvConsolideeExiste)
                {
                    Suivi.DateHeureDebut = System.DateTime.Now;
                    Suivi.RenseigneInit(((int)Etapes.Genrsa.RechercheDifferenceImportFichiersRsaConsolideePrec), Resource.ImportRsaConsolideePrec, Constantes.IMPORT_RSA_CONSOLIDEE_PREC);

                    // This block and the STA previous consolidated block test the same two flags,
                    // so with unchanged flags the STA table passed here was imported earlier in
                    // the same run.
                    Donnees.GestionBase.ImporterFichierRsaComp(FicGenrsa.RsaFiles.FicRsaConsolideePrecComp, CstGenrsa.TablesGenrsa.Rss.RsaConsolideePrecComp, CstGenrsa.TablesGenrsa.Rss.StaConsolideePrec, Constantes.CONSOLIDEE_PREC);
                    Suivi.Renseigne(((int)Etapes.Genrsa.RechercheDifferenceImportFichiersRsaConsolideePrec), Resource.ImportRsaConsolideePrec, "");
                }

                Suivi.DateHeureDebut = System.DateTime.Now;
                Suivi.RenseigneInit(((int)Etapes.Genrsa.RechercheDifferenceImportFichiersAnoArchive), Resource.ImportAnoArchive, Constantes.IMPORT_ANO_ARCHIVE);

                // Each ANO import reads the TRA table of the same source, as each RSA import reads
                // its STA table.
                Donnees.GestionBase.ImporterFichierAnoComp(FicGenrsa.AnonymisationFiles.ArchiveComp, CstGenrsa.TablesGenrsa.Ano.ArchiveComp, CstGenrsa.TablesGenrsa.Rss.TraArchive);
                Suivi.Renseigne(((int)Etapes.Genrsa.RechercheDifferenceImportFichiersAnoArchive), Resource.ImportAnoArchive, "");

                Suivi.DateHeureDebut = System.DateTime.Now;
                Suivi.RenseigneInit(((int)Etapes.Genrsa.RechercheDifferenceImportFichiersAnoInterface), Resource.ImportAnoInterface, Constantes.IMPORT_ANO_INTERFACE);

                // The interface ANO step is paired with the TRA interface table imported at the
                // start of the method, and its file comes from FicGenrsa.AnonymisationFiles.
                Donnees.GestionBase.ImporterFichierAnoComp(FicGenrsa.AnonymisationFiles.InterfaceComp, CstGenrsa.TablesGenrsa.Ano.InterfaceComp, CstGenrsa.TablesGenrsa.Rss.TraInterface);
                Suivi.Renseigne(((int)Etapes.Genrsa.RechercheDifferenceImportFichiersAnoInterface), Resource.ImportAnoInterface, "");

                if (Moteur.BooleenSignatureSauvConsolideeCorrecte && Moteur.BooleenSauvConsolideeExiste)
                {
                    Suivi.DateHeureDebut = System.DateTime.Now;
                    Suivi.RenseigneInit(((int)Etapes.Genrsa.RechercheDifferenceImportFichiersAnoConsolideePrec), Resource.ImportAnoConsolideePrec, Constantes.IMPORT_ANO_CONSOLIDEE_PREC);

                    Donnees.GestionBase.ImporterFichierAnoComp(FicGenrsa.AnonymisationFiles.ConsolideePrecComp, CstGenrsa.TablesGenrsa.Ano.ConsolideePrecComp, CstGenrsa.TablesGenrsa.Rss.TraConsolideePrec);
                    Suivi.Renseigne(((int)Etapes.Genrsa.RechercheDifferenceImportFichiersAnoConsolideePrec), Resource.ImportAnoConsolideePrec, "");
                }

                Suivi.DateHeureDebut = System.DateTime.Now;
                Suivi.RenseigneInit(((int)Etapes.Genrsa.RechercheDifferenceImportFichiersLegArchive), Resource.ImportLegArchive, Constantes.IMPORT_LEG_ARCHIVE);

                // LEG imports take a source tag like the STA and RSA imports, but they reuse the
                // ARCHIVE, INTERFACE and CONSOLIDEE_PREC constants of the RSA steps rather than
                // the STA-specific ones.
                Donnees.GestionBase.ImporterFichierLeg(MoteurGenrsa.FichierLegArchive, CstGenrsa.TablesGenrsa.Rss.LegArchive, Constantes.ARCHIVE);
                Suivi.Renseigne(((int)Etapes.Genrsa.RechercheDifferenceImportFichiersLegArchive), Resource.ImportLegArchive, "");

                Suivi.DateHeureDebut = System.DateTime.Now;
                Suivi.RenseigneInit(((int)Etapes.Genrsa.RechercheDifferenceImportFichiersLegInterface), Resource.ImportLegInterface, Constantes.IMPORT_LEG_INTERFACE);

                Donnees.GestionBase.ImporterFichierLeg(MoteurGenrsa.FichierLegInterface, CstGenrsa.TablesGenrsa.Rss.LegInterface, Constantes.INTERFACE);
                Suivi.Renseigne(((int)Etapes.Genrsa.RechercheDifferenceImportFichiersLegInterface), Resource.ImportLegInterface, "");

                if (Moteur.BooleenSignatureSauvConsolideeCorrecte && Moteur.BooleenSauvConsolideeExiste)
                {
                    Suivi.DateHeureDebut = System.DateTime.Now;
                    Suivi.RenseigneInit(((int)Etapes.Genrsa.RechercheDifferenceImportFichiersLegConsolideePrec), Resource.ImportLegConsolideePrec, Constantes.IMPORT_LEG_CONSOLIDEE_PREC);

                    Donnees.GestionBase.ImporterFichierLeg(MoteurGenrsa.FichierLegConsolideePrec, CstGenrsa.TablesGenrsa.Rss.LegConsolideePrec, Constantes.CONSOLIDEE_PREC);
                    Suivi.Renseigne(((int)Etapes.Genrsa.RechercheDifferenceImportFichiersLegConsolideePrec), Resource.ImportLegConsolideePrec, "");
                }

                // The RSS steps come last and, like the TRA steps, pass only a file and a table.
                Suivi.DateHeureDebut = System.DateTime.Now;
                Suivi.RenseigneInit(((int)Etapes.Genrsa.RechercheDifferenceImportFichiersRssArchive), Resource.ImportRssArchive, Constantes.IMPORT_RSS_ARCHIVE);

                // The archive RSS step reads MoteurGenrsa.FichierRSSFiltreArchive, while the
                // interface step below reads MoteurGenrsa.FichierRSS.
                Donnees.GestionBase.ImporterFichierRss(MoteurGenrsa.FichierRSSFiltreArchive, CstGenrsa.TablesGenrsa.Rss.RssArchive);
                Suivi.Renseigne(((int)Etapes.Genrsa.RechercheDifferenceImportFichiersRssArchive), Resource.ImportRssArchive, "");

                Suivi.DateHeureDebut = System.DateTime.Now;
                Suivi.RenseigneInit(((int)Etapes.Genrsa.RechercheDifferenceImportFichiersRssInterface), Resource.ImportRssInterface, Constantes.IMPORT_RSS_INTERFACE);

                Donnees.GestionBase.ImporterFichierRss(MoteurGenrsa.FichierRSS, CstGenrsa.TablesGenrsa.Rss.RssInterface);
                Suivi.Renseigne(((int)Etapes.Genrsa.RechercheDifferenceImportFichiersRssInterface), Resource.ImportRssInterface, "");

                if (Moteur.BooleenSignatureSauvConsolideeCorrecte && Moteur.BooleenSauvConsolideeExiste)
                {
                    Suivi.DateHeureDebut = System.DateTime.Now;
                    Suivi.RenseigneInit(((int)Etapes.Genrsa.RechercheDifferenceImportFichiersRssConsolideePrec), Resource.ImportRssConsolideePrec, Constantes.IMPORT_RSS_CONSOLIDEE_PREC);

                    Donnees.GestionBase.ImporterFichierRss(MoteurGenrsa.FichierRSSConsolideePrec, CstGenrsa.TablesGenrsa.Rss.RssConsolideePrec);
                    Suivi.Renseigne(((int)Etapes.Genrsa.RechercheDifferenceImportFichiersRssConsolideePrec), Resource.ImportRssConsolideePrec, "");
                }
            }
            catch (System.Exception ex)
            {
                // The error text is built from the ERROR_APPLICATION format, with a newline as
                // argument 0 and the exception message as argument 1. Only the message is kept,
                // not the stack trace or any inner exception.
                string strMessage = string.Format(Constantes.ERROR_APPLICATION, System.Environment.NewLine, ex.Message);
                // The message box blocks until the user clicks OK, so the false result reaches the
                // caller only after it is dismissed. Its caption is the ERREUR_INTEGRATION_TRA
                // constant whichever step failed.
                System.Windows.Forms.MessageBox.Show(strMessage, Constantes.ERREUR_INTEGRATION_TRA, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                // False tells the caller that the sequence stopped part way. Tables imported by
                // earlier steps are left as they are, because nothing in this method undoes them.
                return false;
            }

            // True is returned only when every step that ran finished without throwing, including
            // runs where the previous consolidated steps were skipped.
            return true;
        }
    }
}
