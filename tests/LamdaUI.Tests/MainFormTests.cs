/*
 * Checks the start-up controls of the main window and the FINESS entry window against shared
 * static settings. The constructor creates a temp folder. Dispose restores eight captured statics,
 * resets ChangementNoFiness to false and deletes the folder. The signature tests point SysDir at
 * either a copy of the shipped Sys folder or an empty folder. One test runs the main window on its
 * own STA thread with a message loop, to prove that a refused signature closes it.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Quatevia.Pmsi.Lamda.Metier;
using Quatevia.Pmsi.Lamda.Metier.Versionnalisation;
using Quatevia.Pmsi.Lamda.UI.WinForm;
using Xunit;

namespace LamdaUI.Tests
{
    public class MainFormTests : IDisposable
    {
        private readonly string t = Path.Combine(Path.GetTempPath(), "main-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The array order must match the indices in Dispose. ChangementNoFiness is not captured;
        /// Dispose simply sets it back to false.
        /// </summary>
        private readonly string[] moteur = { Moteur.FichierConfigLamda, Moteur.ChaineNoFiness, Moteur.ChaineIntitulePeriode,
            Moteur.ChainePeriode, Moteur.ChaineAnnee, Moteur.ChaineSignatureApplication, Directories.SysDir, Directories.Lamda };

        public MainFormTests()
        {
            Directory.CreateDirectory(t);
        }

        public void Dispose()
        {
            Moteur.FichierConfigLamda = moteur[0]; Moteur.ChaineNoFiness = moteur[1]; Moteur.ChaineIntitulePeriode = moteur[2];
            Moteur.ChainePeriode = moteur[3]; Moteur.ChaineAnnee = moteur[4]; Moteur.ChaineSignatureApplication = moteur[5];
            Directories.SysDir = moteur[6]; Directories.Lamda = moteur[7]; Moteur.ChangementNoFiness = false;
            Directory.Delete(t, true);
        }

        [Fact]
        public void La_signature_livree_est_acceptee_et_une_signature_modifiee_est_refusee()
        {
            // Le fichier de signature livré avec le programme, dans Sys à côté de LamdaUI.exe.
            string sysLivre = Path.Combine(Path.GetDirectoryName(typeof(VersionningAppli).Assembly.Location), "Sys");
            Directory.CreateDirectory(Path.Combine(t, "Sys"));
            // Works on a copy so the test can alter the signature file without touching the
            // shipped one.
            File.Copy(Path.Combine(sysLivre, "QuateviaSignature.xml"), Path.Combine(t, "Sys", "QuateviaSignature.xml"));
            Directories.SysDir = Path.Combine(t, "Sys");
            // The expected signature is computed from the untouched copy, so verification must
            // pass before the file is altered.
            Moteur.ChaineSignatureApplication = VersionningAppli.CalculSignature();
            Assert.True(VersionningAppli.VerificationSignature());

            string fichier = Path.Combine(t, "Sys", "QuateviaSignature.xml");
            // String.Replace changes every occurrence, so each signature attribute value gets a
            // leading "0".
            File.WriteAllText(fichier, File.ReadAllText(fichier).Replace("signature=\"", "signature=\"0"));
            // A refused signature may show a dialog, so verification runs inside DialoguesFermes.
            using (DialoguesFermes dialogues = new DialoguesFermes())
                Assert.False(VersionningAppli.VerificationSignature());
            // A missing signature file must be refused too.
            File.Delete(fichier);
            using (DialoguesFermes dialogues = new DialoguesFermes())
                Assert.False(VersionningAppli.VerificationSignature());
        }

        [Fact]
        public void Une_signature_refusee_ferme_la_fenetre_principale()
        {
            // Aucun fichier de signature dans Sys : le programme doit s'arrêter.
            Directories.SysDir = t;
            // Sur son propre fil : si la fenêtre restait ouverte, le test échoue au lieu d'attendre.
            bool finie = false;
            // Application.Run blocks until the form closes, so running it on another thread lets
            // the test stop waiting after a time limit.
            Thread fil = new Thread(() =>
            {
                using (DialoguesFermes dialogues = new DialoguesFermes())
                    Application.Run(new MainForm());
                // Set only once Run has returned, meaning the window closed by itself.
                finie = true;
            }) { IsBackground = true };
            // Windows Forms needs a single-threaded apartment, and it must be set before Start.
            fil.SetApartmentState(ApartmentState.STA);
            fil.Start();
            // Join returns false if the thread is still running after 20 000 ms. Both conditions
            // must hold for the window to count as closed.
            Assert.True(fil.Join(20000) && finie);
        }

        [Fact]
        public void Un_fichier_finess_envoi_errone_est_signale_au_demarrage_sans_changer_de_FINESS_d_envoi()
        {
            Directories.SysDir = Path.Combine(Path.GetDirectoryName(typeof(VersionningAppli).Assembly.Location), "Sys");
            Directories.Lamda = t;
            // Five characters, against nine in the valid FINESS values used elsewhere.
            File.WriteAllText(Path.Combine(t, "finess.envoi"), "12345");
            // Set beforehand so the test can check that start-up clears it.
            Moteur.ChangementNoFiness = true;
            using (DialoguesFermes dialogues = new DialoguesFermes())
            using (MainForm f = new MainForm())
            {
                // Show runs the load logic, which reads finess.envoi and reports the error.
                f.Show();
                Assert.Contains("Fichier Finess.envoi", dialogues.Titres);
            }
            Assert.False(Moteur.ChangementNoFiness);
        }

        [Fact]
        public void Le_FINESS_saisi_est_relu_au_demarrage_suivant_et_un_FINESS_errone_est_refuse()
        {
            Moteur.FichierConfigLamda = Path.Combine(t, "LamdaUI.exe.config");
            // Minimal config: an empty finess key in the moteur section and an empty lamda
            // section.
            File.WriteAllText(Moteur.FichierConfigLamda, "[moteur]\nfiness=\n[lamda]\n");
            using (Finess f = new Finess())
            {
                f.Controls["txtFiness"].Text = "2A0000010";
                f.Controls["txtIntitulePeriode"].Text = "Mars";
                f.Controls["cbPeriode"].Text = "3";
                f.Controls["txtAnnee"].Text = "2024";
                // Enregistrer returns true once the four fields are saved to the config file.
                Assert.True(f.Enregistrer());

                // Same form with a different third character; this time Enregistrer must refuse
                // and show a dialog.
                f.Controls["txtFiness"].Text = "2C0000010";
                using (DialoguesFermes dialogues = new DialoguesFermes())
                    Assert.False(f.Enregistrer());
            }

            // Clears the four statics so the values asserted next can only come from the file.
            Moteur.ChaineNoFiness = Moteur.ChaineIntitulePeriode = Moteur.ChainePeriode = Moteur.ChaineAnnee = "";
            Assert.True(Moteur.LireParametrageMoteur());
            Assert.Equal(new[] { "2A0000010", "Mars", "3", "2024" },
                new[] { Moteur.ChaineNoFiness, Moteur.ChaineIntitulePeriode, Moteur.ChainePeriode, Moteur.ChaineAnnee });
            // LireParametrage must also return the saved FINESS.
            Assert.True(Moteur.LireParametrage());
            Assert.Equal("2A0000010", Moteur.ChaineNoFiness);
        }

        [Fact]
        public void Les_menus_de_traitement_et_de_fusion_refusent_un_FINESS_vide()
        {
            // Empty FINESS before the window is built.
            Moteur.ChaineNoFiness = "";
            using (MainForm f = new MainForm())
            using (DialoguesFermes dialogues = new DialoguesFermes())
            {
                foreach (string menu in new[] { "Traitement des séjours et fichiers complémentaires",
                    "Traitement des actes et consultations externes", "Saisir une fusion" })
                {
                    // Searches only second-level items by their text. Single throws if a label is
                    // missing or appears twice, and Cast throws if a top-level item is not a
                    // ToolStripMenuItem.
                    ToolStripMenuItem item = f.MainMenuStrip.Items.Cast<ToolStripMenuItem>()
                        .SelectMany(m => m.DropDownItems.OfType<ToolStripMenuItem>()).Single(i => i.Text == menu);
                    // Cleared on each pass so each click's dialogs are checked on their own.
                    dialogues.Titres.Clear();
                    // Runs the item's click handler without showing the form.
                    item.PerformClick();
                    Assert.Equal(new[] { "Lancement du traitement" }, dialogues.Titres);
                }
            }
        }
    }
}
