/*
 * Builds the text export files for one run from the local SQLite base named by
 * paramSQLite.BaseSQLite, then builds the modifications file. Generer runs three phases in a fixed
 * order: GenererAfter, GenererBefore, then GenererLamdaModif. The first two phases call one
 * private step per file, time each step through Suivi and log it with Suivi.Renseigne. Most steps
 * open their own connection, run one or two SELECTs and turn every row into a line carrying a
 * zero-padded 10-character sequence, usually prefixed with Moteur.ChaineNoFiness. The steps share
 * one piece of state, MoteurGenrsa.CompteurReindexationRsa: GenererRSAAfter raises it once per RSA
 * line, and every before step that appends RSS_COD rows adds it to their sequence. Any step that
 * throws shows a message box and returns false, which stops the whole chain.
 */
#region Assemblyes
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Data.SQLite;
using Quatevia.Pmsi.Lamda.Donnees;
using System.Runtime.CompilerServices;

using Quatevia.Pmsi.Lamda.Metier.Genrsa;



#endregion

namespace Quatevia.Pmsi.Lamda.Metier.Genrsa.Export
{
    /// <summary>
    /// Writes the modified-run ("after") and reference-run ("before") export files from the local
    /// SQLite base, then writes the modifications file. Each line is prefixed with the facility
    /// identifier, and sequence numbers are re-indexed.
    /// </summary>
    internal class CreerFichiersExport
    {
        /// <summary>
        /// Returns true only when all three phases return true. A false leaves every file written
        /// by earlier steps on disk as it is, and nothing is rolled back. Like the other methods
        /// here, it is marked MethodImplOptions.NoInlining, so the JIT keeps it as a separate
        /// method instead of merging it into its caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool Generer()
        {
            // The order matters: the after files fill CompteurReindexationRsa, which the before
            // files use as an offset. The modifications file is written last. Any step returning
            // false stops the rest.
            if (!GenererAfter())
            {
                return false;
            }

            if (!GenererBefore())
            {
                // Reaching this return means the after files are complete, while the before files
                // may be partial, since a before step can fail after earlier before files were
                // written.
                return false;
            }

            if (!GenererLamdaModif())
            {
                // At this point both sets of export files exist, and only the modifications file
                // is missing or partial.
                return false;
            }
            // Success means only that no step threw or returned false. The contents of the written
            // files are not checked.
            return true;
        }


        /// <summary>
        /// Runs every after step with one pattern: reset Suivi.DateHeureDebut, call the step, and
        /// on success report the step number from Etapes.Genrsa, its Resource label and the elapsed
        /// time converted by Transformation.ConvertirEnHeures. A step that returns false ends the
        /// phase at once, so that step's own Renseigne call and every later step are skipped.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool GenererAfter()
        {
            //Génère les fichiers résultats d'export (after, before)

            //================ Traitements des RSA ===
            Suivi.DateHeureDebut = DateTime.Now;
            // RSA must come first among the after files, since it alone advances the re-indexing
            // counter.
            if (!GenererRSAAfter())
            {
                // Returning here leaves the counter at the number of RSA lines written before the
                // failure, not at zero.
                return false;
            }
            // Each step resets the start time before running, so the elapsed time logged covers
            // only that step.
            Suivi.Renseigne(Convert.ToInt32(Etapes.Genrsa.GenerationFichiersExportRSAAfter), Resource.GenerationFichiersExportRSAAfter, Transformation.ConvertirEnHeures(Suivi.TempsEcoule));

            //================ Traitements des ANO ===
            Suivi.DateHeureDebut = DateTime.Now;
            // The ANO step neither reads nor changes the counter. It reads RSS_B alone.
            if (!GenererANOAfter())
            {
                return false;
            }
            Suivi.Renseigne(Convert.ToInt32(Etapes.Genrsa.GenerationFichiersExportANOAfter), Resource.GenerationFichiersExportANOAfter, Transformation.ConvertirEnHeures(Suivi.TempsEcoule));

            //================ Traitements des UM ===
            Suivi.DateHeureDebut = DateTime.Now;
            // The UM step does not query the base. It rewrites the file already at
            // MoteurGenrsa.FichierUMAfter, which must exist before this phase starts.
            if (!GenererUMAfter())
            {
                return false;
            }
            Suivi.Renseigne(Convert.ToInt32(Etapes.Genrsa.GenerationFichiersExportUMAfter), Resource.GenerationFichiersExportUMAfter, Transformation.ConvertirEnHeures(Suivi.TempsEcoule));

            //================ Traitements des STA ===
            Suivi.DateHeureDebut = DateTime.Now;
            // STA and LEG select the same RSS_B rows, filtered on VERSION_GROUPAGE, and differ
            // only in layout: STA lines are fixed-width and LEG lines are pipe-separated.
            if (!GenererSTAAfter())
            {
                return false;
            }
            Suivi.Renseigne(Convert.ToInt32(Etapes.Genrsa.GenerationFichiersExportSTAAfter), Resource.GenerationFichiersExportSTAAfter, Transformation.ConvertirEnHeures(Suivi.TempsEcoule));

            //================ Traitements des LEG ===
            Suivi.DateHeureDebut = DateTime.Now;
            if (!GenererLEGAfter())
            {
                return false;
            }
            Suivi.Renseigne(Convert.ToInt32(Etapes.Genrsa.GenerationFichiersExportLEGAfter), Resource.GenerationFichiersExportLEGAfter, Transformation.ConvertirEnHeures(Suivi.TempsEcoule));

            // The index step is mandatory, unlike the comparison steps below, and it is timed like
            // the data steps.
            Suivi.DateHeureDebut = DateTime.Now;
            // The index file is written after the data files. It reads only RSS_index and does not
            // depend on the counter.
            if (!GenererRSAIndexAfter())
            {
                return false;
            }
            Suivi.Renseigne(Convert.ToInt32(Etapes.Genrsa.GenerationFichiersExportRSAIndexAfter), Resource.GenerationFichiersExportRSAIndexAfter, Transformation.ConvertirEnHeures(Suivi.TempsEcoule));

            //================= Comparaison des MED si la base antérieur le permet ==
            if (MoteurGenrsa.BooleenTableMedComparaisonExiste)
            {
                // When a flag is false its family is skipped entirely. No file is opened, so a
                // file left at that path by an earlier run stays untouched.
                Suivi.DateHeureDebut = DateTime.Now;
                // MED rows are the LIG1 lines of COMPARAISON_MED starting with "01". The other
                // optional types read the same table filtered by their own two-character prefix.
                if (!GenererMEDAfter())
                {
                    return false;
                }
                Suivi.Renseigne(Convert.ToInt32(Etapes.Genrsa.GenerationFichiersExportMEDAfter), Resource.GenerationFichiersExportMEDAfter, Transformation.ConvertirEnHeures(Suivi.TempsEcoule));
            }

            //================= Comparaison des DMI si la base antérieur le permet ==
            if (MoteurGenrsa.BooleenTableDMIComparaisonExiste)
            {
                // DMI uses the same COMPARAISON_MED query with its own prefix. Its flag is read
                // again in GenererBefore, so the before file is produced only if the flag still
                // holds at that point.
                Suivi.DateHeureDebut = DateTime.Now;
                if (!GenererDMIAfter())
                {
                    return false;
                }
                Suivi.Renseigne(Convert.ToInt32(Etapes.Genrsa.GenerationFichiersExportDMIAfter), Resource.GenerationFichiersExportDMIAfter, Transformation.ConvertirEnHeures(Suivi.TempsEcoule));
            }

            //================= Comparaison des PO si la base antérieur le permet ==
            if (MoteurGenrsa.BooleenTablePOComparaisonExiste)
            {
                // The PO step follows the same pattern and writes MoteurGenrsa.FichierPOAfter only
                // when its comparison flag is set.
                Suivi.DateHeureDebut = DateTime.Now;
                if (!GenererPOAfter())
                {
                    return false;
                }
                Suivi.Renseigne(Convert.ToInt32(Etapes.Genrsa.GenerationFichiersExportPOAfter), Resource.GenerationFichiersExportPOAfter, Transformation.ConvertirEnHeures(Suivi.TempsEcoule));
            }

            //================= Comparaison des PIE si la base antérieur le permet ==
            if (MoteurGenrsa.BooleenTablePIEComparaisonExiste)
            {
                // The PIE step is gated the same way, and its Renseigne call uses the PIE step
                // number and label.
                Suivi.DateHeureDebut = DateTime.Now;
                if (!GenererPIEAfter())
                {
                    return false;
                }
                Suivi.Renseigne(Convert.ToInt32(Etapes.Genrsa.GenerationFichiersExportPIEAfter), Resource.GenerationFichiersExportPIEAfter, Transformation.ConvertirEnHeures(Suivi.TempsEcoule));
            }

            //================= Comparaison des DIAP si la base antérieur le permet ==
            if (MoteurGenrsa.BooleenTableDiapComparaisonExiste)
            {
                // The DIAP step is driven by BooleenTableDiapComparaisonExiste. The step method
                // and its file path use the mixed-case name Diap.
                Suivi.DateHeureDebut = DateTime.Now;
                if (!GenererDiapAfter())
                {
                    return false;
                }   
                Suivi.Renseigne(Convert.ToInt32(Etapes.Genrsa.GenerationFichiersExportDIAPAfter), Resource.GenerationFichiersExportDIAPAfter, Transformation.ConvertirEnHeures(Suivi.TempsEcoule));
            }

            //================= Comparaison des MED_ATU si la base antérieur le permet ==
            if (MoteurGenrsa.BooleenTableMedAtuComparaisonExiste)
            {
                // The MED_ATU step reads COMPARAISON_MED like the other comparison steps, with its
                // own prefix.
                Suivi.DateHeureDebut = DateTime.Now;
                if (!GenererMEDAtuAfter())
                {
                    return false;
                }
                Suivi.Renseigne(Convert.ToInt32(Etapes.Genrsa.GenerationFichiersExportMEDAtuAfter), Resource.GenerationFichiersExportMEDAtuAfter, Transformation.ConvertirEnHeures(Suivi.TempsEcoule));
            }

            //================= Comparaison des MED_THROMBO si la base antérieur le permet ==
            if (MoteurGenrsa.BooleenTableMedThromboComparaisonExiste)
            {
                // The MED_THROMBO step is gated by BooleenTableMedThromboComparaisonExiste and
                // follows the same timing pattern.
                Suivi.DateHeureDebut = DateTime.Now;
                if (!GenererMEDThromboAfter())
                {
                    return false;
                }
                Suivi.Renseigne(Convert.ToInt32(Etapes.Genrsa.GenerationFichiersExportMEDThromboAfter), Resource.GenerationFichiersExportMEDThromboAfter, Transformation.ConvertirEnHeures(Suivi.TempsEcoule));
            }
            //================= Comparaison des ORP si la base antérieur le permet ==
            if (MoteurGenrsa.BooleenTableOrpComparaisonExiste)
            {
                // The ORP step is the last optional family. A failure here still leaves every
                // earlier after file fully written.
                Suivi.DateHeureDebut = DateTime.Now;
                if (!GenererORPAfter())
                {
                    return false;
                }
                Suivi.Renseigne(Convert.ToInt32(Etapes.Genrsa.GenerationFichiersExportORPAfter), Resource.GenerationFichiersExportORPAfter, Transformation.ConvertirEnHeures(Suivi.TempsEcoule));
            }


            // True here also covers a run in which every optional flag was false and only the six
            // mandatory files were written.
            return true;
        }



        /// <summary>
        /// Mirrors GenererAfter step for step with the same flags, so each family gets a before
        /// file exactly when it got an after file, as long as the flags keep their values between
        /// the two phases. Every step except UM first writes rows from the modified-run tables,
        /// then appends RSS_COD rows shifted by CompteurReindexationRsa.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool GenererBefore()
        {
            //Génère les fichiers résultats d'export (after, before)

            //================ Traitements des RSA ===
            Suivi.DateHeureDebut = DateTime.Now;
              // Every before method that reads RSS_COD depends on the counter left by
              // GenererRSAAfter.
              if (!GenererRSABefore())
            {
                // A failure here leaves the after files complete and the RSA before file partial.
                return false;
            }
            Suivi.Renseigne(Convert.ToInt32(Etapes.Genrsa.GenerationFichiersExportRSABefore), Resource.GenerationFichiersExportRSABefore, Transformation.ConvertirEnHeures(Suivi.TempsEcoule));

            //================ Traitements des ANO ===
            Suivi.DateHeureDebut = DateTime.Now;
            // Like RSA, the ANO step appends RSS_COD rows. It uses the same counter value, which
            // no before step changes.
            if (!GenererANOBefore())
            {
                return false;
            }
            Suivi.Renseigne(Convert.ToInt32(Etapes.Genrsa.GenerationFichiersExportANOBefore), Resource.GenerationFichiersExportANOBefore, Transformation.ConvertirEnHeures(Suivi.TempsEcoule));

            //================ Traitements des UM ===
            Suivi.DateHeureDebut = DateTime.Now;
            // The UM before step copies the archive file first, so FichierUMArchiveOut must exist
            // and FichierUMBefore must not.
            if (!GenererUMBefore())
            {
                return false;
            }
            Suivi.Renseigne(Convert.ToInt32(Etapes.Genrsa.GenerationFichiersExportUMBefore), Resource.GenerationFichiersExportUMBefore, Transformation.ConvertirEnHeures(Suivi.TempsEcoule));

            //================ Traitements des STA ===
            Suivi.DateHeureDebut = DateTime.Now;
            // The STA before step filters RSS_COD on the same VERSION_GROUPAGE value as RSS_B, and
            // it shifts the RSS_COD sequences by the counter.
            if (!GenererStaBefore())
            {
                return false;
            }
            Suivi.Renseigne(Convert.ToInt32(Etapes.Genrsa.GenerationFichiersExportSTABefore), Resource.GenerationFichiersExportSTABefore, Transformation.ConvertirEnHeures(Suivi.TempsEcoule));

            //================ Traitements des Leg ===
            Suivi.DateHeureDebut = DateTime.Now;
            // The LEG before step follows the same rule, with the six-field pipe layout.
            if (!GenererLEGBefore())
            {
                return false;
            }
            Suivi.Renseigne(Convert.ToInt32(Etapes.Genrsa.GenerationFichiersExportLEGBefore), Resource.GenerationFichiersExportLEGBefore, Transformation.ConvertirEnHeures(Suivi.TempsEcoule));

            Suivi.DateHeureDebut = DateTime.Now;
            // Unlike the after index file, the before index file also appends shifted RSS_COD
            // rows.
            if (!GenererRSAIndexBefore())
            {
                return false;
            }
            Suivi.Renseigne(Convert.ToInt32(Etapes.Genrsa.GenerationFichiersExportRSAIndexBefore), Resource.GenerationFichiersExportRSAIndexBefore, Transformation.ConvertirEnHeures(Suivi.TempsEcoule));

            //================= Comparaison des MED si la base antérieur le permet ====
            if (MoteurGenrsa.BooleenTableMedComparaisonExiste)
            {
                Suivi.DateHeureDebut = DateTime.Now;
                // Each optional before step first reads its COMPARAISON_MED rows, then reads
                // RSS_COD rows whose LIG1 starts with the same two-character prefix.
                if (!GenererMEDBefore())
                {
                    return false;
                }
                Suivi.Renseigne(Convert.ToInt32(Etapes.Genrsa.GenerationFichiersExportMEDBefore), Resource.GenerationFichiersExportMEDBefore, Transformation.ConvertirEnHeures(Suivi.TempsEcoule));
            }

            //================= Comparaison des DMI si la base antérieur le permet ====
            if (MoteurGenrsa.BooleenTableDMIComparaisonExiste)
            {
                Suivi.DateHeureDebut = DateTime.Now;
                if (!GenererDMIBefore())
                {
                    return false;
                }
                Suivi.Renseigne(Convert.ToInt32(Etapes.Genrsa.GenerationFichiersExportDMIBefore), Resource.GenerationFichiersExportDMIBefore, Transformation.ConvertirEnHeures(Suivi.TempsEcoule));
            }

            //================= Comparaison des PO si la base antérieur le permet ====
            if (MoteurGenrsa.BooleenTablePOComparaisonExiste)
            {
                Suivi.DateHeureDebut = DateTime.Now;
                if (!GenererPOBefore())
                {
                    return false;
                }
                Suivi.Renseigne(Convert.ToInt32(Etapes.Genrsa.GenerationFichiersExportPOBefore), Resource.GenerationFichiersExportPOBefore, Transformation.ConvertirEnHeures(Suivi.TempsEcoule));
            }

            //================= Comparaison des PIE si la base antérieur le permet ====
            if (MoteurGenrsa.BooleenTablePIEComparaisonExiste)
            {
                Suivi.DateHeureDebut = DateTime.Now;
                if (!GenererPIEBefore())
                {
                    return false;
                }
                Suivi.Renseigne(Convert.ToInt32(Etapes.Genrsa.GenerationFichiersExportPIEBefore), Resource.GenerationFichiersExportPIEBefore, Transformation.ConvertirEnHeures(Suivi.TempsEcoule));
            }

            //================= Comparaison des DIAP si la base antérieur le permet ====
            if (MoteurGenrsa.BooleenTableDiapComparaisonExiste)
            {
                Suivi.DateHeureDebut = DateTime.Now;
                if (!GenererDiapBefore())
                {
                    return false;
                }
                Suivi.Renseigne(Convert.ToInt32(Etapes.Genrsa.GenerationFichiersExportDIAPBefore), Resource.GenerationFichiersExportDIAPBefore, Transformation.ConvertirEnHeures(Suivi.TempsEcoule));
            }

            //================= Comparaison des MED_ATU si la base antérieur le permet =
            if (MoteurGenrsa.BooleenTableMedAtuComparaisonExiste)
            {
                Suivi.DateHeureDebut = DateTime.Now;
                if (!GenererMEDAtuBefore())
                {
                    return false;
                }
                Suivi.Renseigne(Convert.ToInt32(Etapes.Genrsa.GenerationFichiersExportMEDAtuBefore), Resource.GenerationFichiersExportMEDAtuBefore, Transformation.ConvertirEnHeures(Suivi.TempsEcoule));
            }

            //================= Comparaison des MED_THROMBO si la base antérieur le permet =
            if (MoteurGenrsa.BooleenTableMedThromboComparaisonExiste)
            {
                Suivi.DateHeureDebut = DateTime.Now;
                if (!GenererMEDThromboBefore())
                {
                    return false;
                }
                Suivi.Renseigne(Convert.ToInt32(Etapes.Genrsa.GenerationFichiersExportMEDThromboBefore), Resource.GenerationFichiersExportMEDThromboBefore, Transformation.ConvertirEnHeures(Suivi.TempsEcoule));
            }

            //================= Comparaison des ORP si la base antérieur le permet =
            if (MoteurGenrsa.BooleenTableOrpComparaisonExiste)
            {
                Suivi.DateHeureDebut = DateTime.Now;
                if (!GenererORPBefore())
                {
                    return false;
                }
                Suivi.Renseigne(Convert.ToInt32(Etapes.Genrsa.GenerationFichiersExportORPBefore), Resource.GenerationFichiersExportORPBefore, Transformation.ConvertirEnHeures(Suivi.TempsEcoule));
            }

            // Returns true once every step that ran has returned true.
            return true;
        }


        /// <summary>
        /// GenererRSAAfter
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool GenererRSAAfter()
        {
            // The four handles are declared outside try and start as null, so the finally block
            // can close whatever was created before a failure. Each close is guarded because the
            // failure may come before a handle is assigned.
            SQLiteConnection Connexion = null;
            SQLiteCommand Commande = null;
            SQLiteDataReader Lecteur = null;
            StreamWriter Ecrivain = null;

            //Modifie NO_ETA par nofiness en début de ligne.
            //Le numero de sejour est concatene au numero de séquence.
            string LigneEnCours = null;
            // LIKE with a trailing % keeps only LIG1 lines starting with "B". The prefix is a
            // constant, so no outside text reaches the query.
            string Requete = "B";

            try
            {
                // Each step builds its own connection from paramSQLite.BaseSQLite with SQLite
                // version 3. No connection is shared between steps, and each step releases the
                // base in its finally block.
                Connexion = new SQLiteConnection("Data Source=" + paramSQLite.BaseSQLite + ";Version=3;");
                Connexion.Open();
                Commande = Connexion.CreateCommand();
                Commande.CommandText = "SELECT ";
                // Column 1 is the text concatenation of RSS_B.rss_seq and RSS_A.NO_ANO and becomes
                // the new sequence. Column 2 is the raw LIG1 line. In SQLite, || gives NULL if
                // either side is NULL. Such a key reads as DBNull, whose ToString is empty, so it
                // is written as ten zeros.
                Commande.CommandText += "RSS_A.NO_ETA, RSS_B.rss_seq||RSS_A.NO_ANO, RSS_A.LIG1 ";
                Commande.CommandText += "FROM RSS_A ";
                Commande.CommandText += "INNER JOIN RSS_B ";
                // This join matches rss_seq, as the reference query does. Any change to either
                // join alters which rows are exported.
                Commande.CommandText += "ON RSS_A.NO_ETA = RSS_B.NO_ETA AND RSS_A.NO_UM = RSS_B.NO_UM AND RSS_A.rss_seq = RSS_B.rss_seq ";
                // SQLite's LIKE ignores ASCII case by default, so lines starting with a lowercase
                // "b" also match.
                Commande.CommandText += "WHERE RSS_A.LIG1 LIKE '" + Requete + "%' ";
                // The query has no ORDER BY, so lines come in whatever order SQLite returns them,
                // and the counter simply counts them.
                Lecteur = Commande.ExecuteReader();

                // Encoding.Default is the system ANSI code page, so the files' bytes depend on the
                // machine's regional settings. Opening with append set to false truncates any
                // earlier export.
                Ecrivain = new StreamWriter(MoteurGenrsa.FichierRSAAfter, false, System.Text.Encoding.Default);

                // An empty result writes an empty file and leaves the counter unchanged.
                while (Lecteur.Read())
                {
                  // Characters 12 to 21 of LIG1 are replaced by the 10-digit sequence. For
                  // example, rss_seq "12" and NO_ANO "345" give "12345", written as "0000012345".
                  // PadLeft never truncates, so a key longer than 10 characters shifts every later
                  // field. A LIG1 shorter than 22 characters throws, and the export stops.
                  LigneEnCours = Moteur.ChaineNoFiness + Lecteur[2].ToString().Substring(0, 12) + Lecteur[1].ToString().PadLeft(10, '0') + Lecteur[2].ToString().Substring(22);
                  // WriteLine ends each line with Environment.NewLine, which is CR LF on Windows.
                  Ecrivain.WriteLine(LigneEnCours);

                    // This counts every RSA row written to the modified-run file. The
                    // reference-run methods add this count to RSS_COD sequence numbers so the two
                    // sets of numbers do not overlap. Nothing in this class resets it, so calling
                    // Generer twice in one session would carry the count over.
                    MoteurGenrsa.CompteurReindexationRsa++;
                }

                // The return is inside try, so the finally block still runs and flushes the file
                // before the caller receives true.
                return true;
            }
            catch (Exception erreur)
            {
                // Every failure is shown to the user and turned into false, so Generer stops at
                // the first failing step, and the files that follow are not regenerated.
                MessageBox.Show("Erreur d'export : " + System.Environment.NewLine + System.Environment.NewLine + erreur.Message, Resource.TitreFenetreDefaut, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                // The modal message box is shown from the catch block, which runs before finally.
                // The reader, writer and connection therefore stay open while the box waits for
                // the user.
                return false;
            }
            finally
            {
                // The reader is closed before the command is disposed and the connection closed.
                // The writer is closed here too, which flushes its buffer. On failure, a partially
                // written file remains.
                if (Lecteur != null)
                {
                    Lecteur.Close();
                }

                if (Ecrivain != null)
                {
                    Ecrivain.Close();
                }

                if (Commande != null)
                {
                    Commande.Dispose();
                }

                if (Connexion != null)
                {
                    // The connection is closed last, after its reader and command are released.
                    Connexion.Close();
                }
            }
 
        }



        /// <summary>
        /// GenererANOAfter
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool GenererANOAfter()
        {
            // These handles follow the same pattern as the RSA step: they are created inside try
            // and released in finally in the order reader, writer, command, connection.
            SQLiteConnection Connexion = null;
            SQLiteCommand Commande = null;
            SQLiteDataReader Lecteur = null;
            StreamWriter Ecrivain = null;

            //Modifie NOFI en début de ligne.
            string LigneEnCours = null;
            // Only LIG2 values starting with "R" are exported. Because LIKE ignores ASCII case,
            // values starting with "r" are exported too.
            string Requete = "R";

            try
            {
                Connexion = new SQLiteConnection("Data Source=" + paramSQLite.BaseSQLite + ";Version=3;");
                Connexion.Open();
                Commande = Connexion.CreateCommand();
                Commande.CommandText = "SELECT ";
                // The key here is RSS_B.rss_seq followed by RSS_B.NO_ANO, both taken from RSS_B,
                // whereas the RSA step takes NO_ANO from RSS_A. No join is made, so every matching
                // RSS_B row is written even when it has no RSS_A partner.
                Commande.CommandText += "RSS_B.NO_ETA, RSS_B.rss_seq||RSS_B.NO_ANO, RSS_B.LIG2 ";
                Commande.CommandText += "FROM RSS_B ";
                Commande.CommandText += "WHERE RSS_B.LIG2 LIKE '" + Requete + "%' ";
                // There is no ORDER BY, and this step does not change the counter.
                Lecteur = Commande.ExecuteReader();

                Ecrivain = new StreamWriter(MoteurGenrsa.FichierANOAfter, false, System.Text.Encoding.Default);

                // For example, rss_seq "3" and NO_ANO "41" give the key "341", written as
                // "0000000341" over characters 52 to 61. A LIG2 of exactly 62 characters ends
                // right after the new key, because Substring(62) then returns an empty string.
                while (Lecteur.Read())
                {
                	// The ANO sequence sits in columns 52 to 61 of LIG2, so those 10 characters
                	// are swapped for the re-indexed key. A LIG2 shorter than 62 characters
                	// throws, and the export stops.
                	LigneEnCours = Moteur.ChaineNoFiness + Lecteur[2].ToString().Substring(0, 52) + Lecteur[1].ToString().PadLeft(10, '0') + Lecteur[2].ToString().Substring(62);
                    Ecrivain.WriteLine(LigneEnCours);
                }

                // The file is flushed and closed in finally, after this return value is set.
                return true;
            }
            catch (Exception erreur)
            {
                MessageBox.Show("Erreur d'export : " + System.Environment.NewLine + System.Environment.NewLine + erreur.Message, Resource.TitreFenetreDefaut, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                if (Lecteur != null)
                {
                    Lecteur.Close();
                }

                if (Ecrivain != null)
                {
                    Ecrivain.Close();
                }

                if (Commande != null)
                {
                    Commande.Dispose();
                }

                if (Connexion != null)
                {
                    Connexion.Close();
                }
            }
        }


        /// <summary>
        /// GenererUMAfter
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool GenererUMAfter()
        {
            // ligne receives each input line. Both variables start empty and are overwritten
            // before use.
            string ligneModifie = string.Empty;
            string ligne = string.Empty;

            try
            {
                // The copy sits beside the UM file with ".BIS" appended to its full name. For
                // example, "um.txt" becomes "um.txt.BIS".
                string filepath = MoteurGenrsa.FichierUMAfter + ".BIS";

                if (File.Exists(filepath))
                {
                    File.Delete(filepath);
                }

                // The UM file is rewritten in place. It is read from a .BIS copy and written back
                // to the original path, because one file cannot be read and overwritten at the
                // same moment. The stale copy is deleted first, since File.Copy without overwrite
                // throws when the destination exists.
                File.Copy(MoteurGenrsa.FichierUMAfter, filepath);

                // A StreamReader given an explicit encoding still honours a byte-order mark at the
                // start of the copy, if one is present.
                using (StreamReader sr = new StreamReader(filepath, System.Text.Encoding.Default))
                {
                    // Opening the writer with append set to false empties the original file. From
                    // here on, the only complete copy of the input is the .BIS file.
                    using (StreamWriter sw = new StreamWriter(MoteurGenrsa.FichierUMAfter, false, System.Text.Encoding.Default))
                    {
                        // ReadLine drops each line terminator and WriteLine adds
                        // Environment.NewLine. LF-only input therefore comes out with CR LF on
                        // Windows, and a last line without a terminator gains one.
                        while ((ligne = sr.ReadLine()) != null)
                        {
                            // Each line is only prefixed with the facility identifier, with no
                            // column change. An empty file gives an empty file.
                            ligneModifie = Moteur.ChaineNoFiness + ligne;
                            sw.WriteLine(ligneModifie);
                        }
                    }
                }
                // The temporary copy is removed only on success. If an exception occurs, the .BIS
                // file stays on disk and is deleted at the start of the next run.
                if (File.Exists(filepath))
                {
                    // This delete runs only after both using blocks have closed their streams.
                    // Deleting the copy while the reader still held it could fail on Windows.
                    File.Delete(filepath);
                }

                return true;
            }
            catch (Exception erreur)
            {
                 // The catch covers copy, read, write and delete failures alike. The original UM
                 // file may then be empty or partly rewritten, while the full input is still in
                 // the .BIS copy.
                 MessageBox.Show("Erreur d'export : " + System.Environment.NewLine + System.Environment.NewLine + erreur.Message, Resource.TitreFenetreDefaut, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                 return false;
            }
        }


        /// <summary>
        /// GenererMEDAfter
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool GenererMEDAfter()
        {
            // The handles follow the same pattern as the RSA step, with the query text built in a
            // separate string, Requete2, before it is assigned to the command.
            SQLiteConnection Connexion = null;
            SQLiteCommand Commande = null;
            SQLiteDataReader Lecteur = null;
            StreamWriter Ecrivain = null;

            string LigneEnCours = null;

            // The two-character prefix selects this family's LIG1 lines in COMPARAISON_MED. It is
            // the only part of the query that differs between the comparison steps.
            string Requete = "01";


            try
            {
                Connexion = new SQLiteConnection("Data Source=" + paramSQLite.BaseSQLite + ";Version=3;");
                Connexion.Open();
                Commande = Connexion.CreateCommand();
                string Requete2 = "SELECT ";
                // Column 1 is COMPARAISON_MED.rss_seq followed by COMPARAISON_MED.NO_ANO, the same
                // key form used for RSS_B rows. Column 2 is the raw LIG1 line.
                Requete2 += "COMPARAISON_MED.NO_ETA, COMPARAISON_MED.rss_seq||COMPARAISON_MED.NO_ANO, COMPARAISON_MED.LIG1 ";
                Requete2 += "FROM COMPARAISON_MED ";
                Requete2 += "WHERE COMPARAISON_MED.LIG1 LIKE '" + Requete + "%' ";
                // The key is the concatenated text, so rows are ordered as strings. For example,
                // "10" sorts before "9".
                Requete2 += "ORDER BY COMPARAISON_MED.rss_seq||COMPARAISON_MED.NO_ANO ";
                Commande.CommandText = Requete2;
                Lecteur = Commande.ExecuteReader();

                // The file is truncated even when the query returns no rows, so an empty family
                // gives an empty file and no stale content remains.
                Ecrivain = new StreamWriter(MoteurGenrsa.FichierMEDAfter, false, System.Text.Encoding.Default);

                // For example, rss_seq "12" and NO_ANO "7" give the key "127", written as
                // "0000000127" in characters 17 to 26. A LIG1 shorter than 27 characters throws at
                // Substring(27), and the step returns false.
                while (Lecteur.Read())
                {
                	// In the COMPARAISON_MED families the sequence occupies columns 17 to 26 of
                	// LIG1. The same slice is used for every two-digit record type.
                	LigneEnCours = Moteur.ChaineNoFiness + Lecteur[2].ToString().Substring(0, 17) + Lecteur[1].ToString().PadLeft(10, '0') + Lecteur[2].ToString().Substring(27);
                    Ecrivain.WriteLine(LigneEnCours);
                }

                // Success leaves the counter untouched. The comparison families never change it.
                return true;
            }
            catch (Exception erreur)
            {
                MessageBox.Show("Erreur d'export : " + System.Environment.NewLine + System.Environment.NewLine + erreur.Message, Resource.TitreFenetreDefaut, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                if (Lecteur != null)
                {
                    Lecteur.Close();
                }

                if (Ecrivain != null)
                {
                    Ecrivain.Close();
                }

                if (Commande != null)
                {
                    Commande.Dispose();
                }

                if (Connexion != null)
                {
                    Connexion.Close();
                }
            }
        }





        /// <summary>
        /// GenererDMIAfter
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool GenererDMIAfter()
        {
            SQLiteConnection Connexion = null;
            SQLiteCommand Commande = null;
            SQLiteDataReader Lecteur = null;
            StreamWriter Ecrivain = null;

            string LigneEnCours = null;

            // The prefix "02" picks this family out of the shared COMPARAISON_MED table.
            string Requete = "02";


            try
            {
                Connexion = new SQLiteConnection("Data Source=" + paramSQLite.BaseSQLite + ";Version=3;");
                Connexion.Open();
                Commande = Connexion.CreateCommand();
                string Requete2 = "SELECT ";
                Requete2 += "COMPARAISON_MED.NO_ETA, COMPARAISON_MED.rss_seq||COMPARAISON_MED.NO_ANO, COMPARAISON_MED.LIG1 ";
                Requete2 += "FROM COMPARAISON_MED ";
                Requete2 += "WHERE COMPARAISON_MED.LIG1 LIKE '" + Requete + "%' ";
                // As in the MED step, the order is textual on the concatenated key, so it does not
                // follow the numeric value of rss_seq.
                Requete2 += "ORDER BY COMPARAISON_MED.rss_seq||COMPARAISON_MED.NO_ANO ";
                Commande.CommandText = Requete2;
                Lecteur = Commande.ExecuteReader();

                // The output path comes from MoteurGenrsa.FichierDMIAfter. Each line is rewritten
                // with the same 17/27 slice as in the MED step.
                Ecrivain = new StreamWriter(MoteurGenrsa.FichierDMIAfter, false, System.Text.Encoding.Default);

                while (Lecteur.Read())
                {
                	LigneEnCours = Moteur.ChaineNoFiness + Lecteur[2].ToString().Substring(0, 17) + Lecteur[1].ToString().PadLeft(10, '0') + Lecteur[2].ToString().Substring(27);
                    Ecrivain.WriteLine(LigneEnCours);
                }

                return true;
            }
            catch (Exception erreur)
            {
                MessageBox.Show("Erreur d'export : " + System.Environment.NewLine + System.Environment.NewLine + erreur.Message, Resource.TitreFenetreDefaut, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                if (Lecteur != null)
                {
                    Lecteur.Close();
                }

                if (Ecrivain != null)
                {
                    Ecrivain.Close();
                }

                if (Commande != null)
                {
                    Commande.Dispose();
                }

                if (Connexion != null)
                {
                    Connexion.Close();
                }
            }
        }


        /// <summary>
        /// GenererPOAfter
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool GenererPOAfter()
        {
            SQLiteConnection Connexion = null;
            SQLiteCommand Commande = null;
            SQLiteDataReader Lecteur = null;
            StreamWriter Ecrivain = null;

            string LigneEnCours = null;

    // The prefix "03" selects the PO lines of COMPARAISON_MED.
    string Requete = "03";


            try
            {
                Connexion = new SQLiteConnection("Data Source=" + paramSQLite.BaseSQLite + ";Version=3;");
                Connexion.Open();
                Commande = Connexion.CreateCommand();
                string Requete2 = "SELECT ";
                Requete2 += "COMPARAISON_MED.NO_ETA, COMPARAISON_MED.rss_seq||COMPARAISON_MED.NO_ANO, COMPARAISON_MED.LIG1 ";
                Requete2 += "FROM COMPARAISON_MED ";
                Requete2 += "WHERE COMPARAISON_MED.LIG1 LIKE '" + Requete + "%' ";
                Requete2 += "ORDER BY COMPARAISON_MED.rss_seq||COMPARAISON_MED.NO_ANO ";
                Commande.CommandText = Requete2;
                Lecteur = Commande.ExecuteReader();

                // The writer truncates MoteurGenrsa.FichierPOAfter before any row is read.
                Ecrivain = new StreamWriter(MoteurGenrsa.FichierPOAfter, false, System.Text.Encoding.Default);

                while (Lecteur.Read())
                {
                	// The same rewrite applies: ChaineNoFiness, the first 17 characters of LIG1,
                	// the 10-character key, then the rest of LIG1 from character 27.
                	LigneEnCours = Moteur.ChaineNoFiness + Lecteur[2].ToString().Substring(0, 17) + Lecteur[1].ToString().PadLeft(10, '0') + Lecteur[2].ToString().Substring(27);
                    Ecrivain.WriteLine(LigneEnCours);
                }

                return true;
            }
            catch (Exception erreur)
            {
                MessageBox.Show("Erreur d'export : " + System.Environment.NewLine + System.Environment.NewLine + erreur.Message, Resource.TitreFenetreDefaut, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                if (Lecteur != null)
                {
                    Lecteur.Close();
                }

                if (Ecrivain != null)
                {
                    Ecrivain.Close();
                }

                if (Commande != null)
                {
                    Commande.Dispose();
                }

                if (Connexion != null)
                {
                    Connexion.Close();
                }
            }
        }


        /// <summary>
        /// GenererPIEAfter
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool GenererPIEAfter()
        {
            SQLiteConnection Connexion = null;
            SQLiteCommand Commande = null;
            SQLiteDataReader Lecteur = null;
            StreamWriter Ecrivain = null;

            string LigneEnCours = null;

 	// The prefix "04" selects the PIE lines of COMPARAISON_MED.
 	string Requete = "04";


            try
            {
                Connexion = new SQLiteConnection("Data Source=" + paramSQLite.BaseSQLite + ";Version=3;");
                Connexion.Open();
                Commande = Connexion.CreateCommand();
                string Requete2 = "SELECT ";
                Requete2 += "COMPARAISON_MED.NO_ETA, COMPARAISON_MED.rss_seq||COMPARAISON_MED.NO_ANO, COMPARAISON_MED.LIG1 ";
                Requete2 += "FROM COMPARAISON_MED ";
                Requete2 += "WHERE COMPARAISON_MED.LIG1 LIKE '" + Requete + "%' ";
                Requete2 += "ORDER BY COMPARAISON_MED.rss_seq||COMPARAISON_MED.NO_ANO ";
                Commande.CommandText = Requete2;
                Lecteur = Commande.ExecuteReader();

                // The output goes to MoteurGenrsa.FichierPIEAfter. With the PIE flag false,
                // neither this file nor its before counterpart is written.
                Ecrivain = new StreamWriter(MoteurGenrsa.FichierPIEAfter, false, System.Text.Encoding.Default);

                while (Lecteur.Read())
                {
                	LigneEnCours = Moteur.ChaineNoFiness + Lecteur[2].ToString().Substring(0, 17) + Lecteur[1].ToString().PadLeft(10, '0') + Lecteur[2].ToString().Substring(27);
                    Ecrivain.WriteLine(LigneEnCours);
                }

                return true;
            }
            catch (Exception erreur)
            {
                MessageBox.Show("Erreur d'export : " + System.Environment.NewLine + System.Environment.NewLine + erreur.Message, Resource.TitreFenetreDefaut, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                if (Lecteur != null)
                {
                    Lecteur.Close();
                }

                if (Ecrivain != null)
                {
                    Ecrivain.Close();
                }

                if (Commande != null)
                {
                    Commande.Dispose();
                }

                if (Connexion != null)
                {
                    Connexion.Close();
                }
            }
        }


        /// <summary>
        /// GenererDiapAfter
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool GenererDiapAfter()
        {
            SQLiteConnection Connexion = null;
            SQLiteCommand Commande = null;
            SQLiteDataReader Lecteur = null;
            StreamWriter Ecrivain = null;

            string LigneEnCours = null;

  // The prefix "06" selects the DIAP lines of COMPARAISON_MED.
  string Requete = "06";


            try
            {
                Connexion = new SQLiteConnection("Data Source=" + paramSQLite.BaseSQLite + ";Version=3;");
                Connexion.Open();
                Commande = Connexion.CreateCommand();
                string Requete2 = "SELECT ";
                Requete2 += "COMPARAISON_MED.NO_ETA, COMPARAISON_MED.rss_seq||COMPARAISON_MED.NO_ANO, COMPARAISON_MED.LIG1 ";
                Requete2 += "FROM COMPARAISON_MED ";
                Requete2 += "WHERE COMPARAISON_MED.LIG1 LIKE '" + Requete + "%' ";
                Requete2 += "ORDER BY COMPARAISON_MED.rss_seq||COMPARAISON_MED.NO_ANO ";
                Commande.CommandText = Requete2;
                Lecteur = Commande.ExecuteReader();

                // The output goes to MoteurGenrsa.FichierDiapAfter, in Encoding.Default like every
                // other export file here.
                Ecrivain = new StreamWriter(MoteurGenrsa.FichierDiapAfter, false, System.Text.Encoding.Default);

                while (Lecteur.Read())
                {
                	LigneEnCours = Moteur.ChaineNoFiness + Lecteur[2].ToString().Substring(0, 17) + Lecteur[1].ToString().PadLeft(10, '0') + Lecteur[2].ToString().Substring(27);
                    Ecrivain.WriteLine(LigneEnCours);
                }

                return true;
            }
            catch (Exception erreur)
            {
                MessageBox.Show("Erreur d'export : " + System.Environment.NewLine + System.Environment.NewLine + erreur.Message, Resource.TitreFenetreDefaut, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                if (Lecteur != null)
                {
                    Lecteur.Close();
                }

                if (Ecrivain != null)
                {
                    Ecrivain.Close();
                }

                if (Commande != null)
                {
                    Commande.Dispose();
                }

                if (Connexion != null)
                {
                    Connexion.Close();
                }
            }
        }


        /// <summary>
        /// GenererMEDAtuAfter
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool GenererMEDAtuAfter()
        {
            SQLiteConnection Connexion = null;
            SQLiteCommand Commande = null;
            SQLiteDataReader Lecteur = null;
            StreamWriter Ecrivain = null;

            string LigneEnCours = null;

 // The prefix "08" selects the MED_ATU lines of COMPARAISON_MED.
 string Requete = "08";


            try
            {
                Connexion = new SQLiteConnection("Data Source=" + paramSQLite.BaseSQLite + ";Version=3;");
                Connexion.Open();
                Commande = Connexion.CreateCommand();
                string Requete2 = "SELECT ";
                Requete2 += "COMPARAISON_MED.NO_ETA, COMPARAISON_MED.rss_seq||COMPARAISON_MED.NO_ANO, COMPARAISON_MED.LIG1 ";
                Requete2 += "FROM COMPARAISON_MED ";
                Requete2 += "WHERE COMPARAISON_MED.LIG1 LIKE '" + Requete + "%' ";
                Requete2 += "ORDER BY COMPARAISON_MED.rss_seq||COMPARAISON_MED.NO_ANO ";
                Commande.CommandText = Requete2;
                Lecteur = Commande.ExecuteReader();

                // The output goes to MoteurGenrsa.FichierMEDAtuAfter.
                Ecrivain = new StreamWriter(MoteurGenrsa.FichierMEDAtuAfter, false, System.Text.Encoding.Default);

                while (Lecteur.Read())
                {
                	LigneEnCours = Moteur.ChaineNoFiness + Lecteur[2].ToString().Substring(0, 17) + Lecteur[1].ToString().PadLeft(10, '0') + Lecteur[2].ToString().Substring(27);
                    Ecrivain.WriteLine(LigneEnCours);
                }

                return true;
            }
            catch (Exception erreur)
            {
                MessageBox.Show("Erreur d'export : " + System.Environment.NewLine + System.Environment.NewLine + erreur.Message, Resource.TitreFenetreDefaut, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                if (Lecteur != null)
                {
                    Lecteur.Close();
                }

                if (Ecrivain != null)
                {
                    Ecrivain.Close();
                }

                if (Commande != null)
                {
                    Commande.Dispose();
                }

                if (Connexion != null)
                {
                    Connexion.Close();
                }
            }
        }

        
        /// <summary>
        /// GenererMEDThromboAfter
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool GenererMEDThromboAfter()
        {
            SQLiteConnection Connexion = null;
            SQLiteCommand Commande = null;
            SQLiteDataReader Lecteur = null;
            StreamWriter Ecrivain = null;

            string LigneEnCours = null;

  // The prefix "09" selects the MED_THROMBO lines of COMPARAISON_MED.
  string Requete = "09";


            try
            {
                Connexion = new SQLiteConnection("Data Source=" + paramSQLite.BaseSQLite + ";Version=3;");
                Connexion.Open();
                Commande = Connexion.CreateCommand();
                string Requete2 = "SELECT ";
                Requete2 += "COMPARAISON_MED.NO_ETA, COMPARAISON_MED.rss_seq||COMPARAISON_MED.NO_ANO, COMPARAISON_MED.LIG1 ";
                Requete2 += "FROM COMPARAISON_MED ";
                Requete2 += "WHERE COMPARAISON_MED.LIG1 LIKE '" + Requete + "%' ";
                Requete2 += "ORDER BY COMPARAISON_MED.rss_seq||COMPARAISON_MED.NO_ANO ";
                Commande.CommandText = Requete2;
                Lecteur = Commande.ExecuteReader();

                // The output goes to MoteurGenrsa.FichierMEDThromboAfter.
                Ecrivain = new StreamWriter(MoteurGenrsa.FichierMEDThromboAfter, false, System.Text.Encoding.Default);

                while (Lecteur.Read())
                {
                	LigneEnCours = Moteur.ChaineNoFiness + Lecteur[2].ToString().Substring(0, 17) + Lecteur[1].ToString().PadLeft(10, '0') + Lecteur[2].ToString().Substring(27);
                    Ecrivain.WriteLine(LigneEnCours);
                }

                return true;
            }
            catch (Exception erreur)
            {
                MessageBox.Show("Erreur d'export : " + System.Environment.NewLine + System.Environment.NewLine + erreur.Message, Resource.TitreFenetreDefaut, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                if (Lecteur != null)
                {
                    Lecteur.Close();
                }

                if (Ecrivain != null)
                {
                    Ecrivain.Close();
                }

                if (Commande != null)
                {
                    Commande.Dispose();
                }

                if (Connexion != null)
                {
                    Connexion.Close();
                }
            }
        }

        /// <summary>
        /// GenererORPAfter
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool GenererORPAfter()
        {
            SQLiteConnection Connexion = null;
            SQLiteCommand Commande = null;
            SQLiteDataReader Lecteur = null;
            StreamWriter Ecrivain = null;

            // The prefix "11" selects the ORP lines of COMPARAISON_MED. Here it is declared before
            // LigneEnCours, which changes nothing in the query.
            string Requete = "11";

            string LigneEnCours = null;

            try
            {
                Connexion = new SQLiteConnection("Data Source=" + paramSQLite.BaseSQLite + ";Version=3;");
                Connexion.Open();
                Commande = Connexion.CreateCommand();
                string Requete2 = "SELECT ";
                Requete2 += "COMPARAISON_MED.NO_ETA, COMPARAISON_MED.rss_seq||COMPARAISON_MED.NO_ANO, COMPARAISON_MED.LIG1 ";
                Requete2 += "FROM COMPARAISON_MED ";
                Requete2 += "WHERE COMPARAISON_MED.LIG1 LIKE '" + Requete + "%' ";
                Requete2 += "ORDER BY COMPARAISON_MED.rss_seq||COMPARAISON_MED.NO_ANO ";
                Commande.CommandText = Requete2;
                Lecteur = Commande.ExecuteReader();

                // The output goes to MoteurGenrsa.FichierORPAfter.
                Ecrivain = new StreamWriter(MoteurGenrsa.FichierORPAfter, false, System.Text.Encoding.Default);

                while (Lecteur.Read())
                {
                	// A key longer than ten characters is not truncated by PadLeft, so it pushes
                	// the rest of LIG1 to the right in the written line.
                	LigneEnCours = Moteur.ChaineNoFiness + Lecteur[2].ToString().Substring(0, 17) + Lecteur[1].ToString().PadLeft(10, '0') + Lecteur[2].ToString().Substring(27);
                    Ecrivain.WriteLine(LigneEnCours);
                }

                return true;
            }
            catch (Exception erreur)
            {
                MessageBox.Show("Erreur d'export : " + System.Environment.NewLine + System.Environment.NewLine + erreur.Message, Resource.TitreFenetreDefaut, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                if (Lecteur != null)
                {
                    Lecteur.Close();
                }

                if (Ecrivain != null)
                {
                    Ecrivain.Close();
                }

                if (Commande != null)
                {
                    Commande.Dispose();
                }

                if (Connexion != null)
                {
                    Connexion.Close();
                }
            }
        }

        /// <summary>
        /// GenererSTAAfter
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool GenererSTAAfter()
        {
            SQLiteConnection Connexion = null;
            SQLiteCommand Commande = null;
            SQLiteDataReader Lecteur = null;
            StreamWriter Ecrivain = null;

            string LigneEnCours = null;

            try
            {
                Connexion = new SQLiteConnection("Data Source=" + paramSQLite.BaseSQLite + ";Version=3;");
                // Requete2 holds a column name, not a filter. It is pasted into the select list as
                // RSS_B.NO_ETA.
                string Requete2 = "NO_ETA";

                Connexion.Open();
                Commande = Connexion.CreateCommand();
                Commande.CommandText = "SELECT ";
                // Five columns are read: NO_ETA, the rss_seq||NO_ANO key, NO_VERSION_GROUPAGE,
                // VERSION_GROUPEUR and DEPASSEMENT. The filter below tests VERSION_GROUPAGE, while
                // the line carries NO_VERSION_GROUPAGE.
                Commande.CommandText += "RSS_B." + Requete2 + ", RSS_B.rss_seq||RSS_B.NO_ANO, RSS_B.NO_VERSION_GROUPAGE, RSS_B.VERSION_GROUPEUR, RSS_B.DEPASSEMENT ";
                Commande.CommandText += "FROM RSS_B ";
                // Only rows whose VERSION_GROUPAGE equals '1111' are exported. The same filter is
                // applied to RSS_COD in the reference run, so both files hold the same kind of
                // rows.
                Commande.CommandText += "WHERE RSS_B.VERSION_GROUPAGE = '1111' ";
                // As in the comparison steps, the order is textual on the concatenated key.
                Commande.CommandText += "ORDER BY RSS_B.rss_seq||RSS_B.NO_ANO ";

                Lecteur = Commande.ExecuteReader();

                Ecrivain = new StreamWriter(MoteurGenrsa.FichierSTAAfter, false, System.Text.Encoding.Default);

                // For example, NO_ETA "A", the key "5"+"2" and the trailing values "X", "Y" and
                // "Z" give ChaineNoFiness + "A0000000052XYZ". A NULL column adds nothing and
                // shortens the line.
                while (Lecteur.Read())
                {
                	// Fields are concatenated with no separator, so each column's stored width
                	// fixes the positions in the line. Only the sequence is padded, to 10 digits.
                	LigneEnCours = Moteur.ChaineNoFiness + Lecteur[0].ToString() + Lecteur[1].ToString().PadLeft(10, '0') + Lecteur[2].ToString() + Lecteur[3].ToString() + Lecteur[4].ToString();
                    Ecrivain.WriteLine(LigneEnCours);
                }

                // An empty selection still truncates MoteurGenrsa.FichierSTAAfter and leaves it
                // empty.
                return true;
            }
            catch (Exception erreur)
            {
                MessageBox.Show("Erreur d'export : " + System.Environment.NewLine + System.Environment.NewLine + erreur.Message, Resource.TitreFenetreDefaut, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                if (Lecteur != null)
                {
                    Lecteur.Close();
                }

                if (Ecrivain != null)
                {
                    Ecrivain.Close();
                }

                if (Commande != null)
                {
                    Commande.Dispose();
                }

                if (Connexion != null)
                {
                    Connexion.Close();
                }
            }
        }

        /// <summary>
        /// GenererLEGAfter
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool GenererLEGAfter()
        {
            SQLiteConnection Connexion = null;
            SQLiteCommand Commande = null;
            SQLiteDataReader Lecteur = null;
            StreamWriter Ecrivain = null;

            string LigneEnCours = null;

            try
            {
                Connexion = new SQLiteConnection("Data Source=" + paramSQLite.BaseSQLite + ";Version=3;");
                // As in the STA step, Requete2 is the column name NO_ETA inserted into the select
                // list.
                string Requete2 = "NO_ETA";

                Connexion.Open();
                Commande = Connexion.CreateCommand();
                Commande.CommandText = "SELECT ";
                // Six columns are read, the STA five plus NO_UM as the last field.
                Commande.CommandText += "RSS_B." + Requete2 + ", RSS_B.rss_seq||RSS_B.NO_ANO, RSS_B.NO_VERSION_GROUPAGE, RSS_B.VERSION_GROUPEUR, RSS_B.DEPASSEMENT, RSS_B.NO_UM ";
                Commande.CommandText += "FROM RSS_B ";
                // The filter is the same as in the STA step, so the STA and LEG files cover the
                // same RSS_B rows in the same order.
                Commande.CommandText += "WHERE RSS_B.VERSION_GROUPAGE = '1111' ";
                Commande.CommandText += "ORDER BY RSS_B.rss_seq||RSS_B.NO_ANO ";

                Lecteur = Commande.ExecuteReader();

                Ecrivain = new StreamWriter(MoteurGenrsa.FichierLEGAfter, false, System.Text.Encoding.Default);

                // For example, the values "E", "52", "V", "7", "D" and "U1" give ChaineNoFiness +
                // "|E|52|V|0000000007|D|U1", with the key left unpadded.
                while (Lecteur.Read())
                {
                	// This line is pipe-separated. Column 1 is written as read, and the 10-digit
                	// padding is applied to the fourth value, VERSION_GROUPEUR. Readers of this
                	// file rely on that exact column order.
                	LigneEnCours = Moteur.ChaineNoFiness + "|" + Lecteur[0].ToString() + "|" + Lecteur[1].ToString() + "|" + Lecteur[2].ToString() + "|" + Lecteur[3].ToString().PadLeft(10, '0') + "|" + Lecteur[4].ToString() + "|" + Lecteur[5].ToString();
                    Ecrivain.WriteLine(LigneEnCours);
                }

                // The LEG after file has no header line, unlike the index files.
                return true;
            }
            catch (Exception erreur)
            {
                MessageBox.Show("Erreur d'export : " + System.Environment.NewLine + System.Environment.NewLine + erreur.Message, Resource.TitreFenetreDefaut, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                if (Lecteur != null)
                {
                    Lecteur.Close();
                }

                if (Ecrivain != null)
                {
                    Ecrivain.Close();
                }

                if (Commande != null)
                {
                    Commande.Dispose();
                }

                if (Connexion != null)
                {
                    Connexion.Close();
                }
            }
        }

        /// <summary>
        /// GenererRSAIndexAfter
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool GenererRSAIndexAfter()
        {
            SQLiteConnection Connexion = null;
            SQLiteCommand Commande = null;
            SQLiteDataReader Lecteur = null;
            StreamWriter Ecrivain = null;

            string LigneEnCours = null;

            try
            {
                Connexion = new SQLiteConnection("Data Source=" + paramSQLite.BaseSQLite + ";Version=3;");
                Connexion.Open();
                Commande = Connexion.CreateCommand();
                Commande.CommandText = "SELECT ";
                // Four columns are read: the rss_seq||NO_ANO key, NINFO, NINFO_SUFFIX and
                // ENTRY_DATE. No facility column is read.
                Commande.CommandText += "RSS_index.rss_seq||RSS_index.NO_ANO, RSS_index.NINFO, RSS_index.NINFO_SUFFIX, RSS_index.ENTRY_DATE ";
                Commande.CommandText += "FROM RSS_index ";
                // Rows come out in the textual order of the key, the same order used by the STA
                // and LEG files.
                Commande.CommandText += "ORDER BY RSS_index.rss_seq||RSS_index.NO_ANO ";

                Lecteur = Commande.ExecuteReader();

                Ecrivain = new StreamWriter(MoteurGenrsa.FichierRsaIndexAfter, false, System.Text.Encoding.Default);

                // A fixed header line is written before the data. Readers of the index file must
                // skip exactly one line.
                Ecrivain.WriteLine("NOFI GENRSA");

                // With an empty RSS_index, the file holds only the header line.
                while (Lecteur.Read())
                {
                    // For example, the key "4"+"10" and NINFO "123" give "0000000410|0000000123|",
                    // followed by the suffix and the entry date as stored. These lines carry no
                    // ChaineNoFiness prefix.
                    LigneEnCours = Lecteur[0].ToString().PadLeft(10, '0') + "|" + Lecteur[1].ToString().PadLeft(10, '0') + "|" + Lecteur[2].ToString() + "|" + Lecteur[3].ToString();
                    Ecrivain.WriteLine(LigneEnCours);
                }

                return true;
            }
            catch (Exception erreur)
            {
                MessageBox.Show("Erreur d'export : " + System.Environment.NewLine + System.Environment.NewLine + erreur.Message, Resource.TitreFenetreDefaut, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                if (Lecteur != null)
                {
                    Lecteur.Close();
                }

                if (Ecrivain != null)
                {
                    Ecrivain.Close();
                }

                if (Commande != null)
                {
                    Commande.Dispose();
                }

                if (Connexion != null)
                {
                    Connexion.Close();
                }
            }
        }


        /// <summary>
        /// GenererRSABefore
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool GenererRSABefore()
        {
            SQLiteConnection Connexion = null;
            SQLiteCommand Commande = null;
            SQLiteDataReader Lecteur = null;
            StreamWriter Ecrivain = null;

            // LigneEnCours is reused for both loops, and seq holds the shifted RSS_COD sequence.
            string LigneEnCours = null;
            int seq;
            // The same "B" prefix as in the after RSA step is applied to both RSS_A and RSS_COD.
            string Requete = "B";

            try
            {
                Connexion = new SQLiteConnection("Data Source=" + paramSQLite.BaseSQLite + ";Version=3;");
                Connexion.Open();
                Commande = Connexion.CreateCommand();
                Commande.CommandText = "SELECT";
                // This first query is identical to the one in GenererRSAAfter, so the first part
                // of the before file repeats the after RSA lines. Unlike there, the counter is not
                // changed.
                Commande.CommandText+=" RSS_A.NO_ETA, RSS_B.rss_seq||RSS_A.NO_ANO, RSS_A.LIG1";
                Commande.CommandText+=" FROM RSS_A";
                Commande.CommandText+=" INNER JOIN RSS_B";
                // Rows are joined on facility, unit and rss_seq, so an RSS_A line without a
                // matching RSS_B row is not exported.
                Commande.CommandText+=" ON RSS_A.NO_ETA = RSS_B.NO_ETA AND RSS_A.NO_UM = RSS_B.NO_UM AND RSS_A.rss_seq = RSS_B.rss_seq";
                Commande.CommandText+=" WHERE RSS_A.LIG1 LIKE '"+Requete+"%'";
                Lecteur = Commande.ExecuteReader();

                // The writer truncates FichierRSABefore once. Both loops write to it, and it is
                // closed only in finally.
                Ecrivain = new StreamWriter(MoteurGenrsa.FichierRSABefore, false, System.Text.Encoding.Default);

                while (Lecteur.Read())
                {
                	LigneEnCours = Moteur.ChaineNoFiness + Lecteur[2].ToString().Substring(0, 12) + Lecteur[1].ToString().PadLeft(10, '0') + Lecteur[2].ToString().Substring(22);
                    Ecrivain.WriteLine(LigneEnCours);
                }
                // The first reader must be closed before the same command runs a second query,
                // because the connection allows only one open reader per command.
                Lecteur.Close();

                // RSS_COD rows are appended to the same file after the RSS_A/RSS_B rows. This
                // keeps their shifted sequences after the original ones.
                Commande.CommandText = "SELECT";
                // Here column 1 is NO_SEQ alone, not a concatenated key, and it is parsed as an
                // integer below.
                Commande.CommandText+=" NO_ETA,NO_SEQ,LIG1";
                Commande.CommandText+=" FROM";
                Commande.CommandText+=" RSS_COD";
                Commande.CommandText+=" WHERE";
                // There is no ORDER BY, so the RSS_COD lines follow SQLite's return order and are
                // not sorted by the shifted sequence.
                Commande.CommandText+=" RSS_COD.LIG1 LIKE '"+Requete+"%'";
                Lecteur = Commande.ExecuteReader();

                while (Lecteur.Read())
                {
                    // Rows from RSS_COD are numbered after the rows already counted in the
                    // modified run. For example, a counter of 500 and NO_SEQ 7 give 507, written
                    // as "0000000507". Because of this, GenererAfter must run before
                    // GenererBefore, and this method assumes the counter was not reset in between.
                    // A NO_SEQ that is not numeric throws, and the whole export stops with an
                    // error.
                    seq = MoteurGenrsa.CompteurReindexationRsa + Convert.ToInt32(Lecteur[1].ToString());
                    // The same 12/22 slice is used, so RSS_COD.LIG1 must share the RSA line
                    // layout. A non-negative int has at most ten digits, so the shifted sequence
                    // always fits the ten characters it replaces.
                    LigneEnCours = Moteur.ChaineNoFiness + Lecteur[2].ToString().Substring(0, 12) + seq.ToString().PadLeft(10, '0') + Lecteur[2].ToString().Substring(22);
                    Ecrivain.WriteLine(LigneEnCours);
                }

                return true;
            }
            catch (Exception erreur)
            {
                MessageBox.Show("Erreur d'export : " + System.Environment.NewLine + System.Environment.NewLine + erreur.Message, Resource.TitreFenetreDefaut, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                // A failure in the second loop leaves the first part of the file written, and it
                // is flushed when the writer closes in finally.
                return false;
            }
            finally
            {
                if (Lecteur != null)
                {
                    Lecteur.Close();
                }

                if (Ecrivain != null)
                {
                    Ecrivain.Close();
                }

                if (Commande != null)
                {
                    Commande.Dispose();
                }

                if (Connexion != null)
                {
                    Connexion.Close();
                }
            }
        }

        /// <summary>
        /// GenererANOBefore
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool GenererANOBefore()
        {
            SQLiteConnection Connexion = null;
            SQLiteCommand Commande = null;
            SQLiteDataReader Lecteur = null;
            StreamWriter Ecrivain = null;

            string LigneEnCours = null;
            // Sequence numbers in both the RSA and ANO reference files are shifted by the same
            // counter, so RSA and ANO rows that come from the same RSS_COD row keep matching
            // numbers.
            int seq;

            // The ANO before step uses the same "R" prefix on LIG2 as the after step, for both the
            // joined query and RSS_COD.
            string Requete = "R";

            try
            {
                Connexion = new SQLiteConnection("Data Source=" + paramSQLite.BaseSQLite + ";Version=3;");
                Connexion.Open();
                Commande = Connexion.CreateCommand();
                Commande.CommandText = "SELECT ";
                // The key comes from RSS_B as in the after ANO step, but the rows now pass through
                // the RSS_A join.
                Commande.CommandText += "RSS_A.NO_ETA, RSS_B.rss_seq||RSS_B.NO_ANO, RSS_B.LIG2 ";
                Commande.CommandText += "FROM RSS_A ";
                Commande.CommandText += "INNER JOIN RSS_B ";
                // The ANO reference file takes only LIG2 values of RSS_B rows that have an RSS_A
                // partner. The modified-run ANO query reads RSS_B alone.
                Commande.CommandText += "ON RSS_A.NO_ETA = RSS_B.NO_ETA AND RSS_A.NO_UM = RSS_B.NO_UM AND RSS_A.rss_seq = RSS_B.rss_seq ";
                Commande.CommandText += "WHERE RSS_B.LIG2 LIKE '" + Requete + "%' ";
                Lecteur = Commande.ExecuteReader();

                // The writer opens once and receives the joined rows followed by the RSS_COD rows.
                Ecrivain = new StreamWriter(MoteurGenrsa.FichierANOBefore, false, System.Text.Encoding.Default);

                while (Lecteur.Read())
                {
                	LigneEnCours = Moteur.ChaineNoFiness + Lecteur[2].ToString().Substring(0, 52) + Lecteur[1].ToString().PadLeft(10, '0') + Lecteur[2].ToString().Substring(62);
                    Ecrivain.WriteLine(LigneEnCours);
                }
                // After this Close, the same Lecteur variable is reassigned, so the finally block
                // closes only the second reader.
                Lecteur.Close();

                Commande.CommandText  = "SELECT";
                // NO_SEQ and LIG2 come from RSS_COD. The line starts with ChaineNoFiness, as in
                // the first loop.
                Commande.CommandText += " NO_ETA,NO_SEQ,LIG2";
                Commande.CommandText += " FROM";
                Commande.CommandText += " RSS_COD";
                Commande.CommandText += " WHERE";
                Commande.CommandText += " RSS_COD.LIG2 LIKE '" + Requete + "%'";
                Lecteur = Commande.ExecuteReader();

                while (Lecteur.Read())
                {
                    // For example, a counter of 1200 and NO_SEQ "35" give 1235, written as
                    // "0000001235" over characters 52 to 61, the same place where the first loop
                    // writes its key.
                    seq = MoteurGenrsa.CompteurReindexationRsa + Convert.ToInt32(Lecteur[1].ToString());
                    LigneEnCours = Moteur.ChaineNoFiness + Lecteur[2].ToString().Substring(0, 52) + seq.ToString().PadLeft(10, '0') + Lecteur[2].ToString().Substring(62);
                    Ecrivain.WriteLine(LigneEnCours);
                }

                // Only the RSA step changes the counter, so this step can run again with the same
                // result as long as the base is unchanged.
                return true;
            }
            catch (Exception erreur)
            {
                MessageBox.Show("Erreur d'export : " + System.Environment.NewLine + System.Environment.NewLine + erreur.Message, Resource.TitreFenetreDefaut, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                if (Lecteur != null)
                {
                    Lecteur.Close();
                }

                if (Ecrivain != null)
                {
                    Ecrivain.Close();
                }

                if (Commande != null)
                {
                    Commande.Dispose();
                }

                if (Connexion != null)
                {
                    Connexion.Close();
                }
            }
            
        }


        /// <summary>
        /// GenererUMBefore
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool GenererUMBefore()
        {
            // ligne and ligneModifie play the same roles as in GenererUMAfter.
            string ligneModifie = string.Empty;
            string ligne = string.Empty;

            // Four file operations run in order: copy the archive to the before path, copy that
            // file to a .BIS file, rewrite the before path from the .BIS copy, then delete the
            // copy.
            try
            {
                //Le fichier archive est l'export qui provient de [DI_SOURCE_UM], il est copie vers le fichier su_ep.txt avec
                //conversion au format requis par Genrsa. La modification reste la même que pour la version 1.
                File.Copy(MoteurGenrsa.FichierUMArchiveOut, MoteurGenrsa.FichierUMBefore);

                // The temporary path is the before UM path with ".BIS" appended.
                string filepath = MoteurGenrsa.FichierUMBefore + ".BIS";

                // The leftover check covers only the .BIS copy. The archive copy above runs first
                // and throws if FichierUMBefore already exists, which ends the step with false.
                if (File.Exists(filepath))
                {
                    File.Delete(filepath);
                }

                // This uses the same read-from-copy, rewrite-original pattern as the modified-run
                // UM file.
                File.Copy(MoteurGenrsa.FichierUMBefore, filepath);

                // From here on, the steps match GenererUMAfter: each line of the copy is prefixed
                // with ChaineNoFiness and written back over FichierUMBefore.
                using (StreamReader sr = new StreamReader(filepath, System.Text.Encoding.Default))
                {
                    using (StreamWriter sw = new StreamWriter(MoteurGenrsa.FichierUMBefore, false, System.Text.Encoding.Default))
                    {
                        while ((ligne = sr.ReadLine()) != null)
                        {
                        	ligneModifie = Moteur.ChaineNoFiness + ligne;
                            sw.WriteLine(ligneModifie);
                        }
                    }
                }
                if (File.Exists(filepath))
                {
                    File.Delete(filepath);
                }

                // On success, FichierUMArchiveOut is untouched. Only the before file and the
                // temporary copy were written.
                return true;
            }
            catch (Exception erreur)
            {
                MessageBox.Show("Erreur d'export : " + System.Environment.NewLine + System.Environment.NewLine + erreur.Message, Resource.TitreFenetreDefaut, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
        }


        /// <summary>
        /// GenererMEDBefore
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool GenererMEDBefore()
        {
            SQLiteConnection Connexion = null;
            SQLiteCommand Commande = null;
            SQLiteDataReader Lecteur = null;
            StreamWriter Ecrivain = null;

            string LigneEnCours = null;
            // LigneModifiee holds SQL text in this method, not a line of the file.
            string LigneModifiee = null;
            int seq;

            // The prefix "01" is used for both the COMPARAISON_MED query and the RSS_COD query.
            string Requete = "01";

            try
            {
                Connexion = new SQLiteConnection("Data Source=" + paramSQLite.BaseSQLite + ";Version=3;");
                Connexion.Open();
                Commande = Connexion.CreateCommand();
                LigneModifiee = "SELECT ";
                LigneModifiee += "COMPARAISON_MED.NO_ETA, COMPARAISON_MED.rss_seq||COMPARAISON_MED.NO_ANO, COMPARAISON_MED.LIG1 ";
                LigneModifiee += "FROM COMPARAISON_MED ";
                LigneModifiee += "WHERE COMPARAISON_MED.LIG1 LIKE '" + Requete + "%' ";
                LigneModifiee += "ORDER BY COMPARAISON_MED.rss_seq||COMPARAISON_MED.NO_ANO ";
                Commande.CommandText = LigneModifiee;
                Lecteur = Commande.ExecuteReader();

                // The writer truncates FichierMEDBefore and stays open across both loops.
                Ecrivain = new StreamWriter(MoteurGenrsa.FichierMEDBefore, false, System.Text.Encoding.Default);

                while (Lecteur.Read())
                {
                	LigneEnCours = Moteur.ChaineNoFiness + Lecteur[2].ToString().Substring(0, 17) + Lecteur[1].ToString().PadLeft(10, '0') + Lecteur[2].ToString().Substring(27);
                    Ecrivain.WriteLine(LigneEnCours);
                }
                // The first reader is closed here, and the same variable then holds the RSS_COD
                // reader.
                Lecteur.Close();

                LigneModifiee = "SELECT";
                LigneModifiee += " NO_ETA,NO_SEQ,LIG1";
                LigneModifiee += " FROM";
                LigneModifiee += " RSS_COD";
                LigneModifiee += " WHERE";
                // Only RSS_COD rows whose LIG1 starts with "01" are appended. RSS_COD is read
                // without a join and with no ORDER BY.
                LigneModifiee += " RSS_COD.LIG1 LIKE '" + Requete + "%'";
                Commande.CommandText = LigneModifiee;
                Lecteur = Commande.ExecuteReader();

                while (Lecteur.Read())
                {
                    // For example, a counter of 40 and NO_SEQ "3" give 43, written as "0000000043"
                    // in characters 17 to 26.
                    seq = MoteurGenrsa.CompteurReindexationRsa + Convert.ToInt32(Lecteur[1].ToString());
                    LigneEnCours = Moteur.ChaineNoFiness + Lecteur[2].ToString().Substring(0, 17) + seq.ToString().PadLeft(10, '0') + Lecteur[2].ToString().Substring(27);
                    Ecrivain.WriteLine(LigneEnCours);
                }

                // The COMPARAISON_MED rows keep their unshifted keys, and only the RSS_COD part of
                // the file is offset.
                return true;
            }
            catch (Exception erreur)
            {
                MessageBox.Show("Erreur d'export : " + System.Environment.NewLine + System.Environment.NewLine + erreur.Message, Resource.TitreFenetreDefaut, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                if (Lecteur != null)
                {
                    Lecteur.Close();
                }

                if (Ecrivain != null)
                {
                    Ecrivain.Close();
                }

                if (Commande != null)
                {
                    Commande.Dispose();
                }

                if (Connexion != null)
                {
                    Connexion.Close();
                }
            }
        }

        /// <summary>
        /// GenererDMIBefore
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool GenererDMIBefore()
        {
            SQLiteConnection Connexion = null;
            SQLiteCommand Commande = null;
            SQLiteDataReader Lecteur = null;
            StreamWriter Ecrivain = null;

            string LigneEnCours = null;
            int seq = 0;

            // The prefix "02" selects the DMI lines in both tables.
            string Requete = "02";

            try
            {
                Connexion = new SQLiteConnection("Data Source=" + paramSQLite.BaseSQLite + ";Version=3;");
                Connexion.Open();
                Commande = Connexion.CreateCommand();
                string Requete2 = "SELECT ";
                Requete2 += "COMPARAISON_MED.NO_ETA, COMPARAISON_MED.rss_seq||COMPARAISON_MED.NO_ANO, COMPARAISON_MED.LIG1 ";
                Requete2 += "FROM COMPARAISON_MED ";
                Requete2 += "WHERE COMPARAISON_MED.LIG1 LIKE '" + Requete + "%' ";
                Requete2 += "ORDER BY COMPARAISON_MED.rss_seq||COMPARAISON_MED.NO_ANO ";
                Commande.CommandText = Requete2;
                Lecteur = Commande.ExecuteReader();

                // The writer truncates FichierDMIBefore and stays open across both loops.
                Ecrivain = new StreamWriter(MoteurGenrsa.FichierDMIBefore, false, System.Text.Encoding.Default);

                while (Lecteur.Read())
                {
                	LigneEnCours = Moteur.ChaineNoFiness + Lecteur[2].ToString().Substring(0, 17) + Lecteur[1].ToString().PadLeft(10, '0') + Lecteur[2].ToString().Substring(27);
                    Ecrivain.WriteLine(LigneEnCours);
                }
                Lecteur.Close();

                Requete2 = "SELECT";
                Requete2 += " NO_ETA,NO_SEQ,LIG1";
                Requete2 += " FROM";
                Requete2 += " RSS_COD";
                Requete2 += " WHERE";
                // RSS_COD lines are filtered on the same prefix as the COMPARAISON_MED lines.
                Requete2 += " RSS_COD.LIG1 LIKE '" + Requete + "%'";
                Commande.CommandText = Requete2;
                Lecteur = Commande.ExecuteReader();

                while (Lecteur.Read())
                {
                    // A NULL or blank NO_SEQ reads as an empty string, which Convert.ToInt32
                    // rejects with a FormatException. The step then returns false and
                    // GenererBefore stops.
                    seq = MoteurGenrsa.CompteurReindexationRsa + Convert.ToInt32(Lecteur[1].ToString());
                    LigneEnCours = Moteur.ChaineNoFiness + Lecteur[2].ToString().Substring(0, 17) + seq.ToString().PadLeft(10, '0') + Lecteur[2].ToString().Substring(27);
                    Ecrivain.WriteLine(LigneEnCours);
                }

                return true;
            }
            catch (Exception erreur)
            {
                MessageBox.Show("Erreur d'export : " + System.Environment.NewLine + System.Environment.NewLine + erreur.Message, Resource.TitreFenetreDefaut, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                if (Lecteur != null)
                {
                    Lecteur.Close();
                }

                if (Ecrivain != null)
                {
                    Ecrivain.Close();
                }

                if (Commande != null)
                {
                    Commande.Dispose();
                }

                if (Connexion != null)
                {
                    Connexion.Close();
                }
            }
        }


        /// <summary>
        /// GenererPOBefore
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool GenererPOBefore()
        {
            SQLiteConnection Connexion = null;
            SQLiteCommand Commande = null;
            SQLiteDataReader Lecteur = null;
            StreamWriter Ecrivain = null;

            string LigneEnCours = null;
            int seq = 0;

            // The prefix "03" selects the PO lines in both tables.
            string Requete = "03";

            try
            {
                Connexion = new SQLiteConnection("Data Source=" + paramSQLite.BaseSQLite + ";Version=3;");
                Connexion.Open();
                Commande = Connexion.CreateCommand();
                string Requete2 = "SELECT ";
                Requete2 += "COMPARAISON_MED.NO_ETA, COMPARAISON_MED.rss_seq||COMPARAISON_MED.NO_ANO, COMPARAISON_MED.LIG1 ";
                Requete2 += "FROM COMPARAISON_MED ";
                Requete2 += "WHERE COMPARAISON_MED.LIG1 LIKE '" + Requete + "%' ";
                Requete2 += "ORDER BY COMPARAISON_MED.rss_seq||COMPARAISON_MED.NO_ANO ";
                Commande.CommandText = Requete2;
                Lecteur = Commande.ExecuteReader();

                // The writer truncates FichierPOBefore and stays open across both loops.
                Ecrivain = new StreamWriter(MoteurGenrsa.FichierPOBefore, false, System.Text.Encoding.Default);

                while (Lecteur.Read())
                {
                	LigneEnCours = Moteur.ChaineNoFiness + Lecteur[2].ToString().Substring(0, 17) + Lecteur[1].ToString().PadLeft(10, '0') + Lecteur[2].ToString().Substring(27);
                    Ecrivain.WriteLine(LigneEnCours);
                }
                Lecteur.Close();

                Requete2 = "SELECT";
                Requete2 += " NO_ETA,NO_SEQ,LIG1";
                Requete2 += " FROM";
                Requete2 += " RSS_COD";
                Requete2 += " WHERE";
                Requete2 += " RSS_COD.LIG1 LIKE '" + Requete + "%'";
                Commande.CommandText = Requete2;
                Lecteur = Commande.ExecuteReader();

                while (Lecteur.Read())
                {
                    // A NO_SEQ outside the int range makes Convert.ToInt32 throw an
                    // OverflowException, which ends the step like any other error.
                    seq = MoteurGenrsa.CompteurReindexationRsa + Convert.ToInt32(Lecteur[1].ToString());
                    LigneEnCours = Moteur.ChaineNoFiness + Lecteur[2].ToString().Substring(0, 17) + seq.ToString().PadLeft(10, '0') + Lecteur[2].ToString().Substring(27);
                    Ecrivain.WriteLine(LigneEnCours);
                }

                return true;
            }
            catch (Exception erreur)
            {
                MessageBox.Show("Erreur d'export : " + System.Environment.NewLine + System.Environment.NewLine + erreur.Message, Resource.TitreFenetreDefaut, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                if (Lecteur != null)
                {
                    Lecteur.Close();
                }

                if (Ecrivain != null)
                {
                    Ecrivain.Close();
                }

                if (Commande != null)
                {
                    Commande.Dispose();
                }

                if (Connexion != null)
                {
                    Connexion.Close();
                }
            }
        }

        /// <summary>
        /// GenererPIEBefore
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool GenererPIEBefore()
        {
            SQLiteConnection Connexion = null;
            SQLiteCommand Commande = null;
            SQLiteDataReader Lecteur = null;
            StreamWriter Ecrivain = null;

            string LigneEnCours = null;
            int seq = 0;

            // The prefix "04" selects the PIE lines in both tables.
            string Requete = "04";

            try
            {
                Connexion = new SQLiteConnection("Data Source=" + paramSQLite.BaseSQLite + ";Version=3;");
                Connexion.Open();
                Commande = Connexion.CreateCommand();
                string Requete2 = "SELECT ";
                Requete2 += "COMPARAISON_MED.NO_ETA, COMPARAISON_MED.rss_seq||COMPARAISON_MED.NO_ANO, COMPARAISON_MED.LIG1 ";
                Requete2 += "FROM COMPARAISON_MED ";
                Requete2 += "WHERE COMPARAISON_MED.LIG1 LIKE '" + Requete + "%' ";
                Requete2 += "ORDER BY COMPARAISON_MED.rss_seq||COMPARAISON_MED.NO_ANO ";
                Commande.CommandText = Requete2;
                Lecteur = Commande.ExecuteReader();

                // The writer truncates FichierPIEBefore and stays open across both loops.
                Ecrivain = new StreamWriter(MoteurGenrsa.FichierPIEBefore, false, System.Text.Encoding.Default);

                while (Lecteur.Read())
                {
                	LigneEnCours = Moteur.ChaineNoFiness + Lecteur[2].ToString().Substring(0, 17) + Lecteur[1].ToString().PadLeft(10, '0') + Lecteur[2].ToString().Substring(27);
                    Ecrivain.WriteLine(LigneEnCours);
                }
                Lecteur.Close();

                Requete2 = "SELECT";
                Requete2 += " NO_ETA,NO_SEQ,LIG1";
                Requete2 += " FROM";
                Requete2 += " RSS_COD";
                Requete2 += " WHERE";
                Requete2 += " RSS_COD.LIG1 LIKE '" + Requete + "%'";
                Commande.CommandText = Requete2;
                Lecteur = Commande.ExecuteReader();

                while (Lecteur.Read())
                {
                    // Convert.ToInt32 accepts leading and trailing spaces, so a NO_SEQ of " 7" is
                    // shifted like "7". A decimal value such as "4.0" is rejected and stops the
                    // step.
                    seq = MoteurGenrsa.CompteurReindexationRsa + Convert.ToInt32(Lecteur[1].ToString());
                    LigneEnCours = Moteur.ChaineNoFiness + Lecteur[2].ToString().Substring(0, 17) + seq.ToString().PadLeft(10, '0') + Lecteur[2].ToString().Substring(27);
                    Ecrivain.WriteLine(LigneEnCours);
                }

                return true;
            }
            catch (Exception erreur)
            {
                MessageBox.Show("Erreur d'export : " + System.Environment.NewLine + System.Environment.NewLine + erreur.Message, Resource.TitreFenetreDefaut, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                if (Lecteur != null)
                {
                    Lecteur.Close();
                }

                if (Ecrivain != null)
                {
                    Ecrivain.Close();
                }

                if (Commande != null)
                {
                    Commande.Dispose();
                }

                if (Connexion != null)
                {
                    Connexion.Close();
                }
            }
        }

        /// <summary>
        /// GenererDiapBefore
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool GenererDiapBefore()
        {
            SQLiteConnection Connexion = null;
            SQLiteCommand Commande = null;
            SQLiteDataReader Lecteur = null;
            StreamWriter Ecrivain = null;

            string LigneEnCours = null;
            int seq;

            // The prefix "06" selects the DIAP lines in both tables.
            string Requete = "06";

            try
            {
                Connexion = new SQLiteConnection("Data Source=" + paramSQLite.BaseSQLite + ";Version=3;");
                Connexion.Open();
                Commande = Connexion.CreateCommand();
                string Requete2 = "SELECT ";
                Requete2 += "COMPARAISON_MED.NO_ETA, COMPARAISON_MED.rss_seq||COMPARAISON_MED.NO_ANO, COMPARAISON_MED.LIG1 ";
                Requete2 += "FROM COMPARAISON_MED ";
                Requete2 += "WHERE COMPARAISON_MED.LIG1 LIKE '" + Requete + "%' ";
                Requete2 += "ORDER BY COMPARAISON_MED.rss_seq||COMPARAISON_MED.NO_ANO ";
                Commande.CommandText = Requete2;
                Lecteur = Commande.ExecuteReader();

                // The writer truncates FichierDiapBefore and stays open across both loops.
                Ecrivain = new StreamWriter(MoteurGenrsa.FichierDiapBefore, false, System.Text.Encoding.Default);

                while (Lecteur.Read())
                {
                	LigneEnCours = Moteur.ChaineNoFiness + Lecteur[2].ToString().Substring(0, 17) + Lecteur[1].ToString().PadLeft(10, '0') + Lecteur[2].ToString().Substring(27);
                    Ecrivain.WriteLine(LigneEnCours);
                }
                Lecteur.Close();

                Requete2 = "SELECT";
                Requete2 += " NO_ETA,NO_SEQ,LIG1";
                Requete2 += " FROM";
                Requete2 += " RSS_COD";
                Requete2 += " WHERE";
                Requete2 += " RSS_COD.LIG1 LIKE '" + Requete + "%'";
                Commande.CommandText = Requete2;
                Lecteur = Commande.ExecuteReader();

                while (Lecteur.Read())
                {
                    // The counter is read on every row, but nothing in this step changes it, so
                    // every row gets the same offset.
                    seq = MoteurGenrsa.CompteurReindexationRsa + Convert.ToInt32(Lecteur[1].ToString());
                    LigneEnCours = Moteur.ChaineNoFiness + Lecteur[2].ToString().Substring(0, 17) + seq.ToString().PadLeft(10, '0') + Lecteur[2].ToString().Substring(27);
                    Ecrivain.WriteLine(LigneEnCours);
                }

                return true;
            }
            catch (Exception erreur)
            {
                MessageBox.Show("Erreur d'export : " + System.Environment.NewLine + System.Environment.NewLine + erreur.Message, Resource.TitreFenetreDefaut, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                if (Lecteur != null)
                {
                    Lecteur.Close();
                }

                if (Ecrivain != null)
                {
                    Ecrivain.Close();
                }

                if (Commande != null)
                {
                    Commande.Dispose();
                }

                if (Connexion != null)
                {
                    Connexion.Close();
                }
            }
        }

        /// <summary>
        /// GenererMEDAtuBefore
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool GenererMEDAtuBefore()
        {
            SQLiteConnection Connexion = null;
            SQLiteCommand Commande = null;
            SQLiteDataReader Lecteur = null;
            StreamWriter Ecrivain = null;

            string LigneEnCours = null;
            string LigneModifiee = null;
            int seq = 0;

            // The prefix "08" selects the MED_ATU lines in both tables.
            string Requete = "08";

            try
            {
                Connexion = new SQLiteConnection("Data Source=" + paramSQLite.BaseSQLite + ";Version=3;");
                Connexion.Open();
                Commande = Connexion.CreateCommand();
                LigneModifiee = "SELECT ";
                LigneModifiee += "COMPARAISON_MED.NO_ETA, COMPARAISON_MED.rss_seq||COMPARAISON_MED.NO_ANO, COMPARAISON_MED.LIG1 ";
                LigneModifiee += "FROM COMPARAISON_MED ";
                LigneModifiee += "WHERE COMPARAISON_MED.LIG1 LIKE '" + Requete + "%' ";
                LigneModifiee += "ORDER BY COMPARAISON_MED.rss_seq||COMPARAISON_MED.NO_ANO ";
                Commande.CommandText = LigneModifiee;
                Lecteur = Commande.ExecuteReader();

                // The writer truncates FichierMEDAtuBefore and stays open across both loops.
                Ecrivain = new StreamWriter(MoteurGenrsa.FichierMEDAtuBefore, false, System.Text.Encoding.Default);

                while (Lecteur.Read())
                {
                	LigneEnCours = Moteur.ChaineNoFiness + Lecteur[2].ToString().Substring(0, 17) + Lecteur[1].ToString().PadLeft(10, '0') + Lecteur[2].ToString().Substring(27);
                    Ecrivain.WriteLine(LigneEnCours);
                }
                Lecteur.Close();

                LigneModifiee = "SELECT";
                LigneModifiee += " NO_ETA,NO_SEQ,LIG1";
                LigneModifiee += " FROM";
                LigneModifiee += " RSS_COD";
                LigneModifiee += " WHERE";
                LigneModifiee += " RSS_COD.LIG1 LIKE '" + Requete + "%'";
                Commande.CommandText = LigneModifiee;
                Lecteur = Commande.ExecuteReader();

                while (Lecteur.Read())
                {
                    // A NO_SEQ with a minus sign parses as a negative number, so the shifted value
                    // can fall below the counter.
                    seq = MoteurGenrsa.CompteurReindexationRsa + Convert.ToInt32(Lecteur[1].ToString());
                    LigneEnCours = Moteur.ChaineNoFiness + Lecteur[2].ToString().Substring(0, 17) + seq.ToString().PadLeft(10, '0') + Lecteur[2].ToString().Substring(27);
                    Ecrivain.WriteLine(LigneEnCours);
                }

                return true;
            }
            catch (Exception erreur)
            {
                MessageBox.Show("Erreur d'export : " + System.Environment.NewLine + System.Environment.NewLine + erreur.Message, Resource.TitreFenetreDefaut, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                if (Lecteur != null)
                {
                    Lecteur.Close();
                }

                if (Ecrivain != null)
                {
                    Ecrivain.Close();
                }

                if (Commande != null)
                {
                    Commande.Dispose();
                }

                if (Connexion != null)
                {
                    Connexion.Close();
                }
            }
        }

        /// <summary>
        /// GenererMEDThromboBefore
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool GenererMEDThromboBefore()
        {
            SQLiteConnection Connexion = null;
            SQLiteCommand Commande = null;
            SQLiteDataReader Lecteur = null;
            StreamWriter Ecrivain = null;

            string LigneEnCours = null;
            string LigneModifiee = null;
            int seq = 0;

            // The prefix "09" selects the MED_THROMBO lines in both tables.
            string Requete = "09";

            try
            {
                Connexion = new SQLiteConnection("Data Source=" + paramSQLite.BaseSQLite + ";Version=3;");
                Connexion.Open();
                Commande = Connexion.CreateCommand();
                LigneModifiee = "SELECT ";
                LigneModifiee += "COMPARAISON_MED.NO_ETA, COMPARAISON_MED.rss_seq||COMPARAISON_MED.NO_ANO, COMPARAISON_MED.LIG1 ";
                LigneModifiee += "FROM COMPARAISON_MED ";
                LigneModifiee += "WHERE COMPARAISON_MED.LIG1 LIKE '" + Requete + "%' ";
                LigneModifiee += "ORDER BY COMPARAISON_MED.rss_seq||COMPARAISON_MED.NO_ANO ";
                Commande.CommandText = LigneModifiee;
                Lecteur = Commande.ExecuteReader();

                // The writer truncates FichierMEDThromboBefore and stays open across both loops.
                Ecrivain = new StreamWriter(MoteurGenrsa.FichierMEDThromboBefore, false, System.Text.Encoding.Default);

                while (Lecteur.Read())
                {
                	LigneEnCours = Moteur.ChaineNoFiness + Lecteur[2].ToString().Substring(0, 17) + Lecteur[1].ToString().PadLeft(10, '0') + Lecteur[2].ToString().Substring(27);
                    Ecrivain.WriteLine(LigneEnCours);
                }
                Lecteur.Close();

                LigneModifiee = "SELECT";
                LigneModifiee += " NO_ETA,NO_SEQ,LIG1";
                LigneModifiee += " FROM";
                LigneModifiee += " RSS_COD";
                LigneModifiee += " WHERE";
                LigneModifiee += " RSS_COD.LIG1 LIKE '" + Requete + "%'";
                Commande.CommandText = LigneModifiee;
                Lecteur = Commande.ExecuteReader();

                while (Lecteur.Read())
                {
                    // The shift works as in the other comparison steps: counter plus NO_SEQ,
                    // padded to ten characters at positions 17 to 26.
                    seq = MoteurGenrsa.CompteurReindexationRsa + Convert.ToInt32(Lecteur[1].ToString());
                    LigneEnCours = Moteur.ChaineNoFiness + Lecteur[2].ToString().Substring(0, 17) + seq.ToString().PadLeft(10, '0') + Lecteur[2].ToString().Substring(27);
                    Ecrivain.WriteLine(LigneEnCours);
                }

                return true;
            }
            catch (Exception erreur)
            {
                MessageBox.Show("Erreur d'export : " + System.Environment.NewLine + System.Environment.NewLine + erreur.Message, Resource.TitreFenetreDefaut, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                if (Lecteur != null)
                {
                    Lecteur.Close();
                }

                if (Ecrivain != null)
                {
                    Ecrivain.Close();
                }

                if (Commande != null)
                {
                    Commande.Dispose();
                }

                if (Connexion != null)
                {
                    Connexion.Close();
                }
            }
        }

        /// <summary>
        /// GenererORPBefore
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool GenererORPBefore()
        {
            SQLiteConnection Connexion = null;
            SQLiteCommand Commande = null;
            SQLiteDataReader Lecteur = null;
            StreamWriter Ecrivain = null;

            string LigneEnCours = null;
            string LigneModifiee = null;
            int seq = 0;

            // The prefix "11" selects the ORP lines in both tables.
            string Requete = "11";

            try
            {
                Connexion = new SQLiteConnection("Data Source=" + paramSQLite.BaseSQLite + ";Version=3;");
                Connexion.Open();
                Commande = Connexion.CreateCommand();
                LigneModifiee = "SELECT ";
                LigneModifiee += "COMPARAISON_MED.NO_ETA, COMPARAISON_MED.rss_seq||COMPARAISON_MED.NO_ANO, COMPARAISON_MED.LIG1 ";
                LigneModifiee += "FROM COMPARAISON_MED ";
                LigneModifiee += "WHERE COMPARAISON_MED.LIG1 LIKE '" + Requete + "%' ";
                LigneModifiee += "ORDER BY COMPARAISON_MED.rss_seq||COMPARAISON_MED.NO_ANO ";
                Commande.CommandText = LigneModifiee;
                Lecteur = Commande.ExecuteReader();

                // The writer truncates FichierORPBefore and stays open across both loops.
                Ecrivain = new StreamWriter(MoteurGenrsa.FichierORPBefore, false, System.Text.Encoding.Default);

                while (Lecteur.Read())
                {
                	LigneEnCours = Moteur.ChaineNoFiness + Lecteur[2].ToString().Substring(0, 17) + Lecteur[1].ToString().PadLeft(10, '0') + Lecteur[2].ToString().Substring(27);
                    Ecrivain.WriteLine(LigneEnCours);
                }
                Lecteur.Close();

                LigneModifiee = "SELECT";
                LigneModifiee += " NO_ETA,NO_SEQ,LIG1";
                LigneModifiee += " FROM";
                LigneModifiee += " RSS_COD";
                LigneModifiee += " WHERE";
                LigneModifiee += " RSS_COD.LIG1 LIKE '" + Requete + "%'";
                Commande.CommandText = LigneModifiee;
                Lecteur = Commande.ExecuteReader();

                while (Lecteur.Read())
                {
                    // As in every before step, the counter used here is the value left by
                    // GenererRSAAfter in the same call to Generer.
                    seq = MoteurGenrsa.CompteurReindexationRsa + Convert.ToInt32(Lecteur[1].ToString());
                    LigneEnCours = Moteur.ChaineNoFiness + Lecteur[2].ToString().Substring(0, 17) + seq.ToString().PadLeft(10, '0') + Lecteur[2].ToString().Substring(27);
                    Ecrivain.WriteLine(LigneEnCours);
                }

                return true;
            }
            catch (Exception erreur)
            {
                MessageBox.Show("Erreur d'export : " + System.Environment.NewLine + System.Environment.NewLine + erreur.Message, Resource.TitreFenetreDefaut, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                if (Lecteur != null)
                {
                    Lecteur.Close();
                }

                if (Ecrivain != null)
                {
                    Ecrivain.Close();
                }

                if (Commande != null)
                {
                    Commande.Dispose();
                }

                if (Connexion != null)
                {
                    Connexion.Close();
                }
            }
        }

        /// <summary>
        /// GenererStaBefore
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool GenererStaBefore()
        {
            SQLiteConnection Connexion = null;
            SQLiteCommand Commande = null;
            SQLiteDataReader Lecteur = null;
            StreamWriter Ecrivain = null;

            string LigneEnCours = null;
            int seq = 0;

            try
            {
                Connexion = new SQLiteConnection("Data Source=" + paramSQLite.BaseSQLite + ";Version=3;");
                // Requete2 is again the column name NO_ETA, used here for both RSS_B and RSS_COD.
                string Requete2 = "NO_ETA";

                Connexion.Open();
                Commande = Connexion.CreateCommand();
                Commande.CommandText = "SELECT ";
                // This first query is the same as in GenererSTAAfter, so the first part of the
                // file repeats the after STA lines.
                Commande.CommandText += "RSS_B." + Requete2 + ", RSS_B.rss_seq||RSS_B.NO_ANO, RSS_B.NO_VERSION_GROUPAGE, RSS_B.VERSION_GROUPEUR, RSS_B.DEPASSEMENT ";
                Commande.CommandText += "FROM RSS_B ";
                Commande.CommandText += "WHERE RSS_B.VERSION_GROUPAGE = '1111' ";
                Commande.CommandText += "ORDER BY RSS_B.rss_seq||RSS_B.NO_ANO ";

                Lecteur = Commande.ExecuteReader();

                Ecrivain = new StreamWriter(MoteurGenrsa.FichierSTABefore, false, System.Text.Encoding.Default);

                while (Lecteur.Read())
                {
                	LigneEnCours = Moteur.ChaineNoFiness + Lecteur[0].ToString() + Lecteur[1].ToString().PadLeft(10, '0') + Lecteur[2].ToString() + Lecteur[3].ToString() + Lecteur[4].ToString();
                    Ecrivain.WriteLine(LigneEnCours);
                }
                // After this Close, the variable is reassigned to the RSS_COD reader, which
                // finally closes.
                Lecteur.Close();

                // RSS_COD is ordered by NO_SEQ. Together with the fixed offset, this keeps the
                // appended rows in ascending sequence order.
                Commande.CommandText = "SELECT ";
                // RSS_COD supplies NO_SEQ in place of the key, plus the same three trailing
                // columns. No NO_ANO is read, so the appended line carries only the shifted
                // number.
                Commande.CommandText += "RSS_COD." + Requete2 + ", RSS_COD.NO_SEQ, RSS_COD.NO_VERSION_GROUPAGE, RSS_COD.VERSION_GROUPEUR, RSS_COD.DEPASSEMENT ";
                Commande.CommandText += "FROM RSS_COD ";
                Commande.CommandText += "WHERE RSS_COD.VERSION_GROUPAGE = '1111' ";
                Commande.CommandText += "ORDER BY RSS_COD.NO_SEQ ";

                Lecteur = Commande.ExecuteReader();

                while (Lecteur.Read())
                {
                    // For example, a counter of 250 and NO_SEQ "12" give 262. The line is then
                    // ChaineNoFiness, NO_ETA, "0000000262" and the three trailing values, joined
                    // with no separator.
                    seq = MoteurGenrsa.CompteurReindexationRsa + Convert.ToInt32(Lecteur[1].ToString());
                	LigneEnCours = Moteur.ChaineNoFiness + Lecteur[0].ToString() + seq.ToString().PadLeft(10, '0') + Lecteur[2].ToString() + Lecteur[3].ToString() + Lecteur[4].ToString();
                    Ecrivain.WriteLine(LigneEnCours);
                }

                // The RSS_B rows come first in textual key order, followed by the RSS_COD rows in
                // NO_SEQ order.
                return true;
            }
            catch (Exception erreur)
            {
                MessageBox.Show("Erreur d'export : " + System.Environment.NewLine + System.Environment.NewLine + erreur.Message, Resource.TitreFenetreDefaut, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                if (Lecteur != null)
                {
                    Lecteur.Close();
                }

                if (Ecrivain != null)
                {
                    Ecrivain.Close();
                }

                if (Commande != null)
                {
                    Commande.Dispose();
                }

                if (Connexion != null)
                {
                    Connexion.Close();
                }
            }
        }

        /// <summary>
        /// GenererLEGBefore
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool GenererLEGBefore()
        {
            SQLiteConnection Connexion = null;
            SQLiteCommand Commande = null;
            SQLiteDataReader Lecteur = null;
            StreamWriter Ecrivain = null;

            string LigneEnCours = null;
            // seq holds the shifted RSS_COD sequence for the second loop.
            int seq = 0;

            try
            {
                Connexion = new SQLiteConnection("Data Source=" + paramSQLite.BaseSQLite + ";Version=3;");
                string Requete2 = "NO_ETA";

                Connexion.Open();
                Commande = Connexion.CreateCommand();
                Commande.CommandText = "SELECT ";
                // This first query matches GenererLEGAfter, including NO_UM as the sixth column.
                Commande.CommandText += "RSS_B." + Requete2 + ", RSS_B.rss_seq||RSS_B.NO_ANO, RSS_B.NO_VERSION_GROUPAGE, RSS_B.VERSION_GROUPEUR, RSS_B.DEPASSEMENT, RSS_B.NO_UM ";
                Commande.CommandText += "FROM RSS_B ";
                Commande.CommandText += "WHERE RSS_B.VERSION_GROUPAGE = '1111' ";
                Commande.CommandText += "ORDER BY RSS_B.rss_seq||RSS_B.NO_ANO ";

                Lecteur = Commande.ExecuteReader();

                Ecrivain = new StreamWriter(MoteurGenrsa.FichierLEGBefore, false, System.Text.Encoding.Default);

                while (Lecteur.Read())
                {
                	LigneEnCours = Moteur.ChaineNoFiness + "|" + Lecteur[0].ToString() + "|" + Lecteur[1].ToString() + "|" + Lecteur[2].ToString() + "|" + Lecteur[3].ToString().PadLeft(10, '0') + "|" + Lecteur[4].ToString() + "|" + Lecteur[5].ToString();
                    Ecrivain.WriteLine(LigneEnCours);
                }
                // Closing the first reader lets the command run the RSS_COD query.
                Lecteur.Close();

                Commande.CommandText  = "SELECT ";
                // RSS_COD gives the same six roles, with NO_SEQ in place of the rss_seq||NO_ANO
                // key.
                Commande.CommandText += "RSS_COD." + Requete2 + ", RSS_COD.NO_SEQ, RSS_COD.NO_VERSION_GROUPAGE, RSS_COD.VERSION_GROUPEUR, RSS_COD.DEPASSEMENT, RSS_COD.NO_UM ";
                Commande.CommandText += "FROM RSS_COD ";
                Commande.CommandText += "WHERE RSS_COD.VERSION_GROUPAGE = '1111' ";
                Commande.CommandText += "ORDER BY RSS_COD.NO_SEQ ";

                Lecteur = Commande.ExecuteReader();

                while (Lecteur.Read())
                {
                    // For example, a counter of 90 and NO_SEQ "5" give 95, so the second field is
                    // "0000000095", while in the first loop the second field is the unpadded key.
                    seq = MoteurGenrsa.CompteurReindexationRsa + Convert.ToInt32(Lecteur[1].ToString());
                	// In these RSS_COD rows the shifted sequence takes the place of the key in the
                	// second field. This keeps the same six-field layout as the first loop.
                	LigneEnCours = Moteur.ChaineNoFiness + "|" + Lecteur[0].ToString() + "|" + seq.ToString().PadLeft(10, '0') + "|" + Lecteur[2].ToString() + "|" + Lecteur[3].ToString().PadLeft(10, '0') + "|" + Lecteur[4].ToString() + "|" + Lecteur[5].ToString();
                    Ecrivain.WriteLine(LigneEnCours);
                }

                // Both loops write six pipe-separated fields after ChaineNoFiness, so each line
                // holds six separators.
                return true;
            }
            catch (Exception erreur)
            {
                MessageBox.Show("Erreur d'export : " + System.Environment.NewLine + System.Environment.NewLine + erreur.Message, Resource.TitreFenetreDefaut, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                if (Lecteur != null)
                {
                    Lecteur.Close();
                }

                if (Ecrivain != null)
                {
                    Ecrivain.Close();
                }

                if (Commande != null)
                {
                    Commande.Dispose();
                }

                if (Connexion != null)
                {
                    Connexion.Close();
                }
            }
        }

        /// <summary>
        /// GenererRSAIndexBefore
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool GenererRSAIndexBefore()
        {
            SQLiteConnection Connexion = null;
            SQLiteCommand Commande = null;
            SQLiteDataReader Lecteur = null;
            StreamWriter Ecrivain = null;

            string LigneEnCours = null;
            // seq holds the shifted NO_SEQ for the RSS_COD index lines.
            int seq = 0;

            try
            {
                Connexion = new SQLiteConnection("Data Source=" + paramSQLite.BaseSQLite + ";Version=3;");
                Connexion.Open();
                Commande = Connexion.CreateCommand();
                Commande.CommandText = "SELECT ";
                Commande.CommandText += "RSS_index.rss_seq||RSS_index.NO_ANO, RSS_index.NINFO, RSS_index.NINFO_SUFFIX, RSS_index.ENTRY_DATE ";
                Commande.CommandText += "FROM RSS_index ";
                Commande.CommandText += "ORDER BY RSS_index.rss_seq||RSS_index.NO_ANO ";

                Lecteur = Commande.ExecuteReader();

                // The writer truncates FichierRsaIndexBefore, which receives the header, the
                // RSS_index rows and then the RSS_COD rows.
                Ecrivain = new StreamWriter(MoteurGenrsa.FichierRsaIndexBefore, false, System.Text.Encoding.Default);

                // The header line appears once, before both the RSS_index and the RSS_COD rows.
                Ecrivain.WriteLine("NOFI GENRSA");

                while (Lecteur.Read())
                {
                    LigneEnCours = Lecteur[0].ToString().PadLeft(10, '0') + "|" + Lecteur[1].ToString().PadLeft(10, '0') + "|" + Lecteur[2].ToString() + "|" + Lecteur[3].ToString();
                    Ecrivain.WriteLine(LigneEnCours);
                }
                // The RSS_index reader is closed before the RSS_COD query runs on the same
                // command.
                Lecteur.Close();

                Commande.CommandText = "SELECT ";
                // These are the same four roles as the RSS_index columns, with NO_SEQ in place of
                // the key. No filter is applied, so every RSS_COD row gets an index line, whatever
                // its LIG1 prefix.
                Commande.CommandText += "RSS_COD.NO_SEQ, RSS_COD.NINFO, RSS_COD.NINFO_SUFFIX, RSS_COD.ENTRY_DATE ";
                Commande.CommandText += "FROM RSS_COD ";
                Commande.CommandText += "ORDER BY RSS_COD.NO_SEQ ";

                Lecteur = Commande.ExecuteReader();

                while (Lecteur.Read())
                {
                    // Index rows from RSS_COD get the same shift as the RSA rows, so the index
                    // sequences line up with the reference RSA file.
                    seq = MoteurGenrsa.CompteurReindexationRsa + Convert.ToInt32(Lecteur[0].ToString());
                    // For example, a counter of 300, NO_SEQ "1" and NINFO "88" give
                    // "0000000301|0000000088|", followed by the suffix and the entry date.
                    LigneEnCours = seq.ToString().PadLeft(10, '0') + "|" + Lecteur[1].ToString().PadLeft(10, '0') + "|" + Lecteur[2].ToString() + "|" + Lecteur[3].ToString();
                    Ecrivain.WriteLine(LigneEnCours);
                }

                // As in the after index file, these lines carry no ChaineNoFiness prefix.
                return true;
            }
            catch (Exception erreur)
            {
                MessageBox.Show("Erreur d'export : " + System.Environment.NewLine + System.Environment.NewLine + erreur.Message, Resource.TitreFenetreDefaut, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                if (Lecteur != null)
                {
                    Lecteur.Close();
                }

                if (Ecrivain != null)
                {
                    Ecrivain.Close();
                }

                if (Commande != null)
                {
                    Commande.Dispose();
                }

                if (Connexion != null)
                {
                    Connexion.Close();
                }
            }
        }


        /// <summary>
        /// GenererLamdaModif
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool GenererLamdaModif()
        {
            //Genere le fichier d'export qui contient les modifiactions que l'utilisateur devra reporter dans LAMDA.


            SQLiteConnection Connexion = null;
            // The same four handles are used as in the export steps. Here the connection also runs
            // a DDL statement before the query.
            SQLiteCommand Commande = null;
            SQLiteDataReader Lecteur = null;
            StreamWriter Ecrivain = null;

            string LigneEnCours = null;

            try
            {
                // The timer starts before the connection opens, so the reported time includes
                // opening the database.
                Suivi.DateHeureDebut = DateTime.Now;


                Connexion = new SQLiteConnection("Data Source=" + paramSQLite.BaseSQLite + ";Version=3;");
                Connexion.Open();
                Commande = Connexion.CreateCommand();

                // This drops any leftover COMPARAISON_LAMDA table from an earlier run. Nothing in
                // this method recreates it.
                Commande.CommandText = "DROP TABLE IF EXISTS COMPARAISON_LAMDA ";
                // IF EXISTS keeps the drop from failing on a base that has no such table.
                Commande.ExecuteNonQuery();

                // Three columns are read: the rss_seq||NO_ANO key, CONSISTANCE and DIAPO_PRESENT.
                // Every RSS_B row is considered, without the VERSION_GROUPAGE filter used by STA
                // and LEG, and with no ORDER BY.
                string Requete2 = "SELECT DISTINCT RSS_B.rss_seq||RSS_B.NO_ANO, RSS_B.CONSISTANCE, RSS_B.DIAPO_PRESENT ";
                Requete2 += "FROM RSS_B ";

                Commande.CommandText = Requete2;
                Lecteur = Commande.ExecuteReader();

                // The writer truncates FichierLamdaModif before any row is written.
                Ecrivain = new StreamWriter(MoteurGenrsa.FichierLamdaModif, false, System.Text.Encoding.Default);

                // For example, the key "6"+"30", CONSISTANCE "C" and DIAPO_PRESENT "1" give
                // ChaineNoFiness + "|" + ChaineNoFiness + "|0000000630|C|1".
                while (Lecteur.Read())
                {
                    // The facility identifier is written twice, followed by the 10-digit key, the
                    // consistency flag and the DIAPO flag. DISTINCT removes repeated combinations
                    // that come from several RSS_B rows of the same stay.
                    LigneEnCours = Moteur.ChaineNoFiness + "|" + Moteur.ChaineNoFiness + "|" + Lecteur[0].ToString().PadLeft(10, '0') + "|" + Lecteur[1].ToString() + "|" + Lecteur[2].ToString();
                    Ecrivain.WriteLine(LigneEnCours);
                }
                // Closing the reader here ends the query before the step is logged.
                Lecteur.Close();

                // The step is logged only on success, from inside try. The writer is still open at
                // this point, and it is flushed and closed in finally.
                Suivi.Renseigne(Convert.ToInt32(Etapes.Genrsa.GenerationFichiersExportLamdaModif), Resource.GenerationFichiersExportLamdaModif, Transformation.ConvertirEnHeures(Suivi.TempsEcoule));

                // This is the last step of Generer, so true here means every export file of the
                // run was written.
                return true;
            }
            catch (Exception erreur)
            {
                MessageBox.Show("Erreur d'export : " + System.Environment.NewLine + System.Environment.NewLine + erreur.Message, Resource.TitreFenetreDefaut, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                // On failure nothing is logged for this step, and the modifications file may be
                // empty or partial.
                return false;
            }
            finally
            {
                if (Lecteur != null)
                {
                    Lecteur.Close();
                }

                if (Ecrivain != null)
                {
                    Ecrivain.Close();
                }

                if (Commande != null)
                {
                    Commande.Dispose();
                }

                if (Connexion != null)
                {
                    Connexion.Close();
                }
            }
        }


        /// <summary>
        /// GenererRsaIndex
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool GenererRsaIndex()
        {
            // Writes both index files from the same RSS_index query, with no RSS_COD rows and no
            // offset, so the two files have identical content.
            SQLiteConnection Connexion = null;
            // Two writers are kept, one for each index file, and finally closes both.
            SQLiteCommand Commande = null;
            SQLiteDataReader Lecteur = null;
            StreamWriter AvantEcrivain = null;
            StreamWriter ApresEcrivain = null;

            string LigneEnCours = null;
            // Requete holds the SQL text and is rebuilt with the same value for the second query.
            string Requete = string.Empty;

            try
            {
                Connexion = new SQLiteConnection("Data Source=" + paramSQLite.BaseSQLite + ";Version=3;");
                Connexion.Open();
                Commande = Connexion.CreateCommand();

                Requete = "SELECT ";
                Requete += "RSS_index.rss_seq||RSS_index.NO_ANO, RSS_index.NINFO, RSS_index.NINFO_SUFFIX, RSS_index.ENTRY_DATE ";
                Requete += "FROM RSS_index ";
                Requete += "ORDER BY RSS_index.rss_seq||RSS_index.NO_ANO ";
                Commande.CommandText = Requete;
                // The query is the same one used by GenererRSAIndexAfter: the key, NINFO,
                // NINFO_SUFFIX and ENTRY_DATE in textual key order.
                Lecteur = Commande.ExecuteReader();

                // The after file is fully written before the second query runs, and both writers
                // stay open until the finally block.
                ApresEcrivain = new StreamWriter(MoteurGenrsa.FichierRsaIndexAfter, false, System.Text.Encoding.Default);

                // The after index file gets the same header line as in GenererRSAIndexAfter.
                ApresEcrivain.WriteLine("NOFI GENRSA");

                while (Lecteur.Read())
                {
                    LigneEnCours = Lecteur[0].ToString().PadLeft(10, '0') + "|" + Lecteur[1].ToString().PadLeft(10, '0') + "|" + Lecteur[2].ToString() + "|" + Lecteur[3].ToString();
                    ApresEcrivain.WriteLine(LigneEnCours);
                }
                // The reader must be closed before the command runs again.
                Lecteur.Close();

                Requete = "SELECT ";
                Requete += "RSS_index.rss_seq||RSS_index.NO_ANO, RSS_index.NINFO, RSS_index.NINFO_SUFFIX, RSS_index.ENTRY_DATE ";
                Requete += "FROM RSS_index ";
                Requete += "ORDER BY RSS_index.rss_seq||RSS_index.NO_ANO ";
                Commande.CommandText = Requete;
                // A data reader only moves forward, so the rows are fetched a second time for the
                // before file.
                Lecteur = Commande.ExecuteReader();

                // The before writer is created only after the after file's rows are written, so a
                // failure before this point leaves the before index file untouched.
                AvantEcrivain = new StreamWriter(MoteurGenrsa.FichierRsaIndexBefore, false, System.Text.Encoding.Default);

                AvantEcrivain.WriteLine("NOFI GENRSA");

                while (Lecteur.Read())
                {
                    LigneEnCours = Lecteur[0].ToString().PadLeft(10, '0') + "|" + Lecteur[1].ToString().PadLeft(10, '0') + "|" + Lecteur[2].ToString() + "|" + Lecteur[3].ToString();
                    AvantEcrivain.WriteLine(LigneEnCours);
                }

                Lecteur.Close();

                // Neither file receives RSS_COD rows or the counter offset.
                return true;
            }
            catch (Exception erreur)
            {
                MessageBox.Show("Erreur d'export : " + System.Environment.NewLine + System.Environment.NewLine + erreur.Message, Resource.TitreFenetreDefaut, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                if (Lecteur != null)
                {
                    Lecteur.Close();
                }

                if (ApresEcrivain != null)
                {
                    // The after writer is closed before the before writer, which flushes each file
                    // in turn.
                    ApresEcrivain.Close();
                }

                if (AvantEcrivain != null)
                {
                    AvantEcrivain.Close();
                }

                if (Commande != null)
                {
                    Commande.Dispose();
                }

                if (Connexion != null)
                {
                    Connexion.Close();
                }
            }
        }
    }
}
