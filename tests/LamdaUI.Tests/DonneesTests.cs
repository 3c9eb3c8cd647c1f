/*
 * Tests GestionBase: creating the SQLite database and loading fixed-width TRA files and
 * semicolon-separated LEG files into tables. The constructor points paramSQLite at a fresh temp
 * folder and recomputes its paths. Dispose clears connection pools, puts back the four saved
 * settings and deletes the folder. Lire returns each row as its trimmed fields joined by "|".
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using Quatevia.Pmsi.Lamda.Donnees;
using Xunit;

namespace LamdaUI.Tests
{
    public class DonneesTests : IDisposable
    {
        private readonly string rep = Path.Combine(Path.GetTempPath(), "donnees_" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Field initializers run before the constructor body, so these four values are captured
        /// before the constructor changes RepTravail.
        /// </summary>
        private readonly string[] avant = { paramSQLite.RepTravail, paramSQLite.BaseSQLite, paramSQLite.ConnectionSQLite, paramSQLite.CconnectionSQLiteNew };

        public DonneesTests()
        {
            // Dossier de la base, créé comme le fait Moteur avant GestionBase.CreationBase.
            Directory.CreateDirectory(Path.Combine(rep, "Sys", "bd"));
            paramSQLite.RepTravail = rep + Path.DirectorySeparatorChar;
            paramSQLite.RecalculeCheminBase();
        }

        public void Dispose()
        {
            // Pools are cleared first, so that no pooled connection keeps the database file open
            // when the folder is deleted.
            SQLiteConnection.ClearAllPools();
            paramSQLite.RepTravail = avant[0];
            paramSQLite.BaseSQLite = avant[1];
            paramSQLite.ConnectionSQLite = avant[2];
            paramSQLite.CconnectionSQLiteNew = avant[3];
            Directory.Delete(rep, true);
        }

        private static List<string> Lire(string sql)
        {
            List<string> lignes = new List<string>();
            using (SQLiteConnection cn = new SQLiteConnection(ParametrageComp.serveurSQLite + paramSQLite.ConnectionSQLite))
            {
                cn.Open();
                using (SQLiteCommand cmd = cn.CreateCommand())
                {
                    cmd.CommandText = sql;
                    using (SQLiteDataReader dr = cmd.ExecuteReader())
                        while (dr.Read())
                        {
                            string[] champs = new string[dr.FieldCount];
                            // Each field is trimmed, so padding from fixed-width input is not
                            // compared.
                            for (int i = 0; i < dr.FieldCount; i++) champs[i] = Convert.ToString(dr.GetValue(i)).Trim();
                            lignes.Add(string.Join("|", champs));
                        }
                }
            }
            return lignes;
        }

        private string Ecrire(params string[] lignes)
        {
            // A fresh name for each call lets one test write several files without overwriting
            // one.
            string chemin = Path.Combine(rep, Guid.NewGuid().ToString("N") + ".txt");
            File.WriteAllLines(chemin, lignes);
            return chemin;
        }

        private static string Tra(string numero, string libelle, string valeur)
        {
            // 10 + 20 + 10 + 20 = 60 characters, with the value right-aligned in its ten.
            return numero.PadRight(10) + libelle.PadRight(20) + valeur.PadLeft(10) + new string(' ', 20);
        }

        [Fact]
        public void CreationBase_cree_la_base_et_ImporterFichierTra_charge_sa_table()
        {
            // La table TRA de l'archive fait partie de la base que CreationBase crée.
            Assert.True(GestionBase.CreationBase());

            GestionBase.ImporterFichierTra(Ecrire(Tra("0000000001", "SEJOURS", "12"), Tra("0000000002", "RUM", "-3")), paramSQLite.Tables.TraArchive);

            // Besides its tables, CreationBase seeds parametrage with this single row.
            Assert.Equal(new[] { "ChaineRechCMA|0" }, Lire("select Nom, Valeur from parametrage").ToArray());
            // valeur : points en virgules, puis tirets en points.
            Assert.Equal(new[] { "0000000001|SEJOURS|12,0", "0000000002|RUM|.3,0" },
                Lire("select numero, libelle, valeur from TraArchive order by numero").ToArray());
        }

        [Fact]
        public void ImporterFichierTra_en_erreur_laisse_la_table_vide()
        {
            // The result is not checked here; the import below is what the test is about.
            GestionBase.CreationBase();
            // This first import leaves one row, so the emptiness checked later shows that the
            // failed import cleared the table.
            GestionBase.ImporterFichierTra(Ecrire(Tra("0000000001", "SEJOURS", "12")), "TraArchive");

            // Une ligne trop courte arrête l'import : les lignes déjà lues sont annulées et la
            // table, vidée avant la transaction, reste vide.
            string fichier = Ecrire(Tra("0000000002", "RUM", "4"), "trop court");
            // The 10-character line is shorter than a 60-character record. The exception reaches
            // the caller and is not turned into a result.
            Assert.Throws<ArgumentOutOfRangeException>(() => GestionBase.ImporterFichierTra(fichier, "TraArchive"));
            Assert.Empty(Lire("select * from TraArchive"));
        }

        [Fact]
        public void ImporterFichierLeg_recompose_le_libelle_selon_son_nombre_de_morceaux()
        {
            GestionBase.CreationBase();
            // Lire is used only to run the statement; a create table returns no row.
            Lire("create table Leg (finess_geo, num_rsa, num_erreur, gravite, nb_libelle, libelle)");

            // The first line announces 2 label pieces, so "ab" and "cd" are joined back with ";"
            // and "ignore" is dropped. The second line announces 0 pieces and gets an empty label.
            GestionBase.ImporterFichierLeg(Ecrire("750000010;1;E1;2;2;ab;cd;ignore", "750000010;2;E2;1;0"), "Leg");

            Assert.Equal(new[] { "1|ab;cd", "2|" }, Lire("select num_rsa, libelle from Leg order by num_rsa").ToArray());
        }
    }
}
