// Stand-in for the maker's Quatevia.ePOP3 client library (not available): the basket of files
// to send (Basket) and its transmission to the ePMSI server (Quatevia.ePOP3.UI.ClientTransmitter).
// Basket.Export writes the basket, for real, as one zip "<name>.zip" in the folder given (the name
// is the basket's, or else the first file's name without its extension).
// The ePMSI server can't be had: TransmitBasket copies the basket's files into the local folder
// that the setting EpmsiURL names (no network); Quatevia.Common.ePmsiInfo answers from that folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace Quatevia.ePOP3
{
    public class Basket
    {
        private readonly string nom;
        internal readonly List<string> Fichiers = new List<string>();

        public Basket(string nom)
        {
            this.nom = nom;
        }

        public void AddFile(string fichier)
        {
            if (string.IsNullOrEmpty(fichier) || !File.Exists(fichier))
                throw new FileNotFoundException("Fichier à ajouter au panier introuvable : " + fichier, fichier);
            Fichiers.Add(fichier);
        }

        public void Export(string repertoire)
        {
            if (Fichiers.Count == 0)
                throw new InvalidOperationException("Le panier ne contient aucun fichier.");
            string nomPanier = string.IsNullOrEmpty(nom) ? ServeurLocal.SansExtension(ServeurLocal.NomFichier(Fichiers[0])) : nom;
            string zip = ServeurLocal.Joindre(repertoire, nomPanier + ".zip");
            if (File.Exists(zip))
                File.Delete(zip);
            using (ZipArchive archive = ZipFile.Open(zip, ZipArchiveMode.Create))
            {
                foreach (string fichier in Fichiers)
                    archive.CreateEntryFromFile(fichier, ServeurLocal.NomFichier(fichier));
            }
        }
    }

    /// <summary>The local folder that stands for the ePMSI server, and path helpers.</summary>
    internal static class ServeurLocal
    {
        internal static string NomFichier(string chemin)
        {
            return chemin.Substring(chemin.LastIndexOfAny(new[] { '\\', '/' }) + 1);
        }

        internal static string SansExtension(string nom)
        {
            int point = nom.LastIndexOf('.');
            return point > 0 ? nom.Substring(0, point) : nom;
        }

        internal static string Joindre(string repertoire, string nom)
        {
            return repertoire.EndsWith("\\") || repertoire.EndsWith("/") ? repertoire + nom : repertoire + Path.DirectorySeparatorChar + nom;
        }

        /// <summary>
        /// The folder named by the server URL: a local path (relative to the program folder, or
        /// absolute) or a file:// URL (a page name at its end, such as "GetInfoPmsi.asp", is
        /// dropped). Any other URL would need the network.
        /// </summary>
        internal static string Dossier(string url)
        {
            if (string.IsNullOrEmpty(url))
                throw new InvalidOperationException("Adresse du serveur ePMSI (EpmsiURL) non renseignée.");
            string chemin = url;
            Uri uri;
            if (Uri.TryCreate(url, UriKind.Absolute, out uri) && uri.Scheme != Uri.UriSchemeFile && url.Contains("://"))
                throw new InvalidOperationException("Serveur ePMSI injoignable depuis ce poste : " + url);
            if (uri != null && uri.IsFile && url.StartsWith("file:", StringComparison.OrdinalIgnoreCase))
                chemin = uri.LocalPath;
            chemin = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, chemin);
            if (!Directory.Exists(chemin) && NomFichier(chemin).Contains("."))
                chemin = chemin.Substring(0, chemin.Length - NomFichier(chemin).Length);
            if (!Directory.Exists(chemin))
                throw new DirectoryNotFoundException("Serveur ePMSI injoignable : dossier " + chemin + " absent.");
            return chemin;
        }
    }
}

namespace Quatevia.ePOP3.UI
{
    public static class ClientTransmitter
    {
        public static void TransmitBasket(Basket panier, EPOPClientConfiguration configuration)
        {
            string dossier = ServeurLocal.Dossier(configuration.EpmsiURL);
            foreach (string fichier in panier.Fichiers)
                File.Copy(fichier, ServeurLocal.Joindre(dossier, ServeurLocal.NomFichier(fichier)), true);
        }
    }
}
