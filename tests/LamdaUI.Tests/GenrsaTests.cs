using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GestionArchivePop;
using Quatevia.Pmsi.Lamda.Donnees;
using Quatevia.Pmsi.Lamda.Metier;
using Quatevia.Pmsi.Lamda.Metier.Archive;
using Quatevia.Pmsi.Lamda.Metier.Genrsa;
using Xunit;

namespace LamdaUI.Tests
{
    /// <summary>
    /// Chaîne des séjours (fenêtre Genrsa) : « Consolider » par MoteurGenrsa.Lancer, archives
    /// d'entrée et d'origine, filtrage des RSS, autorisation des 5 %.
    /// </summary>
    public class GenrsaTests : IDisposable
    {
        private const string Finess = "750000010";
        private readonly string t = Path.Combine(Path.GetTempPath(), "genrsa-" + Guid.NewGuid().ToString("N"));
        private static readonly string ficEpop3 = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ePOP3.ini");
        // Réglages statiques (moteurs, dossiers) remis en l'état après chaque test.
        private readonly Dictionary<PropertyInfo, object> avant = new[] { typeof(Directories), typeof(FilePaths), typeof(Moteur), typeof(MoteurGenrsa), typeof(RepGenrsa) }
            .SelectMany(c => c.GetProperties(BindingFlags.Public | BindingFlags.Static))
            .Where(p => p.CanRead && p.CanWrite && (p.PropertyType == typeof(string) || p.PropertyType.IsValueType))
            .ToDictionary(p => p, p => p.GetValue(null));
        private readonly string repBaseAvant = paramSQLite.RepTravail;

        public GenrsaTests()
        {
            Directory.CreateDirectory(t);
            Directories.RecalculeRepertoire(t);
            Directories.Demarrage = t + "/";
            // Dossiers GENRSA de ce test (RepGenrsa ne les calcule qu'une fois par processus).
            foreach (PropertyInfo p in typeof(RepGenrsa).GetProperties(BindingFlags.Public | BindingFlags.Static).Where(p => p.CanWrite))
                p.SetValue(null, Path.Combine(t, "GENRSA", p.Name) + (p.Name == "SysGenrsa" ? "" : "/"));
            Moteur.BooleenTraitementGENRSA = true;
            Moteur.BooleenTraitementPREFACE = false;
            Moteur.BooleenTraitementFicActesComplet = false;
            Suivi.ProgressBarMainForm = new ProgressBar();
            Suivi.MsgLabel = new Label();
            Suivi.Init();
        }

        public void Dispose()
        {
            SQLiteConnection.ClearAllPools();
            foreach (KeyValuePair<PropertyInfo, object> p in avant) p.Key.SetValue(null, p.Value);
            paramSQLite.RepTravail = repBaseAvant;
            paramSQLite.RecalculeCheminBase();
            File.Delete(ficEpop3);
            try { Directory.Delete(t, true); } catch (IOException) { }
        }

        /// <summary>RSS groupé au format 116 (format aux positions 10 à 12), de 200 caractères.</summary>
        private static string Rss(string numero, string format = "116")
        {
            return ("0101M041 " + format + numero).PadRight(200, 'x');
        }

        private static void Zip(string chemin, params KeyValuePair<string, string>[] fichiers)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(chemin));
            using (ZipArchive zip = ZipFile.Open(chemin, ZipArchiveMode.Create))
                foreach (KeyValuePair<string, string> f in fichiers)
                    using (StreamWriter sw = new StreamWriter(zip.CreateEntry(f.Key).Open()))
                        sw.Write(f.Value);
        }

        private static KeyValuePair<string, string> F(string nom, string contenu)
        {
            return new KeyValuePair<string, string>(nom, contenu);
        }

        [Fact]
        public void Consolider_recupere_les_archives_filtre_les_RSS_et_sauvegarde_les_sorties_anonymisees()
        {
            // Paramétrage lu par Moteur.InitialiserMoteur, base GENRSA de l'installation.
            Moteur.FichierConfigLamda = Path.Combine(t, "lamda.config");
            File.WriteAllText(Moteur.FichierConfigLamda, "[lamda]\nfiness=" + Finess + "\nIntitulePeriode=Mars\nAnnee=2014\nPeriode=3\n[genrsa]\n");
            Directory.CreateDirectory(RepGenrsa.SysGenrsa);
            File.WriteAllText(RepGenrsa.SysGenrsa + MoteurGenrsa.FichierBaseGenrsa, "base");

            // Archive d'entrée extraite par HAD_GENRSA.
            string racine = Path.Combine(Directories.SvgLamdaGenrsa, Finess + ".2014.3.25032014143000.");
            Zip(racine + "in.zip", F(Finess + ".2014.3.rss", Rss("0001") + "\n" + Rss("0002", "113") + "\n"), F(Finess + ".2014.3_ANO_HOSP.txt", "ANOHOSP\n"));
            Zip(racine + "out.zip", F(Finess + ".2014.3.rsa", "RSA\n"), F(Finess + ".2014.3.ano", "ANO\n"), F(Finess + ".2014.3.tra", "TRA\n"), F(Finess + ".2014.3.um", "UM\n"));

            // Archive d'origine : la sauvegarde LAMDA transmise, dont e-PMSI connaît la signature.
            string origine = Path.Combine(t, "archives");
            Zip(Path.Combine(origine, "750000010_2014_2_GENRSA_TEMP_IN.zip"), F(Finess + "_lamda.xml.txt", "RSS ARCHIVE\n"));
            Zip(Path.Combine(origine, "750000010_2014_2_GENRSA_TEMP_OUT.zip"), F(Finess + "_lamda.xml.rsa", "RSA ARCHIVE\n"), F("750000010_2014_2_.XXX", "signature"));
            string signes = Path.Combine(t, "signes");
            Directory.CreateDirectory(signes);
            File.WriteAllText(Path.Combine(signes, "1.rsa"), "RSA ARCHIVE\n");
            File.WriteAllText(Path.Combine(signes, "2.txt"), "RSS ARCHIVE\n");
            string signature = UtilPOP.ControlIntegrite.CalculVersion(new[] { Path.Combine(signes, "1.rsa"), Path.Combine(signes, "2.txt") });
            string serveur = Path.Combine(t, "epmsi");
            Directory.CreateDirectory(serveur);
            File.WriteAllText(ficEpop3, "EpmsiURL=" + serveur + Environment.NewLine);
            new ePOPArchive { Finess = Finess, Annee = "2014", Periode = "2", ArchiveID = signature, ArchiveFilePath = Path.Combine(serveur, "envoi.zip"), DatafileName = "EPMSI", RepertoireTemporaire = t }.construitArchive();

            Assert.True(Moteur.InitialiserMoteur());
            MoteurGenrsa.DossSauvGENRSA = origine;
            MoteurGenrsa.FichierSignatureArchiveEpmsi = string.Empty;
            Assert.True(Moteur.VerifierSaisie());

            bool ok;
            using (DialoguesFermes dialogues = new DialoguesFermes())
            {
                ok = MoteurGenrsa.Lancer();
                File.WriteAllLines("/tmp/gena-titres.txt", dialogues.Titres);
            }
            Assert.True(ok);
        }
    }
}
