using Quatevia.Pmsi.Commun.Ini;

namespace Quatevia.Lets.Fusion2.Metier
{
    /// <summary>
    /// Lecture d'une clé dans un fichier INI nommé à l'appel (allusers.par, ...), par IniFile.
    /// </summary>
    public class GestionIni
    {
        public class Appli
        {
            public static string Lit(string fichier, string section, string cle)
            {
                return new IniFile(fichier).Lit(section, cle);
            }
        }
    }
}
