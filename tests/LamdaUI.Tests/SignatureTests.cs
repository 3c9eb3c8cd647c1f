/*
 * Checks signature retrieval and export for GENRSA and PREFACE against an ePMSI server that the
 * ePOP3.ini setting places in a local folder. The constructor writes that setting and fixes
 * FINESS, year and period. Envoyer builds and places archives on the server, Lignes reads lines
 * out of zip entries, and DialoguesFermes closes or answers the dialogs the engine opens. Dispose
 * restores the snapshotted engine settings and deletes both the setting file and the temporary
 * folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using GestionArchivePop;
using Quatevia.Pmsi.Lamda.Metier;
using Quatevia.Pmsi.Lamda.Metier.Epop;
using Quatevia.Pmsi.Lamda.Metier.Genrsa;
using Xunit;

namespace LamdaUI.Tests
{
    public class SignatureTests : IDisposable
    {
        private readonly string t = Path.Combine(Path.GetTempPath(), "sigf-" + Guid.NewGuid().ToString("N"));
        private readonly string serveur;
        /// <summary>
        /// The file sits in the application base directory and is shared by every test; Dispose
        /// deletes it.
        /// </summary>
        private static readonly string ficEpop3 = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ePOP3.ini");
        /// <summary>
        /// Engine settings saved before each test; Dispose restores them by index, so the order
        /// here must match the assignments there.
        /// </summary>
        private readonly string[] moteur = { Moteur.ChaineNoFiness, Moteur.ChaineAnnee, Moteur.ChainePeriode, Directories.Sign, Directories.RepTravail, Directories.Lamda, MoteurGenrsa.FichierExport, MoteurGenrsa.FichierSignatureDatim,
            RepGenrsa.ExporterGenrsa, RepGenrsa.ExportGenrsa, RepGenrsa.WksGenrsa, Moteur.ChaineRacineNomTraitement, Moteur.ChaineRacineNomTraitementEnvoi };

        public SignatureTests()
        {
            serveur = Path.Combine(t, "epmsi");
            Directory.CreateDirectory(serveur);
            // Le serveur ePMSI est un dossier de ce poste, nommé par le paramétrage ePOP3.
            File.WriteAllText(ficEpop3, "EpmsiURL=" + serveur + Environment.NewLine);
            Moteur.ChaineNoFiness = "750000010";
            Moteur.ChaineAnnee = "2014";
            Moteur.ChainePeriode = "3";
        }

        public void Dispose()
        {
            Moteur.ChaineNoFiness = moteur[0]; Moteur.ChaineAnnee = moteur[1]; Moteur.ChainePeriode = moteur[2];
            Directories.Sign = moteur[3]; Directories.RepTravail = moteur[4]; Directories.Lamda = moteur[5];
            MoteurGenrsa.FichierExport = moteur[6]; MoteurGenrsa.FichierSignatureDatim = moteur[7];
            RepGenrsa.ExporterGenrsa = moteur[8]; RepGenrsa.ExportGenrsa = moteur[9]; RepGenrsa.WksGenrsa = moteur[10];
            Moteur.ChaineRacineNomTraitement = moteur[11]; Moteur.ChaineRacineNomTraitementEnvoi = moteur[12];
            // This flag is not in the snapshot and is reset to false instead.
            MoteurGenrsa.BooleenTraitementOK = false;
            File.Delete(ficEpop3);
            Directory.Delete(t, true);
        }

        private static string[] Lignes(ZipArchive zip, string nom)
        {
            // Entry names are stored without a leading separator, so slashes or backslashes at the
            // start of the constant are trimmed.
            ZipArchiveEntry entree = zip.GetEntry(nom.TrimStart('\\', '/'));
            Assert.NotNull(entree);
            using (StreamReader sr = new StreamReader(entree.Open(), Encoding.Default))
                return sr.ReadToEnd().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>Archive envoyée au serveur ePMSI, avec le fichier de signature de sa chaîne.</summary>
        private string Envoyer(string id, string signature)
        {
            // The file is named FINESS_year_period_ followed by the signature suffix, and its
            // content is the archive id, which later appears as the retrieved signature.
            string fichier = Path.Combine(t, "750000010_2014_3_" + signature);
            File.WriteAllText(fichier, id);
            // The zip is written to the server folder as the id plus ".zip"; the path is returned
            // so callers can change its timestamp.
            ePOPArchive archive = new ePOPArchive { Finess = "750000010", Annee = "2014", Periode = "3", ArchiveID = id, ArchiveFilePath = Path.Combine(serveur, id + ".zip"), DatafileName = "EPMSI", RepertoireTemporaire = t };
            archive.ajoutFichier(fichier);
            archive.construitArchive();
            return archive.ArchiveFilePath;
        }

        [Fact]
        public void Signature_PREFACE_prend_la_derniere_archive_PREFACE_et_s_enregistre_sous_son_propre_nom()
        {
            Envoyer("SIG-PREFACE", "_Signature.txt");
            // The GENRSA archive is made a minute newer, so the PREFACE lookup must pick the
            // latest PREFACE archive rather than the latest archive.
            File.SetLastWriteTime(Envoyer("SIG-GENRSA", "_Signature_DATIM.csv"), DateTime.Now.AddMinutes(1));
            Directories.Sign = Path.Combine(t, "Sign");
            Directories.RepTravail = t;
            // Le dossier d'enregistrement choisi (la fenêtre de Mono ne montre que le dossier personnel).
            string choisi = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), Path.GetFileName(t));
            Directory.CreateDirectory(choisi);
            try
            {
                using (DialoguesFermes dialogues = new DialoguesFermes { Dossier = choisi })
                    Assert.True(Quatevia.Pmsi.Lamda.Metier.Preface.MoteurPreface.GenererFichierSignature());

                // Exactly one file must be written in the chosen folder, named FINESS plus
                // FIC_SIGN_SGN.
                Assert.Equal(new[] { "750000010" + Quatevia.Const.Code.FIC_SIGN_SGN }, Directory.GetFiles(choisi).Select(Path.GetFileName));
                using (ZipArchive zip = ZipFile.OpenRead(Path.Combine(choisi, "750000010" + Quatevia.Const.Code.FIC_SIGN_SGN)))
                    Assert.Equal(new[] { "SIG-PREFACE" }, Lignes(zip, Quatevia.Const.Code.FIC_SIGN));
            }
            finally
            {
                // The chosen folder lies outside the temporary folder, so it is removed here even
                // when an assertion fails.
                Directory.Delete(choisi, true);
            }
        }

        [Fact]
        public void Signature_GENRSA_ecrit_le_zip_de_la_signature_ePMSI_et_de_son_manifeste()
        {
            // Archive GENRSA envoyée à ePMSI pour ce FINESS : sa signature est celle que le menu récupère.
            Envoyer("SIG-750000010-2014-3", "_Signature_DATIM.csv");
            Directories.Sign = Path.Combine(t, "Sign");
            Directories.RepTravail = t;

            bool ok;
            using (DialoguesFermes dialogues = new DialoguesFermes())
            {
                ok = MoteurGenrsa.GenererFichierSignature();
            }

            Assert.True(ok);
            string attendu = Path.Combine(t, "attendu.txt");
            // The expected manifest is the hash of a file holding the signature line and "1.0",
            // written with the same default encoding the zip is read with.
            using (StreamWriter sw = new StreamWriter(attendu, false, Encoding.Default))
            {
                sw.WriteLine("SIG-750000010-2014-3");
                sw.WriteLine("1.0");
            }
            // The zip path is built by plain concatenation of Directories.Sign and FIC_SIGN_ZIP,
            // with no separator added.
            using (ZipArchive zip = ZipFile.OpenRead(Directories.Sign + Quatevia.Const.Code.FIC_SIGN_ZIP))
            {
                Assert.Equal(new[] { "SIG-750000010-2014-3" }, Lignes(zip, Quatevia.Const.Code.FIC_SIGN));
                Assert.Equal(new[] { UtilPOP.ControlIntegrite.CalculHashFile(attendu) }, Lignes(zip, Quatevia.Const.Code.FIC_MANIF));
            }
        }

        [Fact]
        public void Exporter_met_l_archive_GENRSA_construite_par_la_chaine_dans_le_dossier_choisi()
        {
            // Separators are mixed on purpose: folders end in "/" except the destination, which
            // ends in a backslash.
            string exporter = Path.Combine(t, "Exporter") + "/", export = Path.Combine(t, "Export") + "/", dest = Path.Combine(t, "dest") + "\\";
            Directory.CreateDirectory(exporter); Directory.CreateDirectory(export); Directory.CreateDirectory(dest);
            RepGenrsa.ExporterGenrsa = exporter; RepGenrsa.ExportGenrsa = export; RepGenrsa.WksGenrsa = t + "/";
            Directories.Lamda = t + "/";
            File.WriteAllText(exporter + "750000010_2014_3_.rsa", "RSA");
            MoteurGenrsa.FichierSignatureDatim = Path.Combine(t, "750000010_2014_3__Signature_DATIM.csv");
            File.WriteAllText(MoteurGenrsa.FichierSignatureDatim, "SIGNATURE");

            // Creer builds the GENRSA archive and sets MoteurGenrsa.FichierExport, which
            // ExportBasket then copies into the destination.
            Assert.True(new Export().Creer("GENRSA"));
            Assert.True(Export.ExportBasket(dest, MoteurGenrsa.FichierExport));

            // Three zips are nested: the basket holds a single archive, whose EPMSI entry is
            // itself a zip holding the data files.
            using (ZipArchive panier = ZipFile.OpenRead(Path.Combine(t, "dest", "750000010_2014_3_.zip")))
            using (ZipArchive archive = new ZipArchive(panier.Entries.Single().Open()))
            using (ZipArchive donnees = new ZipArchive(archive.GetEntry("EPMSI").Open()))
            {
                Assert.Equal("750000010_2014_3_.RETLPMSIPMA", panier.Entries.Single().Name);
                // Names are sorted ordinally, so the comparison does not depend on the order in
                // which the entries were written.
                Assert.Equal(new[] { "750000010_2014_3_.rsa", "750000010_2014_3__Signature_DATIM.csv" }, donnees.Entries.Select(e => e.Name).OrderBy(n => n, StringComparer.Ordinal));
            }

            // Une préparation en erreur (dossier à exporter absent) arrête l'export.
            Directory.Delete(exporter, true);
            using (new DialoguesFermes())
                Assert.False(new Export().Creer("GENRSA"));
        }

        [Fact]
        public void Exporter_sans_fichier_d_export_previent_et_n_ecrit_rien()
        {
            string dest = Path.Combine(t, "dest");
            Directory.CreateDirectory(dest);
            bool ok;
            using (DialoguesFermes dialogues = new DialoguesFermes())
            {
                // An empty export path raises exactly one message box, titled "Export des
                // données", before anything is written.
                ok = Export.ExportBasket(dest, string.Empty);
                Assert.Equal(new[] { "Export des données" }, dialogues.Titres);
            }
            Assert.False(ok);
            Assert.Empty(Directory.GetFiles(dest));
        }

        [Fact]
        public void Ajout_au_panier_ePOP_transmet_le_fichier_d_export_au_serveur()
        {
            MoteurGenrsa.FichierExport = Path.Combine(t, "750000010_2014_3_.RETLPMSIPMA");
            File.WriteAllText(MoteurGenrsa.FichierExport, "archive");
            // The form only sends when processing is marked as done, so the flag is set
            // beforehand.
            MoteurGenrsa.BooleenTraitementOK = true;

            using (Quatevia.Pmsi.Lamda.UI.WinForm.Genrsa fenetre = new Quatevia.Pmsi.Lamda.UI.WinForm.Genrsa())
            {
                fenetre.LancerEpop();
            }

            // The export file reaches the server folder under its own name with its content
            // unchanged.
            Assert.Equal("archive", File.ReadAllText(Path.Combine(serveur, "750000010_2014_3_.RETLPMSIPMA")));
        }
    }
}
