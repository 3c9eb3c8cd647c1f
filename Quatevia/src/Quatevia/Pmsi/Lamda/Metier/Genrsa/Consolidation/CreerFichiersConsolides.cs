/*
 * Writes a set of consolidated text files from the SQLite base named by paramSQLite.BaseSQLite,
 * with one query per output file, plus a copy of a UM file. GenererConsolides runs the steps in a
 * fixed order and stops at the first one that returns false, so later files are not written in
 * that run. Each helper opens its own connection and runs a SELECT DISTINCT ordered by Numero. It
 * then writes the first column of every row as one line to a path taken from MoteurGenrsa,
 * overwriting that file. Helpers turn their own errors into a message box and false; other
 * exceptions propagate to the caller.
 */
using Quatevia.Pmsi.Utils;
using System;
using System.Data.SQLite;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using Quatevia.Pmsi.Lamda.Donnees;

namespace Quatevia.Pmsi.Lamda.Metier.Genrsa.Consolidation
{
    public class CreerFichiersConsolides
    {
        /// <summary>
        /// Returns true only when every step reports success. For example, if CreerTRAConsolide
        /// fails, the RSA and STA files have already been written, but LEG, ANO, UM, RSS and all
        /// later files are left as they were.
        /// </summary>
        public static bool GenererConsolides()
        {
            try
            {
                // Consolidation des fichiers

                #region RSA
                // consolidation du fichier RSA
                if (!CreerRSAConsolide())
                    return false;
                #endregion

                #region STA
                // consolidation du fichier STA
                if (!CreerSTAConsolide())
                    return false;
                #endregion

                #region TRA
                // consolidation du fichier TRA
                if (!CreerTRAConsolide())
                    return false;
                #endregion

                #region LEG
                // consolidation du fichier LEG
                if (!CreerLEGConsolide())
                    return false;
                #endregion

                #region ANO
                // consolidation du fichier ANO
                if (!CreerANOConsolide())
                    return false;
                #endregion

                #region UM
                // consolidation du fichier UM
                if (System.IO.File.Exists(MoteurGenrsa.FichierUM))
                {
                    // The UM file comes from FichierUM when it exists, otherwise from
                    // FicUMArchiveOut. The copy's outcome is not checked, so this step never ends
                    // the sequence by returning false.
                    Fichier.CopieFic(MoteurGenrsa.FichierUM, MoteurGenrsa.FichierUMConsolide);
                }
                else
                {
                    Fichier.CopieFic(MoteurGenrsa.FicUMArchiveOut, MoteurGenrsa.FichierUMConsolide);
                }
                #endregion

                #region RSS
                // consolidation du fichier RSS
                if (!CreerRSSConsolide())
                    return false;
                #endregion

                #region MED
                // consolidation du fichier MED 
                if (!CreerANConsolide("Mono_MED", MoteurGenrsa.FichierMEDConsolide))
                    return false;
                #endregion

                #region DMI
                // consolidation du fichier DMI 
                if (!CreerANConsolide("Mono_DMI", MoteurGenrsa.FichierDMIConsolide))
                    return false;
                #endregion

                #region PO
                // consolidation du fichier PO
                if (!CreerANConsolide("Mono_PO", MoteurGenrsa.FichierPOConsolide))
                    return false;
                #endregion

                #region PIE
                // consolidation du fichier PIE
                if (!CreerANConsolide("Mono_PIE", MoteurGenrsa.FichierPIEConsolide))
                    return false;
                #endregion

                #region Diap
                // consolidation du fichier DIAP
                if (!CreerANConsolide("Mono_DIAP", MoteurGenrsa.FichierDiapConsolide))
                    return false;
                #endregion

                #region MEDATU
                // consolidation du fichier MEDATU 
                if (!CreerANConsolide("Mono_MEDATU", MoteurGenrsa.FichierMEDAtuConsolide))
                    return false;
                #endregion

                #region MEDTHROMBO
                // consolidation du fichier MEDTHROMBO 
                if (!CreerANConsolide("Mono_MEDTHROMBO", MoteurGenrsa.FichierMEDThromboConsolide))
                    return false;
                #endregion

                #region ORP
                // consolidation du fichier ORP 
                if (!CreerANConsolide("Mono_ORP", MoteurGenrsa.FichierORPConsolide))
                    return false;
                #endregion

                #region ProthesePIP
                // consolidation du fichier ProthesePIP 
                if (!CreerANConsolide("Mono_ProthesePIP", MoteurGenrsa.FichierProthesePIPConsolide))
                    return false;
                #endregion

                #region Enquête SSR
                // consolidation du fichier Enquête SSR 
                if (!CreerANConsolide("Mono_Enq", MoteurGenrsa.FichierEnqConsolide))
                    return false;
                #endregion

                // Reaching this line means the six query helpers and all ten CreerANConsolide
                // tables each returned true.
                return true;
            }
            catch (Exception ex)
            {
                // Any exception not already caught inside a helper leaves GenererConsolides here.
                // Unlike the helpers, this method shows no message and does not convert the
                // failure into false.
                throw ex;
            }
        }

        /// <summary>
        /// Reads Mono_ResultatRSA rows whose Numero_Sequentiel is '1', keeping one row per distinct
        /// combination of the listed fields. The rows are sorted by Numero, and the first field of
        /// each row is written as one line of FichierRSAConsolide.
        /// </summary>
        private static bool CreerRSAConsolide()
        {
            SQLiteConnection connexion = null;
            SQLiteCommand requete = null;
            SQLiteDataReader res = null;

            StreamWriter sw = null;

            // DISTINCT compares all these columns together. Two rows that share a Numero but
            // differ in, say, Duree_Sejour both survive, so that Numero is written twice. Only the
            // first column, Numero, reaches the file.
            string champs = @"Numero,Duree_Sejour,Jour_De_Sejour,Nombre_Zeros,Type_Racine,Finess_Geo,Finess_Juridique,Entree_IVG,
                                Entree_Mode,Nb_Acte_Classant,Age_Jour,Age,Age_Gestationnel,Date_Naissance,Date_Sortie,Date_Entree,Numero_Administratif,
                                Poids_Naissance, Nombre_Sessions,Sexe,T2A,Cmd, Code_Postal_Residence, Code_Soins_Palliatifs, Code_Area, Code_Mode_Sortie,
                                Premiere_Activite_Externe, Derniere_Activite_Externe, Valorisee_Complementaire, Autorisation_Exp_Org, IGS2, Soins_Intensifs_Reanimation";

            try
            {
                // Each helper opens its own connection to the same base. The foreign keys setting
                // applies to this connection only and does not change what a SELECT returns.
                String chaineConnexion = @"Data Source=" + paramSQLite.BaseSQLite + @";Version=3;foreign keys=True;";
                connexion = new SQLiteConnection(chaineConnexion);
                connexion.Open();
                requete = connexion.CreateCommand();
                requete.CommandText = @"select distinct " + champs + @" FROM Mono_ResultatRSA Where Numero_Sequentiel = '1' Order By Numero";
                requete.CommandText += " ";
                res = requete.ExecuteReader();
                // The writer is created only after the query has run, so a query error leaves an
                // existing output file untouched. Once created, append=false truncates the file.
                sw = new StreamWriter(MoteurGenrsa.FichierRSAConsolide, false, System.Text.Encoding.Default);

                while (res.Read())
                {
                    // res[0] is the first selected column. A NULL there yields DBNull, whose
                    // ToString is an empty string, so the file gets a blank line.
                    sw.WriteLine(res[0].ToString());
                }

                // The finally block still runs after this return, and closing sw flushes any
                // buffered lines to disk.
                return true;
            }
            catch (Exception ex)
            {
                string msg = "Erreur lors de la fusion des fichiers RSA ordonnancés.";
                msg += Environment.NewLine + Environment.NewLine + ex.Message;

                // If the failure happens in the middle of the loop, the file keeps the lines
                // written so far, flushed when sw closes. The false returned here stops
                // GenererConsolides.
                MessageBox.Show(msg, "Génrsa Bases de données", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                // Every object is null-checked because any earlier step may have failed before it
                // was created. The reader is closed before its command is disposed and its
                // connection closed.
                if (res !=null)
                    res.Close();
                if (sw != null)
                    sw.Close();
                if (requete!=null)
                    requete.Dispose();
                if (connexion!=null)
                    connexion.Close();
            }
        }

        /// <summary>
        /// Uses the same filter on Mono_ResultatRSA as the RSA step but selects Numero and
        /// Type_RSA. A Numero appearing with two different Type_RSA values gives two identical
        /// lines in FichierANOConsolide.
        /// </summary>
        private static bool CreerANOConsolide()
        {
            SQLiteConnection connexion = null;
            SQLiteCommand requete = null;
            SQLiteDataReader res = null;

            StreamWriter sw = null;

            string champs = @"Numero,Type_RSA";

            try
            {
                String chaineConnexion = @"Data Source=" + paramSQLite.BaseSQLite + @";Version=3;foreign keys=True;";
                connexion = new SQLiteConnection(chaineConnexion);
                connexion.Open();
                requete = connexion.CreateCommand();
                requete.CommandText = @"select distinct " + champs + @" FROM Mono_ResultatRSA Where Numero_Sequentiel = '1' Order By Numero";
                requete.CommandText += " ";
                res = requete.ExecuteReader();
                sw = new StreamWriter(MoteurGenrsa.FichierANOConsolide, false, System.Text.Encoding.Default);

                while (res.Read())
                {
                    sw.WriteLine(res[0].ToString());
                }

                return true;
            }
            catch (Exception ex)
            {
                // The message text differs per helper, which is the only way the user can tell
                // which file failed.
                string msg = "Erreur lors de la fusion des fichiers RSA-ANO.";
                msg += Environment.NewLine + Environment.NewLine + ex.Message;

                MessageBox.Show(msg, "Génrsa Bases de données", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                if (res !=null)
                    res.Close();
                if (sw != null)
                    sw.Close();
                if (requete!=null)
                    requete.Dispose();
                if (connexion!=null)
                    connexion.Close();
            }
        }

        /// <summary>
        /// Uses the same filter on Mono_ResultatRSA with Numero and Numero_LEG. Each distinct
        /// Numero_LEG for a given Numero adds another line carrying that Numero to
        /// FichierLEGConsolide.
        /// </summary>
        private static bool CreerLEGConsolide()
        {
            SQLiteConnection connexion = null;
            SQLiteCommand requete = null;
            SQLiteDataReader res = null;

            StreamWriter sw = null;

            string champs = @"Numero,Numero_LEG";

            try
            {
                String chaineConnexion = @"Data Source=" + paramSQLite.BaseSQLite + @";Version=3;foreign keys=True;";
                connexion = new SQLiteConnection(chaineConnexion);
                connexion.Open();
                requete = connexion.CreateCommand();
                requete.CommandText = @"select distinct " + champs + @" FROM Mono_ResultatRSA Where Numero_Sequentiel = '1' Order By Numero";
                requete.CommandText += " ";
                res = requete.ExecuteReader();
                sw = new StreamWriter(MoteurGenrsa.FichierLEGConsolide, false, System.Text.Encoding.Default);

                while (res.Read())
                {
                    sw.WriteLine(res[0].ToString());
                }

                return true;
            }
            catch (Exception ex)
            {
                string msg = "Erreur lors de la fusion des fichiers RSA-LEG.";
                msg += Environment.NewLine + Environment.NewLine + ex.Message;

                MessageBox.Show(msg, "Génrsa Bases de données", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                if (res !=null)
                    res.Close();
                if (sw != null)
                    sw.Close();
                if (requete!=null)
                    requete.Dispose();
                if (connexion!=null)
                    connexion.Close();
            }
        }

        /// <summary>
        /// Reads Mono_STA_Information with no Numero_Sequentiel filter, using DISTINCT over Numero,
        /// Duree_Sejour and Nombre_Zeros. The first column of each row, sorted by Numero, goes to
        /// FichierSTAConsolide.
        /// </summary>
        private static bool CreerSTAConsolide()
        {
            SQLiteConnection connexion = null;
            SQLiteCommand requete = null;
            SQLiteDataReader res = null;

            StreamWriter sw = null;

            string champs = @"Numero,Duree_Sejour,Nombre_Zeros";

            try
            {
                String chaineConnexion = @"Data Source=" + paramSQLite.BaseSQLite + @";Version=3;foreign keys=True;";
                connexion = new SQLiteConnection(chaineConnexion);
                connexion.Open();
                requete = connexion.CreateCommand();
                // Runs in GenererConsolides right after the RSA step, so a failure here leaves the
                // RSA file written but nothing after it.
                requete.CommandText = @"select distinct " + champs + @" FROM Mono_STA_Information Order By Numero";
                requete.CommandText += " ";
                res = requete.ExecuteReader();
                sw = new StreamWriter(MoteurGenrsa.FichierSTAConsolide, false, System.Text.Encoding.Default);

                while (res.Read())
                {
                    sw.WriteLine(res[0].ToString());
                }

                return true;
            }
            catch (Exception ex)
            {
                string msg = "Erreur lors de la fusion des fichiers RSA-STA.";
                msg += Environment.NewLine + Environment.NewLine + ex.Message;

                MessageBox.Show(msg, "Génrsa Bases de données", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                if (res !=null)
                    res.Close();
                if (sw != null)
                    sw.Close();
                if (requete!=null)
                    requete.Dispose();
                if (connexion!=null)
                    connexion.Close();
            }
        }

        /// <summary>
        /// Reads Mono_TRA_Information, using DISTINCT over Numero, Nombre_Seances and Nombre_Zeros,
        /// and writes the first column of each row to FichierTRAConsolide in Numero order.
        /// </summary>
        private static bool CreerTRAConsolide()
        {
            SQLiteConnection connexion = null;
            SQLiteCommand requete = null;
            SQLiteDataReader res = null;

            StreamWriter sw = null;

            string champs = @"Numero,Nombre_Seances,Nombre_Zeros";

            try
            {
                String chaineConnexion = @"Data Source=" + paramSQLite.BaseSQLite + @";Version=3;foreign keys=True;";
                connexion = new SQLiteConnection(chaineConnexion);
                connexion.Open();
                requete = connexion.CreateCommand();
                // An empty table still succeeds: the loop runs zero times and an empty file
                // replaces any previous one.
                requete.CommandText = @"select distinct " + champs + @" FROM Mono_TRA_Information Order By Numero";
                requete.CommandText += " ";
                res = requete.ExecuteReader();
                sw = new StreamWriter(MoteurGenrsa.FichierTRAConsolide, false, System.Text.Encoding.Default);

                while (res.Read())
                {
                    sw.WriteLine(res[0].ToString());
                }

                return true;
            }
            catch (Exception ex)
            {
                string msg = "Erreur lors de la fusion des fichiers RSA-TRA.";
                msg += Environment.NewLine + Environment.NewLine + ex.Message;

                MessageBox.Show(msg, "Génrsa Bases de données", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                if (res !=null)
                    res.Close();
                if (sw != null)
                    sw.Close();
                if (requete!=null)
                    requete.Dispose();
                if (connexion!=null)
                    connexion.Close();
            }
        }

        /// <summary>
        /// Reads Mono_RSS_Information, using DISTINCT over Numero, Nombre_Seances and Indice. This
        /// step runs after the UM copy, and its first column goes to FichierRSSConsolide.
        /// </summary>
        private static bool CreerRSSConsolide()
        {
            SQLiteConnection connexion = null;
            SQLiteCommand requete = null;
            SQLiteDataReader res = null;

            StreamWriter sw = null;

            string champs = @"Numero,Nombre_Seances,Indice";

            try
            {
                String chaineConnexion = @"Data Source=" + paramSQLite.BaseSQLite + @";Version=3;foreign keys=True;";
                connexion = new SQLiteConnection(chaineConnexion);
                connexion.Open();
                requete = connexion.CreateCommand();
                // Order By Numero follows the column's storage type. Text values sort character by
                // character, so '10' comes before '9'.
                requete.CommandText = @"select distinct " + champs + @" FROM Mono_RSS_Information Order By Numero";
                requete.CommandText += " ";
                res = requete.ExecuteReader();
                sw = new StreamWriter(MoteurGenrsa.FichierRSSConsolide, false, System.Text.Encoding.Default);

                while (res.Read())
                {
                    sw.WriteLine(res[0].ToString());
                }

                return true;
            }
            catch (Exception ex)
            {
                string msg = "Erreur lors de la fusion des fichiers RSA-RSS.";
                msg += Environment.NewLine + Environment.NewLine + ex.Message;

                MessageBox.Show(msg, "Génrsa Bases de données", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                if (res != null)
                    res.Close();
                if (sw != null)
                    sw.Close();
                if (requete != null)
                    requete.Dispose();
                if (connexion != null)
                    connexion.Close();
            }
        }

        /// <summary>
        /// Generic form of the other helpers: it copies the first column of every distinct row of
        /// TableDeClassement, ordered by Numero, to the file named by Consoli. The table needs a
        /// Numero column, or the query fails and false is returned after the message.
        /// </summary>
        private static bool CreerANConsolide(string TableDeClassement, string Consoli)
        {
            SQLiteConnection connexion = null;
            SQLiteCommand requete = null;
            SQLiteDataReader res = null;

            StreamWriter sw = null;

            try
            {
                String chaineConnexion = @"Data Source=" + paramSQLite.BaseSQLite + @";Version=3;foreign keys=True;";
                connexion = new SQLiteConnection(chaineConnexion);
                connexion.Open();
                requete = connexion.CreateCommand();
                // TableDeClassement is concatenated straight into the SQL text, so it has to be a
                // plain table name; GenererConsolides passes fixed Mono_ names. With DISTINCT *,
                // two rows count as different if any column differs, and res[0] is whichever
                // column the table defines first.
                requete.CommandText = @"select distinct * " + @" FROM " + TableDeClassement + @" Order By Numero";
                requete.CommandText += " ";
                res = requete.ExecuteReader();
                // Consoli is the full output path, opened for overwrite with the system default
                // encoding like the other consolidated files.
                sw = new StreamWriter(Consoli, false, System.Text.Encoding.Default);

                while (res.Read())
                {
                    sw.WriteLine(res[0].ToString());
                }

                return true;
            }
            catch (Exception ex)
            {
                // The message does not name the table, so the same text is shown for whichever of
                // the ten tables failed.
                string msg = "Erreur lors de la fusion des fichiers.";
                msg += Environment.NewLine + Environment.NewLine + ex.Message;

                MessageBox.Show(msg, "Génrsa Bases de données", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                // The cleanup order matches the other helpers, so the partial output is flushed
                // before the connection closes.
                if (res != null)
                    res.Close();
                if (sw != null)
                    sw.Close();
                if (requete != null)
                    requete.Dispose();
                if (connexion != null)
                    connexion.Close();
            }
        }
    }
}
