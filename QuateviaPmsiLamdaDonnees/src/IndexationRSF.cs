using System;
using System.Data.SQLite;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace Quatevia.Pmsi.Lamda.Donnees
{
    /// <summary>
    /// Classe contenant les instructions de création d'index pour les tables SQLite
    /// </summary>
    public class IndexationRSF
    {

        /// <summary>
        /// Encadre un identifiant SQLite entre guillemets doubles
        /// </summary>
        private static string EchapperIdentifiant(string nom)
        {
            // Doubles any embedded quote and wraps the name in double quotes, so a name such as
            // a"b becomes "a""b" and stays one identifier. A null name yields "", an empty
            // identifier.
            return "\"" + (nom ?? string.Empty).Replace("\"", "\"\"") + "\"";
        }

        /// <summary>
        /// Index générique pour toutes les tables , idem à la table TraArchive
        /// nb: on découpe en fonction du type pour faciliter le travail d'indexation asynchrone
        /// </summary>
        /// <param name="maConnexion"></param>
        /// <param name="NomTable">table sur laquelle il faut indexer</param>
        /// <param name="Type">indexation complet, archive , temp, tempCtl</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)] public static bool CreationIndexGenerique(SQLiteConnection maConnexion, string NomTable, string Type)
        {
            // Declared outside the try so the finally block can dispose it even when CreateCommand
            // or a statement throws.
            SQLiteCommand maCommande = null;
            try
            {
                maCommande = maConnexion.CreateCommand();
                // Index names carry the Type suffix because SQLite index names are unique per
                // database, not per table; with no suffix a second table would silently skip
                // creation under IF NOT EXISTS. For example Type "archive" gives
                // IndexNumPmsiarchive.
                maCommande.CommandText = "CREATE INDEX IF NOT EXISTS " + EchapperIdentifiant("IndexNumPmsi" + Type) + " ON " + EchapperIdentifiant(NomTable) + "(NumPmsi ASC)";
                // Statements run one by one with no transaction, so a failure part way leaves the
                // earlier indexes in place; IF NOT EXISTS makes a rerun skip them.
                maCommande.ExecuteNonQuery();

                maCommande.CommandText = "CREATE INDEX IF NOT EXISTS " + EchapperIdentifiant("IndexIdRss" + Type) + " ON " + EchapperIdentifiant(NomTable) + "(IdRss ASC)";
                maCommande.ExecuteNonQuery();

                maCommande.CommandText = "CREATE INDEX IF NOT EXISTS " + EchapperIdentifiant("IndexNoLigne" + Type) + " ON " + EchapperIdentifiant(NomTable) + "(NoLigne ASC)";
                maCommande.ExecuteNonQuery();

                maCommande.CommandText = "CREATE INDEX IF NOT EXISTS " + EchapperIdentifiant("IndexTypeSeg" + Type) + " ON " + EchapperIdentifiant(NomTable) + "(TypeSegment ASC)";
                maCommande.ExecuteNonQuery();

                maCommande.CommandText = "CREATE INDEX IF NOT EXISTS " + EchapperIdentifiant("IndexFiness" + Type) + " ON " + EchapperIdentifiant(NomTable) + "(Finess ASC)";
                maCommande.ExecuteNonQuery();

                // Five indexes are built here, one more than the fixed-table methods, which do not
                // index Finess.
                return true;
            }
            catch (Exception ex)
            {
                // Failure is reported to the user by a modal dialog and a false return, not by
                // rethrowing, so callers must check the result. This blocks the calling thread
                // until dismissed.
                string messErr = "Une erreur est survenue lors de la création sur la table " + Type + Environment.NewLine + Environment.NewLine + Environment.NewLine;
                // Récupération l'erreur que la fonction soit réussie ou non
                messErr = messErr + Environment.NewLine + Environment.NewLine;
                messErr = messErr + ex.Message;
                // The title runs Type straight after "table" with no space.
                MessageBox.Show(messErr, "Lamda - Message d'Alerte index table" + Type, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                // Null only when CreateCommand itself failed, for example on a null connection.
                if (maCommande != null)
                {
                    maCommande.Dispose();
                }
            }
        }

        /// <summary>
        /// indexation de la table tmpActesArchive
        /// </summary>
        /// <param name="maConnexion"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)] public static bool CreationIndexArchiveTemp(SQLiteConnection maConnexion)
        {
            // Indexes the fixed table tmpArchive; the connection must already be open and the
            // table must exist, or the first statement throws and the dialog is shown.
            SQLiteCommand maCommande = null;
            try
            {
                maCommande = maConnexion.CreateCommand();
                // Mettre des indexes
                // NUMPMSI     corrigé
                maCommande.CommandText = "CREATE INDEX IF NOT EXISTS IndexNumPmsi ON tmpArchive(NumPmsi ASC)";
                maCommande.ExecuteNonQuery();

                maCommande.CommandText = "CREATE INDEX IF NOT Exists IndexIdRss ON tmpArchive(IdRss ASC)";
                maCommande.ExecuteNonQuery();

                maCommande.CommandText = "CREATE INDEX IF NOT EXISTS IndexNoLigne ON tmpArchive(NoLigne ASC)";
                maCommande.ExecuteNonQuery();

                maCommande.CommandText = "CREATE INDEX IF NOT EXISTS IndexTypeSeg ON tmpArchive(TypeSegment ASC)";
                maCommande.ExecuteNonQuery();

                // Only four indexes are built; Finess is not indexed on this table.
                return true;
            }
            catch (Exception ex)
            {
                string messErr = "Une erreur est survenue lors de la création sur la table des fichiers d'Archive temporaire (T1)" + Environment.NewLine + Environment.NewLine + Environment.NewLine;
                // Récupération l'erreur que la fonction soit réussie ou non
                messErr = messErr + Environment.NewLine + Environment.NewLine;
                messErr = messErr + ex.Message;
                MessageBox.Show(messErr, "Lamda - Message d'Alerte index Table T1", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                if (maCommande != null)
                {
                    maCommande.Dispose();
                }
            }
        }

        /// <summary>
        /// indexation de la table tmpActesComplet
        /// </summary>
        /// <param name="maConnexion"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)] public static bool CreationIndexCompletTemp(SQLiteConnection maConnexion)
        {
            // Same four indexes as the archive method, on tmpComplet, with names suffixed by the
            // table name.
            SQLiteCommand maCommande = null;
            //  Actes complets avec Actes Anesthésiques
            try
            {
                maCommande = maConnexion.CreateCommand();

                // Mettre des indexes
                // NUMPMSI     corrigé
                maCommande.CommandText = "CREATE INDEX IF NOT EXISTS IndexNumPmsi_tmpComplet ON tmpComplet(NumPmsi ASC)";
                maCommande.ExecuteNonQuery();

                maCommande.CommandText = "CREATE INDEX IF NOT Exists IndexIdRss_tmpComplet ON tmpComplet(IdRss ASC)";
                maCommande.ExecuteNonQuery();

                maCommande.CommandText = "CREATE INDEX IF NOT EXISTS IndexNoLigne_tmpComplet ON tmpComplet(NoLigne ASC)";
                maCommande.ExecuteNonQuery();

                maCommande.CommandText = "CREATE INDEX IF NOT EXISTS IndexTypeSeg_tmpComplet ON tmpComplet(TypeSegment ASC)";
                maCommande.ExecuteNonQuery();

                return true;
            }
            catch (Exception ex)
            {
                string messErr = "Une erreur est survenue lors de la création sur la table de travail (T3) RSC + RSS" + Environment.NewLine + Environment.NewLine + Environment.NewLine;
                // Récupération l'erreur que la fonction soit réussie ou non
                messErr = messErr + Environment.NewLine + Environment.NewLine;
                messErr = messErr + ex.Message;
                // The dialog title names T1 even though this table is described as T3.
                MessageBox.Show(messErr, "Lamda - Message d'Alerte index Table T1", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                if (maCommande != null)
                {
                    maCommande.Dispose();
                }
            }
        }

        /// <summary>
        /// indexation de la table tmpActesModifies
        /// </summary>
        /// <param name="maConnexion"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)] public static bool CreationIndexTempCtl(SQLiteConnection maConnexion)
        {
            // Indexes tmpModifies with names suffixed by the table name, so they stay distinct
            // from the other tables' indexes.
            SQLiteCommand maCommande = null;

            try
            {
                maCommande = maConnexion.CreateCommand();

                // Mettre des indexes
                // NUMPMSI     corrigé
                maCommande.CommandText = "CREATE INDEX IF NOT EXISTS IndexNumPmsi_tmpModifies ON tmpModifies(NumPmsi ASC)";
                maCommande.ExecuteNonQuery();

                maCommande.CommandText = "CREATE INDEX IF NOT Exists IndexIdRss_tmpModifies ON tmpModifies(IdRss ASC)";
                maCommande.ExecuteNonQuery();

                maCommande.CommandText = "CREATE INDEX IF NOT EXISTS IndexNoLigne_tmpModifies ON tmpModifies(NoLigne ASC)";
                maCommande.ExecuteNonQuery();

                maCommande.CommandText = "CREATE INDEX IF NOT EXISTS IndexTypeSeg_tmpModifies ON tmpModifies(TypeSegment ASC)";
                maCommande.ExecuteNonQuery();

                return true;
            }
            catch (Exception ex)
            {
                // Same error pattern: the message is shown and false is returned, with indexes
                // created before the failure left in place.
                string messErr = "Une erreur est survenue lors de la création sur la table de travail (T3,Pgmes) RSF récupérés " + Environment.NewLine + Environment.NewLine + Environment.NewLine;
                // Récupération l'erreur que la fonction soit réussie ou non
                messErr = messErr + Environment.NewLine + Environment.NewLine;
                messErr = messErr + ex.Message;
                MessageBox.Show(messErr, "Lamda - Message d'Alerte index Table T1", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                if (maCommande != null)
                {
                    maCommande.Dispose();
                }
            }
        }
    }
}
