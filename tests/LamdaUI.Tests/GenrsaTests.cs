/*
 * Tests the GENRSA stay chain. One test runs Consolider in full through Moteur.InitialiserMoteur,
 * VerifierSaisie and MoteurGenrsa.Lancer. Others cover recovery of the in/out extraction archives,
 * the RSS format filter, saving PO and PIE files, repeated engine start, and the 5% FINESS list.
 * The constructor places Directories and every writable RepGenrsa folder under a temp folder for
 * each test. Dispose restores the saved string and value-type statics, Finness5 and the database
 * folder, deletes ePOP3.ini and removes the temp folder. Zip builds archives from name/content
 * pairs made with F.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GestionArchivePop;
using QUATEVIA.API.PP.COMMUN.MAGIC;
using Quatevia.Pmsi.Lamda.Donnees;
using Quatevia.Pmsi.Lamda.Metier;
using Quatevia.Pmsi.Lamda.Metier.Archive;
using Quatevia.Pmsi.Lamda.Metier.Genrsa;
using Quatevia.Pmsi.Lamda.Metier.Genrsa.Filtrage;
using Quatevia.Pmsi.Lamda.Metier.Genrsa.Log;
using Xunit;

namespace LamdaUI.Tests
{
    /// <summary>
    /// Chaîne des séjours (fenêtre Genrsa) : « Consolider » par MoteurGenrsa.Lancer, archives
    /// d'entrée et d'origine, filtrage des RSS, liste des FINESS autorisés à 5 %.
    /// </summary>
    public class GenrsaTests : IDisposable
    {
        private const string Finess = "750000010";
        private readonly string t = Path.Combine(Path.GetTempPath(), "genrsa-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The full Consolider test writes EpmsiURL into this file. Dispose deletes it, so no later
        /// test inherits that setting.
        /// </summary>
        private static readonly string ficEpop3 = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ePOP3.ini");
        // Réglages statiques (moteurs, dossiers) remis en l'état après chaque test.
        private readonly Dictionary<PropertyInfo, object> avant = new[] { typeof(Directories), typeof(FilePaths), typeof(Moteur), typeof(MoteurGenrsa), typeof(RepGenrsa) }
            .SelectMany(c => c.GetProperties(BindingFlags.Public | BindingFlags.Static))
            .Where(p => p.CanRead && p.CanWrite && (p.PropertyType == typeof(string) || p.PropertyType.IsValueType))
            .ToDictionary(p => p, p => p.GetValue(null));
        /// <summary>
        /// The list is a reference type and is excluded from the dictionary above. Its reference is
        /// kept here and assigned back in Dispose.
        /// </summary>
        private readonly List<string> finess5Avant = MoteurGenrsa.Finness5;
        /// <summary>
        /// Dispose restores this value and then calls RecalculeCheminBase, so the derived database
        /// paths match it again.
        /// </summary>
        private readonly string repBaseAvant = paramSQLite.RepTravail;

        public GenrsaTests()
        {
            Directory.CreateDirectory(t);
            // Re-derives the Directories folders, such as SvgLamdaGenrsa, from the temp folder.
            Directories.RecalculeRepertoire(t);
            // Ends with "/" because callers append a file name directly, such as
            // FinessArretInfo.txt in the last test.
            Directories.Demarrage = t + "/";
            // Dossiers GENRSA de ce test (RepGenrsa ne les calcule qu'une fois par processus).
            foreach (PropertyInfo p in typeof(RepGenrsa).GetProperties(BindingFlags.Public | BindingFlags.Static).Where(p => p.CanWrite))
                p.SetValue(null, Path.Combine(t, "GENRSA", p.Name) + (p.Name == "SysGenrsa" ? "" : "/"));
        }

        public void Dispose()
        {
            // Pools are cleared before the folder is deleted, so that no pooled connection keeps a
            // database file in it open.
            SQLiteConnection.ClearAllPools();
            foreach (KeyValuePair<PropertyInfo, object> p in avant) p.Key.SetValue(null, p.Value);
            MoteurGenrsa.Finness5 = finess5Avant;
            paramSQLite.RepTravail = repBaseAvant;
            paramSQLite.RecalculeCheminBase();
            // Deleting the file is harmless for tests that never wrote one.
            File.Delete(ficEpop3);
            // A failed delete of the temp folder does not fail the test.
            try { Directory.Delete(t, true); } catch (IOException) { }
        }

        /// <summary>RSS groupé de 200 caractères, format aux positions 10 à 12.</summary>
        private static string Rss(string numero, string format = "116")
        {
            // "0101M041 " has 9 characters, so the format sits at indexes 9–11, followed by the
            // number. The record is padded with X to 200.
            return ("0101M041 " + format + numero).PadRight(200, 'X');
        }

        /// <summary>RSA de 203 caractères : finess aux positions 13 à 22, contenu comparé 89-200.</summary>
        private static string Rsa(char contenu)
        {
            // 12 + 10 + 39 + 2 + 25 characters put the content at indexes 88–199, then "FIN" gives
            // 203 characters in all.
            return new string('0', 12) + Finess + " " + new string('1', 39) + "07" + new string('2', 25) + new string(contenu, 112) + "FIN";
        }

        /// <summary>ANO de 269 caractères, finess aux positions 53 à 62.</summary>
        private static string Ano(char contenu)
        {
            // 15 + 2 + 35 characters put the finess at indexes 52–61, and 207 more characters make
            // 269.
            return new string('A', 15) + "01" + new string(contenu, 35) + Finess + " " + new string('C', 207);
        }

        private static KeyValuePair<string, string> F(string nom, string contenu)
        {
            return new KeyValuePair<string, string>(nom, contenu);
        }

        private static string Zip(string chemin, params KeyValuePair<string, string>[] fichiers)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(chemin));
            // Each entry is written as text through StreamWriter, in UTF-8 without a byte order
            // mark.
            using (ZipArchive zip = ZipFile.Open(chemin, ZipArchiveMode.Create))
                foreach (KeyValuePair<string, string> f in fichiers)
                    using (StreamWriter sw = new StreamWriter(zip.CreateEntry(f.Key).Open()))
                        sw.Write(f.Value);
            return chemin;
        }

        private static string[] Noms(string dossier)
        {
            // Ordinal sorting gives expected arrays a fixed order. For example,
            // "750000010.2014.3.rss" comes before "750000010.2014.3_ANO_HOSP.txt" because '.'
            // sorts before '_'.
            return Directory.GetFiles(dossier).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal).ToArray();
        }

        [Fact]
        public void Consolider_recupere_les_archives_filtre_les_RSS_et_sauvegarde_les_sorties_anonymisees()
        {
            // Paramétrage lu par Moteur.InitialiserMoteur, base GENRSA de l'installation.
            Moteur.FichierConfigLamda = Path.Combine(t, "lamda.config");
            // InitialiserMoteur reads the finess, year 2014 and period 3 from this file. These
            // values also make up the "750000010_2014_3_" names checked at the end.
            File.WriteAllText(Moteur.FichierConfigLamda, "[lamda]\nfiness=" + Finess + "\nIntitulePeriode=Mars\nAnnee=2014\nPeriode=3\n[genrsa]\n");
            Directory.CreateDirectory(RepGenrsa.SysGenrsa);
            // Only the existence of the file at this path is needed; its content is never checked.
            File.WriteAllText(RepGenrsa.SysGenrsa + MoteurGenrsa.FichierBaseGenrsa, "base");

            // Archive d'entrée extraite par HAD_GENRSA : RSS et ANO_HOSP, sorties de GENRSA.
            string racine = Path.Combine(Directories.SvgLamdaGenrsa, Finess + ".2014.3.25032014143000.");
            // The two archives share the root finess.year.period.timestamp and differ only by the
            // in and out suffixes. The IN archive holds one RSS in format 116 and one in format
            // 113.
            Zip(racine + "in.zip", F(Finess + ".2014.3.rss", Rss("0001") + "\n" + Rss("0002", "113") + "\n"), F(Finess + ".2014.3_ANO_HOSP.txt", "ANOHOSP\n"));
            Zip(racine + "out.zip", F(Finess + ".2014.3.rsa", Rsa('3') + "\n" + Rsa('4') + "\n"), F(Finess + "_lamda.xml_ENTREE.ano", Ano('B') + "\n"),
                F(Finess + ".2014.3.tra", "TRA\n"), F(Finess + ".2014.3.um", "UM\n"));

            // Archives d'origine possibles : des sauvegardes LAMDA ; e-PMSI connaît la signature
            // DATIM de l'une (ses fichiers triés par nom, sans la copie .XXX de la signature).
            string origine = Path.Combine(t, "archives");
            // Period 1 is a save that must not be chosen. Its RSS text, "RSS AUTRE", differs from
            // the one expected later.
            Zip(Path.Combine(origine, "750000010_2014_1_GENRSA_TEMP_IN.zip"), F(Finess + "_lamda.xml.txt", "RSS AUTRE\n"));
            Zip(Path.Combine(origine, "750000010_2014_1_GENRSA_TEMP_OUT.zip"), F(Finess + "_lamda.xml.rsa", Rsa('5') + "\n"));
            Zip(Path.Combine(origine, "750000010_2014_2_GENRSA_TEMP_IN.zip"), F(Finess + "_lamda.xml.txt", "RSS ARCHIVE\n"));
            // Only the period 2 OUT archive holds RSA and ANO content equal to the signed files,
            // plus the .XXX copy of the signature.
            Zip(Path.Combine(origine, "750000010_2014_2_GENRSA_TEMP_OUT.zip"), F(Finess + "_lamda.xml.rsa", Rsa('3') + "\n"),
                F(Finess + "_lamda.xml.ano", Ano('B') + "\n"), F("750000010_2014_2_.XXX", "signature"));
            string signes = Path.Combine(t, "signes");
            Directory.CreateDirectory(signes);
            File.WriteAllText(Path.Combine(signes, "1.ano"), Ano('B') + "\n");
            File.WriteAllText(Path.Combine(signes, "2.rsa"), Rsa('3') + "\n");
            File.WriteAllText(Path.Combine(signes, "3.txt"), "RSS ARCHIVE\n");
            // The names 1.ano, 2.rsa and 3.txt give the order ano, rsa, txt, and the signature is
            // computed over those three files in that order.
            string signature = UtilPOP.ControlIntegrite.CalculVersion(new[] { "1.ano", "2.rsa", "3.txt" }.Select(n => Path.Combine(signes, n)).ToArray());
            // Le serveur e-PMSI (dossier de ce poste) a reçu l'archive de cette signature.
            string serveur = Path.Combine(t, "epmsi");
            Directory.CreateDirectory(serveur);
            // GetInfoPMSI falls back to EpmsiURL from ePOP3.ini when UrlAdressEpmsi is empty, so
            // the server becomes this folder.
            File.WriteAllText(ficEpop3, "EpmsiURL=" + serveur + Environment.NewLine);
            // ArchiveID carries the computed signature for FINESS, year 2014 and period 2.
            // SignatureArchive returns this ID for the latest archive of the FINESS.
            ePOPArchive envoi = new ePOPArchive { Finess = Finess, Annee = "2014", Periode = "2", ArchiveID = signature, ArchiveFilePath = Path.Combine(serveur, "envoi.zip"), DatafileName = "EPMSI", RepertoireTemporaire = t };
            File.WriteAllText(Path.Combine(t, "750000010_2014_2__Signature_DATIM.csv"), signature);
            // GetInfoPMSI counts an archive only if its header lists a file ending in
            // _Signature_DATIM.csv for this kind of request. That is why this file is added.
            envoi.ajoutFichier(Path.Combine(t, "750000010_2014_2__Signature_DATIM.csv"));
            envoi.construitArchive();

            // « Consolider » : comme la fenêtre Genrsa.
            Moteur.BooleenTraitementGENRSA = true;
            // Only GENRSA is processed; PREFACE and the full acts file are turned off.
            Moteur.BooleenTraitementPREFACE = false;
            Moteur.BooleenTraitementFicActesComplet = false;
            using (new DialoguesFermes())
            {
                Assert.True(Moteur.InitialiserMoteur());
                // The saves of the "archives" folder are the candidates searched for the origin
                // archive.
                MoteurGenrsa.DossSauvGENRSA = origine;
                MoteurGenrsa.FichierSignatureArchiveEpmsi = string.Empty;
                Suivi.ProgressBarMainForm = new ProgressBar();
                Suivi.MsgLabel = new Label();
                // Init runs after the progress bar and label have been assigned.
                Suivi.Init();
                Assert.True(Moteur.VerifierSaisie());
                // The search for differences and the report after it stop on hidden strings;
                // Lancer keeps their result apart (BooleenRechercheDifferencesOK).
                Assert.True(MoteurGenrsa.Lancer());
            }

            // The entry IN archive is extracted with its names unchanged.
            Assert.Equal(new[] { Finess + ".2014.3.rss", Finess + ".2014.3_ANO_HOSP.txt" }, Noms(RepGenrsa.SauvInEntree));
            Assert.Equal(new[] { Finess + "_lamda.xml.txt" }, Noms(RepGenrsa.SauvInArchive));
            // The period 2 IN archive is chosen, the pair whose OUT matches the signature known to
            // the server, and not the period 1 one.
            Assert.Equal("RSS ARCHIVE\n", File.ReadAllText(RepGenrsa.SauvInArchive + Finess + "_lamda.xml.txt"));
            // "750000010_2014" sorts before "750000010_lamda" in ordinal order because '2' comes
            // before 'l'.
            Assert.Equal(new[] { "750000010_2014_2_.XXX", Finess + "_lamda.xml.ano", Finess + "_lamda.xml.rsa" }, Noms(RepGenrsa.SauvOutArchive));
            // Seul le RSS au format 116 passe le filtre ; les copies renommées vont dans IN.
            Assert.Equal(new[] { Rss("0001") }, File.ReadAllLines(MoteurGenrsa.FichierRSSFiltre));
            // The format 113 RSS is written to the interface error-lines file.
            Assert.Contains(Rss("0002", "113"), File.ReadAllLines(MoteurGenrsa.FichierLignesErreurRSSInterface));
            // Assert.Subset takes the superset first: both renamed copies must be in SauvIn, which
            // may hold other files as well.
            Assert.Subset(new HashSet<string>(Noms(RepGenrsa.SauvIn)), new HashSet<string> { "750000010_2014_3_.txt", "750000010_2014_3__ANO_HOSP.txt" });
            // Étape d'anonymisation : les sorties anonymisées sont sauvegardées dans OUT.
            Assert.Equal(Rsa('3') + "\n" + Rsa('4') + "\n", File.ReadAllText(RepGenrsa.SauvOut + "750000010_2014_3__rsanonyme.xml"));
            // The anonymised ANO is saved under the name built from the finess, year and period.
            Assert.Equal(Ano('B') + "\n", File.ReadAllText(RepGenrsa.SauvOut + "750000010_2014_3__ano.xml"));
        }

        [Fact]
        public void Les_fichiers_PO_et_PIE_sont_sauvegardes_sous_leur_propre_extension()
        {
            // RenomFicComp writes into both folders, so they must exist first.
            Directory.CreateDirectory(RepGenrsa.SauvIn);
            Directory.CreateDirectory(RepGenrsa.SauvOut);
            // Every saved file is named after this root.
            Moteur.ChaineRacineNomTraitement = "R1";
            File.WriteAllText(MoteurGenrsa.FichierPOInterface = Path.Combine(t, "po.txt"), "PO");
            File.WriteAllText(MoteurGenrsa.FichierPIEInterface = Path.Combine(t, "pie.txt"), "PIE");
            File.WriteAllText(MoteurGenrsa.FichierPOInterfaceAnonymise = Path.Combine(t, "x.po_anonymise"), "PO anonyme");
            File.WriteAllText(MoteurGenrsa.FichierPIEInterfaceAnonymise = Path.Combine(t, "x.pie_anonymise"), "PIE anonyme");

            // Plain files go to SauvIn and anonymised ones to SauvOut, each with its own
            // extension, rdfpos or rdfpie.
            GestionLogFicComp.RenomFicComp();

            Assert.Equal(new[] { "PO", "PIE" }, new[] { File.ReadAllText(RepGenrsa.SauvIn + "R1.rdfpos"), File.ReadAllText(RepGenrsa.SauvIn + "R1.rdfpie") });
            Assert.Equal(new[] { "PO anonyme", "PIE anonyme" }, new[] { File.ReadAllText(RepGenrsa.SauvOut + "R1.rdfpos"), File.ReadAllText(RepGenrsa.SauvOut + "R1.rdfpie") });
        }

        [Fact]
        public void Un_nouveau_dossier_de_travail_passe_deux_fois_le_debut_de_Consolider_sans_le_dossier_efface()
        {
            Moteur.FichierConfigLamda = Path.Combine(t, "lamda.config");
            string sauv = Path.Combine(t, "sauv");
            Directory.CreateDirectory(sauv);
            // With UtilisationRepDefaut=False, the save folder comes from RepertoireFinalGENRSA.
            File.WriteAllText(Moteur.FichierConfigLamda, "[lamda]\nfiness=" + Finess + "\nIntitulePeriode=Mars\nAnnee=2014\nPeriode=3\n" +
                "[GENRSA]\nUtilisationRepDefaut=False\nRepertoireFinalGENRSA=" + sauv + "\n");
            Directory.CreateDirectory(RepGenrsa.SysGenrsa);
            File.WriteAllText(RepGenrsa.SysGenrsa + MoteurGenrsa.FichierBaseGenrsa, "base");
            Moteur.BooleenTraitementGENRSA = true;
            Moteur.BooleenTraitementPREFACE = false;
            using (new DialoguesFermes())
                for (int i = 0; i < 2; i++)
                {
                    // Compteurs laissés par un traitement précédent de la session.
                    Compteurs.NbRssDifferents = Compteurs.NbDiapNouveaux = Compteurs.NbEnqSupprimes = 5;
                    // The engine start is run twice in the same session, and each pass must
                    // succeed.
                    Assert.True(Moteur.InitialiserMoteur());
                    // After each pass, the counters set to 5 just above are back to zero.
                    Assert.True(Routines.InitialiserMoteurGENRSA());
                    Assert.Equal(new double[] { 0, 0, 0 }, new[] { Compteurs.NbRssDifferents, Compteurs.NbDiapNouveaux, Compteurs.NbEnqSupprimes });
                }

            // Le dossier de sauvegarde effacé dans la fenêtre n'est plus celui du moteur.
            using (Form principale = new Form())
            using (Quatevia.Pmsi.Lamda.UI.WinForm.Genrsa fenetre = new Quatevia.Pmsi.Lamda.UI.WinForm.Genrsa())
            {
                fenetre.Show(principale);
                // Showing the window takes the save folder from the configuration.
                Assert.Equal(sauv, MoteurGenrsa.DossSauvGENRSA);
                ((Button)fenetre.Controls.Find("btEraseDossSauv", true)[0]).PerformClick();
            }
            // After the erase button is clicked, the engine no longer holds the configured folder.
            Assert.NotEqual(sauv, MoteurGenrsa.DossSauvGENRSA);
        }

        [Fact]
        public void L_archive_d_entree_est_la_derniere_paire_IN_OUT_de_la_meme_extraction()
        {
            // Pas de dossier d'extraction : rien à afficher, et « Consolider » s'arrête.
            FileInfo entree = null, zip = null;
            // With no extraction folder, no pair is found.
            Assert.False(RecupArchive.RecuperationEntreeGENRSA(ref entree, ref zip));
            List<string> titres;
            using (DialoguesFermes dialogues = new DialoguesFermes())
            {
                Assert.False(RecupArchive.RecuperationEntree(RepGenrsa.SauvInEntree, RepGenrsa.SauvOutEntree));
                // The list is read after the using block ends, so the titles of closed dialogs are
                // still available.
                titres = dialogues.Titres;
            }
            // Exactly one message box was shown and closed.
            Assert.Single(titres);

            string dossier = Directories.SvgLamdaGenrsa;
            // The period 2 pair is dated two days back, so the period 3 IN written next is newer.
            File.SetLastWriteTimeUtc(Zip(Path.Combine(dossier, Finess + ".2014.2.01032014100000.in.zip"), F("a.rss", "ancien")), DateTime.UtcNow.AddDays(-2));
            File.SetLastWriteTimeUtc(Zip(Path.Combine(dossier, Finess + ".2014.2.01032014100000.out.zip"), F("a.rsa", "ancien")), DateTime.UtcNow.AddDays(-2));
            Zip(Path.Combine(dossier, Finess + ".2014.3.25032014143000.in.zip"), F("b.rss", "RSS"));
            // IN and OUT are picked separately as the latest of each kind. This gives the period 3
            // IN and the older period 2 OUT.
            Assert.True(RecupArchive.RecuperationEntreeGENRSA(ref entree, ref zip));
            Assert.Equal(Finess + ".2014.3.25032014143000.in.zip", entree.Name);
            // Le dernier OUT est d'une autre extraction : la paire n'est pas cohérente.
            Assert.Equal(Finess + ".2014.2.01032014100000.out.zip", zip.Name);
            // The two names come from different extractions, with different timestamps, so the
            // pair is refused.
            Assert.False(RecupArchive.VerifCoherenceEntreeGENRSA(entree, zip));

            // A period 3 OUT with the same root completes the pair.
            Zip(Path.Combine(dossier, Finess + ".2014.3.25032014143000.out.zip"), F("b.rsa", "RSA"));
            Assert.True(RecupArchive.RecuperationEntreeGENRSA(ref entree, ref zip));
            Assert.True(RecupArchive.VerifCoherenceEntreeGENRSA(entree, zip));
            // Each archive is extracted into its own folder, and only the chosen pair's files
            // appear there.
            Assert.True(RecupArchive.RecuperationEntree(RepGenrsa.SauvInEntree, RepGenrsa.SauvOutEntree));
            Assert.Equal(new[] { "b.rss" }, Noms(RepGenrsa.SauvInEntree));
            Assert.Equal(new[] { "b.rsa" }, Noms(RepGenrsa.SauvOutEntree));
        }

        [Fact]
        public void Le_filtre_RSS_ne_garde_que_les_formats_116_et_117_en_majuscules_hors_date_d_acte()
        {
            string rss = Path.Combine(t, "rss.txt"), log = Path.Combine(t, "rejets.txt");
            // Centre antérieur (28-47) et postérieur (48-67), date d'acte (87-90).
            string ligne = "0101M041 117" + new string('x', 15) + "  centre a".PadRight(20) + "b".PadRight(20) + new string('y', 19) + "abcd" + new string('z', 110);
            File.WriteAllLines(rss, new[] { ligne, Rss("0002", "115") });

            // The return value counts kept lines: only the 117 line is kept.
            Assert.Equal(1, FiltrageGenrsa.FiltreFmt116117(rss, log));

            string attendu = "0101M041 117" + new string('X', 15) + "CENTRE A".PadRight(20) + "B".PadRight(20) + new string('Y', 19) + "abcd" + new string('Z', 110);
            // The file is rewritten in place, in uppercase except the act date "abcd". The centre
            // "  centre a" loses its leading spaces and becomes "CENTRE A" padded to 20.
            Assert.Equal(new[] { attendu }, File.ReadAllLines(rss));
            // The format 115 line is moved to the rejects file, unchanged.
            Assert.Equal(new[] { Rss("0002", "115") }, File.ReadAllLines(log));

            // Aucun RSS gardé : le filtrage échoue (« fichiers absents de l'archive »).
            MoteurGenrsa.FichierRSS = rss;
            MoteurGenrsa.FichierRSSFiltre = Path.Combine(t, "filtre.txt");
            MoteurGenrsa.FichierLignesErreurRSSInterface = log;
            File.WriteAllLines(rss, new[] { Rss("0003", "115") });
            // The only RSS in the file is rejected, so nothing is left to filter into
            // FichierRSSFiltre.
            Assert.False(FiltrageGenrsa.CreerFichierRSSFiltre());
        }

        [Fact]
        public void La_liste_des_FINESS_autorises_a_5_pour_cent_contient_l_empreinte_du_FINESS_et_de_l_annee()
        {
            // Without FinessArretInfo.txt the call still succeeds, and the list is empty.
            Assert.True(CinqPourCent.RecupFiness());
            Assert.Empty(MoteurGenrsa.Finness5);

            string empreinte = MagicSign.MagicSign_8(Finess + "2014");
            // The fingerprint is written with spaces around it, next to an unrelated value.
            File.WriteAllLines(Directories.Demarrage + "FinessArretInfo.txt", new[] { "  " + empreinte + " ", "00000000" });
            Assert.True(CinqPourCent.RecupFiness());
            // The entry is found without its spaces, so lines are trimmed when read.
            Assert.Contains(empreinte, MoteurGenrsa.Finness5);
            // The same FINESS with another year gives another fingerprint, which is not in the
            // list.
            Assert.DoesNotContain(MagicSign.MagicSign_8(Finess + "2015"), MoteurGenrsa.Finness5);
        }
    }
}
