// Stand-in for the maker's Quatevia.ePOP3 client library (not available): the client settings
// (EPOPClientConfiguration) and the proxy helper (Tools.Library.CreateProxy).
// LoadFromFile reads, for real, the settings file "ePOP3.ini" beside the program
// (lines "key=value"; keys EpmsiURL, UseProxy, ProxyHost, ProxyPort, UseProxyAutentification,
// ProxyUser, ProxyPassword). EpmsiURL names the ePMSI server; as that server can't be had, it
// is a folder on this machine (a path or a file:// URL): see ClientTransmitter and ePmsiInfo.
using System;
using System.IO;
using System.Net;

namespace Quatevia.ePOP3
{
    public class EPOPClientConfiguration
    {
        public string EpmsiURL { get; set; }
        public bool UseProxy { get; set; }
        public string ProxyHost { get; set; }
        public int ProxyPort { get; set; }
        public bool UseProxyAutentification { get; set; }
        public string ProxyUser { get; set; }
        public string ProxyPassword { get; set; }

        internal static string FichierParametres
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ePOP3.ini"); }
        }

        public void LoadFromFile()
        {
            if (!File.Exists(FichierParametres))
                throw new FileNotFoundException("Fichier de paramétrage ePOP3 introuvable : " + FichierParametres, FichierParametres);
            foreach (string ligne in File.ReadAllLines(FichierParametres))
            {
                int egal = ligne.IndexOf('=');
                if (egal <= 0 || ligne.TrimStart().StartsWith(";") || ligne.TrimStart().StartsWith("["))
                    continue;
                string cle = ligne.Substring(0, egal).Trim();
                string valeur = ligne.Substring(egal + 1).Trim();
                switch (cle)
                {
                    case "EpmsiURL": EpmsiURL = valeur; break;
                    case "UseProxy": UseProxy = valeur.Equals("true", StringComparison.OrdinalIgnoreCase) || valeur == "1"; break;
                    case "ProxyHost": ProxyHost = valeur; break;
                    case "ProxyPort": ProxyPort = valeur.Length == 0 ? 0 : Convert.ToInt32(valeur); break;
                    case "UseProxyAutentification": UseProxyAutentification = valeur.Equals("true", StringComparison.OrdinalIgnoreCase) || valeur == "1"; break;
                    case "ProxyUser": ProxyUser = valeur; break;
                    case "ProxyPassword": ProxyPassword = valeur; break;
                }
            }
        }
    }
}

namespace Quatevia.ePOP3.Tools
{
    public static class Library
    {
        public static IWebProxy CreateProxy(bool useProxy, string host, int port, bool useAuthentification, string user, string password)
        {
            if (!useProxy)
                return null;
            WebProxy proxy = new WebProxy(host, port);
            if (useAuthentification)
                proxy.Credentials = new NetworkCredential(user, password);
            else
                proxy.UseDefaultCredentials = true;
            return proxy;
        }
    }
}
