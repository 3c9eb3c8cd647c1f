/*
 * Checks the file-trimming, file-cutting and INI helpers, each test working in its own temp folder
 * that Dispose deletes. Ecrire writes the given lines to a file in that folder and returns its
 * path.
 */
using System;
using System.IO;
using Quatevia.Pmsi.Commun.Ini;
using Quatevia.Pmsi.Exceptions;
using Quatevia.Pmsi.Utils;
using Xunit;

namespace LamdaUI.Tests
{
    public class UtilsTests : IDisposable
    {
        private readonly string rep = Path.Combine(Path.GetTempPath(), "utils_" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Used as a leading separator, because the trimming helper appends the output file names
        /// to the folder as given.
        /// </summary>
        private static readonly string Sep = Path.DirectorySeparatorChar.ToString();

        public UtilsTests() { Directory.CreateDirectory(rep); }

        public void Dispose() { Directory.Delete(rep, true); }

        private string Ecrire(string nom, params string[] lignes)
        {
            string chemin = Path.Combine(rep, nom);
            File.WriteAllLines(chemin, lignes);
            return chemin;
        }

        [Fact]
        public void EpureFichier_garde_les_lignes_de_bonne_longueur_et_journalise_les_autres()
        {
            string entree = Ecrire("brut.txt", "AAAAA", "", "BBB", "CCCCCCC", "DDDDDD");
            string sortie = Path.Combine(rep, "sortie");

            // Bounds are 4 to 6 and inclusive: AAAAA (5) and DDDDDD (6) are kept, BBB (3) and
            // CCCCCCC (7) are logged. The empty line goes to neither file.
            EpureFichier.Go(entree, sortie, Sep + "epure.txt", Sep + "erreurs.txt", 4, 6);

            Assert.Equal(new[] { "AAAAA", "DDDDDD" }, File.ReadAllLines(sortie + Sep + "epure.txt"));
            Assert.Equal(new[] { "BBB", "CCCCCCC" }, File.ReadAllLines(sortie + Sep + "erreurs.txt"));
        }

        [Fact]
        public void DecoupeFichier_filtre_les_longueurs_puis_decoupe_selon_le_format()
        {
            string entree = Ecrire("brut.txt", "123456789A", "court", "123456789B");
            // A single field of 10 characters.
            string format = Ecrire("format.fmt", "<format libelle=\"test\" code=\"T\"><champ libelle=\"cle\"><taille>10</taille></champ></format>");
            string sortie = Path.Combine(rep, "sortie");

            // Bounds are 10 to 10, so the two 10-character lines pass and "court" (5) is logged.
            // The output name is given without a separator here.
            DecoupeFichier.Go(entree, sortie, "decoupe.csv", format, 10, 10);

            Assert.Equal(new[] { "123456789A", "123456789B" }, File.ReadAllLines(sortie + Sep + "FiltreLongueurEnreg.txt"));
            Assert.Equal(new[] { "court" }, File.ReadAllLines(sortie + Sep + "ErreurLongueurEnreg.log.txt"));
            Assert.True(File.Exists(Path.Combine(sortie, "decoupe.csv")));
        }

        [Fact]
        public void DecoupeFichier_signale_un_fichier_sans_enregistrement_valide_ou_introuvable()
        {
            string sortie = Path.Combine(rep, "sortie");

            // Aucune ligne de la bonne longueur : arrêt avant le découpage natif.
            string faux = Ecrire("faux.txt", "abc", "", "defgh");
            // Line lengths are 3, 0 and 5, all outside 10 to 10. The file format.fmt is never
            // created, so the failure must happen before any format is read.
            FiltreSelonFormatException aucun = Assert.Throws<FiltreSelonFormatException>(
                () => DecoupeFichier.Go(faux, sortie, "decoupe.csv", "format.fmt", 10, 10));
            Assert.Equal(Erreurs.FormatFichier.EnregsFaux, aucun.Message);

            // Fichier absent : code retour 1 du filtrage, avec son explication.
            Exception absent = Assert.Throws<Exception>(
                () => DecoupeFichier.Go(Path.Combine(rep, "absent.txt"), sortie, "decoupe.csv", "format.fmt", 10, 10));
            // Assert.Throws needs the exact type Exception. The message is the return-code prefix,
            // "1 ", then the missing-input explanation.
            Assert.Equal(Erreurs.FormatFichier.FiltrageCodeRetour + "1 " + Erreurs.AnyToAnsi.ficEntree, absent.Message);
        }

        [Fact]
        public void IniFile_relit_ce_qu_il_ecrit_quelle_que_soit_la_casse()
        {
            // The INI file does not exist yet; the first Ecrit creates it.
            IniFile ini = new IniFile(Path.Combine(rep, "Lamda.ini"));
            ini.Ecrit("moteur", "Annee", "2008");
            ini.Ecrit("moteur", "Periode", "3");
            // Section and key in another case overwrite 2008 rather than adding a new entry.
            ini.Ecrit("MOTEUR", "annee", "2009");

            Assert.Equal("2009", ini.Lit("Moteur", "ANNEE"));
            Assert.Equal("3", ini.Lit("moteur", "Periode"));
            // A missing key reads as an empty string.
            Assert.Equal("", ini.Lit("moteur", "finess"));
            // One section header plus two keys gives three lines, so no duplicate section or key
            // was written.
            Assert.Equal(3, File.ReadAllLines(ini.path).Length);
        }
    }
}
