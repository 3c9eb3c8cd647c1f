/*
 * Reads and writes key=value lines grouped under [section] headers in a text file. Each call loads
 * the whole file, finds the section header, treats the section as ending at the next line starting
 * with "[", and searches only that range for the key. A write replaces the key's line, inserts it
 * at the section's end, or appends a new section, then rewrites the whole file. A read returns the
 * default when the file, section or key is missing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Quatevia.Pmsi.Commun.Ini
{
    /// <summary>
    /// Reads and writes values in ini files, as the Win32 profile-string functions do: section and
    /// key names match whatever their case.
    /// </summary>
    public class IniFile
    {
        /// <summary>
        /// Both Ecrit and Lit use this file path on every call.
        /// </summary>
        public string path;
 
        private static long WritePrivateProfileString(string section, string key,
            string val, string filePath)
        {
            // When the file does not exist, the write starts from an empty list, so the first
            // write creates the file.
            List<string> lignes = File.Exists(filePath) ? new List<string>(File.ReadAllLines(filePath, Encoding.Default)) : new List<string>();
            int debut = ChercherSection(lignes, section);
            if (debut < 0)
            {
                lignes.Add("[" + section + "]");
                lignes.Add(key + "=" + val);
            }
            else
            {
                int fin = debut + 1;
                while (fin < lignes.Count && !lignes[fin].TrimStart().StartsWith("[")) fin++;
                int ligne = ChercherCle(lignes, debut + 1, fin, key);
                if (ligne >= 0) lignes[ligne] = key + "=" + val;
                else lignes.Insert(fin, key + "=" + val);
            }
            // Missing parent folders are created so that WriteAllLines does not fail on a new
            // path.
            string dossier = Path.GetDirectoryName(Path.GetFullPath(filePath));
            if (!Directory.Exists(dossier)) Directory.CreateDirectory(dossier);
            File.WriteAllLines(filePath, lignes.ToArray(), Encoding.Default);
            return 1;
        }

        private static int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath)
        {
            string valeur = def;
            if (File.Exists(filePath))
            {
                List<string> lignes = new List<string>(File.ReadAllLines(filePath, Encoding.Default));
                int debut = ChercherSection(lignes, section);
                if (debut >= 0)
                {
                    int fin = debut + 1;
                    while (fin < lignes.Count && !lignes[fin].TrimStart().StartsWith("[")) fin++;
                    int ligne = ChercherCle(lignes, debut + 1, fin, key);
                    // The value is everything after the first '=', trimmed, so "a = b=c" gives
                    // "b=c".
                    if (ligne >= 0) valeur = lignes[ligne].Substring(lignes[ligne].IndexOf('=') + 1).Trim();
                }
            }
            // With size 255, a 300-character value comes back as its first 254 characters.
            if (valeur.Length > size - 1) valeur = valeur.Substring(0, size - 1);
            retVal.Append(valeur);
            return valeur.Length;
        }

        private static int ChercherSection(List<string> lignes, string section)
        {
            for (int i = 0; i < lignes.Count; i++)
                if (string.Equals(lignes[i].Trim(), "[" + section + "]", StringComparison.OrdinalIgnoreCase)) return i;
            return -1;
        }

        private static int ChercherCle(List<string> lignes, int debut, int fin, string key)
        {
            for (int i = debut; i < fin; i++)
            {
                int egal = lignes[i].IndexOf('=');
                // Requiring egal > 0 skips lines with no '=' and lines starting with '='.
                if (egal > 0 && string.Equals(lignes[i].Substring(0, egal).Trim(), key, StringComparison.OrdinalIgnoreCase)) return i;
            }
            return -1;
        }
 
        public IniFile(string INIPath)
        {
            path = INIPath;
        }

        public void Ecrit(string Section, string Key, string Value)
        {
            WritePrivateProfileString(Section, Key, Value, this.path);
        }
 
        /// <summary>
        /// Values are read into a 255-character buffer, so longer values come back cut short; a
        /// missing key gives an empty string.
        /// </summary>
        public string Lit(string Section, string Key)
        {
            StringBuilder temp = new StringBuilder(255);
            GetPrivateProfileString(Section, Key, "", temp, 255, this.path);
            return temp.ToString();
 
        }
    }
}
