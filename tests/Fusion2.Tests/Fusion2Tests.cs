/*
 * Runs the Fusion2 engine and its Parametres form against a Fusion2.ini in a temporary folder per
 * test: the constructor points Moteur.FichierIniFusion2 at it, and Dispose clears that path and
 * deletes the folder, so xUnit's fresh instance per test keeps settings apart.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Quatevia.Lets.Fusion2.Metier;
using Quatevia.Lets.Fusion2.UI;
using Quatevia.Pmsi.Commun.Ini;
using Xunit;

namespace Fusion2.Tests
{
    public class Fusion2Tests : IDisposable
    {
        private readonly string rep = Path.Combine(Path.GetTempPath(), "f2t" + Guid.NewGuid().ToString("N"));
        private readonly IniFile ini;

        public Fusion2Tests()
        {
            Directory.CreateDirectory(rep);
            Moteur.FichierIniFusion2 = Path.Combine(rep, "Fusion2.ini");
            ini = new IniFile(Moteur.FichierIniFusion2);
        }

        public void Dispose()
        {
            Moteur.FichierIniFusion2 = null;
            Directory.Delete(rep, true);
        }

        private string Ecrire(string nom, params string[] lignes)
        {
            string f = Path.Combine(rep, nom);
            File.WriteAllLines(f, lignes, Encoding.Default);
            return f;
        }

        [Fact]
        public void AssemblerFichiers_retire_la_premiere_ligne_pas_plus_longue_que_lgEntete()
        {
            // The destination starts with text of its own, and the expected result holds none of
            // it, so assembling replaces the file rather than appending to it.
            string dest = Ecrire("dest.txt", "ancien contenu");
            ini.Ecrit("Param", "LgEntete", "10");
            ini.Ecrit("Param", "FicDest", dest);
            // The list has an empty entry between a and b and ends with a separator; the assertion
            // shows both are skipped.
            ini.Ecrit("Param", "ListeFicAFusionner", Ecrire("a.txt", "ENTETE__10", "a1") + ";;"
                + Ecrire("b.txt", "DONNEE___11", "b1") + ";" + Ecrire("c.txt", "COURT", "c1", "c2") + ";");

            Assert.True(Init.InitialiserMoteur());
            Assert.True(Moteur.AssemblerFichiers());

            // With LgEntete 10, "ENTETE__10" (10 characters) and "COURT" (5) are dropped as first
            // lines, while "DONNEE___11" (11) is kept.
            Assert.Equal(new[] { "a1", "DONNEE___11", "b1", "c1", "c2" }, File.ReadAllLines(dest, Encoding.Default));
        }

        [Fact]
        public void Parametres_enregistre_LgEntete_le_relit_et_le_reinitialise_a_60()
        {
            using (Parametres f = new Parametres())
            {
                f.Show();
                f.Controls["tbLgEntete"].Text = "45";
                ((Button)f.Controls["btValider"]).PerformClick();
            }
            Assert.Equal("45", Moteur.lgEntete);
            Assert.Equal("45", ini.Lit("Param", "LgEntete"));

            using (Parametres f = new Parametres())
            {
                f.Show();
                // A new form reads the saved 45 back, and the reset button then sets 60 in both
                // Moteur and the INI file.
                Assert.Equal("45", f.Controls["tbLgEntete"].Text);
                ((Button)f.Controls["btReinit"]).PerformClick();
            }
            Assert.Equal("60", Moteur.lgEntete);
            Assert.Equal("60", ini.Lit("Param", "LgEntete"));
        }
    }
}
