/*
 * Checks the business-layer helpers: reading the engine config, creating work folders, checking a
 * FINESS, round-tripping zip archives, naming backups, tracking progress and computing a CRC
 * signature. The constructor snapshots every public static property that can be both read and
 * written on four settings classes. Dispose writes them all back, so a test may change any of them
 * freely.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using QUATEVIA.API.PP.COMMUN.MAGIC;
using Quatevia.Pmsi.Lamda.Metier;
using Quatevia.Pmsi.Lamda.Metier.Preface;
using Quatevia.Pmsi.Lamda.Metier.Utilite;
using Xunit;

namespace LamdaUI.Tests
{
    public class MetierTests : IDisposable
    {
        private readonly string t = Path.Combine(Path.GetTempPath(), "metier-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Each captured property paired with its value at construction time.
        /// </summary>
        private readonly List<KeyValuePair<PropertyInfo, object>> etat = new List<KeyValuePair<PropertyInfo, object>>();

        public MetierTests()
        {
            Directory.CreateDirectory(t);
            // Les réglages partagés (statiques) sont remis en l'état à la fin de chaque test.
            foreach (Type type in new[] { typeof(Moteur), typeof(Directories), typeof(FilePaths), typeof(RepPreface) })
                foreach (PropertyInfo p in type.GetProperties(BindingFlags.Public | BindingFlags.Static).Where(p => p.CanRead && p.CanWrite))
                    etat.Add(new KeyValuePair<PropertyInfo, object>(p, p.GetValue(null)));
        }

        public void Dispose()
        {
            // Restores the values in capture order, then removes the temp folder.
            foreach (KeyValuePair<PropertyInfo, object> e in etat) e.Key.SetValue(null, e.Value);
            Directory.Delete(t, true);
        }

        /// <summary>
        /// Creates any missing parent folders first, and returns the path so it can be assigned
        /// inline.
        /// </summary>
        private string Fichier(string chemin, string contenu)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(chemin));
            File.WriteAllText(chemin, contenu);
            return chemin;
        }

        [Fact]
        public void Le_parametrage_du_moteur_est_lu_puis_les_repertoires_de_travail_et_de_sauvegarde_sont_crees()
        {
            string travail = Path.Combine(t, "travail"), svg = Path.Combine(t, "svg");
            // Uses \n line endings. The keys cover period label, year, period, FINESS, software
            // and the work and backup folders.
            Moteur.FichierConfigLamda = Fichier(Path.Combine(t, "LamdaUI.exe.config"),
                "[moteur]\nIntitulePeriode=Mars\nAnnee=2014\nPeriode=3\nfiness=750000010\nAppliConcernee=GENRSA\nRepTravail=" + travail + "\nRepSauvegarde=" + svg + "\n");

            Assert.True(Moteur.LireParametrageMoteur());
            Assert.Equal(new[] { "Mars", "2014", "3", "750000010", "GENRSA" },
                new[] { Moteur.ChaineIntitulePeriode, Moteur.ChaineAnnee, Moteur.ChainePeriode, Moteur.ChaineNoFiness, Moteur.AppliConcernee });

            // Expected to create Lamda under the work folder, and Svg, Genrsa and GenrsaConsolidee
            // under svg\Lamda.
            Assert.True(Moteur.InitialiseRepTravailSvg());
            Assert.True(Directory.Exists(Path.Combine(travail, "Lamda")));
            foreach (string dossier in new[] { "Svg", "Genrsa", "GenrsaConsolidee" })
                Assert.True(Directory.Exists(Path.Combine(svg, "Lamda", dossier)), dossier);
        }

        [Fact]
        public void VerifierSaisie_accepte_un_FINESS_valide_et_refuse_un_FINESS_faux()
        {
            // All three processing flags are cleared before the check.
            Moteur.BooleenTraitementGENRSA = false;
            Moteur.BooleenTraitementPREFACE = false;
            Moteur.BooleenTraitementFicActesComplet = false;
            Moteur.ChaineNoFiness = "750000010";
            Assert.True(Moteur.VerifierSaisie());

            // Nine characters, with a letter in last place, so the check must fail with a "Format
            // incorrect" dialog.
            Moteur.ChaineNoFiness = "75000001X";
            using (DialoguesFermes dialogues = new DialoguesFermes())
            {
                Assert.False(Moteur.VerifierSaisie());
                Assert.Contains("Format incorrect", dialogues.Titres);
            }
        }

        [Fact]
        public void Un_dossier_archive_par_Util_se_dezippe_a_l_identique()
        {
            string source = Path.Combine(t, "source"), zip = Path.Combine(t, "svg", "dossier.zip"), dest = Path.Combine(t, "dest");
            Fichier(Path.Combine(source, "a.txt"), "alpha");
            Fichier(Path.Combine(source, "sous", "b.txt"), "beta");

            // The third argument is the folder that holds the archive.
            Assert.True(Util.ArchiverDossier(source, zip, Path.GetDirectoryName(zip)));
            // Extracts into dest and keeps the subfolder, so both files must come back with their
            // content.
            Util.DezipperDossier(zip, dest);

            Assert.Equal("alpha", File.ReadAllText(Path.Combine(dest, "a.txt")));
            Assert.Equal("beta", File.ReadAllText(Path.Combine(dest, "sous", "b.txt")));
        }

        [Fact]
        public void La_sauvegarde_PREFACE_archive_les_dossiers_d_entree_et_de_sortie()
        {
            // Both paths end with a separator because file paths are built by plain concatenation
            // below.
            string repIn = Path.Combine(t, "in") + Path.DirectorySeparatorChar, repOut = Path.Combine(t, "out") + Path.DirectorySeparatorChar;
            Fichier(repIn + "factures.txt", "entree");
            Fichier(repOut + "rsfa.txt", "sortie");
            RepPreface.SauvegardePreface = Path.Combine(t, "Svg", "Preface") + Path.DirectorySeparatorChar;
            // Root name expected at the start of each backup file name.
            Moteur.ChaineRacineNomTraitement = "750000010_2014_3_";

            // Sous une culture mois/jour, le nom garde la date jour, mois, année.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            try
            {
                Assert.True(Sauvegarde.CreerSauvegarde("PREFACE", repIn, repOut, false, false));
            }
            finally
            {
                // Restored in finally so a failing backup cannot leave the thread in the wrong
                // culture for later tests.
                Thread.CurrentThread.CurrentCulture = culture;
            }

            // The names share their prefix, so sorting puts the _IN archive before the _OUT
            // archive.
            string[] zips = Directory.GetFiles(RepPreface.SauvegardePreface).Select(Path.GetFileName).OrderBy(n => n).ToArray();
            Assert.Equal(2, zips.Length);
            Assert.StartsWith("750000010_2014_3_" + DateTime.Now.ToString("ddMMyyyy"), zips[0]);
            Assert.EndsWith("PREFACE_TEMP_IN.zip", zips[0]);
            Assert.EndsWith("PREFACE_TEMP_OUT.zip", zips[1]);
            // The output archive must hold only rsfa.txt, stored at its root without a folder
            // prefix.
            using (ZipArchive archive = ZipFile.OpenRead(Path.Combine(RepPreface.SauvegardePreface, zips[1])))
                Assert.Equal(new[] { "rsfa.txt" }, archive.Entries.Select(e => e.FullName).ToArray());
        }

        [Fact]
        public void Suivi_avance_la_barre_a_l_etape_principale_et_journalise_la_sous_etape()
        {
            // Rebases the working folders under t. WksGenrsa must exist because the log is written
            // there.
            Directories.RecalculeRepertoire(t);
            Directory.CreateDirectory(Directories.WksGenrsa);
            Moteur.BooleenTraitementGENRSA = true;
            Moteur.BooleenTraitementPREFACE = false;
            Moteur.BooleenTraitementFicActesComplet = false;
            ProgressBar barre = new ProgressBar();
            Label libelle = new Label();
            Suivi.ProgressBarMainForm = barre;
            Suivi.MsgLabel = libelle;
            // Init runs after the bar and label are assigned, since Renseigne updates them.
            Suivi.Init();

            Suivi.Renseigne(1101, "Génération des fichiers d'export", "Genrsa");

            // With only this flag set, step 1101 is expected to move the bar to 11.
            Assert.Equal(11, barre.Value);
            Assert.Equal("Génération des fichiers d'export", libelle.Text);
            string journal = File.ReadAllText(Path.Combine(Directories.WksGenrsa, "LogGenrsaQUATEVIA.txt"));
            // The log line begins with the step number and its label.
            Assert.StartsWith("Etape N° 1101- Génération des fichiers d'export - Heure début", journal);
        }

        [Fact]
        public void MagicSign_8_donne_le_CRC32_en_huit_chiffres_hexadecimaux()
        {
            // "123456789" is the standard CRC-32 check input. The empty string gives zero, padded
            // to eight digits.
            Assert.Equal("CBF43926", MagicSign.MagicSign_8("123456789"));
            Assert.Equal("00000000", MagicSign.MagicSign_8(""));
        }
    }
}
