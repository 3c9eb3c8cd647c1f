// Stand-in for the maker's ePOP archive builder (GestionArchivePop.ePOPArchive, not available).
// construitArchive builds the archive for real: in RepertoireTemporaire, a data zip named
// DatafileName holding the files added with ajoutFichier, and a header "ENTETE.txt" (one line
// "key=value" per header value, and "Fichiers=" the names of the data files, separated by ";");
// then the archive ArchiveFilePath, a zip of those two.
// Quatevia.Common.ePmsiInfo reads that header back from the archives transmitted.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using Quatevia.ePOP3;

namespace GestionArchivePop
{
    public class ePOPArchive
    {
        internal const string Entete = "ENTETE.txt";

        private readonly List<string> fichiers = new List<string>();

        public string Finess { get; set; }
        public string Annee { get; set; }
        public string Periode { get; set; }
        public string ApplicationCible { get; set; }
        public string ChampPMSI { get; set; }
        public string Statut { get; set; }
        public string ArchiveID { get; set; }
        public string ArchiveFilePath { get; set; }
        public string TypeArchive { get; set; }
        public string ApplicationGeneratrice { get; set; }
        public string SignatureApplicationGeneratrice { get; set; }
        public string NbPartiesArchive { get; set; }
        public string NumeroArchive { get; set; }
        public string DatafileName { get; set; }
        public string RepertoireTemporaire { get; set; }

        public void ajoutFichier(string fichier)
        {
            fichiers.Add(fichier);
        }

        public void construitArchive()
        {
            if (string.IsNullOrEmpty(ArchiveFilePath))
                throw new InvalidOperationException("Le nom du fichier d'archive n'est pas renseigné.");
            string donnees = ServeurLocal.Joindre(RepertoireTemporaire, DatafileName);
            string entete = ServeurLocal.Joindre(RepertoireTemporaire, Entete);
            if (File.Exists(donnees))
                File.Delete(donnees);
            using (ZipArchive zip = ZipFile.Open(donnees, ZipArchiveMode.Create))
            {
                foreach (string fichier in fichiers)
                {
                    if (string.IsNullOrEmpty(fichier) || !File.Exists(fichier))
                        throw new FileNotFoundException("Fichier de l'archive introuvable : " + fichier, fichier);
                    zip.CreateEntryFromFile(fichier, ServeurLocal.NomFichier(fichier));
                }
            }
            File.WriteAllLines(entete, new[]
            {
                "Finess=" + Finess, "Annee=" + Annee, "Periode=" + Periode, "ApplicationCible=" + ApplicationCible,
                "ChampPMSI=" + ChampPMSI, "Statut=" + Statut, "ArchiveID=" + ArchiveID, "TypeArchive=" + TypeArchive,
                "ApplicationGeneratrice=" + ApplicationGeneratrice, "SignatureApplicationGeneratrice=" + SignatureApplicationGeneratrice,
                "NbPartiesArchive=" + NbPartiesArchive, "NumeroArchive=" + NumeroArchive, "DatafileName=" + DatafileName,
                "Fichiers=" + string.Join(";", fichiers.ConvertAll(ServeurLocal.NomFichier)),
            });
            if (File.Exists(ArchiveFilePath))
                File.Delete(ArchiveFilePath);
            using (ZipArchive zip = ZipFile.Open(ArchiveFilePath, ZipArchiveMode.Create))
            {
                zip.CreateEntryFromFile(entete, Entete);
                zip.CreateEntryFromFile(donnees, DatafileName);
            }
        }
    }
}
