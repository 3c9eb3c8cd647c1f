/*
 * Runs twenty checks against one SQLite database. Each check counts the rows of a comparison table
 * with statut 0 or statut 2 that also join to a label table. When that count is above zero, the
 * check rewrites a report file named in Rapports with the matching codes, one per line.
 * MajDonneesComparaisons is the public entry point: it calls the checks in pairs per category,
 * statut 0 then statut 2, and stops at the first check that returns false. Each check opens and
 * closes its own connection from paramSQLite.BaseSQLite, so checks share only the static Compteurs
 * fields and the report paths, not database state. A check whose MoteurGenrsa flag is false
 * queries nothing and returns true; an exception becomes a warning message box and false.
 */
using System;
using System.Text;
using System.Data.SQLite;
using Quatevia.Pmsi.Lamda.Donnees;
using Quatevia.Pmsi.Lamda.Metier.Genrsa;
using System.IO;
using System.Windows.Forms;

namespace ComparisonReports
{
    /// <summary>
    /// Holds only static members and no fields of its own. It is used without an instance, and its
    /// results go to Compteurs fields, report files under Rapports and message boxes.
    /// </summary>
    class ComparisonReportGenerator
    {
        /// <summary>
        /// Returns true only when all twenty checks return true. Each if returns at the first
        /// false. For example, if MajDonneesDMINouveaux, the third call, fails, the two medication
        /// counters are already updated, and every counter from the DMI-removed check onward keeps
        /// its previous value with no report written. The failing check has already shown its own
        /// message box, so the caller receives only the boolean and no detail.
        /// </summary>
        public static bool MajDonneesComparaisons()
        {
            // Each category runs as a pair over the same comparison table and existence flag:
            // first the statut 0 rows, then the statut 2 rows.
            if (!MajDonneesMedicamentNouveaux())
            {
                return false;
            }
            // Runs only if the statut 0 medication check succeeded or was skipped because its
            // table flag is false.
            if (!MajDonneesMedicamentSupprimes())
            {
                return false;
            }
            if (!MajDonneesDMINouveaux())
            {
                return false;
            }
            if (!MajDonneesDMISupprimes())
            {
                return false;
            }
            // The procedure pair reads TablePOComparaison. Unlike the other pairs, its statut 2
            // check keeps its count in a local variable and not in a Compteurs field.
            if (!MajDonneesProcedureOrmNouveaux())
            {
                return false;
            }
            if (!MajDonneesProcedureOrmSupprimes())
            {
                return false;
            }
            if (!MajDonneesProcedurePieNouveaux())
            {
                return false;
            }
            if (!MajDonneesProcedurePieSupprimes())
            {
                return false;
            }
            // From here the checks cover diaphyses, ATU and thrombolytic medications, PIP
            // prostheses, OPR codes and surveys, in that fixed order.
            if (!MajDonneesDiaphyseNouveaux())
            {
                return false;
            }
            if (!MajDonneesDiaphyseSupprimes())
            {
                return false;
            }
            if (!MajDonneesMedicamentAtuNouveaux())
            {
                return false;
            }
            if (!MajDonneesMedicamentAtuSupprimes())
            {
                return false;
            }
            if (!MajDonneesMedicamentThromboNouveaux())
            {
                return false;
            }
            if (!MajDonneesMedicamentThromboSupprimes())
            {
                return false;
            }
            if (!MajDonneesProthesePIPNouveaux())
            {
                return false;
            }
            if (!MajDonneesProthesePIPSupprimes())
            {
                return false;
            }
            if (!MajDonneesOrpNouveaux())
            {
                return false;
            }
            if (!MajDonneesOrpSupprimes())
            {
                return false;
            }
            if (!MajDonneesEnqNouveaux())
            {
                return false;
            }
            if (!MajDonneesEnqSupprimes())
            {
                return false;
            }
            // Reached only when no check returned false. A check skipped by a false table flag
            // still counts as success here.
            return true;
        }

        /// <summary>
        /// Counts TableMedComparaison rows with statut 0 whose code matches medicamentlibelle.acte
        /// and stores the count in Compteurs.NbMedNouveaux. When the count is positive, it rewrites
        /// Rapports.FicRapportMedNouveaux with those codes. Returns true on success or when the
        /// table flag is off, and false after showing an error.
        /// </summary>
        private static bool MajDonneesMedicamentNouveaux()
        {
            // Declared before try so that finally can release whichever of these objects were
            // created before an exception; any left null was never reached.
            SQLiteConnection DbDonnees = null;
            SQLiteCommand Cmd = null;
            SQLiteDataReader Sdr = null;
            StreamWriter fichierLog = null;

            try
            {
                string strConnexion;
                // Built from the database path in paramSQLite.BaseSQLite. Journal Mode=Off means
                // SQLite keeps no rollback journal for this connection, and Cache Size=8192 sets
                // its page cache. The queries below only read.
                strConnexion = "Data Source=";
                strConnexion += paramSQLite.BaseSQLite;
                strConnexion += ";Persist Security Info=False;Cache Size=8192;Journal Mode=Off";

                // Each check opens a new connection. If the file cannot be opened, Open throws,
                // and the catch turns that into a message box and false.
                DbDonnees = new SQLiteConnection(strConnexion);
                DbDonnees.Open();
                Cmd = DbDonnees.CreateCommand();

                // When the comparison table is flagged as absent, nothing is queried,
                // NbMedNouveaux keeps its previous value, no report is touched, and the method
                // still returns true.
                if (MoteurGenrsa.BooleenTableMedComparaisonExiste)
                {

                    // The INNER JOIN drops comparison rows that have no medicamentlibelle.acte
                    // match. With 5 rows at statut 0 of which 4 have a label, the count is 4 and
                    // the report lists 4 codes. A code that matches two label rows is counted
                    // twice.
                    Cmd.CommandText = "SELECT count (*) FROM [TableMedComparaison] ";
                    Cmd.CommandText += "INNER JOIN  medicamentlibelle ON [TableMedComparaison].code = medicamentlibelle.acte ";
                    Cmd.CommandText += "WHERE [TableMedComparaison].statut =0";
                    Sdr = Cmd.ExecuteReader();
                    // COUNT(*) returns a single row even for an empty table. Convert.ToInt32
                    // narrows the 64-bit value SQLite returns and throws OverflowException above
                    // Int32.MaxValue, which the catch below handles.
                    if (Sdr.Read())
                    {
                        Compteurs.NbMedNouveaux = Convert.ToInt32(Sdr[0]);
                    }
                    // The count reader is closed before the same command gets new text and is
                    // executed again for the listing.
                    Sdr.Close();

                    // With a count of zero no file is opened, so a report left at
                    // FicRapportMedNouveaux by an earlier run stays as it was.
                    if (Compteurs.NbMedNouveaux > 0)
                    {
                        string str;
                        // Uses the same FROM, JOIN and WHERE as the count, so the lines written
                        // match the stored count. denom is selected, but only column 0, the code,
                        // is written.
                        str = "SELECT TableMedComparaison.code, medicamentlibelle.denom ";
                        str += "FROM [TableMedComparaison] ";
                        str += "INNER JOIN  medicamentlibelle ON [TableMedComparaison].code = medicamentlibelle.acte ";
                        str += "WHERE [TableMedComparaison].statut =0";
                        Cmd.CommandText = str;
                        Sdr = Cmd.ExecuteReader();
                        // append is false, so an existing report is truncated and a missing one is
                        // created. The bytes written for accented characters depend on
                        // Encoding.Default on the running system.
                        fichierLog = new StreamWriter(Rapports.FicRapportMedNouveaux, false, System.Text.Encoding.Default);
                        // The embedded \n plus the line terminator of WriteLine leaves one blank
                        // line between the header and the first code.
                        fichierLog.WriteLine("Liste des nouveaux médicaments importés depuis le fichier exporté par l'ANAP :\n");
                        while (Sdr.Read())
                        {
                            // Writes one line per joined row. No ORDER BY is given, so the order
                            // is whatever SQLite returns.
                            fichierLog.WriteLine(Sdr[0].ToString());
                        }
                    }
                    // Returning inside try still runs finally, which closes the listing reader,
                    // flushes and closes the report, and releases the command and connection.
                    return true;
                }
                else
                {
                    // Skipped checks report success, so a missing comparison table never stops the
                    // sequence in MajDonneesComparaisons.
                    return true;
                }

            }
            catch (Exception e)
            {

                // The message gives the table, the kind of check and, after a blank line, the
                // exception text. The caller only sees false and runs no later check.
                string str;
                str = "Erreur lors de la mise à jour de la table TableMedComparaison ";
                str += "(constatation de l'arrivée de nouveaux médicaments) : ";
                str = str + System.Environment.NewLine + System.Environment.NewLine + e.Message;
                MessageBox.Show(str, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                // Closes the reader first, before the command and connection it depends on. If the
                // count was zero this reader is the already-closed count reader.
                if (Sdr != null)
                {
                    Sdr.Close();
                }
                // Closing the writer flushes its buffer, so the report is complete on disk only
                // once this line has run. That also holds when the loop above threw partway.
                if (fichierLog != null)
                {
                    fichierLog.Close();
                }
                if (Cmd != null)
                {
                    Cmd.Dispose();
                }
                if (DbDonnees != null)
                {
                    DbDonnees.Close(); //bidouille pour forcer la suppression in fine du fichier SQLite
                }
            }
        }

        /// <summary>
        /// Statut 2 counterpart of MajDonneesMedicamentNouveaux over the same tables and join. The
        /// count goes to Compteurs.NbMedSupprimes and the codes to Rapports.FicRapportMedSupprimes.
        /// </summary>
        private static bool MajDonneesMedicamentSupprimes()
        {
            SQLiteConnection DbDonnees = null;
            SQLiteCommand Cmd = null;
            SQLiteDataReader Sdr = null;
            StreamWriter fichierLog = null;

            // Declared before try because both the listing query and the catch message reuse it.
            string str = null;
            try
            {
                string strConnexion;
                strConnexion = "Data Source=";
                strConnexion += paramSQLite.BaseSQLite;
                strConnexion += ";Persist Security Info=False;Cache Size=8192;Journal Mode=Off";

                DbDonnees = new SQLiteConnection(strConnexion);
                DbDonnees.Open();
                Cmd = DbDonnees.CreateCommand();

                // Uses the same flag as the statut 0 medication check, so for a given flag value
                // both checks run or both are skipped.
                if (MoteurGenrsa.BooleenTableMedComparaisonExiste)
                {

                    // Differs from the statut 0 query only by the statut value. The trailing
                    // semicolon ends the single statement.
                    Cmd.CommandText = "SELECT count (*) FROM [TableMedComparaison] ";
                    Cmd.CommandText += "INNER JOIN  medicamentlibelle ON [TableMedComparaison].code = medicamentlibelle.acte ";
                    Cmd.CommandText += "WHERE [TableMedComparaison].statut =2 ; ";

                    Sdr = Cmd.ExecuteReader();
                    if (Sdr.Read())
                    {
                        // Overwritten on each run where the flag is set, including with 0, so
                        // after a clean run it always reflects this database.
                        Compteurs.NbMedSupprimes = Convert.ToInt32(Sdr[0]);
                    }
                    Sdr.Close();

                    // A zero count leaves FicRapportMedSupprimes untouched.
                    if (Compteurs.NbMedSupprimes > 0)
                    {
                        str = "SELECT TableMedComparaison.code, medicamentlibelle.denom ";
                        str += "FROM [TableMedComparaison] ";
                        str += "INNER JOIN  medicamentlibelle ON [TableMedComparaison].code = medicamentlibelle.acte ";
                        str += "WHERE [TableMedComparaison].statut =2 ; ";
                        Cmd.CommandText = str;
                        Sdr = Cmd.ExecuteReader();
                        // Truncates any previous removed-medication report before writing the new
                        // list.
                        fichierLog = new StreamWriter(Rapports.FicRapportMedSupprimes, false, System.Text.Encoding.Default);
                        fichierLog.WriteLine("Liste des médicaments supprimés :\n");
                        while (Sdr.Read())
                        {
                            // Writes only the code; the denom column read alongside it is not
                            // used.
                            fichierLog.WriteLine(Sdr[0].ToString());
                        }
                    }
                    return true;
                }
                else
                {
                    return true;
                }

            }
            catch (Exception e)
            {

                // Reuses str, which may still hold the listing SQL; that text is replaced here
                // before it is shown.
                str = "Erreur lors de la mise à jour de la table TableMedComparaison "; 
                str += "(constatation de la suppression de médicaments du base DMI) : ";
                str = str + System.Environment.NewLine + System.Environment.NewLine + e.Message;
                MessageBox.Show(str, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                // Same release order as every check: reader, writer, command, connection.
                if (Sdr != null)
                {
                    Sdr.Close();
                }
                if (fichierLog != null)
                {
                    fichierLog.Close();
                }
                if (Cmd != null)
                {
                    Cmd.Dispose();
                }
                if (DbDonnees != null)
                {
                    DbDonnees.Close(); //bidouille pour forcer la suppression in fine du fichier SQLite
                }
            }
        }

        /// <summary>
        /// Same pattern over TableDMIComparaison joined to dispacttable on acte. The count goes to
        /// Compteurs.NbDMINouveaux and the code list to Rapports.FicRapportDMINouveaux.
        /// </summary>
        private static bool MajDonneesDMINouveaux()
        {
            SQLiteConnection DbDonnees = null;
            SQLiteCommand Cmd = null;
            SQLiteDataReader Sdr = null;
            StreamWriter fichierLog = null;

            try
            {
                string strConnexion;
                strConnexion = "Data Source=";
                strConnexion += paramSQLite.BaseSQLite;
                strConnexion += ";Persist Security Info=False;Cache Size=8192;Journal Mode=Off";

                DbDonnees = new SQLiteConnection(strConnexion);
                DbDonnees.Open();
                Cmd = DbDonnees.CreateCommand();

                // Gated by BooleenTableDMIComparaisonExiste. When it is false, NbDMINouveaux is
                // left as it was and true is returned.
                if (MoteurGenrsa.BooleenTableDMIComparaisonExiste)
                {

                    // Only comparison codes found in dispacttable.acte are counted; codes without
                    // a match are ignored.
                    Cmd.CommandText = "SELECT count (*) FROM [TableDMIComparaison] ";
                    Cmd.CommandText += "INNER JOIN  dispacttable ON [TableDMIComparaison].code = dispacttable.acte ";
                    Cmd.CommandText += "WHERE [TableDMIComparaison].statut =0 ;";
                    Sdr = Cmd.ExecuteReader();
                    if (Sdr.Read())
                    {
                        // Convert.ToInt32 throws on a count above Int32.MaxValue; that exception
                        // ends this check with false.
                        Compteurs.NbDMINouveaux = Convert.ToInt32(Sdr[0]);
                    }
                    Sdr.Close();

                    // A report is produced only when at least one joined row exists.
                    if (Compteurs.NbDMINouveaux > 0)
                    {
                        string str;
                        // Selects the code and dispacttable.acte, which the join makes equal.
                        // Either way only column 0 is written.
                        str = "SELECT TableDMIComparaison.code, dispacttable.acte ";
                        str += "FROM [TableDMIComparaison] ";
                        str += "INNER JOIN  dispacttable ON [TableDMIComparaison].code = dispacttable.acte ";
                        str += "WHERE [TableDMIComparaison].statut =0 ;";
                        Cmd.CommandText = str;
                        Sdr = Cmd.ExecuteReader();
                        // Replaces any previous content of FicRapportDMINouveaux.
                        fichierLog = new StreamWriter(Rapports.FicRapportDMINouveaux, false, System.Text.Encoding.Default);
                        fichierLog.WriteLine("Liste des nouveaux DMI importés depuis le fichier exporté par l'ANAP :\n");
                        while (Sdr.Read())
                        {
                            // Each line holds one DMI code, with no label.
                            fichierLog.WriteLine(Sdr[0].ToString());
                        }
                    }
                    return true;
                }
                else
                {
                    return true;
                }

            }
            catch (Exception e)
            {

                // The message names TableDMIComparaison, so the user can tell which check stopped
                // the sequence.
                string str;
                str = "Erreur lors de la mise à jour de la table TableDMIComparaison "; 
                str += "(constatation de l'arrivée de nouveaux DMI) : ";
                str = str + System.Environment.NewLine + System.Environment.NewLine + e.Message;
                MessageBox.Show(str, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                if (Sdr != null)
                {
                    Sdr.Close();
                }
                if (fichierLog != null)
                {
                    fichierLog.Close();
                }
                if (Cmd != null)
                {
                    Cmd.Dispose();
                }
                if (DbDonnees != null)
                {
                    DbDonnees.Close(); //bidouille pour forcer la suppression in fine du fichier SQLite
                }
            }
        }

        /// <summary>
        /// Statut 2 counterpart for TableDMIComparaison. It fills Compteurs.NbDMISupprimes and,
        /// when that is above zero, Rapports.FicRapportDMISupprimes.
        /// </summary>
        private static bool MajDonneesDMISupprimes()
        {
            SQLiteConnection DbDonnees = null;
            SQLiteCommand Cmd = null;
            SQLiteDataReader Sdr = null;
            StreamWriter fichierLog = null;

            string str = null;
            try
            {
                string strConnexion;
                strConnexion = "Data Source=";
                strConnexion += paramSQLite.BaseSQLite;
                strConnexion += ";Persist Security Info=False;Cache Size=8192;Journal Mode=Off";

                DbDonnees = new SQLiteConnection(strConnexion);
                DbDonnees.Open();
                Cmd = DbDonnees.CreateCommand();

                // Shares BooleenTableDMIComparaisonExiste with the statut 0 DMI check.
                if (MoteurGenrsa.BooleenTableDMIComparaisonExiste)
                {

                    // Counts rows with statut 2 that still have a dispacttable.acte entry. A
                    // removed code absent from dispacttable does not appear.
                    Cmd.CommandText = "SELECT count (*) FROM [TableDMIComparaison] ";
                    Cmd.CommandText += "INNER JOIN  dispacttable ON [TableDMIComparaison].code = dispacttable.acte ";
                    Cmd.CommandText += "WHERE [TableDMIComparaison].statut =2 ; ";

                    Sdr = Cmd.ExecuteReader();
                    if (Sdr.Read())
                    {
                        // Set only when a row is read. Because COUNT returns one row, this runs
                        // whenever the query succeeds.
                        Compteurs.NbDMISupprimes = Convert.ToInt32(Sdr[0]);
                    }
                    Sdr.Close();

                    // When the count is 0, the method returns true without creating or truncating
                    // the report.
                    if (Compteurs.NbDMISupprimes > 0)
                    {
                        str = "SELECT TableDMIComparaison.code, dispacttable.acte ";
                        str += "FROM [TableDMIComparaison] ";
                        str += "INNER JOIN  dispacttable ON [TableDMIComparaison].code = dispacttable.acte ";
                        str += "WHERE [TableDMIComparaison].statut =2 ; ";
                        Cmd.CommandText = str;
                        Sdr = Cmd.ExecuteReader();
                        // append false: earlier content of FicRapportDMISupprimes is discarded.
                        fichierLog = new StreamWriter(Rapports.FicRapportDMISupprimes, false, System.Text.Encoding.Default);
                        fichierLog.WriteLine("Liste des DMI supprimés :\n");
                        while (Sdr.Read())
                        {
                            // Writes only the code column.
                            fichierLog.WriteLine(Sdr[0].ToString());
                        }
                    }
                    return true;
                }
                else
                {
                    return true;
                }

            }
            catch (Exception e)
            {

                // Only the message differs from the other catch blocks; the false return stops
                // MajDonneesComparaisons at this fourth check.
                str = "Erreur lors de la mise à jour de la table TableDMIComparaison "; 
                str += "(constatation de la suppression de DMI du base DMI) : ";
                str = str + System.Environment.NewLine + System.Environment.NewLine + e.Message;
                MessageBox.Show(str, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                if (Sdr != null)
                {
                    Sdr.Close();
                }
                if (fichierLog != null)
                {
                    fichierLog.Close();
                }
                if (Cmd != null)
                {
                    Cmd.Dispose();
                }
                if (DbDonnees != null)
                {
                    DbDonnees.Close(); //bidouille pour forcer la suppression in fine du fichier SQLite
                }
            }
        }

        /// <summary>
        /// Counts TablePOComparaison rows with statut 0 that match Chap64_ORM_CCAM.Acte and stores
        /// the count in Compteurs.NbPONouveaux. When it is positive, the codes go to
        /// Rapports.FicRapportPONouveaux.
        /// </summary>
        private static bool MajDonneesProcedureOrmNouveaux()
        {
            SQLiteConnection DbDonnees = null;
            SQLiteCommand Cmd = null;
            SQLiteDataReader Sdr = null;
            StreamWriter fichierLog = null;

            try
            {
                string strConnexion;
                strConnexion = "Data Source=";
                strConnexion += paramSQLite.BaseSQLite;
                strConnexion += ";Persist Security Info=False;Cache Size=8192;Journal Mode=Off";

                DbDonnees = new SQLiteConnection(strConnexion);
                DbDonnees.Open();
                Cmd = DbDonnees.CreateCommand();

                // Gated by BooleenTablePOComparaisonExiste, which the statut 2 procedure check
                // also reads.
                if (MoteurGenrsa.BooleenTablePOComparaisonExiste)
                {

                    // Built over four appends to CommandText. The join key is
                    // Chap64_ORM_CCAM.Acte, with a capital A, as written in this query.
                    Cmd.CommandText = "SELECT count (*) ";
                    Cmd.CommandText += "FROM [TablePOComparaison] ";
                    Cmd.CommandText += "INNER JOIN  Chap64_ORM_CCAM ON [TablePOComparaison].code = Chap64_ORM_CCAM.Acte ";
                    Cmd.CommandText += "WHERE [TablePOComparaison].statut = 0 ";
                    Sdr = Cmd.ExecuteReader();
                    if (Sdr.Read())
                    {
                        // Holds the number of joined rows; codes missing from Chap64_ORM_CCAM are
                        // not included.
                        Compteurs.NbPONouveaux = Convert.ToInt32(Sdr[0]);
                    }
                    Sdr.Close();

                    if (Compteurs.NbPONouveaux > 0)
                    {
                        string str;
                        // Libelle_Acte_ORM is read but not written; the loop writes column 0 only.
                        str = "SELECT TablePOComparaison.code, Chap64_ORM_CCAM.Libelle_Acte_ORM ";
                        str += "FROM [TablePOComparaison] ";
                        str += "INNER JOIN  Chap64_ORM_CCAM ON [TablePOComparaison].code = Chap64_ORM_CCAM.Acte ";
                        str += "WHERE [TablePOComparaison].statut = 0 ";
                        Cmd.CommandText = str;
                        Sdr = Cmd.ExecuteReader();
                        // Creates or truncates FicRapportPONouveaux when at least one new
                        // procedure joined.
                        fichierLog = new StreamWriter(Rapports.FicRapportPONouveaux, false, System.Text.Encoding.Default);
                        fichierLog.WriteLine("Liste des nouvelles procédures importées depuis le fichier exporté par l'ANAP :\n");
                        while (Sdr.Read())
                        {
                            // One procedure code per line, in unspecified order.
                            fichierLog.WriteLine(Sdr[0].ToString());
                        }
                    }
                    return true;
                }
                else
                {
                    return true;
                }

            }
            catch (Exception e)
            {

                string str;
                // The error is shown before returning false, so the caller needs no message of its
                // own.
                str = "Erreur lors de la mise à jour de la table TablePOComparaison "; 
                str += "(constatation de l'arrivée de nouvelles procédures) : ";
                str = str + System.Environment.NewLine + System.Environment.NewLine + e.Message;
                MessageBox.Show(str, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                if (Sdr != null)
                {
                    Sdr.Close();
                }
                if (fichierLog != null)
                {
                    fichierLog.Close();
                }
                if (Cmd != null)
                {
                    Cmd.Dispose();
                }
                if (DbDonnees != null)
                {
                    DbDonnees.Close(); //bidouille pour forcer la suppression in fine du fichier SQLite
                }
            }
        }

        /// <summary>
        /// Statut 2 check for TablePOComparaison. It counts into the local nbLignes instead of a
        /// Compteurs field, so after it runs no shared counter holds this count. The codes go to
        /// Rapports.FicRapportPOSupprimes.
        /// </summary>
        private static bool MajDonneesProcedureOrmSupprimes()
        {
            SQLiteConnection DbDonnees = null;
            SQLiteCommand Cmd = null;
            SQLiteDataReader Sdr = null;
            StreamWriter fichierLog = null;

            string str = null;
            // Starts at 0. With the flag off nothing reads the database and the listing is
            // skipped.
            int nbLignes = 0;
            try
            {
                string strConnexion;
                strConnexion = "Data Source=";
                strConnexion += paramSQLite.BaseSQLite;
                strConnexion += ";Persist Security Info=False;Cache Size=8192;Journal Mode=Off";

                DbDonnees = new SQLiteConnection(strConnexion);
                DbDonnees.Open();
                Cmd = DbDonnees.CreateCommand();

                if (MoteurGenrsa.BooleenTablePOComparaisonExiste)
                {

                    // Same join as the statut 0 procedure query, filtered on statut 2.
                    Cmd.CommandText = "SELECT count (*) ";
                    Cmd.CommandText += "FROM [TablePOComparaison] ";
                    Cmd.CommandText += "INNER JOIN  Chap64_ORM_CCAM ON [TablePOComparaison].code = Chap64_ORM_CCAM.Acte ";
                    Cmd.CommandText += "WHERE [TablePOComparaison].statut = 2 ";

                    Sdr = Cmd.ExecuteReader();
                    if (Sdr.Read())
                    {
                        // Only this method-local variable receives the count.
                        nbLignes = Convert.ToInt32(Sdr[0]);
                    }
                    Sdr.Close();

                    // At 0, no report is created or truncated.
                    if (nbLignes > 0)
                    {
                        str = "SELECT TablePOComparaison.code, Chap64_ORM_CCAM.Libelle_Acte_ORM ";
                        str += "FROM [TablePOComparaison] ";
                        str += "INNER JOIN  Chap64_ORM_CCAM ON [TablePOComparaison].code = Chap64_ORM_CCAM.Acte ";
                        str += "WHERE [TablePOComparaison].statut = 2 ";
                        Cmd.CommandText = str;
                        Sdr = Cmd.ExecuteReader();
                        // Writes the statut 2 procedure codes to FicRapportPOSupprimes, replacing
                        // earlier content.
                        fichierLog = new StreamWriter(Rapports.FicRapportPOSupprimes, false, System.Text.Encoding.Default);
                        fichierLog.WriteLine("Liste des nouvelles procédures importées depuis le fichier exporté par l'ANAP :\n");
                        while (Sdr.Read())
                        {
                            // Column 0 is the procedure code; the label column is not written.
                            fichierLog.WriteLine(Sdr[0].ToString());
                        }
                    }
                    return true;
                }
                else
                {
                    return true;
                }

            }
            catch (Exception e)
            {

                // Message for failures while counting or listing statut 2 procedures.
                str = "Erreur lors de la mise à jour de la table TablePOComparaison "; 
                str += "(constatation de la suppression de procédures) : ";
                str = str + System.Environment.NewLine + System.Environment.NewLine + e.Message;
                MessageBox.Show(str, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                if (Sdr != null)
                {
                    Sdr.Close();
                }
                if (fichierLog != null)
                {
                    fichierLog.Close();
                }
                if (Cmd != null)
                {
                    Cmd.Dispose();
                }
                if (DbDonnees != null)
                {
                    DbDonnees.Close(); //bidouille pour forcer la suppression in fine du fichier SQLite
                }
            }
        }

        /// <summary>
        /// Counts TablePIEComparaison rows with statut 0 whose code matches ReferentielLabo.AP and
        /// stores the count in Compteurs.NbPIENouveaux. When it is positive, it writes the codes to
        /// Rapports.FicRapportPIENouveaux.
        /// </summary>
        private static bool MajDonneesProcedurePieNouveaux()
        {
            SQLiteConnection DbDonnees = null;
            SQLiteCommand Cmd = null;
            SQLiteDataReader Sdr = null;
            StreamWriter fichierLog = null;

            // Declared before try, where both the listing query and the catch message can assign
            // it.
            string str = null;

            try
            {
                string strConnexion;
                strConnexion = "Data Source=";
                strConnexion += paramSQLite.BaseSQLite;
                strConnexion += ";Persist Security Info=False;Cache Size=8192;Journal Mode=Off";

                DbDonnees = new SQLiteConnection(strConnexion);
                DbDonnees.Open();
                Cmd = DbDonnees.CreateCommand();

                // Gated by BooleenTablePIEComparaisonExiste. When the flag is false, NbPIENouveaux
                // is left untouched.
                if (MoteurGenrsa.BooleenTablePIEComparaisonExiste)
                {

                    // The join to ReferentielLabo on its AP column decides which codes are
                    // counted.
                    Cmd.CommandText = "SELECT count (*) ";
                    Cmd.CommandText += "FROM [TablePIEComparaison] ";
                    Cmd.CommandText += "INNER JOIN  ReferentielLabo ON [TablePIEComparaison].code = ReferentielLabo.AP  ";
                    Cmd.CommandText += "WHERE [TablePIEComparaison].statut = 0 ";
                    Sdr = Cmd.ExecuteReader();
                    if (Sdr.Read())
                    {
                        // Set from the single COUNT row; a failure here skips the listing and
                        // returns false through the catch.
                        Compteurs.NbPIENouveaux = Convert.ToInt32(Sdr[0]);
                    }
                    Sdr.Close();

                    if (Compteurs.NbPIENouveaux > 0)
                    {
                        // The second column name contains a space. Its value is not used, because
                        // only column 0 is written.
                        str = "SELECT TablePIEComparaison.code, ReferentielLabo.'Libellé long' ";
                        str += "FROM [TablePIEComparaison] ";
                        str += "INNER JOIN  ReferentielLabo ON [TablePIEComparaison].code = ReferentielLabo.AP  ";
                        str += "WHERE [TablePIEComparaison].statut = 0 ";
                        Cmd.CommandText = str;
                        Sdr = Cmd.ExecuteReader();
                        // Replaces FicRapportPIENouveaux with the current list of new codes.
                        fichierLog = new StreamWriter(Rapports.FicRapportPIENouveaux, false, System.Text.Encoding.Default);
                        fichierLog.WriteLine("Liste des nouvelles procédures importées depuis le fichier exporté par l'ANAP :\n");
                        while (Sdr.Read())
                        {
                            // One code per line, with no label.
                            fichierLog.WriteLine(Sdr[0].ToString());
                        }
                    }
                    return true;
                }
                else
                {
                    return true;
                }

            }
            catch (Exception e)
            {

                // The message identifies TablePIEComparaison.
                str = "Erreur lors de la mise à jour de la table TablePIEComparaison "; 
                str += "(constatation de l'arrivée de nouvelles procédures) : ";
                str = str + System.Environment.NewLine + System.Environment.NewLine + e.Message;
                MessageBox.Show(str, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                if (Sdr != null)
                {
                    Sdr.Close();
                }
                if (fichierLog != null)
                {
                    fichierLog.Close();
                }
                if (Cmd != null)
                {
                    Cmd.Dispose();
                }
                if (DbDonnees != null)
                {
                    DbDonnees.Close(); //bidouille pour forcer la suppression in fine du fichier SQLite
                }
            }
        }

        /// <summary>
        /// Statut 2 counterpart for TablePIEComparaison. It fills Compteurs.NbPIESupprimes and
        /// Rapports.FicRapportPIESupprimes.
        /// </summary>
        private static bool MajDonneesProcedurePieSupprimes()
        {
            SQLiteConnection DbDonnees = null;
            SQLiteCommand Cmd = null;
            SQLiteDataReader Sdr = null;
            StreamWriter fichierLog = null;

            string str = null;

            try
            {
                string strConnexion;
                strConnexion = "Data Source=";
                strConnexion += paramSQLite.BaseSQLite;
                strConnexion += ";Persist Security Info=False;Cache Size=8192;Journal Mode=Off";

                DbDonnees = new SQLiteConnection(strConnexion);
                DbDonnees.Open();
                Cmd = DbDonnees.CreateCommand();

                // Shares its flag with the statut 0 PIE check.
                if (MoteurGenrsa.BooleenTablePIEComparaisonExiste)
                {

                    // Counts statut 2 rows that still join to ReferentielLabo.AP.
                    Cmd.CommandText = "SELECT count (*) ";
                    Cmd.CommandText += "FROM [TablePIEComparaison] ";
                    Cmd.CommandText += "INNER JOIN  ReferentielLabo ON [TablePIEComparaison].code = ReferentielLabo.AP  ";
                    Cmd.CommandText += "WHERE [TablePIEComparaison].statut = 2 ";
                    Sdr = Cmd.ExecuteReader();
                    if (Sdr.Read())
                    {
                        // Overwritten on each run where the flag is true.
                        Compteurs.NbPIESupprimes = Convert.ToInt32(Sdr[0]);
                    }
                    Sdr.Close();

                    // Zero leaves any existing FicRapportPIESupprimes as it was.
                    if (Compteurs.NbPIESupprimes > 0)
                    {
                        str = "SELECT TablePIEComparaison.code, ReferentielLabo.'Libellé long' ";
                        str += "FROM [TablePIEComparaison] ";
                        str += "INNER JOIN  ReferentielLabo ON [TablePIEComparaison].code = ReferentielLabo.AP  ";
                        str += "WHERE [TablePIEComparaison].statut = 2 ";
                        Cmd.CommandText = str;
                        Sdr = Cmd.ExecuteReader();
                        // Truncates and rewrites the statut 2 PIE report.
                        fichierLog = new StreamWriter(Rapports.FicRapportPIESupprimes, false, System.Text.Encoding.Default);
                        fichierLog.WriteLine("Liste des procédures supprimées depuis le fichier exporté par l'ANAP :\n");
                        while (Sdr.Read())
                        {
                            // Writes the code column only.
                            fichierLog.WriteLine(Sdr[0].ToString());
                        }
                    }
                    return true;
                }
                else
                {
                    return true;
                }

            }
            catch (Exception e)
            {

                // Shown before false is returned, which stops the remaining checks from the
                // diaphysis pair onward.
                str = "Erreur lors de la mise à jour de la table TablePIEComparaison "; 
                str += "(constatation de la suppression de procédures) : ";
                str = str + System.Environment.NewLine + System.Environment.NewLine + e.Message;
                MessageBox.Show(str, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                if (Sdr != null)
                {
                    Sdr.Close();
                }
                if (fichierLog != null)
                {
                    fichierLog.Close();
                }
                if (Cmd != null)
                {
                    Cmd.Dispose();
                }
                if (DbDonnees != null)
                {
                    DbDonnees.Close(); //bidouille pour forcer la suppression in fine du fichier SQLite
                }
            }
        }

        /// <summary>
        /// Counts TableDiapComparaison rows with statut 0 whose code matches
        /// diaphyselibelle.codeCISPpresta and stores the count in Compteurs.NbDiapNouveaux. When it
        /// is positive, it writes the codes to Rapports.FicRapportDiapNouveaux.
        /// </summary>
        private static bool MajDonneesDiaphyseNouveaux()
        {
            SQLiteConnection DbDonnees = null;
            SQLiteCommand Cmd = null;
            SQLiteDataReader Sdr = null;
            StreamWriter fichierLog = null;

            try
            {
                string strConnexion;
                strConnexion = "Data Source=";
                strConnexion += paramSQLite.BaseSQLite;
                strConnexion += ";Persist Security Info=False;Cache Size=8192;Journal Mode=Off";

                DbDonnees = new SQLiteConnection(strConnexion);
                DbDonnees.Open();
                Cmd = DbDonnees.CreateCommand();

                // Gated by BooleenTableDiapComparaisonExiste.
                if (MoteurGenrsa.BooleenTableDiapComparaisonExiste)
                {

                    // The join is on codeCISPpresta, so only comparison codes present there are
                    // counted.
                    Cmd.CommandText = "SELECT count (*) FROM [TableDiapComparaison] ";
                    Cmd.CommandText += "INNER JOIN  diaphyselibelle ON [TableDiapComparaison].code = diaphyselibelle.codeCISPpresta ";
                    Cmd.CommandText += "WHERE [TableDiapComparaison].statut =0 ;";
                    Sdr = Cmd.ExecuteReader();
                    if (Sdr.Read())
                    {
                        // Receives the joined row count; above Int32.MaxValue the conversion
                        // throws and the catch returns false.
                        Compteurs.NbDiapNouveaux = Convert.ToInt32(Sdr[0]);
                    }
                    Sdr.Close();

                    // With no new diaphyses no report file is opened.
                    if (Compteurs.NbDiapNouveaux > 0)
                    {
                        string str;
                        // libelleCISPpresta is read but not written; only the code reaches the
                        // report.
                        str = "SELECT TableDiapComparaison.code, diaphyselibelle.libelleCISPpresta ";
                        str += "FROM [TableDiapComparaison] ";
                        str += "INNER JOIN  diaphyselibelle ON [TableDiapComparaison].code = diaphyselibelle.codeCISPpresta ";
                        str += "WHERE [TableDiapComparaison].statut =0 ;";
                        Cmd.CommandText = str;
                        Sdr = Cmd.ExecuteReader();
                        // Creates or truncates FicRapportDiapNouveaux.
                        fichierLog = new StreamWriter(Rapports.FicRapportDiapNouveaux, false, System.Text.Encoding.Default);
                        fichierLog.WriteLine("Liste des nouvelles diaphyses médicales importées depuis le fichier exporté par l'ANAP :\n");
                        while (Sdr.Read())
                        {
                            // Each line is one diaphysis code.
                            fichierLog.WriteLine(Sdr[0].ToString());
                        }
                    }
                    return true;
                }
                else
                {
                    return true;
                }

            }
            catch (Exception e)
            {

                string str;
                // The message names TableDiapComparaison.
                str = "Erreur lors de la mise à jour de la table TableDiapComparaison "; 
                str += "(constatation de l'arrivée de nouvelles diaphyses médicales) : ";
                str = str + System.Environment.NewLine + System.Environment.NewLine + e.Message;
                MessageBox.Show(str, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                if (Sdr != null)
                {
                    Sdr.Close();
                }
                if (fichierLog != null)
                {
                    fichierLog.Close();
                }
                if (Cmd != null)
                {
                    Cmd.Dispose();
                }
                if (DbDonnees != null)
                {
                    DbDonnees.Close(); //bidouille pour forcer la suppression in fine du fichier SQLite
                }
            }
        }

        /// <summary>
        /// Statut 2 counterpart for TableDiapComparaison. It fills Compteurs.NbDiapSupprimes and
        /// Rapports.FicRapportDiapSupprimes.
        /// </summary>
        private static bool MajDonneesDiaphyseSupprimes()
        {
            SQLiteConnection DbDonnees = null;
            SQLiteCommand Cmd = null;
            SQLiteDataReader Sdr = null;
            StreamWriter fichierLog = null;

            string str = null;
            try
            {
                string strConnexion;
                strConnexion = "Data Source=";
                strConnexion += paramSQLite.BaseSQLite;
                strConnexion += ";Persist Security Info=False;Cache Size=8192;Journal Mode=Off";

                DbDonnees = new SQLiteConnection(strConnexion);
                DbDonnees.Open();
                Cmd = DbDonnees.CreateCommand();

                // Same flag as the statut 0 diaphysis check.
                if (MoteurGenrsa.BooleenTableDiapComparaisonExiste)
                {

                    // Counts statut 2 rows that still join to diaphyselibelle.codeCISPpresta.
                    Cmd.CommandText = "SELECT count (*) FROM [TableDiapComparaison] ";
                    Cmd.CommandText += "INNER JOIN  diaphyselibelle ON [TableDiapComparaison].code = diaphyselibelle.codeCISPpresta ";
                    Cmd.CommandText += "WHERE [TableDiapComparaison].statut =2 ; ";

                    Sdr = Cmd.ExecuteReader();
                    if (Sdr.Read())
                    {
                        // Holds the statut 2 diaphysis count after a successful run.
                        Compteurs.NbDiapSupprimes = Convert.ToInt32(Sdr[0]);
                    }
                    Sdr.Close();

                    // At zero the method returns true without touching the report.
                    if (Compteurs.NbDiapSupprimes > 0)
                    {
                        str = "SELECT TableDiapComparaison.code, diaphyselibelle.libelleCISPpresta ";
                        str += "FROM [TableDiapComparaison] ";
                        str += "INNER JOIN  diaphyselibelle ON [TableDiapComparaison].code = diaphyselibelle.codeCISPpresta ";
                        str += "WHERE [TableDiapComparaison].statut =2 ; ";
                        Cmd.CommandText = str;
                        Sdr = Cmd.ExecuteReader();
                        // Rewrites FicRapportDiapSupprimes from the start.
                        fichierLog = new StreamWriter(Rapports.FicRapportDiapSupprimes, false, System.Text.Encoding.Default);
                        fichierLog.WriteLine("Liste des diaphyses médicales supprimées :\n");
                        while (Sdr.Read())
                        {
                            // Only the code is written for each row.
                            fichierLog.WriteLine(Sdr[0].ToString());
                        }
                    }
                    return true;
                }
                else
                {
                    return true;
                }

            }
            catch (Exception e)
            {

                // Reuses str, replacing any listing SQL it held, to build the error text.
                str = "Erreur lors de la mise à jour de la table TableDiapComparaison "; 
                str += "(constatation de la suppression de diaphyses) : ";
                str = str + System.Environment.NewLine + System.Environment.NewLine + e.Message;
                MessageBox.Show(str, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                if (Sdr != null)
                {
                    Sdr.Close();
                }
                if (fichierLog != null)
                {
                    fichierLog.Close();
                }
                if (Cmd != null)
                {
                    Cmd.Dispose();
                }
                if (DbDonnees != null)
                {
                    DbDonnees.Close(); //bidouille pour forcer la suppression in fine du fichier SQLite
                }
            }
        }

        /// <summary>
        /// Counts TableMedAtuComparaison rows with statut 0 whose codeAtu matches
        /// medicamentlibelle.acte and stores the count in Compteurs.NbMedAtuNouveaux. When it is
        /// positive, it writes the codes to Rapports.FicRapportMedAtuNouveaux. It shares the label
        /// table with the plain medication checks.
        /// </summary>
        private static bool MajDonneesMedicamentAtuNouveaux()
        {
            SQLiteConnection DbDonnees = null;
            SQLiteCommand Cmd = null;
            SQLiteDataReader Sdr = null;
            StreamWriter fichierLog = null;
            try
            {
                string strConnexion;
                strConnexion = "Data Source=";
                strConnexion += paramSQLite.BaseSQLite;
                strConnexion += ";Persist Security Info=False;Cache Size=8192;Journal Mode=Off";

                DbDonnees = new SQLiteConnection(strConnexion);
                DbDonnees.Open();
                Cmd = DbDonnees.CreateCommand();

                // Gated by BooleenTableMedAtuComparaisonExiste.
                if (MoteurGenrsa.BooleenTableMedAtuComparaisonExiste)
                {
                    // The key column here is codeAtu rather than code, joined to the same acte
                    // column used by the medication checks.
                    Cmd.CommandText = "SELECT count (*) FROM [TableMedAtuComparaison] ";
                    Cmd.CommandText += "INNER JOIN  medicamentlibelle ON [TableMedAtuComparaison].codeAtu = medicamentlibelle.acte ";
                    Cmd.CommandText += "WHERE [TableMedAtuComparaison].statut =0 ;";

                    Sdr = Cmd.ExecuteReader();
                    if (Sdr.Read())
                    {
                        // Receives the count of ATU rows with a medicamentlibelle match.
                        Compteurs.NbMedAtuNouveaux = Convert.ToInt32(Sdr[0]);
                    }
                    Sdr.Close();

                    // No ATU report is written when the count is 0.
                    if (Compteurs.NbMedAtuNouveaux > 0)
                    {
                        string str;
                        // Column 0 is codeAtu; denom is read but not written.
                        str = "SELECT TableMedAtuComparaison.codeAtu, medicamentlibelle.denom ";
                        str += "FROM [TableMedAtuComparaison] ";
                        str += "INNER JOIN  medicamentlibelle ON [TableMedAtuComparaison].codeAtu = medicamentlibelle.acte ";
                        str += "WHERE [TableMedAtuComparaison].statut =0 ;";
                        Cmd.CommandText = str;
                        Sdr = Cmd.ExecuteReader();
                        // Truncates FicRapportMedAtuNouveaux before writing.
                        fichierLog = new StreamWriter(Rapports.FicRapportMedAtuNouveaux, false, System.Text.Encoding.Default);
                        fichierLog.WriteLine("Liste des nouveaux médicaments ATU depuis le fichier exporté par l'ANAP :\n");
                        while (Sdr.Read())
                        {
                            // Writes each codeAtu value on its own line.
                            fichierLog.WriteLine(Sdr[0].ToString());
                        }
                    }
                    return true;
                }
                else
                {
                    return true;
                }

            }
            catch (Exception e)
            {

                string str;
                // The message identifies TableMedAtuComparaison and the statut 0 check.
                str = "Erreur lors de la mise à jour de la table TableMedAtuComparaison "; 
                str += "(constatation de l'arrivée de nouveaux médicaments en ATU) : ";
                str = str + System.Environment.NewLine + System.Environment.NewLine + e.Message;
                MessageBox.Show(str, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                if (Sdr != null)
                {
                    Sdr.Close();
                }
                if (fichierLog != null)
                {
                    fichierLog.Close();
                }
                if (Cmd != null)
                {
                    Cmd.Dispose();
                }
                if (DbDonnees != null)
                {
                    DbDonnees.Close(); //bidouille pour forcer la suppression in fine du fichier SQLite
                }
            }
        }

        /// <summary>
        /// Statut 2 counterpart for TableMedAtuComparaison. It fills Compteurs.NbMedAtuSupprimes
        /// and Rapports.FicRapportMedAtuSupprimes.
        /// </summary>
        private static bool MajDonneesMedicamentAtuSupprimes()
        {
            SQLiteConnection DbDonnees = null;
            SQLiteCommand Cmd = null;
            SQLiteDataReader Sdr = null;
            StreamWriter fichierLog = null;

            string str = null;
            try
            {
                string strConnexion;
                strConnexion = "Data Source=";
                strConnexion += paramSQLite.BaseSQLite;
                strConnexion += ";Persist Security Info=False;Cache Size=8192;Journal Mode=Off";

                DbDonnees = new SQLiteConnection(strConnexion);
                DbDonnees.Open();
                Cmd = DbDonnees.CreateCommand();

                // Same flag as the statut 0 ATU check.
                if (MoteurGenrsa.BooleenTableMedAtuComparaisonExiste)
                {

                    // Counts statut 2 ATU rows whose codeAtu still appears in
                    // medicamentlibelle.acte.
                    Cmd.CommandText = "SELECT count (*) FROM [TableMedAtuComparaison] ";
                    Cmd.CommandText += "INNER JOIN  medicamentlibelle ON [TableMedAtuComparaison].codeAtu = medicamentlibelle.acte ";
                    Cmd.CommandText += "WHERE [TableMedAtuComparaison].statut =2 ; ";

                    Sdr = Cmd.ExecuteReader();
                    if (Sdr.Read())
                    {
                        // Overwritten with the current count, including 0.
                        Compteurs.NbMedAtuSupprimes = Convert.ToInt32(Sdr[0]);
                    }
                    Sdr.Close();

                    // The report is skipped when nothing matched.
                    if (Compteurs.NbMedAtuSupprimes > 0)
                    {
                        str = "SELECT TableMedAtuComparaison.codeAtu, medicamentlibelle.denom ";
                        str += "FROM [TableMedAtuComparaison] ";
                        str += "INNER JOIN  medicamentlibelle ON [TableMedAtuComparaison].codeAtu = medicamentlibelle.acte ";
                        str += "WHERE [TableMedAtuComparaison].statut =2 ; ";
                        Cmd.CommandText = str;
                        Sdr = Cmd.ExecuteReader();
                        // Replaces earlier content of FicRapportMedAtuSupprimes.
                        fichierLog = new StreamWriter(Rapports.FicRapportMedAtuSupprimes, false, System.Text.Encoding.Default);
                        fichierLog.WriteLine("Liste des médicaments en ATU supprimés :\n");
                        while (Sdr.Read())
                        {
                            // One codeAtu per line.
                            fichierLog.WriteLine(Sdr[0].ToString());
                        }
                    }
                    return true;
                }
                else
                {
                    return true;
                }

            }
            catch (Exception e)
            {

                // Shown before false stops the sequence at the thrombolytic checks.
                str = "Erreur lors de la mise à jour de la table TableMedAtuComparaison "; 
                str += "(constatation de la suppression de médicaments en ATU du base DMI) : ";
                str = str + System.Environment.NewLine + System.Environment.NewLine + e.Message;
                MessageBox.Show(str, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                if (Sdr != null)
                {
                    Sdr.Close();
                }
                if (fichierLog != null)
                {
                    fichierLog.Close();
                }
                if (Cmd != null)
                {
                    Cmd.Dispose();
                }
                if (DbDonnees != null)
                {
                    DbDonnees.Close(); //bidouille pour forcer la suppression in fine du fichier SQLite
                }
            }
        }

        /// <summary>
        /// Counts TableMedThromboComparaison rows with statut 0 whose code matches
        /// medicamentlibelle.acte and stores the count in Compteurs.NbMedThromboNouveaux. When it
        /// is positive, it writes the codes to Rapports.FicRapportMedThromboNouveaux.
        /// </summary>
        private static bool MajDonneesMedicamentThromboNouveaux()
        {
            SQLiteConnection DbDonnees = null;
            SQLiteCommand Cmd = null;
            SQLiteDataReader Sdr = null;
            StreamWriter fichierLog = null;
            // Declared before try, unlike in most statut 0 checks, so the catch reuses it for its
            // message.
            string str = null;
            try
            {
                string strConnexion;
                strConnexion = "Data Source=";
                strConnexion += paramSQLite.BaseSQLite;
                strConnexion += ";Persist Security Info=False;Cache Size=8192;Journal Mode=Off";

                DbDonnees = new SQLiteConnection(strConnexion);
                DbDonnees.Open();
                Cmd = DbDonnees.CreateCommand();

                // Gated by BooleenTableMedThromboComparaisonExiste.
                if (MoteurGenrsa.BooleenTableMedThromboComparaisonExiste)
                {

                    // Uses the same label table and acte column as the plain and ATU medication
                    // checks.
                    Cmd.CommandText = "SELECT count (*) FROM [TableMedThromboComparaison] ";
                    Cmd.CommandText += "INNER JOIN  medicamentlibelle ON [TableMedThromboComparaison].code = medicamentlibelle.acte ";
                    Cmd.CommandText += "WHERE [TableMedThromboComparaison].statut =0 ;";
                    Sdr = Cmd.ExecuteReader();
                    if (Sdr.Read())
                    {
                        // Set from the single COUNT row.
                        Compteurs.NbMedThromboNouveaux = Convert.ToInt32(Sdr[0]);
                    }
                    Sdr.Close();

                    // At 0, no file is created or truncated.
                    if (Compteurs.NbMedThromboNouveaux > 0)
                    {
                        str = "SELECT TableMedThromboComparaison.code, medicamentlibelle.denom ";
                        str += "FROM [TableMedThromboComparaison] ";
                        str += "INNER JOIN  medicamentlibelle ON [TableMedThromboComparaison].code = medicamentlibelle.acte ";
                        str += "WHERE [TableMedThromboComparaison].statut =0 ;";
                        Cmd.CommandText = str;
                        Sdr = Cmd.ExecuteReader();
                        // Creates or truncates FicRapportMedThromboNouveaux.
                        fichierLog = new StreamWriter(Rapports.FicRapportMedThromboNouveaux, false, System.Text.Encoding.Default);
                        fichierLog.WriteLine("Liste des nouveaux médicaments thrombolytiques depuis le fichier exporté par l'ANAP :\n");
                        while (Sdr.Read())
                        {
                            // Writes the code; denom is not used.
                            fichierLog.WriteLine(Sdr[0].ToString());
                        }
                    }
                    return true;
                }
                else
                {
                    return true;
                }

            }
            catch (Exception e)
            {

                // Overwrites str with the error text.
                str = "Erreur lors de la mise à jour de la table TableMedThromboComparaison "; 
                str += "(constatation de l'arrivée de nouveaux médicaments thrombolytiques) : ";
                str = str + System.Environment.NewLine + System.Environment.NewLine + e.Message;
                MessageBox.Show(str, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                if (Sdr != null)
                {
                    Sdr.Close();
                }
                if (fichierLog != null)
                {
                    fichierLog.Close();
                }
                if (Cmd != null)
                {
                    Cmd.Dispose();
                }
                if (DbDonnees != null)
                {
                    DbDonnees.Close(); //bidouille pour forcer la suppression in fine du fichier SQLite
                }
            }
        }

        /// <summary>
        /// Statut 2 counterpart for TableMedThromboComparaison. It fills
        /// Compteurs.NbMedThromboSupprimes and Rapports.FicRapportMedThromboSupprimes.
        /// </summary>
        private static bool MajDonneesMedicamentThromboSupprimes()
        {
            SQLiteConnection DbDonnees = null;
            SQLiteCommand Cmd = null;
            SQLiteDataReader Sdr = null;
            StreamWriter fichierLog = null;

            string str = null;
            try
            {
                string strConnexion;
                strConnexion = "Data Source=";
                strConnexion += paramSQLite.BaseSQLite;
                strConnexion += ";Persist Security Info=False;Cache Size=8192;Journal Mode=Off";

                DbDonnees = new SQLiteConnection(strConnexion);
                DbDonnees.Open();
                Cmd = DbDonnees.CreateCommand();

                // Shares its flag with the statut 0 thrombolytic check.
                if (MoteurGenrsa.BooleenTableMedThromboComparaisonExiste)
                {

                    // Counts statut 2 rows that still join to medicamentlibelle.acte.
                    Cmd.CommandText = "SELECT count (*) FROM [TableMedThromboComparaison] ";
                    Cmd.CommandText += "INNER JOIN  medicamentlibelle ON [TableMedThromboComparaison].code = medicamentlibelle.acte ";
                    Cmd.CommandText += "WHERE [TableMedThromboComparaison].statut =2 ; ";

                    Sdr = Cmd.ExecuteReader();
                    if (Sdr.Read())
                    {
                        // Holds the statut 2 thrombolytic count.
                        Compteurs.NbMedThromboSupprimes = Convert.ToInt32(Sdr[0]);
                    }
                    Sdr.Close();

                    // No report when the count is 0.
                    if (Compteurs.NbMedThromboSupprimes > 0)
                    {
                        str = "SELECT TableMedThromboComparaison.code, medicamentlibelle.denom ";
                        str += "FROM [TableMedThromboComparaison] ";
                        str += "INNER JOIN  medicamentlibelle ON [TableMedThromboComparaison].code = medicamentlibelle.acte ";
                        str += "WHERE [TableMedThromboComparaison].statut =2 ; ";
                        Cmd.CommandText = str;
                        Sdr = Cmd.ExecuteReader();
                        // Replaces FicRapportMedThromboSupprimes.
                        fichierLog = new StreamWriter(Rapports.FicRapportMedThromboSupprimes, false, System.Text.Encoding.Default);
                        fichierLog.WriteLine("Liste des médicaments thrombolytiques supprimés :\n");
                        while (Sdr.Read())
                        {
                            // One code per line.
                            fichierLog.WriteLine(Sdr[0].ToString());
                        }
                    }
                    return true;
                }
                else
                {
                    return true;
                }

            }
            catch (Exception e)
            {

                // Message for failures in the statut 2 thrombolytic check.
                str = "Erreur lors de la mise à jour de la table TableMedThromboComparaison "; 
                str += "(constatation de la suppression de médicaments thrombolytiques du base DMI) : ";
                str = str + System.Environment.NewLine + System.Environment.NewLine + e.Message;
                MessageBox.Show(str, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                if (Sdr != null)
                {
                    Sdr.Close();
                }
                if (fichierLog != null)
                {
                    fichierLog.Close();
                }
                if (Cmd != null)
                {
                    Cmd.Dispose();
                }
                if (DbDonnees != null)
                {
                    DbDonnees.Close(); //bidouille pour forcer la suppression in fine du fichier SQLite
                }
            }
        }

        /// <summary>
        /// Counts TableProthesePIPComparaison rows with statut 0 whose refDispositif matches
        /// ProthesesPIP.NumRefDmi and stores the count in Compteurs.NbProthesePIPNouveaux. When it
        /// is positive, it writes the code column to Rapports.FicRapportProthesePIPNouveaux. The
        /// column used for matching differs from the column written.
        /// </summary>
        private static bool MajDonneesProthesePIPNouveaux()
        {
            SQLiteConnection DbDonnees = null;
            SQLiteCommand Cmd = null;
            SQLiteDataReader Sdr = null;
            StreamWriter fichierLog = null;

            try
            {
                string strConnexion;
                strConnexion = "Data Source=";
                strConnexion += paramSQLite.BaseSQLite;
                strConnexion += ";Persist Security Info=False;Cache Size=8192;Journal Mode=Off";

                DbDonnees = new SQLiteConnection(strConnexion);
                DbDonnees.Open();
                Cmd = DbDonnees.CreateCommand();

                // Gated by BooleenTableProthesePIPComparaisonExiste.
                if (MoteurGenrsa.BooleenTableProthesePIPComparaisonExiste)
                {

                    // The join key is refDispositif, not code. A row whose refDispositif is absent
                    // from NumRefDmi is not counted, even if its code is set.
                    Cmd.CommandText = "SELECT count (*) FROM [TableProthesePIPComparaison] ";
                    Cmd.CommandText += "INNER JOIN  ProthesesPIP ON [TableProthesePIPComparaison].refDispositif = ProthesesPIP.NumRefDmi ";
                    Cmd.CommandText += "WHERE [TableProthesePIPComparaison].statut =0 ;";
                    Sdr = Cmd.ExecuteReader();
                    if (Sdr.Read())
                    {
                        // Receives the number of joined PIP rows. Several ProthesesPIP rows with
                        // the same NumRefDmi would each add one.
                        Compteurs.NbProthesePIPNouveaux = Convert.ToInt32(Sdr[0]);
                    }
                    Sdr.Close();

                    if (Compteurs.NbProthesePIPNouveaux > 0)
                    {
                        string str;
                        // Selects four columns, but the loop writes only column 0,
                        // TableProthesePIPComparaison.code. Dispositif, Fabricant and
                        // PaysFabricant are read and not used.
                        str = "SELECT TableProthesePIPComparaison.code, ProthesesPIP.Dispositif, ProthesesPIP.Fabricant, ProthesesPIP.PaysFabricant ";
                        str += "FROM [TableProthesePIPComparaison] ";
                        str += "INNER JOIN  ProthesesPIP ON [TableProthesePIPComparaison].refDispositif = ProthesesPIP.NumRefDmi ";
                        str += "WHERE [TableProthesePIPComparaison].statut =0 ;";
                        Cmd.CommandText = str;
                        Sdr = Cmd.ExecuteReader();
                        // Truncates FicRapportProthesePIPNouveaux before writing.
                        fichierLog = new StreamWriter(Rapports.FicRapportProthesePIPNouveaux, false, System.Text.Encoding.Default);
                        fichierLog.WriteLine("Liste des nouvelles prothèses PIP importées depuis le fichier exporté par l'ANAP :\n");
                        while (Sdr.Read())
                        {
                            // One comparison code per joined row.
                            fichierLog.WriteLine(Sdr[0].ToString());
                        }
                    }
                    return true;
                }
                else
                {
                    return true;
                }

            }
            catch (Exception e)
            {

                string str;
                // The message identifies TableProthesePIPComparaison.
                str = "Erreur lors de la mise à jour de la table TableProthesePIPComparaison "; 
                str += "(constatation de l'arrivée de nouvelles prothèses PIP) : ";
                str = str + System.Environment.NewLine + System.Environment.NewLine + e.Message;
                MessageBox.Show(str, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                if (Sdr != null)
                {
                    Sdr.Close();
                }
                if (fichierLog != null)
                {
                    fichierLog.Close();
                }
                if (Cmd != null)
                {
                    Cmd.Dispose();
                }
                if (DbDonnees != null)
                {
                    DbDonnees.Close(); //bidouille pour forcer la suppression in fine du fichier SQLite
                }
            }
        }

        /// <summary>
        /// Statut 2 counterpart for TableProthesePIPComparaison. It fills
        /// Compteurs.NbProthesePIPSupprimes and Rapports.FicRapportProthesePIPSupprimes, with the
        /// same refDispositif-to-NumRefDmi join.
        /// </summary>
        private static bool MajDonneesProthesePIPSupprimes()
        {
            SQLiteConnection DbDonnees = null;
            SQLiteCommand Cmd = null;
            SQLiteDataReader Sdr = null;
            StreamWriter fichierLog = null;

            string str = null;
            try
            {
                string strConnexion;
                strConnexion = "Data Source=";
                strConnexion += paramSQLite.BaseSQLite;
                strConnexion += ";Persist Security Info=False;Cache Size=8192;Journal Mode=Off";

                DbDonnees = new SQLiteConnection(strConnexion);
                DbDonnees.Open();
                Cmd = DbDonnees.CreateCommand();

                // Same flag as the statut 0 PIP check.
                if (MoteurGenrsa.BooleenTableProthesePIPComparaisonExiste)
                {

                    // Counts statut 2 rows whose refDispositif still has a NumRefDmi match.
                    Cmd.CommandText = "SELECT count (*) FROM [TableProthesePIPComparaison] ";
                    Cmd.CommandText += "INNER JOIN  ProthesesPIP ON [TableProthesePIPComparaison].refDispositif = ProthesesPIP.NumRefDmi ";
                    Cmd.CommandText += "WHERE [TableProthesePIPComparaison].statut =2 ; ";

                    Sdr = Cmd.ExecuteReader();
                    if (Sdr.Read())
                    {
                        // Holds the statut 2 PIP count.
                        Compteurs.NbProthesePIPSupprimes = Convert.ToInt32(Sdr[0]);
                    }
                    Sdr.Close();

                    // At zero the report is left untouched.
                    if (Compteurs.NbProthesePIPSupprimes > 0)
                    {
                        // As in the statut 0 query, only the first of the four columns reaches the
                        // file.
                        str = "SELECT TableProthesePIPComparaison.code, ProthesesPIP.Dispositif, ProthesesPIP.Fabricant, ProthesesPIP.PaysFabricant ";
                        str += "FROM [TableProthesePIPComparaison] ";
                        str += "INNER JOIN  ProthesesPIP ON [TableProthesePIPComparaison].refDispositif = ProthesesPIP.NumRefDmi ";
                        str += "WHERE [TableProthesePIPComparaison].statut =2 ; ";
                        Cmd.CommandText = str;
                        Sdr = Cmd.ExecuteReader();
                        // Rewrites FicRapportProthesePIPSupprimes.
                        fichierLog = new StreamWriter(Rapports.FicRapportProthesePIPSupprimes, false, System.Text.Encoding.Default);
                        fichierLog.WriteLine("Liste des prothèses PIP supprimées :\n");
                        while (Sdr.Read())
                        {
                            // Writes the code, not the device or manufacturer columns.
                            fichierLog.WriteLine(Sdr[0].ToString());
                        }
                    }
                    return true;
                }
                else
                {
                    return true;
                }

            }
            catch (Exception e)
            {

                // Shown before false stops the sequence at the OPR checks.
                str = "Erreur lors de la mise à jour de la table TableProthesePIPComparaison "; 
                str += "(constatation de la suppression de prothèses PIP) : ";
                str = str + System.Environment.NewLine + System.Environment.NewLine + e.Message;
                MessageBox.Show(str, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                if (Sdr != null)
                {
                    Sdr.Close();
                }
                if (fichierLog != null)
                {
                    fichierLog.Close();
                }
                if (Cmd != null)
                {
                    Cmd.Dispose();
                }
                if (DbDonnees != null)
                {
                    DbDonnees.Close(); //bidouille pour forcer la suppression in fine du fichier SQLite
                }
            }
        }

        /// <summary>
        /// Counts TableOrpComparaison rows with statut 0 whose code matches
        /// orplibelle.HaptenCode2016 and stores the count in Compteurs.NbOrpNouveaux. When it is
        /// positive, it writes the codes to Rapports.FicRapportOrpNouveaux.
        /// </summary>
        private static bool MajDonneesOrpNouveaux()
        {
            SQLiteConnection DbDonnees = null;
            SQLiteCommand Cmd = null;
            SQLiteDataReader Sdr = null;
            StreamWriter fichierLog = null;

            try
            {
                string strConnexion;
                strConnexion = "Data Source=";
                strConnexion += paramSQLite.BaseSQLite;
                strConnexion += ";Persist Security Info=False;Cache Size=8192;Journal Mode=Off";

                DbDonnees = new SQLiteConnection(strConnexion);
                DbDonnees.Open();
                Cmd = DbDonnees.CreateCommand();

                // Gated by BooleenTableOrpComparaisonExiste.
                if (MoteurGenrsa.BooleenTableOrpComparaisonExiste)
                {

                    // Matches against the HaptenCode2016 column only; codes present only in other
                    // orplibelle columns are not counted.
                    Cmd.CommandText = "SELECT count (*) FROM [TableOrpComparaison] ";
                    Cmd.CommandText += "INNER JOIN  orplibelle ON [TableOrpComparaison].code = orplibelle.HaptenCode2016 ";
                    Cmd.CommandText += "WHERE [TableOrpComparaison].statut =0 ;";
                    Sdr = Cmd.ExecuteReader();
                    if (Sdr.Read())
                    {
                        // Receives the joined count.
                        Compteurs.NbOrpNouveaux = Convert.ToInt32(Sdr[0]);
                    }
                    Sdr.Close();

                    // No report is written when nothing matched.
                    if (Compteurs.NbOrpNouveaux > 0)
                    {
                        string str;
                        // LibelleQUATEVIA2016 is read but not written.
                        str = "SELECT TableOrpComparaison.code, orplibelle.LibelleQUATEVIA2016 ";
                        str += "FROM [TableOrpComparaison] ";
                        str += "INNER JOIN  orplibelle ON [TableOrpComparaison].code = orplibelle.HaptenCode2016 ";
                        str += "WHERE [TableOrpComparaison].statut =0 ;";
                        Cmd.CommandText = str;
                        Sdr = Cmd.ExecuteReader();
                        // Truncates FicRapportOrpNouveaux before writing.
                        fichierLog = new StreamWriter(Rapports.FicRapportOrpNouveaux, false, System.Text.Encoding.Default);
                        fichierLog.WriteLine("Liste des nouveaux codes OPR importés depuis le fichier exporté par l'ANAP :\n");
                        while (Sdr.Read())
                        {
                            // One OPR code per line.
                            fichierLog.WriteLine(Sdr[0].ToString());
                        }
                    }
                    return true;
                }
                else
                {
                    return true;
                }

            }
            catch (Exception e)
            {

                string str;
                // The message identifies TableOrpComparaison.
                str = "Erreur lors de la mise à jour de la table TableOrpComparaison "; 
                str += "(constatation de l'arrivée de nouveaux OPR) : ";
                str = str + System.Environment.NewLine + System.Environment.NewLine + e.Message;
                MessageBox.Show(str, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                if (Sdr != null)
                {
                    Sdr.Close();
                }
                if (fichierLog != null)
                {
                    fichierLog.Close();
                }
                if (Cmd != null)
                {
                    Cmd.Dispose();
                }
                if (DbDonnees != null)
                {
                    DbDonnees.Close(); //bidouille pour forcer la suppression in fine du fichier SQLite
                }
            }
        }

        /// <summary>
        /// Statut 2 counterpart for TableOrpComparaison. It fills Compteurs.NbOrpSupprimes and
        /// Rapports.FicRapportOrpSupprimes.
        /// </summary>
        private static bool MajDonneesOrpSupprimes()
        {
            SQLiteConnection DbDonnees = null;
            SQLiteCommand Cmd = null;
            SQLiteDataReader Sdr = null;
            StreamWriter fichierLog = null;

            string str = null;
            try
            {
                string strConnexion;
                strConnexion = "Data Source=";
                strConnexion += paramSQLite.BaseSQLite;
                strConnexion += ";Persist Security Info=False;Cache Size=8192;Journal Mode=Off";

                DbDonnees = new SQLiteConnection(strConnexion);
                DbDonnees.Open();
                Cmd = DbDonnees.CreateCommand();

                // Same flag as the statut 0 OPR check.
                if (MoteurGenrsa.BooleenTableOrpComparaisonExiste)
                {

                    // Counts statut 2 rows still matching orplibelle.HaptenCode2016.
                    Cmd.CommandText = "SELECT count (*) FROM [TableOrpComparaison] ";
                    Cmd.CommandText += "INNER JOIN  orplibelle ON [TableOrpComparaison].code = orplibelle.HaptenCode2016 ";
                    Cmd.CommandText += "WHERE [TableOrpComparaison].statut =2 ; ";

                    Sdr = Cmd.ExecuteReader();
                    if (Sdr.Read())
                    {
                        // Holds the statut 2 OPR count.
                        Compteurs.NbOrpSupprimes = Convert.ToInt32(Sdr[0]);
                    }
                    Sdr.Close();

                    // Zero leaves FicRapportOrpSupprimes as it was.
                    if (Compteurs.NbOrpSupprimes > 0)
                    {
                        str = "SELECT TableOrpComparaison.code, orplibelle.LibelleQUATEVIA2016 ";
                        str += "FROM [TableOrpComparaison] ";
                        str += "INNER JOIN  orplibelle ON [TableOrpComparaison].code = orplibelle.HaptenCode2016 ";
                        str += "WHERE [TableOrpComparaison].statut =2 ; ";
                        Cmd.CommandText = str;
                        Sdr = Cmd.ExecuteReader();
                        // Rewrites the statut 2 OPR report.
                        fichierLog = new StreamWriter(Rapports.FicRapportOrpSupprimes, false, System.Text.Encoding.Default);
                        fichierLog.WriteLine("Liste des codes OPR supprimés :\n");
                        while (Sdr.Read())
                        {
                            // Code column only.
                            fichierLog.WriteLine(Sdr[0].ToString());
                        }
                    }
                    return true;
                }
                else
                {
                    return true;
                }

            }
            catch (Exception e)
            {

                // Reuses str for the error text shown to the user.
                str = "Erreur lors de la mise à jour de la table TableOrpComparaison "; 
                str += "(constatation de la suppression de code OPR du base DMI) : ";
                str = str + System.Environment.NewLine + System.Environment.NewLine + e.Message;
                MessageBox.Show(str, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                if (Sdr != null)
                {
                    Sdr.Close();
                }
                if (fichierLog != null)
                {
                    fichierLog.Close();
                }
                if (Cmd != null)
                {
                    Cmd.Dispose();
                }
                if (DbDonnees != null)
                {
                    DbDonnees.Close(); //bidouille pour forcer la suppression in fine du fichier SQLite
                }
            }
        }

        /// <summary>
        /// Counts TableEnqComparaison rows with statut 0 whose code matches
        /// enqueteslibelle.numReferenceRec_d05_00 and stores the count in Compteurs.NbEnqNouveaux.
        /// When it is positive, it writes the codes to Rapports.FicRapportEnqNouveaux.
        /// </summary>
        private static bool MajDonneesEnqNouveaux()
        {
            SQLiteConnection DbDonnees = null;
            SQLiteCommand Cmd = null;
            SQLiteDataReader Sdr = null;
            StreamWriter fichierLog = null;

            try
            {
                string strConnexion;
                strConnexion = "Data Source=";
                strConnexion += paramSQLite.BaseSQLite;
                strConnexion += ";Persist Security Info=False;Cache Size=8192;Journal Mode=Off";

                DbDonnees = new SQLiteConnection(strConnexion);
                DbDonnees.Open();
                Cmd = DbDonnees.CreateCommand();

                // Gated by BooleenTableEnqComparaisonExiste.
                if (MoteurGenrsa.BooleenTableEnqComparaisonExiste)
                {

                    // The join column is numReferenceRec_d05_00; unmatched survey codes are not
                    // counted.
                    Cmd.CommandText = "SELECT count (*) FROM [TableEnqComparaison] ";
                    Cmd.CommandText += "INNER JOIN  enqueteslibelle ON [TableEnqComparaison].code = enqueteslibelle.numReferenceRec_d05_00 ";
                    Cmd.CommandText += "WHERE [TableEnqComparaison].statut =0 ;";
                    Sdr = Cmd.ExecuteReader();
                    if (Sdr.Read())
                    {
                        // Receives the joined count.
                        Compteurs.NbEnqNouveaux = Convert.ToInt32(Sdr[0]);
                    }
                    Sdr.Close();

                    // No survey report when the count is 0.
                    if (Compteurs.NbEnqNouveaux > 0)
                    {
                        string str;
                        // LongntexteChapeauFra_d05_00 is read but not written.
                        str = "SELECT TableEnqComparaison.code, enqueteslibelle.LongntexteChapeauFra_d05_00 ";
                        str += "FROM [TableEnqComparaison] ";
                        str += "INNER JOIN  enqueteslibelle ON [TableEnqComparaison].code = enqueteslibelle.numReferenceRec_d05_00 ";
                        str += "WHERE [TableEnqComparaison].statut =0 ;";
                        Cmd.CommandText = str;
                        Sdr = Cmd.ExecuteReader();
                        // Creates or truncates FicRapportEnqNouveaux.
                        fichierLog = new StreamWriter(Rapports.FicRapportEnqNouveaux, false, System.Text.Encoding.Default);
                        fichierLog.WriteLine("Liste des nouvelles enquêtes importées depuis le fichier exporté par l'ANAP :\n");
                        while (Sdr.Read())
                        {
                            // One survey code per line.
                            fichierLog.WriteLine(Sdr[0].ToString());
                        }
                    }
                    return true;
                }
                else
                {
                    return true;
                }

            }
            catch (Exception e)
            {

                string str;
                // Builds the warning for a failure in the statut 0 survey check.
                str = "Erreur lors de la mise à jour de la table TableEnqComparaison "; 
                str += "(constatation de l'arrivée de nouveaux OPR) : ";
                str = str + System.Environment.NewLine + System.Environment.NewLine + e.Message;
                MessageBox.Show(str, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                if (Sdr != null)
                {
                    Sdr.Close();
                }
                if (fichierLog != null)
                {
                    fichierLog.Close();
                }
                if (Cmd != null)
                {
                    Cmd.Dispose();
                }
                if (DbDonnees != null)
                {
                    DbDonnees.Close(); //bidouille pour forcer la suppression in fine du fichier SQLite
                }
            }
        }

        /// <summary>
        /// Statut 2 counterpart for TableEnqComparaison and the last call of
        /// MajDonneesComparaisons. It fills Compteurs.NbEnqSupprimes and
        /// Rapports.FicRapportEnqSupprimes, and its true result lets the whole sequence return
        /// true.
        /// </summary>
        private static bool MajDonneesEnqSupprimes()
        {
            SQLiteConnection DbDonnees = null;
            SQLiteCommand Cmd = null;
            SQLiteDataReader Sdr = null;
            StreamWriter fichierLog = null;

            string str = null;
            try
            {
                string strConnexion;
                strConnexion = "Data Source=";
                strConnexion += paramSQLite.BaseSQLite;
                strConnexion += ";Persist Security Info=False;Cache Size=8192;Journal Mode=Off";

                DbDonnees = new SQLiteConnection(strConnexion);
                DbDonnees.Open();
                Cmd = DbDonnees.CreateCommand();

                // Same flag as the statut 0 survey check. When it is false, this last check
                // succeeds without querying.
                if (MoteurGenrsa.BooleenTableEnqComparaisonExiste)
                {

                    // Counts statut 2 rows still matching numReferenceRec_d05_00.
                    Cmd.CommandText = "SELECT count (*) FROM [TableEnqComparaison] ";
                    Cmd.CommandText += "INNER JOIN  enqueteslibelle ON [TableEnqComparaison].code = enqueteslibelle.numReferenceRec_d05_00 ";
                    Cmd.CommandText += "WHERE [TableEnqComparaison].statut =2 ; ";

                    Sdr = Cmd.ExecuteReader();
                    if (Sdr.Read())
                    {
                        // Holds the statut 2 survey count.
                        Compteurs.NbEnqSupprimes = Convert.ToInt32(Sdr[0]);
                    }
                    Sdr.Close();

                    // Zero leaves any existing FicRapportEnqSupprimes unchanged.
                    if (Compteurs.NbEnqSupprimes > 0)
                    {
                        str = "SELECT TableEnqComparaison.code, enqueteslibelle.LongntexteChapeauFra_d05_00 ";
                        str += "FROM [TableEnqComparaison] ";
                        str += "INNER JOIN  enqueteslibelle ON [TableEnqComparaison].code = enqueteslibelle.numReferenceRec_d05_00 ";
                        str += "WHERE [TableEnqComparaison].statut =2 ; ";
                        Cmd.CommandText = str;
                        Sdr = Cmd.ExecuteReader();
                        // Rewrites the statut 2 survey report from the start.
                        fichierLog = new StreamWriter(Rapports.FicRapportEnqSupprimes, false, System.Text.Encoding.Default);
                        fichierLog.WriteLine("Liste des enquêtes supprimées :\n");
                        while (Sdr.Read())
                        {
                            // Writes the code column only.
                            fichierLog.WriteLine(Sdr[0].ToString());
                        }
                    }
                    return true;
                }
                else
                {
                    return true;
                }

            }
            catch (Exception e)
            {

                // Replaces str with the error text before showing it and returning false.
                str = "Erreur lors de la mise à jour de la table TableEnqComparaison "; 
                str += "(constatation de la suppression de code OPR du base DMI) : ";
                str = str + System.Environment.NewLine + System.Environment.NewLine + e.Message;
                MessageBox.Show(str, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                // Same release order as in the other checks: the open reader first, then the
                // writer flush, then the command and the connection.
                if (Sdr != null)
                {
                    Sdr.Close();
                }
                if (fichierLog != null)
                {
                    fichierLog.Close();
                }
                if (Cmd != null)
                {
                    Cmd.Dispose();
                }
                if (DbDonnees != null)
                {
                    DbDonnees.Close(); //bidouille pour forcer la suppression in fine du fichier SQLite
                }
            }
        }
    }
}
