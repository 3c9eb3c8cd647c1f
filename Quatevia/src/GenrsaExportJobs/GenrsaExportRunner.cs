/*
 * Produces the Genrsa export files in two passes, working from a SQLite base and a set of
 * fixed-width text files. RunAllExports calls ExportAfterFiles, then ExportBeforeFiles, then
 * ExportModificationFile, and stops at the first step that returns false. Most steps open their
 * own connection and run query text taken from LocalizedStrings. They then either write the result
 * rows straight to an output file, or walk a source file line by line, splice in a ten-character
 * number from the query and prefix Moteur.ChaineNoFiness. Shared state lives in MoteurGenrsa: file
 * paths, the Booleen…ComparaisonExiste flags that switch optional file types on, and
 * CompteurReindexationRsa. ExportRsaAfter increments that counter, and each Before step except
 * ExportUmBefore adds it to the numbers from its second query, so the After pass must run first.
 * Each step stamps Suivi.DateHeureDebut, reports itself through Suivi.Renseigne on success, and on
 * failure shows a MessageBox and returns false.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Quatevia.Pmsi.Lamda.Donnees;
using Quatevia.Pmsi.Lamda.Metier;
using Quatevia.Pmsi.Lamda.Metier.Genrsa;
using Localization;
using ProcessingEngine;

namespace GenrsaExportJobs
{
    /// <summary>
    /// Has only static methods and no fields of its own, so all state flows through MoteurGenrsa,
    /// Moteur, Suivi and the SQLite file named by paramSQLite.BaseSQLite; nothing needs to be
    /// constructed before RunAllExports is called.
    /// </summary>
    class GenrsaExportRunner
    {
        /// <summary>
        /// Entry point: runs the After pass, then the Before pass, then the modification file, and
        /// returns false as soon as one of them fails, so no later file is written. The After pass
        /// has to come first because ExportRsaAfter fills MoteurGenrsa.CompteurReindexationRsa,
        /// which the Before steps add to their renumbered values. NoInlining keeps the JIT from
        /// merging this method into its caller, so it keeps its own stack frame.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool RunAllExports()
        {
            if (ExportAfterFiles() == false) return false;
            if (ExportBeforeFiles() == false) return false;
            // The modification file runs last and does its own Suivi reporting inside
            // ExportModificationFile, instead of having the caller report it as the two passes do
            // for each file.
            if (ExportModificationFile() == false) return false;
            return true;
        }

        /// <summary>
        /// Demande de génération des différents fichiers d'import --> apres
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool ExportAfterFiles()
        {
            // Every block in this method follows one pattern: stamp Suivi.DateHeureDebut, run one
            // export, and only if it returns true call Suivi.Renseigne with the matching
            // ProcessTaskCode, resource text and localized label. A false result leaves the method
            // before the report, so Suivi only ever records steps that finished.
            Suivi.DateHeureDebut = DateTime.Now;
            // RSA goes first in the pass. It is the only After step that increments
            // MoteurGenrsa.CompteurReindexationRsa (once per rewritten line), and every Before
            // step that renumbers reads that total.
            if (ExportRsaAfter() == false) return false; // Réindexation du RSA
            // The enum member is cast to Int32 and then passed through Convert.ToInt32, which
            // returns the same number; Renseigne receives the integer code, the resource text and
            // a localized label.
            Suivi.Renseigne(Convert.ToInt32((Int32)EngineStepCodes.ProcessTaskCode.GenerationFichiersExportRSAAfter), Resource.GenerationFichiersExportRSAAfter, LocalizedStrings.GetString(13466));

            Suivi.DateHeureDebut = DateTime.Now;
            // ANO is rebuilt the same way as RSA but from a different field position, and it
            // leaves the shared counter untouched.
            if (ExportAnoAfter() == false) return false; // Réindexation du fichier ANO
            Suivi.Renseigne(Convert.ToInt32((Int32)EngineStepCodes.ProcessTaskCode.GenerationFichiersExportANOAfter), Resource.GenerationFichiersExportANOAfter, LocalizedStrings.GetString(13482));

            Suivi.DateHeureDebut = DateTime.Now;
            // UM is rewritten in place from the file already at FichierUMAfter; no query is
            // involved, so it cannot fail on database errors, only on file errors.
            if (ExportUmAfter() == false) return false;
            Suivi.Renseigne(Convert.ToInt32((Int32)EngineStepCodes.ProcessTaskCode.GenerationFichiersExportUMAfter), Resource.GenerationFichiersExportUMAfter, LocalizedStrings.GetString(13498));

            Suivi.DateHeureDebut = DateTime.Now;
            // STA and LEG are built from query results alone. No source text file is read, so
            // their line count equals the row count of their query.
            if (ExportStaAfter() == false) return false;
            Suivi.Renseigne(Convert.ToInt32((Int32)EngineStepCodes.ProcessTaskCode.GenerationFichiersExportSTAAfter), Resource.GenerationFichiersExportSTAAfter, LocalizedStrings.GetString(13514));

            Suivi.DateHeureDebut = DateTime.Now;
            if (ExportLegAfter() == false) return false;
            Suivi.Renseigne(Convert.ToInt32((Int32)EngineStepCodes.ProcessTaskCode.GenerationFichiersExportLEGAfter), Resource.GenerationFichiersExportLEGAfter, LocalizedStrings.GetString(13530));

            Suivi.DateHeureDebut = DateTime.Now;
            // The RSA index file comes from its own query. It does not read the RSA text file
            // written a few lines above, so its content does not depend on what ExportRsaAfter
            // matched.
            if (ExportRsaIndexAfter() == false) return false; // Mise à jour de l'index du fichier RSA
            Suivi.Renseigne(Convert.ToInt32((Int32)EngineStepCodes.ProcessTaskCode.GenerationFichiersExportRSAIndexAfter), Resource.GenerationFichiersExportRSAIndexAfter, LocalizedStrings.GetString(13546));

            // From here on every file type is optional. Its export runs only when the matching
            // MoteurGenrsa.BooleenTable…ComparaisonExiste flag is true; when the flag is false the
            // block is skipped and Suivi gets no entry for that file.
            if (MoteurGenrsa.BooleenTableMedComparaisonExiste == true)
            {
                Suivi.DateHeureDebut = DateTime.Now;
                // ExportMedAfter returns true when its source file is missing, so this step is
                // still reported to Suivi even when no MED file was written.
                if (ExportMedAfter() == false) return false; // Réindexation du fichier MED
                Suivi.Renseigne(Convert.ToInt32((Int32)EngineStepCodes.ProcessTaskCode.GenerationFichiersExportMEDAfter), Resource.GenerationFichiersExportMEDAfter, LocalizedStrings.GetString(13562));
            }

            if (MoteurGenrsa.BooleenTableDMIComparaisonExiste == true)
            {
                Suivi.DateHeureDebut = DateTime.Now;
                // Same contract for DMI: a missing anonymised DMI file counts as success, and the
                // Suivi entry is written regardless.
                if (ExportDmiAfter() == false) return false; // Réindexation du fichier DMI
                Suivi.Renseigne(Convert.ToInt32((Int32)EngineStepCodes.ProcessTaskCode.GenerationFichiersExportDMIAfter), Resource.GenerationFichiersExportDMIAfter, LocalizedStrings.GetString(13578));
            }

            if (MoteurGenrsa.BooleenTablePOComparaisonExiste == true)
            {
                Suivi.DateHeureDebut = DateTime.Now;
                // PO follows the same rules; only the flag, the paths and the step code differ
                // from the blocks around it.
                if (ExportPoAfter() == false) return false; // Réindexation du fichier PO
                Suivi.Renseigne(Convert.ToInt32((Int32)EngineStepCodes.ProcessTaskCode.GenerationFichiersExportPOAfter), Resource.GenerationFichiersExportPOAfter, LocalizedStrings.GetString(13594));
            }

            if (MoteurGenrsa.BooleenTablePIEComparaisonExiste == true)
            {
                Suivi.DateHeureDebut = DateTime.Now;
                // PIE export; like the other optional files it returns true and gets reported when
                // its source file does not exist.
                if (ExportPieAfter() == false) return false; // Réindexation du fichier PIE
                Suivi.Renseigne(Convert.ToInt32((Int32)EngineStepCodes.ProcessTaskCode.GenerationFichiersExportPIEAfter), Resource.GenerationFichiersExportPIEAfter, LocalizedStrings.GetString(13610));
            }

            if (MoteurGenrsa.BooleenTableDiapComparaisonExiste == true)
            {
                Suivi.DateHeureDebut = DateTime.Now;
                // DIAP export, same shape: flag test, timestamp, call, report only on success.
                if (ExportDiapAfter() == false) return false; // Réindexation du fichier DIAP
                Suivi.Renseigne(Convert.ToInt32((Int32)EngineStepCodes.ProcessTaskCode.GenerationFichiersExportDIAPAfter), Resource.GenerationFichiersExportDIAPAfter, LocalizedStrings.GetString(13626));
            }

            if (MoteurGenrsa.BooleenTableMedAtuComparaisonExiste == true)
            {
                Suivi.DateHeureDebut = DateTime.Now;
                // MEDATU export; it rewrites the number at the same character positions (17 to 26)
                // as MED, DMI and the other optional files.
                if (ExportMedAtuAfter() == false) return false; // Réindexation du fichier MEDATU
                Suivi.Renseigne(Convert.ToInt32((Int32)EngineStepCodes.ProcessTaskCode.GenerationFichiersExportMEDAtuAfter), Resource.GenerationFichiersExportMEDAtuAfter, LocalizedStrings.GetString(13642));
            }

            if (MoteurGenrsa.BooleenTableMedThromboComparaisonExiste == true)
            {
                Suivi.DateHeureDebut = DateTime.Now;
                // MEDTHROMBO export; no dependency on the steps before it beyond sharing the same
                // SQLite base.
                if (ExportMedThromboAfter() == false) return false; // Réindexation du fichier MEDTHROMBO
                Suivi.Renseigne(Convert.ToInt32((Int32)EngineStepCodes.ProcessTaskCode.GenerationFichiersExportMEDThromboAfter), Resource.GenerationFichiersExportMEDThromboAfter, LocalizedStrings.GetString(13658));
            }

            if (MoteurGenrsa.BooleenTableProthesePIPComparaisonExiste == true)
            {
                Suivi.DateHeureDebut = DateTime.Now;
                // ProthesePIP export; a failure here stops the pass, and ORP and ENQ below are
                // then not attempted.
                if (ExportProthesePipAfter() == false) return false; // Réindexation du fichier ProthesePIP
                Suivi.Renseigne(Convert.ToInt32((Int32)EngineStepCodes.ProcessTaskCode.GenerationFichiersExportProthesePIPAfter), Resource.GenerationFichiersExportProthesePIPAfter, LocalizedStrings.GetString(13674));
            }

            if (MoteurGenrsa.BooleenTableOrpComparaisonExiste == true)
            {
                Suivi.DateHeureDebut = DateTime.Now;
                // ORP export, same pattern as the blocks above.
                if (ExportOrpAfter() == false) return false; // Réindexation du fichier ORP
                Suivi.Renseigne(Convert.ToInt32((Int32)EngineStepCodes.ProcessTaskCode.GenerationFichiersExportORPAfter), Resource.GenerationFichiersExportORPAfter, LocalizedStrings.GetString(13690));
            }

            if (MoteurGenrsa.BooleenTableEnqComparaisonExiste == true)
            {
                Suivi.DateHeureDebut = DateTime.Now;
                // ENQ is the last optional file of the After pass.
                if (ExportEnqAfter() == false) return false; // Réindexation du fichier ENQ
                Suivi.Renseigne(Convert.ToInt32((Int32)EngineStepCodes.ProcessTaskCode.GenerationFichiersExportEnqAfter), Resource.GenerationFichiersExportEnqAfter, LocalizedStrings.GetString(13706));
            }

            // Reached only when every mandatory step and every enabled optional step returned
            // true.
            return true;
        }

        /// <summary>
        /// Demande de génération des différents fichiers d'import --> avant
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool ExportBeforeFiles()
        {
            // Mirror of ExportAfterFiles working from the archive files, with the same order and
            // the same flags. It assumes CompteurReindexationRsa already holds the total from
            // ExportRsaAfter, which RunAllExports guarantees by calling the After pass first.
            Suivi.DateHeureDebut = DateTime.Now;
            // ExportRsaBefore writes one file in two parts: numbers from a first query as read,
            // then numbers from a second query shifted by CompteurReindexationRsa.
            if (ExportRsaBefore() == false) return false;
            Suivi.Renseigne(Convert.ToInt32((Int32)EngineStepCodes.ProcessTaskCode.GenerationFichiersExportRSABefore), Resource.GenerationFichiersExportRSABefore, LocalizedStrings.GetString(13722));

            Suivi.DateHeureDebut = DateTime.Now;
            // ANO before processing, also two parts, and its second part adds the RSA counter, not
            // a count of ANO lines.
            if (ExportAnoBefore() == false) return false;
            Suivi.Renseigne(Convert.ToInt32((Int32)EngineStepCodes.ProcessTaskCode.GenerationFichiersExportANOBefore), Resource.GenerationFichiersExportANOBefore, LocalizedStrings.GetString(13738));

            Suivi.DateHeureDebut = DateTime.Now;
            // ExportUmBefore first copies the UM archive to FichierUMBefore; it is the only Before
            // step that does not use the counter.
            if (ExportUmBefore() == false) return false;
            Suivi.Renseigne(Convert.ToInt32((Int32)EngineStepCodes.ProcessTaskCode.GenerationFichiersExportUMBefore), Resource.GenerationFichiersExportUMBefore, LocalizedStrings.GetString(13754));

            Suivi.DateHeureDebut = DateTime.Now;
            // STA before processing writes two result sets into one file, the second shifted by
            // the counter.
            if (ExportStaBefore() == false) return false;
            Suivi.Renseigne(Convert.ToInt32((Int32)EngineStepCodes.ProcessTaskCode.GenerationFichiersExportSTABefore), Resource.GenerationFichiersExportSTABefore, LocalizedStrings.GetString(13770));

            Suivi.DateHeureDebut = DateTime.Now;
            // LEG before processing, built from two queries like STA.
            if (ExportLegBefore() == false) return false;
            Suivi.Renseigne(Convert.ToInt32((Int32)EngineStepCodes.ProcessTaskCode.GenerationFichiersExportLEGBefore), Resource.GenerationFichiersExportLEGBefore, LocalizedStrings.GetString(13786));

            Suivi.DateHeureDebut = DateTime.Now;
            // The RSA index before processing also has a second, shifted part; see
            // ExportRsaIndexBefore.
            if (ExportRsaIndexBefore() == false) return false;
            Suivi.Renseigne(Convert.ToInt32((Int32)EngineStepCodes.ProcessTaskCode.GenerationFichiersExportRSAIndexBefore), Resource.GenerationFichiersExportRSAIndexBefore, LocalizedStrings.GetString(13802));

            // Optional files again depend on the same flags as in the After pass, so a file type
            // enabled for one pass is enabled for both.
            if (MoteurGenrsa.BooleenTableMedComparaisonExiste == true)
            {
                Suivi.DateHeureDebut = DateTime.Now;
                // ExportMedBefore returns true without writing when the MED archive is missing, so
                // the step is still reported.
                if (ExportMedBefore() == false) return false;
                Suivi.Renseigne(Convert.ToInt32((Int32)EngineStepCodes.ProcessTaskCode.GenerationFichiersExportMEDBefore), Resource.GenerationFichiersExportMEDBefore, LocalizedStrings.GetString(13818));
            }

            if (MoteurGenrsa.BooleenTableDMIComparaisonExiste == true)
            {
                Suivi.DateHeureDebut = DateTime.Now;
                // DMI before processing; same early success when the archive file is absent.
                if (ExportDmiBefore() == false) return false;
                Suivi.Renseigne(Convert.ToInt32((Int32)EngineStepCodes.ProcessTaskCode.GenerationFichiersExportDMIBefore), Resource.GenerationFichiersExportDMIBefore, LocalizedStrings.GetString(13834));
            }

            if (MoteurGenrsa.BooleenTablePOComparaisonExiste == true)
            {
                Suivi.DateHeureDebut = DateTime.Now;
                // PO before processing, two-phase rewrite of the PO archive.
                if (ExportPoBefore() == false) return false;
                Suivi.Renseigne(Convert.ToInt32((Int32)EngineStepCodes.ProcessTaskCode.GenerationFichiersExportPOBefore), Resource.GenerationFichiersExportPOBefore, LocalizedStrings.GetString(13850));
            }

            if (MoteurGenrsa.BooleenTablePIEComparaisonExiste == true)
            {
                Suivi.DateHeureDebut = DateTime.Now;
                // PIE before processing, same two-phase rewrite.
                if (ExportPieBefore() == false) return false;
                Suivi.Renseigne(Convert.ToInt32((Int32)EngineStepCodes.ProcessTaskCode.GenerationFichiersExportPIEBefore), Resource.GenerationFichiersExportPIEBefore, LocalizedStrings.GetString(13866));
            }

            if (MoteurGenrsa.BooleenTableDiapComparaisonExiste == true)
            {
                Suivi.DateHeureDebut = DateTime.Now;
                // DIAP before processing.
                if (ExportDiapBefore() == false) return false;
                Suivi.Renseigne(Convert.ToInt32((Int32)EngineStepCodes.ProcessTaskCode.GenerationFichiersExportDIAPBefore), Resource.GenerationFichiersExportDIAPBefore, LocalizedStrings.GetString(13882));
            }

            if (MoteurGenrsa.BooleenTableMedAtuComparaisonExiste == true)
            {
                Suivi.DateHeureDebut = DateTime.Now;
                // MEDATU before processing.
                if (ExportMedAtuBefore() == false) return false;
                Suivi.Renseigne(Convert.ToInt32((Int32)EngineStepCodes.ProcessTaskCode.GenerationFichiersExportMEDAtuBefore), Resource.GenerationFichiersExportMEDAtuBefore, LocalizedStrings.GetString(13898));
            }

            if (MoteurGenrsa.BooleenTableMedThromboComparaisonExiste == true)
            {
                Suivi.DateHeureDebut = DateTime.Now;
                // MEDTHROMBO before processing.
                if (ExportMedThromboBefore() == false) return false;
                Suivi.Renseigne(Convert.ToInt32((Int32)EngineStepCodes.ProcessTaskCode.GenerationFichiersExportMEDThromboBefore), Resource.GenerationFichiersExportMEDThromboBefore, LocalizedStrings.GetString(13914));
            }

            if (MoteurGenrsa.BooleenTableProthesePIPComparaisonExiste == true)
            {
                Suivi.DateHeureDebut = DateTime.Now;
                // ProthesePIP before processing.
                if (ExportProthesePipBefore() == false) return false;
                Suivi.Renseigne(Convert.ToInt32((Int32)EngineStepCodes.ProcessTaskCode.GenerationFichiersExportProthesePIPBefore), Resource.GenerationFichiersExportProthesePIPBefore, LocalizedStrings.GetString(13930));
            }

            if (MoteurGenrsa.BooleenTableOrpComparaisonExiste == true)
            {
                Suivi.DateHeureDebut = DateTime.Now;
                // ORP before processing.
                if (ExportOrpBefore() == false) return false;
                Suivi.Renseigne(Convert.ToInt32((Int32)EngineStepCodes.ProcessTaskCode.GenerationFichiersExportORPBefore), Resource.GenerationFichiersExportORPBefore, LocalizedStrings.GetString(13946));
            }

            if (MoteurGenrsa.BooleenTableEnqComparaisonExiste == true)
            {
                Suivi.DateHeureDebut = DateTime.Now;
                // ENQ before processing, last step of this pass.
                if (ExportEnqBefore() == false) return false;
                Suivi.Renseigne(Convert.ToInt32((Int32)EngineStepCodes.ProcessTaskCode.GenerationFichiersExportEnqBefore), Resource.GenerationFichiersExportEnqBefore, LocalizedStrings.GetString(13962));
            }

            // True only when all mandatory and all enabled optional Before steps succeeded.
            return true;
        }

        /// <summary>
        /// Génération du fichier d'import RSA après traitement
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool ExportRsaAfter()
        {
            // Connection, command, reader and both streams are declared outside the try and start
            // as null, so the finally block can close exactly those that were opened before any
            // failure.
            SQLiteConnection sqlCx = null;
            SQLiteCommand sqlCmd = null;
            SQLiteDataReader readerSQLite = null;
            StreamWriter fichierDestination = null;
            StreamReader fichierInitial = null;
            String ligne = null;
            String chaineSQL = string.Empty;

            try
            {
                // The query text is read from the string table by id. Its result columns are used
                // below as [0], the number to look for in the source line, and [1], the
                // replacement number.
                string attachQuery = LocalizedStrings.GetString(14118);

                // The connection string is built from a localized prefix, the database path in
                // paramSQLite.BaseSQLite and a localized suffix; every method in this class builds
                // its connection this way.
                sqlCx = new SQLiteConnection(LocalizedStrings.GetString(13978)
                + Quatevia.Pmsi.Lamda.Donnees.paramSQLite.BaseSQLite + LocalizedStrings.GetString(14006));
                sqlCx.Open();
                sqlCmd = sqlCx.CreateCommand();
                sqlCmd.CommandText = attachQuery;
                // The data reader is forward-only, so each row is consumed exactly once by the
                // outer loop below.
                readerSQLite = sqlCmd.ExecuteReader();

                // Passing false for append truncates FichierRSAAfter, so each run replaces the
                // previous file. Reader and writer both use Encoding.Default, so lines are written
                // back in the same encoding they were read with.
                fichierDestination = new StreamWriter(MoteurGenrsa.FichierRSAAfter, false, Encoding.Default);
                fichierInitial = new StreamReader(MoteurGenrsa.FichierRSAInterfaceAnonymise, Encoding.Default);

                // The matching is a merge of two ordered sequences. For each query row, the inner
                // loop advances through the source file until it finds the line whose field equals
                // column 0, writes that line and breaks. The file is never rewound, so rows and
                // lines must come in the same order. Lines passed over are not written, and once
                // the file is exhausted the remaining rows match nothing.
                while (readerSQLite.Read())
                {
                    while ((ligne = fichierInitial.ReadLine()) != null)
                    {
                        // Substring(12, 10) takes characters 12 to 21, the number to replace. A
                        // line shorter than 22 characters makes Substring throw, and the catch
                        // then turns the step into false. The comparison is an exact string match,
                        // so the field and column 0 must have the same zero padding.
                        if (ligne.Substring(12, 10) == readerSQLite[0].ToString())
                        {
                            // Splice: ChaineNoFiness, the first 12 characters, column 1
                            // left-padded with zeros to 10, then everything from character 22 on.
                            // Example: line 'AAAAAAAAAAAA0000000042XYZ' with row ('0000000042',
                            // '7') becomes ChaineNoFiness + 'AAAAAAAAAAAA0000000007XYZ'. PadLeft
                            // never truncates, so a value longer than 10 digits would lengthen the
                            // line.
                            chaineSQL = Moteur.ChaineNoFiness + ligne.Substring(0, 12) + readerSQLite[1].ToString().PadLeft(10, '0') + ligne.Substring(22);
                            fichierDestination.WriteLine(chaineSQL);
                            // Convert.ToInt32 throws on a non-numeric replacement value, which
                            // sends the method to the catch and returns false.
                            int reindexationRSA = Convert.ToInt32(readerSQLite[1].ToString());
                            // Shared static counter, incremented once per rewritten RSA line. The
                            // Before steps add it to the numbers of their second query: after 120
                            // matches here, a row whose number is 5 is written there as 125.
                            MoteurGenrsa.CompteurReindexationRsa += 1;
                            break;
                        }
                    }
                }
                // A return inside try still runs the finally block, which flushes and closes the
                // output file before the caller sees true.
                return true;    // Réindexation OK
            }
            catch (Exception eSQLite)
            {
                // The error text is two localized parts plus the exception message after a blank
                // line. MessageBox.Show blocks until the user closes it, so the whole run pauses
                // here before false is returned.
                string messageErreur = LocalizedStrings.GetString(14258);
                messageErreur += LocalizedStrings.GetString(14394);
                messageErreur += Environment.NewLine + Environment.NewLine + eSQLite.Message;
                MessageBox.Show(messageErreur, LocalizedStrings.GetString(14452), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;   // Problème de réindexation
            }
            finally
            {
                // The reader is closed before the command and the connection. Closing the writer
                // flushes any buffered lines to disk, so an output file left by a failed step
                // holds every line written before the failure.
                if (readerSQLite != null) readerSQLite.Close();
                if (fichierDestination != null) fichierDestination.Close();
                if (fichierInitial != null) fichierInitial.Close();
                if (sqlCmd != null) sqlCmd.Dispose();
                if (sqlCx != null) sqlCx.Close();
            }
        }

        /// <summary>
        /// Génération du fichier d'import ANO après traitement
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool ExportAnoAfter()
        {
            // Same resources as ExportRsaAfter, held outside the try for the same reason.
            SQLiteConnection sqlCx = null;
            SQLiteCommand sqlCmd = null;
            SQLiteDataReader readerSQLite = null;
            StreamWriter fichierDestination = null;
            StreamReader fichierInitial = null;
            String ligne = null;
            String chaineSQL = string.Empty;

            try
            {
                // Single reading query; unlike the optional files, no preparatory statement runs
                // before it.
                string attachQuery = LocalizedStrings.GetString(14696);

                sqlCx = new SQLiteConnection(LocalizedStrings.GetString(14556)
                + Quatevia.Pmsi.Lamda.Donnees.paramSQLite.BaseSQLite + LocalizedStrings.GetString(14584));
                sqlCx.Open();
                sqlCmd = sqlCx.CreateCommand();
                sqlCmd.CommandText = attachQuery;
                readerSQLite = sqlCmd.ExecuteReader();

                // The destination is truncated on each run; the source is the anonymised ANO
                // interface file.
                fichierDestination = new StreamWriter(MoteurGenrsa.FichierANOAfter, false, Encoding.Default);
                fichierInitial = new StreamReader(MoteurGenrsa.FichierAnoInterfaceAnonymise, Encoding.Default);

                // Same forward-only pairing of query rows with source lines as in ExportRsaAfter;
                // the rows must come in file order.
                while (readerSQLite.Read())
                {
                    while ((ligne = fichierInitial.ReadLine()) != null)
                    {
                        // ANO lines hold the number at characters 52 to 61, so every line must be
                        // at least 62 characters long or Substring throws and the step fails.
                        if (ligne.Substring(52, 10) == readerSQLite[0].ToString())
                        {
                            // Splice: ChaineNoFiness + characters 0 to 51 + column 1 zero-padded
                            // to 10 + characters from 62 on. Example: column 1 = '314' is written
                            // as '0000000314'. The shared RSA counter is not changed here.
                            chaineSQL = Moteur.ChaineNoFiness + ligne.Substring(0, 52) + readerSQLite[1].ToString().PadLeft(10, '0') + ligne.Substring(62);
                            fichierDestination.WriteLine(chaineSQL);
                            break;
                        }
                    }
                }
                return true;    // Réindexation OK
            }
            catch (Exception eSQLite)
            {
                // Same error handling as the other steps: show the message, then return false so
                // the pass stops.
                string messageErreur = LocalizedStrings.GetString(14836);
                messageErreur += LocalizedStrings.GetString(14972);
                messageErreur += Environment.NewLine + Environment.NewLine + eSQLite.Message;
                MessageBox.Show(messageErreur, LocalizedStrings.GetString(15030), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;   // Problème de réindexation
            }
            finally
            {
                // Cleanup order matches the other methods: reader, writer, source reader, command,
                // connection.
                if (readerSQLite != null) readerSQLite.Close();
                if (fichierDestination != null) fichierDestination.Close();
                if (fichierInitial != null) fichierInitial.Close();
                if (sqlCmd != null) sqlCmd.Dispose();
                if (sqlCx != null) sqlCx.Close();
            }
        }

        /// <summary>
        /// Génération du fichier d'import UM après traitement
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool ExportUmAfter()
        {
            // Working strings for the line-by-line copy; messageErreur is only assigned in the
            // catch.
            string ligneOriginaleStr = string.Empty;
            string ligneStr = string.Empty;
            String messageErreur;

            try
            {
                // The file at FichierUMAfter already exists when this runs. It is copied to a
                // backup name (the path plus a localized suffix) and then rewritten from that
                // copy, because the same path cannot be read while it is being truncated.
                string nomFichierBack = MoteurGenrsa.FichierUMAfter + LocalizedStrings.GetString(15134);

                // A backup left by an earlier run is deleted first, because File.Copy without the
                // overwrite flag throws when the target exists.
                if (File.Exists(nomFichierBack)) File.Delete(nomFichierBack);
                // Throws if FichierUMAfter does not exist; the catch then shows the error and
                // returns false.
                File.Copy(MoteurGenrsa.FichierUMAfter, nomFichierBack);

                // The using blocks close both streams even when an exception is thrown inside
                // them.
                using (StreamReader fichierOriginal = new StreamReader(nomFichierBack, Encoding.Default))
                {
                    // Creating the writer truncates FichierUMAfter. From here until the loop ends,
                    // the backup holds the only complete copy of the original content.
                    using (StreamWriter fichierModifie = new StreamWriter(MoteurGenrsa.FichierUMAfter, false, Encoding.Default))
                    {
                        while ((ligneStr = fichierOriginal.ReadLine()) != null)
                        {
                            // The only change is that Moteur.ChaineNoFiness is put in front of
                            // every line. No field is renumbered, which is why this step needs no
                            // query.
                            ligneOriginaleStr = Moteur.ChaineNoFiness + ligneStr;
                            fichierModifie.WriteLine(ligneOriginaleStr);
                        }
                    }
                }

                // The backup is removed only on success. If an exception occurs after truncation,
                // the backup stays on disk with the original UM content.
                if (File.Exists(nomFichierBack)) File.Delete(nomFichierBack);

                return true;    // Réindexation OK
            }
            catch (Exception eSQLite)
            {
                // No finally block is needed here, since the using statements above already closed
                // the streams.
                messageErreur = LocalizedStrings.GetString(15146);
                messageErreur += LocalizedStrings.GetString(15280);
                messageErreur += Environment.NewLine + Environment.NewLine + eSQLite.Message;
                MessageBox.Show(messageErreur, LocalizedStrings.GetString(15338), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;   // Problème de réindexation
            }
        }

        /// <summary>
        /// Génération du fichier d'import MED après traitement
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool ExportMedAfter()
        {
            // Same set of resources as the RSA and ANO steps; here there is also a preparatory
            // statement before the reading query.
            SQLiteConnection sqlCx = null;
            SQLiteCommand sqlCmd = null;
            SQLiteDataReader readerSQLite = null;
            StreamWriter fichierDestination = null;
            StreamReader fichierInitial = null;
            String ligne = null;
            String chaineSQL = string.Empty;

            try
            {
                // Four localized strings. The first is run on its own with ExecuteNonQuery; the
                // other three are concatenated, in this order, into the query whose rows drive the
                // rewrite.
                string attachQuery = LocalizedStrings.GetString(15580);
                string attachQuery1 = LocalizedStrings.GetString(15720);
                string attachQueryIndex = LocalizedStrings.GetString(15892);
                string attachQueryIndex1 = LocalizedStrings.GetString(16060);
                // The order of concatenation is part of the SQL text, so swapping these parts
                // changes the query.
                attachQuery1 += attachQueryIndex + attachQueryIndex1;

                sqlCx = new SQLiteConnection(LocalizedStrings.GetString(15440)
                + Quatevia.Pmsi.Lamda.Donnees.paramSQLite.BaseSQLite + LocalizedStrings.GetString(15468));
                sqlCx.Open();
                sqlCmd = sqlCx.CreateCommand();
                sqlCmd.CommandText = attachQuery;
                // Runs on the same connection before the reading query, so whatever it sets up is
                // visible to that query; it returns no rows and its result is discarded.
                sqlCmd.ExecuteNonQuery();
                sqlCmd.CommandText = attachQuery1;
                // The reader is opened before the existence check below, so the query runs even
                // when there is no MED file to rewrite.
                readerSQLite = sqlCmd.ExecuteReader();

                // A missing source file is not an error: the method returns true without creating
                // FichierMEDAfter, and the finally block still closes the reader, command and
                // connection.
                if (System.IO.File.Exists(MoteurGenrsa.FichierMedInterfaceAnonymise) == false) return true;   // Si pas de fichier MED : sortie OK

                fichierDestination = new StreamWriter(MoteurGenrsa.FichierMEDAfter, false, Encoding.Default);
                fichierInitial = new StreamReader(MoteurGenrsa.FichierMedInterfaceAnonymise, Encoding.Default);

                // Same ordered merge as in ExportRsaAfter; query rows must come in the order their
                // lines appear in the file.
                while (readerSQLite.Read())
                {
                    while ((ligne = fichierInitial.ReadLine()) != null)
                    {
                        // MED lines hold the number at characters 17 to 26, so a line shorter than
                        // 27 characters throws and fails the step.
                        if (ligne.Substring(17, 10) == readerSQLite[0].ToString())
                        {
                            // Example: with row ('0000000042', '8'), the output is ChaineNoFiness
                            // + first 17 characters + '0000000008' + characters from 27 on. The
                            // RSA counter is neither read nor changed in the After pass.
                            chaineSQL = Moteur.ChaineNoFiness + ligne.Substring(0, 17) + readerSQLite[1].ToString().PadLeft(10, '0') + ligne.Substring(27);
                            fichierDestination.WriteLine(chaineSQL);
                            break;
                        }
                    }
                }
                return true;    // Réindexation OK
            }
            catch (Exception eSQLite)
            {
                // The message box and false result stop ExportAfterFiles before the MED step is
                // reported.
                string messageErreur = LocalizedStrings.GetString(16128);
                messageErreur += LocalizedStrings.GetString(16264);
                messageErreur += Environment.NewLine + Environment.NewLine + eSQLite.Message;
                MessageBox.Show(messageErreur, LocalizedStrings.GetString(16322), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;   // Problème de réindexation
            }
            finally
            {
                // Runs on every exit, including the early return when the source file is missing;
                // at that point the two streams are still null and are skipped.
                if (readerSQLite != null) readerSQLite.Close();
                if (fichierDestination != null) fichierDestination.Close();
                if (fichierInitial != null) fichierInitial.Close();
                if (sqlCmd != null) sqlCmd.Dispose();
                if (sqlCx != null) sqlCx.Close();
            }
        }

        /// <summary>
        /// Génération du fichier d'import DMI après traitement
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool ExportDmiAfter()
        {
            // DMI export, built exactly like ExportMedAfter: statement, reading query, optional
            // source file, splice at character 17.
            SQLiteConnection sqlCx = null;
            SQLiteCommand sqlCmd = null;
            SQLiteDataReader readerSQLite = null;
            StreamWriter fichierDestination = null;
            StreamReader fichierInitial = null;
            String ligne = null;
            String chaineSQL = string.Empty;

            try
            {
                string attachQuery = LocalizedStrings.GetString(16566);
                // The reading query is assembled from three localized parts; the first string
                // above is executed separately.
                string attachQuery1 = LocalizedStrings.GetString(16706);
                string attachQueryIndex = LocalizedStrings.GetString(16878);
                string attachQueryIndex1 = LocalizedStrings.GetString(17046);
                attachQuery1 += attachQueryIndex + attachQueryIndex1;

                sqlCx = new SQLiteConnection(LocalizedStrings.GetString(16426)
                + Quatevia.Pmsi.Lamda.Donnees.paramSQLite.BaseSQLite + LocalizedStrings.GetString(16454));
                sqlCx.Open();
                sqlCmd = sqlCx.CreateCommand();
                sqlCmd.CommandText = attachQuery;
                // Preparatory statement on the same connection, executed before the query below
                // opens its reader.
                sqlCmd.ExecuteNonQuery();
                sqlCmd.CommandText = attachQuery1;
                readerSQLite = sqlCmd.ExecuteReader();

                // No anonymised DMI file means nothing to rewrite; the method reports success and
                // writes no output file.
                if (System.IO.File.Exists(MoteurGenrsa.FichierDmiInterfaceAnonymise) == false) return true;   // Si pas de fichier DMI : sortie OK

                fichierDestination = new StreamWriter(MoteurGenrsa.FichierDMIAfter, false, Encoding.Default);
                fichierInitial = new StreamReader(MoteurGenrsa.FichierDmiInterfaceAnonymise, Encoding.Default);

                // Each row consumes the file up to its matching line; any line before it that
                // matches no row is not copied.
                while (readerSQLite.Read())
                {
                    while ((ligne = fichierInitial.ReadLine()) != null)
                    {
                        // Characters 17 to 26 carry the number for DMI, as for the other optional
                        // files.
                        if (ligne.Substring(17, 10) == readerSQLite[0].ToString())
                        {
                            // The replacement comes from column 1 as read, zero-padded to 10
                            // characters; a longer value is kept whole and shifts the rest of the
                            // line.
                            chaineSQL = Moteur.ChaineNoFiness + ligne.Substring(0, 17) + readerSQLite[1].ToString().PadLeft(10, '0') + ligne.Substring(27);
                            fichierDestination.WriteLine(chaineSQL);
                            break;
                        }
                    }
                }
                return true;    // Réindexation OK
            }
            catch (Exception eSQLite)
            {
                string messageErreur = LocalizedStrings.GetString(17114);
                messageErreur += LocalizedStrings.GetString(17250);
                messageErreur += Environment.NewLine + Environment.NewLine + eSQLite.Message;
                MessageBox.Show(messageErreur, LocalizedStrings.GetString(17308), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;   // Problème de réindexation
            }
            finally
            {
                // Closes whatever was opened; the output file is complete only after this Close
                // flushes it.
                if (readerSQLite != null) readerSQLite.Close();
                if (fichierDestination != null) fichierDestination.Close();
                if (fichierInitial != null) fichierInitial.Close();
                if (sqlCmd != null) sqlCmd.Dispose();
                if (sqlCx != null) sqlCx.Close();
            }
        }

        /// <summary>
        /// Génération du fichier d'import PO après traitement
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool ExportPoAfter()
        {
            // PO export; same flow as the MED and DMI steps.
            SQLiteConnection sqlCx = null;
            SQLiteCommand sqlCmd = null;
            SQLiteDataReader readerSQLite = null;
            StreamWriter fichierDestination = null;
            StreamReader fichierInitial = null;
            String ligne = null;
            String chaineSQL = string.Empty;

            try
            {
                string attachQuery = LocalizedStrings.GetString(17552);
                string attachQuery1 = LocalizedStrings.GetString(17688);
                string attachQueryIndex = LocalizedStrings.GetString(17860);
                string attachQueryIndex1 = LocalizedStrings.GetString(18024);
                // The three parts form a single query string whose result columns are [0] the
                // number to find and [1] its replacement.
                attachQuery1 += attachQueryIndex + attachQueryIndex1;

                sqlCx = new SQLiteConnection(LocalizedStrings.GetString(17412)
                + Quatevia.Pmsi.Lamda.Donnees.paramSQLite.BaseSQLite + LocalizedStrings.GetString(17440));
                sqlCx.Open();
                sqlCmd = sqlCx.CreateCommand();
                sqlCmd.CommandText = attachQuery;
                // The first string is executed for its effect only, before the reading query.
                sqlCmd.ExecuteNonQuery();
                sqlCmd.CommandText = attachQuery1;
                readerSQLite = sqlCmd.ExecuteReader();

                // Without the PO source file the method returns true and the destination file is
                // not created.
                if (System.IO.File.Exists(MoteurGenrsa.FichierPOInterfaceAnonymise) == false) return true;   // Si pas de fichier PO : sortie OK

                fichierDestination = new StreamWriter(MoteurGenrsa.FichierPOAfter, false, Encoding.Default);
                fichierInitial = new StreamReader(MoteurGenrsa.FichierPOInterfaceAnonymise, Encoding.Default);

                while (readerSQLite.Read())
                {
                    while ((ligne = fichierInitial.ReadLine()) != null)
                    {
                        // Exact match on characters 17 to 26 against column 0; the padding on both
                        // sides must agree.
                        if (ligne.Substring(17, 10) == readerSQLite[0].ToString())
                        {
                            // Example: row ('0000000010', '3') rewrites that field to '0000000003'
                            // behind the ChaineNoFiness prefix.
                            chaineSQL = Moteur.ChaineNoFiness + ligne.Substring(0, 17) + readerSQLite[1].ToString().PadLeft(10, '0') + ligne.Substring(27);
                            fichierDestination.WriteLine(chaineSQL);
                            break;
                        }
                    }
                }
                return true;    // Réindexation OK
            }
            catch (Exception eSQLite)
            {
                string messageErreur = LocalizedStrings.GetString(18092);
                messageErreur += LocalizedStrings.GetString(18226);
                messageErreur += Environment.NewLine + Environment.NewLine + eSQLite.Message;
                MessageBox.Show(messageErreur, LocalizedStrings.GetString(18284), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;   // Problème de réindexation
            }
            finally
            {
                // Resources are released in the same order as in every other export.
                if (readerSQLite != null) readerSQLite.Close();
                if (fichierDestination != null) fichierDestination.Close();
                if (fichierInitial != null) fichierInitial.Close();
                if (sqlCmd != null) sqlCmd.Dispose();
                if (sqlCx != null) sqlCx.Close();
            }
        }

        /// <summary>
        /// Génération du fichier d'import PIE après traitement
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool ExportPieAfter()
        {
            // PIE export, same structure as the other optional After files.
            SQLiteConnection sqlCx = null;
            SQLiteCommand sqlCmd = null;
            SQLiteDataReader readerSQLite = null;
            StreamWriter fichierDestination = null;
            StreamReader fichierInitial = null;
            String ligne = null;
            String chaineSQL = string.Empty;

            try
            {
                string attachQuery = LocalizedStrings.GetString(18526);
                string attachQuery1 = LocalizedStrings.GetString(18666);
                string attachQueryIndex = LocalizedStrings.GetString(18838);
                string attachQueryIndex1 = LocalizedStrings.GetString(19006);
                // Reading query built by appending two parts to the third string; the first string
                // runs separately below.
                attachQuery1 += attachQueryIndex + attachQueryIndex1;

                sqlCx = new SQLiteConnection(LocalizedStrings.GetString(18386)
                + Quatevia.Pmsi.Lamda.Donnees.paramSQLite.BaseSQLite + LocalizedStrings.GetString(18414));
                sqlCx.Open();
                sqlCmd = sqlCx.CreateCommand();
                sqlCmd.CommandText = attachQuery;
                // Statement executed before the reading query, with its result ignored.
                sqlCmd.ExecuteNonQuery();
                sqlCmd.CommandText = attachQuery1;
                readerSQLite = sqlCmd.ExecuteReader();

                // Absent PIE source file: early success, no output, cleanup still runs in finally.
                if (System.IO.File.Exists(MoteurGenrsa.FichierPIEInterfaceAnonymise) == false) return true;   // Si pas de fichier PIE : sortie OK

                fichierDestination = new StreamWriter(MoteurGenrsa.FichierPIEAfter, false, Encoding.Default);
                fichierInitial = new StreamReader(MoteurGenrsa.FichierPIEInterfaceAnonymise, Encoding.Default);

                while (readerSQLite.Read())
                {
                    while ((ligne = fichierInitial.ReadLine()) != null)
                    {
                        // Same field position (17 to 26) as the other optional files.
                        if (ligne.Substring(17, 10) == readerSQLite[0].ToString())
                        {
                            // The output line is one prefix longer than the source line:
                            // ChaineNoFiness is added in front and the 10-character field keeps
                            // its width.
                            chaineSQL = Moteur.ChaineNoFiness + ligne.Substring(0, 17) + readerSQLite[1].ToString().PadLeft(10, '0') + ligne.Substring(27);
                            fichierDestination.WriteLine(chaineSQL);
                            break;
                        }
                    }
                }
                return true;    // Réindexation OK
            }
            catch (Exception eSQLite)
            {
                string messageErreur = LocalizedStrings.GetString(19074);
                messageErreur += LocalizedStrings.GetString(19210);
                messageErreur += Environment.NewLine + Environment.NewLine + eSQLite.Message;
                MessageBox.Show(messageErreur, LocalizedStrings.GetString(19268), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;   // Problème de réindexation
            }
            finally
            {
                // Reader closed first so the connection can be closed cleanly after it.
                if (readerSQLite != null) readerSQLite.Close();
                if (fichierDestination != null) fichierDestination.Close();
                if (fichierInitial != null) fichierInitial.Close();
                if (sqlCmd != null) sqlCmd.Dispose();
                if (sqlCx != null) sqlCx.Close();
            }
        }

        /// <summary>
        /// Génération du fichier d'import DIAP après traitement
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool ExportDiapAfter()
        {
            // DIAP export, same structure.
            SQLiteConnection sqlCx = null;
            SQLiteCommand sqlCmd = null;
            SQLiteDataReader readerSQLite = null;
            StreamWriter fichierDestination = null;
            StreamReader fichierInitial = null;
            String ligne = null;
            String chaineSQL = string.Empty;

            try
            {
                string attachQuery = LocalizedStrings.GetString(19512);
                string attachQuery1 = LocalizedStrings.GetString(19656);
                string attachQueryIndex = LocalizedStrings.GetString(19828);
                string attachQueryIndex1 = LocalizedStrings.GetString(20000);
                // Query assembly in the same three-part layout as the other optional files.
                attachQuery1 += attachQueryIndex + attachQueryIndex1;

                sqlCx = new SQLiteConnection(LocalizedStrings.GetString(19372)
                + Quatevia.Pmsi.Lamda.Donnees.paramSQLite.BaseSQLite + LocalizedStrings.GetString(19400));
                sqlCx.Open();
                sqlCmd = sqlCx.CreateCommand();
                sqlCmd.CommandText = attachQuery;
                // Preparatory statement, run before the reader is opened.
                sqlCmd.ExecuteNonQuery();
                sqlCmd.CommandText = attachQuery1;
                readerSQLite = sqlCmd.ExecuteReader();

                // When the anonymised DIAP file is missing, the step succeeds without writing
                // anything.
                if (System.IO.File.Exists(MoteurGenrsa.FichierDiapInterfaceAnonymise) == false) return true;   // Si pas de fichier DIAP : sortie OK

                fichierDestination = new StreamWriter(MoteurGenrsa.FichierDiapAfter, false, Encoding.Default);
                fichierInitial = new StreamReader(MoteurGenrsa.FichierDiapInterfaceAnonymise, Encoding.Default);

                while (readerSQLite.Read())
                {
                    while ((ligne = fichierInitial.ReadLine()) != null)
                    {
                        // Compares characters 17 to 26 with column 0 of the current row.
                        if (ligne.Substring(17, 10) == readerSQLite[0].ToString())
                        {
                            // Splices column 1, zero-padded to 10, between the first 17 characters
                            // and the tail starting at 27.
                            chaineSQL = Moteur.ChaineNoFiness + ligne.Substring(0, 17) + readerSQLite[1].ToString().PadLeft(10, '0') + ligne.Substring(27);
                            fichierDestination.WriteLine(chaineSQL);
                            break;
                        }
                    }
                }
                return true;    // Réindexation OK
            }
            catch (Exception eSQLite)
            {
                string messageErreur = LocalizedStrings.GetString(20068);
                messageErreur += LocalizedStrings.GetString(20240);
                messageErreur += Environment.NewLine + Environment.NewLine + eSQLite.Message;
                MessageBox.Show(messageErreur, LocalizedStrings.GetString(20298), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;   // Problème de réindexation
            }
            finally
            {
                // Final cleanup, also reached after the early return.
                if (readerSQLite != null) readerSQLite.Close();
                if (fichierDestination != null) fichierDestination.Close();
                if (fichierInitial != null) fichierInitial.Close();
                if (sqlCmd != null) sqlCmd.Dispose();
                if (sqlCx != null) sqlCx.Close();
            }
        }

        /// <summary>
        /// Génération du fichier d'import MED ATU après traitement
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool ExportMedAtuAfter()
        {
            // MEDATU export, same structure as the MED step.
            SQLiteConnection sqlCx = null;
            SQLiteCommand sqlCmd = null;
            SQLiteDataReader readerSQLite = null;
            StreamWriter fichierDestination = null;
            StreamReader fichierInitial = null;
            String ligne = null;
            String chaineSQL = string.Empty;

            try
            {
                string attachQuery = LocalizedStrings.GetString(20586);
                string attachQuery1 = LocalizedStrings.GetString(20738);
                string attachQueryIndex = LocalizedStrings.GetString(20910);
                string attachQueryIndex1 = LocalizedStrings.GetString(21090);
                // Reading query from three localized parts, concatenated in this order.
                attachQuery1 += attachQueryIndex + attachQueryIndex1;

                sqlCx = new SQLiteConnection(LocalizedStrings.GetString(20446)
                + Quatevia.Pmsi.Lamda.Donnees.paramSQLite.BaseSQLite + LocalizedStrings.GetString(20474));
                sqlCx.Open();
                sqlCmd = sqlCx.CreateCommand();
                sqlCmd.CommandText = attachQuery;
                // Statement executed for its effect before the reading query.
                sqlCmd.ExecuteNonQuery();
                sqlCmd.CommandText = attachQuery1;
                readerSQLite = sqlCmd.ExecuteReader();

                // A missing MEDATU source file counts as success, so the caller still reports this
                // step.
                if (System.IO.File.Exists(MoteurGenrsa.FichierMedAtuInterfaceAnonymise) == false) return true;   // Si pas de fichier ATU : sortie OK

                fichierDestination = new StreamWriter(MoteurGenrsa.FichierMEDAtuAfter, false, Encoding.Default);
                fichierInitial = new StreamReader(MoteurGenrsa.FichierMedAtuInterfaceAnonymise, Encoding.Default);

                while (readerSQLite.Read())
                {
                    while ((ligne = fichierInitial.ReadLine()) != null)
                    {
                        // Match on characters 17 to 26; once the file runs out, the remaining rows
                        // produce no output.
                        if (ligne.Substring(17, 10) == readerSQLite[0].ToString())
                        {
                            // Rewritten field takes column 1, zero-padded; every other character
                            // of the line is kept.
                            chaineSQL = Moteur.ChaineNoFiness + ligne.Substring(0, 17) + readerSQLite[1].ToString().PadLeft(10, '0') + ligne.Substring(27);
                            fichierDestination.WriteLine(chaineSQL);
                            break;
                        }
                    }
                }
                return true;    // Réindexation OK
            }
            catch (Exception eSQLite)
            {
                string messageErreur = LocalizedStrings.GetString(21158);
                messageErreur += LocalizedStrings.GetString(21302);
                messageErreur += Environment.NewLine + Environment.NewLine + eSQLite.Message;
                MessageBox.Show(messageErreur, LocalizedStrings.GetString(21360), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;   // Problème de réindexation
            }
            finally
            {
                // Same release order as the other methods.
                if (readerSQLite != null) readerSQLite.Close();
                if (fichierDestination != null) fichierDestination.Close();
                if (fichierInitial != null) fichierInitial.Close();
                if (sqlCmd != null) sqlCmd.Dispose();
                if (sqlCx != null) sqlCx.Close();
            }
        }

        /// <summary>
        /// Génération du fichier d'import MED THROMBO après traitement
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool ExportMedThromboAfter()
        {
            // MEDTHROMBO export, same structure.
            SQLiteConnection sqlCx = null;
            SQLiteCommand sqlCmd = null;
            SQLiteDataReader readerSQLite = null;
            StreamWriter fichierDestination = null;
            StreamReader fichierInitial = null;
            String ligne = null;
            String chaineSQL = string.Empty;

            try
            {
                string attachQuery = LocalizedStrings.GetString(21612);
                string attachQuery1 = LocalizedStrings.GetString(21780);
                string attachQueryIndex = LocalizedStrings.GetString(21952);
                string attachQueryIndex1 = LocalizedStrings.GetString(22148);
                // Reading query assembled from three parts.
                attachQuery1 += attachQueryIndex + attachQueryIndex1;

                sqlCx = new SQLiteConnection(LocalizedStrings.GetString(21472)
                + Quatevia.Pmsi.Lamda.Donnees.paramSQLite.BaseSQLite + LocalizedStrings.GetString(21500));
                sqlCx.Open();
                sqlCmd = sqlCx.CreateCommand();
                sqlCmd.CommandText = attachQuery;
                // Preparatory statement on the same connection.
                sqlCmd.ExecuteNonQuery();
                sqlCmd.CommandText = attachQuery1;
                readerSQLite = sqlCmd.ExecuteReader();

                // Early success when the MEDTHROMBO source file is absent.
                if (System.IO.File.Exists(MoteurGenrsa.FichierMedThromboInterfaceAnonymise) == false) return true;   // Si pas de fichier THROMBO : sortie OK

                fichierDestination = new StreamWriter(MoteurGenrsa.FichierMEDThromboAfter, false, Encoding.Default);
                fichierInitial = new StreamReader(MoteurGenrsa.FichierMedThromboInterfaceAnonymise, Encoding.Default);

                while (readerSQLite.Read())
                {
                    while ((ligne = fichierInitial.ReadLine()) != null)
                    {
                        // Field at characters 17 to 26 compared with column 0.
                        if (ligne.Substring(17, 10) == readerSQLite[0].ToString())
                        {
                            // Output is ChaineNoFiness + head + padded column 1 + tail.
                            chaineSQL = Moteur.ChaineNoFiness + ligne.Substring(0, 17) + readerSQLite[1].ToString().PadLeft(10, '0') + ligne.Substring(27);
                            fichierDestination.WriteLine(chaineSQL);
                            break;
                        }
                    }
                }
                return true;    // Réindexation OK
            }
            catch (Exception eSQLite)
            {
                string messageErreur = LocalizedStrings.GetString(22216);
                messageErreur += LocalizedStrings.GetString(22390);
                messageErreur += Environment.NewLine + Environment.NewLine + eSQLite.Message;
                MessageBox.Show(messageErreur, LocalizedStrings.GetString(22448), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;   // Problème de réindexation
            }
            finally
            {
                // Release resources, flushing the output file.
                if (readerSQLite != null) readerSQLite.Close();
                if (fichierDestination != null) fichierDestination.Close();
                if (fichierInitial != null) fichierInitial.Close();
                if (sqlCmd != null) sqlCmd.Dispose();
                if (sqlCx != null) sqlCx.Close();
            }
        }

        /// <summary>
        /// Génération du fichier d'import ProthesePIP après traitement
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool ExportProthesePipAfter()
        {
            // ProthesePIP export, same structure.
            SQLiteConnection sqlCx = null;
            SQLiteCommand sqlCmd = null;
            SQLiteDataReader readerSQLite = null;
            StreamWriter fichierDestination = null;
            StreamReader fichierInitial = null;
            String ligne = null;
            String chaineSQL = string.Empty;

            try
            {
                string attachQuery = LocalizedStrings.GetString(22730);
                string attachQuery1 = LocalizedStrings.GetString(22902);
                string attachQueryIndex = LocalizedStrings.GetString(23074);
                string attachQueryIndex1 = LocalizedStrings.GetString(23274);
                // Reading query assembled from three parts.
                attachQuery1 += attachQueryIndex + attachQueryIndex1;

                sqlCx = new SQLiteConnection(LocalizedStrings.GetString(22590)
                + Quatevia.Pmsi.Lamda.Donnees.paramSQLite.BaseSQLite + LocalizedStrings.GetString(22618));
                sqlCx.Open();
                sqlCmd = sqlCx.CreateCommand();
                sqlCmd.CommandText = attachQuery;
                // Preparatory statement executed before the reader.
                sqlCmd.ExecuteNonQuery();
                sqlCmd.CommandText = attachQuery1;
                readerSQLite = sqlCmd.ExecuteReader();

                // Missing ProthesePIP source file: return true with no output file.
                if (System.IO.File.Exists(MoteurGenrsa.FichierProthesePIPInterfaceAnonymise) == false) return true;   // Si pas de fichier ProthesePIP : sortie OK

                fichierDestination = new StreamWriter(MoteurGenrsa.FichierProthesePIPAfter, false, Encoding.Default);
                fichierInitial = new StreamReader(MoteurGenrsa.FichierProthesePIPInterfaceAnonymise, Encoding.Default);

                while (readerSQLite.Read())
                {
                    while ((ligne = fichierInitial.ReadLine()) != null)
                    {
                        // Same ordered match on characters 17 to 26.
                        if (ligne.Substring(17, 10) == readerSQLite[0].ToString())
                        {
                            // Replacement number from column 1, padded to 10 with zeros.
                            chaineSQL = Moteur.ChaineNoFiness + ligne.Substring(0, 17) + readerSQLite[1].ToString().PadLeft(10, '0') + ligne.Substring(27);
                            fichierDestination.WriteLine(chaineSQL);
                            break;
                        }
                    }
                }
                return true;    // Réindexation OK
            }
            catch (Exception eSQLite)
            {
                string messageErreur = LocalizedStrings.GetString(23342);
                messageErreur += LocalizedStrings.GetString(23498);
                messageErreur += Environment.NewLine + Environment.NewLine + eSQLite.Message;
                MessageBox.Show(messageErreur, LocalizedStrings.GetString(23556), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;   // Problème de réindexation
            }
            finally
            {
                // Cleanup on every exit path.
                if (readerSQLite != null) readerSQLite.Close();
                if (fichierDestination != null) fichierDestination.Close();
                if (fichierInitial != null) fichierInitial.Close();
                if (sqlCmd != null) sqlCmd.Dispose();
                if (sqlCx != null) sqlCx.Close();
            }
        }

        /// <summary>
        /// Génération du fichier d'import ORP après traitement
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool ExportOrpAfter()
        {
            // ORP export, same structure.
            SQLiteConnection sqlCx = null;
            SQLiteCommand sqlCmd = null;
            SQLiteDataReader readerSQLite = null;
            StreamWriter fichierDestination = null;
            StreamReader fichierInitial = null;
            String ligne = null;
            String chaineSQL = string.Empty;

            try
            {
                string attachQuery = LocalizedStrings.GetString(23820);
                string attachQuery1 = LocalizedStrings.GetString(23960);
                string attachQueryIndex = LocalizedStrings.GetString(24132);
                string attachQueryIndex1 = LocalizedStrings.GetString(24300);
                // Reading query assembled from three parts.
                attachQuery1 += attachQueryIndex + attachQueryIndex1;

                sqlCx = new SQLiteConnection(LocalizedStrings.GetString(23680)
                + Quatevia.Pmsi.Lamda.Donnees.paramSQLite.BaseSQLite + LocalizedStrings.GetString(23708));
                sqlCx.Open();
                sqlCmd = sqlCx.CreateCommand();
                sqlCmd.CommandText = attachQuery;
                // Preparatory statement executed first.
                sqlCmd.ExecuteNonQuery();
                sqlCmd.CommandText = attachQuery1;
                readerSQLite = sqlCmd.ExecuteReader();

                // Missing ORP source file: the step succeeds and writes nothing.
                if (System.IO.File.Exists(MoteurGenrsa.FichierOrpInterfaceAnonymise) == false) return true;   // Si pas de fichier ORP : sortie OK

                fichierDestination = new StreamWriter(MoteurGenrsa.FichierORPAfter, false, Encoding.Default);
                fichierInitial = new StreamReader(MoteurGenrsa.FichierOrpInterfaceAnonymise, Encoding.Default);

                while (readerSQLite.Read())
                {
                    while ((ligne = fichierInitial.ReadLine()) != null)
                    {
                        // Characters 17 to 26 are compared with column 0.
                        if (ligne.Substring(17, 10) == readerSQLite[0].ToString())
                        {
                            // Splice with column 1, zero-padded to ten characters.
                            chaineSQL = Moteur.ChaineNoFiness + ligne.Substring(0, 17) + readerSQLite[1].ToString().PadLeft(10, '0') + ligne.Substring(27);
                            fichierDestination.WriteLine(chaineSQL);
                            break;
                        }
                    }
                }
                return true;    // Réindexation OK
            }
            catch (Exception eSQLite)
            {
                string messageErreur = LocalizedStrings.GetString(24368);
                messageErreur += LocalizedStrings.GetString(24504);
                messageErreur += Environment.NewLine + Environment.NewLine + eSQLite.Message;
                MessageBox.Show(messageErreur, LocalizedStrings.GetString(24562), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;   // Problème de réindexation
            }
            finally
            {
                // Cleanup on every exit path.
                if (readerSQLite != null) readerSQLite.Close();
                if (fichierDestination != null) fichierDestination.Close();
                if (fichierInitial != null) fichierInitial.Close();
                if (sqlCmd != null) sqlCmd.Dispose();
                if (sqlCx != null) sqlCx.Close();
            }
        }

        /// <summary>
        /// Génération du fichier d'import ENQ après traitement
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool ExportEnqAfter()
        {
            // ENQ export, last of the optional After files, same structure.
            SQLiteConnection sqlCx = null;
            SQLiteCommand sqlCmd = null;
            SQLiteDataReader readerSQLite = null;
            StreamWriter fichierDestination = null;
            StreamReader fichierInitial = null;
            String ligne = null;
            String chaineSQL = string.Empty;

            try
            {
                string attachQuery = LocalizedStrings.GetString(24806);
                string attachQuery1 = LocalizedStrings.GetString(24946);
                string attachQueryIndex = LocalizedStrings.GetString(25118);
                string attachQueryIndex1 = LocalizedStrings.GetString(25286);
                // Reading query assembled from three parts.
                attachQuery1 += attachQueryIndex + attachQueryIndex1;

                sqlCx = new SQLiteConnection(LocalizedStrings.GetString(24666)
                + Quatevia.Pmsi.Lamda.Donnees.paramSQLite.BaseSQLite + LocalizedStrings.GetString(24694));
                sqlCx.Open();
                sqlCmd = sqlCx.CreateCommand();
                sqlCmd.CommandText = attachQuery;
                // Preparatory statement executed first.
                sqlCmd.ExecuteNonQuery();
                sqlCmd.CommandText = attachQuery1;
                readerSQLite = sqlCmd.ExecuteReader();

                // Missing ENQ source file: the step succeeds and writes nothing.
                if (System.IO.File.Exists(MoteurGenrsa.FichierEnqInterfaceAnonymise) == false) return true;   // Si pas de fichier ENQ : sortie OK

                fichierDestination = new StreamWriter(MoteurGenrsa.FichierEnqAfter, false, Encoding.Default);
                fichierInitial = new StreamReader(MoteurGenrsa.FichierEnqInterfaceAnonymise, Encoding.Default);

                while (readerSQLite.Read())
                {
                    while ((ligne = fichierInitial.ReadLine()) != null)
                    {
                        // Match on characters 17 to 26 against column 0.
                        if (ligne.Substring(17, 10) == readerSQLite[0].ToString())
                        {
                            // Splice with column 1, zero-padded to ten characters.
                            chaineSQL = Moteur.ChaineNoFiness + ligne.Substring(0, 17) + readerSQLite[1].ToString().PadLeft(10, '0') + ligne.Substring(27);
                            fichierDestination.WriteLine(chaineSQL);
                            break;
                        }
                    }
                }
                return true;    // Réindexation OK
            }
            catch (Exception eSQLite)
            {
                string messageErreur = LocalizedStrings.GetString(25354);
                messageErreur += LocalizedStrings.GetString(25490);
                messageErreur += Environment.NewLine + Environment.NewLine + eSQLite.Message;
                MessageBox.Show(messageErreur, LocalizedStrings.GetString(25548), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;   // Problème de réindexation
            }
            finally
            {
                // Cleanup on every exit path.
                if (readerSQLite != null) readerSQLite.Close();
                if (fichierDestination != null) fichierDestination.Close();
                if (fichierInitial != null) fichierInitial.Close();
                if (sqlCmd != null) sqlCmd.Dispose();
                if (sqlCx != null) sqlCx.Close();
            }
        }

        /// <summary>
        /// Génération du fichier d'import STA après traitement
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool ExportStaAfter()
        {
            // STA is built from query rows alone, so only the database and the destination are
            // involved.
            SQLiteConnection sqlCx = null;
            SQLiteCommand sqlCmd = null;
            SQLiteDataReader loadReaderSQLite = null;
            StreamWriter fichierDestination = null;
            String chaineSQL = null;
            // retour is set on both paths and returned after the finally block, instead of
            // returning from inside try and catch as the methods above do.
            bool retour;

            try
            {
                sqlCx = new SQLiteConnection(LocalizedStrings.GetString(25652)
                + Quatevia.Pmsi.Lamda.Donnees.paramSQLite.BaseSQLite + LocalizedStrings.GetString(25680));
                // A fragment read once and inserted between two localized parts in the middle of
                // the query.
                string fragmentRequete = LocalizedStrings.GetString(25792);
                sqlCx.Open();
                sqlCmd = sqlCx.CreateCommand();
                // CommandText is built by appending parts in sequence; the order of these four
                // lines is the order of the SQL text.
                sqlCmd.CommandText = LocalizedStrings.GetString(25820);
                sqlCmd.CommandText += LocalizedStrings.GetString(25990) + fragmentRequete + LocalizedStrings.GetString(26004);
                sqlCmd.CommandText += LocalizedStrings.GetString(26018);
                sqlCmd.CommandText += LocalizedStrings.GetString(26142);
                loadReaderSQLite = sqlCmd.ExecuteReader(); // execution de la requete contenue dans sql

                // Truncated on each run; there is no source file to check, so an empty result set
                // still produces an empty STA file.
                fichierDestination = new StreamWriter(MoteurGenrsa.FichierSTAAfter, false, Encoding.Default);

                while (loadReaderSQLite.Read()) // Chargement du sql résultat dans le fichier de sortie // au niveau des champs
                {
                    // Each line is ChaineNoFiness followed by columns 0 to 4 with no separator.
                    // Only column 1 is zero-padded to 10 (for example '37' becomes '0000000037'),
                    // so the other columns must already have the widths the file format expects.
                    chaineSQL = Moteur.ChaineNoFiness + loadReaderSQLite[0].ToString() + loadReaderSQLite[1].ToString().PadLeft(10, '0') +
                        loadReaderSQLite[2].ToString() + loadReaderSQLite[3].ToString() + loadReaderSQLite[4].ToString();
                    fichierDestination.WriteLine(chaineSQL);
                }

                retour = true;
            }
            catch (Exception eSQLite)
            {
                // Any exception, from the query or the file, ends here with retour = false.
                string messageErreur = LocalizedStrings.GetString(26200);
                messageErreur += LocalizedStrings.GetString(26336);
                messageErreur += Environment.NewLine + Environment.NewLine + eSQLite.Message;
                MessageBox.Show(messageErreur, LocalizedStrings.GetString(26394), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                retour = false;
            }
            finally
            {
                // The reader is closed before the connection, and the writer is closed to flush
                // the lines.
                if (loadReaderSQLite != null) loadReaderSQLite.Close();
                if (fichierDestination != null) fichierDestination.Close();
                if (sqlCmd != null) sqlCmd.Dispose();
                if (sqlCx != null) sqlCx.Close();
            }
            return retour;
        }

        /// <summary>
        /// Génération du fichier d'import LEG après traitement
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool ExportLegAfter()
        {
            // LEG is built from query rows alone, like STA.
            SQLiteConnection sqlCx = null;
            SQLiteCommand sqlCmd = null;
            SQLiteDataReader loadReaderSQLite = null;
            StreamWriter fichierDestination = null;
            String chaineSQL = null;
            bool retour;

            try
            {
                sqlCx = new SQLiteConnection(LocalizedStrings.GetString(26498)
                + Quatevia.Pmsi.Lamda.Donnees.paramSQLite.BaseSQLite + LocalizedStrings.GetString(26526));
                // Fragment inserted into the middle of the query, as in ExportStaAfter.
                string fragmentRequete = LocalizedStrings.GetString(26638);
                sqlCx.Open();
                sqlCmd = sqlCx.CreateCommand();
                // Query built by appending four parts; their order is the SQL order.
                sqlCmd.CommandText = LocalizedStrings.GetString(26666);
                sqlCmd.CommandText += LocalizedStrings.GetString(26842) + fragmentRequete + LocalizedStrings.GetString(26856);
                sqlCmd.CommandText += LocalizedStrings.GetString(26870);
                sqlCmd.CommandText += LocalizedStrings.GetString(26994);
                loadReaderSQLite = sqlCmd.ExecuteReader(); // execution de la requete contenue dans sql

                // Truncated on each run, written even when the query returns no rows.
                fichierDestination = new StreamWriter(MoteurGenrsa.FichierLEGAfter, false, Encoding.Default);

                while (loadReaderSQLite.Read()) // Chargement du sql résultat dans le fichier de sortie // au niveau des champs
                {
                    // Each line is ChaineNoFiness, a localized string, then columns 0 to 5, each
                    // preceded by its own localized string. Only column 3 is zero-padded to 10, so
                    // in this file the renumbered value sits in column 3, not column 1 as in STA.
                    chaineSQL = Moteur.ChaineNoFiness + LocalizedStrings.GetString(27052) + loadReaderSQLite[0].ToString() +
                        LocalizedStrings.GetString(27058) + loadReaderSQLite[1].ToString() + LocalizedStrings.GetString(27064) + loadReaderSQLite[2].ToString() +
                        LocalizedStrings.GetString(27070) + loadReaderSQLite[3].ToString().PadLeft(10, '0') + LocalizedStrings.GetString(27076) + loadReaderSQLite[4].ToString() + LocalizedStrings.GetString(27082) +
                        loadReaderSQLite[5].ToString();
                    fichierDestination.WriteLine(chaineSQL);
                }
                retour = true;
            }
            catch (Exception eSQLite)
            {
                // Error path shared with the other steps.
                string messageErreur = LocalizedStrings.GetString(27088);
                messageErreur += LocalizedStrings.GetString(27224);
                messageErreur += Environment.NewLine + Environment.NewLine + eSQLite.Message;
                MessageBox.Show(messageErreur, LocalizedStrings.GetString(27282), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                retour = false;
            }
            finally
            {
                // Release resources in the usual order.
                if (loadReaderSQLite != null) loadReaderSQLite.Close();
                if (fichierDestination != null) fichierDestination.Close();
                if (sqlCmd != null) sqlCmd.Dispose();
                if (sqlCx != null) sqlCx.Close();
            }
            return retour;
        }

        /// <summary>
        /// Génération du fichier d'index RSA après traitement
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool ExportRsaIndexAfter()
        {
            // Writes the RSA index from a three-part query; no source file is read.
            SQLiteConnection sqlCx = null;
            SQLiteCommand sqlCmd = null;
            SQLiteDataReader readerSQLite = null;
            StreamWriter fichierDestination = null;
            String chaineSQL = null;
            bool retour;

            try
            {
                sqlCx = new SQLiteConnection(LocalizedStrings.GetString(27386)
                + Quatevia.Pmsi.Lamda.Donnees.paramSQLite.BaseSQLite + LocalizedStrings.GetString(27414));
                sqlCx.Open();
                sqlCmd = sqlCx.CreateCommand();
                // Three parts appended in order to form the query.
                sqlCmd.CommandText = LocalizedStrings.GetString(27526);
                sqlCmd.CommandText += LocalizedStrings.GetString(27628);
                sqlCmd.CommandText += LocalizedStrings.GetString(27674); // execution de la requete contenue dans sql
                readerSQLite = sqlCmd.ExecuteReader();

                // Truncated on each run.
                fichierDestination = new StreamWriter(MoteurGenrsa.FichierRsaIndexAfter, false, Encoding.Default);
                // A header line from the string table is written before any data row, so the file
                // has it even when the query returns nothing.
                fichierDestination.WriteLine(LocalizedStrings.GetString(27724));

                while (readerSQLite.Read()) // Chargement du sql résultat dans le fichier de sortie // au niveau des champs
                {
                    // Index lines have no ChaineNoFiness prefix. Columns 0 and 1 are each
                    // zero-padded to 10, and columns 2 and 3 follow as read, joined by localized
                    // separators. Example: columns (5, 42, …) start '0000000005' + separator +
                    // '0000000042'.
                    chaineSQL = readerSQLite[0].ToString().PadLeft(10, '0') + LocalizedStrings.GetString(27794) + readerSQLite[1].ToString().PadLeft(10, '0') + LocalizedStrings.GetString(27800) +
                        readerSQLite[2].ToString() + LocalizedStrings.GetString(27806) + readerSQLite[3].ToString();
                    fichierDestination.WriteLine(chaineSQL);
                }
                retour = true;
            }
            catch (Exception eSQLite)
            {
                // Error path; retour becomes false and the After pass stops here.
                string messageErreur = LocalizedStrings.GetString(27812);
                messageErreur += LocalizedStrings.GetString(27960);
                messageErreur += Environment.NewLine + Environment.NewLine + eSQLite.Message;
                MessageBox.Show(messageErreur, LocalizedStrings.GetString(28018), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                retour = false;
            }
            finally
            {
                // Release resources in the usual order.
                if (readerSQLite != null) readerSQLite.Close();
                if (fichierDestination != null) fichierDestination.Close();
                if (sqlCmd != null) sqlCmd.Dispose();
                if (sqlCx != null) sqlCx.Close();
            }
            return retour;
        }

        /// <summary>
        /// Réindexation du fichier RSA avant traitement
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool ExportRsaBefore()
        {
            // Rebuilds RSA from the archive in two phases that share one output file but use two
            // queries.
            SQLiteConnection sqlCx = null;
            SQLiteCommand sqlCmd = null;
            SQLiteDataReader readerSQLite = null;
            StreamWriter fichierDestination = null;
            StreamReader fichierInitial = null;
            String ligne = null;
            String chaineSQL = null;
            // Holds the shifted number for the second phase; it is recomputed for each matching
            // row.
            int compteur = 0;

            try
            {
                sqlCx = new SQLiteConnection(LocalizedStrings.GetString(28134)
                + Quatevia.Pmsi.Lamda.Donnees.paramSQLite.BaseSQLite + LocalizedStrings.GetString(28162));
                sqlCx.Open();
                sqlCmd = sqlCx.CreateCommand();
                // First query; its rows are written with column 1 unchanged.
                sqlCmd.CommandText = LocalizedStrings.GetString(28274);

                readerSQLite = sqlCmd.ExecuteReader();

                // FichierRSABefore is rebuilt from FichierRSAArchive, not from the anonymised
                // interface file used by ExportRsaAfter.
                fichierDestination = new StreamWriter(MoteurGenrsa.FichierRSABefore, false, Encoding.Default);
                fichierInitial = new StreamReader(MoteurGenrsa.FichierRSAArchive, Encoding.Default);

                // First phase: the same ordered merge as in ExportRsaAfter, on characters 12 to 21
                // of the archive lines.
                while (readerSQLite.Read())
                {
                    while ((ligne = fichierInitial.ReadLine()) != null)
                    {
                        if (ligne.Substring(12, 10) == readerSQLite[0].ToString())
                        {
                            // Same splice as the After step: ChaineNoFiness + first 12 characters
                            // + column 1 padded to 10 + tail from 22.
                            chaineSQL = Moteur.ChaineNoFiness + ligne.Substring(0, 12) + readerSQLite[1].ToString().PadLeft(10, '0') + ligne.Substring(22);
                            fichierDestination.WriteLine(chaineSQL);
                            break;
                        }
                    }
                }

                // The first reader is closed before its command is reused, and the archive reader
                // is closed so that a new one starts again at the first line. The writer stays
                // open, so the second phase adds its lines after the first phase's lines.
                readerSQLite.Close();
                fichierInitial.Close();

                // Second query on the same command and connection; CommandText is replaced, not
                // appended.
                sqlCmd.CommandText = LocalizedStrings.GetString(28410);
                readerSQLite = sqlCmd.ExecuteReader();
                // Reopening means the second phase scans the whole archive again from the top, no
                // matter where the first phase stopped.
                fichierInitial = new StreamReader(MoteurGenrsa.FichierRSAArchive, Encoding.Default);

                while (readerSQLite.Read())
                {
                    while ((ligne = fichierInitial.ReadLine()) != null)
                    {
                        if (ligne.Substring(12, 10) == readerSQLite[0].ToString())
                        {
                            // Shifted number = counter + column 1. Example:
                            // CompteurReindexationRsa = 120 and column 1 = '5' give 125, written
                            // as '0000000125'. Convert.ToInt32 throws on a non-numeric value, and
                            // the int addition is unchecked by default, so it would wrap past
                            // Int32.MaxValue instead of throwing.
                            compteur = MoteurGenrsa.CompteurReindexationRsa + Convert.ToInt32(readerSQLite[1].ToString());
                            // The shifted value replaces characters 12 to 21; column 1 itself is
                            // not written.
                            chaineSQL = Moteur.ChaineNoFiness + ligne.Substring(0, 12) + compteur.ToString().PadLeft(10, '0') + ligne.Substring(22);
                            fichierDestination.WriteLine(chaineSQL);
                            break;
                        }
                    }
                }

                // Both phases are complete; the finally block closes the shared writer once.
                return true;    // Réindexation OK
            }
            catch (Exception eSQLite)
            {
                // A failure in either phase lands here; the output may then hold only the first
                // phase's lines.
                string messageErreur = LocalizedStrings.GetString(28556);
                messageErreur += LocalizedStrings.GetString(28694);
                messageErreur += Environment.NewLine + Environment.NewLine + eSQLite.Message;
                MessageBox.Show(messageErreur, LocalizedStrings.GetString(28752), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;   // Problème de réindexation
            }
            finally
            {
                // This reader and archive stream are the second-phase instances when both phases
                // ran, and the first-phase ones when the failure came earlier.
                if (readerSQLite != null) readerSQLite.Close();
                if (fichierDestination != null) fichierDestination.Close();
                if (fichierInitial != null) fichierInitial.Close();
                if (sqlCmd != null) sqlCmd.Dispose();
                if (sqlCx != null) sqlCx.Close();
            }
        }

        /// <summary>
        /// Réindexation du fichier ANO avant traitement
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool ExportAnoBefore()
        {
            // ANO archive rebuilt in two phases, like ExportRsaBefore, but on characters 52 to 61.
            SQLiteConnection sqlCx = null;
            SQLiteCommand sqlCmd = null;
            SQLiteDataReader readerSQLite = null;
            StreamWriter fichierDestination = null;
            StreamReader fichierInitial = null;
            String ligne = null;
            String chaineSQL = null;
            int compteur = 0;

            try
            {
                sqlCx = new SQLiteConnection(LocalizedStrings.GetString(28860)
                + Quatevia.Pmsi.Lamda.Donnees.paramSQLite.BaseSQLite + LocalizedStrings.GetString(28888));
                sqlCx.Open();
                sqlCmd = sqlCx.CreateCommand();
                // First query; column 1 is written as read.
                sqlCmd.CommandText = LocalizedStrings.GetString(29000);

                readerSQLite = sqlCmd.ExecuteReader();

                // Truncated on each run; the source is the ANO archive.
                fichierDestination = new StreamWriter(MoteurGenrsa.FichierANOBefore, false, Encoding.Default);
                fichierInitial = new StreamReader(MoteurGenrsa.FichierAnoArchive, Encoding.Default);

                // Ordered merge: rows must follow the order of the archive lines.
                while (readerSQLite.Read())
                {
                    while ((ligne = fichierInitial.ReadLine()) != null)
                    {
                        // A line shorter than 62 characters throws here and fails the step.
                        if (ligne.Substring(52, 10) == readerSQLite[0].ToString())
                        {
                            // ChaineNoFiness + characters 0 to 51 + padded column 1 + tail from
                            // 62.
                            chaineSQL = Moteur.ChaineNoFiness + ligne.Substring(0, 52) + readerSQLite[1].ToString().PadLeft(10, '0') + ligne.Substring(62);
                            fichierDestination.WriteLine(chaineSQL);
                            break;
                        }
                    }
                }

                // Both readers are closed before the second phase; the order of these two Close
                // calls does not matter, since they are independent.
                fichierInitial.Close();
                readerSQLite.Close();

                // Second query, replacing the first on the same command.
                sqlCmd.CommandText = LocalizedStrings.GetString(29136);
                readerSQLite = sqlCmd.ExecuteReader();
                // A fresh reader rescans the archive from its first line.
                fichierInitial = new StreamReader(MoteurGenrsa.FichierAnoArchive, Encoding.Default);

                while (readerSQLite.Read())
                {
                    while ((ligne = fichierInitial.ReadLine()) != null)
                    {
                        if (ligne.Substring(52, 10) == readerSQLite[0].ToString())
                        {
                            // Adds the RSA counter, not an ANO count: counter 120 + column 1 = 9
                            // gives 129, written as '0000000129'.
                            compteur = MoteurGenrsa.CompteurReindexationRsa + Convert.ToInt32(readerSQLite[1].ToString());
                            // Shifted value placed at characters 52 to 61.
                            chaineSQL = Moteur.ChaineNoFiness + ligne.Substring(0, 52) + compteur.ToString().PadLeft(10, '0') + ligne.Substring(62);
                            fichierDestination.WriteLine(chaineSQL);
                            break;
                        }
                    }
                }

                return true;    // Réindexation OK
            }
            catch (Exception eSQLite)
            {
                // Error path: message box, then false.
                string messageErreur = LocalizedStrings.GetString(29282);
                messageErreur += LocalizedStrings.GetString(29420);
                messageErreur += Environment.NewLine + Environment.NewLine + eSQLite.Message;
                MessageBox.Show(messageErreur, LocalizedStrings.GetString(29478), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;   // Problème de réindexation
            }
            finally
            {
                // Closes the second-phase readers and the shared writer.
                if (readerSQLite != null) readerSQLite.Close();
                if (fichierDestination != null) fichierDestination.Close();
                if (fichierInitial != null) fichierInitial.Close();
                if (sqlCmd != null) sqlCmd.Dispose();
                if (sqlCx != null) sqlCx.Close();
            }
        }

        /// <summary>
        /// Génération du fichier d'import UM avant traitement
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool ExportUmBefore()
        {
            // UM before processing: copy the archive, then prefix every line, with no database
            // work.
            string ligneOriginaleStr = string.Empty;
            string ligneStr = string.Empty;
            String messageErreur;

            try
            {
                // Copies the UM archive to FichierUMBefore. File.Copy without overwrite throws if
                // that file already exists, which ends the step with false.
                File.Copy(MoteurGenrsa.FichierUMArchiveOut, MoteurGenrsa.FichierUMBefore);
                // The backup path is the output path plus a localized suffix.
                string nomFichierBack = MoteurGenrsa.FichierUMBefore + LocalizedStrings.GetString(29584);

                // Removes a backup left over from an earlier run, since the copy below would throw
                // otherwise.
                if (File.Exists(nomFichierBack)) File.Delete(nomFichierBack);
                // The backup is the copy that gets read, so the output path can be truncated and
                // rewritten.
                File.Copy(MoteurGenrsa.FichierUMBefore, nomFichierBack);

                using (StreamReader fichierOriginal = new StreamReader(nomFichierBack, Encoding.Default))
                {
                    // Opening this writer truncates FichierUMBefore; its content now exists only
                    // in the backup until the loop ends.
                    using (StreamWriter fichierModifie = new StreamWriter(MoteurGenrsa.FichierUMBefore, false, Encoding.Default))
                    {
                        while ((ligneStr = fichierOriginal.ReadLine()) != null)
                        {
                            // Only ChaineNoFiness is added; no field is renumbered and the counter
                            // is not used.
                            ligneOriginaleStr = Moteur.ChaineNoFiness + ligneStr;
                            fichierModifie.WriteLine(ligneOriginaleStr);
                        }
                    }
                }

                // Removed only on success; after a failure the backup stays on disk.
                if (File.Exists(nomFichierBack)) File.Delete(nomFichierBack);

                return true;    // Réindexation OK
            }
            catch (Exception eSQLite)
            {
                // The using blocks have already closed both streams by the time this runs.
                messageErreur = LocalizedStrings.GetString(29596);
                messageErreur += LocalizedStrings.GetString(29732);
                messageErreur += Environment.NewLine + Environment.NewLine + eSQLite.Message;
                MessageBox.Show(messageErreur, LocalizedStrings.GetString(29790), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;   // Problème de réindexation
            }
        }

        /// <summary>
        /// Réindexation du fichier MED avant traitement
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool ExportMedBefore()
        {
            // MED archive rebuilt in two phases: a preparatory statement, a first query written as
            // read, then a second query shifted by the RSA counter.
            SQLiteConnection sqlCx = null;
            SQLiteCommand sqlCmd = null;
            SQLiteDataReader readerSQLite = null;
            StreamWriter fichierDestination = null;
            StreamReader fichierInitial = null;
            String ligne = null;
            String chaineSQL = null;
            // Reused for both reading queries.
            String attachQuery = null;
            int compteur = 0;

            try
            {
                sqlCx = new SQLiteConnection(LocalizedStrings.GetString(29894)
                + Quatevia.Pmsi.Lamda.Donnees.paramSQLite.BaseSQLite + LocalizedStrings.GetString(29922));
                sqlCx.Open();
                sqlCmd = sqlCx.CreateCommand();
                // Statement run first with ExecuteNonQuery; its result is ignored.
                sqlCmd.CommandText = LocalizedStrings.GetString(30034);

                sqlCmd.ExecuteNonQuery();

                string attachQueryIndex = LocalizedStrings.GetString(30326);
                string attachQueryIndex1 = LocalizedStrings.GetString(30482);
                // First reading query: one localized head and two appended parts.
                attachQuery = LocalizedStrings.GetString(30166) + attachQueryIndex + attachQueryIndex1;

                sqlCmd.CommandText = attachQuery;
                // The reader is opened before the archive check, so the query runs even when there
                // is no archive.
                readerSQLite = sqlCmd.ExecuteReader();

                // Without the MED archive the method returns true, writes no file, and skips the
                // second query entirely.
                if (System.IO.File.Exists(MoteurGenrsa.FichierMedArchive) == false) return true;   // Si pas de fichier MED : sortie OK

                // Truncated on each run.
                fichierDestination = new StreamWriter(MoteurGenrsa.FichierMEDBefore, false, Encoding.Default);
                fichierInitial = new StreamReader(MoteurGenrsa.FichierMedArchive, Encoding.Default);

                while (readerSQLite.Read())
                {
                    while ((ligne = fichierInitial.ReadLine()) != null)
                    {
                        // MED archive lines carry the number at characters 17 to 26.
                        if (ligne.Substring(17, 10) == readerSQLite[0].ToString())
                        {
                            // First-phase splice with column 1 as read.
                            chaineSQL = Moteur.ChaineNoFiness + ligne.Substring(0, 17) + readerSQLite[1].ToString().PadLeft(10, '0') + ligne.Substring(27);
                            fichierDestination.WriteLine(chaineSQL);
                            break;
                        }
                    }
                }

                // Readers closed before the second phase; the writer stays open for it.
                readerSQLite.Close();
                fichierInitial.Close();

                // Second reading query, assembled from three localized parts.
                attachQuery = LocalizedStrings.GetString(30546);
                attachQuery += LocalizedStrings.GetString(30736);
                attachQuery += LocalizedStrings.GetString(30902);
                sqlCmd.CommandText = attachQuery;
                readerSQLite = sqlCmd.ExecuteReader();
                // Rescans the archive from the start for the second phase.
                fichierInitial = new StreamReader(MoteurGenrsa.FichierMedArchive, Encoding.Default);

                while (readerSQLite.Read())
                {
                    while ((ligne = fichierInitial.ReadLine()) != null)
                    {
                        if (ligne.Substring(17, 10) == readerSQLite[0].ToString())
                        {
                            // Example: counter 120 and column 1 = '2' give 122, written as
                            // '0000000122' at characters 17 to 26.
                            compteur = MoteurGenrsa.CompteurReindexationRsa + Convert.ToInt32(readerSQLite[1].ToString());
                            chaineSQL = Moteur.ChaineNoFiness + ligne.Substring(0, 17) + compteur.ToString().PadLeft(10, '0') + ligne.Substring(27);
                            fichierDestination.WriteLine(chaineSQL);
                            break;
                        }
                    }
                }

                return true;    // Réindexation OK
            }
            catch (Exception eSQLite)
            {
                // Error path for either phase.
                string messageErreur = LocalizedStrings.GetString(30976);
                messageErreur += LocalizedStrings.GetString(31130);
                messageErreur += Environment.NewLine + Environment.NewLine + eSQLite.Message;
                MessageBox.Show(messageErreur, LocalizedStrings.GetString(31188), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;   // Problème de réindexation
            }
            finally
            {
                // Closes whichever reader and stream instances are current.
                if (readerSQLite != null) readerSQLite.Close();
                if (fichierDestination != null) fichierDestination.Close();
                if (fichierInitial != null) fichierInitial.Close();
                if (sqlCmd != null) sqlCmd.Dispose();
                if (sqlCx != null) sqlCx.Close();
            }
        }

        /// <summary>
        /// Réindexation du fichier DMI avant traitement
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool ExportDmiBefore()
        {
            // DMI archive in the same two phases as ExportMedBefore.
            SQLiteConnection sqlCx = null;
            SQLiteCommand sqlCmd = null;
            SQLiteDataReader readerSQLite = null;
            StreamWriter fichierDestination = null;
            StreamReader fichierInitial = null;
            String ligne = null;
            String chaineSQL = null;
            String attachQuery = null;
            int compteur = 0;

            try
            {
                sqlCx = new SQLiteConnection(LocalizedStrings.GetString(31310)
                + Quatevia.Pmsi.Lamda.Donnees.paramSQLite.BaseSQLite + LocalizedStrings.GetString(31338));
                sqlCx.Open();
                sqlCmd = sqlCx.CreateCommand();
                // Preparatory statement, executed before any reading query.
                sqlCmd.CommandText = LocalizedStrings.GetString(31450);

                sqlCmd.ExecuteNonQuery();

                string attachQueryIndex = LocalizedStrings.GetString(31742);
                string attachQueryIndex1 = LocalizedStrings.GetString(31898);
                // First reading query from three parts.
                attachQuery = LocalizedStrings.GetString(31582) + attachQueryIndex + attachQueryIndex1;

                sqlCmd.CommandText = attachQuery;
                readerSQLite = sqlCmd.ExecuteReader();

                // Missing DMI archive: success, no output, no second phase.
                if (System.IO.File.Exists(MoteurGenrsa.FichierDmiArchive) == false) return true;   // Si pas de fichier DMI : sortie OK

                fichierDestination = new StreamWriter(MoteurGenrsa.FichierDMIBefore, false, Encoding.Default);
                fichierInitial = new StreamReader(MoteurGenrsa.FichierDmiArchive, Encoding.Default);

                while (readerSQLite.Read())
                {
                    while ((ligne = fichierInitial.ReadLine()) != null)
                    {
                        // Characters 17 to 26 compared with column 0.
                        if (ligne.Substring(17, 10) == readerSQLite[0].ToString())
                        {
                            // First phase writes column 1 unchanged.
                            chaineSQL = Moteur.ChaineNoFiness + ligne.Substring(0, 17) + readerSQLite[1].ToString().PadLeft(10, '0') + ligne.Substring(27);
                            fichierDestination.WriteLine(chaineSQL);
                            break;
                        }
                    }
                }

                // Closed so the command and the archive can both be reused for phase two.
                readerSQLite.Close();
                fichierInitial.Close();

                // Second query from three parts.
                attachQuery = LocalizedStrings.GetString(31962);
                attachQuery += LocalizedStrings.GetString(32152);
                attachQuery += LocalizedStrings.GetString(32318);
                sqlCmd.CommandText = attachQuery;
                readerSQLite = sqlCmd.ExecuteReader();
                // Fresh pass over the archive.
                fichierInitial = new StreamReader(MoteurGenrsa.FichierDmiArchive, Encoding.Default);

                while (readerSQLite.Read())
                {
                    while ((ligne = fichierInitial.ReadLine()) != null)
                    {
                        if (ligne.Substring(17, 10) == readerSQLite[0].ToString())
                        {
                            // The shifted value is counter plus column 1, zero-padded to 10.
                            compteur = MoteurGenrsa.CompteurReindexationRsa + Convert.ToInt32(readerSQLite[1].ToString());
                            chaineSQL = Moteur.ChaineNoFiness + ligne.Substring(0, 17) + compteur.ToString().PadLeft(10, '0') + ligne.Substring(27);
                            fichierDestination.WriteLine(chaineSQL);
                            break;
                        }
                    }
                }

                return true;    // Réindexation OK
            }
            catch (Exception eSQLite)
            {
                // Error path.
                string messageErreur = LocalizedStrings.GetString(32392);
                messageErreur += LocalizedStrings.GetString(32530);
                messageErreur += Environment.NewLine + Environment.NewLine + eSQLite.Message;
                MessageBox.Show(messageErreur, LocalizedStrings.GetString(32588), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;   // Problème de réindexation
            }
            finally
            {
                // Final cleanup.
                if (readerSQLite != null) readerSQLite.Close();
                if (fichierDestination != null) fichierDestination.Close();
                if (fichierInitial != null) fichierInitial.Close();
                if (sqlCmd != null) sqlCmd.Dispose();
                if (sqlCx != null) sqlCx.Close();
            }
        }

        /// <summary>
        /// Réindexation du fichier PO avant traitement
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool ExportPoBefore()
        {
            // PO archive in two phases.
            SQLiteConnection sqlCx = null;
            SQLiteCommand sqlCmd = null;
            SQLiteDataReader readerSQLite = null;
            StreamWriter fichierDestination = null;
            StreamReader fichierInitial = null;
            String ligne = null;
            String chaineSQL = null;
            String attachQuery = null;
            int compteur = 0;

            try
            {
                sqlCx = new SQLiteConnection(LocalizedStrings.GetString(32694)
                + Quatevia.Pmsi.Lamda.Donnees.paramSQLite.BaseSQLite + LocalizedStrings.GetString(32722));
                sqlCx.Open();
                sqlCmd = sqlCx.CreateCommand();
                // Preparatory statement.
                sqlCmd.CommandText = LocalizedStrings.GetString(32834);

                sqlCmd.ExecuteNonQuery();

                string attachQueryIndex = LocalizedStrings.GetString(33122);
                string attachQueryIndex1 = LocalizedStrings.GetString(33274);
                // First reading query from three parts.
                attachQuery = LocalizedStrings.GetString(32962) + attachQueryIndex + attachQueryIndex1;

                sqlCmd.CommandText = attachQuery;
                readerSQLite = sqlCmd.ExecuteReader();

                // Missing PO archive: success without output.
                if (System.IO.File.Exists(MoteurGenrsa.FichierPOArchive) == false) return true;   // Si pas de fichier PO : sortie OK

                fichierDestination = new StreamWriter(MoteurGenrsa.FichierPOBefore, false, Encoding.Default);
                fichierInitial = new StreamReader(MoteurGenrsa.FichierPOArchive, Encoding.Default);

                while (readerSQLite.Read())
                {
                    while ((ligne = fichierInitial.ReadLine()) != null)
                    {
                        // Match on characters 17 to 26.
                        if (ligne.Substring(17, 10) == readerSQLite[0].ToString())
                        {
                            // Column 1 as read.
                            chaineSQL = Moteur.ChaineNoFiness + ligne.Substring(0, 17) + readerSQLite[1].ToString().PadLeft(10, '0') + ligne.Substring(27);
                            fichierDestination.WriteLine(chaineSQL);
                            break;
                        }
                    }
                }

                // Close before phase two; the writer stays open.
                readerSQLite.Close();
                fichierInitial.Close();

                // Second query from three parts.
                attachQuery = LocalizedStrings.GetString(33338);
                attachQuery += LocalizedStrings.GetString(33528);
                attachQuery += LocalizedStrings.GetString(33690);
                sqlCmd.CommandText = attachQuery;
                readerSQLite = sqlCmd.ExecuteReader();
                // The archive is read again from line one.
                fichierInitial = new StreamReader(MoteurGenrsa.FichierPOArchive, Encoding.Default);

                while (readerSQLite.Read())
                {
                    while ((ligne = fichierInitial.ReadLine()) != null)
                    {
                        if (ligne.Substring(17, 10) == readerSQLite[0].ToString())
                        {
                            // Counter plus column 1, for example 120 + 4 = 124, written as
                            // '0000000124'.
                            compteur = MoteurGenrsa.CompteurReindexationRsa + Convert.ToInt32(readerSQLite[1].ToString());
                            chaineSQL = Moteur.ChaineNoFiness + ligne.Substring(0, 17) + compteur.ToString().PadLeft(10, '0') + ligne.Substring(27);
                            fichierDestination.WriteLine(chaineSQL);
                            break;
                        }
                    }
                }

                return true;    // Réindexation OK
            }
            catch (Exception eSQLite)
            {
                // Error path.
                string messageErreur = LocalizedStrings.GetString(33764);
                messageErreur += LocalizedStrings.GetString(33900);
                messageErreur += Environment.NewLine + Environment.NewLine + eSQLite.Message;
                MessageBox.Show(messageErreur, LocalizedStrings.GetString(33958), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;   // Problème de réindexation
            }
            finally
            {
                // Final cleanup.
                if (readerSQLite != null) readerSQLite.Close();
                if (fichierDestination != null) fichierDestination.Close();
                if (fichierInitial != null) fichierInitial.Close();
                if (sqlCmd != null) sqlCmd.Dispose();
                if (sqlCx != null) sqlCx.Close();
            }
        }

        /// <summary>
        /// Réindexation du fichier PIE avant traitement
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool ExportPieBefore()
        {
            // PIE archive in two phases.
            SQLiteConnection sqlCx = null;
            SQLiteCommand sqlCmd = null;
            SQLiteDataReader readerSQLite = null;
            StreamWriter fichierDestination = null;
            StreamReader fichierInitial = null;
            String ligne = null;
            String chaineSQL = null;
            String attachQuery = null;
            int compteur = 0;

            try
            {
                sqlCx = new SQLiteConnection(LocalizedStrings.GetString(34062)
                + Quatevia.Pmsi.Lamda.Donnees.paramSQLite.BaseSQLite + LocalizedStrings.GetString(34090));
                sqlCx.Open();
                sqlCmd = sqlCx.CreateCommand();
                // Preparatory statement.
                sqlCmd.CommandText = LocalizedStrings.GetString(34202);

                sqlCmd.ExecuteNonQuery();

                string attachQueryIndex = LocalizedStrings.GetString(34494);
                string attachQueryIndex1 = LocalizedStrings.GetString(34650);
                // First reading query.
                attachQuery = LocalizedStrings.GetString(34334) + attachQueryIndex + attachQueryIndex1;

                sqlCmd.CommandText = attachQuery;
                readerSQLite = sqlCmd.ExecuteReader();

                // Missing PIE archive: success without output.
                if (System.IO.File.Exists(MoteurGenrsa.FichierPIEArchive) == false) return true;   // Si pas de fichier PIE : sortie OK

                fichierDestination = new StreamWriter(MoteurGenrsa.FichierPIEBefore, false, Encoding.Default);
                fichierInitial = new StreamReader(MoteurGenrsa.FichierPIEArchive, Encoding.Default);

                while (readerSQLite.Read())
                {
                    while ((ligne = fichierInitial.ReadLine()) != null)
                    {
                        // Match on characters 17 to 26.
                        if (ligne.Substring(17, 10) == readerSQLite[0].ToString())
                        {
                            // Column 1 as read.
                            chaineSQL = Moteur.ChaineNoFiness + ligne.Substring(0, 17) + readerSQLite[1].ToString().PadLeft(10, '0') + ligne.Substring(27);
                            fichierDestination.WriteLine(chaineSQL);
                            break;
                        }
                    }
                }

                // Close before phase two.
                readerSQLite.Close();
                fichierInitial.Close();

                // Second query.
                attachQuery = LocalizedStrings.GetString(34714);
                attachQuery += LocalizedStrings.GetString(34904);
                attachQuery += LocalizedStrings.GetString(35070);
                sqlCmd.CommandText = attachQuery;
                readerSQLite = sqlCmd.ExecuteReader();
                // Archive reopened from the start.
                fichierInitial = new StreamReader(MoteurGenrsa.FichierPIEArchive, Encoding.Default);

                while (readerSQLite.Read())
                {
                    while ((ligne = fichierInitial.ReadLine()) != null)
                    {
                        if (ligne.Substring(17, 10) == readerSQLite[0].ToString())
                        {
                            // Shifted by the RSA counter.
                            compteur = MoteurGenrsa.CompteurReindexationRsa + Convert.ToInt32(readerSQLite[1].ToString());
                            chaineSQL = Moteur.ChaineNoFiness + ligne.Substring(0, 17) + compteur.ToString().PadLeft(10, '0') + ligne.Substring(27);
                            fichierDestination.WriteLine(chaineSQL);
                            break;
                        }
                    }
                }

                return true;    // Réindexation OK
            }
            catch (Exception eSQLite)
            {
                // Error path.
                string messageErreur = LocalizedStrings.GetString(35144);
                messageErreur += LocalizedStrings.GetString(35282);
                messageErreur += Environment.NewLine + Environment.NewLine + eSQLite.Message;
                MessageBox.Show(messageErreur, LocalizedStrings.GetString(35340), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;   // Problème de réindexation
            }
            finally
            {
                // Final cleanup.
                if (readerSQLite != null) readerSQLite.Close();
                if (fichierDestination != null) fichierDestination.Close();
                if (fichierInitial != null) fichierInitial.Close();
                if (sqlCmd != null) sqlCmd.Dispose();
                if (sqlCx != null) sqlCx.Close();
            }
        }

        /// <summary>
        /// Réindexation du fichier DIAP avant traitement
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool ExportDiapBefore()
        {
            // DIAP archive in two phases.
            SQLiteConnection sqlCx = null;
            SQLiteCommand sqlCmd = null;
            SQLiteDataReader readerSQLite = null;
            StreamWriter fichierDestination = null;
            StreamReader fichierInitial = null;
            String ligne = null;
            String chaineSQL = null;
            String attachQuery = null;
            int compteur = 0;

            try
            {
                sqlCx = new SQLiteConnection(LocalizedStrings.GetString(35446)
                + Quatevia.Pmsi.Lamda.Donnees.paramSQLite.BaseSQLite + LocalizedStrings.GetString(35474));
                sqlCx.Open();
                sqlCmd = sqlCx.CreateCommand();
                // Preparatory statement.
                sqlCmd.CommandText = LocalizedStrings.GetString(35586);

                sqlCmd.ExecuteNonQuery();

                string attachQueryIndex = LocalizedStrings.GetString(35882);
                string attachQueryIndex1 = LocalizedStrings.GetString(36042);
                // First reading query.
                attachQuery = LocalizedStrings.GetString(35722) + attachQueryIndex + attachQueryIndex1;

                sqlCmd.CommandText = attachQuery;
                readerSQLite = sqlCmd.ExecuteReader();

                // Missing DIAP archive: success without output.
                if (System.IO.File.Exists(MoteurGenrsa.FichierDiapArchive) == false) return true;   // Si pas de fichier DIAP : sortie OK

                fichierDestination = new StreamWriter(MoteurGenrsa.FichierDiapBefore, false, Encoding.Default);
                fichierInitial = new StreamReader(MoteurGenrsa.FichierDiapArchive, Encoding.Default);

                while (readerSQLite.Read())
                {
                    while ((ligne = fichierInitial.ReadLine()) != null)
                    {
                        // Match on characters 17 to 26.
                        if (ligne.Substring(17, 10) == readerSQLite[0].ToString())
                        {
                            // Column 1 as read.
                            chaineSQL = Moteur.ChaineNoFiness + ligne.Substring(0, 17) + readerSQLite[1].ToString().PadLeft(10, '0') + ligne.Substring(27);
                            fichierDestination.WriteLine(chaineSQL);
                            break;
                        }
                    }
                }

                // Close before phase two.
                readerSQLite.Close();
                fichierInitial.Close();

                // Second query.
                attachQuery = LocalizedStrings.GetString(36106);
                attachQuery += LocalizedStrings.GetString(36296);
                attachQuery += LocalizedStrings.GetString(36466);
                sqlCmd.CommandText = attachQuery;
                readerSQLite = sqlCmd.ExecuteReader();
                // Archive reopened from the start.
                fichierInitial = new StreamReader(MoteurGenrsa.FichierDiapArchive, Encoding.Default);

                while (readerSQLite.Read())
                {
                    while ((ligne = fichierInitial.ReadLine()) != null)
                    {
                        if (ligne.Substring(17, 10) == readerSQLite[0].ToString())
                        {
                            // Shifted by the RSA counter.
                            compteur = MoteurGenrsa.CompteurReindexationRsa + Convert.ToInt32(readerSQLite[1].ToString());
                            chaineSQL = Moteur.ChaineNoFiness + ligne.Substring(0, 17) + compteur.ToString().PadLeft(10, '0') + ligne.Substring(27);
                            fichierDestination.WriteLine(chaineSQL);
                            break;
                        }
                    }
                }

                return true;    // Réindexation OK
            }
            catch (Exception eSQLite)
            {
                // Error path.
                string messageErreur = LocalizedStrings.GetString(36540);
                messageErreur += LocalizedStrings.GetString(36714);
                messageErreur += Environment.NewLine + Environment.NewLine + eSQLite.Message;
                MessageBox.Show(messageErreur, LocalizedStrings.GetString(36772), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;   // Problème de réindexation
            }
            finally
            {
                // Final cleanup.
                if (readerSQLite != null) readerSQLite.Close();
                if (fichierDestination != null) fichierDestination.Close();
                if (fichierInitial != null) fichierInitial.Close();
                if (sqlCmd != null) sqlCmd.Dispose();
                if (sqlCx != null) sqlCx.Close();
            }
        }

        /// <summary>
        /// Réindexation du fichier MEDATU avant traitement
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool ExportMedAtuBefore()
        {
            // MEDATU archive in two phases.
            SQLiteConnection sqlCx = null;
            SQLiteCommand sqlCmd = null;
            SQLiteDataReader readerSQLite = null;
            StreamWriter fichierDestination = null;
            StreamReader fichierInitial = null;
            String ligne = null;
            String chaineSQL = null;
            String attachQuery = null;
            int compteur = 0;

            try
            {
                sqlCx = new SQLiteConnection(LocalizedStrings.GetString(36922)
                + Quatevia.Pmsi.Lamda.Donnees.paramSQLite.BaseSQLite + LocalizedStrings.GetString(36950));
                sqlCx.Open();
                sqlCmd = sqlCx.CreateCommand();
                // Preparatory statement.
                sqlCmd.CommandText = LocalizedStrings.GetString(37062);

                sqlCmd.ExecuteNonQuery();

                string attachQueryIndex = LocalizedStrings.GetString(37366);
                string attachQueryIndex1 = LocalizedStrings.GetString(37534);
                // First reading query.
                attachQuery = LocalizedStrings.GetString(37206) + attachQueryIndex + attachQueryIndex1;

                sqlCmd.CommandText = attachQuery;
                readerSQLite = sqlCmd.ExecuteReader();

                // Missing MEDATU archive: success without output.
                if (System.IO.File.Exists(MoteurGenrsa.FichierMedAtuArchive) == false) return true;   // Si pas de fichier ATU : sortie OK

                fichierDestination = new StreamWriter(MoteurGenrsa.FichierMEDAtuBefore, false, Encoding.Default);
                fichierInitial = new StreamReader(MoteurGenrsa.FichierMedAtuArchive, Encoding.Default);

                while (readerSQLite.Read())
                {
                    while ((ligne = fichierInitial.ReadLine()) != null)
                    {
                        // Match on characters 17 to 26.
                        if (ligne.Substring(17, 10) == readerSQLite[0].ToString())
                        {
                            // Column 1 as read.
                            chaineSQL = Moteur.ChaineNoFiness + ligne.Substring(0, 17) + readerSQLite[1].ToString().PadLeft(10, '0') + ligne.Substring(27);
                            fichierDestination.WriteLine(chaineSQL);
                            break;
                        }
                    }
                }

                // Close before phase two.
                readerSQLite.Close();
                fichierInitial.Close();

                // Second query.
                attachQuery = LocalizedStrings.GetString(37598);
                attachQuery += LocalizedStrings.GetString(37788);
                attachQuery += LocalizedStrings.GetString(37966);
                sqlCmd.CommandText = attachQuery;
                readerSQLite = sqlCmd.ExecuteReader();
                // Archive reopened from the start.
                fichierInitial = new StreamReader(MoteurGenrsa.FichierMedAtuArchive, Encoding.Default);

                while (readerSQLite.Read())
                {
                    while ((ligne = fichierInitial.ReadLine()) != null)
                    {
                        if (ligne.Substring(17, 10) == readerSQLite[0].ToString())
                        {
                            // Shifted by the RSA counter.
                            compteur = MoteurGenrsa.CompteurReindexationRsa + Convert.ToInt32(readerSQLite[1].ToString());
                            chaineSQL = Moteur.ChaineNoFiness + ligne.Substring(0, 17) + compteur.ToString().PadLeft(10, '0') + ligne.Substring(27);
                            fichierDestination.WriteLine(chaineSQL);
                            break;
                        }
                    }
                }

                return true;    // Réindexation OK
            }
            catch (Exception eSQLite)
            {
                // Error path.
                string messageErreur = LocalizedStrings.GetString(38040);
                messageErreur += LocalizedStrings.GetString(38202);
                messageErreur += Environment.NewLine + Environment.NewLine + eSQLite.Message;
                MessageBox.Show(messageErreur, LocalizedStrings.GetString(38260), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;   // Problème de réindexation
            }
            finally
            {
                // Final cleanup.
                if (readerSQLite != null) readerSQLite.Close();
                if (fichierDestination != null) fichierDestination.Close();
                if (fichierInitial != null) fichierInitial.Close();
                if (sqlCmd != null) sqlCmd.Dispose();
                if (sqlCx != null) sqlCx.Close();
            }
        }

        /// <summary>
        /// Réindexation du fichier MEDTHROMBO avant traitement
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool ExportMedThromboBefore()
        {
            // MEDTHROMBO archive in two phases.
            SQLiteConnection sqlCx = null;
            SQLiteCommand sqlCmd = null;
            SQLiteDataReader readerSQLite = null;
            StreamWriter fichierDestination = null;
            StreamReader fichierInitial = null;
            String ligne = null;
            String chaineSQL = null;
            String attachQuery = null;
            int compteur = 0;

            try
            {
                sqlCx = new SQLiteConnection(LocalizedStrings.GetString(38390)
                + Quatevia.Pmsi.Lamda.Donnees.paramSQLite.BaseSQLite + LocalizedStrings.GetString(38418));
                sqlCx.Open();
                sqlCmd = sqlCx.CreateCommand();
                // Preparatory statement.
                sqlCmd.CommandText = LocalizedStrings.GetString(38530);

                sqlCmd.ExecuteNonQuery();

                string attachQueryIndex = LocalizedStrings.GetString(38850);
                string attachQueryIndex1 = LocalizedStrings.GetString(39034);
                // First reading query.
                attachQuery = LocalizedStrings.GetString(38690) + attachQueryIndex + attachQueryIndex1;

                sqlCmd.CommandText = attachQuery;
                readerSQLite = sqlCmd.ExecuteReader();

                // Missing MEDTHROMBO archive: success without output.
                if (System.IO.File.Exists(MoteurGenrsa.FichierMedThromboArchive) == false) return true;   // Si pas de fichier THROMBO : sortie OK

                fichierDestination = new StreamWriter(MoteurGenrsa.FichierMEDThromboBefore, false, Encoding.Default);
                fichierInitial = new StreamReader(MoteurGenrsa.FichierMedThromboArchive, Encoding.Default);

                while (readerSQLite.Read())
                {
                    while ((ligne = fichierInitial.ReadLine()) != null)
                    {
                        // Match on characters 17 to 26.
                        if (ligne.Substring(17, 10) == readerSQLite[0].ToString())
                        {
                            // Column 1 as read.
                            chaineSQL = Moteur.ChaineNoFiness + ligne.Substring(0, 17) + readerSQLite[1].ToString().PadLeft(10, '0') + ligne.Substring(27);
                            fichierDestination.WriteLine(chaineSQL);
                            break;
                        }
                    }
                }

                // Close before phase two.
                readerSQLite.Close();
                fichierInitial.Close();

                // Second query.
                attachQuery = LocalizedStrings.GetString(39098);
                attachQuery += LocalizedStrings.GetString(39288);
                attachQuery += LocalizedStrings.GetString(39482);
                sqlCmd.CommandText = attachQuery;
                readerSQLite = sqlCmd.ExecuteReader();
                // Archive reopened from the start.
                fichierInitial = new StreamReader(MoteurGenrsa.FichierMedThromboArchive, Encoding.Default);

                while (readerSQLite.Read())
                {
                    while ((ligne = fichierInitial.ReadLine()) != null)
                    {
                        if (ligne.Substring(17, 10) == readerSQLite[0].ToString())
                        {
                            // Shifted by the RSA counter.
                            compteur = MoteurGenrsa.CompteurReindexationRsa + Convert.ToInt32(readerSQLite[1].ToString());
                            chaineSQL = Moteur.ChaineNoFiness + ligne.Substring(0, 17) + compteur.ToString().PadLeft(10, '0') + ligne.Substring(27);
                            fichierDestination.WriteLine(chaineSQL);
                            break;
                        }
                    }
                }

                return true;    // Réindexation OK
            }
            catch (Exception eSQLite)
            {
                // Error path.
                string messageErreur = LocalizedStrings.GetString(39556);
                messageErreur += LocalizedStrings.GetString(39748);
                messageErreur += Environment.NewLine + Environment.NewLine + eSQLite.Message;
                MessageBox.Show(messageErreur, LocalizedStrings.GetString(39806), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;   // Problème de réindexation
            }
            finally
            {
                // Final cleanup.
                if (readerSQLite != null) readerSQLite.Close();
                if (fichierDestination != null) fichierDestination.Close();
                if (fichierInitial != null) fichierInitial.Close();
                if (sqlCmd != null) sqlCmd.Dispose();
                if (sqlCx != null) sqlCx.Close();
            }
        }

        /// <summary>
        /// Réindexation du fichier ProthesePIP avant traitement
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool ExportProthesePipBefore()
        {
            // ProthesePIP archive in two phases.
            SQLiteConnection sqlCx = null;
            SQLiteCommand sqlCmd = null;
            SQLiteDataReader readerSQLite = null;
            StreamWriter fichierDestination = null;
            StreamReader fichierInitial = null;
            String ligne = null;
            String chaineSQL = null;
            String attachQuery = null;
            int compteur = 0;

            try
            {
                sqlCx = new SQLiteConnection(LocalizedStrings.GetString(39966)
                + Quatevia.Pmsi.Lamda.Donnees.paramSQLite.BaseSQLite + LocalizedStrings.GetString(39994));
                sqlCx.Open();
                sqlCmd = sqlCx.CreateCommand();
                // Preparatory statement.
                sqlCmd.CommandText = LocalizedStrings.GetString(40106);

                sqlCmd.ExecuteNonQuery();

                string attachQueryIndex = LocalizedStrings.GetString(40430);
                string attachQueryIndex1 = LocalizedStrings.GetString(40618);
                // First reading query.
                attachQuery = LocalizedStrings.GetString(40270) + attachQueryIndex + attachQueryIndex1;

                sqlCmd.CommandText = attachQuery;
                readerSQLite = sqlCmd.ExecuteReader();

                // Missing ProthesePIP archive: success without output.
                if (System.IO.File.Exists(MoteurGenrsa.FichierProthesePIPArchive) == false) return true;   // Si pas de fichier ProthesePIP : sortie OK

                fichierDestination = new StreamWriter(MoteurGenrsa.FichierProthesePIPBefore, false, Encoding.Default);
                fichierInitial = new StreamReader(MoteurGenrsa.FichierProthesePIPArchive, Encoding.Default);

                while (readerSQLite.Read())
                {
                    while ((ligne = fichierInitial.ReadLine()) != null)
                    {
                        // Match on characters 17 to 26.
                        if (ligne.Substring(17, 10) == readerSQLite[0].ToString())
                        {
                            // Column 1 as read.
                            chaineSQL = Moteur.ChaineNoFiness + ligne.Substring(0, 17) + readerSQLite[1].ToString().PadLeft(10, '0') + ligne.Substring(27);
                            fichierDestination.WriteLine(chaineSQL);
                            break;
                        }
                    }
                }

                // Close before phase two.
                readerSQLite.Close();
                fichierInitial.Close();

                // Second query.
                attachQuery = LocalizedStrings.GetString(40682);
                attachQuery += LocalizedStrings.GetString(40872);
                attachQuery += LocalizedStrings.GetString(41070);
                sqlCmd.CommandText = attachQuery;
                readerSQLite = sqlCmd.ExecuteReader();
                // Archive reopened from the start.
                fichierInitial = new StreamReader(MoteurGenrsa.FichierProthesePIPArchive, Encoding.Default);

                while (readerSQLite.Read())
                {
                    while ((ligne = fichierInitial.ReadLine()) != null)
                    {
                        if (ligne.Substring(17, 10) == readerSQLite[0].ToString())
                        {
                            // Shifted by the RSA counter.
                            compteur = MoteurGenrsa.CompteurReindexationRsa + Convert.ToInt32(readerSQLite[1].ToString());
                            chaineSQL = Moteur.ChaineNoFiness + ligne.Substring(0, 17) + compteur.ToString().PadLeft(10, '0') + ligne.Substring(27);
                            fichierDestination.WriteLine(chaineSQL);
                            break;
                        }
                    }
                }

                return true;    // Réindexation OK
            }
            catch (Exception eSQLite)
            {
                // Error path.
                string messageErreur = LocalizedStrings.GetString(41144);
                messageErreur += LocalizedStrings.GetString(41302);
                messageErreur += Environment.NewLine + Environment.NewLine + eSQLite.Message;
                MessageBox.Show(messageErreur, LocalizedStrings.GetString(41360), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;   // Problème de réindexation
            }
            finally
            {
                // Final cleanup.
                if (readerSQLite != null) readerSQLite.Close();
                if (fichierDestination != null) fichierDestination.Close();
                if (fichierInitial != null) fichierInitial.Close();
                if (sqlCmd != null) sqlCmd.Dispose();
                if (sqlCx != null) sqlCx.Close();
            }
        }

        /// <summary>
        /// Réindexation du fichier ORP avant traitement
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool ExportOrpBefore()
        {
            // ORP archive in two phases.
            SQLiteConnection sqlCx = null;
            SQLiteCommand sqlCmd = null;
            SQLiteDataReader readerSQLite = null;
            StreamWriter fichierDestination = null;
            StreamReader fichierInitial = null;
            String ligne = null;
            String chaineSQL = null;
            String attachQuery = null;
            int compteur = 0;

            try
            {
                sqlCx = new SQLiteConnection(LocalizedStrings.GetString(41486)
                + Quatevia.Pmsi.Lamda.Donnees.paramSQLite.BaseSQLite + LocalizedStrings.GetString(41514));
                sqlCx.Open();
                sqlCmd = sqlCx.CreateCommand();
                // Preparatory statement.
                sqlCmd.CommandText = LocalizedStrings.GetString(41626);

                sqlCmd.ExecuteNonQuery();

                string attachQueryIndex = LocalizedStrings.GetString(41918);
                string attachQueryIndex1 = LocalizedStrings.GetString(42074);
                // First reading query.
                attachQuery = LocalizedStrings.GetString(41758) + attachQueryIndex + attachQueryIndex1;

                sqlCmd.CommandText = attachQuery;
                readerSQLite = sqlCmd.ExecuteReader();

                // Missing ORP archive: success without output.
                if (System.IO.File.Exists(MoteurGenrsa.FichierOrpArchive) == false) return true;   // Si pas de fichier ORP : sortie OK

                fichierDestination = new StreamWriter(MoteurGenrsa.FichierORPBefore, false, Encoding.Default);
                fichierInitial = new StreamReader(MoteurGenrsa.FichierOrpArchive, Encoding.Default);

                while (readerSQLite.Read())
                {
                    while ((ligne = fichierInitial.ReadLine()) != null)
                    {
                        // Match on characters 17 to 26.
                        if (ligne.Substring(17, 10) == readerSQLite[0].ToString())
                        {
                            // Column 1 as read.
                            chaineSQL = Moteur.ChaineNoFiness + ligne.Substring(0, 17) + readerSQLite[1].ToString().PadLeft(10, '0') + ligne.Substring(27);
                            fichierDestination.WriteLine(chaineSQL);
                            break;
                        }
                    }
                }

                // Close before phase two.
                readerSQLite.Close();
                fichierInitial.Close();

                // Second query.
                attachQuery = LocalizedStrings.GetString(42138);
                attachQuery += LocalizedStrings.GetString(42328);
                attachQuery += LocalizedStrings.GetString(42494);
                sqlCmd.CommandText = attachQuery;
                readerSQLite = sqlCmd.ExecuteReader();
                // Archive reopened from the start.
                fichierInitial = new StreamReader(MoteurGenrsa.FichierOrpArchive, Encoding.Default);

                while (readerSQLite.Read())
                {
                    while ((ligne = fichierInitial.ReadLine()) != null)
                    {
                        if (ligne.Substring(17, 10) == readerSQLite[0].ToString())
                        {
                            // Shifted by the RSA counter.
                            compteur = MoteurGenrsa.CompteurReindexationRsa + Convert.ToInt32(readerSQLite[1].ToString());
                            chaineSQL = Moteur.ChaineNoFiness + ligne.Substring(0, 17) + compteur.ToString().PadLeft(10, '0') + ligne.Substring(27);
                            fichierDestination.WriteLine(chaineSQL);
                            break;
                        }
                    }
                }

                return true;    // Réindexation OK
            }
            catch (Exception eSQLite)
            {
                // Error path.
                string messageErreur = LocalizedStrings.GetString(42568);
                messageErreur += LocalizedStrings.GetString(42706);
                messageErreur += Environment.NewLine + Environment.NewLine + eSQLite.Message;
                MessageBox.Show(messageErreur, LocalizedStrings.GetString(42764), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;   // Problème de réindexation
            }
            finally
            {
                // Final cleanup.
                if (readerSQLite != null) readerSQLite.Close();
                if (fichierDestination != null) fichierDestination.Close();
                if (fichierInitial != null) fichierInitial.Close();
                if (sqlCmd != null) sqlCmd.Dispose();
                if (sqlCx != null) sqlCx.Close();
            }
        }

        /// <summary>
        /// Réindexation du fichier ENQ avant traitement
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool ExportEnqBefore()
        {
            // ENQ archive in two phases, the last optional Before file.
            SQLiteConnection sqlCx = null;
            SQLiteCommand sqlCmd = null;
            SQLiteDataReader readerSQLite = null;
            StreamWriter fichierDestination = null;
            StreamReader fichierInitial = null;
            String ligne = null;
            String chaineSQL = null;
            String attachQuery = null;
            int compteur = 0;

            try
            {
                sqlCx = new SQLiteConnection(LocalizedStrings.GetString(42870)
                + Quatevia.Pmsi.Lamda.Donnees.paramSQLite.BaseSQLite + LocalizedStrings.GetString(42898));
                sqlCx.Open();
                sqlCmd = sqlCx.CreateCommand();
                // Preparatory statement.
                sqlCmd.CommandText = LocalizedStrings.GetString(43010);

                sqlCmd.ExecuteNonQuery();

                string attachQueryIndex = LocalizedStrings.GetString(43302);
                string attachQueryIndex1 = LocalizedStrings.GetString(43458);
                // First reading query.
                attachQuery = LocalizedStrings.GetString(43142) + attachQueryIndex + attachQueryIndex1;

                sqlCmd.CommandText = attachQuery;
                readerSQLite = sqlCmd.ExecuteReader();

                // Missing ENQ archive: success without output.
                if (System.IO.File.Exists(MoteurGenrsa.FichierEnqArchive) == false) return true;   // Si pas de fichier ENQ : sortie OK

                fichierDestination = new StreamWriter(MoteurGenrsa.FichierEnqBefore, false, Encoding.Default);
                fichierInitial = new StreamReader(MoteurGenrsa.FichierEnqArchive, Encoding.Default);

                while (readerSQLite.Read())
                {
                    while ((ligne = fichierInitial.ReadLine()) != null)
                    {
                        // Match on characters 17 to 26.
                        if (ligne.Substring(17, 10) == readerSQLite[0].ToString())
                        {
                            // Column 1 as read.
                            chaineSQL = Moteur.ChaineNoFiness + ligne.Substring(0, 17) + readerSQLite[1].ToString().PadLeft(10, '0') + ligne.Substring(27);
                            fichierDestination.WriteLine(chaineSQL);
                            break;
                        }
                    }
                }

                // Close before phase two.
                readerSQLite.Close();
                fichierInitial.Close();

                // Second query.
                attachQuery = LocalizedStrings.GetString(43522);
                attachQuery += LocalizedStrings.GetString(43712);
                attachQuery += LocalizedStrings.GetString(43878);
                sqlCmd.CommandText = attachQuery;
                readerSQLite = sqlCmd.ExecuteReader();
                // Archive reopened from the start.
                fichierInitial = new StreamReader(MoteurGenrsa.FichierEnqArchive, Encoding.Default);

                while (readerSQLite.Read())
                {
                    while ((ligne = fichierInitial.ReadLine()) != null)
                    {
                        if (ligne.Substring(17, 10) == readerSQLite[0].ToString())
                        {
                            // Shifted by the RSA counter.
                            compteur = MoteurGenrsa.CompteurReindexationRsa + Convert.ToInt32(readerSQLite[1].ToString());
                            chaineSQL = Moteur.ChaineNoFiness + ligne.Substring(0, 17) + compteur.ToString().PadLeft(10, '0') + ligne.Substring(27);
                            fichierDestination.WriteLine(chaineSQL);
                            break;
                        }
                    }
                }

                return true;    // Réindexation OK
            }
            catch (Exception eSQLite)
            {
                // Error path.
                string messageErreur = LocalizedStrings.GetString(43952);
                messageErreur += LocalizedStrings.GetString(44090);
                messageErreur += Environment.NewLine + Environment.NewLine + eSQLite.Message;
                MessageBox.Show(messageErreur, LocalizedStrings.GetString(44148), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;   // Problème de réindexation
            }
            finally
            {
                // Final cleanup.
                if (readerSQLite != null) readerSQLite.Close();
                if (fichierDestination != null) fichierDestination.Close();
                if (fichierInitial != null) fichierInitial.Close();
                if (sqlCmd != null) sqlCmd.Dispose();
                if (sqlCx != null) sqlCx.Close();
            }
        }

        /// <summary>
        /// Génération du fichier d'import STA avant traitement
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool ExportStaBefore()
        {
            // STA before processing: two query result sets written one after the other into
            // FichierSTABefore.
            SQLiteConnection sqlCx = null;
            SQLiteCommand sqlCmd = null;
            SQLiteDataReader loadReaderSQLite = null;
            StreamWriter fichierDestination = null;
            String chaineSQL = null;
            int compteur = 0;
            bool retour;

            try
            {
                sqlCx = new SQLiteConnection(LocalizedStrings.GetString(44254)
                + Quatevia.Pmsi.Lamda.Donnees.paramSQLite.BaseSQLite + LocalizedStrings.GetString(44282));
                // The same fragment is inserted into both queries below.
                string fragmentRequete = LocalizedStrings.GetString(44394);
                sqlCx.Open();
                sqlCmd = sqlCx.CreateCommand();
                // First query, built by appending parts in order.
                sqlCmd.CommandText = LocalizedStrings.GetString(44418);
                sqlCmd.CommandText += LocalizedStrings.GetString(44588) + fragmentRequete + LocalizedStrings.GetString(44602);
                sqlCmd.CommandText += LocalizedStrings.GetString(44616);
                sqlCmd.CommandText += LocalizedStrings.GetString(44736);
                loadReaderSQLite = sqlCmd.ExecuteReader();

                // Truncated on each run.
                fichierDestination = new StreamWriter(MoteurGenrsa.FichierSTABefore, false, Encoding.Default);

                while (loadReaderSQLite.Read()) // Chargement du sql résultat dans le fichier de sortie // au niveau des champs
                {
                    // Same layout as ExportStaAfter: prefix, then columns 0 to 4 with only column
                    // 1 zero-padded.
                    chaineSQL = Moteur.ChaineNoFiness + loadReaderSQLite[0].ToString() + loadReaderSQLite[1].ToString().PadLeft(10, '0') +
                        loadReaderSQLite[2].ToString() + loadReaderSQLite[3].ToString() + loadReaderSQLite[4].ToString();
                    fichierDestination.WriteLine(chaineSQL);
                }

                // Closed before the same command is rebuilt; the writer stays open so the second
                // result set follows the first.
                loadReaderSQLite.Close();

                // Assigning CommandText discards the first query before the second is appended
                // piece by piece.
                sqlCmd.CommandText = LocalizedStrings.GetString(44794);
                sqlCmd.CommandText += LocalizedStrings.GetString(44964) + fragmentRequete + LocalizedStrings.GetString(44978);
                sqlCmd.CommandText += LocalizedStrings.GetString(44992);
                sqlCmd.CommandText += LocalizedStrings.GetString(45122);
                loadReaderSQLite = sqlCmd.ExecuteReader();

                while (loadReaderSQLite.Read())
                {
                    // Column 1 is replaced by counter + column 1. Example: 120 + 3 = 123, written
                    // as '0000000123'.
                    compteur = MoteurGenrsa.CompteurReindexationRsa + Convert.ToInt32(loadReaderSQLite[1].ToString());
                    // The other columns are copied exactly as in the first phase.
                    chaineSQL = Moteur.ChaineNoFiness + loadReaderSQLite[0].ToString() + compteur.ToString().PadLeft(10, '0') +
                        loadReaderSQLite[2].ToString() + loadReaderSQLite[3].ToString() + loadReaderSQLite[4].ToString();
                    fichierDestination.WriteLine(chaineSQL);
                }

                retour = true;
            }
            catch (Exception eSQLite)
            {
                // Error path; retour becomes false.
                string messageErreur = LocalizedStrings.GetString(45180);
                messageErreur += LocalizedStrings.GetString(45318);
                messageErreur += Environment.NewLine + Environment.NewLine + eSQLite.Message;
                MessageBox.Show(messageErreur, LocalizedStrings.GetString(45376), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                retour = false;
            }
            finally
            {
                // Closes the second reader and flushes the shared writer.
                if (loadReaderSQLite != null) loadReaderSQLite.Close();
                if (fichierDestination != null) fichierDestination.Close();
                if (sqlCmd != null) sqlCmd.Dispose();
                if (sqlCx != null) sqlCx.Close();
            }
            return retour;
        }

        /// <summary>
        /// Génération du fichier d'import LEG avant traitement
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool ExportLegBefore()
        {
            // LEG before processing: two result sets written in sequence into one file.
            SQLiteConnection sqlCx = null;
            SQLiteCommand sqlCmd = null;
            SQLiteDataReader loadReaderSQLite = null;
            StreamWriter fichierDestination = null;
            String chaineSQL = null;
            int compteur = 0;
            bool retour;

            try
            {
                sqlCx = new SQLiteConnection(LocalizedStrings.GetString(45484)
                + Quatevia.Pmsi.Lamda.Donnees.paramSQLite.BaseSQLite + LocalizedStrings.GetString(45512));
                // Fragment shared by both queries.
                string fragmentRequete = LocalizedStrings.GetString(45624);
                sqlCx.Open();
                sqlCmd = sqlCx.CreateCommand();
                // First query from four appended parts.
                sqlCmd.CommandText = LocalizedStrings.GetString(45648);
                sqlCmd.CommandText += LocalizedStrings.GetString(45824) + fragmentRequete + LocalizedStrings.GetString(45838);
                sqlCmd.CommandText += LocalizedStrings.GetString(45852);
                sqlCmd.CommandText += LocalizedStrings.GetString(45972);
                loadReaderSQLite = sqlCmd.ExecuteReader();

                // Truncated on each run.
                fichierDestination = new StreamWriter(MoteurGenrsa.FichierLEGBefore, false, Encoding.Default);

                while (loadReaderSQLite.Read()) // Chargement du sql résultat dans le fichier de sortie // au niveau des champs
                {
                    // Same layout as ExportLegAfter, with column 3 in the zero-padded slot.
                    chaineSQL = Moteur.ChaineNoFiness + LocalizedStrings.GetString(46030) + loadReaderSQLite[0].ToString() +
                        LocalizedStrings.GetString(46036) + loadReaderSQLite[1].ToString() + LocalizedStrings.GetString(46042) + loadReaderSQLite[2].ToString() +
                        LocalizedStrings.GetString(46048) + loadReaderSQLite[3].ToString().PadLeft(10, '0') + LocalizedStrings.GetString(46054) + loadReaderSQLite[4].ToString() + LocalizedStrings.GetString(46060) +
                        loadReaderSQLite[5].ToString();
                    fichierDestination.WriteLine(chaineSQL);
                }

                // Closed before the command is rebuilt; the writer stays open.
                loadReaderSQLite.Close();

                // Second query, replacing the first.
                sqlCmd.CommandText = LocalizedStrings.GetString(46066);
                sqlCmd.CommandText += LocalizedStrings.GetString(46242) + fragmentRequete + LocalizedStrings.GetString(46256);
                sqlCmd.CommandText += LocalizedStrings.GetString(46270);
                sqlCmd.CommandText += LocalizedStrings.GetString(46400);
                loadReaderSQLite = sqlCmd.ExecuteReader();

                while (loadReaderSQLite.Read())
                {
                    // compteur is counter + column 1; for example 120 + 6 = 126.
                    compteur = MoteurGenrsa.CompteurReindexationRsa + Convert.ToInt32(loadReaderSQLite[1].ToString());
                    // The second phase writes compteur, padded to 10, in the zero-padded slot; the
                    // remaining fields are written as read.
                    chaineSQL = Moteur.ChaineNoFiness + LocalizedStrings.GetString(46458) + loadReaderSQLite[0].ToString() +
                        LocalizedStrings.GetString(46464) + loadReaderSQLite[1].ToString() + LocalizedStrings.GetString(46470) + loadReaderSQLite[2].ToString() +
                        LocalizedStrings.GetString(46476) + compteur.ToString().PadLeft(10, '0') + LocalizedStrings.GetString(46482) + loadReaderSQLite[4].ToString() + LocalizedStrings.GetString(46488) +
                        loadReaderSQLite[5].ToString();
                    fichierDestination.WriteLine(chaineSQL);
                }

                retour = true;
            }
            catch (Exception eSQLite)
            {
                // Error path.
                string messageErreur = LocalizedStrings.GetString(46494);
                messageErreur += LocalizedStrings.GetString(46632);
                messageErreur += Environment.NewLine + Environment.NewLine + eSQLite.Message;
                MessageBox.Show(messageErreur, LocalizedStrings.GetString(46690), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                retour = false;
            }
            finally
            {
                // Release resources.
                if (loadReaderSQLite != null) loadReaderSQLite.Close();
                if (fichierDestination != null) fichierDestination.Close();
                if (sqlCmd != null) sqlCmd.Dispose();
                if (sqlCx != null) sqlCx.Close();
            }
            return retour;
        }

        /// <summary>
        /// Génération du fichier d'index RSA avant traitement
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool ExportRsaIndexBefore()
        {
            // RSA index before processing: a header, then two result sets.
            SQLiteConnection sqlCx = null;
            SQLiteCommand sqlCmd = null;
            SQLiteDataReader readerSQLite = null;
            StreamWriter fichierDestination = null;
            String chaineSQL = null;
            int compteur = 0;
            bool retour;

            try
            {
                sqlCx = new SQLiteConnection(LocalizedStrings.GetString(46798)
                + Quatevia.Pmsi.Lamda.Donnees.paramSQLite.BaseSQLite + LocalizedStrings.GetString(46826));
                sqlCx.Open();
                sqlCmd = sqlCx.CreateCommand();
                // First query from three parts.
                sqlCmd.CommandText = LocalizedStrings.GetString(46938);
                sqlCmd.CommandText += LocalizedStrings.GetString(47040);
                sqlCmd.CommandText += LocalizedStrings.GetString(47082);
                readerSQLite = sqlCmd.ExecuteReader();

                // Truncated on each run.
                fichierDestination = new StreamWriter(MoteurGenrsa.FichierRsaIndexBefore, false, Encoding.Default);
                // The header is written first, so it is present even when both queries return
                // nothing.
                fichierDestination.WriteLine(LocalizedStrings.GetString(47132));

                while (readerSQLite.Read()) // Chargement du sql résultat dans le fichier de sortie // au niveau des champs
                {
                    // Same layout as ExportRsaIndexAfter: columns 0 and 1 padded to 10, columns 2
                    // and 3 as read.
                    chaineSQL = readerSQLite[0].ToString().PadLeft(10, '0') + LocalizedStrings.GetString(47202) + readerSQLite[1].ToString().PadLeft(10, '0') + LocalizedStrings.GetString(47208) +
                        readerSQLite[2].ToString() + LocalizedStrings.GetString(47214) + readerSQLite[3].ToString();
                    fichierDestination.WriteLine(chaineSQL);
                }

                // Closed before the command is reused.
                readerSQLite.Close();

                // Second query from three parts.
                sqlCmd.CommandText = LocalizedStrings.GetString(47220);
                sqlCmd.CommandText += LocalizedStrings.GetString(47322);
                sqlCmd.CommandText += LocalizedStrings.GetString(47374);
                readerSQLite = sqlCmd.ExecuteReader();

                while (readerSQLite.Read())
                {
                    // compteur = counter + column 1; for example 120 + 7 = 127, written as
                    // '0000000127'.
                    compteur = MoteurGenrsa.CompteurReindexationRsa + Convert.ToInt32(readerSQLite[1].ToString());
                    // Second-phase lines start with compteur where the first phase wrote column 0;
                    // column 1 follows, padded as before.
                    chaineSQL = compteur.ToString().PadLeft(10, '0') + LocalizedStrings.GetString(47424) + readerSQLite[1].ToString().PadLeft(10, '0') + LocalizedStrings.GetString(47430) +
                        readerSQLite[2].ToString() + LocalizedStrings.GetString(47436) + readerSQLite[3].ToString();
                    fichierDestination.WriteLine(chaineSQL);
                }

                retour = true;
            }
            catch (Exception eSQLite)
            {
                // Error path.
                string messageErreur = LocalizedStrings.GetString(47442);
                messageErreur += LocalizedStrings.GetString(47592);
                messageErreur += Environment.NewLine + Environment.NewLine + eSQLite.Message;
                MessageBox.Show(messageErreur, LocalizedStrings.GetString(47650), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                retour = false;
            }
            finally
            {
                // Release resources.
                if (readerSQLite != null) readerSQLite.Close();
                if (fichierDestination != null) fichierDestination.Close();
                if (sqlCmd != null) sqlCmd.Dispose();
                if (sqlCx != null) sqlCx.Close();
            }
            return retour;
        }

        /// <summary>
        /// Génération du fichier des modifications
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool ExportModificationFile()
        {

            // Writes FichierLamdaModif from one query and does its own Suivi reporting.
            SQLiteConnection sqlCx = null;
            SQLiteCommand sqlCmd = null;
            SQLiteDataReader loadReaderSQLite = null;
            StreamWriter fichierDestination = null;
            String chaineSQL = null;
            bool retour;

            try
            {
                // The start time is stamped here, inside the try, rather than by the caller as the
                // two passes do.
                Suivi.DateHeureDebut = DateTime.Now;

                sqlCx = new SQLiteConnection(LocalizedStrings.GetString(47770)
                + Quatevia.Pmsi.Lamda.Donnees.paramSQLite.BaseSQLite + LocalizedStrings.GetString(47798));
                sqlCx.Open();

                sqlCmd = sqlCx.CreateCommand();
                // Statement run first with ExecuteNonQuery, result ignored.
                sqlCmd.CommandText = LocalizedStrings.GetString(47910);

                sqlCmd.ExecuteNonQuery();

                string attachQueryIndex = LocalizedStrings.GetString(48050);
                string attachQueryIndex1 = LocalizedStrings.GetString(48180);
                // The reading query is only the two parts joined, with no separate head.
                string attachQuery = attachQueryIndex + attachQueryIndex1;
                
                sqlCmd.CommandText = attachQuery;
                loadReaderSQLite = sqlCmd.ExecuteReader();

                // Truncated on each run; an empty result leaves an empty file.
                fichierDestination = new StreamWriter(MoteurGenrsa.FichierLamdaModif, false, Encoding.Default);

                while (loadReaderSQLite.Read()) // Chargement du sql résultat dans le fichier de sortie
                {
                    // ChaineNoFiness appears twice, separated by localized strings, then column 0
                    // zero-padded to 10 and columns 1 and 2 as read.
                    chaineSQL = Moteur.ChaineNoFiness + LocalizedStrings.GetString(48220) + Moteur.ChaineNoFiness + LocalizedStrings.GetString(48226) + loadReaderSQLite[0].ToString().PadLeft(10, '0') +
                        LocalizedStrings.GetString(48232) + loadReaderSQLite[1].ToString() + LocalizedStrings.GetString(48238) + loadReaderSQLite[2].ToString();
                    fichierDestination.WriteLine(chaineSQL);
                }

                // The reader is closed before reporting. The writer is still open at this point,
                // and its lines reach disk when finally closes it.
                loadReaderSQLite.Close();
                // Success is reported inside the try, so a failure while writing is never reported
                // to Suivi.
                Suivi.Renseigne(Convert.ToInt32((Int32)EngineStepCodes.ProcessTaskCode.GenerationFichiersExportLamdaModif), Resource.GenerationFichiersExportLamdaModif, LocalizedStrings.GetString(48244));

                retour = true;
            }
            catch (Exception eSQLite)
            {
                // Error path; this is the last step of RunAllExports, so false here is its final
                // result.
                string messageErreur = LocalizedStrings.GetString(48260);
                messageErreur += LocalizedStrings.GetString(48374);
                messageErreur += Environment.NewLine + Environment.NewLine + eSQLite.Message;
                MessageBox.Show(messageErreur, LocalizedStrings.GetString(48432), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                retour = false;
            }
            finally
            {
                // The null check skips a reader that was never opened; the writer's Close flushes
                // the modification file.
                if (loadReaderSQLite != null) loadReaderSQLite.Close();
                if (fichierDestination != null) fichierDestination.Close();
                if (sqlCmd != null) sqlCmd.Dispose();
                if (sqlCx != null) sqlCx.Close();
            }
            return retour;
        }
    }
}
