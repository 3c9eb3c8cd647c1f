/*
 * Writes a set of export text files from a SQLite database in two passes, "After" then "Before",
 * and then writes one Lamda modif file. Each file comes from its own private method, which shows a
 * warning box and returns false if anything throws. RunAllExports sets the order and stops at the
 * first failure. Each Generate method runs six fixed steps, then up to ten more gated by
 * MoteurGenrsa.BooleanTable...ComparaisonExiste flags, setting Suivi.DateHeureDebut before each
 * step and calling Suivi.Renseigne after each step that succeeds. ExportRsaAfter counts its rows
 * into MoteurGenrsa.CompteurReindexationRsa, and each Before method adds that count to the numbers
 * from its second query, so the After pass must run first. Connection strings, SQL text,
 * separators, file suffixes and messages are all resolved at run time through
 * NativeJitHook.DecryptResourceString.
 */
namespace FileExports
{
    using App.Resources;
    using Quatevia.Pmsi.Lamda.Donnees;
    using Quatevia.Pmsi.Lamda.Metier;
    using Quatevia.Pmsi.Lamda.Metier.Genrsa;
    using MedicalDataProcessing;
    using System;
    using System.Data.SQLite;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;

    /// <summary>
    /// code métier méthode d'exécution
    /// </summary>
    internal class ExportJob
    {
        /// <summary>
        /// Runs the three export stages in a fixed order and returns true only when all three
        /// succeed. The first stage that returns false ends the run, so the files of later stages
        /// are not opened or rewritten. Nothing is rethrown: the failing method has already shown
        /// its own message box. The order matters. GenerateBeforeFiles reads
        /// MoteurGenrsa.CompteurReindexationRsa, and only ExportRsaAfter, inside
        /// GenerateAfterFiles, adds to it. MethodImplOptions.NoInlining stops the JIT from inlining
        /// this method into its callers, and every method in the class carries the same attribute.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool RunAllExports()
        {
            // The After pass comes first because it fills the row counter that the Before pass
            // reads.
            if (!GenerateAfterFiles())
            {
                return false;
            }
            // Reached only after all After files are written. Numbers from the second query of
            // each Before export are shifted by the count that ExportRsaAfter left.
            if (!GenerateBeforeFiles())
            {
                return false;
            }
            // The Lamda modif file does not read the row counter. It is produced only when both
            // passes have succeeded.
            if(!GenerateLamdaModifFile())
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Produces the After files. Six steps always run, then each optional step runs only when
        /// its MoteurGenrsa flag is true. Every step follows the same pattern: set
        /// Suivi.DateHeureDebut to now, call the export, return false at once if it failed, and
        /// otherwise call Suivi.Renseigne with the step's ProcessingTask id, its Resource label and
        /// a resource string. Files from earlier steps are not undone after a later failure.
        /// Example: with only the MED and ORP flags set, eight exports run in the order RSA, ANO,
        /// UM, STA, LEG, RSA index, MED, ORP.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool GenerateAfterFiles()
        {
            // GenrsaAfter obligatoire
            Suivi.DateHeureDebut = DateTime.Now;
            // RSA After must stay first. Each row it writes adds one to
            // MoteurGenrsa.CompteurReindexationRsa, the offset that every Before export adds to
            // its second batch of numbers.
            if (!ExportRsaAfter())
            {
                return false;
            }
            // Reached only when the export returned true, so Renseigne is never called for a step
            // that failed. Suivi.DateHeureDebut still holds the time stamped just before this
            // step.
            Suivi.Renseigne((int)ProcessingEngine.ProcessingTask.GenerationFichiersExportRSAAfter, Resource.GenerationFichiersExportRSAAfter, NativeJitHook.DecryptResourceString(38016));

            Suivi.DateHeureDebut = DateTime.Now;
            // ANO uses the same splice of column 1 into a fixed-width record as RSA, at characters
            // 52 to 61 instead of 12 to 21. It does not change the row counter.
            if (!ExportAnoAfter())
            {
                return false;
            }
            Suivi.Renseigne((int)ProcessingEngine.ProcessingTask.GenerationFichiersExportANOAfter, Resource.GenerationFichiersExportANOAfter, NativeJitHook.DecryptResourceString(38032));

            Suivi.DateHeureDebut = DateTime.Now;
            // UM does not query SQLite. It rewrites the existing FichierUMAfter in place, adding
            // the Moteur.ChaineNoFiness prefix to each line.
            if (!ExportUmAfter())
            {
                return false;
            }
            Suivi.Renseigne((int)ProcessingEngine.ProcessingTask.GenerationFichiersExportUMAfter, Resource.GenerationFichiersExportUMAfter, NativeJitHook.DecryptResourceString(38048));

            Suivi.DateHeureDebut = DateTime.Now;
            // STA joins five query columns side by side instead of splicing a record, with column
            // 1 padded to ten digits.
            if (!ExportStaAfter())
            {
                return false;
            }
            Suivi.Renseigne((int)ProcessingEngine.ProcessingTask.GenerationFichiersExportSTAAfter, Resource.GenerationFichiersExportSTAAfter, NativeJitHook.DecryptResourceString(38064));

            Suivi.DateHeureDebut = DateTime.Now;
            // LEG joins six columns with resource-string separators and pads column 3, not column
            // 1, to ten digits.
            if (!ExportLegAfter())
            {
                return false;
            }
            Suivi.Renseigne((int)ProcessingEngine.ProcessingTask.GenerationFichiersExportLEGAfter, Resource.GenerationFichiersExportLEGAfter, NativeJitHook.DecryptResourceString(38080));

            Suivi.DateHeureDebut = DateTime.Now;
            // The RSA index file starts with a header line and carries two zero-padded numbers per
            // row. It gets no Moteur.ChaineNoFiness prefix.
            if (!ExportRsaIndexAfter())
            {
                return false;
            }
            Suivi.Renseigne((int)ProcessingEngine.ProcessingTask.GenerationFichiersExportRSAIndexAfter, Resource.GenerationFichiersExportRSAIndexAfter, NativeJitHook.DecryptResourceString(38096));

            // Optional steps start here. Each runs only when its
            // MoteurGenrsa.BooleenTable...ComparaisonExiste flag is true. When the flag is false
            // the step is skipped silently: no file is written and Renseigne is not called for it.
            if (MoteurGenrsa.BooleenTableMedComparaisonExiste)
            {
                Suivi.DateHeureDebut = DateTime.Now;
                if (!ExportMedAfter())
                {
                    return false;
                }
                Suivi.Renseigne((int)ProcessingEngine.ProcessingTask.GenerationFichiersExportMEDAfter, Resource.GenerationFichiersExportMEDAfter, NativeJitHook.DecryptResourceString(38112));

            }

            // DMI uses the same 17-to-26 character splice as MED, into FichierDMIAfter.
            if (MoteurGenrsa.BooleenTableDMIComparaisonExiste)
            {
                Suivi.DateHeureDebut = DateTime.Now;
                if (!ExportDmiAfter())
                {
                    return false;
                }
                Suivi.Renseigne((int)ProcessingEngine.ProcessingTask.GenerationFichiersExportDMIAfter, Resource.GenerationFichiersExportDMIAfter, NativeJitHook.DecryptResourceString(38128));

            }

            // PO also splices column 1 into characters 17 to 26 of the record.
            if (MoteurGenrsa.BooleenTablePOComparaisonExiste)
            {
                Suivi.DateHeureDebut = DateTime.Now;
                if (!ExportPoAfter())
                {
                    return false;
                }
                Suivi.Renseigne((int)ProcessingEngine.ProcessingTask.GenerationFichiersExportPOAfter, Resource.GenerationFichiersExportPOAfter, NativeJitHook.DecryptResourceString(38144));

            }

            if (MoteurGenrsa.BooleenTablePIEComparaisonExiste)
            {
                Suivi.DateHeureDebut = DateTime.Now;
                if (!ExportPieAfter())
                {
                    return false;
                }
                Suivi.Renseigne((int)ProcessingEngine.ProcessingTask.GenerationFichiersExportPIEAfter, Resource.GenerationFichiersExportPIEAfter, NativeJitHook.DecryptResourceString(38160));

            }

            if (MoteurGenrsa.BooleenTableDiapComparaisonExiste)
            {
                Suivi.DateHeureDebut = DateTime.Now;
                if (!ExportDiapAfter())
                {
                    return false;
                }
                Suivi.Renseigne((int)ProcessingEngine.ProcessingTask.GenerationFichiersExportDIAPAfter, Resource.GenerationFichiersExportDIAPAfter, NativeJitHook.DecryptResourceString(38176));

            }

            // MedAtu and MedThrombo use separate flags, so either can run without the other.
            if (MoteurGenrsa.BooleenTableMedAtuComparaisonExiste)
            {
                Suivi.DateHeureDebut = DateTime.Now;
                if (!ExportMedAtuAfter())
                {
                    return false;
                }
                Suivi.Renseigne((int)ProcessingEngine.ProcessingTask.GenerationFichiersExportMEDAtuAfter, Resource.GenerationFichiersExportMEDAtuAfter, NativeJitHook.DecryptResourceString(38192));

            }

            if (MoteurGenrsa.BooleenTableMedThromboComparaisonExiste)
            {
                Suivi.DateHeureDebut = DateTime.Now;
                if (!ExportMedThromboAfter())
                {
                    return false;
                }
                Suivi.Renseigne((int)ProcessingEngine.ProcessingTask.GenerationFichiersExportMEDThromboAfter, Resource.GenerationFichiersExportMEDThromboAfter, NativeJitHook.DecryptResourceString(38208));

            }

            // ProthesePIP follows the same single-query pattern, gated by its own flag.
            if (MoteurGenrsa.BooleenTableProthesePIPComparaisonExiste)
            {
                Suivi.DateHeureDebut = DateTime.Now;
                if (!ExportProthesePipAfter())
                {
                    return false;
                }
                Suivi.Renseigne((int)ProcessingEngine.ProcessingTask.GenerationFichiersExportProthesePIPAfter, Resource.GenerationFichiersExportProthesePIPAfter, NativeJitHook.DecryptResourceString(38224));

            }

            if (MoteurGenrsa.BooleenTableOrpComparaisonExiste)
            {
                Suivi.DateHeureDebut = DateTime.Now;
                if (!ExportOrpAfter())
                {
                    return false;
                }
                Suivi.Renseigne((int)ProcessingEngine.ProcessingTask.GenerationFichiersExportORPAfter, Resource.GenerationFichiersExportORPAfter, NativeJitHook.DecryptResourceString(38240));

            }

            // Last optional step. Reaching the end means each step that ran returned true.
            if (MoteurGenrsa.BooleenTableEnqComparaisonExiste)
            {
                Suivi.DateHeureDebut = DateTime.Now;
                if (!ExportEnqAfter())
                {
                    return false;
                }
                Suivi.Renseigne((int)ProcessingEngine.ProcessingTask.GenerationFichiersExportEnqAfter, Resource.GenerationFichiersExportEnqAfter, NativeJitHook.DecryptResourceString(38256));

            }
            // True only when every mandatory step and each flagged optional step succeeded.
            return true;
        }

        /// <summary>
        /// Produces the Before files. It uses the same six mandatory steps as GenerateAfterFiles,
        /// checks the same ten flags in the same order, and follows the same timestamp and
        /// Renseigne pattern. The difference is inside the exports: all except UM run two queries
        /// into one file and shift the second batch's numbers by
        /// MoteurGenrsa.CompteurReindexationRsa, so this must run after ExportRsaAfter has counted
        /// its rows. The flags are read again at this point, so the optional Before files follow
        /// their values as they stand now.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool GenerateBeforeFiles()
        {
            // GenrsaBefore obligatoire
            Suivi.DateHeureDebut = DateTime.Now;
            // Unlike ExportRsaAfter, this export never changes the counter, so every Before export
            // in this pass adds the same offset.
            if (!ExportRsaBefore())
            {
                return false;
            }
            Suivi.Renseigne((int)ProcessingEngine.ProcessingTask.GenerationFichiersExportRSABefore, Resource.GenerationFichiersExportRSABefore, NativeJitHook.DecryptResourceString(38272));


            Suivi.DateHeureDebut = DateTime.Now;
            // ANO Before splices at characters 52 to 61, like its After counterpart, and adds the
            // offset to the rows of its second query.
            if (!ExportAnoBefore())
            {
                return false;
            }
            Suivi.Renseigne((int)ProcessingEngine.ProcessingTask.GenerationFichiersExportANOBefore, Resource.GenerationFichiersExportANOBefore, NativeJitHook.DecryptResourceString(38288));


            Suivi.DateHeureDebut = DateTime.Now;
            // UM Before starts from MoteurGenrsa.FichierUMArchiveOut, copies it to FichierUMBefore
            // and then adds the prefix to each line.
            if (!ExportUmBefore())
            {
                return false;
            }
            Suivi.Renseigne((int)ProcessingEngine.ProcessingTask.GenerationFichiersExportUMBefore, Resource.GenerationFichiersExportUMBefore, NativeJitHook.DecryptResourceString(38304));


            Suivi.DateHeureDebut = DateTime.Now;
            // STA Before writes two batches. The second batch's column 1 is shifted by the counter
            // before padding.
            if (!ExportStaBefore())
            {
                return false;
            }
            Suivi.Renseigne((int)ProcessingEngine.ProcessingTask.GenerationFichiersExportSTABefore, Resource.GenerationFichiersExportSTABefore, NativeJitHook.DecryptResourceString(38320));


            Suivi.DateHeureDebut = DateTime.Now;
            // LEG Before runs two queries. In the second batch, the padded ten-digit slot holds
            // the shifted value.
            if (!ExportLegBefore())
            {
                return false;
            }
            Suivi.Renseigne((int)ProcessingEngine.ProcessingTask.GenerationFichiersExportLEGBefore, Resource.GenerationFichiersExportLEGBefore, NativeJitHook.DecryptResourceString(38336));


            Suivi.DateHeureDebut = DateTime.Now;
            // In the RSA index Before file, the offset is added to column 0, the first number on
            // each line.
            if (!ExportRsaIndexBefore())
            {
                return false;
            }
            Suivi.Renseigne((int)ProcessingEngine.ProcessingTask.GenerationFichiersExportRSAIndexBefore, Resource.GenerationFichiersExportRSAIndexBefore, NativeJitHook.DecryptResourceString(38352));


            // Optional Before steps, gated by the same MoteurGenrsa flags as the After ones.
            if (MoteurGenrsa.BooleenTableMedComparaisonExiste)
            {
                Suivi.DateHeureDebut = DateTime.Now;
                if (!ExportMedBefore())
                {
                    return false;
                }
                
                Suivi.Renseigne((int)ProcessingEngine.ProcessingTask.GenerationFichiersExportMEDBefore, Resource.GenerationFichiersExportMEDBefore, NativeJitHook.DecryptResourceString(38368));

            }

            if (MoteurGenrsa.BooleenTableDMIComparaisonExiste)
            {
                Suivi.DateHeureDebut = DateTime.Now;
                if (!ExportDmiBefore())
                {
                    return false;
                }
                
                Suivi.Renseigne((int)ProcessingEngine.ProcessingTask.GenerationFichiersExportDMIBefore, Resource.GenerationFichiersExportDMIBefore, NativeJitHook.DecryptResourceString(38384));

            }

            if (MoteurGenrsa.BooleenTablePOComparaisonExiste)
            {
                Suivi.DateHeureDebut = DateTime.Now;
                if (!ExportPoBefore())
                {
                    return false;
                }

                Suivi.Renseigne((int)ProcessingEngine.ProcessingTask.GenerationFichiersExportPOBefore, Resource.GenerationFichiersExportPOBefore, NativeJitHook.DecryptResourceString(38400));

            }

            if (MoteurGenrsa.BooleenTablePIEComparaisonExiste)
            {
                Suivi.DateHeureDebut = DateTime.Now;
                if (!ExportPieBefore())
                {
                    return false;
                }

                Suivi.Renseigne((int)ProcessingEngine.ProcessingTask.GenerationFichiersExportPIEBefore, Resource.GenerationFichiersExportPIEBefore, NativeJitHook.DecryptResourceString(38416));

            }

            if (MoteurGenrsa.BooleenTableDiapComparaisonExiste)

            {
                Suivi.DateHeureDebut = DateTime.Now;
                if (!ExportDiapBefore())
                {
                    return false;
                }

                Suivi.Renseigne((int)ProcessingEngine.ProcessingTask.GenerationFichiersExportDIAPBefore, Resource.GenerationFichiersExportDIAPBefore, NativeJitHook.DecryptResourceString(38432));

            }

            if (MoteurGenrsa.BooleenTableMedAtuComparaisonExiste)
            {
                Suivi.DateHeureDebut = DateTime.Now;
                if (!ExportMedAtuBefore())
                {
                    return false;
                }

                Suivi.Renseigne((int)ProcessingEngine.ProcessingTask.GenerationFichiersExportMEDAtuBefore, Resource.GenerationFichiersExportMEDAtuBefore, NativeJitHook.DecryptResourceString(38448));

            }

            if (MoteurGenrsa.BooleenTableMedThromboComparaisonExiste)
            {
                Suivi.DateHeureDebut = DateTime.Now;
                if (!ExportMedThromboBefore())
                {
                    return false;
                }

                Suivi.Renseigne((int)ProcessingEngine.ProcessingTask.GenerationFichiersExportMEDThromboBefore, Resource.GenerationFichiersExportMEDThromboBefore, NativeJitHook.DecryptResourceString(38464));

            }

            if (MoteurGenrsa.BooleenTableProthesePIPComparaisonExiste)
            {
                Suivi.DateHeureDebut = DateTime.Now;
                if (!ExportProthesePipBefore())
                {
                    return false;
                }

                Suivi.Renseigne((int)ProcessingEngine.ProcessingTask.GenerationFichiersExportProthesePIPBefore, Resource.GenerationFichiersExportProthesePIPBefore, NativeJitHook.DecryptResourceString(38480));

            }

            // ORP Before follows the same two-query pattern with the 17-to-26 splice.
            if (MoteurGenrsa.BooleenTableOrpComparaisonExiste)
            {
                Suivi.DateHeureDebut = DateTime.Now;
                if (!ExportOrpBefore())
                {
                    return false;
                }

                Suivi.Renseigne((int)ProcessingEngine.ProcessingTask.GenerationFichiersExportORPBefore, Resource.GenerationFichiersExportORPBefore, NativeJitHook.DecryptResourceString(38496));

            }

            // Last optional step of the Before pass.
            if (MoteurGenrsa.BooleenTableEnqComparaisonExiste)
            {
                Suivi.DateHeureDebut = DateTime.Now;
                if (!ExportEnqBefore())
                {
                    return false;
                }

                Suivi.Renseigne((int)ProcessingEngine.ProcessingTask.GenerationFichiersExportEnqBefore, Resource.GenerationFichiersExportEnqBefore, NativeJitHook.DecryptResourceString(38512));

            }
            // True only when each step that ran in this pass succeeded.
            return true;
        }

        #region Méthodes privées
        /// <summary>
        /// Writes FichierRSAAfter from one query and counts its rows into
        /// MoteurGenrsa.CompteurReindexationRsa. The SQL is built from five resource fragments,
        /// with chans015 placed as text between the second and third. The row loop needs at least
        /// three columns: it reads column 1 as a number-like text and column 2 as a fixed-width
        /// record, and ignores column 0. The writer uses Encoding.Default, which depends on the
        /// runtime: the ANSI code page on .NET Framework, UTF-8 on .NET Core and later.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool ExportRsaAfter()
        {
            // These four handles are declared outside the try and start as null, so the finally
            // block can release whichever of them were created before a failure.
            SQLiteConnection sqlConn = null;
            SQLiteCommand sqlCmd = null;
            SQLiteDataReader sqlRdr = null;
            StreamWriter outfile = null;
            string chFinalOut = null;
            // Resolved once and placed into the query text below.
            string chans015 = NativeJitHook.DecryptResourceString(38528);
            try
            {
                // paramSQLite.BaseSQLite sits between a resource prefix and a resource suffix. A
                // missing or locked database shows up at Open and goes to the catch.
                string connectionString = NativeJitHook.DecryptResourceString(38566) + paramSQLite.BaseSQLite + NativeJitHook.DecryptResourceString(38594);
                sqlConn = new SQLiteConnection(connectionString);
                sqlConn.Open();
                sqlCmd = sqlConn.CreateCommand();
                // The statement is assembled by appending resource fragments. The order of these
                // lines is the order of the SQL text, so reordering them changes the query.
                sqlCmd.CommandText = NativeJitHook.DecryptResourceString(38706);
                sqlCmd.CommandText += NativeJitHook.DecryptResourceString(38916) + chans015 + NativeJitHook.DecryptResourceString(38942);
                sqlCmd.CommandText += NativeJitHook.DecryptResourceString(39040);
                sqlCmd.CommandText += NativeJitHook.DecryptResourceString(39120);
                // The query runs before the output file is opened. If the query fails, the
                // previous FichierRSAAfter is left untouched.
                sqlRdr = sqlCmd.ExecuteReader();
                // With append false, any existing file is truncated here. From this point on, a
                // failure leaves a partial file.
                outfile = new StreamWriter(MoteurGenrsa.FichierRSAAfter, false, Encoding.Default);
                while (sqlRdr.Read())
                {
                    // Keeps characters 0 to 11 of column 2, replaces characters 12 to 21 with
                    // column 1 left-padded with zeros to ten, and keeps everything from index 22
                    // on, all after Moteur.ChaineNoFiness. Example: column 1 "457" fills the slot
                    // as "0000000457". If column 2 is shorter than 22 characters, Substring throws
                    // ArgumentOutOfRangeException and the export ends in the catch. If column 1 is
                    // longer than ten characters, PadLeft does not cut it, so the line grows and
                    // the later fields shift right.
                    chFinalOut = Moteur.ChaineNoFiness + sqlRdr[2].ToString().Substring(0, 12) + sqlRdr[1].ToString().PadLeft(10, '0') + sqlRdr[2].ToString().Substring(22);
                    outfile.WriteLine(chFinalOut);//write linq
                    // One increment per written line. Nothing here resets the counter, so after
                    // the loop it equals its value on entry plus the number of lines in
                    // FichierRSAAfter.
                    MoteurGenrsa.CompteurReindexationRsa += 1;
                }

                // The writer is still open at this point. It is flushed and closed in the finally
                // block after the return value is set.
                return true;
            }
            catch (Exception ex)
            {
                // The warning text is two resource fragments, a blank line, then the exception
                // message. MessageBox.Show blocks until the user clicks OK, and only then does the
                // method return false.
                string message = NativeJitHook.DecryptResourceString(39188);
                message += NativeJitHook.DecryptResourceString(39324);
                message += Environment.NewLine + Environment.NewLine + ex.Message;
                MessageBox.Show(message, NativeJitHook.DecryptResourceString(39382), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                // Resources are released in order: reader, writer (closing it flushes buffered
                // lines to disk), command, connection. Each is null-checked because the failure
                // may have come before it was created.
                if (sqlRdr != null)
                {
                    sqlRdr.Close();
                }
                if (outfile != null)
                {
                    outfile.Close();
                }
                if (sqlCmd != null)
                {
                    sqlCmd.Dispose();
                }
                if (sqlConn != null)
                {
                    sqlConn.Close();
                }
            }
        }

        /// <summary>
        /// Same shape as ExportRsaAfter, but writes FichierANOAfter, splices into a different slot
        /// and leaves MoteurGenrsa.CompteurReindexationRsa unchanged. It keeps the query's column
        /// order: 1 is the number and 2 is the record.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool ExportAnoAfter()
        {
            SQLiteConnection sqlConn = null;
            SQLiteCommand sqlCmd = null;
            SQLiteDataReader sqlRdr = null;
            StreamWriter outfile = null;
            string chFinalOut = null;
            string chans015 = NativeJitHook.DecryptResourceString(39486);
            try
            {
                string connectionString = NativeJitHook.DecryptResourceString(39524) + paramSQLite.BaseSQLite + NativeJitHook.DecryptResourceString(39552);
                sqlConn = new SQLiteConnection(connectionString);
                sqlConn.Open();
                sqlCmd = sqlConn.CreateCommand();
                sqlCmd.CommandText = NativeJitHook.DecryptResourceString(39664);
                // chans015 again sits as text between the second and third of the five fragments.
                sqlCmd.CommandText += NativeJitHook.DecryptResourceString(39874) + chans015 + NativeJitHook.DecryptResourceString(39900);
                sqlCmd.CommandText += NativeJitHook.DecryptResourceString(40006);
                sqlCmd.CommandText += NativeJitHook.DecryptResourceString(40086);
                sqlRdr = sqlCmd.ExecuteReader();
                // Created only after the query has started, so a failing query leaves the previous
                // FichierANOAfter in place.
                outfile = new StreamWriter(MoteurGenrsa.FichierANOAfter, false, Encoding.Default);
                while (sqlRdr.Read())
                {
                    // The ten-character slot here is characters 52 to 61. The line is the prefix,
                    // then the first 52 characters of column 2, then column 1 padded to ten, then
                    // column 2 from index 62. Example: column 1 "12" becomes "0000000012". A
                    // record shorter than 62 characters makes Substring throw, and the export ends
                    // in the catch.
                    chFinalOut = Moteur.ChaineNoFiness + sqlRdr[2].ToString().Substring(0, 52) + sqlRdr[1].ToString().PadLeft(10, '0') + sqlRdr[2].ToString().Substring(62);
                    outfile.WriteLine(chFinalOut);//write linq
                }
                return true;
            }
            catch (Exception ex)
            {
                // Returning false after this message makes GenerateAfterFiles skip Renseigne for
                // ANO, and RunAllExports then skips every later stage.
                string message = NativeJitHook.DecryptResourceString(40154);
                message += NativeJitHook.DecryptResourceString(40290);
                message += Environment.NewLine + Environment.NewLine + ex.Message;
                MessageBox.Show(message, NativeJitHook.DecryptResourceString(40348), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                if (sqlRdr != null)
                {
                    sqlRdr.Close();
                }
                if (outfile != null)
                {
                    outfile.Close();
                }
                if (sqlCmd != null)
                {
                    sqlCmd.Dispose();
                }
                if (sqlConn != null)
                {
                    sqlConn.Close();
                }
            }
        }

        /// <summary>
        /// Adds Moteur.ChaineNoFiness to the start of every line of the existing FichierUMAfter. A
        /// StreamWriter opened with append false truncates its file, so the file is first copied to
        /// a temporary path (the same path plus a resource suffix). The copy is then read, the
        /// prefixed lines are written back over the original, and the copy is deleted. If
        /// FichierUMAfter is missing, File.Copy throws FileNotFoundException and the catch reports
        /// it. An empty source gives an empty result.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool ExportUmAfter()
        {
            string chFinalOut = string.Empty;
            string str = string.Empty;
            try
            {
                string newFileFusionUmAfter = MoteurGenrsa.FichierUMAfter + NativeJitHook.DecryptResourceString(40452);
                // File.Copy without overwrite throws if the destination exists, so a copy left by
                // an earlier interrupted run is removed first.
                if (File.Exists(newFileFusionUmAfter))
                {
                    File.Delete(newFileFusionUmAfter);
                }
                // The source must stay unchanged until this copy exists, because the writer below
                // truncates it.
                File.Copy(MoteurGenrsa.FichierUMAfter, newFileFusionUmAfter);

                // The nested using blocks close the writer and then the reader before the delete
                // below. On Windows, deleting the copy would fail while the reader still has it
                // open.
                using (StreamReader srFusionUmAfter = new StreamReader(newFileFusionUmAfter, Encoding.Default))
                {
                    using (StreamWriter swFusionUmAfter = new StreamWriter(MoteurGenrsa.FichierUMAfter, false, Encoding.Default))
                    {
                        // ReadLine returns null at end of file. Each line is written back with
                        // WriteLine, so the result ends with a line break even if the source's
                        // last line had none.
                        while ((str = srFusionUmAfter.ReadLine()) != null)
                        {
                            chFinalOut = Moteur.ChaineNoFiness + str;
                            swFusionUmAfter.WriteLine(chFinalOut);
                        }
                    }
                }
                // Removes the temporary copy. If an exception came earlier, the copy stays on disk
                // until the next run deletes it before copying.
                if (File.Exists(newFileFusionUmAfter))
                {
                    File.Delete(newFileFusionUmAfter);
                }
                return true;
            }
            catch (Exception ex)
            {
                string message = NativeJitHook.DecryptResourceString(40464);
                message += NativeJitHook.DecryptResourceString(40598);
                message += Environment.NewLine + Environment.NewLine + ex.Message;
                MessageBox.Show(message, NativeJitHook.DecryptResourceString(40656), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
        }

        /// <summary>
        /// Writes FichierMEDAfter from one query. It runs only when
        /// MoteurGenrsa.BooleenTableMedComparaisonExiste is true. The SQL is built in the local
        /// sqlText and given to CommandText once, which yields the same statement as appending to
        /// CommandText directly. Records are spliced at characters 17 to 26.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool ExportMedAfter()
        {
            SQLiteConnection sqlConn = null;
            SQLiteCommand sqlCmd = null;
            SQLiteDataReader sqlRdr = null;
            StreamWriter outfile = null;
            string chFinalOut = null;
            string chans015 = NativeJitHook.DecryptResourceString(40758);
            try
            {
                string connectionString = NativeJitHook.DecryptResourceString(40796) + paramSQLite.BaseSQLite + NativeJitHook.DecryptResourceString(40824);
                sqlConn = new SQLiteConnection(connectionString);
                sqlConn.Open();
                sqlCmd = sqlConn.CreateCommand();
                string sqlText = NativeJitHook.DecryptResourceString(40936);
                sqlText += NativeJitHook.DecryptResourceString(41146) + chans015 + NativeJitHook.DecryptResourceString(41172);
                sqlText += NativeJitHook.DecryptResourceString(41268);
                sqlText += NativeJitHook.DecryptResourceString(41348);
                // The full statement is assigned only here. Fragments appended to sqlText after
                // this line would not reach the query.
                sqlCmd.CommandText = sqlText;
                sqlRdr = sqlCmd.ExecuteReader();
                outfile = new StreamWriter(MoteurGenrsa.FichierMEDAfter, false, Encoding.Default);
                while (sqlRdr.Read())
                {
                    // Example: column 2 is a 40-character record and column 1 is "3081". The line
                    // is the prefix, characters 0 to 16, "0000003081", then characters 27 to 39.
                    // The original characters 17 to 26 are dropped. A record shorter than 27
                    // characters throws and is reported through the catch.
                    chFinalOut = Moteur.ChaineNoFiness + sqlRdr[2].ToString().Substring(0, 17) + sqlRdr[1].ToString().PadLeft(10, '0') + sqlRdr[2].ToString().Substring(27);
                    outfile.WriteLine(chFinalOut);//write linq
                }
                return true;
            }
            catch (Exception ex)
            {
                string message = NativeJitHook.DecryptResourceString(41416);
                message += NativeJitHook.DecryptResourceString(41552);
                message += Environment.NewLine + Environment.NewLine + ex.Message;
                MessageBox.Show(message, NativeJitHook.DecryptResourceString(41610), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                // These are the same four releases as in the other exports. Closing the writer
                // flushes whatever lines were written, so a failure keeps a partial
                // FichierMEDAfter.
                if (sqlRdr != null)
                {
                    sqlRdr.Close();
                }
                if (outfile != null)
                {
                    outfile.Close();
                }
                if (sqlCmd != null)
                {
                    sqlCmd.Dispose();
                }
                if (sqlConn != null)
                {
                    sqlConn.Close();
                }
            }
        }

        /// <summary>
        /// Same procedure and same 17-to-26 splice as ExportMedAfter, writing FichierDMIAfter. It
        /// runs only when BooleenTableDMIComparaisonExiste is true. Only the resource ids differ,
        /// and with them the query, the connection-string pieces and the messages.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool ExportDmiAfter()
        {
            SQLiteConnection sqlConn = null;
            SQLiteCommand sqlCmd = null;
            SQLiteDataReader sqlRdr = null;
            StreamWriter outfile = null;
            string chFinalOut = null;
            string chans015 = NativeJitHook.DecryptResourceString(41714);
            try
            {
                string connectionString = NativeJitHook.DecryptResourceString(41752) + paramSQLite.BaseSQLite + NativeJitHook.DecryptResourceString(41780);
                sqlConn = new SQLiteConnection(connectionString);
                sqlConn.Open();
                sqlCmd = sqlConn.CreateCommand();
                string sqlText = NativeJitHook.DecryptResourceString(41892);
                sqlText += NativeJitHook.DecryptResourceString(42102) + chans015 + NativeJitHook.DecryptResourceString(42128);
                sqlText += NativeJitHook.DecryptResourceString(42224);
                sqlText += NativeJitHook.DecryptResourceString(42304);
                sqlCmd.CommandText = sqlText;
                sqlRdr = sqlCmd.ExecuteReader();
                outfile = new StreamWriter(MoteurGenrsa.FichierDMIAfter, false, Encoding.Default);
                while (sqlRdr.Read())
                {
                    // A NULL column 1 arrives as DBNull, whose ToString is empty, so PadLeft
                    // yields ten zeros. A NULL column 2 also becomes empty, so Substring(0, 17)
                    // throws and the export fails.
                    chFinalOut = Moteur.ChaineNoFiness + sqlRdr[2].ToString().Substring(0, 17) + sqlRdr[1].ToString().PadLeft(10, '0') + sqlRdr[2].ToString().Substring(27);
                    outfile.WriteLine(chFinalOut);//write linq
                }
                return true;
            }
            catch (Exception ex)
            {
                string message = NativeJitHook.DecryptResourceString(42372);
                message += NativeJitHook.DecryptResourceString(42508);
                message += Environment.NewLine + Environment.NewLine + ex.Message;
                MessageBox.Show(message, NativeJitHook.DecryptResourceString(42566), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                if (sqlRdr != null)
                {
                    sqlRdr.Close();
                }
                if (outfile != null)
                {
                    outfile.Close();
                }
                if (sqlCmd != null)
                {
                    sqlCmd.Dispose();
                }
                if (sqlConn != null)
                {
                    sqlConn.Close();
                }
            }
        }

        /// <summary>
        /// Writes FichierPOAfter when BooleenTablePOComparaisonExiste is true, with the same single
        /// query and 17-to-26 splice as the other optional After exports.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool ExportPoAfter()
        {
            SQLiteConnection sqlConn = null;
            SQLiteCommand sqlCmd = null;
            SQLiteDataReader sqlRdr = null;
            StreamWriter outfile = null;
            string chFinalOut = null;
            string chans015 = NativeJitHook.DecryptResourceString(42670);
            try
            {
                string connectionString = NativeJitHook.DecryptResourceString(42706) + paramSQLite.BaseSQLite + NativeJitHook.DecryptResourceString(42734);
                sqlConn = new SQLiteConnection(connectionString);
                sqlConn.Open();
                sqlCmd = sqlConn.CreateCommand();
                string sqlText = NativeJitHook.DecryptResourceString(42846);
                sqlText += NativeJitHook.DecryptResourceString(43054) + chans015 + NativeJitHook.DecryptResourceString(43080);
                sqlText += NativeJitHook.DecryptResourceString(43172);
                sqlText += NativeJitHook.DecryptResourceString(43250);
                sqlCmd.CommandText = sqlText;
                sqlRdr = sqlCmd.ExecuteReader();
                outfile = new StreamWriter(MoteurGenrsa.FichierPOAfter, false, Encoding.Default);
                while (sqlRdr.Read())
                {
                    // Column 1 "0" gives "0000000000". A negative text such as "-5" pads to
                    // "00000000-5", because PadLeft only adds characters on the left and does not
                    // treat the sign separately.
                    chFinalOut = Moteur.ChaineNoFiness + sqlRdr[2].ToString().Substring(0, 17) + sqlRdr[1].ToString().PadLeft(10, '0') + sqlRdr[2].ToString().Substring(27);
                    outfile.WriteLine(chFinalOut);//write linq
                }
                return true;
            }
            catch (Exception ex)
            {
                string message = NativeJitHook.DecryptResourceString(43318);
                message += NativeJitHook.DecryptResourceString(43452);
                message += Environment.NewLine + Environment.NewLine + ex.Message;
                MessageBox.Show(message, NativeJitHook.DecryptResourceString(43510), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                if (sqlRdr != null)
                {
                    sqlRdr.Close();
                }
                if (outfile != null)
                {
                    outfile.Close();
                }
                if (sqlCmd != null)
                {
                    sqlCmd.Dispose();
                }
                if (sqlConn != null)
                {
                    sqlConn.Close();
                }
            }
        }

        /// <summary>
        /// Writes FichierPIEAfter when BooleenTablePIEComparaisonExiste is true. The steps match
        /// ExportMedAfter: five-fragment query, one reader and the 17-to-26 splice.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool ExportPieAfter()
        {
            SQLiteConnection sqlConn = null;
            SQLiteCommand sqlCmd = null;
            SQLiteDataReader sqlRdr = null;
            StreamWriter outfile = null;
            string chFinalOut = null;
            string chans015 = NativeJitHook.DecryptResourceString(43612);
            try
            {
                string connectionString = NativeJitHook.DecryptResourceString(43650) + paramSQLite.BaseSQLite + NativeJitHook.DecryptResourceString(43678);
                sqlConn = new SQLiteConnection(connectionString);
                sqlConn.Open();
                sqlCmd = sqlConn.CreateCommand();
                string sqlText = NativeJitHook.DecryptResourceString(43790);
                sqlText += NativeJitHook.DecryptResourceString(44000) + chans015 + NativeJitHook.DecryptResourceString(44026);
                sqlText += NativeJitHook.DecryptResourceString(44122);
                sqlText += NativeJitHook.DecryptResourceString(44202);
                sqlCmd.CommandText = sqlText;
                sqlRdr = sqlCmd.ExecuteReader();
                outfile = new StreamWriter(MoteurGenrsa.FichierPIEAfter, false, Encoding.Default);
                while (sqlRdr.Read())
                {
                    // Only columns 1 and 2 are read. If the query returns fewer than three
                    // columns, the indexer throws and the catch reports the failure.
                    chFinalOut = Moteur.ChaineNoFiness + sqlRdr[2].ToString().Substring(0, 17) + sqlRdr[1].ToString().PadLeft(10, '0') + sqlRdr[2].ToString().Substring(27);
                    outfile.WriteLine(chFinalOut);//write linq
                }
                return true;
            }
            catch (Exception ex)
            {
                string message = NativeJitHook.DecryptResourceString(44270);
                message += NativeJitHook.DecryptResourceString(44406);
                message += Environment.NewLine + Environment.NewLine + ex.Message;
                MessageBox.Show(message, NativeJitHook.DecryptResourceString(44464), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                if (sqlRdr != null)
                {
                    sqlRdr.Close();
                }
                if (outfile != null)
                {
                    outfile.Close();
                }
                if (sqlCmd != null)
                {
                    sqlCmd.Dispose();
                }
                if (sqlConn != null)
                {
                    sqlConn.Close();
                }
            }
        }

        /// <summary>
        /// Writes FichierDiapAfter when BooleenTableDiapComparaisonExiste is true, using the same
        /// query-then-splice steps.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool ExportDiapAfter()
        {
            SQLiteConnection sqlConn = null;
            SQLiteCommand sqlCmd = null;
            SQLiteDataReader sqlRdr = null;
            StreamWriter outfile = null;
            string chFinalOut = null;
            string chans015 = NativeJitHook.DecryptResourceString(44568);
            try
            {
                string connectionString = NativeJitHook.DecryptResourceString(44608) + paramSQLite.BaseSQLite + NativeJitHook.DecryptResourceString(44636);
                sqlConn = new SQLiteConnection(connectionString);
                sqlConn.Open();
                sqlCmd = sqlConn.CreateCommand();
                string sqlText = NativeJitHook.DecryptResourceString(44748);
                sqlText += NativeJitHook.DecryptResourceString(44960) + chans015 + NativeJitHook.DecryptResourceString(44986);
                sqlText += NativeJitHook.DecryptResourceString(45086);
                sqlText += NativeJitHook.DecryptResourceString(45168);
                sqlCmd.CommandText = sqlText;
                sqlRdr = sqlCmd.ExecuteReader();
                // The file is created even if the query returns no rows. Zero rows leave it empty,
                // and its previous contents are gone.
                outfile = new StreamWriter(MoteurGenrsa.FichierDiapAfter, false, Encoding.Default);
                while (sqlRdr.Read())
                {
                    chFinalOut = Moteur.ChaineNoFiness + sqlRdr[2].ToString().Substring(0, 17) + sqlRdr[1].ToString().PadLeft(10, '0') + sqlRdr[2].ToString().Substring(27);
                    outfile.WriteLine(chFinalOut);//write linq
                }
                return true;
            }
            catch (Exception ex)
            {
                string message = NativeJitHook.DecryptResourceString(45236);
                message += NativeJitHook.DecryptResourceString(45408);
                message += Environment.NewLine + Environment.NewLine + ex.Message;
                MessageBox.Show(message, NativeJitHook.DecryptResourceString(45466), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                if (sqlRdr != null)
                {
                    sqlRdr.Close();
                }
                if (outfile != null)
                {
                    outfile.Close();
                }
                if (sqlCmd != null)
                {
                    sqlCmd.Dispose();
                }
                if (sqlConn != null)
                {
                    sqlConn.Close();
                }
            }
        }

        /// <summary>
        /// Writes FichierMEDAtuAfter when BooleenTableMedAtuComparaisonExiste is true, with the
        /// same 17-to-26 splice of column 1 into column 2.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool ExportMedAtuAfter()
        {
            SQLiteConnection sqlConn = null;
            SQLiteCommand sqlCmd = null;
            SQLiteDataReader sqlRdr = null;
            StreamWriter outfile = null;
            string chFinalOut = null;
            string chans015 = NativeJitHook.DecryptResourceString(45614);
            try
            {
                string connectionString = NativeJitHook.DecryptResourceString(45658) + paramSQLite.BaseSQLite + NativeJitHook.DecryptResourceString(45686);
                sqlConn = new SQLiteConnection(connectionString);
                sqlConn.Open();
                sqlCmd = sqlConn.CreateCommand();
                string sqlText = NativeJitHook.DecryptResourceString(45798);
                sqlText += NativeJitHook.DecryptResourceString(46014) + chans015 + NativeJitHook.DecryptResourceString(46040);
                sqlText += NativeJitHook.DecryptResourceString(46148);
                sqlText += NativeJitHook.DecryptResourceString(46234);
                sqlCmd.CommandText = sqlText;
                sqlRdr = sqlCmd.ExecuteReader();
                outfile = new StreamWriter(MoteurGenrsa.FichierMEDAtuAfter, false, Encoding.Default);
                while (sqlRdr.Read())
                {
                    // Every row goes through the same expression. If records vary in length, the
                    // text after index 27 varies with them, while the part before the slot stays
                    // 17 characters.
                    chFinalOut = Moteur.ChaineNoFiness + sqlRdr[2].ToString().Substring(0, 17) + sqlRdr[1].ToString().PadLeft(10, '0') + sqlRdr[2].ToString().Substring(27);
                    outfile.WriteLine(chFinalOut);//write linq
                }
                return true;
            }
            catch (Exception ex)
            {
                string message = NativeJitHook.DecryptResourceString(46302);
                message += NativeJitHook.DecryptResourceString(46446);
                message += Environment.NewLine + Environment.NewLine + ex.Message;
                MessageBox.Show(message, NativeJitHook.DecryptResourceString(46504), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                if (sqlRdr != null)
                {
                    sqlRdr.Close();
                }
                if (outfile != null)
                {
                    outfile.Close();
                }
                if (sqlCmd != null)
                {
                    sqlCmd.Dispose();
                }
                if (sqlConn != null)
                {
                    sqlConn.Close();
                }
            }
        }

        /// <summary>
        /// Writes FichierMEDThromboAfter when BooleenTableMedThromboComparaisonExiste is true. It
        /// shares the splice and the release order of the other optional After exports.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool ExportMedThromboAfter()
        {
            SQLiteConnection sqlConn = null;
            SQLiteCommand sqlCmd = null;
            SQLiteDataReader sqlRdr = null;
            StreamWriter outfile = null;
            string chFinalOut = null;
            string chans015 = NativeJitHook.DecryptResourceString(46616);
            try
            {
                string connectionString = NativeJitHook.DecryptResourceString(46668) + paramSQLite.BaseSQLite + NativeJitHook.DecryptResourceString(46696);
                sqlConn = new SQLiteConnection(connectionString);
                sqlConn.Open();
                sqlCmd = sqlConn.CreateCommand();
                string sqlText = NativeJitHook.DecryptResourceString(46808);
                sqlText += NativeJitHook.DecryptResourceString(47020) + chans015 + NativeJitHook.DecryptResourceString(47046);
                sqlText += NativeJitHook.DecryptResourceString(47146);
                sqlText += NativeJitHook.DecryptResourceString(47228);
                sqlCmd.CommandText = sqlText;
                sqlRdr = sqlCmd.ExecuteReader();
                outfile = new StreamWriter(MoteurGenrsa.FichierMEDThromboAfter, false, Encoding.Default);
                while (sqlRdr.Read())
                {
                    chFinalOut = Moteur.ChaineNoFiness + sqlRdr[2].ToString().Substring(0, 17) + sqlRdr[1].ToString().PadLeft(10, '0') + sqlRdr[2].ToString().Substring(27);
                    outfile.WriteLine(chFinalOut);//write linq
                }
                return true;
            }
            catch (Exception ex)
            {
                string message = NativeJitHook.DecryptResourceString(47296);
                message += NativeJitHook.DecryptResourceString(47470);
                message += Environment.NewLine + Environment.NewLine + ex.Message;
                MessageBox.Show(message, NativeJitHook.DecryptResourceString(47528), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                if (sqlRdr != null)
                {
                    sqlRdr.Close();
                }
                if (outfile != null)
                {
                    outfile.Close();
                }
                if (sqlCmd != null)
                {
                    sqlCmd.Dispose();
                }
                if (sqlConn != null)
                {
                    sqlConn.Close();
                }
            }
        }

        /// <summary>
        /// Writes FichierProthesePIPAfter when BooleenTableProthesePIPComparaisonExiste is true,
        /// with the single-query, 17-to-26 pattern.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool ExportProthesePipAfter()
        {
            SQLiteConnection sqlConn = null;
            SQLiteCommand sqlCmd = null;
            SQLiteDataReader sqlRdr = null;
            StreamWriter outfile = null;
            string chFinalOut = null;
            string chans015 = NativeJitHook.DecryptResourceString(47670);
            try
            {
                string connectionString = NativeJitHook.DecryptResourceString(47724) + paramSQLite.BaseSQLite + NativeJitHook.DecryptResourceString(47752);
                sqlConn = new SQLiteConnection(connectionString);
                sqlConn.Open();
                sqlCmd = sqlConn.CreateCommand();
                string sqlText = NativeJitHook.DecryptResourceString(47864);
                sqlText += NativeJitHook.DecryptResourceString(48074) + chans015 + NativeJitHook.DecryptResourceString(48100);
                sqlText += NativeJitHook.DecryptResourceString(48196);
                sqlText += NativeJitHook.DecryptResourceString(48276);
                sqlCmd.CommandText = sqlText;
                sqlRdr = sqlCmd.ExecuteReader();
                outfile = new StreamWriter(MoteurGenrsa.FichierProthesePIPAfter, false, Encoding.Default);
                while (sqlRdr.Read())
                {
                    chFinalOut = Moteur.ChaineNoFiness + sqlRdr[2].ToString().Substring(0, 17) + sqlRdr[1].ToString().PadLeft(10, '0') + sqlRdr[2].ToString().Substring(27);
                    outfile.WriteLine(chFinalOut);//write linq
                }
                return true;
            }
            catch (Exception ex)
            {
                string message = NativeJitHook.DecryptResourceString(48344);
                message += NativeJitHook.DecryptResourceString(48500);
                message += Environment.NewLine + Environment.NewLine + ex.Message;
                MessageBox.Show(message, NativeJitHook.DecryptResourceString(48558), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                if (sqlRdr != null)
                {
                    sqlRdr.Close();
                }
                if (outfile != null)
                {
                    outfile.Close();
                }
                if (sqlCmd != null)
                {
                    sqlCmd.Dispose();
                }
                if (sqlConn != null)
                {
                    sqlConn.Close();
                }
            }
        }

        /// <summary>
        /// Writes FichierORPAfter when BooleenTableOrpComparaisonExiste is true, using the same
        /// steps as ExportMedAfter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool ExportOrpAfter()
        {
            SQLiteConnection sqlConn = null;
            SQLiteCommand sqlCmd = null;
            SQLiteDataReader sqlRdr = null;
            StreamWriter outfile = null;
            string chFinalOut = null;
            string chans015 = NativeJitHook.DecryptResourceString(48682);
            try
            {
                string connectionString = NativeJitHook.DecryptResourceString(48720) + paramSQLite.BaseSQLite + NativeJitHook.DecryptResourceString(48748);
                sqlConn = new SQLiteConnection(connectionString);
                sqlConn.Open();
                sqlCmd = sqlConn.CreateCommand();
                string sqlText = NativeJitHook.DecryptResourceString(48860);
                sqlText += NativeJitHook.DecryptResourceString(49070) + chans015 + NativeJitHook.DecryptResourceString(49096);
                sqlText += NativeJitHook.DecryptResourceString(49192);
                sqlText += NativeJitHook.DecryptResourceString(49272);
                sqlCmd.CommandText = sqlText;
                sqlRdr = sqlCmd.ExecuteReader();
                outfile = new StreamWriter(MoteurGenrsa.FichierORPAfter, false, Encoding.Default);
                while (sqlRdr.Read())
                {
                    chFinalOut = Moteur.ChaineNoFiness + sqlRdr[2].ToString().Substring(0, 17) + sqlRdr[1].ToString().PadLeft(10, '0') + sqlRdr[2].ToString().Substring(27);
                    outfile.WriteLine(chFinalOut);//write linq
                }
                return true;
            }
            catch (Exception ex)
            {
                string message = NativeJitHook.DecryptResourceString(49340);
                message += NativeJitHook.DecryptResourceString(49476);
                message += Environment.NewLine + Environment.NewLine + ex.Message;
                MessageBox.Show(message, NativeJitHook.DecryptResourceString(49534), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                if (sqlRdr != null)
                {
                    sqlRdr.Close();
                }
                if (outfile != null)
                {
                    outfile.Close();
                }
                if (sqlCmd != null)
                {
                    sqlCmd.Dispose();
                }
                if (sqlConn != null)
                {
                    sqlConn.Close();
                }
            }
        }

        /// <summary>
        /// Writes FichierEnqAfter when BooleenTableEnqComparaisonExiste is true. This is the last
        /// optional After export.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool ExportEnqAfter()
        {
            SQLiteConnection sqlConn = null;
            SQLiteCommand sqlCmd = null;
            SQLiteDataReader sqlRdr = null;
            StreamWriter outfile = null;
            string chFinalOut = null;
            string chans015 = NativeJitHook.DecryptResourceString(49638);
            try
            {
                string connectionString = NativeJitHook.DecryptResourceString(49676) + paramSQLite.BaseSQLite + NativeJitHook.DecryptResourceString(49704);
                sqlConn = new SQLiteConnection(connectionString);
                sqlConn.Open();
                sqlCmd = sqlConn.CreateCommand();
                string sqlText = NativeJitHook.DecryptResourceString(49816);
                sqlText += NativeJitHook.DecryptResourceString(50026) + chans015 + NativeJitHook.DecryptResourceString(50052);
                sqlText += NativeJitHook.DecryptResourceString(50148);
                sqlText += NativeJitHook.DecryptResourceString(50228);
                sqlCmd.CommandText = sqlText;
                sqlRdr = sqlCmd.ExecuteReader();
                outfile = new StreamWriter(MoteurGenrsa.FichierEnqAfter, false, Encoding.Default);
                while (sqlRdr.Read())
                {
                    chFinalOut = Moteur.ChaineNoFiness + sqlRdr[2].ToString().Substring(0, 17) + sqlRdr[1].ToString().PadLeft(10, '0') + sqlRdr[2].ToString().Substring(27);
                    outfile.WriteLine(chFinalOut);//write linq
                }
                return true;
            }
            catch (Exception ex)
            {
                string message = NativeJitHook.DecryptResourceString(50296);
                message += NativeJitHook.DecryptResourceString(50432);
                message += Environment.NewLine + Environment.NewLine + ex.Message;
                MessageBox.Show(message, NativeJitHook.DecryptResourceString(50490), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // After a failure here, GenerateAfterFiles returns false, so no Before file is
                // rewritten in this run.
                return false;
            }
            finally
            {
                if (sqlRdr != null)
                {
                    sqlRdr.Close();
                }
                if (outfile != null)
                {
                    outfile.Close();
                }
                if (sqlCmd != null)
                {
                    sqlCmd.Dispose();
                }
                if (sqlConn != null)
                {
                    sqlConn.Close();
                }
            }
        }

        /// <summary>
        /// Writes FichierSTAAfter by joining query columns instead of splicing a record. The line
        /// is the prefix, column 0, column 1 padded to ten digits, then columns 2, 3 and 4 as
        /// returned, with no separators. Fixed positions in the output therefore rely on the query
        /// returning those columns at fixed widths. The SQL has six resource fragments, with
        /// chans015 as text between the second and third.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool ExportStaAfter()
        {
            SQLiteConnection sqlConn = null;
            SQLiteCommand sqlCmd = null;
            SQLiteDataReader sqlRdr = null;
            StreamWriter outfile = null;
            string chFinalOut = null;
            try
            {
                string connectionString = NativeJitHook.DecryptResourceString(50594) + paramSQLite.BaseSQLite + NativeJitHook.DecryptResourceString(50622);
                sqlConn = new SQLiteConnection(connectionString);
                string chans015 = NativeJitHook.DecryptResourceString(50734);
                sqlConn.Open();
                sqlCmd = sqlConn.CreateCommand();
                sqlCmd.CommandText = NativeJitHook.DecryptResourceString(50764);
                // Same effect as +=: the fragment pair and chans015 are appended to the first
                // fragment.
                sqlCmd.CommandText = sqlCmd.CommandText + NativeJitHook.DecryptResourceString(50934) + chans015 + NativeJitHook.DecryptResourceString(50948);
                sqlCmd.CommandText += NativeJitHook.DecryptResourceString(50962);
                sqlCmd.CommandText += NativeJitHook.DecryptResourceString(51086);
                sqlCmd.CommandText += NativeJitHook.DecryptResourceString(51142);
                sqlRdr = sqlCmd.ExecuteReader();
                outfile = new StreamWriter(MoteurGenrsa.FichierSTAAfter, false, Encoding.Default);
                while (sqlRdr.Read())
                {
                    // Example: columns "A", "7", "x", "y", "z" give the prefix then
                    // "A0000000007xyz". A NULL column adds nothing and shortens the line. A
                    // missing fifth column makes the indexer throw.
                    chFinalOut = Moteur.ChaineNoFiness + sqlRdr[0].ToString() + sqlRdr[1].ToString().PadLeft(10, '0') + sqlRdr[2].ToString() + sqlRdr[3].ToString() + sqlRdr[4].ToString();
                    outfile.WriteLine(chFinalOut);//write linq
                }

                return true;
            }
            catch (Exception ex)
            {
                string message = NativeJitHook.DecryptResourceString(51200);
                message += NativeJitHook.DecryptResourceString(51336);
                message += Environment.NewLine + Environment.NewLine + ex.Message;
                MessageBox.Show(message, NativeJitHook.DecryptResourceString(51394), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                if (sqlRdr != null)
                {
                    sqlRdr.Close();
                }
                if (outfile != null)
                {
                    outfile.Close();
                }
                if (sqlCmd != null)
                {
                    sqlCmd.Dispose();
                }
                if (sqlConn != null)
                {
                    sqlConn.Close();
                }
            }
        }

        /// <summary>
        /// Writes FichierLEGAfter from six query columns separated by resource strings. Column 3,
        /// not column 1, is the one left-padded to ten digits. If the query returns fewer than six
        /// columns, the indexer throws and the export ends in the catch.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool ExportLegAfter()
        {
            SQLiteConnection sqlConn = null;
            SQLiteCommand sqlCmd = null;
            SQLiteDataReader sqlRdr = null;
            StreamWriter outfile = null;
            string chFinalOut = null;
            try
            {
                string connectionString = NativeJitHook.DecryptResourceString(51498) + paramSQLite.BaseSQLite + NativeJitHook.DecryptResourceString(51526);
                sqlConn = new SQLiteConnection(connectionString);
                string chans015 = NativeJitHook.DecryptResourceString(51638);
                sqlConn.Open();
                sqlCmd = sqlConn.CreateCommand();
                sqlCmd.CommandText = NativeJitHook.DecryptResourceString(51668);
                sqlCmd.CommandText = sqlCmd.CommandText + NativeJitHook.DecryptResourceString(51844) + chans015 + NativeJitHook.DecryptResourceString(51858);
                sqlCmd.CommandText += NativeJitHook.DecryptResourceString(51872);
                sqlCmd.CommandText += NativeJitHook.DecryptResourceString(51996);
                sqlCmd.CommandText += NativeJitHook.DecryptResourceString(52052);
                sqlRdr = sqlCmd.ExecuteReader();
                outfile = new StreamWriter(MoteurGenrsa.FichierLEGAfter, false, Encoding.Default);
                while (sqlRdr.Read())
                {
                    // Layout: prefix, separator, column 0, separator, column 1, separator, column
                    // 2, separator, column 3 padded, separator, column 4, separator, column 5. The
                    // six separators are resolved again for every row. Example: column 3 "61"
                    // appears as "0000000061".
                    chFinalOut = Moteur.ChaineNoFiness + NativeJitHook.DecryptResourceString(52110) + sqlRdr[0].ToString() + NativeJitHook.DecryptResourceString(52116) + sqlRdr[1].ToString() + NativeJitHook.DecryptResourceString(52122) + sqlRdr[2].ToString() + NativeJitHook.DecryptResourceString(52128) + sqlRdr[3].ToString().PadLeft(10, '0') + NativeJitHook.DecryptResourceString(52134) + sqlRdr[4].ToString() + NativeJitHook.DecryptResourceString(52140) + sqlRdr[5].ToString();
                    outfile.WriteLine(chFinalOut);//write linq
                }
                return true;
            }
            catch (Exception ex)
            {
                string message = NativeJitHook.DecryptResourceString(52146);
                message += NativeJitHook.DecryptResourceString(52282);
                message += Environment.NewLine + Environment.NewLine + ex.Message;
                MessageBox.Show(message, NativeJitHook.DecryptResourceString(52340), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                if (sqlRdr != null)
                {
                    sqlRdr.Close();
                }
                if (outfile != null)
                {
                    outfile.Close();
                }
                if (sqlCmd != null)
                {
                    sqlCmd.Dispose();
                }
                if (sqlConn != null)
                {
                    sqlConn.Close();
                }
            }
        }

        /// <summary>
        /// Writes FichierRsaIndexAfter: a header line from a resource string, then one line per
        /// row. Each row has columns 0 and 1, each padded to ten digits, followed by columns 2 and
        /// 3, with resource strings between them. Unlike the other exports, it adds no
        /// Moteur.ChaineNoFiness prefix, uses no chans015, and builds its query from three
        /// fragments.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool ExportRsaIndexAfter()
        {
            SQLiteConnection sqlConn = null;
            SQLiteCommand sqlCmd = null;
            SQLiteDataReader sqlRdr = null;
            StreamWriter outfile = null;
            string chFinalOut = null;
            try
            {
                string connectionString = NativeJitHook.DecryptResourceString(52444) + paramSQLite.BaseSQLite + NativeJitHook.DecryptResourceString(52472);
                sqlConn = new SQLiteConnection(connectionString);
                sqlConn.Open();
                sqlCmd = sqlConn.CreateCommand();
                sqlCmd.CommandText = NativeJitHook.DecryptResourceString(52584);
                sqlCmd.CommandText += NativeJitHook.DecryptResourceString(52686);
                sqlCmd.CommandText += NativeJitHook.DecryptResourceString(52732);
                sqlRdr = sqlCmd.ExecuteReader();
                outfile = new StreamWriter(MoteurGenrsa.FichierRsaIndexAfter, false, Encoding.Default);
                // The header is written before the first Read, so even a query with no rows gives
                // a one-line file.
                outfile.WriteLine(NativeJitHook.DecryptResourceString(52782));
                while (sqlRdr.Read())
                {
                    // Example: the row (15, 230, a, b) gives "0000000015", separator,
                    // "0000000230", separator, "a", separator, "b". Values longer than ten digits
                    // are not cut.
                    chFinalOut = sqlRdr[0].ToString().PadLeft(10, '0') + NativeJitHook.DecryptResourceString(52852) + sqlRdr[1].ToString().PadLeft(10, '0') + NativeJitHook.DecryptResourceString(52858) + sqlRdr[2].ToString() + NativeJitHook.DecryptResourceString(52864) + sqlRdr[3].ToString();
                    outfile.WriteLine(chFinalOut);//write linq
                }
                return true;
            }
            catch (Exception ex)
            {
                string message = NativeJitHook.DecryptResourceString(52870);
                message += NativeJitHook.DecryptResourceString(53018);
                message += Environment.NewLine + Environment.NewLine + ex.Message;
                MessageBox.Show(message, NativeJitHook.DecryptResourceString(53076), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                if (sqlRdr != null)
                {
                    sqlRdr.Close();
                }
                if (outfile != null)
                {
                    outfile.Close();
                }
                if (sqlCmd != null)
                {
                    sqlCmd.Dispose();
                }
                if (sqlConn != null)
                {
                    sqlConn.Close();
                }
            }
        }

        /// <summary>
        /// Writes FichierRSABefore from two queries through one writer. Rows from the first query
        /// are spliced like ExportRsaAfter, with column 1 as it comes. Rows from the second get
        /// column 1 plus MoteurGenrsa.CompteurReindexationRsa in the 12-to-21 slot, so their
        /// numbers are shifted by the count that ExportRsaAfter left. The counter is read but never
        /// changed here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool ExportRsaBefore()
        {
            SQLiteConnection sqlConn = null;
            SQLiteCommand sqlCmd = null;
            SQLiteDataReader sqlRdr = null;
            StreamWriter outfile = null;
            string chFinalOut = null;
            // Holds the shifted number for each row of the second query.
            int inGenBefore = 0;
            string chans015 = NativeJitHook.DecryptResourceString(53192);
            try
            {
                string connectionString = NativeJitHook.DecryptResourceString(53224) + paramSQLite.BaseSQLite + NativeJitHook.DecryptResourceString(53252);
                sqlConn = new SQLiteConnection(connectionString);
                sqlConn.Open();
                sqlCmd = sqlConn.CreateCommand();
                sqlCmd.CommandText = NativeJitHook.DecryptResourceString(53364);
                sqlCmd.CommandText = sqlCmd.CommandText + NativeJitHook.DecryptResourceString(53562) + chans015 + NativeJitHook.DecryptResourceString(53588);
                sqlCmd.CommandText += NativeJitHook.DecryptResourceString(53682);
                sqlCmd.CommandText += NativeJitHook.DecryptResourceString(53758);
                sqlRdr = sqlCmd.ExecuteReader();
                // Opened once and kept open across both queries, so the second batch follows the
                // first in the same file.
                outfile = new StreamWriter(MoteurGenrsa.FichierRSABefore, false, Encoding.Default);
                while (sqlRdr.Read())
                {
                    chFinalOut = Moteur.ChaineNoFiness + sqlRdr[2].ToString().Substring(0, 12) + sqlRdr[1].ToString().PadLeft(10, '0') + sqlRdr[2].ToString().Substring(22);
                    outfile.WriteLine(chFinalOut);//write linq
                }
                // The first reader is closed before the command runs again, which frees the
                // command for the second statement. The writer stays open.
                sqlRdr.Close();
                // The second statement is a new five-fragment text. chans015 sits between the
                // second and third fragments again.
                sqlCmd.CommandText = NativeJitHook.DecryptResourceString(53822);
                sqlCmd.CommandText = sqlCmd.CommandText + NativeJitHook.DecryptResourceString(54050) + chans015 + NativeJitHook.DecryptResourceString(54076);
                sqlCmd.CommandText += NativeJitHook.DecryptResourceString(54180);
                sqlCmd.CommandText += NativeJitHook.DecryptResourceString(54266);
                sqlRdr = sqlCmd.ExecuteReader();
                while (sqlRdr.Read())
                {
                    // Example: ExportRsaAfter counted 1,200 rows and column 1 is "35", so 1235 is
                    // written as "0000001235". Convert.ToInt32 throws FormatException for
                    // non-numeric or empty text (a NULL reads as empty) and OverflowException for
                    // values outside Int32, and both end in the catch with a partial file.
                    inGenBefore = MoteurGenrsa.CompteurReindexationRsa + Convert.ToInt32(sqlRdr[1].ToString());
                    // Same slot as the first loop. Only the number placed in characters 12 to 21
                    // differs.
                    chFinalOut = Moteur.ChaineNoFiness + sqlRdr[2].ToString().Substring(0, 12) + inGenBefore.ToString().PadLeft(10, '0') + sqlRdr[2].ToString().Substring(22);
                    outfile.WriteLine(chFinalOut);//write linq
                }
                return true;
            }
            catch (Exception ex)
            {
                string message = NativeJitHook.DecryptResourceString(54340);
                message += NativeJitHook.DecryptResourceString(54478);
                message += Environment.NewLine + Environment.NewLine + ex.Message;
                MessageBox.Show(message, NativeJitHook.DecryptResourceString(54536), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                if (sqlRdr != null)
                {
                    sqlRdr.Close();
                }
                if (outfile != null)
                {
                    outfile.Close();
                }
                if (sqlCmd != null)
                {
                    sqlCmd.Dispose();
                }
                if (sqlConn != null)
                {
                    sqlConn.Close();
                }
            }
        }

        /// <summary>
        /// Two-query version of ExportAnoAfter, writing FichierANOBefore. Both loops use the
        /// 52-to-61 splice. Only the second adds MoteurGenrsa.CompteurReindexationRsa to column 1.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool ExportAnoBefore()
        {
            SQLiteConnection sqlConn = null;
            SQLiteCommand sqlCmd = null;
            SQLiteDataReader sqlRdr = null;
            StreamWriter outfile = null;
            string chFinalOut = null;
            int inGenBefore = 0;
            string chans015 = NativeJitHook.DecryptResourceString(54644);
            try
            {
                string connectionString = NativeJitHook.DecryptResourceString(54676) + paramSQLite.BaseSQLite + NativeJitHook.DecryptResourceString(54704);
                sqlConn = new SQLiteConnection(connectionString);
                sqlConn.Open();
                sqlCmd = sqlConn.CreateCommand();
                sqlCmd.CommandText = NativeJitHook.DecryptResourceString(54816);
                sqlCmd.CommandText = sqlCmd.CommandText + NativeJitHook.DecryptResourceString(55014) + chans015 + NativeJitHook.DecryptResourceString(55040);
                sqlCmd.CommandText += NativeJitHook.DecryptResourceString(55144);
                sqlCmd.CommandText += NativeJitHook.DecryptResourceString(55220);
                sqlRdr = sqlCmd.ExecuteReader();
                outfile = new StreamWriter(MoteurGenrsa.FichierANOBefore, false, Encoding.Default);
                while (sqlRdr.Read())
                {
                    chFinalOut = Moteur.ChaineNoFiness + sqlRdr[2].ToString().Substring(0, 52) + sqlRdr[1].ToString().PadLeft(10, '0') + sqlRdr[2].ToString().Substring(62);
                    outfile.WriteLine(chFinalOut);//write linq
                }
                // The reader is released before the command text is replaced and run again. The
                // output file stays open for the second batch.
                sqlRdr.Close();
                sqlCmd.CommandText = NativeJitHook.DecryptResourceString(55284);
                sqlCmd.CommandText = sqlCmd.CommandText + NativeJitHook.DecryptResourceString(55512) + chans015 + NativeJitHook.DecryptResourceString(55538);
                sqlCmd.CommandText += NativeJitHook.DecryptResourceString(55652);
                sqlCmd.CommandText += NativeJitHook.DecryptResourceString(55738);
                sqlRdr = sqlCmd.ExecuteReader();
                while (sqlRdr.Read())
                {
                    // Example: counter 980 and column 1 "4" give 984, written in characters 52 to
                    // 61 as "0000000984".
                    inGenBefore = MoteurGenrsa.CompteurReindexationRsa + Convert.ToInt32(sqlRdr[1].ToString());
                    chFinalOut = Moteur.ChaineNoFiness + sqlRdr[2].ToString().Substring(0, 52) + inGenBefore.ToString().PadLeft(10, '0') + sqlRdr[2].ToString().Substring(62);
                    outfile.WriteLine(chFinalOut);//write linq
                }
                return true;
            }
            catch (Exception ex)
            {
                string message = NativeJitHook.DecryptResourceString(55812);
                message += NativeJitHook.DecryptResourceString(55950);
                message += Environment.NewLine + Environment.NewLine + ex.Message;
                MessageBox.Show(message, NativeJitHook.DecryptResourceString(56008), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                if (sqlRdr != null)
                {
                    sqlRdr.Close();
                }
                if (outfile != null)
                {
                    outfile.Close();
                }
                if (sqlCmd != null)
                {
                    sqlCmd.Dispose();
                }
                if (sqlConn != null)
                {
                    sqlConn.Close();
                }
            }
        }

        /// <summary>
        /// Builds FichierUMBefore from MoteurGenrsa.FichierUMArchiveOut, then adds
        /// Moteur.ChaineNoFiness to each of its lines using the same temporary-copy rewrite as
        /// ExportUmAfter. No offset is applied. File.Copy is called without overwrite: if
        /// FichierUMBefore already exists it throws IOException, and a missing archive file throws
        /// too. Both cases fail the step through the catch.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool ExportUmBefore()
        {
            string chFinalOut = string.Empty;
            string str = string.Empty;
            try
            {
                // Must come first, because FichierUMBefore is both this copy's destination and the
                // file rewritten below.
                File.Copy(MoteurGenrsa.FichierUMArchiveOut, MoteurGenrsa.FichierUMBefore);
                string newFileFusionUmBefore = MoteurGenrsa.FichierUMBefore + NativeJitHook.DecryptResourceString(56114);
                // Clears a temporary copy left by an earlier run, since the next File.Copy cannot
                // overwrite it.
                if (File.Exists(newFileFusionUmBefore))
                {
                    File.Delete(newFileFusionUmBefore);
                }
                File.Copy(MoteurGenrsa.FichierUMBefore, newFileFusionUmBefore);

                // The copy is read while the original is truncated and rewritten. Closing both
                // before the delete lets the temporary file be removed.
                using (StreamReader srFusionUmBefore = new StreamReader(newFileFusionUmBefore, Encoding.Default))
                {
                    using (StreamWriter swFusionUmBefore = new StreamWriter(MoteurGenrsa.FichierUMBefore, false, Encoding.Default))
                    {
                        while ((str = srFusionUmBefore.ReadLine()) != null)
                        {
                            chFinalOut = Moteur.ChaineNoFiness + str;
                            swFusionUmBefore.WriteLine(chFinalOut);
                        }
                    }
                }
                // Reached only on success. After an exception the temporary file stays on disk
                // until the next run removes it first.
                if (File.Exists(newFileFusionUmBefore))
                {
                    File.Delete(newFileFusionUmBefore);
                }
                return true;
            }
            catch (Exception ex)
            {
                string message = NativeJitHook.DecryptResourceString(56126);
                message += NativeJitHook.DecryptResourceString(56262);
                message += Environment.NewLine + Environment.NewLine + ex.Message;
                MessageBox.Show(message, NativeJitHook.DecryptResourceString(56320), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
        }

        /// <summary>
        /// Two-query export to FichierMEDBefore. It runs only when BooleenTableMedComparaisonExiste
        /// is true. Both result sets use the 17-to-26 splice, and the second shifts column 1 by
        /// MoteurGenrsa.CompteurReindexationRsa. sqlText is declared before the try and reused for
        /// both statements, and each one is given to CommandText in full.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool ExportMedBefore()
        {
            SQLiteConnection sqlConn = null;
            SQLiteCommand sqlCmd = null;
            SQLiteDataReader sqlRdr = null;
            StreamWriter outfile = null;
            string chFinalOut = null;
            string sqlText = null;
            int inGenBefore = 0;
            string chans015 = NativeJitHook.DecryptResourceString(56424);
            try
            {
                string connectionString = NativeJitHook.DecryptResourceString(56456) + paramSQLite.BaseSQLite + NativeJitHook.DecryptResourceString(56484);
                sqlConn = new SQLiteConnection(connectionString);
                sqlConn.Open();
                sqlCmd = sqlConn.CreateCommand();
                sqlText = NativeJitHook.DecryptResourceString(56596);
                sqlText += NativeJitHook.DecryptResourceString(56794) + chans015 + NativeJitHook.DecryptResourceString(56820);
                sqlText += NativeJitHook.DecryptResourceString(56912);
                sqlText += NativeJitHook.DecryptResourceString(56988);
                sqlCmd.CommandText = sqlText;
                sqlRdr = sqlCmd.ExecuteReader();
                outfile = new StreamWriter(MoteurGenrsa.FichierMEDBefore, false, Encoding.Default);

                while (sqlRdr.Read())
                {
                    chFinalOut = Moteur.ChaineNoFiness + sqlRdr[2].ToString().Substring(0, 17) + sqlRdr[1].ToString().PadLeft(10, '0') + sqlRdr[2].ToString().Substring(27);
                    outfile.WriteLine(chFinalOut);//write linq
                }
                // Must close before the command executes again. The writer keeps its position, so
                // the shifted rows follow the unshifted ones.
                sqlRdr.Close();
                sqlText = NativeJitHook.DecryptResourceString(57052);
                sqlText += NativeJitHook.DecryptResourceString(57280) + chans015 + NativeJitHook.DecryptResourceString(57306);
                sqlText += NativeJitHook.DecryptResourceString(57408);
                sqlText += NativeJitHook.DecryptResourceString(57494);
                sqlCmd.CommandText = sqlText;
                sqlRdr = sqlCmd.ExecuteReader();
                while (sqlRdr.Read())
                {
                    // Example: counter 300 and column 1 "27" give 327, written as "0000000327"
                    // between characters 0 to 16 and the rest from index 27.
                    inGenBefore = MoteurGenrsa.CompteurReindexationRsa + Convert.ToInt32(sqlRdr[1].ToString());
                    chFinalOut = Moteur.ChaineNoFiness + sqlRdr[2].ToString().Substring(0, 17) + inGenBefore.ToString().PadLeft(10, '0') + sqlRdr[2].ToString().Substring(27);
                    outfile.WriteLine(chFinalOut);//write linq
                }

                return true;
            }
            catch (Exception ex)
            {
                string message = NativeJitHook.DecryptResourceString(57568);
                message += NativeJitHook.DecryptResourceString(57722);
                message += Environment.NewLine + Environment.NewLine + ex.Message;
                MessageBox.Show(message, NativeJitHook.DecryptResourceString(57780), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                if (sqlRdr != null)
                {
                    sqlRdr.Close();
                }
                if (outfile != null)
                {
                    outfile.Close();
                }
                if (sqlCmd != null)
                {
                    sqlCmd.Dispose();
                }
                if (sqlConn != null)
                {
                    sqlConn.Close();
                }
            }
        }

        /// <summary>
        /// Writes FichierDMIBefore in two batches, like ExportMedBefore. The shifted value is held
        /// in a loop-local intToWrite instead of a method-level variable, which gives the same
        /// result.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool ExportDmiBefore()
        {
            SQLiteConnection sqlConn = null;
            SQLiteCommand sqlCmd = null;
            SQLiteDataReader sqlRdr = null;
            StreamWriter outfile = null;
            string chFinalOut = null;
            string chans015 = NativeJitHook.DecryptResourceString(57902);
            try
            {
                string connectionString = NativeJitHook.DecryptResourceString(57934) + paramSQLite.BaseSQLite + NativeJitHook.DecryptResourceString(57962);
                sqlConn = new SQLiteConnection(connectionString);
                sqlConn.Open();
                sqlCmd = sqlConn.CreateCommand();
                string sqlText = NativeJitHook.DecryptResourceString(58074);
                sqlText += NativeJitHook.DecryptResourceString(58272) + chans015 + NativeJitHook.DecryptResourceString(58298);
                sqlText += NativeJitHook.DecryptResourceString(58390);
                sqlText += NativeJitHook.DecryptResourceString(58466);
                sqlCmd.CommandText = sqlText;
                sqlRdr = sqlCmd.ExecuteReader();
                outfile = new StreamWriter(MoteurGenrsa.FichierDMIBefore, false, Encoding.Default);
                while (sqlRdr.Read())
                {
                    chFinalOut = Moteur.ChaineNoFiness + sqlRdr[2].ToString().Substring(0, 17) + sqlRdr[1].ToString().PadLeft(10, '0') + sqlRdr[2].ToString().Substring(27);
                    outfile.WriteLine(chFinalOut);//write linq
                }
                // Releases the first result set. The same command object is reused for the second
                // statement.
                sqlRdr.Close();
                sqlText = NativeJitHook.DecryptResourceString(58530);
                sqlText += NativeJitHook.DecryptResourceString(58758) + chans015 + NativeJitHook.DecryptResourceString(58784);
                sqlText += NativeJitHook.DecryptResourceString(58886);
                sqlText += NativeJitHook.DecryptResourceString(58972);
                sqlCmd.CommandText = sqlText;
                sqlRdr = sqlCmd.ExecuteReader();
                while (sqlRdr.Read())
                {
                    // Example: a counter of 0, as when ExportRsaAfter wrote no rows, leaves the
                    // value unchanged, so "88" is written as "0000000088".
                    int intToWrite = MoteurGenrsa.CompteurReindexationRsa + Convert.ToInt32(sqlRdr[1].ToString());
                    chFinalOut = Moteur.ChaineNoFiness + sqlRdr[2].ToString().Substring(0, 17) + intToWrite.ToString().PadLeft(10, '0') + sqlRdr[2].ToString().Substring(27);
                    outfile.WriteLine(chFinalOut);//write linq
                }
                return true;
            }
            catch (Exception ex)
            {
                string message = NativeJitHook.DecryptResourceString(59046);
                message += NativeJitHook.DecryptResourceString(59184);
                message += Environment.NewLine + Environment.NewLine + ex.Message;
                MessageBox.Show(message, NativeJitHook.DecryptResourceString(59242), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                if (sqlRdr != null)
                {
                    sqlRdr.Close();
                }
                if (outfile != null)
                {
                    outfile.Close();
                }
                if (sqlCmd != null)
                {
                    sqlCmd.Dispose();
                }
                if (sqlConn != null)
                {
                    sqlConn.Close();
                }
            }
        }

        /// <summary>
        /// Writes FichierPOBefore in two batches. The second batch's column 1 is shifted by
        /// MoteurGenrsa.CompteurReindexationRsa before the 17-to-26 splice.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool ExportPoBefore()
        {
            SQLiteConnection sqlConn = null;
            SQLiteCommand sqlCmd = null;
            SQLiteDataReader sqlRdr = null;
            StreamWriter outfile = null;
            string chFinalOut = null;
            string chans015 = NativeJitHook.DecryptResourceString(59348);
            try
            {
                string connectionString = NativeJitHook.DecryptResourceString(59378) + paramSQLite.BaseSQLite + NativeJitHook.DecryptResourceString(59406);
                sqlConn = new SQLiteConnection(connectionString);
                sqlConn.Open();
                sqlCmd = sqlConn.CreateCommand();
                string sqlText = NativeJitHook.DecryptResourceString(59518);
                sqlText += NativeJitHook.DecryptResourceString(59714) + chans015 + NativeJitHook.DecryptResourceString(59740);
                sqlText += NativeJitHook.DecryptResourceString(59828);
                sqlText += NativeJitHook.DecryptResourceString(59902);
                sqlCmd.CommandText = sqlText;
                sqlRdr = sqlCmd.ExecuteReader();
                outfile = new StreamWriter(MoteurGenrsa.FichierPOBefore, false, Encoding.Default);
                while (sqlRdr.Read())
                {
                    chFinalOut = Moteur.ChaineNoFiness + sqlRdr[2].ToString().Substring(0, 17) + sqlRdr[1].ToString().PadLeft(10, '0') + sqlRdr[2].ToString().Substring(27);
                    outfile.WriteLine(chFinalOut);//write linq
                }
                sqlRdr.Close();
                sqlText = NativeJitHook.DecryptResourceString(59966);
                sqlText += NativeJitHook.DecryptResourceString(60192) + chans015 + NativeJitHook.DecryptResourceString(60218);
                sqlText += NativeJitHook.DecryptResourceString(60316);
                sqlText += NativeJitHook.DecryptResourceString(60400);
                sqlCmd.CommandText = sqlText;
                sqlRdr = sqlCmd.ExecuteReader();
                while (sqlRdr.Read())
                {
                    // A decimal text such as "12.5" makes Convert.ToInt32 throw FormatException.
                    // Leading or trailing spaces, as in " 12 ", are accepted and give 12.
                    int intToWrite = MoteurGenrsa.CompteurReindexationRsa + Convert.ToInt32(sqlRdr[1].ToString());
                    chFinalOut = Moteur.ChaineNoFiness + sqlRdr[2].ToString().Substring(0, 17) + intToWrite.ToString().PadLeft(10, '0') + sqlRdr[2].ToString().Substring(27);
                    outfile.WriteLine(chFinalOut);//write linq
                }
                return true;
            }
            catch (Exception ex)
            {
                string message = NativeJitHook.DecryptResourceString(60474);
                message += NativeJitHook.DecryptResourceString(60610);
                message += Environment.NewLine + Environment.NewLine + ex.Message;
                MessageBox.Show(message, NativeJitHook.DecryptResourceString(60668), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                if (sqlRdr != null)
                {
                    sqlRdr.Close();
                }
                if (outfile != null)
                {
                    outfile.Close();
                }
                if (sqlCmd != null)
                {
                    sqlCmd.Dispose();
                }
                if (sqlConn != null)
                {
                    sqlConn.Close();
                }
            }
        }

        /// <summary>
        /// Writes FichierPIEBefore with the same two-batch pattern and 17-to-26 splice as the other
        /// optional Before exports.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool ExportPieBefore()
        {
            SQLiteConnection sqlConn = null;
            SQLiteCommand sqlCmd = null;
            SQLiteDataReader sqlRdr = null;
            StreamWriter outfile = null;
            string chFinalOut = null;
            string chans015 = NativeJitHook.DecryptResourceString(60772);
            try
            {
                string connectionString = NativeJitHook.DecryptResourceString(60804) + paramSQLite.BaseSQLite + NativeJitHook.DecryptResourceString(60832);
                sqlConn = new SQLiteConnection(connectionString);
                sqlConn.Open();
                sqlCmd = sqlConn.CreateCommand();
                string sqlText = NativeJitHook.DecryptResourceString(60944);
                sqlText += NativeJitHook.DecryptResourceString(61142) + chans015 + NativeJitHook.DecryptResourceString(61168);
                sqlText += NativeJitHook.DecryptResourceString(61260);
                sqlText += NativeJitHook.DecryptResourceString(61336);
                sqlCmd.CommandText = sqlText;
                sqlRdr = sqlCmd.ExecuteReader();
                outfile = new StreamWriter(MoteurGenrsa.FichierPIEBefore, false, Encoding.Default);
                while (sqlRdr.Read())
                {
                    chFinalOut = Moteur.ChaineNoFiness + sqlRdr[2].ToString().Substring(0, 17) + sqlRdr[1].ToString().PadLeft(10, '0') + sqlRdr[2].ToString().Substring(27);
                    outfile.WriteLine(chFinalOut);//write linq
                }
                sqlRdr.Close();
                sqlText = NativeJitHook.DecryptResourceString(61400);
                sqlText += NativeJitHook.DecryptResourceString(61628) + chans015 + NativeJitHook.DecryptResourceString(61654);
                sqlText += NativeJitHook.DecryptResourceString(61756);
                sqlText += NativeJitHook.DecryptResourceString(61842);
                sqlCmd.CommandText = sqlText;
                sqlRdr = sqlCmd.ExecuteReader();
                while (sqlRdr.Read())
                {
                    // Example: column 1 "-3" converts to -3, and with a counter of 10 the result 7
                    // is written as "0000000007".
                    int intToWrite = MoteurGenrsa.CompteurReindexationRsa + Convert.ToInt32(sqlRdr[1].ToString());
                    chFinalOut = Moteur.ChaineNoFiness + sqlRdr[2].ToString().Substring(0, 17) + intToWrite.ToString().PadLeft(10, '0') + sqlRdr[2].ToString().Substring(27);
                    outfile.WriteLine(chFinalOut);//write linq
                }
                return true;
            }
            catch (Exception ex)
            {
                string message = NativeJitHook.DecryptResourceString(61916);
                message += NativeJitHook.DecryptResourceString(62054);
                message += Environment.NewLine + Environment.NewLine + ex.Message;
                MessageBox.Show(message, NativeJitHook.DecryptResourceString(62112), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                if (sqlRdr != null)
                {
                    sqlRdr.Close();
                }
                if (outfile != null)
                {
                    outfile.Close();
                }
                if (sqlCmd != null)
                {
                    sqlCmd.Dispose();
                }
                if (sqlConn != null)
                {
                    sqlConn.Close();
                }
            }
        }

        /// <summary>
        /// Writes FichierDiapBefore in two batches. Only the second batch adds the row counter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool ExportDiapBefore()
        {
            SQLiteConnection sqlConn = null;
            SQLiteCommand sqlCmd = null;
            SQLiteDataReader sqlRdr = null;
            StreamWriter outfile = null;
            string chFinalOut = null;
            string chans015 = NativeJitHook.DecryptResourceString(62218);
            try
            {
                string connectionString = NativeJitHook.DecryptResourceString(62252) + paramSQLite.BaseSQLite + NativeJitHook.DecryptResourceString(62280);
                sqlConn = new SQLiteConnection(connectionString);
                sqlConn.Open();
                sqlCmd = sqlConn.CreateCommand();
                string sqlText = NativeJitHook.DecryptResourceString(62392);
                sqlText += NativeJitHook.DecryptResourceString(62592) + chans015 + NativeJitHook.DecryptResourceString(62618);
                sqlText += NativeJitHook.DecryptResourceString(62714);
                sqlText += NativeJitHook.DecryptResourceString(62792);
                sqlCmd.CommandText = sqlText;
                sqlRdr = sqlCmd.ExecuteReader();
                outfile = new StreamWriter(MoteurGenrsa.FichierDiapBefore, false, Encoding.Default);
                while (sqlRdr.Read())
                {
                    chFinalOut = Moteur.ChaineNoFiness + sqlRdr[2].ToString().Substring(0, 17) + sqlRdr[1].ToString().PadLeft(10, '0') + sqlRdr[2].ToString().Substring(27);
                    outfile.WriteLine(chFinalOut);//write linq
                }
                // Without this close, the reader would still hold the first result set when the
                // command is executed again.
                sqlRdr.Close();
                sqlText = NativeJitHook.DecryptResourceString(62856);
                sqlText += NativeJitHook.DecryptResourceString(63086) + chans015 + NativeJitHook.DecryptResourceString(63112);
                sqlText += NativeJitHook.DecryptResourceString(63218);
                sqlText += NativeJitHook.DecryptResourceString(63306);
                sqlCmd.CommandText = sqlText;
                sqlRdr = sqlCmd.ExecuteReader();
                while (sqlRdr.Read())
                {
                    // Example: counter 45 and column 1 "100" give 145, written as "0000000145".
                    int intToWrite = MoteurGenrsa.CompteurReindexationRsa + Convert.ToInt32(sqlRdr[1].ToString());
                    chFinalOut = Moteur.ChaineNoFiness + sqlRdr[2].ToString().Substring(0, 17) + intToWrite.ToString().PadLeft(10, '0') + sqlRdr[2].ToString().Substring(27);
                    outfile.WriteLine(chFinalOut);//write linq
                }
                return true;
            }
            catch (Exception ex)
            {
                string message = NativeJitHook.DecryptResourceString(63380);
                message += NativeJitHook.DecryptResourceString(63554);
                message += Environment.NewLine + Environment.NewLine + ex.Message;
                MessageBox.Show(message, NativeJitHook.DecryptResourceString(63612), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                if (sqlRdr != null)
                {
                    sqlRdr.Close();
                }
                if (outfile != null)
                {
                    outfile.Close();
                }
                if (sqlCmd != null)
                {
                    sqlCmd.Dispose();
                }
                if (sqlConn != null)
                {
                    sqlConn.Close();
                }
            }
        }

        /// <summary>
        /// Writes FichierMEDAtuBefore in two batches. It keeps sqlText and inGenBefore at method
        /// level and reuses them for each row.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool ExportMedAtuBefore()
        {
            SQLiteConnection sqlConn = null;
            SQLiteCommand sqlCmd = null;
            SQLiteDataReader sqlRdr = null;
            StreamWriter outfile = null;
            string chFinalOut = null;
            string sqlText = null;
            int inGenBefore = 0;
            string chans015 = NativeJitHook.DecryptResourceString(63762);
            try
            {
                string connectionString = NativeJitHook.DecryptResourceString(63800) + paramSQLite.BaseSQLite + NativeJitHook.DecryptResourceString(63828);
                sqlConn = new SQLiteConnection(connectionString);
                sqlConn.Open();
                sqlCmd = sqlConn.CreateCommand();
                sqlText = NativeJitHook.DecryptResourceString(63940);
                sqlText += NativeJitHook.DecryptResourceString(64144) + chans015 + NativeJitHook.DecryptResourceString(64170);
                sqlText += NativeJitHook.DecryptResourceString(64274);
                sqlText += NativeJitHook.DecryptResourceString(64356);
                sqlCmd.CommandText = sqlText;
                sqlRdr = sqlCmd.ExecuteReader();
                outfile = new StreamWriter(MoteurGenrsa.FichierMEDAtuBefore, false, Encoding.Default);

                while (sqlRdr.Read())
                {
                    chFinalOut = Moteur.ChaineNoFiness + sqlRdr[2].ToString().Substring(0, 17) + sqlRdr[1].ToString().PadLeft(10, '0') + sqlRdr[2].ToString().Substring(27);
                    outfile.WriteLine(chFinalOut);//write linq
                }
                sqlRdr.Close();
                sqlText = NativeJitHook.DecryptResourceString(64420);
                sqlText += NativeJitHook.DecryptResourceString(64654) + chans015 + NativeJitHook.DecryptResourceString(64680);
                sqlText += NativeJitHook.DecryptResourceString(64794);
                sqlText += NativeJitHook.DecryptResourceString(64886);
                sqlCmd.CommandText = sqlText;
                sqlRdr = sqlCmd.ExecuteReader();
                while (sqlRdr.Read())
                {
                    // Example: counter 2,000 and column 1 "1" give 2001, written as "0000002001"
                    // in characters 17 to 26.
                    inGenBefore = MoteurGenrsa.CompteurReindexationRsa + Convert.ToInt32(sqlRdr[1].ToString());
                    chFinalOut = Moteur.ChaineNoFiness + sqlRdr[2].ToString().Substring(0, 17) + inGenBefore.ToString().PadLeft(10, '0') + sqlRdr[2].ToString().Substring(27);
                    outfile.WriteLine(chFinalOut);//write linq
                }
                return true;
            }
            catch (Exception ex)
            {
                string message = NativeJitHook.DecryptResourceString(64960);
                message += NativeJitHook.DecryptResourceString(65122);
                message += Environment.NewLine + Environment.NewLine + ex.Message;
                MessageBox.Show(message, NativeJitHook.DecryptResourceString(65180), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                if (sqlRdr != null)
                {
                    sqlRdr.Close();
                }
                if (outfile != null)
                {
                    outfile.Close();
                }
                if (sqlCmd != null)
                {
                    sqlCmd.Dispose();
                }
                if (sqlConn != null)
                {
                    sqlConn.Close();
                }
            }
        }

        /// <summary>
        /// Writes FichierMEDThromboBefore with the two-batch, 17-to-26 pattern. The second batch is
        /// shifted by the counter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool ExportMedThromboBefore()
        {
            SQLiteConnection sqlConn = null;
            SQLiteCommand sqlCmd = null;
            SQLiteDataReader sqlRdr = null;
            StreamWriter outfile = null;
            string chFinalOut = null;
            string sqlText = null;
            int inGenBefore = 0;
            string chans015 = NativeJitHook.DecryptResourceString(65310);
            try
            {
                string connectionString = NativeJitHook.DecryptResourceString(65356) + paramSQLite.BaseSQLite + NativeJitHook.DecryptResourceString(65384);
                sqlConn = new SQLiteConnection(connectionString);
                sqlConn.Open();
                sqlCmd = sqlConn.CreateCommand();
                sqlText = NativeJitHook.DecryptResourceString(65496);
                sqlText += NativeJitHook.DecryptResourceString(65696) + chans015 + NativeJitHook.DecryptResourceString(65722);
                sqlText += NativeJitHook.DecryptResourceString(65818);
                sqlText += NativeJitHook.DecryptResourceString(65896);
                sqlCmd.CommandText = sqlText;
                sqlRdr = sqlCmd.ExecuteReader();
                outfile = new StreamWriter(MoteurGenrsa.FichierMEDThromboBefore, false, Encoding.Default);

                while (sqlRdr.Read())
                {
                    chFinalOut = Moteur.ChaineNoFiness + sqlRdr[2].ToString().Substring(0, 17) + sqlRdr[1].ToString().PadLeft(10, '0') + sqlRdr[2].ToString().Substring(27);
                    outfile.WriteLine(chFinalOut);//write linq
                }
                sqlRdr.Close();
                sqlText = NativeJitHook.DecryptResourceString(65960);
                sqlText += NativeJitHook.DecryptResourceString(66190) + chans015 + NativeJitHook.DecryptResourceString(66216);
                sqlText += NativeJitHook.DecryptResourceString(66322);
                sqlText += NativeJitHook.DecryptResourceString(66410);
                sqlCmd.CommandText = sqlText;
                sqlRdr = sqlCmd.ExecuteReader();
                while (sqlRdr.Read())
                {
                    // The offset comes from ExportRsaAfter's row count, not from the number of
                    // lines in this file's first batch.
                    inGenBefore = MoteurGenrsa.CompteurReindexationRsa + Convert.ToInt32(sqlRdr[1].ToString());
                    chFinalOut = Moteur.ChaineNoFiness + sqlRdr[2].ToString().Substring(0, 17) + inGenBefore.ToString().PadLeft(10, '0') + sqlRdr[2].ToString().Substring(27);
                    outfile.WriteLine(chFinalOut);//write linq
                }
                return true;
            }
            catch (Exception ex)
            {
                string message = NativeJitHook.DecryptResourceString(66484);
                message += NativeJitHook.DecryptResourceString(66676);
                message += Environment.NewLine + Environment.NewLine + ex.Message;
                MessageBox.Show(message, NativeJitHook.DecryptResourceString(66734), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                if (sqlRdr != null)
                {
                    sqlRdr.Close();
                }
                if (outfile != null)
                {
                    outfile.Close();
                }
                if (sqlCmd != null)
                {
                    sqlCmd.Dispose();
                }
                if (sqlConn != null)
                {
                    sqlConn.Close();
                }
            }
        }

        /// <summary>
        /// Writes FichierProthesePIPBefore in two batches, with the offset applied only to the
        /// second query's column 1.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool ExportProthesePipBefore()
        {
            SQLiteConnection sqlConn = null;
            SQLiteCommand sqlCmd = null;
            SQLiteDataReader sqlRdr = null;
            StreamWriter outfile = null;
            string chFinalOut = null;
            string sqlText = null;
            int inGenBefore = 0;
            string chans015 = NativeJitHook.DecryptResourceString(66894);
            try
            {
                string connectionString = NativeJitHook.DecryptResourceString(66942) + paramSQLite.BaseSQLite + NativeJitHook.DecryptResourceString(66970);
                sqlConn = new SQLiteConnection(connectionString);
                sqlConn.Open();
                sqlCmd = sqlConn.CreateCommand();
                sqlText = NativeJitHook.DecryptResourceString(67082);
                sqlText += NativeJitHook.DecryptResourceString(67280) + chans015 + NativeJitHook.DecryptResourceString(67306);
                sqlText += NativeJitHook.DecryptResourceString(67398);
                sqlText += NativeJitHook.DecryptResourceString(67474);
                sqlCmd.CommandText = sqlText;
                sqlRdr = sqlCmd.ExecuteReader();
                outfile = new StreamWriter(MoteurGenrsa.FichierProthesePIPBefore, false, Encoding.Default);
                while (sqlRdr.Read())
                {
                    chFinalOut = Moteur.ChaineNoFiness + sqlRdr[2].ToString().Substring(0, 17) + sqlRdr[1].ToString().PadLeft(10, '0') + sqlRdr[2].ToString().Substring(27);
                    outfile.WriteLine(chFinalOut);//write linq
                }
                sqlRdr.Close();
                sqlText = NativeJitHook.DecryptResourceString(67538);
                sqlText += NativeJitHook.DecryptResourceString(67766) + chans015 + NativeJitHook.DecryptResourceString(67792);
                sqlText += NativeJitHook.DecryptResourceString(67894);
                sqlText += NativeJitHook.DecryptResourceString(67980);
                sqlCmd.CommandText = sqlText;
                sqlRdr = sqlCmd.ExecuteReader();
                while (sqlRdr.Read())
                {
                    // Example: counter 12 and column 1 "8" give 20, written as "0000000020".
                    inGenBefore = MoteurGenrsa.CompteurReindexationRsa + Convert.ToInt32(sqlRdr[1].ToString());
                    chFinalOut = Moteur.ChaineNoFiness + sqlRdr[2].ToString().Substring(0, 17) + inGenBefore.ToString().PadLeft(10, '0') + sqlRdr[2].ToString().Substring(27);
                    outfile.WriteLine(chFinalOut);//write linq
                }
                return true;
            }
            catch (Exception ex)
            {
                string message = NativeJitHook.DecryptResourceString(68054);
                message += NativeJitHook.DecryptResourceString(68212);
                message += Environment.NewLine + Environment.NewLine + ex.Message;
                MessageBox.Show(message, NativeJitHook.DecryptResourceString(68270), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                if (sqlRdr != null)
                {
                    sqlRdr.Close();
                }
                if (outfile != null)
                {
                    outfile.Close();
                }
                if (sqlCmd != null)
                {
                    sqlCmd.Dispose();
                }
                if (sqlConn != null)
                {
                    sqlConn.Close();
                }
            }
        }

        /// <summary>
        /// Writes FichierORPBefore in two batches through one writer, with the same splice and
        /// offset as the other optional Before exports.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool ExportOrpBefore()
        {
            SQLiteConnection sqlConn = null;
            SQLiteCommand sqlCmd = null;
            SQLiteDataReader sqlRdr = null;
            StreamWriter outfile = null;
            string chFinalOut = null;
            string sqlText = null;
            int inGenBefore = 0;
            string chans015 = NativeJitHook.DecryptResourceString(68396);
            try
            {
                string connectionString = NativeJitHook.DecryptResourceString(68428) + paramSQLite.BaseSQLite + NativeJitHook.DecryptResourceString(68456);
                sqlConn = new SQLiteConnection(connectionString);
                sqlConn.Open();
                sqlCmd = sqlConn.CreateCommand();
                sqlText = NativeJitHook.DecryptResourceString(68568);
                sqlText += NativeJitHook.DecryptResourceString(68766) + chans015 + NativeJitHook.DecryptResourceString(68792);
                sqlText += NativeJitHook.DecryptResourceString(68884);
                sqlText += NativeJitHook.DecryptResourceString(68960);
                sqlCmd.CommandText = sqlText;
                sqlRdr = sqlCmd.ExecuteReader();
                outfile = new StreamWriter(MoteurGenrsa.FichierORPBefore, false, Encoding.Default);
                while (sqlRdr.Read())
                {
                    chFinalOut = Moteur.ChaineNoFiness + sqlRdr[2].ToString().Substring(0, 17) + sqlRdr[1].ToString().PadLeft(10, '0') + sqlRdr[2].ToString().Substring(27);
                    outfile.WriteLine(chFinalOut);//write linq
                }
                sqlRdr.Close();
                sqlText = NativeJitHook.DecryptResourceString(69024);
                sqlText += NativeJitHook.DecryptResourceString(69252) + chans015 + NativeJitHook.DecryptResourceString(69278);
                sqlText += NativeJitHook.DecryptResourceString(69380);
                sqlText += NativeJitHook.DecryptResourceString(69466);
                sqlCmd.CommandText = sqlText;
                sqlRdr = sqlCmd.ExecuteReader();
                while (sqlRdr.Read())
                {
                    inGenBefore = MoteurGenrsa.CompteurReindexationRsa + Convert.ToInt32(sqlRdr[1].ToString());
                    chFinalOut = Moteur.ChaineNoFiness + sqlRdr[2].ToString().Substring(0, 17) + inGenBefore.ToString().PadLeft(10, '0') + sqlRdr[2].ToString().Substring(27);
                    outfile.WriteLine(chFinalOut);//write linq
                }
                return true;
            }
            catch (Exception ex)
            {
                string message = NativeJitHook.DecryptResourceString(69540);
                message += NativeJitHook.DecryptResourceString(69678);
                message += Environment.NewLine + Environment.NewLine + ex.Message;
                MessageBox.Show(message, NativeJitHook.DecryptResourceString(69736), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                if (sqlRdr != null)
                {
                    sqlRdr.Close();
                }
                if (outfile != null)
                {
                    outfile.Close();
                }
                if (sqlCmd != null)
                {
                    sqlCmd.Dispose();
                }
                if (sqlConn != null)
                {
                    sqlConn.Close();
                }
            }
        }

        /// <summary>
        /// Writes FichierEnqBefore in two batches. This is the last optional Before export, and the
        /// same offset is applied to its second query.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool ExportEnqBefore()
        {
            SQLiteConnection sqlConn = null;
            SQLiteCommand sqlCmd = null;
            SQLiteDataReader sqlRdr = null;
            StreamWriter outfile = null;
            string chFinalOut = null;
            string sqlText = null;
            int inGenBefore = 0;
            string chans015 = NativeJitHook.DecryptResourceString(69842);
            try
            {
                string connectionString = NativeJitHook.DecryptResourceString(69874) + paramSQLite.BaseSQLite + NativeJitHook.DecryptResourceString(69902);
                sqlConn = new SQLiteConnection(connectionString);
                sqlConn.Open();
                sqlCmd = sqlConn.CreateCommand();
                sqlText = NativeJitHook.DecryptResourceString(70014);
                sqlText += NativeJitHook.DecryptResourceString(70212) + chans015 + NativeJitHook.DecryptResourceString(70238);
                sqlText += NativeJitHook.DecryptResourceString(70330);
                sqlText += NativeJitHook.DecryptResourceString(70406);
                sqlCmd.CommandText = sqlText;
                sqlRdr = sqlCmd.ExecuteReader();
                outfile = new StreamWriter(MoteurGenrsa.FichierEnqBefore, false, Encoding.Default);
                while (sqlRdr.Read())
                {
                    chFinalOut = Moteur.ChaineNoFiness + sqlRdr[2].ToString().Substring(0, 17) + sqlRdr[1].ToString().PadLeft(10, '0') + sqlRdr[2].ToString().Substring(27);
                    outfile.WriteLine(chFinalOut);//write linq
                }
                sqlRdr.Close();
                sqlText = NativeJitHook.DecryptResourceString(70470);
                sqlText += NativeJitHook.DecryptResourceString(70698) + chans015 + NativeJitHook.DecryptResourceString(70724);
                sqlText += NativeJitHook.DecryptResourceString(70826);
                sqlText += NativeJitHook.DecryptResourceString(70912);
                sqlCmd.CommandText = sqlText;
                sqlRdr = sqlCmd.ExecuteReader();
                while (sqlRdr.Read())
                {
                    // Example: counter 75 and column 1 "5" give 80, written as "0000000080".
                    inGenBefore = MoteurGenrsa.CompteurReindexationRsa + Convert.ToInt32(sqlRdr[1].ToString());
                    chFinalOut = Moteur.ChaineNoFiness + sqlRdr[2].ToString().Substring(0, 17) + inGenBefore.ToString().PadLeft(10, '0') + sqlRdr[2].ToString().Substring(27);
                    outfile.WriteLine(chFinalOut);//write linq
                }
                return true;
            }
            catch (Exception ex)
            {
                string message = NativeJitHook.DecryptResourceString(70986);
                message += NativeJitHook.DecryptResourceString(71124);
                message += Environment.NewLine + Environment.NewLine + ex.Message;
                MessageBox.Show(message, NativeJitHook.DecryptResourceString(71182), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                if (sqlRdr != null)
                {
                    sqlRdr.Close();
                }
                if (outfile != null)
                {
                    outfile.Close();
                }
                if (sqlCmd != null)
                {
                    sqlCmd.Dispose();
                }
                if (sqlConn != null)
                {
                    sqlConn.Close();
                }
            }
        }

        /// <summary>
        /// Two-query version of ExportStaAfter. In both loops, columns 0, 2, 3 and 4 are copied
        /// unchanged. In the second loop, column 1 is shifted by
        /// MoteurGenrsa.CompteurReindexationRsa before being padded to ten digits. Each query is
        /// built from six fragments, with chans015 between the second and third.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool ExportStaBefore()
        {
            SQLiteConnection sqlConn = null;
            SQLiteCommand sqlCmd = null;
            SQLiteDataReader sqlRdr = null;
            StreamWriter outfile = null;
            string chFinalOut = null;
            int inGenBefore = 0;
            try
            {
                string connectionString = NativeJitHook.DecryptResourceString(71288) + paramSQLite.BaseSQLite + NativeJitHook.DecryptResourceString(71316);
                sqlConn = new SQLiteConnection(connectionString);
                string chans015 = NativeJitHook.DecryptResourceString(71428);
                sqlConn.Open();
                sqlCmd = sqlConn.CreateCommand();
                sqlCmd.CommandText = NativeJitHook.DecryptResourceString(71452);
                sqlCmd.CommandText = sqlCmd.CommandText + NativeJitHook.DecryptResourceString(71622) + chans015 + NativeJitHook.DecryptResourceString(71636);
                sqlCmd.CommandText += NativeJitHook.DecryptResourceString(71650);
                sqlCmd.CommandText += NativeJitHook.DecryptResourceString(71770);
                sqlCmd.CommandText += NativeJitHook.DecryptResourceString(71826);
                sqlRdr = sqlCmd.ExecuteReader();
                outfile = new StreamWriter(MoteurGenrsa.FichierSTABefore, false, Encoding.Default);
                while (sqlRdr.Read())
                {
                    chFinalOut = Moteur.ChaineNoFiness + sqlRdr[0].ToString() + sqlRdr[1].ToString().PadLeft(10, '0') + sqlRdr[2].ToString() + sqlRdr[3].ToString() + sqlRdr[4].ToString();
                    outfile.WriteLine(chFinalOut);//write linq
                }
                // The first reader is closed before the command text is replaced. Lines from both
                // loops go to the same FichierSTABefore.
                sqlRdr.Close();
                sqlCmd.CommandText = NativeJitHook.DecryptResourceString(71884);
                sqlCmd.CommandText = sqlCmd.CommandText + NativeJitHook.DecryptResourceString(72054) + chans015 + NativeJitHook.DecryptResourceString(72068);
                sqlCmd.CommandText += NativeJitHook.DecryptResourceString(72082);
                sqlCmd.CommandText += NativeJitHook.DecryptResourceString(72212);
                sqlCmd.CommandText += NativeJitHook.DecryptResourceString(72268);
                sqlRdr = sqlCmd.ExecuteReader();
                while (sqlRdr.Read())
                {
                    // Example: counter 500 and column 1 "9" give 509, so a row "A", "9", "x", "y",
                    // "z" is written as the prefix then "A0000000509xyz".
                    inGenBefore = MoteurGenrsa.CompteurReindexationRsa + Convert.ToInt32(sqlRdr[1].ToString());
                    chFinalOut = Moteur.ChaineNoFiness + sqlRdr[0].ToString() + inGenBefore.ToString().PadLeft(10, '0') + sqlRdr[2].ToString() + sqlRdr[3].ToString() + sqlRdr[4].ToString();
                    outfile.WriteLine(chFinalOut);//write linq
                }
                return true;
            }
            catch (Exception ex)
            {
                string message = NativeJitHook.DecryptResourceString(72326);
                message += NativeJitHook.DecryptResourceString(72464);
                message += Environment.NewLine + Environment.NewLine + ex.Message;
                MessageBox.Show(message, NativeJitHook.DecryptResourceString(72522), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                if (sqlRdr != null)
                {
                    sqlRdr.Close();
                }
                if (outfile != null)
                {
                    outfile.Close();
                }
                if (sqlCmd != null)
                {
                    sqlCmd.Dispose();
                }
                if (sqlConn != null)
                {
                    sqlConn.Close();
                }
            }
        }

        /// <summary>
        /// Two-query LEG export to FichierLEGBefore. The line layout matches ExportLegAfter, with
        /// six columns and six resource separators. In the second loop, the ten-digit padded slot
        /// holds column 1 plus MoteurGenrsa.CompteurReindexationRsa.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool ExportLegBefore()
        {
            SQLiteConnection sqlConn = null;
            SQLiteCommand sqlCmd = null;
            SQLiteDataReader sqlRdr = null;
            StreamWriter outfile = null;
            string chFinalOut = null;
            int inGenBefore = 0;
            try
            {
                string connectionString = NativeJitHook.DecryptResourceString(72630) + paramSQLite.BaseSQLite + NativeJitHook.DecryptResourceString(72658);
                sqlConn = new SQLiteConnection(connectionString);
                string chans015 = NativeJitHook.DecryptResourceString(72770);
                sqlConn.Open();
                sqlCmd = sqlConn.CreateCommand();
                sqlCmd.CommandText = NativeJitHook.DecryptResourceString(72794);
                sqlCmd.CommandText = sqlCmd.CommandText + NativeJitHook.DecryptResourceString(72970) + chans015 + NativeJitHook.DecryptResourceString(72984);
                sqlCmd.CommandText += NativeJitHook.DecryptResourceString(72998);
                sqlCmd.CommandText += NativeJitHook.DecryptResourceString(73118);
                sqlCmd.CommandText += NativeJitHook.DecryptResourceString(73174);
                sqlRdr = sqlCmd.ExecuteReader();
                outfile = new StreamWriter(MoteurGenrsa.FichierLEGBefore, false, Encoding.Default);
                while (sqlRdr.Read())
                {
                    chFinalOut = Moteur.ChaineNoFiness + NativeJitHook.DecryptResourceString(73232) + sqlRdr[0].ToString() + NativeJitHook.DecryptResourceString(73238) + sqlRdr[1].ToString() + NativeJitHook.DecryptResourceString(73244) + sqlRdr[2].ToString() + NativeJitHook.DecryptResourceString(73250) + sqlRdr[3].ToString().PadLeft(10, '0') + NativeJitHook.DecryptResourceString(73256) + sqlRdr[4].ToString() + NativeJitHook.DecryptResourceString(73262) + sqlRdr[5].ToString();
                    outfile.WriteLine(chFinalOut);//write linq
                }
                // Frees the command for the second statement. The writer remains open.
                sqlRdr.Close();
                sqlCmd.CommandText = NativeJitHook.DecryptResourceString(73268);
                sqlCmd.CommandText = sqlCmd.CommandText + NativeJitHook.DecryptResourceString(73444) + chans015 + NativeJitHook.DecryptResourceString(73458);
                sqlCmd.CommandText += NativeJitHook.DecryptResourceString(73472);
                sqlCmd.CommandText += NativeJitHook.DecryptResourceString(73602);
                sqlCmd.CommandText += NativeJitHook.DecryptResourceString(73658);
                sqlRdr = sqlCmd.ExecuteReader();
                while (sqlRdr.Read())
                {
                    // Example: counter 40 and column 1 "2" give 42, which fills the padded slot as
                    // "0000000042". A non-numeric column 1 throws FormatException.
                    inGenBefore = MoteurGenrsa.CompteurReindexationRsa + Convert.ToInt32(sqlRdr[1].ToString());
                    chFinalOut = Moteur.ChaineNoFiness + NativeJitHook.DecryptResourceString(73716) + sqlRdr[0].ToString() + NativeJitHook.DecryptResourceString(73722) + sqlRdr[1].ToString() + NativeJitHook.DecryptResourceString(73728) + sqlRdr[2].ToString() + NativeJitHook.DecryptResourceString(73734) + inGenBefore.ToString().PadLeft(10, '0') + NativeJitHook.DecryptResourceString(73740) + sqlRdr[4].ToString() + NativeJitHook.DecryptResourceString(73746) + sqlRdr[5].ToString();
                    outfile.WriteLine(chFinalOut);//write linq
                }
                return true;
            }
            catch (Exception ex)
            {
                string message = NativeJitHook.DecryptResourceString(73752);
                message += NativeJitHook.DecryptResourceString(73890);
                message += Environment.NewLine + Environment.NewLine + ex.Message;
                MessageBox.Show(message, NativeJitHook.DecryptResourceString(73948), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                if (sqlRdr != null)
                {
                    sqlRdr.Close();
                }
                if (outfile != null)
                {
                    outfile.Close();
                }
                if (sqlCmd != null)
                {
                    sqlCmd.Dispose();
                }
                if (sqlConn != null)
                {
                    sqlConn.Close();
                }
            }
        }

        /// <summary>
        /// Writes FichierRsaIndexBefore: one header line, then two batches. The first batch is
        /// formatted like the After index. In the second, MoteurGenrsa.CompteurReindexationRsa is
        /// added to column 0, the first number on the line, while column 1 is padded unchanged. The
        /// queries have three fragments each and use no chans015.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool ExportRsaIndexBefore()
        {
            SQLiteConnection sqlConn = null;
            SQLiteCommand sqlCmd = null;
            SQLiteDataReader sqlRdr = null;
            StreamWriter outfile = null;
            string chFinalOut = null;
            int inGenBefore = 0;
            try
            {
                string connectionString = NativeJitHook.DecryptResourceString(74056) + paramSQLite.BaseSQLite + NativeJitHook.DecryptResourceString(74084);
                sqlConn = new SQLiteConnection(connectionString);
                sqlConn.Open();
                sqlCmd = sqlConn.CreateCommand();
                sqlCmd.CommandText = NativeJitHook.DecryptResourceString(74196);
                sqlCmd.CommandText += NativeJitHook.DecryptResourceString(74298);
                sqlCmd.CommandText += NativeJitHook.DecryptResourceString(74340);
                sqlRdr = sqlCmd.ExecuteReader();
                outfile = new StreamWriter(MoteurGenrsa.FichierRsaIndexBefore, false, Encoding.Default);
                // Written once, before either batch, so the file always starts with the header
                // even when both queries return nothing.
                outfile.WriteLine(NativeJitHook.DecryptResourceString(74390));
                while (sqlRdr.Read())
                {
                    chFinalOut = sqlRdr[0].ToString().PadLeft(10, '0') + NativeJitHook.DecryptResourceString(74460) + sqlRdr[1].ToString().PadLeft(10, '0') + NativeJitHook.DecryptResourceString(74466) + sqlRdr[2].ToString() + NativeJitHook.DecryptResourceString(74472) + sqlRdr[3].ToString();
                    outfile.WriteLine(chFinalOut);//write linq
                }
                // The first result set is closed so the command can run the second statement.
                sqlRdr.Close();
                sqlCmd.CommandText = NativeJitHook.DecryptResourceString(74478);
                sqlCmd.CommandText += NativeJitHook.DecryptResourceString(74580);
                sqlCmd.CommandText += NativeJitHook.DecryptResourceString(74632);
                sqlRdr = sqlCmd.ExecuteReader();
                while (sqlRdr.Read())
                {
                    // Example: counter 1,200 and column 0 "3" give 1203, so the line starts
                    // "0000001203". Column 1 stays as returned, padded to ten.
                    inGenBefore = MoteurGenrsa.CompteurReindexationRsa + Convert.ToInt32(sqlRdr[0].ToString());
                    chFinalOut = inGenBefore.ToString().PadLeft(10, '0') + NativeJitHook.DecryptResourceString(74682) + sqlRdr[1].ToString().PadLeft(10, '0') + NativeJitHook.DecryptResourceString(74688) + sqlRdr[2].ToString() + NativeJitHook.DecryptResourceString(74694) + sqlRdr[3].ToString();
                    outfile.WriteLine(chFinalOut);//write linq
                }
                return true;
            }
            catch (Exception ex)
            {
                string message = NativeJitHook.DecryptResourceString(74700);
                message += NativeJitHook.DecryptResourceString(74850);
                message += Environment.NewLine + Environment.NewLine + ex.Message;
                MessageBox.Show(message, NativeJitHook.DecryptResourceString(74908), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                if (sqlRdr != null)
                {
                    sqlRdr.Close();
                }
                if (outfile != null)
                {
                    outfile.Close();
                }
                if (sqlCmd != null)
                {
                    sqlCmd.Dispose();
                }
                if (sqlConn != null)
                {
                    sqlConn.Close();
                }
            }
        }

        /// <summary>
        /// Third stage of RunAllExports. It first runs one statement with ExecuteNonQuery, ignoring
        /// the row count it returns, then runs a query whose rows become the lines of
        /// FichierLamdaModif. Unlike the per-file exports, it stamps Suivi.DateHeureDebut itself at
        /// the start and calls Suivi.Renseigne inside its own try. A failure in either the SQL or
        /// the reporting shows the warning and returns false.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool GenerateLamdaModifFile()
        {
            SQLiteConnection sqlConn = null;
            SQLiteCommand sqlCmd = null;
            SQLiteDataReader sqlRdr = null;
            StreamWriter outfile = null;
            string chFinalOut = null;
            try
            {
                Suivi.DateHeureDebut = DateTime.Now;
                string connectionString = NativeJitHook.DecryptResourceString(75028) + paramSQLite.BaseSQLite + NativeJitHook.DecryptResourceString(75056);
                sqlConn = new SQLiteConnection(connectionString);
                sqlConn.Open();
                sqlCmd = sqlConn.CreateCommand();
                sqlCmd.CommandText = NativeJitHook.DecryptResourceString(75168);
                // Runs on the same connection before the query, so the query sees whatever this
                // statement changed.
                sqlCmd.ExecuteNonQuery();
                sqlCmd.CommandText = NativeJitHook.DecryptResourceString(75308);
                sqlCmd.CommandText += NativeJitHook.DecryptResourceString(75438);
                sqlRdr = sqlCmd.ExecuteReader();
                outfile = new StreamWriter(MoteurGenrsa.FichierLamdaModif, false, Encoding.Default);
                while (sqlRdr.Read())
                {
                    // Layout: prefix, separator, the same prefix again, separator, column 0 padded
                    // to ten, separator, column 1, separator, column 2. Example: column 0 "42"
                    // appears as "0000000042". A missing third column makes the indexer throw.
                    chFinalOut = Moteur.ChaineNoFiness + NativeJitHook.DecryptResourceString(75478) + Moteur.ChaineNoFiness + NativeJitHook.DecryptResourceString(75484) + sqlRdr[0].ToString().PadLeft(10, '0') + NativeJitHook.DecryptResourceString(75490) + sqlRdr[1].ToString() + NativeJitHook.DecryptResourceString(75496) + sqlRdr[2].ToString();
                    outfile.WriteLine(chFinalOut);//write linq
                }
                // Closed before Renseigne. The writer stays open until the finally block, so
                // buffered lines reach disk only after the progress call.
                sqlRdr.Close();
                // Inside the try, so if Renseigne throws, the user sees the same warning and the
                // stage returns false.
                Suivi.Renseigne((int)ProcessingEngine.ProcessingTask.GenerationFichiersExportLamdaModif, Resource.GenerationFichiersExportLamdaModif, NativeJitHook.DecryptResourceString(75502));
                return true;
            }
            catch (Exception ex)
            {
                string message = NativeJitHook.DecryptResourceString(75518);
                message += NativeJitHook.DecryptResourceString(75632);
                message += Environment.NewLine + Environment.NewLine + ex.Message;
                MessageBox.Show(message, NativeJitHook.DecryptResourceString(75690), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                if (sqlRdr != null)
                {
                    sqlRdr.Close();
                }
                if (outfile != null)
                {
                    outfile.Close();
                }
                if (sqlCmd != null)
                {
                    sqlCmd.Dispose();
                }
                if (sqlConn != null)
                {
                    sqlConn.Close();
                }
            }
        }

        #endregion
    }
}
