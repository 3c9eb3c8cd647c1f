/*
 * Runs the GENRSA difference search step by step: fixed-width files are cut into key|content
 * lines, compared, imported into SQLite, and turned into intermediate, consolidated and export
 * tables. Appel finds each step as a public static method by type name in the MoteurGenrsa
 * assembly, and each step returns a boxed bool. Every test works in its own temp folder. The
 * constructor snapshots each readable and writable public static property of the engine and
 * settings classes, and Dispose writes them all back. Database tests call NouvelleBase first, then
 * use Executer and Lire against that base.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Quatevia.Pmsi.Lamda.Donnees;
using Quatevia.Pmsi.Lamda.Metier;
using Quatevia.Pmsi.Lamda.Metier.Genrsa;
using Xunit;

namespace LamdaUI.Tests
{
    /// <summary>
    /// Recherche des différences de la chaîne GENRSA : découpage, comparaison, import en base,
    /// tables intermédiaires, consolidées et d'export.
    /// </summary>
    public class DifferencesTests : IDisposable
    {
        /// <summary>
        /// Appel prepends this prefix. The classe argument may carry further namespace levels, as
        /// in "Differences.FichComp.ImportFichiersFichComp".
        /// </summary>
        private const string Ns = "Quatevia.Pmsi.Lamda.Metier.Genrsa.";
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own folder, and files
        /// from one test never reach another.
        /// </summary>
        private readonly string t = Path.Combine(Path.GetTempPath(), "differences-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Holds each property with the value it had before the test. Dispose assigns them back in
        /// the same order.
        /// </summary>
        private readonly List<KeyValuePair<PropertyInfo, object>> etat = new List<KeyValuePair<PropertyInfo, object>>();

        public DifferencesTests()
        {
            // The folder must exist before Ecrire or NouvelleBase write under it.
            Directory.CreateDirectory(t);
            // Les réglages partagés (statiques) sont remis en l'état à la fin de chaque test.
            foreach (Type type in new[] { typeof(MoteurGenrsa), typeof(Moteur), typeof(Directories), typeof(FicGenrsa.FichComp), typeof(FicGenrsa.RsaFiles), typeof(FicGenrsa.AnonymisationFiles), typeof(paramSQLite) })
                foreach (PropertyInfo p in type.GetProperties(BindingFlags.Public | BindingFlags.Static).Where(p => p.CanRead && p.CanWrite))
                    etat.Add(new KeyValuePair<PropertyInfo, object>(p, p.GetValue(null)));
        }

        public void Dispose()
        {
            // Pools are cleared before the folder is deleted, so that no pooled connection still
            // holds the database file open.
            SQLiteConnection.ClearAllPools();
            // This also restores paramSQLite.RepTravail and the paths derived from it. Later tests
            // therefore see the original database settings, not this test's folder.
            foreach (KeyValuePair<PropertyInfo, object> e in etat) e.Key.SetValue(null, e.Value);
            Directory.Delete(t, true);
        }

        /// <summary>
        /// GetType is called with throwOnError true, so a misspelled class name throws instead of
        /// returning null. An exception raised inside the step reaches the test wrapped in a
        /// TargetInvocationException.
        /// </summary>
        private static object Appel(string classe, string methode, params object[] arguments)
        {
            return typeof(MoteurGenrsa).Assembly.GetType(Ns + classe, true)
                .GetMethod(methode, BindingFlags.Public | BindingFlags.Static).Invoke(null, arguments);
        }

        /// <summary>
        /// Each line is written with the platform newline. With no lines, an empty file is created,
        /// which the import test uses for its empty RSA and ANO comparison files.
        /// </summary>
        private string Ecrire(string nom, params string[] lignes)
        {
            string chemin = Path.Combine(t, nom);
            File.WriteAllLines(chemin, lignes);
            return chemin;
        }

        /// <summary>La base SQLite est créée neuve dans Sys/bd, comme le fait Moteur.InitialiserMoteur.</summary>
        private void NouvelleBase()
        {
            // RepTravail ends with a separator, and the derived paths are recomputed after it
            // changes. This points the connection string used by Executer and Lire into this
            // test's folder.
            Directory.CreateDirectory(Path.Combine(t, "Sys", "bd"));
            paramSQLite.RepTravail = t + Path.DirectorySeparatorChar;
            paramSQLite.RecalculeCheminBase();
            // A false result fails the test here, before any step runs against a missing base.
            Assert.True(GestionBase.CreationBase());
        }

        private static void Executer(string sql)
        {
            // Each call opens its own connection. The SQL may hold several statements separated by
            // semicolons, as the inserts of the first test do.
            using (SQLiteConnection cn = new SQLiteConnection(ParametrageComp.serveurSQLite + paramSQLite.ConnectionSQLite))
            using (SQLiteCommand cmd = cn.CreateCommand())
            {
                cn.Open();
                cmd.CommandText = sql;
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Only column 0 of each row is read. Convert.ToString turns a NULL into an empty string.
        /// </summary>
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
                        while (dr.Read()) lignes.Add(Convert.ToString(dr.GetValue(0)));
                }
            }
            return lignes;
        }

        /// <summary>Enregistrement MED de 103 caractères dont l'identifiant est aux positions 17 à 26.</summary>
        private static string Med(string identifiant, string contenu)
        {
            // Layout: 9 + 8 characters before the identifier, 10 for the identifier, and content
            // padded to 76, giving 103. So Substring(17) starts at the identifier and
            // Substring(27) at the content. For example, Med("0000000002", "X") ends with "X"
            // followed by 75 zeros.
            return "750000010DDDDDDDD" + identifiant + contenu.PadRight(76, '0');
        }

        [Fact]
        public void La_recherche_des_differences_trouve_l_enregistrement_MED_modifie_jusqu_aux_tables_d_export()
        {
            NouvelleBase();
            Directories.AppData = t;
            Suivi.ProgressBarMainForm = new ProgressBar();
            Suivi.MsgLabel = new Label();
            foreach (PropertyInfo p in typeof(MoteurGenrsa).GetProperties().Where(p => p.Name.StartsWith("BooleenPresenceFichier") && p.CanWrite))
                p.SetValue(null, false);
            // Every writable BooleenPresenceFichier flag was cleared just above. Setting this one
            // alone leaves the MED interface file as the only complementary file declared present.
            MoteurGenrsa.BooleenPresenceFichierMedInterface = true;
            Moteur.BooleenSauvConsolideeExiste = false;
            // Against the archive, the interface keeps record 1 unchanged, changes record 2 from B
            // to X, drops record 3 and adds record 4.
            MoteurGenrsa.FichierMedArchiveAnonymise = Ecrire("archive.med", Med("0000000001", "A"), Med("0000000002", "B"), Med("0000000003", "C"));
            MoteurGenrsa.FichierMedInterfaceAnonymise = Ecrire("interface.med", Med("0000000001", "A"), Med("0000000002", "X"), Med("0000000004", "D"));
            // The comparison files are placed inside the temp folder, so Dispose removes them with
            // it.
            FicGenrsa.FichComp.FicMedArchiveComp = Path.Combine(t, "archiveComp.med.txt");
            FicGenrsa.FichComp.FicMedInterfaceComp = Path.Combine(t, "interfaceComp.med.txt");

            // Les étapes de la recherche des différences, dans l'ordre de MoteurGenrsa ; une étape en
            // erreur ferme sa boîte de message et rend faux.
            using (new DialoguesFermes())
            {
                // Each step depends on the output of the previous one, so the order cannot change.
                // A false result stops the test at the step that failed.
                Assert.True((bool)Appel("Differences.FichComp.FichiersComparaisonFichComp", "Generer"));
                Assert.True((bool)Appel("Differences.FichComp.ImportFichiersFichComp", "Importer"));
                Assert.True((bool)Appel("Consolidation.CreerTablesConsolidees", "CreationTablesConsolidees"));
                // Séjour S1 connu du fichier anonyme dans une version antérieure, séjour S2 inconnu.
                Executer("INSERT INTO TablesInterRssFichier (PMI_NUM, RSS_N, RSSN_Num) VALUES ('AAAAAAAAAAAA0000000000002', 'AAAAAAAAAAAA', 'S1'), ('BBBBBBBBBBBB0000000000001', 'BBBBBBBBBBBB', 'S2');" +
                    "INSERT INTO TablesInterAnoFichier (PMI_NUM, RSSN_Num) VALUES ('AAAAAAAAAAAA0000000000001', 'S1')");
                // This step must run after the two inserts. The new and modified lists asserted
                // next come only from those rows.
                Assert.True((bool)Appel("Differences.CreerTablesIntermediaires", "CreationTablesIntermedaires"));
                Assert.Equal(new[] { "S2" }, Lire("SELECT RSSN_Num FROM TablesInterRssNouveaux").ToArray());
                Assert.Equal(new[] { "S1" }, Lire("SELECT RSSN_Num FROM TablesInterRssModifies").ToArray());
                Assert.True((bool)Appel("Differences.FichComp.CreerTablesIntermediairesFichComp", "CreationTablesIntermedairesFichComp"));
                // The flag confirms that the MED comparison table was built before the export
                // steps run.
                Assert.True(MoteurGenrsa.BooleenTableMedComparaisonExiste);
                // The step takes eight booleans, and only the first is true here.
                Assert.True((bool)Appel("Differences.CreerTablesExport", "GenererTableExportAfter", true, false, false, false, false, false, false, false));
                Assert.True((bool)Appel("Differences.CreerTablesExport", "GenererTableExportBefore"));
                Assert.True((bool)Appel("Differences.CreerTablesExport", "GenereTableExportLamdaModif"));
            }

            // L'enregistrement modifié a sa nouvelle version parmi les modifiés et l'ancienne parmi
            // les supprimés ; l'enregistrement inchangé n'est nulle part.
            Assert.Equal(new[] { "0000000002" }, Lire("SELECT M.ID_LETTRE FROM MODIFIES_RSSRSA M JOIN SUPPRIMES_RSSRSA S ON S.ID_LETTRE = M.ID_LETTRE").ToArray());
            // Ordered by ID: record 2 is listed as the old version of the modified record, and
            // record 3 as a deleted one. Record 4 is new, so it never appears here.
            Assert.Equal(new[] { "0000000002", "0000000003" }, Lire("SELECT ID_LETTRE FROM SUPPRIMES_RSSRSA ORDER BY ID").ToArray());
            // LIGNE_APRES holds the new record from its identifier on. Substring(17) drops the
            // 17-character prefix from Med("0000000002", "X").
            Assert.Contains("MED|Modifié|0000000002|" + Med("0000000002", "X").Substring(17),
                Lire("SELECT TYPE || '|' || MODIFICATION || '|' || CLE || '|' || LIGNE_APRES FROM Table_export_lamda_modif"));
            // Record 1 is identical in both files, so no export row carries its key.
            Assert.Empty(Lire("SELECT CLE FROM Table_export_apres WHERE CLE = '0000000001'"));
        }

        [Fact]
        public void L_import_en_base_charge_chaque_fichier_de_sejours_dans_la_table_de_sa_source()
        {
            NouvelleBase();
            Suivi.ProgressBarMainForm = new ProgressBar();
            Suivi.MsgLabel = new Label();
            Moteur.BooleenSauvConsolideeExiste = false;
            // Archive (A) et interface (I) ; les fichiers de comparaison RSA et ANO sont vides.
            MoteurGenrsa.FichierTraArchive = Ecrire("a.tra", "A000000001".PadRight(30) + "1".PadLeft(10).PadRight(30));
            // TRA record of 60 characters: the number is padded to 30, which leaves the label
            // blank, then the value is right-aligned in ten, then 20 spaces follow.
            MoteurGenrsa.FichierTraInterface = Ecrire("i.tra", "I000000001".PadRight(30) + "1".PadLeft(10).PadRight(30));
            // STA record of 52 characters, beginning with the 9-character finess_geo, "75000001"
            // plus the source letter.
            MoteurGenrsa.FichierStaArchive = Ecrire("a.sta", "75000001A".PadRight(52, '0'));
            MoteurGenrsa.FichierStaInterface = Ecrire("i.sta", "75000001I".PadRight(52, '0'));
            // LEG fields are separated by semicolons. The fifth field, 0, announces no label
            // pieces.
            MoteurGenrsa.FichierLegArchive = Ecrire("a.leg", "75000001A;1;E1;2;0");
            MoteurGenrsa.FichierLegInterface = Ecrire("i.leg", "75000001I;1;E1;2;0");
            // RSS record: 27 zeros, then the 20-character num_rss starting at index 27.
            MoteurGenrsa.FichierRSSFiltreArchive = Ecrire("a.rss", new string('0', 27) + "A".PadRight(20));
            MoteurGenrsa.FichierRSS = Ecrire("i.rss", new string('0', 27) + "I".PadRight(20));
            FicGenrsa.RsaFiles.FicRsaArchiveComp = Ecrire("a.rsa");
            FicGenrsa.RsaFiles.FicRsaInterfaceComp = Ecrire("i.rsa");
            FicGenrsa.AnonymisationFiles.ArchiveComp = Ecrire("a.ano");
            FicGenrsa.AnonymisationFiles.InterfaceComp = Ecrire("i.ano");

            // Importer may open a message box; DialoguesFermes closes it so the test does not
            // block.
            using (new DialoguesFermes())
                Assert.True((bool)Appel("Differences.ImportFichiers", "Importer"));

            // Chaque source a sa table : l'import de l'interface n'efface pas celui de l'archive.
            foreach (string source in new[] { "Archive", "Interface" })
            {
                // "A" or "I" marks which source wrote each row, so a row landing in the wrong
                // table would show up.
                string s = source.Substring(0, 1);
                Assert.Equal(new[] { s + "000000001" }, Lire("SELECT numero FROM Tra" + source).ToArray());
                Assert.Equal(new[] { "75000001" + s }, Lire("SELECT finess_geo FROM Sta" + source).ToArray());
                Assert.Equal(new[] { "75000001" + s }, Lire("SELECT finess_geo FROM Leg" + source).ToArray());
                // num_rss keeps its trailing spaces, because Lire here does not trim.
                Assert.Equal(new[] { s.PadRight(20) }, Lire("SELECT num_rss FROM Rss" + source).ToArray());
            }
        }

        [Fact]
        public void Les_cles_des_fichiers_RSA_et_ANO_ecartent_ce_que_la_comparaison_ne_doit_pas_voir()
        {
            // RSA : clé finess (12-21) | champ (61-62) | empreinte des positions 88 à 199 seulement.
            string rsa = new string('0', 12) + "750000010 " + new string('1', 39) + "07" + new string('2', 25) + new string('3', 112) + "FIN";
            // Index 50 falls in the run of 1s (22–60), outside the key and outside the fingerprint
            // range. This line therefore keeps the first line's fingerprint.
            string horsEmpreinte = rsa.Substring(0, 50) + "9" + rsa.Substring(51);
            // Index 100 lies inside 88–199, so the fingerprint changes.
            string dansEmpreinte = rsa.Substring(0, 100) + "9" + rsa.Substring(101);
            string sortieRsa = Path.Combine(t, "rsa.comp");
            // One output line is written per kept input line: finess|field|fingerprint.
            Assert.True((bool)Appel("Differences.DecoupFichiers", "DecoupeFichierRsa", Ecrire("f.rsa", rsa, horsEmpreinte, dansEmpreinte), sortieRsa));
            string[][] cles = File.ReadAllLines(sortieRsa).Select(l => l.Split('|')).ToArray();
            Assert.Equal(new[] { "750000010 ", "07" }, cles[0].Take(2).ToArray());
            Assert.Equal(cles[0][2], cles[1][2]);
            Assert.NotEqual(cles[0][2], cles[2][2]);

            // ANO : seuls les enregistrements de 269 caractères sont gardés, et l'empreinte ignore
            // le finess (52-61), qui est la clé.
            string ano = new string('A', 15) + "01" + new string('B', 35) + "750000010 " + new string('C', 207);
            // Layout: 15 + 2 + 35 characters put the finess at 52–61, and 207 more characters make
            // 269. Only the finess differs from the first record.
            string autreFiness = ano.Substring(0, 52) + "920000001 " + ano.Substring(62);
            string sortieAno = Path.Combine(t, "ano.comp");
            // ano.Substring(1) has 268 characters, so it is dropped.
            Assert.True((bool)Appel("Differences.DecoupFichiers", "DecoupeFichierAno", Ecrire("f.ano", ano, ano.Substring(1), autreFiness), sortieAno));
            string[][] anos = File.ReadAllLines(sortieAno).Select(l => l.Split('|')).ToArray();
            // Two lines remain: the original record and the one with the other finess.
            Assert.Equal(2, anos.Length);
            Assert.Equal(new[] { "750000010 ", "01" }, anos[0].Take(2).ToArray());
            Assert.Equal("920000001 ", anos[1][0]);
            // Both records hash to the same fingerprint, which shows the finess is left out of it.
            Assert.Equal(anos[0][2], anos[1][2]);
        }

        [Fact]
        public void Le_decoupage_des_fichiers_complementaires_ne_garde_que_les_lignes_a_la_bonne_longueur()
        {
            string med = Med("0000000007", "M");
            string sortie = Path.Combine(t, "med.comp");
            // Only the 103-character record is kept. The 104-character one and the empty line are
            // dropped.
            Assert.True((bool)Appel("Differences.FichComp.DecoupFichiersFichComp", "DecoupeFichierMed", Ecrire("f.med", med, med + "0", ""), sortie));
            // Output: identifier|content after the identifier|whole record.
            Assert.Equal(new[] { "0000000007|" + med.Substring(27) + "|" + med }, File.ReadAllLines(sortie));

            // Version consolidée : origine|enregistrement ; l'origine passe en troisième position et
            // une ligne sans exactement un séparateur est écartée.
            string sortieConsolidee = Path.Combine(t, "medConsolidee.comp");
            // The second line has two separators and the third has none, so only the first line
            // passes.
            Assert.True((bool)Appel("Differences.FichComp.DecoupFichiersFichComp", "DecoupeFichierMedConsolide", Ecrire("c.med", "C|" + med, "C|" + med + "|x", med), sortieConsolidee));
            // The origin "C" moves after the identifier and the content, just before the whole
            // record.
            Assert.Equal(new[] { "0000000007|" + med.Substring(27) + "|C|" + med }, File.ReadAllLines(sortieConsolidee));
        }

        [Fact]
        public void Une_ligne_RSA_trop_courte_fait_echouer_tout_le_fichier()
        {
            string sortie = Path.Combine(t, "court.comp");
            using (new DialoguesFermes())
            {
                // 150 characters end before the fingerprint range 88–199. One such line makes the
                // whole cut return false.
                Assert.False((bool)Appel("Differences.DecoupFichiers", "DecoupeFichierRsa", Ecrire("court.rsa", new string('0', 150)), sortie));
            }
            // The output file is created but holds no line, not even the lines read before the
            // short one.
            Assert.Empty(File.ReadAllLines(sortie));
        }

        [Fact]
        public void Le_fichier_LEG_de_reference_numerote_les_sejours_recodes_apres_les_autres()
        {
            NouvelleBase();
            // Untyped columns are enough for SQLite. RSS_B holds the original stay and RSS_COD a
            // recoded one.
            Executer("CREATE TABLE RSS_B (NO_ETA, rss_seq, NO_ANO, NO_VERSION_GROUPAGE, VERSION_GROUPEUR, DEPASSEMENT, NO_UM, VERSION_GROUPAGE);" +
                "CREATE TABLE RSS_COD (NO_ETA, NO_SEQ, NO_VERSION_GROUPAGE, VERSION_GROUPEUR, DEPASSEMENT, NO_UM, VERSION_GROUPAGE);" +
                "INSERT INTO RSS_B VALUES ('E', '0000000001', 'A', '1', '11', 'D', 'U1', '1111');" +
                "INSERT INTO RSS_COD VALUES ('E', '7', '1', '11', 'D', 'U2', '1111')");
            // The finess in the first field of each output line comes from here.
            Moteur.ChaineNoFiness = "750000010";
            // Recoded stays are numbered from this counter: NO_SEQ 7 becomes 500 + 7 = 507.
            MoteurGenrsa.CompteurReindexationRsa = 500;
            MoteurGenrsa.FichierLEGBefore = Path.Combine(t, "before.leg");

            Assert.True((bool)typeof(MoteurGenrsa).Assembly.GetType(Ns + "Export.CreerFichiersExport", true)
                .GetMethod("GenererLEGBefore", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null));
            // The first line comes from RSS_B, where rss_seq "0000000001" is followed by NO_ANO
            // "A". The second comes from RSS_COD, with 507 zero-padded to ten digits, so it
            // follows the original numbering. In both lines, "11" comes out as "0000000011".
            Assert.Equal(new[] { "750000010|E|0000000001A|1|0000000011|D|U1", "750000010|E|0000000507|1|0000000011|D|U2" }, File.ReadAllLines(MoteurGenrsa.FichierLEGBefore));
        }
    }
}
