/*
 * Runs three fixed series of SQL statements against the SQLite database named by
 * paramSQLite.ConnectionSQLite, then calls RssArchiveCleaner.VerifyArchiveChangeThreshold, and
 * stops at the first step that returns false. ValidateExportPrerequisites is the entry point. It
 * passes the ten MoteurGenrsa comparison flags to ExportTablesAfterChanges, then calls
 * ExportTablesBeforeRss and ExportLamdaModifTables in that order. Each of the three export methods
 * opens and closes its own connection and command, so only the database itself and the static
 * Suivi progress state carry over between them. Every statement text, key, separator and message
 * is fetched at run time from NativeJitHook.DecryptResourceString by a numeric identifier. An
 * exception inside a method's try block becomes a warning dialog and a false result.
 */
namespace TableExport
{
    using System;
    using System.Data.SQLite;
    using System.Windows.Forms;
    using Quatevia.Pmsi.Lamda.Donnees;
    using Quatevia.Pmsi.Lamda.Metier;
    using Quatevia.Pmsi.Lamda.Metier.Genrsa;
    using App.Resources;
    using MedicalDataProcessing;
    using RssArchiveMaintenance;

    /// <summary>
    /// Préparation des tables d'export liées aux modifications de RSS.
    /// </summary>
    internal class TableExportSetup
    {
        /// <summary>
        /// Enchaîne les exports de tables et la vérification des archives.
        /// </summary>
        /// <returns></returns>
        public static bool ValidateExportPrerequisites()
        {
            // The flags are read from MoteurGenrsa at the moment of the call and passed by
            // position. Their order must match the parameters of ExportTablesAfterChanges: MED,
            // DMI, PO, PIE, DIAP, MEDAtu, MEDThrombo, ProthesePIP, ORP, Enq. Swapping two
            // arguments would compile and silently run the wrong optional blocks.
            if (!ExportTablesAfterChanges(MoteurGenrsa.BooleenTableMedComparaisonExiste, MoteurGenrsa.BooleenTableDMIComparaisonExiste, MoteurGenrsa.BooleenTablePOComparaisonExiste, MoteurGenrsa.BooleenTablePIEComparaisonExiste, MoteurGenrsa.BooleenTableDiapComparaisonExiste, MoteurGenrsa.BooleenTableMedAtuComparaisonExiste, MoteurGenrsa.BooleenTableMedThromboComparaisonExiste, MoteurGenrsa.BooleenTableProthesePIPComparaisonExiste, MoteurGenrsa.BooleenTableOrpComparaisonExiste, MoteurGenrsa.BooleenTableEnqComparaisonExiste))
            {
                // Returning here skips the other three steps, the archive check included. The
                // failing method has already shown its own dialog, so nothing more is reported at
                // this level.
                return false;
            }
            // Reached only after the post-change series has finished. It runs on a new connection,
            // because the previous method closed its own in its finally block.
            if (!ExportTablesBeforeRss())
            {
                return false;
            }
            // Third series, reached only when both earlier methods returned true. It works on the
            // same database through another new connection.
            if (!ExportLamdaModifTables())
            {
                return false;
            }
            // The threshold check is the one step that is not an export method of this class. It
            // is called only when all three statement series have returned true.
            if (!RssArchiveCleaner.VerifyArchiveChangeThreshold())
            {
                return false;
            }
            // True means all four steps succeeded in order. A false result does not tell the
            // caller which step failed; only the dialog shown by that step does.
            return true;
        }

        /// <summary>
        /// Export des tables après les modifications de RSS
        /// </summary>
        /// <returns></returns>
        public static bool ExportTablesAfterChanges(bool PourMED, bool PourDMI, bool PourPO, bool PourPIE, bool PourDIAP, bool PourMEDAtu, bool PourMEDThrombo, bool PourProthesePIP, bool PourORP, bool PourEnq)
        {
            // Both handles start as null so that the finally block knows how far setup got. If the
            // SQLiteConnection constructor or Open throws, sqlcmd is still null, and if the
            // constructor throws, sqlcn is null too.
            SQLiteConnection sqlcn = null;
            SQLiteCommand sqlcmd = null;
            // cle and separateur are fetched before the try block. An exception from either of
            // these two calls is not caught here, so it reaches ValidateExportPrerequisites with
            // no warning dialog and no false return.
            String cle = NativeJitHook.DecryptResourceString(85008);
            // separateur goes only into the first and third statements of each optional block
            // below. The middle statement of each block uses cle alone.
            String separateur = NativeJitHook.DecryptResourceString(85038);
            try
            {
                Suivi.DateHeureDebut = DateTime.Now;
                // cx first holds the connection string, a fixed prefix followed by
                // paramSQLite.ConnectionSQLite. It is then reused as the buffer for each statement
                // text.
                String cx = NativeJitHook.DecryptResourceString(85062) + paramSQLite.ConnectionSQLite;
                sqlcn = new SQLiteConnection(cx);
                // Open must succeed before CreateCommand. The single command object is reused for
                // every statement in this method; only its CommandText is overwritten.
                sqlcn.Open();
                sqlcmd = sqlcn.CreateCommand();
                sqlcmd.CommandText = NativeJitHook.DecryptResourceString(85092);
                // The row count returned by ExecuteNonQuery is ignored everywhere in this class. A
                // statement that fails throws, which jumps to the catch block and skips every
                // statement after it.
                sqlcmd.ExecuteNonQuery();
                //
                cx = NativeJitHook.DecryptResourceString(85232);
                // Statement texts are built by appending fragments in a fixed order, and that
                // order is part of the SQL that runs. Reordering or dropping one of the
                // concatenations changes the statement.
                cx += NativeJitHook.DecryptResourceString(85322);
                sqlcmd.CommandText = cx;
                // This statement and the next two two-fragment statements run back to back, with
                // no progress report between them.
                sqlcmd.ExecuteNonQuery();
                cx = NativeJitHook.DecryptResourceString(85382);
                cx += NativeJitHook.DecryptResourceString(85472);
                sqlcmd.CommandText = cx;
                sqlcmd.ExecuteNonQuery();
                cx = NativeJitHook.DecryptResourceString(85524);
                cx += NativeJitHook.DecryptResourceString(85614);
                sqlcmd.CommandText = cx;
                sqlcmd.ExecuteNonQuery();
                //
                sqlcmd.CommandText = NativeJitHook.DecryptResourceString(85672);
                // This single-fragment statement runs between the three two-fragment statements
                // above and the first statement that embeds cle.
                sqlcmd.ExecuteNonQuery();
                //
                cx = NativeJitHook.DecryptResourceString(85868);
                cx += NativeJitHook.DecryptResourceString(85990);
                // cle is inserted between two fragments by plain string concatenation, so its text
                // becomes part of the statement itself and is not a parameter. The same cle value
                // goes into every statement of this method that embeds it.
                cx = cx + NativeJitHook.DecryptResourceString(86098) + cle + NativeJitHook.DecryptResourceString(86124);
                sqlcmd.CommandText = cx;
                sqlcmd.ExecuteNonQuery();
                // Convert.ToInt32 turns the ProcessingTask enum value into the number passed to
                // Suivi.Renseigne. The Resource property gives the label, and the third argument
                // comes from the resource table like the statements do.
                Suivi.Renseigne(Convert.ToInt32(ProcessingEngine.ProcessingTask.TablesExportAfterRSSModifies), Resource.TablesExportAfterRSSModifies, NativeJitHook.DecryptResourceString(86204));
                //
                Suivi.DateHeureDebut = DateTime.Now;
                // The start time is reset on the line above, so this step is timed apart from the
                // previous one. Every later report in this method is likewise preceded by its own
                // reset of Suivi.DateHeureDebut.
                cx = NativeJitHook.DecryptResourceString(86220);
                cx += NativeJitHook.DecryptResourceString(86342);
                cx = cx + NativeJitHook.DecryptResourceString(86450) + cle + NativeJitHook.DecryptResourceString(86476);
                sqlcmd.CommandText = cx;
                sqlcmd.ExecuteNonQuery();
                Suivi.Renseigne(Convert.ToInt32(ProcessingEngine.ProcessingTask.TablesExportAfterRSSNouveaux), Resource.TablesExportAfterRSSNouveaux, NativeJitHook.DecryptResourceString(86556));
                //
                if (PourMED)
                {
                    // Each of the ten flags gates its own block of three statements, reported as
                    // Nouveaux, Modifies and Supprimes. The blocks run in a fixed order and any
                    // combination may be set. With every flag false, only the common steps before
                    // and after them run. For example, with PourMED and PourEnq true and the rest
                    // false, there are 2 common reports, 3 for MED, 3 for Enq and 1 final, so 9
                    // Suivi.Renseigne calls in all.
                    Suivi.DateHeureDebut = DateTime.Now;
                    cx = NativeJitHook.DecryptResourceString(86572);
                    cx += NativeJitHook.DecryptResourceString(86694);
                    // First statement of the block: two leading fragments, then cle inside a pair
                    // of fragments, then separateur inside another pair on the next line.
                    cx = cx + NativeJitHook.DecryptResourceString(86806) + cle + NativeJitHook.DecryptResourceString(86832);
                    cx = cx + NativeJitHook.DecryptResourceString(86916) + separateur + NativeJitHook.DecryptResourceString(86942);
                    sqlcmd.CommandText = cx;
                    sqlcmd.ExecuteNonQuery();
                    Suivi.Renseigne(Convert.ToInt32(ProcessingEngine.ProcessingTask.TablesExportAfterMEDNouveaux), Resource.TablesExportAfterMEDNouveaux, NativeJitHook.DecryptResourceString(87012));
                    Suivi.DateHeureDebut = DateTime.Now;
                    // The middle statement has the same layout but stops after cle; it has no
                    // separateur pair.
                    cx = NativeJitHook.DecryptResourceString(87028);
                    cx += NativeJitHook.DecryptResourceString(87150);
                    cx = cx + NativeJitHook.DecryptResourceString(87258) + cle + NativeJitHook.DecryptResourceString(87284);
                    sqlcmd.CommandText = cx;
                    sqlcmd.ExecuteNonQuery();
                    Suivi.Renseigne(Convert.ToInt32(ProcessingEngine.ProcessingTask.TablesExportAfterMEDModifies), Resource.TablesExportAfterMEDModifies, NativeJitHook.DecryptResourceString(87364));
                    Suivi.DateHeureDebut = DateTime.Now;
                    // The third statement repeats the first one's layout of cle followed by
                    // separateur, each inside its own pair of fragments.
                    cx = NativeJitHook.DecryptResourceString(87380);
                    cx += NativeJitHook.DecryptResourceString(87502);
                    cx = cx + NativeJitHook.DecryptResourceString(87616) + cle + NativeJitHook.DecryptResourceString(87642);
                    cx = cx + NativeJitHook.DecryptResourceString(87728) + separateur + NativeJitHook.DecryptResourceString(87754);
                    sqlcmd.CommandText = cx;
                    sqlcmd.ExecuteNonQuery();
                    Suivi.Renseigne(Convert.ToInt32(ProcessingEngine.ProcessingTask.TablesExportAfterMEDSupprimes), Resource.TablesExportAfterMEDSupprimes, NativeJitHook.DecryptResourceString(87824));
                }
                // When called from ValidateExportPrerequisites, PourDMI comes from
                // MoteurGenrsa.BooleenTableDMIComparaisonExiste. The block has the same
                // three-statement layout as the MED block.
                if (PourDMI)
                {
                    Suivi.DateHeureDebut = DateTime.Now;
                    cx = NativeJitHook.DecryptResourceString(87840);
                    cx += NativeJitHook.DecryptResourceString(87962);
                    cx = cx + NativeJitHook.DecryptResourceString(88074) + cle + NativeJitHook.DecryptResourceString(88100);
                    cx = cx + NativeJitHook.DecryptResourceString(88184) + separateur + NativeJitHook.DecryptResourceString(88210);
                    sqlcmd.CommandText = cx;
                    sqlcmd.ExecuteNonQuery();
                    Suivi.Renseigne(Convert.ToInt32(ProcessingEngine.ProcessingTask.TablesExportAfterDMINouveaux), Resource.TablesExportAfterDMINouveaux, NativeJitHook.DecryptResourceString(88280));
                    Suivi.DateHeureDebut = DateTime.Now;
                    cx = NativeJitHook.DecryptResourceString(88296);
                    cx += NativeJitHook.DecryptResourceString(88418);
                    cx = cx + NativeJitHook.DecryptResourceString(88526) + cle + NativeJitHook.DecryptResourceString(88552);
                    sqlcmd.CommandText = cx;
                    sqlcmd.ExecuteNonQuery();
                    Suivi.Renseigne(Convert.ToInt32(ProcessingEngine.ProcessingTask.TablesExportAfterDMIModifies), Resource.TablesExportAfterDMIModifies, NativeJitHook.DecryptResourceString(88632));
                    Suivi.DateHeureDebut = DateTime.Now;
                    cx = NativeJitHook.DecryptResourceString(88648);
                    cx += NativeJitHook.DecryptResourceString(88770);
                    cx = cx + NativeJitHook.DecryptResourceString(88884) + cle + NativeJitHook.DecryptResourceString(88910);
                    cx = cx + NativeJitHook.DecryptResourceString(88996) + separateur + NativeJitHook.DecryptResourceString(89022);
                    sqlcmd.CommandText = cx;
                    sqlcmd.ExecuteNonQuery();
                    Suivi.Renseigne(Convert.ToInt32(ProcessingEngine.ProcessingTask.TablesExportAfterDMISupprimes), Resource.TablesExportAfterDMISupprimes, NativeJitHook.DecryptResourceString(89092));
                }
                // PourPO comes from MoteurGenrsa.BooleenTablePOComparaisonExiste. Its three
                // reports use the PO task identifiers and run only after any DMI block has
                // finished.
                if (PourPO)
                {
                    Suivi.DateHeureDebut = DateTime.Now;
                    cx = NativeJitHook.DecryptResourceString(89108);
                    cx += NativeJitHook.DecryptResourceString(89230);
                    cx = cx + NativeJitHook.DecryptResourceString(89340) + cle + NativeJitHook.DecryptResourceString(89366);
                    cx = cx + NativeJitHook.DecryptResourceString(89448) + separateur + NativeJitHook.DecryptResourceString(89474);
                    sqlcmd.CommandText = cx;
                    sqlcmd.ExecuteNonQuery();
                    Suivi.Renseigne(Convert.ToInt32(ProcessingEngine.ProcessingTask.TablesExportAfterPONouveaux), Resource.TablesExportAfterPONouveaux, NativeJitHook.DecryptResourceString(89544));
                    Suivi.DateHeureDebut = DateTime.Now;
                    cx = NativeJitHook.DecryptResourceString(89560);
                    cx += NativeJitHook.DecryptResourceString(89682);
                    cx = cx + NativeJitHook.DecryptResourceString(89792) + cle + NativeJitHook.DecryptResourceString(89818);
                    sqlcmd.CommandText = cx;
                    sqlcmd.ExecuteNonQuery();
                    Suivi.Renseigne(Convert.ToInt32(ProcessingEngine.ProcessingTask.TablesExportAfterPOModifies), Resource.TablesExportAfterPOModifies, NativeJitHook.DecryptResourceString(89900));
                    Suivi.DateHeureDebut = DateTime.Now;
                    cx = NativeJitHook.DecryptResourceString(89916);
                    cx += NativeJitHook.DecryptResourceString(90038);
                    cx = cx + NativeJitHook.DecryptResourceString(90150) + cle + NativeJitHook.DecryptResourceString(90176);
                    cx = cx + NativeJitHook.DecryptResourceString(90260) + separateur + NativeJitHook.DecryptResourceString(90286);
                    sqlcmd.CommandText = cx;
                    sqlcmd.ExecuteNonQuery();
                    Suivi.Renseigne(Convert.ToInt32(ProcessingEngine.ProcessingTask.TablesExportAfterPOSupprimes), Resource.TablesExportAfterPOSupprimes, NativeJitHook.DecryptResourceString(90356));
                }
                // PourPIE comes from MoteurGenrsa.BooleenTablePIEComparaisonExiste. If an earlier
                // block threw, this block never runs, because control has already left for the
                // catch block.
                if (PourPIE)
                {
                    Suivi.DateHeureDebut = DateTime.Now;
                    cx = NativeJitHook.DecryptResourceString(90372);
                    cx += NativeJitHook.DecryptResourceString(90494);
                    cx = cx + NativeJitHook.DecryptResourceString(90606) + cle + NativeJitHook.DecryptResourceString(90632);
                    cx = cx + NativeJitHook.DecryptResourceString(90716) + separateur + NativeJitHook.DecryptResourceString(90742);
                    sqlcmd.CommandText = cx;
                    sqlcmd.ExecuteNonQuery();
                    Suivi.Renseigne(Convert.ToInt32(ProcessingEngine.ProcessingTask.TablesExportAfterPIENouveaux), Resource.TablesExportAfterPIENouveaux, NativeJitHook.DecryptResourceString(90812));
                    Suivi.DateHeureDebut = DateTime.Now;
                    cx = NativeJitHook.DecryptResourceString(90828);
                    cx += NativeJitHook.DecryptResourceString(90950);
                    cx = cx + NativeJitHook.DecryptResourceString(91062) + cle + NativeJitHook.DecryptResourceString(91088);
                    sqlcmd.CommandText = cx;
                    sqlcmd.ExecuteNonQuery();
                    Suivi.Renseigne(Convert.ToInt32(ProcessingEngine.ProcessingTask.TablesExportAfterPIEModifies), Resource.TablesExportAfterPIEModifies, NativeJitHook.DecryptResourceString(91172));
                    Suivi.DateHeureDebut = DateTime.Now;
                    cx = NativeJitHook.DecryptResourceString(91188);
                    cx += NativeJitHook.DecryptResourceString(91310);
                    cx = cx + NativeJitHook.DecryptResourceString(91424) + cle + NativeJitHook.DecryptResourceString(91450);
                    cx = cx + NativeJitHook.DecryptResourceString(91536) + separateur + NativeJitHook.DecryptResourceString(91562);
                    sqlcmd.CommandText = cx;
                    sqlcmd.ExecuteNonQuery();
                    Suivi.Renseigne(Convert.ToInt32(ProcessingEngine.ProcessingTask.TablesExportAfterPIESupprimes), Resource.TablesExportAfterPIESupprimes, NativeJitHook.DecryptResourceString(91632));
                }
                // PourDIAP comes from MoteurGenrsa.BooleenTableDiapComparaisonExiste. The flag is
                // checked only once, here, and is not re-read from MoteurGenrsa during the run.
                if (PourDIAP)
                {
                    Suivi.DateHeureDebut = DateTime.Now;
                    cx = NativeJitHook.DecryptResourceString(91648);
                    cx += NativeJitHook.DecryptResourceString(91770);
                    cx = cx + NativeJitHook.DecryptResourceString(91884) + cle + NativeJitHook.DecryptResourceString(91910);
                    cx = cx + NativeJitHook.DecryptResourceString(91996) + separateur + NativeJitHook.DecryptResourceString(92022);
                    sqlcmd.CommandText = cx;
                    sqlcmd.ExecuteNonQuery();
                    Suivi.Renseigne(Convert.ToInt32(ProcessingEngine.ProcessingTask.TablesExportAfterDIAPNouveaux), Resource.TablesExportAfterDIAPNouveaux, NativeJitHook.DecryptResourceString(92092));
                    Suivi.DateHeureDebut = DateTime.Now;
                    cx = NativeJitHook.DecryptResourceString(92108);
                    cx += NativeJitHook.DecryptResourceString(92230);
                    cx = cx + NativeJitHook.DecryptResourceString(92344) + cle + NativeJitHook.DecryptResourceString(92370);
                    sqlcmd.CommandText = cx;
                    sqlcmd.ExecuteNonQuery();
                    Suivi.Renseigne(Convert.ToInt32(ProcessingEngine.ProcessingTask.TablesExportAfterDIAPModifies), Resource.TablesExportAfterDIAPModifies, NativeJitHook.DecryptResourceString(92456));
                    Suivi.DateHeureDebut = DateTime.Now;
                    cx = NativeJitHook.DecryptResourceString(92472);
                    cx += NativeJitHook.DecryptResourceString(92594);
                    cx = cx + NativeJitHook.DecryptResourceString(92710) + cle + NativeJitHook.DecryptResourceString(92736);
                    cx = cx + NativeJitHook.DecryptResourceString(92824) + separateur + NativeJitHook.DecryptResourceString(92850);
                    sqlcmd.CommandText = cx;
                    sqlcmd.ExecuteNonQuery();
                    Suivi.Renseigne(Convert.ToInt32(ProcessingEngine.ProcessingTask.TablesExportAfterDIAPSupprimes), Resource.TablesExportAfterDIAPSupprimes, NativeJitHook.DecryptResourceString(92920));
                }
                // PourMEDAtu comes from MoteurGenrsa.BooleenTableMedAtuComparaisonExiste. It is
                // independent of PourMED, so either block can run without the other.
                if (PourMEDAtu)
                {
                    Suivi.DateHeureDebut = DateTime.Now;
                    cx = NativeJitHook.DecryptResourceString(92936);
                    cx += NativeJitHook.DecryptResourceString(93058);
                    cx = cx + NativeJitHook.DecryptResourceString(93176) + cle + NativeJitHook.DecryptResourceString(93202);
                    cx = cx + NativeJitHook.DecryptResourceString(93292) + separateur + NativeJitHook.DecryptResourceString(93318);
                    sqlcmd.CommandText = cx;
                    sqlcmd.ExecuteNonQuery();
                    Suivi.Renseigne(Convert.ToInt32(ProcessingEngine.ProcessingTask.TablesExportAfterMEDAtuNouveaux), Resource.TablesExportAfterMEDAtuNouveaux, NativeJitHook.DecryptResourceString(93388));
                    Suivi.DateHeureDebut = DateTime.Now;
                    cx = NativeJitHook.DecryptResourceString(93404);
                    cx += NativeJitHook.DecryptResourceString(93526);
                    cx = cx + NativeJitHook.DecryptResourceString(93644) + cle + NativeJitHook.DecryptResourceString(93670);
                    sqlcmd.CommandText = cx;
                    sqlcmd.ExecuteNonQuery();
                    Suivi.Renseigne(Convert.ToInt32(ProcessingEngine.ProcessingTask.TablesExportAfterMEDAtuModifies), Resource.TablesExportAfterMEDAtuModifies, NativeJitHook.DecryptResourceString(93760));
                    Suivi.DateHeureDebut = DateTime.Now;
                    cx = NativeJitHook.DecryptResourceString(93776);
                    cx += NativeJitHook.DecryptResourceString(93898);
                    cx = cx + NativeJitHook.DecryptResourceString(94018) + cle + NativeJitHook.DecryptResourceString(94044);
                    cx = cx + NativeJitHook.DecryptResourceString(94136) + separateur + NativeJitHook.DecryptResourceString(94162);
                    sqlcmd.CommandText = cx;
                    sqlcmd.ExecuteNonQuery();
                    Suivi.Renseigne(Convert.ToInt32(ProcessingEngine.ProcessingTask.TablesExportAfterMEDAtuSupprimes), Resource.TablesExportAfterMEDAtuSupprimes, NativeJitHook.DecryptResourceString(94232));
                }
                // PourMEDThrombo comes from MoteurGenrsa.BooleenTableMedThromboComparaisonExiste.
                // It follows the same layout and uses its own three task identifiers.
                if (PourMEDThrombo)
                {
                    Suivi.DateHeureDebut = DateTime.Now;
                    cx = NativeJitHook.DecryptResourceString(94248);
                    cx += NativeJitHook.DecryptResourceString(94370);
                    cx = cx + NativeJitHook.DecryptResourceString(94496) + cle + NativeJitHook.DecryptResourceString(94522);
                    cx = cx + NativeJitHook.DecryptResourceString(94620) + separateur + NativeJitHook.DecryptResourceString(94646);
                    sqlcmd.CommandText = cx;
                    sqlcmd.ExecuteNonQuery();
                    Suivi.Renseigne(Convert.ToInt32(ProcessingEngine.ProcessingTask.TablesExportAfterMEDThromboNouveaux), Resource.TablesExportAfterMEDThromboNouveaux, NativeJitHook.DecryptResourceString(94716));
                    Suivi.DateHeureDebut = DateTime.Now;
                    cx = NativeJitHook.DecryptResourceString(94732);
                    cx += NativeJitHook.DecryptResourceString(94854);
                    cx = cx + NativeJitHook.DecryptResourceString(94980) + cle + NativeJitHook.DecryptResourceString(95006);
                    sqlcmd.CommandText = cx;
                    sqlcmd.ExecuteNonQuery();
                    Suivi.Renseigne(Convert.ToInt32(ProcessingEngine.ProcessingTask.TablesExportAfterMEDThromboModifies), Resource.TablesExportAfterMEDThromboModifies, NativeJitHook.DecryptResourceString(95104));
                    Suivi.DateHeureDebut = DateTime.Now;
                    cx = NativeJitHook.DecryptResourceString(95120);
                    cx += NativeJitHook.DecryptResourceString(95242);
                    cx = cx + NativeJitHook.DecryptResourceString(95370) + cle + NativeJitHook.DecryptResourceString(95396);
                    cx = cx + NativeJitHook.DecryptResourceString(95496) + separateur + NativeJitHook.DecryptResourceString(95522);
                    sqlcmd.CommandText = cx;
                    sqlcmd.ExecuteNonQuery();
                    Suivi.Renseigne(Convert.ToInt32(ProcessingEngine.ProcessingTask.TablesExportAfterMEDThromboSupprimes), Resource.TablesExportAfterMEDThromboSupprimes, NativeJitHook.DecryptResourceString(95592));
                }
                // PourProthesePIP comes from
                // MoteurGenrsa.BooleenTableProthesePIPComparaisonExiste.
                if (PourProthesePIP)
                {
                    Suivi.DateHeureDebut = DateTime.Now;
                    cx = NativeJitHook.DecryptResourceString(95608);
                    cx += NativeJitHook.DecryptResourceString(95730);
                    cx = cx + NativeJitHook.DecryptResourceString(95858) + cle + NativeJitHook.DecryptResourceString(95884);
                    cx = cx + NativeJitHook.DecryptResourceString(95984) + separateur + NativeJitHook.DecryptResourceString(96010);
                    sqlcmd.CommandText = cx;
                    sqlcmd.ExecuteNonQuery();
                    Suivi.Renseigne(Convert.ToInt32(ProcessingEngine.ProcessingTask.TablesExportAfterProthesePIPNouveaux), Resource.TablesExportAfterProthesePIPNouveaux, NativeJitHook.DecryptResourceString(96080));
                    Suivi.DateHeureDebut = DateTime.Now;
                    cx = NativeJitHook.DecryptResourceString(96096);
                    cx += NativeJitHook.DecryptResourceString(96218);
                    cx = cx + NativeJitHook.DecryptResourceString(96346) + cle + NativeJitHook.DecryptResourceString(96372);
                    sqlcmd.CommandText = cx;
                    sqlcmd.ExecuteNonQuery();
                    Suivi.Renseigne(Convert.ToInt32(ProcessingEngine.ProcessingTask.TablesExportAfterProthesePIPModifies), Resource.TablesExportAfterProthesePIPModifies, NativeJitHook.DecryptResourceString(96472));
                    Suivi.DateHeureDebut = DateTime.Now;
                    cx = NativeJitHook.DecryptResourceString(96488);
                    cx += NativeJitHook.DecryptResourceString(96610);
                    cx = cx + NativeJitHook.DecryptResourceString(96740) + cle + NativeJitHook.DecryptResourceString(96766);
                    cx = cx + NativeJitHook.DecryptResourceString(96868) + separateur + NativeJitHook.DecryptResourceString(96894);
                    sqlcmd.CommandText = cx;
                    sqlcmd.ExecuteNonQuery();
                    Suivi.Renseigne(Convert.ToInt32(ProcessingEngine.ProcessingTask.TablesExportAfterProthesePIPSupprimes), Resource.TablesExportAfterProthesePIPSupprimes, NativeJitHook.DecryptResourceString(96964));
                }
                // PourORP comes from MoteurGenrsa.BooleenTableOrpComparaisonExiste.
                if (PourORP)
                {
                    Suivi.DateHeureDebut = DateTime.Now;
                    cx = NativeJitHook.DecryptResourceString(96980);
                    cx += NativeJitHook.DecryptResourceString(97102);
                    cx = cx + NativeJitHook.DecryptResourceString(97214) + cle + NativeJitHook.DecryptResourceString(97240);
                    cx = cx + NativeJitHook.DecryptResourceString(97324) + separateur + NativeJitHook.DecryptResourceString(97350);
                    sqlcmd.CommandText = cx;
                    sqlcmd.ExecuteNonQuery();
                    Suivi.Renseigne(Convert.ToInt32(ProcessingEngine.ProcessingTask.TablesExportAfterORPNouveaux), Resource.TablesExportAfterORPNouveaux, NativeJitHook.DecryptResourceString(97420));
                    Suivi.DateHeureDebut = DateTime.Now;
                    cx = NativeJitHook.DecryptResourceString(97436);
                    cx += NativeJitHook.DecryptResourceString(97558);
                    cx = cx + NativeJitHook.DecryptResourceString(97670) + cle + NativeJitHook.DecryptResourceString(97696);
                    sqlcmd.CommandText = cx;
                    sqlcmd.ExecuteNonQuery();
                    Suivi.Renseigne(Convert.ToInt32(ProcessingEngine.ProcessingTask.TablesExportAfterORPModifies), Resource.TablesExportAfterORPModifies, NativeJitHook.DecryptResourceString(97780));
                    Suivi.DateHeureDebut = DateTime.Now;
                    cx = NativeJitHook.DecryptResourceString(97796);
                    cx += NativeJitHook.DecryptResourceString(97918);
                    cx = cx + NativeJitHook.DecryptResourceString(98032) + cle + NativeJitHook.DecryptResourceString(98058);
                    cx = cx + NativeJitHook.DecryptResourceString(98144) + separateur + NativeJitHook.DecryptResourceString(98170);
                    sqlcmd.CommandText = cx;
                    sqlcmd.ExecuteNonQuery();
                    Suivi.Renseigne(Convert.ToInt32(ProcessingEngine.ProcessingTask.TablesExportAfterORPSupprimes), Resource.TablesExportAfterORPSupprimes, NativeJitHook.DecryptResourceString(98240));
                }
                // PourEnq comes from MoteurGenrsa.BooleenTableEnqComparaisonExiste. It is the last
                // optional block; the finalization after it runs whatever the flags are.
                if (PourEnq)
                {
                    Suivi.DateHeureDebut = DateTime.Now;
                    cx = NativeJitHook.DecryptResourceString(98256);
                    cx += NativeJitHook.DecryptResourceString(98378);
                    cx = cx + NativeJitHook.DecryptResourceString(98490) + cle + NativeJitHook.DecryptResourceString(98516);
                    cx = cx + NativeJitHook.DecryptResourceString(98600) + separateur + NativeJitHook.DecryptResourceString(98626);
                    sqlcmd.CommandText = cx;
                    sqlcmd.ExecuteNonQuery();
                    Suivi.Renseigne(Convert.ToInt32(ProcessingEngine.ProcessingTask.TablesExportAfterEnqNouveaux), Resource.TablesExportAfterEnqNouveaux, NativeJitHook.DecryptResourceString(98696));
                    Suivi.DateHeureDebut = DateTime.Now;
                    cx = NativeJitHook.DecryptResourceString(98712);
                    cx += NativeJitHook.DecryptResourceString(98834);
                    cx = cx + NativeJitHook.DecryptResourceString(98946) + cle + NativeJitHook.DecryptResourceString(98972);
                    sqlcmd.CommandText = cx;
                    sqlcmd.ExecuteNonQuery();
                    Suivi.Renseigne(Convert.ToInt32(ProcessingEngine.ProcessingTask.TablesExportAfterEnqModifies), Resource.TablesExportAfterEnqModifies, NativeJitHook.DecryptResourceString(99056));
                    Suivi.DateHeureDebut = DateTime.Now;
                    cx = NativeJitHook.DecryptResourceString(99072);
                    cx += NativeJitHook.DecryptResourceString(99194);
                    cx = cx + NativeJitHook.DecryptResourceString(99308) + cle + NativeJitHook.DecryptResourceString(99334);
                    cx = cx + NativeJitHook.DecryptResourceString(99420) + separateur + NativeJitHook.DecryptResourceString(99446);
                    sqlcmd.CommandText = cx;
                    sqlcmd.ExecuteNonQuery();
                    Suivi.Renseigne(Convert.ToInt32(ProcessingEngine.ProcessingTask.TablesExportAfterEnqSupprimes), Resource.TablesExportAfterEnqSupprimes, NativeJitHook.DecryptResourceString(99516));
                }
                //
                Suivi.DateHeureDebut = DateTime.Now;
                sqlcmd.CommandText = NativeJitHook.DecryptResourceString(99532);
                sqlcmd.ExecuteNonQuery();
                // Like the statement above, this one is a single fragment with no key or
                // separator. No finalization statement embeds cle or separateur, so this part runs
                // the same text on every call.
                sqlcmd.CommandText = NativeJitHook.DecryptResourceString(99744);
                sqlcmd.ExecuteNonQuery();
                //
                cx = NativeJitHook.DecryptResourceString(99942);
                cx += NativeJitHook.DecryptResourceString(100068);
                cx += NativeJitHook.DecryptResourceString(100140);
                sqlcmd.CommandText = cx;
                sqlcmd.ExecuteNonQuery();
                //
                sqlcmd.CommandText = NativeJitHook.DecryptResourceString(100214);
                sqlcmd.ExecuteNonQuery();
                //
                cx = NativeJitHook.DecryptResourceString(100430);
                cx += NativeJitHook.DecryptResourceString(100500);
                cx += NativeJitHook.DecryptResourceString(100570);
                cx += NativeJitHook.DecryptResourceString(100602);
                cx += NativeJitHook.DecryptResourceString(100658);
                cx += NativeJitHook.DecryptResourceString(100692);
                sqlcmd.CommandText = cx;
                sqlcmd.ExecuteNonQuery();
                //
                sqlcmd.CommandText = NativeJitHook.DecryptResourceString(100732);
                sqlcmd.ExecuteNonQuery();
                //
                cx = NativeJitHook.DecryptResourceString(100992);
                cx += NativeJitHook.DecryptResourceString(101108);
                cx += NativeJitHook.DecryptResourceString(101182);
                cx += NativeJitHook.DecryptResourceString(101230);
                sqlcmd.CommandText = cx;
                sqlcmd.ExecuteNonQuery();
                cx = NativeJitHook.DecryptResourceString(101304);
                cx += NativeJitHook.DecryptResourceString(101420);
                cx += NativeJitHook.DecryptResourceString(101494);
                cx += NativeJitHook.DecryptResourceString(101542);
                sqlcmd.CommandText = cx;
                sqlcmd.ExecuteNonQuery();
                //
                sqlcmd.CommandText = NativeJitHook.DecryptResourceString(101616);
                sqlcmd.ExecuteNonQuery();
                sqlcmd.CommandText = NativeJitHook.DecryptResourceString(101744);
                sqlcmd.ExecuteNonQuery();
                sqlcmd.CommandText = NativeJitHook.DecryptResourceString(101880);
                sqlcmd.ExecuteNonQuery();
                Suivi.Renseigne(Convert.ToInt32(ProcessingEngine.ProcessingTask.TablesExportAfterFinalisation), Resource.TablesExportAfterFinalisation, NativeJitHook.DecryptResourceString(102040));
                //
                return true;
            }
            catch (Exception ex)
            {
                // The warning text is two fragments, a blank line (two NewLine values), then the
                // exception's Message. Only ex.Message is shown; the stack trace and inner
                // exceptions are not kept.
                String message = NativeJitHook.DecryptResourceString(102056);
                message += NativeJitHook.DecryptResourceString(102280);
                message = message + System.Environment.NewLine + System.Environment.NewLine + ex.Message;
                // MessageBox.Show blocks until the user clicks OK, so the false result reaches
                // ValidateExportPrerequisites only after the dialog closes. The dialog title also
                // comes from the resource table.
                MessageBox.Show(message, NativeJitHook.DecryptResourceString(102338), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                // The finally block runs for both the true and false returns. The command is
                // disposed before the connection is closed, which is the reverse of the order they
                // were created in.
                if (sqlcmd != null) { sqlcmd.Dispose(); }
                if (sqlcn != null) { sqlcn.Close(); }
            }
        }

        /// <summary>
        /// Export des tables avant les modifications de RSS
        /// </summary>
        /// <returns></returns>
        public static bool ExportTablesBeforeRss()
        {
            // Same null-start pattern as the method above. Here sql holds the statement texts and
            // cx carries only the connection string.
            SQLiteConnection sqlcn = null;
            SQLiteCommand sqlcmd = null;
            String sql = null;
            // This key comes from a different resource identifier than the one in
            // ExportTablesAfterChanges. It is also fetched outside the try block, so a failure
            // here gets no dialog.
            String cle = NativeJitHook.DecryptResourceString(102436);
            try
            {
                Suivi.DateHeureDebut = DateTime.Now;
                String cx = NativeJitHook.DecryptResourceString(102460) + paramSQLite.ConnectionSQLite;
                sqlcn = new SQLiteConnection(cx);
                sqlcn.Open();
                sqlcmd = sqlcn.CreateCommand();
                // Two single-fragment statements run before the first statement that embeds cle.
                sqlcmd.CommandText = NativeJitHook.DecryptResourceString(102490);
                sqlcmd.ExecuteNonQuery();
                sqlcmd.CommandText = NativeJitHook.DecryptResourceString(102746);
                sqlcmd.ExecuteNonQuery();
                //
                sql = NativeJitHook.DecryptResourceString(103012);
                // cle is inserted twice on this line. The second occurrence ends the line with
                // nothing after it, so the next line's fragment follows it directly.
                sql = sql + NativeJitHook.DecryptResourceString(103122) + cle + NativeJitHook.DecryptResourceString(103140) + cle;
                // Third insertion of cle into the same statement, followed by the fragment
                // appended on the next line.
                sql = sql + NativeJitHook.DecryptResourceString(103272) + cle + NativeJitHook.DecryptResourceString(103386);
                sql += NativeJitHook.DecryptResourceString(103404);
                sqlcmd.CommandText = sql;
                sqlcmd.ExecuteNonQuery();
                //
                sqlcmd.CommandText = NativeJitHook.DecryptResourceString(103482);
                sqlcmd.ExecuteNonQuery();
                sqlcmd.CommandText = NativeJitHook.DecryptResourceString(103610);
                sqlcmd.ExecuteNonQuery();
                sqlcmd.CommandText = NativeJitHook.DecryptResourceString(103730);
                sqlcmd.ExecuteNonQuery();
                // First of the only two progress reports in this method.
                Suivi.Renseigne(Convert.ToInt32(ProcessingEngine.ProcessingTask.TablesExportBeforeRSSModifies), Resource.TablesExportBeforeRSSModifies, NativeJitHook.DecryptResourceString(103882));
                //
                Suivi.DateHeureDebut = DateTime.Now;
                // The second step starts from a fresh start time. Its statement embeds cle four
                // times: three times on the next line and once more on the line after.
                sql = NativeJitHook.DecryptResourceString(103898);
                sql = sql + NativeJitHook.DecryptResourceString(104018) + cle + NativeJitHook.DecryptResourceString(104038) + cle + NativeJitHook.DecryptResourceString(104058) + cle;
                sql = sql + NativeJitHook.DecryptResourceString(104100) + cle + NativeJitHook.DecryptResourceString(104202);
                sqlcmd.CommandText = sql;
                sqlcmd.ExecuteNonQuery();
                //
                sqlcmd.CommandText = NativeJitHook.DecryptResourceString(104220);
                sqlcmd.ExecuteNonQuery();
                sqlcmd.CommandText = NativeJitHook.DecryptResourceString(104368);
                sqlcmd.ExecuteNonQuery();
                sqlcmd.CommandText = NativeJitHook.DecryptResourceString(104508);
                sqlcmd.ExecuteNonQuery();
                // Second and last report. A failure before this line leaves the first report
                // issued and this one absent.
                Suivi.Renseigne(Convert.ToInt32(ProcessingEngine.ProcessingTask.TablesExportBeforeRSSSupprimes), Resource.TablesExportBeforeRSSSupprimes, NativeJitHook.DecryptResourceString(104680));
                //
                return true;
            }
            catch (Exception ex)
            {
                // Same dialog pattern as the method above, with its own message fragments and
                // title.
                String message = NativeJitHook.DecryptResourceString(104696);
                message += NativeJitHook.DecryptResourceString(104916);
                message = message + System.Environment.NewLine + System.Environment.NewLine + ex.Message;
                MessageBox.Show(message, NativeJitHook.DecryptResourceString(104974), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                // Runs on every exit from the try or catch block, including the return true.
                if (sqlcmd != null) { sqlcmd.Dispose(); }
                if (sqlcn != null) { sqlcn.Close(); }
            }
        }

        /// <summary>
        /// Préparation des tables pour export changeant avec les modif de RSS
        /// </summary>
        /// <returns></returns>
        public static bool ExportLamdaModifTables()
        {
            // No key or separator is fetched in this method. Every statement text comes entirely
            // from the resource table.
            SQLiteConnection sqlcn = null;
            SQLiteCommand sqlcmd = null;
            String sql = null;
            try
            {
                Suivi.DateHeureDebut = DateTime.Now;
                String cx = NativeJitHook.DecryptResourceString(105068) + paramSQLite.ConnectionSQLite;
                sqlcn = new SQLiteConnection(cx);
                sqlcn.Open();
                sqlcmd = sqlcn.CreateCommand();
                // Single-fragment statement that runs first on the new connection.
                sqlcmd.CommandText = NativeJitHook.DecryptResourceString(105098);
                sqlcmd.ExecuteNonQuery();
                //
                sql = NativeJitHook.DecryptResourceString(105246);
                sql += NativeJitHook.DecryptResourceString(105344);
                sqlcmd.CommandText = sql;
                sqlcmd.ExecuteNonQuery();
                sql = NativeJitHook.DecryptResourceString(105408);
                sql += NativeJitHook.DecryptResourceString(105506);
                sqlcmd.CommandText = sql;
                sqlcmd.ExecuteNonQuery();
                sql = NativeJitHook.DecryptResourceString(105618);
                sql += NativeJitHook.DecryptResourceString(105716);
                sqlcmd.CommandText = sql;
                sqlcmd.ExecuteNonQuery();
                sql = NativeJitHook.DecryptResourceString(105804);
                sql += NativeJitHook.DecryptResourceString(105902);
                sqlcmd.CommandText = sql;
                sqlcmd.ExecuteNonQuery();
                sql = NativeJitHook.DecryptResourceString(106028);
                sql += NativeJitHook.DecryptResourceString(106126);
                sqlcmd.CommandText = sql;
                sqlcmd.ExecuteNonQuery();
                sql = NativeJitHook.DecryptResourceString(106226);
                sql += NativeJitHook.DecryptResourceString(106324);
                sqlcmd.CommandText = sql;
                sqlcmd.ExecuteNonQuery();
                sql = NativeJitHook.DecryptResourceString(106420);
                sql += NativeJitHook.DecryptResourceString(106518);
                sqlcmd.CommandText = sql;
                sqlcmd.ExecuteNonQuery();
                //
                sqlcmd.CommandText = NativeJitHook.DecryptResourceString(106628);
                sqlcmd.ExecuteNonQuery();
                //
                sql = NativeJitHook.DecryptResourceString(106896);
                sql += NativeJitHook.DecryptResourceString(107062);
                sql += NativeJitHook.DecryptResourceString(107344);
                sqlcmd.CommandText = sql;
                sqlcmd.ExecuteNonQuery();
                Suivi.Renseigne(Convert.ToInt32(ProcessingEngine.ProcessingTask.TableExportLamdaModifRSSNouveaux), Resource.TableExportLamdaModifRSSNouveaux, NativeJitHook.DecryptResourceString(107422));
                //
                Suivi.DateHeureDebut = DateTime.Now;
                // Four fragments, with its own timing, reported as RSSSupprimes. Each of the seven
                // steps that follow is likewise one assembled statement with its own start time
                // and report.
                sql = NativeJitHook.DecryptResourceString(107438);
                sql += NativeJitHook.DecryptResourceString(107604);
                sql += NativeJitHook.DecryptResourceString(108004);
                sql += NativeJitHook.DecryptResourceString(108056);
                sqlcmd.CommandText = sql;
                sqlcmd.ExecuteNonQuery();
                Suivi.Renseigne(Convert.ToInt32(ProcessingEngine.ProcessingTask.TableExportLamdaModifRSSSupprimes), Resource.TableExportLamdaModifRSSSupprimes, NativeJitHook.DecryptResourceString(108140));
                //
                Suivi.DateHeureDebut = DateTime.Now;
                // Seven fragments, reported as RSSModifies. The steps must keep this order,
                // because each one's report is tied to the statement just before it.
                sql = NativeJitHook.DecryptResourceString(108156);
                sql += NativeJitHook.DecryptResourceString(108322);
                sql += NativeJitHook.DecryptResourceString(108580);
                sql += NativeJitHook.DecryptResourceString(108724);
                sql += NativeJitHook.DecryptResourceString(108882);
                sql += NativeJitHook.DecryptResourceString(108962);
                sql += NativeJitHook.DecryptResourceString(109038);
                sqlcmd.CommandText = sql;
                sqlcmd.ExecuteNonQuery();
                Suivi.Renseigne(Convert.ToInt32(ProcessingEngine.ProcessingTask.TableExportLamdaModifRSSModifies), Resource.TableExportLamdaModifRSSModifies, NativeJitHook.DecryptResourceString(109112));
                //
                Suivi.DateHeureDebut = DateTime.Now;
                // Six fragments, reported as AnoModifies.
                sql = NativeJitHook.DecryptResourceString(109128);
                sql += NativeJitHook.DecryptResourceString(109294);
                sql += NativeJitHook.DecryptResourceString(109552);
                sql += NativeJitHook.DecryptResourceString(109706);
                sql += NativeJitHook.DecryptResourceString(109860);
                sql += NativeJitHook.DecryptResourceString(109940);
                sqlcmd.CommandText = sql;
                sqlcmd.ExecuteNonQuery();
                Suivi.Renseigne(Convert.ToInt32(ProcessingEngine.ProcessingTask.TableExportLamdaModifAnoModifies), Resource.TableExportLamdaModifAnoModifies, NativeJitHook.DecryptResourceString(110006));
                //
                Suivi.DateHeureDebut = DateTime.Now;
                // Six fragments, reported as RssAnoModifies.
                sql = NativeJitHook.DecryptResourceString(110022);
                sql += NativeJitHook.DecryptResourceString(110188);
                sql += NativeJitHook.DecryptResourceString(110446);
                sql += NativeJitHook.DecryptResourceString(110598);
                sql += NativeJitHook.DecryptResourceString(110742);
                sql += NativeJitHook.DecryptResourceString(110822);
                sqlcmd.CommandText = sql;
                sqlcmd.ExecuteNonQuery();
                Suivi.Renseigne(Convert.ToInt32(ProcessingEngine.ProcessingTask.TableExportLamdaModifRssAnoModifies), Resource.TableExportLamdaModifRssAnoModifies, NativeJitHook.DecryptResourceString(110898));
                //
                Suivi.DateHeureDebut = DateTime.Now;
                // Seven fragments, reported as FichComp.
                sql = NativeJitHook.DecryptResourceString(110914);
                sql += NativeJitHook.DecryptResourceString(111080);
                sql += NativeJitHook.DecryptResourceString(111338);
                sql += NativeJitHook.DecryptResourceString(111500);
                sql += NativeJitHook.DecryptResourceString(111654);
                sql += NativeJitHook.DecryptResourceString(111728);
                sql += NativeJitHook.DecryptResourceString(111794);
                sqlcmd.CommandText = sql;
                sqlcmd.ExecuteNonQuery();
                Suivi.Renseigne(Convert.ToInt32(ProcessingEngine.ProcessingTask.TableExportLamdaModifFichComp), Resource.TableExportLamdaModifFichComp, NativeJitHook.DecryptResourceString(111870));
                //
                Suivi.DateHeureDebut = DateTime.Now;
                // Seven fragments, reported as RSSTarifModifies.
                sql = NativeJitHook.DecryptResourceString(111886);
                sql += NativeJitHook.DecryptResourceString(112052);
                sql += NativeJitHook.DecryptResourceString(112310);
                sql += NativeJitHook.DecryptResourceString(112454);
                sql += NativeJitHook.DecryptResourceString(112610);
                sql += NativeJitHook.DecryptResourceString(112690);
                sql += NativeJitHook.DecryptResourceString(112766);
                sqlcmd.CommandText = sql;
                sqlcmd.ExecuteNonQuery();
                Suivi.Renseigne(Convert.ToInt32(ProcessingEngine.ProcessingTask.TableExportLamdaModifRSSTarifModifies), Resource.TableExportLamdaModifRSSTarifModifies, NativeJitHook.DecryptResourceString(112840));
                //
                Suivi.DateHeureDebut = DateTime.Now;
                // Six fragments, reported as RssTarifAnoModifies. This is the eighth and last
                // report. A failure at any earlier step leaves the reports before it issued and
                // all later ones absent.
                sql = NativeJitHook.DecryptResourceString(112856);
                sql += NativeJitHook.DecryptResourceString(113022);
                sql += NativeJitHook.DecryptResourceString(113280);
                sql += NativeJitHook.DecryptResourceString(113432);
                sql += NativeJitHook.DecryptResourceString(113574);
                sql += NativeJitHook.DecryptResourceString(113654);
                sqlcmd.CommandText = sql;
                sqlcmd.ExecuteNonQuery();
                Suivi.Renseigne(Convert.ToInt32(ProcessingEngine.ProcessingTask.TableExportLamdaModifRssTarifAnoModifies), Resource.TableExportLamdaModifRssTarifAnoModifies, NativeJitHook.DecryptResourceString(113730));
                //
                return true;
            }
            catch (Exception ex)
            {
                // Same dialog pattern: two message fragments, a blank line and ex.Message, with a
                // title from the resource table.
                String message = NativeJitHook.DecryptResourceString(113746);
                message += NativeJitHook.DecryptResourceString(113964);
                message = message + System.Environment.NewLine + System.Environment.NewLine + ex.Message;
                MessageBox.Show(message, NativeJitHook.DecryptResourceString(114022), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                // Disposes the command, then closes the connection, for both the success and the
                // failure path.
                if (sqlcmd != null) { sqlcmd.Dispose(); }
                if (sqlcn != null) { sqlcn.Close(); }
            }
        }
    }
}
