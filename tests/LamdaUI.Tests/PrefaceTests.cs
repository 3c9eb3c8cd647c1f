/*
 * Runs the PREFACE chain in a new temporary working folder for each test. The constructor points
 * the engine's static settings at that folder and builds the Preface subfolders under it. Dispose
 * closes message boxes, releases pooled SQLite connections, restores the snapshotted static
 * settings and deletes the folder. Records are built by Rsf and written by Fichier, and Parametrer
 * configures the engine through an INI-style file. The tests cover the launch up to the difference
 * search, the FINESS rewrite, the complete-file generation, the line-by-line split and the merge
 * of new and modified invoices.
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
using Quatevia.Pmsi.Lamda.Metier.Preface;
using Quatevia.Pmsi.Lamda.Metier.Preface.TraitementFactures;
using Xunit;

namespace LamdaUI.Tests
{
    /// <summary>
    /// Actes et consultations externes (PREFACE) : découpage et import des RSF, fusion des
    /// factures nouvelles et modifiées.
    /// </summary>
    public class PrefaceTests : IDisposable
    {
        private const string Finess = "750000010";
        /// <summary>
        /// Header line of 59 'E' characters, shared by every generated file so the tests can check
        /// that it is kept as the first line.
        /// </summary>
        private static readonly string Entete = "".PadRight(59, 'E');

        /// <summary>
        /// Each test instance gets its own GUID-named folder, so files from one test never land in
        /// another test's folder.
        /// </summary>
        private readonly string rep = Path.Combine(Path.GetTempPath(), "preface_" + Guid.NewGuid().ToString("N"));
        // Réglages statiques du moteur remis en place après chaque test.
        private readonly Dictionary<PropertyInfo, object> avant = new[] { typeof(Directories), typeof(FilePaths), typeof(Moteur), typeof(RepPreface), typeof(MoteurPreface) }
            .SelectMany(t => t.GetProperties(BindingFlags.Public | BindingFlags.Static))
            .Where(p => p.CanRead && p.CanWrite && (p.PropertyType == typeof(string) || p.PropertyType.IsValueType))
            .ToDictionary(p => p, p => p.GetValue(null));
        /// <summary>
        /// Kept apart because paramSQLite is not in the snapshot above; Dispose restores it and
        /// then recalculates the database path from it.
        /// </summary>
        private readonly string repBaseAvant = paramSQLite.RepTravail;
        // Les étapes signalent leurs erreurs par des boîtes de message : elles sont refermées.
        private readonly DialoguesFermes fermeMessages = new DialoguesFermes();

        public PrefaceTests()
        {
            // Nouveau dossier de travail, préparé comme au démarrage.
            Moteur.RepTravail = rep;
            Moteur.RepSauvegarde = string.Empty;
            // The constructor stops here if the working and backup folders cannot be initialised,
            // since every later path is built from them.
            Assert.True(Moteur.InitialiseRepTravailSvg());
            // Every Preface folder below is derived from this prefix with backslash separators, so
            // changing the prefix moves all of them together.
            string p = Directories.Lamda + @"\Preface\";
            RepPreface.RepTravailPreface = p;
            RepPreface.RepLogPreface = p + @"Log\";
            RepPreface.WksPreface = p + @"Wks\";
            RepPreface.WksTemp = p + @"Wks\TempPreface\";
            RepPreface.SauvInArchive = p + @"SvgInHP\";
            RepPreface.SauvOutArchive = p + @"SvgOutHP\";
            RepPreface.SauvIn = p + @"SvgIn\";
            RepPreface.SauvOut = p + @"SvgOut\";
            RepPreface.ExporterPreface = p + @"Exporter\";
            RepPreface.ExportPreface = p + @"Export\";
            RepPreface.RapportPreface = p + @"Rapport\";
            RepPreface.SauvegardePreface = Directories.SvgLamda + @"\Preface\";
            Moteur.ChaineNoFiness = Finess;
            Moteur.BooleenTraitementGENRSA = false;
            Moteur.BooleenTraitementPREFACE = true;
            Moteur.BooleenTraitementFicActesComplet = false;
            // Progress reporting needs a bar and a label, so throwaway controls are created before
            // Suivi.Init.
            Suivi.ProgressBarMainForm = new ProgressBar();
            Suivi.MsgLabel = new Label();
            Suivi.Init();
        }

        public void Dispose()
        {
            // Dialogs are closed first, and pooled SQLite connections are released next, so that
            // no open database file blocks the recursive delete at the end.
            fermeMessages.Dispose();
            SQLiteConnection.ClearAllPools();
            foreach (KeyValuePair<PropertyInfo, object> p in avant) p.Key.SetValue(null, p.Value);
            paramSQLite.RepTravail = repBaseAvant;
            paramSQLite.RecalculeCheminBase();
            // A leftover locked file only leaves the temporary folder behind; the IOException is
            // swallowed so cleanup does not fail the test.
            try { Directory.Delete(rep, true); } catch (IOException) { }
        }

        /// <summary>Enregistrement RSF : type, FINESS, puis remplissage jusqu'à la longueur.</summary>
        private static string Rsf(char type, int longueur, string finess = Finess)
        {
            // For example, Rsf('C', 132) gives "C750000010" followed by 122 zeros, 132 characters
            // in all; if the length is shorter than type plus FINESS, the string is returned
            // unpadded.
            return (type + finess).PadRight(longueur, '0');
        }

        private string Fichier(string nom, params string[] lignes)
        {
            string chemin = Path.Combine(rep, nom);
            File.WriteAllLines(chemin, lignes);
            return chemin;
        }

        /// <summary>Paramétrage lu par Moteur.InitialiserMoteur, avec l'archive initiale du LAMDA.</summary>
        private void Parametrer(string archiveInitiale)
        {
            // The INI sections and keys are what InitialiserMoteur reads; the archive path passed
            // in becomes ArchiveInitiale, and initialisation must succeed for the test to go on.
            Moteur.FichierConfigLamda = Fichier("lamda.config",
                "[lamda]", "finess=" + Finess, "IntitulePeriode=Mars", "Periode=3", "Annee=2020",
                "ArchiveInitiale=" + archiveInitiale, "[preface]");
            Assert.True(Moteur.InitialiserMoteur());
        }

        [Fact]
        public void Traiter_decoupe_et_importe_l_archive_les_factures_nouvelles_et_modifiees()
        {
            // The archive keeps its C and H records but loses the A record, as the check on
            // FicFactArchiveEpure below shows.
            string archive = Fichier("archive.rsf", Entete, Rsf('C', 132), Rsf('H', 88), Rsf('A', 80));
            Parametrer(archive);
            MoteurPreface.FicFactNewInterface = Fichier("nouv.rsf", Entete, Rsf('P', 104), Rsf('C', 132));
            MoteurPreface.FicFactModifInterface = Fichier("modif.rsf", Entete, Rsf('H', 88), Rsf('B', 70));
            MoteurPreface.DossSauvPREFACE = rep;
            MoteurPreface.FichierSignatureArchiveEpmsi = string.Empty;
            // VerifierSaisie must accept the input files and flags before Lancer is called.
            Assert.True(Moteur.VerifierSaisie());

            // Le traitement s'arrête à la recherche des différences, dont le SQL est masqué ; les
            // étapes d'avant (dossiers, archive initiale, découpage et import des trois fichiers) passent.
            MoteurPreface.Lancer();
            // A log that starts with a step marker shows that the chain ran at least one step
            // before stopping.
            Assert.StartsWith("Etape N° ", File.ReadAllText(Path.Combine(Directories.WksPreface, "LogPrefaceQUATEVIA.txt")));

            // The original archive path is kept unchanged, separate from its split copy.
            Assert.Equal(archive, MoteurPreface.FicRSFArchiveOriginal);
            Assert.Equal(new[] { Entete, Rsf('C', 132), Rsf('H', 88) }, File.ReadAllLines(MoteurPreface.FicFactArchiveEpure));
            Assert.Equal(new[] { Entete, Rsf('P', 104), Rsf('C', 132) }, File.ReadAllLines(MoteurPreface.FicFactNewEpure));
            // In the modified file only the H record survives; the B record is dropped.
            Assert.Equal(new[] { Entete, Rsf('H', 88) }, File.ReadAllLines(MoteurPreface.FicFactModifEpure));

            // Rapport needs an elapsed-time string, which Lancer did not set because it stopped
            // early.
            MoteurPreface.ChaineTempsCalcule = "65";
            Assert.True(MoteurPreface.Rapport());
            Assert.Contains("Mode PREFACE", File.ReadAllText(MoteurPreface.ChaineRapportFinal));
        }

        [Fact]
        public void Le_changement_de_FINESS_d_envoi_recopie_une_ligne_vide_sans_perdre_le_fichier()
        {
            // The new sending FINESS is the one written into the C record.
            Moteur.ChaineNoFinessEnvoi = "750000099";
            MoteurPreface.FicRSFAFinal = Fichier("final.rsfa", Entete, Rsf('C', 132), "");
            // GestionExport is looked up by name; passing true makes GetType throw if the type is
            // missing, and ChangerFINESS is invoked as a static method with no arguments and must
            // return true.
            Assert.True((bool)typeof(MoteurPreface).Assembly.GetType("Quatevia.Pmsi.Lamda.Metier.Preface.Export.GestionExport", true).GetMethod("ChangerFINESS").Invoke(null, null));
            // The nine characters at indexes 28 to 36 are replaced by the sending FINESS; the
            // header and the trailing empty line come back unchanged.
            Assert.Equal(new[] { Entete, Rsf('C', 132).Substring(0, 28) + "750000099" + Rsf('C', 132).Substring(37), "" }, File.ReadAllLines(MoteurPreface.FicRSFAFinal));
        }

        [Fact]
        public void GenerationAuto_decoupe_le_fichier_complet()
        {
            Parametrer(Fichier("archive.rsf", Entete, Rsf('C', 132)));
            // The PREFACE flag is switched off and the complete-file flag switched on, so
            // VerifierSaisie and LancerGenerationAuto take the complete-file path.
            Moteur.BooleenTraitementPREFACE = false;
            Moteur.BooleenTraitementFicActesComplet = true;
            MoteurPreface.FicFactCompletInterface = Fichier("complet.rsf", Entete, Rsf('C', 132), Rsf('M', 50));
            MoteurPreface.DossSauvPREFACE = rep;
            Assert.True(Moteur.VerifierSaisie());

            MoteurPreface.LancerGenerationAuto();

            // The M record is dropped from the split file, and the log contains an entry starting
            // "Enreg par defaut I ".
            Assert.Equal(new[] { Entete, Rsf('C', 132) }, File.ReadAllLines(MoteurPreface.FicFactCompletEpure));
            Assert.Contains("Enreg par defaut I ", File.ReadAllText(MoteurPreface.FicFactLogComplet));
        }

        [Fact]
        public void Decoupage_garde_l_entete_et_les_enregistrements_conformes_et_journalise_les_autres()
        {
            MoteurPreface.FicNoEntNoLigMontantFactNew = Path.Combine(rep, "montants.txt");
            MoteurPreface.FicFactNewEpure = Path.Combine(rep, "epure.txt");
            MoteurPreface.FicFactLogNew = Path.Combine(rep, "new.log");
            MoteurPreface.FicFactErrNew = Path.Combine(rep, "new.err");
            // The input has six lines: the header, a conforming C record, a C record with another
            // FINESS, an H record of 90 characters, a three-character line and an empty line.
            MoteurPreface.FicFactNewInterface = Fichier("nouv.rsf",
                Entete, Rsf('C', 132), Rsf('C', 132, "750000028"), Rsf('H', 90), "C75", "");

            // The split is called directly on the interface file, without running the engine; it
            // writes the split, log and error files named just above.
            Assert.True(DecouperFichiers.CreationNoEntreeNoLigneMontants(MoteurPreface.FicFactNewInterface));

            Assert.Equal(new[] { Entete, Rsf('C', 132) }, File.ReadAllLines(MoteurPreface.FicFactNewEpure));
            string[] log = File.ReadAllLines(MoteurPreface.FicFactLogNew);
            // Only the header and the first record survive, while the log holds exactly three
            // entries, each checked by its opening words.
            Assert.Equal(3, log.Length);
            Assert.StartsWith("Enreg par defaut III", log[0]);
            Assert.StartsWith("Enreg par defaut I ", log[1]);
            Assert.StartsWith("Longueur de la ligne inferieur à 39", log[2]);
            Assert.False(MoteurPreface.BooleenTousEnregNewRejetes);

            // Un fichier vide (ou dont tout est rejeté) est signalé comme entièrement rejeté.
            MoteurPreface.FicFactNewInterface = Fichier("vide.rsf");
            // The split still returns true on an empty input; the empty result is only signalled
            // through the all-rejected flag.
            Assert.True(DecouperFichiers.CreationNoEntreeNoLigneMontants(MoteurPreface.FicFactNewInterface));
            Assert.True(MoteurPreface.BooleenTousEnregNewRejetes);
            Assert.Empty(File.ReadAllLines(MoteurPreface.FicFactNewEpure));
        }

        [Fact]
        public void Fusion_ajoute_les_modifiees_sans_leur_entete_et_refuse_deux_fichiers_vides()
        {
            MoteurPreface.BooleenPresenceFacturesNouvelles = false;
            MoteurPreface.BoleenPresenceFacturesModifiees = false;
            MoteurPreface.FicFactNewGenere = Fichier("new.txt", "EN", "N1", "N2");
            MoteurPreface.FicFactModifGenere = Fichier("modif.txt", "EM", "M1");
            MoteurPreface.FicFactConcatene = Path.Combine(rep, "concat.txt");
            MoteurPreface.FicFactNewVide = false;
            MoteurPreface.FicFactModifVide = false;
            // The merge copies the new file whole, then appends the modified file without its
            // first line, giving EN, N1, N2, M1.
            MoteurPreface.RechercherDifferences();
            Assert.Equal(new[] { "EN", "N1", "N2", "M1" }, File.ReadAllLines(MoteurPreface.FicFactConcatene));

            // A fresh output path makes it possible to check that nothing is created.
            MoteurPreface.FicFactConcatene = Path.Combine(rep, "concat2.txt");
            MoteurPreface.FicFactNewVide = true;
            MoteurPreface.FicFactModifVide = true;
            // When both inputs are flagged empty, the merge returns false before writing anything.
            Assert.False(MoteurPreface.RechercherDifferences());
            Assert.False(File.Exists(MoteurPreface.FicFactConcatene));
        }
    }
}
