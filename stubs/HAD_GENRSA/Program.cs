// Plain stand-in for HAD_GENRSA.exe, the outside grouping program (not available) that the
// Genrsa form starts and waits for. Like it, it reads the command that the form writes in
// %APPDATA%\QUATEVIA\Lamda-GENRSA.ini, [INIT] LAMDA_GENRSA_EXE_TO_RUN
// ("<code> --srcdir=<folder>"), and checks that the folder is there; it groups nothing and
// writes no file, so the form then shows the archives already in the folder.
// Exit code 0, 1 when the command is missing, 2 when the folder is missing.
using System;
using System.IO;

namespace HAD_GENRSA
{
    public static class Program
    {
        public static int Main()
        {
            string ini = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "QUATEVIA", "Lamda-GENRSA.ini");
            string commande = LitCle(ini, "INIT", "LAMDA_GENRSA_EXE_TO_RUN");
            if (string.IsNullOrEmpty(commande))
            {
                Console.Error.WriteLine("HAD_GENRSA : aucune commande LAMDA_GENRSA_EXE_TO_RUN dans " + ini);
                return 1;
            }
            int i = commande.IndexOf("--srcdir=", StringComparison.Ordinal);
            string dossier = i < 0 ? string.Empty : commande.Substring(i + "--srcdir=".Length).Trim().Replace('\\', Path.DirectorySeparatorChar);
            if (!Directory.Exists(dossier))
            {
                Console.Error.WriteLine("HAD_GENRSA : dossier introuvable : " + dossier);
                return 2;
            }
            Console.WriteLine("HAD_GENRSA (remplaçant) : aucun groupage ; dossier " + dossier);
            return 0;
        }

        /// <summary>Value of key in [section] of an INI file, or null.</summary>
        private static string LitCle(string fichier, string section, string cle)
        {
            if (!File.Exists(fichier))
            {
                return null;
            }
            bool dansSection = false;
            foreach (string ligne in File.ReadAllLines(fichier))
            {
                string l = ligne.Trim();
                if (l.StartsWith("[") && l.EndsWith("]"))
                {
                    dansSection = string.Equals(l.Substring(1, l.Length - 2).Trim(), section, StringComparison.OrdinalIgnoreCase);
                }
                else if (dansSection && l.Contains("="))
                {
                    int egal = l.IndexOf('=');
                    if (string.Equals(l.Substring(0, egal).Trim(), cle, StringComparison.OrdinalIgnoreCase))
                    {
                        return l.Substring(egal + 1).Trim();
                    }
                }
            }
            return null;
        }
    }
}
