/*
 * Writes sixteen text reports that list codes flagged as new or removed, read from a SQLite
 * database whose path is paramSQLite.BaseSQLite; each report covers one code family in one
 * direction. GenererRapportsFichComp calls the private generators in a fixed order and stops at
 * the first one that returns false. Each generator opens its own connection and returns true at
 * once when its MoteurGenrsa comparison flag is off. Otherwise it counts RSA rows carrying the
 * matching cohort flag, and only when that count is positive does it query the detail table and
 * write one code per line to a path from Rapports. Every generator except GenererPOSupprimes
 * stores its count in a static Compteurs field, and every error is reported in a message box
 * instead of being thrown.
 */
namespace Quatevia.Pmsi.Lamda.Metier.Genrsa
{
    using Quatevia.Pmsi.Lamda.Donnees;
    using System;
    using System.Data.SQLite;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Text;
    using System.Windows.Forms;

    /// <summary>
    /// Static-only holder for the report generators; it keeps no state of its own, since all counts
    /// go to Compteurs and all paths come from Rapports.
    /// </summary>
    internal class GenerationRapportFichComp
    {
        /// <summary>
        /// Runs the sixteen generators in pairs (new, then removed) for medicines, DMI, PO, PIE,
        /// Diap, MedAtu, MedThrombo and Orp. It returns false as soon as one generator fails, after
        /// that generator has already shown its error box. Reports written before the failure stay
        /// on disk, and later ones are not attempted. A generator whose comparison flag is off
        /// returns true, so a missing comparison table does not stop the chain.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool GenererRapportsFichComp()
        {
            // Each guard relies on the callee having already informed the user, so only the
            // boolean is passed up.
            if (!GenererMedNouveaux())
            {
                return false;
            }
            if (!GenererMedSupprimes())
            {
                return false;
            }
            if (!GenererDMINouveaux())
            {
                return false;
            }
            if (!GenererDMISupprimes())
            {
                return false;
            }
            if (!GenererPONouveaux())
            {
                return false;
            }
            if (!GenererPOSupprimes())
            {
                return false;
            }
            if (!GenererPIENouveaux())
            {
                return false;
            }
            if (!GenererPIESupprimes())
            {
                return false;
            }
            if (!GenererDiapNouveaux())
            {
                return false;
            }
            if (!GenererDiapSupprimes())
            {
                return false;
            }
            if (!GenererMedAtuNouveaux())
            {
                return false;
            }
            if (!GenererMedAtuSupprimes())
            {
                return false;
            }
            if (!GenererMedThromboNouveaux())
            {
                return false;
            }
            if (!GenererMedThromboSupprimes())
            {
                return false;
            }
            if (!GenererOrpNouveaux())
            {
                return false;
            }
            if (!GenererOrpSupprimes())
            {
                return false;
            }
            // Reached only when all sixteen generators returned true, including those that skipped
            // because their flag was off or their count was zero.
            return true;
        }

        /// <summary>
        /// Lists the medicine codes tied to the new-medicine cohort. Result: true on success or
        /// skip, false after an exception has been shown. Side effect: sets Compteurs.NbMedNouveaux
        /// and may create or overwrite Rapports.FicRapportMedNouveaux.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool GenererMedNouveaux()
        {
            // All four resources start as null so that the finally block can release only those
            // actually created before a return or an exception.
            SQLiteConnection connection = null;
            SQLiteCommand command = null;
            SQLiteDataReader dr = null;
            StreamWriter writer = null;
            try
            {
                // Each generator builds the same connection string from paramSQLite.BaseSQLite and
                // opens a fresh connection. A bad path or an unreadable file therefore fails here
                // and goes to the catch block.
                connection = new SQLiteConnection(string.Concat(new object[] { "Data Source=", paramSQLite.BaseSQLite, ";Version=3;" }));
                connection.Open();
                command = connection.CreateCommand();
                // Checked after the connection is opened, so the early return still passes through
                // finally, which closes the connection. Returning true means "nothing to report"
                // and lets the chain go on. In that case Compteurs.NbMedNouveaux is not assigned
                // here and keeps whatever value it already had.
                if (!MoteurGenrsa.BooleenTableMedComparaisonExiste)
                {
                    return true;
                }
                // COUNT always yields exactly one row, so Read normally succeeds; the value is the
                // number of RSA rows whose COHORTE_NOUVELLE equals 1.
                command.CommandText = "select COUNT(RSA.COHORTE_NOUVELLE) from RSA where (RSA.COHORTE_NOUVELLE = 1)";
                dr = command.ExecuteReader();
                if (dr.Read())
                {
                    // COUNT comes back from SQLite as a 64-bit integer; Convert.ToInt32 narrows it
                    // and would throw OverflowException above Int32.MaxValue, which the catch
                    // block reports.
                    Compteurs.NbMedNouveaux = Convert.ToInt32(dr[0]);
                }
                // The first reader must be closed before the same command runs its second query;
                // the finally block may close it again.
                dr.Close();
                // The int counter is compared with 0.0 after implicit widening, so this is simply
                // "at least one flagged RSA row". With zero rows no file is opened, and a file
                // left at that path by an earlier run is neither emptied nor deleted.
                if (Compteurs.NbMedNouveaux > 0.0)
                {
                    // The inner query is a UNION ALL of two grouped counts per code. Medicine
                    // lines are matched once on CHRONO_RSA with a weight of 20 and once on
                    // CHRONO_RSA_UM with a weight of 24, both within the same FINESS and only for
                    // lines with COHORTE_NOUVELLE = 1. For example, a code found 3 times via
                    // CHRONO_RSA and 2 times via CHRONO_RSA_UM yields two inner rows, NB 60 and NB
                    // 48.
                    string cmdText = "select DISTINCT CODE FROM (SELECT MED.CODE,(COUNT(CODE)*20) AS NB ";
                    cmdText = (cmdText + "FROM MED INNER JOIN RSA ON ((MED.CHRONO_ACTE=RSA.CHRONO_RSA) AND (MED.COHORTE_NOUVELLE=1) and (RSA.FINESS = MED.FINESS)) ") + "GROUP BY MED.CODE UNION ALL ";
                    // The outer SELECT DISTINCT keeps only CODE, so the two inner rows of one code
                    // collapse into one output line. ORDER BY NB DESC asks for the higher weighted
                    // counts first.
                    cmdText = ((cmdText + "SELECT MED.CODE,(COUNT(CODE)*24) AS NB ") + "FROM MED INNER JOIN RSA ON ((MED.CHRONO_ACTE=RSA.CHRONO_RSA_UM) AND (MED.COHORTE_NOUVELLE=1) and (RSA.FINESS = MED.FINESS)) ") + "GROUP BY MED.CODE) ORDER BY NB DESC";
                    command.CommandText = cmdText;
                    dr = command.ExecuteReader();
                    // The file is opened with append set to false, so any earlier content is
                    // replaced, and it uses Encoding.Default, the platform default code page. The
                    // header line is written even if the query then returns no rows.
                    writer = new StreamWriter(Rapports.FicRapportMedNouveaux, false, Encoding.Default);
                    writer.WriteLine("N° Codes");
                    // Writes only column 0, the code, one per line; the NB weight is never written
                    // to the file.
                    while (dr.Read())
                    {
                        writer.WriteLine(dr[0].ToString());
                    }
                }
                // The writer is not flushed here; closing it in finally writes the buffered lines
                // to disk.
                return true;
            }
            catch (Exception exception)
            {
                // Any exception from opening, querying, converting or writing ends up here. The
                // user sees the text with the exception message after a blank line, and the false
                // return stops GenererRapportsFichComp. A partly written file may remain on disk.
                MessageBox.Show(("La création du rapport pour les codes médicaments répertoriés comme nouveaux dans la base Qualif a entraîné une erreur !" + Environment.NewLine) + Environment.NewLine + exception.Message, "Erreur lors de la production d'un rapport", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                // Cleanup runs after every return path. The reader is closed before the command is
                // disposed, and the connection is closed last because the reader and command
                // depend on it. The writer is closed in between, which flushes pending lines.
                if (dr != null)
                {
                    dr.Close();
                }
                if (writer != null)
                {
                    writer.Close();
                }
                if (command != null)
                {
                    command.Dispose();
                }
                if (connection != null)
                {
                    connection.Close();
                }
            }
        }

        /// <summary>
        /// Lists the medicine codes tied to the removed-medicine cohort and sets
        /// Compteurs.NbMedSupprimes. It reads the lines from the MED7 table, which is joined to the
        /// current RSA rows, rather than from MED.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool GenererMedSupprimes()
        {
            SQLiteConnection connection = null;
            SQLiteCommand command = null;
            SQLiteDataReader dr = null;
            StreamWriter writer = null;
            // cmdText is declared outside the try block here but is only used inside it.
            string cmdText = null;
            try
            {
                connection = new SQLiteConnection(string.Concat(new object[] { "Data Source=", paramSQLite.BaseSQLite, ";Version=3;" }));
                connection.Open();
                command = connection.CreateCommand();
                // Shares BooleenTableMedComparaisonExiste with GenererMedNouveaux, so one flag
                // switches both medicine reports on or off together.
                if (!MoteurGenrsa.BooleenTableMedComparaisonExiste)
                {
                    return true;
                }
                // Counts the RSA rows whose COHORTE_SUPPRIMEE equals 1; the count alone decides
                // whether the detail query runs.
                command.CommandText = "select COUNT(RSA.COHORTE_SUPPRIMEE) from RSA where (RSA.COHORTE_SUPPRIMEE = 1)";
                dr = command.ExecuteReader();
                if (dr.Read())
                {
                    Compteurs.NbMedSupprimes = Convert.ToInt32(dr[0]);
                }
                dr.Close();
                // A count of zero leaves Rapports.FicRapportMedSupprimes untouched, as in the
                // other generators.
                if (Compteurs.NbMedSupprimes > 0.0)
                {
                    // Unlike the "new" variant, there is a single join on CHRONO_RSA with a weight
                    // of 20 and no CHRONO_RSA_UM branch. The cohort filter applies to RSA, through
                    // WHERE, rather than to the line table. For example, a code on 4 matching
                    // lines gives NB 80.
                    cmdText = "select MED.CODE,(COUNT(CODE)*20) AS NB ";
                    // The SELECT and GROUP BY name MED.CODE while the FROM clause brings in MED7;
                    // the text is sent to SQLite exactly as built here.
                    cmdText = (((cmdText + "FROM MED7 INNER JOIN RSA ON ((MED7.CHRONO_ACTE=RSA.CHRONO_RSA)  and (RSA.FINESS = MED7.FINESS)) ") + "WHERE (RSA.COHORTE_SUPPRIMEE=1) ") + "GROUP BY MED.CODE ") + "ORDER BY NB DESC";
                    command.CommandText = cmdText;
                    dr = command.ExecuteReader();
                    // Each row holds CODE and NB, but only CODE, at index 0, is written. Because
                    // the grouping is by code, each code appears once.
                    writer = new StreamWriter(Rapports.FicRapportMedSupprimes, false, Encoding.Default);
                    writer.WriteLine("N° Codes");
                    while (dr.Read())
                    {
                        writer.WriteLine(dr[0].ToString());
                    }
                }
                return true;
            }
            catch (Exception exception)
            {
                // Same handling as the other generators: a warning icon, then false, which stops
                // the remaining removed and later reports.
                MessageBox.Show(("La création du rapport pour les codes médicaments répertoriés comme supprimés dans la base Qualif a entraîné une erreur !" + Environment.NewLine) + Environment.NewLine + exception.Message, "Erreur lors de la production d'un rapport", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                // Same release order as in every generator: reader, writer, command, connection.
                if (dr != null)
                {
                    dr.Close();
                }
                if (writer != null)
                {
                    writer.Close();
                }
                if (command != null)
                {
                    command.Dispose();
                }
                if (connection != null)
                {
                    connection.Close();
                }
            }
        }

        /// <summary>
        /// Lists the DMI codes tied to the new-DMI cohort and stores the RSA count in
        /// Compteurs.NbDMINouveaux. The query has the same double-join shape as GenererMedNouveaux,
        /// applied to the DMI table.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool GenererDMINouveaux()
        {
            SQLiteConnection connection = null;
            SQLiteCommand command = null;
            SQLiteDataReader dr = null;
            StreamWriter writer = null;
            try
            {
                connection = new SQLiteConnection(string.Concat(new object[] { "Data Source=", paramSQLite.BaseSQLite, ";Version=3;" }));
                connection.Open();
                command = connection.CreateCommand();
                // BooleenTableDMIComparaisonExiste controls both DMI reports; when it is false,
                // neither the counter nor the file is touched.
                if (!MoteurGenrsa.BooleenTableDMIComparaisonExiste)
                {
                    return true;
                }
                // The count uses RSA.COHORTE_DMI_NOUVELLE, while the detail query below filters on
                // DMI.COHORTE_DMI_NOUVELLE. The two flags live in different tables, so the count
                // only decides whether the query runs and is not the number of codes written.
                command.CommandText = "select COUNT(RSA.COHORTE_DMI_NOUVELLE) from RSA where (RSA.COHORTE_DMI_NOUVELLE = 1)";
                dr = command.ExecuteReader();
                if (dr.Read())
                {
                    Compteurs.NbDMINouveaux = Convert.ToInt32(dr[0]);
                }
                dr.Close();
                if (Compteurs.NbDMINouveaux > 0.0)
                {
                    // Two weighted branches: 20 times the count for matches on CHRONO_RSA and 24
                    // times for matches on CHRONO_RSA_UM. Both require the same FINESS, and the
                    // outer DISTINCT reduces them to one line per code.
                    string cmdText = "select DISTINCT CODE FROM (SELECT DMI.CODE,(COUNT(CODE)*20) AS NB ";
                    cmdText = (cmdText + "FROM DMI INNER JOIN RSA ON ((DMI.CHRONO_ACTE=RSA.CHRONO_RSA) AND (DMI.COHORTE_DMI_NOUVELLE=1) and (RSA.FINESS = DMI.FINESS)) ") + "GROUP BY DMI.CODE UNION ALL ";
                    cmdText = ((cmdText + "SELECT DMI.CODE,(COUNT(CODE)*24) AS NB ") + "FROM DMI INNER JOIN RSA ON ((DMI.CHRONO_ACTE=RSA.CHRONO_RSA_UM) AND (DMI.COHORTE_DMI_NOUVELLE=1) and (RSA.FINESS = DMI.FINESS)) ") + "GROUP BY DMI.CODE) ORDER BY NB DESC";
                    command.CommandText = cmdText;
                    dr = command.ExecuteReader();
                    // The target path comes from Rapports.FicRapportDMINouveaux; if that path
                    // cannot be opened, the exception goes to the catch block with the DMI
                    // message.
                    writer = new StreamWriter(Rapports.FicRapportDMINouveaux, false, Encoding.Default);
                    writer.WriteLine("N° Codes");
                    // Reads until the reader is exhausted; dr[0].ToString() turns the CODE value
                    // into text, and a NULL code would come out as an empty line.
                    while (dr.Read())
                    {
                        writer.WriteLine(dr[0].ToString());
                    }
                }
                return true;
            }
            catch (Exception exception)
            {
                // The message names the medical-device family so the user can tell which of the
                // sixteen reports failed.
                MessageBox.Show(("La création du rapport pour les codes dispositifs médicaux répertoriés comme nouveaux dans la base Qualif a entraîné une erreur !" + Environment.NewLine) + Environment.NewLine + exception.Message, "Erreur lors de la production d'un rapport", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                // The reader, writer, command and connection are released here whatever path left
                // the try block.
                if (dr != null)
                {
                    dr.Close();
                }
                if (writer != null)
                {
                    writer.Close();
                }
                if (command != null)
                {
                    command.Dispose();
                }
                if (connection != null)
                {
                    connection.Close();
                }
            }
        }

        /// <summary>
        /// Lists the DMI codes of the removed-DMI cohort from DMI7 and stores the count in
        /// Compteurs.NbDMISupprimes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool GenererDMISupprimes()
        {
            SQLiteConnection connection = null;
            SQLiteCommand command = null;
            SQLiteDataReader dr = null;
            StreamWriter writer = null;
            string cmdText = null;
            try
            {
                connection = new SQLiteConnection(string.Concat(new object[] { "Data Source=", paramSQLite.BaseSQLite, ";Version=3;" }));
                connection.Open();
                command = connection.CreateCommand();
                // The same flag as GenererDMINouveaux, checked after the connection is opened so
                // that finally still closes it.
                if (!MoteurGenrsa.BooleenTableDMIComparaisonExiste)
                {
                    return true;
                }
                // Only RSA rows with COHORTE_DMI_SUPPRIMEE = 1 are counted; a result of 0 ends the
                // method with true and writes no file.
                command.CommandText = "select COUNT(RSA.COHORTE_DMI_SUPPRIMEE) from RSA where (RSA.COHORTE_DMI_SUPPRIMEE = 1)";
                dr = command.ExecuteReader();
                if (dr.Read())
                {
                    Compteurs.NbDMISupprimes = Convert.ToInt32(dr[0]);
                }
                dr.Close();
                if (Compteurs.NbDMISupprimes > 0.0)
                {
                    // One join on CHRONO_RSA and FINESS, filtered on RSA.COHORTE_DMI_SUPPRIMEE,
                    // weighted by 20 and ordered by that weight in descending order. For example,
                    // 2 lines give NB 40 and 5 lines give NB 100, so the second code is listed
                    // first.
                    cmdText = "select DMI.CODE,(COUNT(CODE)*20) AS NB ";
                    // The projection and grouping refer to DMI.CODE while the source table is
                    // DMI7; SQLite receives this text unchanged.
                    cmdText = (((cmdText + "FROM DMI7 INNER JOIN RSA ON ((DMI7.CHRONO_ACTE=RSA.CHRONO_RSA)  and (RSA.FINESS = DMI7.FINESS)) ") + "WHERE (RSA.COHORTE_DMI_SUPPRIMEE=1) ") + "GROUP BY DMI.CODE ") + "ORDER BY NB DESC";
                    command.CommandText = cmdText;
                    dr = command.ExecuteReader();
                    // As in the other removed reports, the output file is created only after the
                    // count check and the query have both succeeded.
                    writer = new StreamWriter(Rapports.FicRapportDMISupprimes, false, Encoding.Default);
                    writer.WriteLine("N° Codes");
                    while (dr.Read())
                    {
                        writer.WriteLine(dr[0].ToString());
                    }
                }
                return true;
            }
            catch (Exception exception)
            {
                // Failure here stops the chain before any PO, PIE, Diap, MedAtu, MedThrombo or Orp
                // report runs.
                MessageBox.Show(("La création du rapport pour les codes dispositifs médicaux répertoriés comme supprimés dans la base Qualif a entraîné une erreur !" + Environment.NewLine) + Environment.NewLine + exception.Message, "Erreur lors de la production d'un rapport", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                // Releases in the fixed order; a null check protects each resource that was never
                // created.
                if (dr != null)
                {
                    dr.Close();
                }
                if (writer != null)
                {
                    writer.Close();
                }
                if (command != null)
                {
                    command.Dispose();
                }
                if (connection != null)
                {
                    connection.Close();
                }
            }
        }

        /// <summary>
        /// Lists the PO codes of the new-PO cohort and stores the count in Compteurs.NbPONouveaux,
        /// with the same double weighted join as the new medicine and DMI reports.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool GenererPONouveaux()
        {
            SQLiteConnection connection = null;
            SQLiteCommand command = null;
            SQLiteDataReader dr = null;
            StreamWriter writer = null;
            string cmdText = null;
            try
            {
                connection = new SQLiteConnection(string.Concat(new object[] { "Data Source=", paramSQLite.BaseSQLite, ";Version=3;" }));
                connection.Open();
                command = connection.CreateCommand();
                // BooleenTablePOComparaisonExiste controls both PO reports.
                if (!MoteurGenrsa.BooleenTablePOComparaisonExiste)
                {
                    return true;
                }
                // Counts RSA rows with COHORTE_PO_NOUVELLE = 1. The detail query below filters on
                // PO.COHORTE_PO_NOUVELLE instead.
                command.CommandText = "select COUNT(RSA.COHORTE_PO_NOUVELLE) from RSA where (RSA.COHORTE_PO_NOUVELLE = 1)";
                dr = command.ExecuteReader();
                if (dr.Read())
                {
                    Compteurs.NbPONouveaux = Convert.ToInt32(dr[0]);
                }
                dr.Close();
                if (Compteurs.NbPONouveaux > 0.0)
                {
                    // Inner branches weigh CHRONO_RSA matches by 20 and CHRONO_RSA_UM matches by
                    // 24. The outer projection is written as PO.CODE over the derived table, and
                    // DISTINCT reduces it to one line per code.
                    cmdText = "select DISTINCT PO.CODE FROM (SELECT PO.CODE,(COUNT(PO.CODE)*20) AS NB ";
                    cmdText = (cmdText + "FROM PO INNER JOIN RSA ON ((PO.CHRONO_ACTE=RSA.CHRONO_RSA) AND (PO.COHORTE_PO_NOUVELLE=1) and (RSA.FINESS = PO.FINESS)) ") + "GROUP BY PO.CODE UNION ALL ";
                    cmdText = ((cmdText + "SELECT PO.CODE,(COUNT(PO.CODE)*24) AS NB ") + "FROM PO INNER JOIN RSA ON ((PO.CHRONO_ACTE=RSA.CHRONO_RSA_UM) AND (PO.COHORTE_PO_NOUVELLE=1) and (RSA.FINESS = PO.FINESS)) ") + "GROUP BY PO.CODE) ORDER BY NB DESC";
                    command.CommandText = cmdText;
                    dr = command.ExecuteReader();
                    // Writes to Rapports.FicRapportPONouveaux, replacing any earlier content.
                    writer = new StreamWriter(Rapports.FicRapportPONouveaux, false, Encoding.Default);
                    writer.WriteLine("N° Codes");
                    while (dr.Read())
                    {
                        writer.WriteLine(dr[0].ToString());
                    }
                }
                return true;
            }
            catch (Exception exception)
            {
                // The message text speaks of act codes; GenererOrpNouveaux uses the same text, so
                // the two failures look the same to the user.
                MessageBox.Show(("La création du rapport pour les codes actes répertoriés comme nouveaux dans la base Qualif a entraîné une erreur !" + Environment.NewLine) + Environment.NewLine + exception.Message, "Erreur lors de la production d'un rapport", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                // Same release sequence as in the other generators.
                if (dr != null)
                {
                    dr.Close();
                }
                if (writer != null)
                {
                    writer.Close();
                }
                if (command != null)
                {
                    command.Dispose();
                }
                if (connection != null)
                {
                    connection.Close();
                }
            }
        }

        /// <summary>
        /// Lists the PO codes of the removed-PO cohort from PO7. Unlike every other generator, it
        /// keeps its count in the local num and does not assign any Compteurs field.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool GenererPOSupprimes()
        {
            SQLiteConnection connection = null;
            SQLiteCommand command = null;
            SQLiteDataReader dr = null;
            StreamWriter writer = null;
            string cmdText = null;
            // num starts at 0, so if Read returned no row, the comparison below would skip the
            // report.
            int num = 0;
            try
            {
                connection = new SQLiteConnection(string.Concat(new object[] { "Data Source=", paramSQLite.BaseSQLite, ";Version=3;" }));
                connection.Open();
                command = connection.CreateCommand();
                // Returns true when the PO comparison table is flagged absent; num is then never
                // read.
                if (!MoteurGenrsa.BooleenTablePOComparaisonExiste)
                {
                    return true;
                }
                command.CommandText = "select COUNT(RSA.COHORTE_PO_SUPPRIMEE) from RSA where (RSA.COHORTE_PO_SUPPRIMEE = 1)";
                dr = command.ExecuteReader();
                if (dr.Read())
                {
                    // Same narrowing as elsewhere: the 64-bit COUNT becomes an int, and the
                    // conversion throws only above Int32.MaxValue.
                    num = Convert.ToInt32(dr[0]);
                }
                dr.Close();
                // Compared as an int with 0 rather than with 0.0, with the same meaning: at least
                // one flagged RSA row.
                if (num > 0)
                {
                    // Single join on CHRONO_RSA and FINESS, filtered by RSA.COHORTE_PO_SUPPRIMEE,
                    // weighted by 20 and ordered by NB descending.
                    cmdText = "select PO.CODE,(COUNT(PO.CODE)*20) AS NB ";
                    // The SELECT and GROUP BY use PO.CODE while FROM names PO7; the statement is
                    // sent as written.
                    cmdText = (((cmdText + "FROM PO7 INNER JOIN RSA ON ((PO7.CHRONO_ACTE=RSA.CHRONO_RSA)  and (RSA.FINESS = PO7.FINESS)) ") + "WHERE (RSA.COHORTE_PO_SUPPRIMEE=1) ") + "GROUP BY PO.CODE ") + "ORDER BY NB DESC";
                    command.CommandText = cmdText;
                    dr = command.ExecuteReader();
                    // Rapports.FicRapportPOSupprimes is created only when num is positive.
                    writer = new StreamWriter(Rapports.FicRapportPOSupprimes, false, Encoding.Default);
                    writer.WriteLine("N° Codes");
                    while (dr.Read())
                    {
                        writer.WriteLine(dr[0].ToString());
                    }
                }
                return true;
            }
            catch (Exception exception)
            {
                // Shows the removed-act message and returns false, which stops the chain before
                // the PIE reports.
                MessageBox.Show(("La création du rapport pour les codes actes répertoriés comme supprimés dans la base Qualif a entraîné une erreur !" + Environment.NewLine) + Environment.NewLine + exception.Message, "Erreur lors de la production d'un rapport", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                // Cleanup mirrors the other generators; num needs no release.
                if (dr != null)
                {
                    dr.Close();
                }
                if (writer != null)
                {
                    writer.Close();
                }
                if (command != null)
                {
                    command.Dispose();
                }
                if (connection != null)
                {
                    connection.Close();
                }
            }
        }

        /// <summary>
        /// Lists the PIE codes of the new cohort whose flag column is COHORTE_DA_NOUVELLE, and sets
        /// Compteurs.NbPIENouveaux. There is only one join, on CHRONO_RSA, with no CHRONO_RSA_UM
        /// branch.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool GenererPIENouveaux()
        {
            SQLiteConnection connection = null;
            SQLiteCommand command = null;
            SQLiteDataReader dr = null;
            StreamWriter writer = null;
            string cmdText = null;
            try
            {
                connection = new SQLiteConnection(string.Concat(new object[] { "Data Source=", paramSQLite.BaseSQLite, ";Version=3;" }));
                connection.Open();
                command = connection.CreateCommand();
                // BooleenTablePIEComparaisonExiste controls both PIE reports.
                if (!MoteurGenrsa.BooleenTablePIEComparaisonExiste)
                {
                    return true;
                }
                // Counts RSA rows with COHORTE_DA_NOUVELLE = 1; the detail query filters the
                // same-named column on PIE.
                command.CommandText = "select COUNT(RSA.COHORTE_DA_NOUVELLE) from RSA where (RSA.COHORTE_DA_NOUVELLE = 1)";
                dr = command.ExecuteReader();
                if (dr.Read())
                {
                    Compteurs.NbPIENouveaux = Convert.ToInt32(dr[0]);
                }
                dr.Close();
                if (Compteurs.NbPIENouveaux > 0.0)
                {
                    // Groups by CHRONO_ACTE and CODE together. A code used on several RSA records
                    // therefore produces one row per record, and since only column 0 is written,
                    // the same code can appear on several lines. For example, code X on records 7
                    // (3 lines) and 9 (1 line) gives NB 60 and NB 20, so X is written twice.
                    cmdText = "select PIE.CODE,(COUNT(PIE.CODE)*20) AS NB,PIE.CHRONO_ACTE ";
                    // No DISTINCT wrapper is used here, unlike the other "new" reports, so the
                    // duplicates described above reach the file.
                    cmdText = ((cmdText + "FROM PIE INNER JOIN RSA ON ((PIE.CHRONO_ACTE=RSA.CHRONO_RSA)  AND (PIE.COHORTE_DA_NOUVELLE=1) and (RSA.FINESS = PIE.FINESS)) ") + "GROUP BY PIE.CHRONO_ACTE,PIE.CODE ") + "ORDER BY NB DESC";
                    command.CommandText = cmdText;
                    dr = command.ExecuteReader();
                    // Writes to Rapports.FicRapportPIENouveaux, replacing any earlier content.
                    writer = new StreamWriter(Rapports.FicRapportPIENouveaux, false, Encoding.Default);
                    writer.WriteLine("N° Codes");
                    while (dr.Read())
                    {
                        writer.WriteLine(dr[0].ToString());
                    }
                }
                return true;
            }
            catch (Exception exception)
            {
                // The message describes the failure in terms of activity codes.
                MessageBox.Show(("La création du rapport pour les codes activités répertoriés comme nouveaux dans la base Qualif a entraîné une erreur !" + Environment.NewLine) + Environment.NewLine + exception.Message, "Erreur lors de la production d'un rapport", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                // Same ordered release as in every generator.
                if (dr != null)
                {
                    dr.Close();
                }
                if (writer != null)
                {
                    writer.Close();
                }
                if (command != null)
                {
                    command.Dispose();
                }
                if (connection != null)
                {
                    connection.Close();
                }
            }
        }

        /// <summary>
        /// Lists the PIE codes of the removed cohort (COHORTE_DA_SUPPRIMEE) from PIE7 and sets
        /// Compteurs.NbPIESupprimes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool GenererPIESupprimes()
        {
            SQLiteConnection connection = null;
            SQLiteCommand command = null;
            SQLiteDataReader dr = null;
            StreamWriter writer = null;
            string cmdText = null;
            try
            {
                connection = new SQLiteConnection(string.Concat(new object[] { "Data Source=", paramSQLite.BaseSQLite, ";Version=3;" }));
                connection.Open();
                command = connection.CreateCommand();
                // Shares the PIE flag with GenererPIENouveaux.
                if (!MoteurGenrsa.BooleenTablePIEComparaisonExiste)
                {
                    return true;
                }
                // The count decides whether the detail query runs; a result of 0 leaves the report
                // file untouched.
                command.CommandText = "select COUNT(RSA.COHORTE_DA_SUPPRIMEE) from RSA where (RSA.COHORTE_DA_SUPPRIMEE = 1)";
                dr = command.ExecuteReader();
                if (dr.Read())
                {
                    Compteurs.NbPIESupprimes = Convert.ToInt32(dr[0]);
                }
                dr.Close();
                if (Compteurs.NbPIESupprimes > 0.0)
                {
                    // Grouped by code only, so each code appears once, unlike GenererPIENouveaux;
                    // weight 20 per matching line, ordered by NB descending.
                    cmdText = "select PIE.CODE,(COUNT(PIE.CODE)*20) AS NB ";
                    // The projection names PIE.CODE while FROM uses PIE7; the statement is
                    // executed as written.
                    cmdText = (((cmdText + "FROM PIE7 INNER JOIN RSA ON ((PIE7.CHRONO_ACTE=RSA.CHRONO_RSA)  and (RSA.FINESS = PIE7.FINESS)) ") + "WHERE (RSA.COHORTE_DA_SUPPRIMEE=1) ") + "GROUP BY PIE.CODE ") + "ORDER BY NB DESC";
                    command.CommandText = cmdText;
                    dr = command.ExecuteReader();
                    // Writes to Rapports.FicRapportPIESupprimes with the "N° Codes" header
                    // followed by one code per line.
                    writer = new StreamWriter(Rapports.FicRapportPIESupprimes, false, Encoding.Default);
                    writer.WriteLine("N° Codes");
                    while (dr.Read())
                    {
                        writer.WriteLine(dr[0].ToString());
                    }
                }
                return true;
            }
            catch (Exception exception)
            {
                // An exception here stops the chain before the Diap reports.
                MessageBox.Show(("La création du rapport pour les codes activités répertoriés comme supprimés dans la base Qualif a entraîné une erreur !" + Environment.NewLine) + Environment.NewLine + exception.Message, "Erreur lors de la production d'un rapport", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                // The resources are released here on every path.
                if (dr != null)
                {
                    dr.Close();
                }
                if (writer != null)
                {
                    writer.Close();
                }
                if (command != null)
                {
                    command.Dispose();
                }
                if (connection != null)
                {
                    connection.Close();
                }
            }
        }

        /// <summary>
        /// Lists the DAS codes of the new-diagnosis cohort (COHORTE_DP_NOUVELLE) and sets
        /// Compteurs.NbDiapNouveaux. There is a single join on CHRONO_RSA with weight 20.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool GenererDiapNouveaux()
        {
            SQLiteConnection connection = null;
            SQLiteCommand command = null;
            SQLiteDataReader dr = null;
            StreamWriter writer = null;
            string cmdText = null;
            try
            {
                connection = new SQLiteConnection(string.Concat(new object[] { "Data Source=", paramSQLite.BaseSQLite, ";Version=3;" }));
                connection.Open();
                command = connection.CreateCommand();
                // BooleenTableDiapComparaisonExiste controls both Diap reports.
                if (!MoteurGenrsa.BooleenTableDiapComparaisonExiste)
                {
                    return true;
                }
                // The COUNT argument names COHORTE_DA_NOUVELLE while the WHERE clause filters on
                // COHORTE_DP_NOUVELLE = 1. COUNT(column) counts only non-NULL values of the named
                // column among the filtered rows.
                command.CommandText = "select COUNT(RSA.COHORTE_DA_NOUVELLE) from RSA where (RSA.COHORTE_DP_NOUVELLE = 1)";
                dr = command.ExecuteReader();
                if (dr.Read())
                {
                    Compteurs.NbDiapNouveaux = Convert.ToInt32(dr[0]);
                }
                dr.Close();
                // Only a positive count leads to the DAS query and the file.
                if (Compteurs.NbDiapNouveaux > 0.0)
                {
                    // Reads the DAS table, matching on CHRONO_RSA and FINESS, keeps lines with
                    // DAS.COHORTE_DP_NOUVELLE = 1, and orders codes by weight. For example, 6
                    // lines give NB 120.
                    cmdText = "select DAS.CODE,(COUNT(DAS.CODE)*20) AS NB ";
                    cmdText = (cmdText + "FROM DAS INNER JOIN RSA ON ((DAS.CHRONO_ACTE=RSA.CHRONO_RSA) AND (DAS.COHORTE_DP_NOUVELLE=1) and (RSA.FINESS = DAS.FINESS)) ") + "GROUP BY DAS.CODE ORDER BY NB DESC";
                    command.CommandText = cmdText;
                    dr = command.ExecuteReader();
                    // Writes to Rapports.FicRapportDiapNouveaux; grouping by code means each code
                    // appears once.
                    writer = new StreamWriter(Rapports.FicRapportDiapNouveaux, false, Encoding.Default);
                    writer.WriteLine("N° Codes");
                    while (dr.Read())
                    {
                        writer.WriteLine(dr[0].ToString());
                    }
                }
                return true;
            }
            catch (Exception exception)
            {
                // The message refers to associated diagnosis codes.
                MessageBox.Show(("La création du rapport pour les codes diagnostics associés répertoriés comme nouveaux dans la base Qualif a entraîné une erreur !" + Environment.NewLine) + Environment.NewLine + exception.Message, "Erreur lors de la production d'un rapport", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                // Same ordered release.
                if (dr != null)
                {
                    dr.Close();
                }
                if (writer != null)
                {
                    writer.Close();
                }
                if (command != null)
                {
                    command.Dispose();
                }
                if (connection != null)
                {
                    connection.Close();
                }
            }
        }

        /// <summary>
        /// Lists the DAS codes of the removed-diagnosis cohort from DAS7 and sets
        /// Compteurs.NbDiapSupprimes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool GenererDiapSupprimes()
        {
            SQLiteConnection connection = null;
            SQLiteCommand command = null;
            SQLiteDataReader dr = null;
            StreamWriter writer = null;
            string cmdText = null;
            try
            {
                connection = new SQLiteConnection(string.Concat(new object[] { "Data Source=", paramSQLite.BaseSQLite, ";Version=3;" }));
                connection.Open();
                command = connection.CreateCommand();
                // The same Diap flag as the "new" variant.
                if (!MoteurGenrsa.BooleenTableDiapComparaisonExiste)
                {
                    return true;
                }
                // Here the COUNT column and the WHERE column are both COHORTE_DP_SUPPRIMEE.
                command.CommandText = "select COUNT(RSA.COHORTE_DP_SUPPRIMEE) from RSA where (RSA.COHORTE_DP_SUPPRIMEE = 1)";
                dr = command.ExecuteReader();
                if (dr.Read())
                {
                    Compteurs.NbDiapSupprimes = Convert.ToInt32(dr[0]);
                }
                dr.Close();
                if (Compteurs.NbDiapSupprimes > 0.0)
                {
                    // Single join from DAS7 to RSA on CHRONO_RSA and FINESS, filtered by
                    // RSA.COHORTE_DP_SUPPRIMEE, with weight 20.
                    cmdText = "select DAS.CODE,(COUNT(DAS.CODE)*20) AS NB ";
                    // The projection and grouping use DAS.CODE while FROM names DAS7; the text is
                    // sent unchanged.
                    cmdText = (((cmdText + "FROM DAS7 INNER JOIN RSA ON ((DAS7.CHRONO_ACTE=RSA.CHRONO_RSA)  and (RSA.FINESS = DAS7.FINESS)) ") + "WHERE (RSA.COHORTE_DP_SUPPRIMEE=1) ") + "GROUP BY DAS.CODE ") + "ORDER BY NB DESC";
                    command.CommandText = cmdText;
                    dr = command.ExecuteReader();
                    // Writes to Rapports.FicRapportDiapSupprimes only after the count check and
                    // the query have succeeded.
                    writer = new StreamWriter(Rapports.FicRapportDiapSupprimes, false, Encoding.Default);
                    writer.WriteLine("N° Codes");
                    while (dr.Read())
                    {
                        writer.WriteLine(dr[0].ToString());
                    }
                }
                return true;
            }
            catch (Exception exception)
            {
                // An exception here stops the chain before the MedAtu reports.
                MessageBox.Show(("La création du rapport pour les codes diagnostics associés répertoriés comme supprimés dans la base Qualif a entraîné une erreur !" + Environment.NewLine) + Environment.NewLine + exception.Message, "Erreur lors de la production d'un rapport", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                // The same cleanup order as all other generators.
                if (dr != null)
                {
                    dr.Close();
                }
                if (writer != null)
                {
                    writer.Close();
                }
                if (command != null)
                {
                    command.Dispose();
                }
                if (connection != null)
                {
                    connection.Close();
                }
            }
        }

        /// <summary>
        /// Lists the MED_ATU codes of the new cohort (COHORTE_ATU_NOUVELLE) and sets
        /// Compteurs.NbMedAtuNouveaux, using the double weighted join with DISTINCT.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool GenererMedAtuNouveaux()
        {
            SQLiteConnection connection = null;
            SQLiteCommand command = null;
            SQLiteDataReader dr = null;
            StreamWriter writer = null;
            try
            {
                connection = new SQLiteConnection(string.Concat(new object[] { "Data Source=", paramSQLite.BaseSQLite, ";Version=3;" }));
                connection.Open();
                command = connection.CreateCommand();
                // BooleenTableMedAtuComparaisonExiste controls both MedAtu reports.
                if (!MoteurGenrsa.BooleenTableMedAtuComparaisonExiste)
                {
                    return true;
                }
                // Counts RSA rows whose COHORTE_ATU_NOUVELLE equals 1.
                command.CommandText = "select COUNT(RSA.COHORTE_ATU_NOUVELLE) from RSA where (RSA.COHORTE_ATU_NOUVELLE = 1)";
                dr = command.ExecuteReader();
                if (dr.Read())
                {
                    Compteurs.NbMedAtuNouveaux = Convert.ToInt32(dr[0]);
                }
                dr.Close();
                if (Compteurs.NbMedAtuNouveaux > 0.0)
                {
                    // The branches weigh 20 for CHRONO_RSA matches and 24 for CHRONO_RSA_UM
                    // matches, and DISTINCT keeps one line per code. A code matched only through
                    // CHRONO_RSA_UM still appears, with a single inner row.
                    string cmdText = "select DISTINCT CODE FROM (SELECT MED_ATU.CODE,(COUNT(CODE)*20) AS NB ";
                    cmdText = (cmdText + "FROM MED_ATU INNER JOIN RSA ON ((MED_ATU.CHRONO_ACTE=RSA.CHRONO_RSA) AND (MED_ATU.COHORTE_ATU_NOUVELLE=1) and (RSA.FINESS = MED_ATU.FINESS)) ") + "GROUP BY MED_ATU.CODE UNION ALL ";
                    cmdText = ((cmdText + "SELECT MED_ATU.CODE,(COUNT(CODE)*24) AS NB ") + "FROM MED_ATU INNER JOIN RSA ON ((MED_ATU.CHRONO_ACTE=RSA.CHRONO_RSA_UM) AND (MED_ATU.COHORTE_ATU_NOUVELLE=1) and (RSA.FINESS = MED_ATU.FINESS)) ") + "GROUP BY MED_ATU.CODE) ORDER BY NB DESC";
                    command.CommandText = cmdText;
                    dr = command.ExecuteReader();
                    // Writes to Rapports.FicRapportMedAtuNouveaux, replacing any earlier content.
                    writer = new StreamWriter(Rapports.FicRapportMedAtuNouveaux, false, Encoding.Default);
                    writer.WriteLine("N° Codes");
                    while (dr.Read())
                    {
                        writer.WriteLine(dr[0].ToString());
                    }
                }
                return true;
            }
            catch (Exception exception)
            {
                // The message mentions UCD-type medicine codes.
                MessageBox.Show(("La création du rapport pour les codes médicaments type code UCD répertoriés comme nouveaux dans la base Qualif a entraîné une erreur !" + Environment.NewLine) + Environment.NewLine + exception.Message, "Erreur lors de la production d'un rapport", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                // Releases the resources in the fixed order.
                if (dr != null)
                {
                    dr.Close();
                }
                if (writer != null)
                {
                    writer.Close();
                }
                if (command != null)
                {
                    command.Dispose();
                }
                if (connection != null)
                {
                    connection.Close();
                }
            }
        }

        /// <summary>
        /// Lists the MED_ATU codes of the removed cohort from MED_ATU7 and sets
        /// Compteurs.NbMedAtuSupprimes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool GenererMedAtuSupprimes()
        {
            SQLiteConnection connection = null;
            SQLiteCommand command = null;
            SQLiteDataReader dr = null;
            StreamWriter writer = null;
            string cmdText = null;
            try
            {
                connection = new SQLiteConnection(string.Concat(new object[] { "Data Source=", paramSQLite.BaseSQLite, ";Version=3;" }));
                connection.Open();
                command = connection.CreateCommand();
                // Shares the MedAtu flag with the "new" variant.
                if (!MoteurGenrsa.BooleenTableMedAtuComparaisonExiste)
                {
                    return true;
                }
                // The removed-cohort column for this family is COHORTE_MED_ATU_SUPPRIMEE, whereas
                // the new-cohort column is COHORTE_ATU_NOUVELLE.
                command.CommandText = "select COUNT(RSA.COHORTE_MED_ATU_SUPPRIMEE) from RSA where (RSA.COHORTE_MED_ATU_SUPPRIMEE = 1)";
                dr = command.ExecuteReader();
                if (dr.Read())
                {
                    Compteurs.NbMedAtuSupprimes = Convert.ToInt32(dr[0]);
                }
                dr.Close();
                if (Compteurs.NbMedAtuSupprimes > 0.0)
                {
                    // Single join on CHRONO_RSA and FINESS, filtered by
                    // RSA.COHORTE_MED_ATU_SUPPRIMEE, weight 20, ordered by NB descending.
                    cmdText = "select MED_ATU.CODE,(COUNT(CODE)*20) AS NB ";
                    // The projection names MED_ATU.CODE while FROM names MED_ATU7; the statement
                    // is run as written.
                    cmdText = (((cmdText + "FROM MED_ATU7 INNER JOIN RSA ON ((MED_ATU7.CHRONO_ACTE=RSA.CHRONO_RSA) and (RSA.FINESS = MED_ATU7.FINESS)) ") + "WHERE (RSA.COHORTE_MED_ATU_SUPPRIMEE=1) ") + "GROUP BY MED_ATU.CODE ") + "ORDER BY NB DESC";
                    command.CommandText = cmdText;
                    dr = command.ExecuteReader();
                    // Writes to Rapports.FicRapportMedAtuSupprimes.
                    writer = new StreamWriter(Rapports.FicRapportMedAtuSupprimes, false, Encoding.Default);
                    writer.WriteLine("N° Codes");
                    while (dr.Read())
                    {
                        writer.WriteLine(dr[0].ToString());
                    }
                }
                return true;
            }
            catch (Exception exception)
            {
                // An exception here stops the chain before the thrombolysis reports.
                MessageBox.Show(("La création du rapport pour les codes médicaments type code UCD répertoriés comme supprimés dans la base Qualif a entraîné une erreur !" + Environment.NewLine) + Environment.NewLine + exception.Message, "Erreur lors de la production d'un rapport", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                // Same ordered release.
                if (dr != null)
                {
                    dr.Close();
                }
                if (writer != null)
                {
                    writer.Close();
                }
                if (command != null)
                {
                    command.Dispose();
                }
                if (connection != null)
                {
                    connection.Close();
                }
            }
        }

        /// <summary>
        /// Lists the MED_THROMBO codes of the new cohort (COHORTE_THROMBO_NOUVELLE) and sets
        /// Compteurs.NbMedThromboNouveaux. Unlike the other medicine "new" reports, it has only the
        /// CHRONO_RSA join, with weight 20.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool GenererMedThromboNouveaux()
        {
            SQLiteConnection connection = null;
            SQLiteCommand command = null;
            SQLiteDataReader dr = null;
            StreamWriter writer = null;
            try
            {
                connection = new SQLiteConnection(string.Concat(new object[] { "Data Source=", paramSQLite.BaseSQLite, ";Version=3;" }));
                connection.Open();
                command = connection.CreateCommand();
                // BooleenTableMedThromboComparaisonExiste controls both thrombolysis reports.
                if (!MoteurGenrsa.BooleenTableMedThromboComparaisonExiste)
                {
                    return true;
                }
                // Counts RSA rows with COHORTE_THROMBO_NOUVELLE = 1.
                command.CommandText = "select COUNT(RSA.COHORTE_THROMBO_NOUVELLE) from RSA where (RSA.COHORTE_THROMBO_NOUVELLE = 1)";
                dr = command.ExecuteReader();
                if (dr.Read())
                {
                    Compteurs.NbMedThromboNouveaux = Convert.ToInt32(dr[0]);
                }
                dr.Close();
                if (Compteurs.NbMedThromboNouveaux > 0.0)
                {
                    // There is no outer DISTINCT, but grouping by code alone already gives one row
                    // per code. For example, 2 lines give NB 40.
                    string cmdText = "SELECT MED_THROMBO.CODE,(COUNT(CODE)*20) AS NB ";
                    cmdText = (cmdText + "FROM MED_THROMBO INNER JOIN RSA ON ((MED_THROMBO.CHRONO_ACTE=RSA.CHRONO_RSA) AND (MED_THROMBO.COHORTE_THROMBO_NOUVELLE=1) and (RSA.FINESS = MED_THROMBO.FINESS)) ") + "GROUP BY MED_THROMBO.CODE ORDER BY NB DESC";
                    command.CommandText = cmdText;
                    dr = command.ExecuteReader();
                    // Writes to Rapports.FicRapportMedThromboNouveaux.
                    writer = new StreamWriter(Rapports.FicRapportMedThromboNouveaux, false, Encoding.Default);
                    writer.WriteLine("N° Codes");
                    while (dr.Read())
                    {
                        writer.WriteLine(dr[0].ToString());
                    }
                }
                return true;
            }
            catch (Exception exception)
            {
                // The message refers to thrombolysis codes.
                MessageBox.Show(("La création du rapport pour les codes thrombolyse répertoriés comme nouveaux dans la base Qualif a entraîné une erreur !" + Environment.NewLine) + Environment.NewLine + exception.Message, "Erreur lors de la production d'un rapport", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                // Releases the resources in the usual order.
                if (dr != null)
                {
                    dr.Close();
                }
                if (writer != null)
                {
                    writer.Close();
                }
                if (command != null)
                {
                    command.Dispose();
                }
                if (connection != null)
                {
                    connection.Close();
                }
            }
        }

        /// <summary>
        /// Lists the MED_THROMBO codes of the removed cohort from MED_THROMBO7 and sets
        /// Compteurs.NbMedThromboSupprimes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool GenererMedThromboSupprimes()
        {
            SQLiteConnection connection = null;
            SQLiteCommand command = null;
            SQLiteDataReader dr = null;
            StreamWriter writer = null;
            string cmdText = null;
            try
            {
                connection = new SQLiteConnection(string.Concat(new object[] { "Data Source=", paramSQLite.BaseSQLite, ";Version=3;" }));
                connection.Open();
                command = connection.CreateCommand();
                // The same thrombolysis flag as the "new" variant.
                if (!MoteurGenrsa.BooleenTableMedThromboComparaisonExiste)
                {
                    return true;
                }
                // Counts RSA rows with COHORTE_THROMBO_SUPPRIMEE = 1.
                command.CommandText = "select COUNT(RSA.COHORTE_THROMBO_SUPPRIMEE) from RSA where (RSA.COHORTE_THROMBO_SUPPRIMEE = 1)";
                dr = command.ExecuteReader();
                if (dr.Read())
                {
                    Compteurs.NbMedThromboSupprimes = Convert.ToInt32(dr[0]);
                }
                dr.Close();
                if (Compteurs.NbMedThromboSupprimes > 0.0)
                {
                    // Single join on CHRONO_RSA and FINESS, filtered on the RSA removed flag, with
                    // weight 20.
                    cmdText = "select MED_THROMBO.CODE,(COUNT(CODE)*20) AS NB ";
                    // The projection names MED_THROMBO.CODE while FROM uses MED_THROMBO7; the text
                    // is executed as written.
                    cmdText = (((cmdText + "FROM MED_THROMBO7 INNER JOIN RSA ON ((MED_THROMBO7.CHRONO_ACTE=RSA.CHRONO_RSA) and (RSA.FINESS = MED_THROMBO7.FINESS)) ") + "WHERE (RSA.COHORTE_THROMBO_SUPPRIMEE=1) ") + "GROUP BY MED_THROMBO.CODE ") + "ORDER BY NB DESC";
                    command.CommandText = cmdText;
                    dr = command.ExecuteReader();
                    // Writes to Rapports.FicRapportMedThromboSupprimes.
                    writer = new StreamWriter(Rapports.FicRapportMedThromboSupprimes, false, Encoding.Default);
                    writer.WriteLine("N° Codes");
                    while (dr.Read())
                    {
                        writer.WriteLine(dr[0].ToString());
                    }
                }
                return true;
            }
            catch (Exception exception)
            {
                // An exception here stops the chain before the Orp reports.
                MessageBox.Show(("La création du rapport pour les codes thrombolyse répertoriés comme supprimés dans la base Qualif a entraîné une erreur !" + Environment.NewLine) + Environment.NewLine + exception.Message, "Erreur lors de la production d'un rapport", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                // Same ordered release.
                if (dr != null)
                {
                    dr.Close();
                }
                if (writer != null)
                {
                    writer.Close();
                }
                if (command != null)
                {
                    command.Dispose();
                }
                if (connection != null)
                {
                    connection.Close();
                }
            }
        }

        /// <summary>
        /// Lists the ORP codes of the new cohort (COHORTE_ORP_NOUVELLE) and sets
        /// Compteurs.NbOrpNouveaux, using the double weighted join with DISTINCT.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool GenererOrpNouveaux()
        {
            SQLiteConnection connection = null;
            SQLiteCommand command = null;
            SQLiteDataReader dr = null;
            StreamWriter writer = null;
            try
            {
                connection = new SQLiteConnection(string.Concat(new object[] { "Data Source=", paramSQLite.BaseSQLite, ";Version=3;" }));
                connection.Open();
                command = connection.CreateCommand();
                // BooleenTableOrpComparaisonExiste controls both Orp reports.
                if (!MoteurGenrsa.BooleenTableOrpComparaisonExiste)
                {
                    return true;
                }
                // Counts RSA rows with COHORTE_ORP_NOUVELLE = 1.
                command.CommandText = "select COUNT(RSA.COHORTE_ORP_NOUVELLE) from RSA where (RSA.COHORTE_ORP_NOUVELLE = 1)";
                dr = command.ExecuteReader();
                if (dr.Read())
                {
                    Compteurs.NbOrpNouveaux = Convert.ToInt32(dr[0]);
                }
                dr.Close();
                if (Compteurs.NbOrpNouveaux > 0.0)
                {
                    // CHRONO_RSA matches weigh 20 and CHRONO_RSA_UM matches weigh 24. For example,
                    // 1 and 3 matches give NB 20 and NB 72, which DISTINCT merges into one ORP
                    // code line.
                    string cmdText = "select DISTINCT ORP.CODE FROM (SELECT ORP.CODE,(COUNT(ORP.CODE)*20) AS NB ";
                    cmdText = (cmdText + "FROM ORP INNER JOIN RSA ON ((ORP.CHRONO_ACTE=RSA.CHRONO_RSA) AND (ORP.COHORTE_ORP_NOUVELLE=1) and (RSA.FINESS = ORP.FINESS)) ") + "GROUP BY ORP.CODE UNION ALL ";
                    cmdText = ((cmdText + "SELECT ORP.CODE,(COUNT(ORP.CODE)*24) AS NB ") + "FROM ORP INNER JOIN RSA ON ((ORP.CHRONO_ACTE=RSA.CHRONO_RSA_UM) AND (ORP.COHORTE_ORP_NOUVELLE=1) and (RSA.FINESS = ORP.FINESS)) ") + "GROUP BY ORP.CODE) ORDER BY NB DESC";
                    command.CommandText = cmdText;
                    dr = command.ExecuteReader();
                    // Writes to Rapports.FicRapportOrpNouveaux.
                    writer = new StreamWriter(Rapports.FicRapportOrpNouveaux, false, Encoding.Default);
                    writer.WriteLine("N° Codes");
                    while (dr.Read())
                    {
                        writer.WriteLine(dr[0].ToString());
                    }
                }
                return true;
            }
            catch (Exception exception)
            {
                // The message text is the same as in GenererPONouveaux, so the box alone does not
                // say which of the two failed.
                MessageBox.Show(("La création du rapport pour les codes actes répertoriés comme nouveaux dans la base Qualif a entraîné une erreur !" + Environment.NewLine) + Environment.NewLine + exception.Message, "Erreur lors de la production d'un rapport", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                // Releases the resources in the fixed order.
                if (dr != null)
                {
                    dr.Close();
                }
                if (writer != null)
                {
                    writer.Close();
                }
                if (command != null)
                {
                    command.Dispose();
                }
                if (connection != null)
                {
                    connection.Close();
                }
            }
        }

        /// <summary>
        /// Lists the ORP codes of the removed cohort from ORP7 and sets Compteurs.NbOrpSupprimes.
        /// It is the last step of GenererRapportsFichComp, so its result becomes the overall result
        /// when all earlier steps succeeded.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool GenererOrpSupprimes()
        {
            SQLiteConnection connection = null;
            SQLiteCommand command = null;
            SQLiteDataReader dr = null;
            StreamWriter writer = null;
            string cmdText = null;
            try
            {
                connection = new SQLiteConnection(string.Concat(new object[] { "Data Source=", paramSQLite.BaseSQLite, ";Version=3;" }));
                connection.Open();
                command = connection.CreateCommand();
                // The same Orp flag as the "new" variant.
                if (!MoteurGenrsa.BooleenTableOrpComparaisonExiste)
                {
                    return true;
                }
                // Counts RSA rows with COHORTE_ORP_SUPPRIMEE = 1.
                command.CommandText = "select COUNT(RSA.COHORTE_ORP_SUPPRIMEE) from RSA where (RSA.COHORTE_ORP_SUPPRIMEE = 1)";
                dr = command.ExecuteReader();
                if (dr.Read())
                {
                    Compteurs.NbOrpSupprimes = Convert.ToInt32(dr[0]);
                }
                dr.Close();
                if (Compteurs.NbOrpSupprimes > 0.0)
                {
                    // Single join on CHRONO_RSA and FINESS, filtered on RSA.COHORTE_ORP_SUPPRIMEE,
                    // with weight 20, ordered by NB descending.
                    cmdText = "select ORP.CODE,(COUNT(ORP.CODE)*20) AS NB ";
                    // The projection names ORP.CODE while FROM names ORP7; SQLite receives this
                    // text unchanged.
                    cmdText = (((cmdText + "FROM ORP7 INNER JOIN RSA ON ((ORP7.CHRONO_ACTE=RSA.CHRONO_RSA)  and (RSA.FINESS = ORP7.FINESS)) ") + "WHERE (RSA.COHORTE_ORP_SUPPRIMEE=1) ") + "GROUP BY ORP.CODE ") + "ORDER BY NB DESC";
                    command.CommandText = cmdText;
                    dr = command.ExecuteReader();
                    // Writes to Rapports.FicRapportOrpSupprimes.
                    writer = new StreamWriter(Rapports.FicRapportOrpSupprimes, false, Encoding.Default);
                    writer.WriteLine("N° Codes");
                    while (dr.Read())
                    {
                        writer.WriteLine(dr[0].ToString());
                    }
                }
                return true;
            }
            catch (Exception exception)
            {
                // The message text is the same as in GenererPOSupprimes.
                MessageBox.Show(("La création du rapport pour les codes actes répertoriés comme supprimés dans la base Qualif a entraîné une erreur !" + Environment.NewLine) + Environment.NewLine + exception.Message, "Erreur lors de la production d'un rapport", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                // Final cleanup, in the same order as in every other generator.
                if (dr != null)
                {
                    dr.Close();
                }
                if (writer != null)
                {
                    writer.Close();
                }
                if (command != null)
                {
                    command.Dispose();
                }
                if (connection != null)
                {
                    connection.Close();
                }
            }
        }
    }
}
