/*
 * Checks the merge-entry window and the static merge routines by calling their private members
 * through reflection. Each test gets a fresh temp folder, and the shared static paths (merge file,
 * config file, workspace and export folders) are pointed into it. Dispose writes back the six
 * values captured when the instance was built, then deletes the folder. Preparer must run before a
 * window is opened, because opening the window reads both the merge file and the config file.
 * Steps that may raise a message box run inside DialoguesFermes, and its Titres list collects the
 * titles of the dialogs raised.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Quatevia.Pmsi.Lamda.Metier;
using Quatevia.Pmsi.Lamda.Metier.Genrsa;
using Quatevia.Pmsi.Lamda.Metier.Utilite;
using Quatevia.Pmsi.Lamda.UI.WinForm.Fenetres;
using Xunit;

namespace LamdaUI.Tests
{
    public class FusionTests : IDisposable
    {
        /// <summary>
        /// Covers both private instance and static members, so Appel and Champ can reach the
        /// window's handlers and fields as well as the static methods of Fusion.
        /// </summary>
        private const BindingFlags Prive = BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
        private readonly string t = Path.Combine(Path.GetTempPath(), "sigf-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The snapshot is taken at field initialisation, before the test body changes any static.
        /// The order of the array must match the indices used in Dispose.
        /// </summary>
        private readonly string[] moteur = { FilePaths.FicFusion, Moteur.FichierConfigLamda, Moteur.AppliConcernee, Moteur.ChaineNoFiness, RepGenrsa.WksTemp, RepGenrsa.ExporterGenrsa };

        public FusionTests()
        {
            Directory.CreateDirectory(t);
        }

        public void Dispose()
        {
            // Puts back every captured static so later tests in the same process see the original
            // settings.
            FilePaths.FicFusion = moteur[0]; Moteur.FichierConfigLamda = moteur[1]; Moteur.AppliConcernee = moteur[2];
            Moteur.ChaineNoFiness = moteur[3]; RepGenrsa.WksTemp = moteur[4]; RepGenrsa.ExporterGenrsa = moteur[5];
            // The recursive delete also removes the merge file, the archives, the workspace and
            // the export folders created under t.
            Directory.Delete(t, true);
        }

        /// <summary>
        /// A Type target means a static method invoked with a null instance, and any other target
        /// means an instance method on its runtime type. Lookup is by name only, so an unknown name
        /// makes GetMethod return null and the Invoke call throw NullReferenceException.
        /// </summary>
        private static object Appel(object cible, string methode, params object[] arguments)
        {
            Type type = cible as Type ?? cible.GetType();
            return type.GetMethod(methode, Prive).Invoke(cible is Type ? null : cible, arguments);
        }

        private static T Champ<T>(object cible, string nom)
        {
            // Reads a private field from the runtime type and casts it, so a wrong T throws
            // InvalidCastException.
            return (T)cible.GetType().GetField(nom, Prive).GetValue(cible);
        }

        private static string[] Liste(SaisirFusion fenetre)
        {
            // Renders each entry of the window's private list as "Finess;Nom", the same shape as a
            // merge-file line, so the list can be compared directly with file contents. The
            // properties are read by reflection because the entry type is not referenced here.
            return Champ<ArrayList>(fenetre, "maTable").Cast<object>()
                .Select(e => e.GetType().GetProperty("Finess").GetValue(e) + ";" + e.GetType().GetProperty("Nom").GetValue(e)).ToArray();
        }

        private SaisirFusion Ouvrir()
        {
            SaisirFusion fenetre = new SaisirFusion();
            fenetre.Show();
            // Pumps pending window messages so the work started by Show, including loading the
            // list, is done before the test goes on.
            Application.DoEvents();
            return fenetre;
        }

        private void Saisir(SaisirFusion fenetre, string finess, string nom)
        {
            // Fills the two text boxes directly, as a user would type, before a handler reads
            // them.
            Champ<TextBox>(fenetre, "tbFiness").Text = finess;
            Champ<TextBox>(fenetre, "tbNomEtab").Text = nom;
        }

        private void Preparer()
        {
            FilePaths.FicFusion = Path.Combine(t, "fichierFusion.txt");
            // The two entries are deliberately out of FINESS order. Encoding.Default is used both
            // here and in the read-backs so accented names compare equal.
            File.WriteAllLines(FilePaths.FicFusion, new[] { "750000020;Clinique B", "750000010;Hôpital A" }, Encoding.Default);
            Moteur.FichierConfigLamda = Path.Combine(t, "lamda.ini");
            // The window is expected to copy this software name into Moteur.AppliConcernee when it
            // opens.
            File.WriteAllLines(Moteur.FichierConfigLamda, new[] { "[Logiciel]", "Nom du logiciel valorisé=GENRSA" }, Encoding.Default);
        }

        [Fact]
        public void Saisir_fusion_garde_la_liste_ajout_suppression_enregistrement_relecture()
        {
            Preparer();
            using (DialoguesFermes dialogues = new DialoguesFermes())
            {
                using (SaisirFusion fenetre = Ouvrir())
                {
                    Assert.Equal("GENRSA", Moteur.AppliConcernee);
                    Saisir(fenetre, "750000030", "Centre C");
                    // Trace: the list loaded as 020, 010, and adding 030 makes it 020, 010, 030.
                    Appel(fenetre, "btAjout_Click", null, EventArgs.Empty);
                    // Ligne sélectionnée : la première, qui est retirée.
                    Appel(fenetre, "btSuppr_Click", null, EventArgs.Empty);
                    // Removing the selected first row left 010, 030, which validation now writes
                    // to the merge file.
                    Appel(fenetre, "btValider_Click", null, EventArgs.Empty);
                }
                // Insertion order is kept, not sorted, so 010 comes first only because 020 was
                // removed.
                Assert.Equal(new[] { "750000010;Hôpital A", "750000030;Centre C" }, File.ReadAllLines(FilePaths.FicFusion, Encoding.Default));

                using (SaisirFusion fenetre = Ouvrir())
                {
                    // The reopened window reads back exactly what the first one saved.
                    Assert.Equal(new[] { "750000010;Hôpital A", "750000030;Centre C" }, Liste(fenetre));
                    Appel(fenetre, "btSuppr_Click", null, EventArgs.Empty);
                    // Two removals empty the two-entry list, so validation has nothing to write.
                    Appel(fenetre, "btSuppr_Click", null, EventArgs.Empty);
                    Appel(fenetre, "btValider_Click", null, EventArgs.Empty);
                }
            }
            // Liste vide : le fichier est supprimé.
            Assert.False(File.Exists(FilePaths.FicFusion));
        }

        [Fact]
        public void Saisir_fusion_refuse_un_FINESS_deja_saisi()
        {
            Preparer();
            using (DialoguesFermes dialogues = new DialoguesFermes())
            using (SaisirFusion fenetre = Ouvrir())
            {
                // Same FINESS as an existing entry but a different name, so the refusal is keyed
                // on FINESS alone.
                Saisir(fenetre, "750000010", "Autre nom");
                Appel(fenetre, "btAjout_Click", null, EventArgs.Empty);
                // Exactly one dialog is expected, titled "Lamda".
                Assert.Equal(new[] { "Lamda" }, dialogues.Titres);
                // The list is unchanged and still in file order.
                Assert.Equal(new[] { "750000020;Clinique B", "750000010;Hôpital A" }, Liste(fenetre));
            }
        }

        [Fact]
        public void Un_clic_sur_l_unique_etablissement_le_recopie_dans_les_champs()
        {
            Preparer();
            // Leaves a single entry so the click handler works on that row without any selection
            // step.
            File.WriteAllLines(FilePaths.FicFusion, new[] { "750000010;Hôpital A" }, Encoding.Default);
            using (SaisirFusion fenetre = Ouvrir())
            {
                Appel(fenetre, "dgFusion_Click", null, EventArgs.Empty);
                Assert.Equal("750000010", Champ<TextBox>(fenetre, "tbFiness").Text);
                Assert.Equal("Hôpital A", Champ<TextBox>(fenetre, "tbNomEtab").Text);
            }
        }

        /// <summary>
        /// Example: ("750000010", 7) gives 9 FINESS characters, 52 'X', "0000000007" and "FIN", 74
        /// characters in all. The index starts at zero-based offset 61 because 9 + 52 = 61.
        /// </summary>
        private string Enregistrement(string finess, int index)
        {
            // Index sur 10 caractères en colonne 61.
            return finess + new string('X', 52) + index.ToString("D10") + "FIN";
        }

        [Fact]
        public void Fusion_GENRSA_desarchive_les_sauvegardes_et_decale_les_index_des_etablissements_suivants()
        {
            // Both folder paths keep a trailing slash as they are handed to the statics.
            string wks = Path.Combine(t, "wks") + "/", exporter = Path.Combine(t, "exporter") + "/";
            Directory.CreateDirectory(wks); Directory.CreateDirectory(exporter);
            RepGenrsa.WksTemp = wks; RepGenrsa.ExporterGenrsa = exporter;
            // Every merged record is expected to carry this FINESS instead of its establishment's
            // own.
            Moteur.ChaineNoFiness = "750000099";
            ArrayList archives = new ArrayList();
            foreach (string finess in new[] { "750000010", "750000020", "750000030" })
            {
                string sauv = Path.Combine(t, finess);
                Directory.CreateDirectory(sauv);
                // Each establishment file holds two records, with indexes 1 and 7.
                File.WriteAllLines(Path.Combine(sauv, finess + ".RSA"), new[] { Enregistrement(finess, 1), Enregistrement(finess, 7) });
                // Each folder is zipped next to the others in t, and the archive paths are passed
                // on in this order.
                Assert.True(Util.ArchiverDossier(sauv, Path.Combine(t, finess + ".zip"), t));
                archives.Add(Path.Combine(t, finess + ".zip"));
            }

            // Static method, so the Type is passed as the target. It is expected to unpack each
            // archive into the workspace folder.
            Appel(typeof(Fusion), "PreparerEspaceGenrsa", archives);
            // Ordinal sorting gives a fixed order whatever order GetFiles returns the files in.
            string[] fichiers = Directory.GetFiles(wks).OrderBy(f => f, StringComparer.Ordinal).ToArray();
            Assert.Equal(new[] { "750000010.RSA", "750000020.RSA", "750000030.RSA" }, fichiers.Select(Path.GetFileName));
            // Preparation also stores, in a private static field, a signature equal to
            // CalculVersion over the same sorted file list.
            Assert.Equal(UtilPOP.ControlIntegrite.CalculVersion(fichiers), typeof(Fusion).GetField("signatureDonnees", Prive).GetValue(null));

            // The second argument is the establishment's position, and the calls must run in
            // position order.
            Appel(typeof(Fusion), "FusionnerFichierIndexColonne61", fichiers[0], 0, ".RSA");
            Appel(typeof(Fusion), "FusionnerFichierIndexColonne61", fichiers[1], 1, ".RSA");
            // Trace: position 0 keeps 1 and 7. Position 1 is shifted by 7, giving 8 and 14.
            // Position 2 is shifted by 14, giving 15 and 21. Single also requires that exactly one
            // export file is produced.
            Appel(typeof(Fusion), "FusionnerFichierIndexColonne61", fichiers[2], 2, ".RSA");

            // Chaque établissement est décalé du dernier index écrit par le précédent.
            Assert.Equal(new[] { Enregistrement("750000099", 1), Enregistrement("750000099", 7), Enregistrement("750000099", 8), Enregistrement("750000099", 14),
                Enregistrement("750000099", 15), Enregistrement("750000099", 21) },
                File.ReadAllLines(Directory.GetFiles(exporter).Single()));
        }
    }
}
