// Stand-in for the maker's Quatevia.Common.ePmsiInfo library (not available), which asks the
// ePMSI web service what an establishment has sent. That server can't be had: GetInfoPMSI answers
// from the local folder that stands for it (ParamInfoPMSI.UrlAdressEpmsi, or else the setting
// EpmsiURL of ePOP3.ini), that is from the archives that Quatevia.ePOP3.UI.ClientTransmitter put
// there, read back through their header (see GestionArchivePop.ePOPArchive). No network.
// Only the archives of the kind asked (ParamInfoPMSI.TypeFichier) count: an archive is of the
// kind of the signature file among its data files, as its header lists them: "_Signature.txt"
// for Preface, "_Signature_DATIM.csv" for Epmsi and TypeEntree (the GENRSA archives).
// - SignatureArchive: the archive ID of the last archive sent for the FINESS ("" when none).
// - InfosPMSI: for the last archive sent for the FINESS, year and period, the entry
//   META_FILE_CONSOLIDATION = "signature,file name" of its consolidated save, read from lines 7
//   and 8 of the GENRSA signature file it carries ("..._Signature_DATIM.csv"); empty when none.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using GestionArchivePop;
using Quatevia.ePOP3;

namespace Quatevia.Common.ePmsiInfo
{
    public class EnumParamEpmsi
    {
        public enum ChampPMSI { Mco, ChampMCO = Mco }
        public enum StatutEtab { Public, StatutPrive }
        public enum TypeFichier { Epmsi, Preface, TypeEntree }
    }

    public static class TouteslesInfosPMSI
    {
        public const string META_FILE_CONSOLIDATION = "M01";
    }

    public class ParamInfoPMSI
    {
        public int Annee { get; set; }
        public string Finess { get; set; }
        public int Periode { get; set; }
        public EnumParamEpmsi.ChampPMSI ChampDuPMSI { get; set; }
        public EnumParamEpmsi.StatutEtab StatutEtablissement { get; set; }
        public EnumParamEpmsi.TypeFichier TypeFichier { get; set; }
        public string UrlAdressEpmsi { get; set; }
    }

    public class GetInfoPMSI
    {
        private readonly ParamInfoPMSI param;

        public GetInfoPMSI(ParamInfoPMSI param)
        {
            this.param = param;
        }

        public string SignatureArchive
        {
            get
            {
                Dictionary<string, string> entete = DerniereArchive(false, null);
                return entete == null ? string.Empty : entete["ArchiveID"];
            }
        }

        public Hashtable InfosPMSI
        {
            get
            {
                Hashtable infos = new Hashtable();
                string[] signature = null;
                Dictionary<string, string> entete = DerniereArchive(true, s => signature = s);
                if (entete != null && signature != null && signature.Length >= 8)
                    infos[TouteslesInfosPMSI.META_FILE_CONSOLIDATION] = signature[6] + "," + signature[7];
                return infos;
            }
        }

        private Dictionary<string, string> DerniereArchive(bool periode, Action<string[]> lireSignature)
        {
            string url = param.UrlAdressEpmsi;
            if (string.IsNullOrEmpty(url))
            {
                EPOPClientConfiguration configuration = new EPOPClientConfiguration();
                configuration.LoadFromFile();
                url = configuration.EpmsiURL;
            }
            Dictionary<string, string> retenue = null;
            DateTime dateRetenue = DateTime.MinValue;
            foreach (string fichier in Directory.GetFiles(ServeurLocal.Dossier(url)))
            {
                Dictionary<string, string> entete = LireEntete(fichier);
                if (entete == null || entete["Finess"] != param.Finess || !DuTypeDemande(entete))
                    continue;
                if (periode && (Nombre(entete["Annee"]) != param.Annee || Nombre(entete["Periode"]) != param.Periode))
                    continue;
                if (File.GetLastWriteTime(fichier) < dateRetenue)
                    continue;
                dateRetenue = File.GetLastWriteTime(fichier);
                retenue = entete;
                if (lireSignature != null)
                    lireSignature(LireSignature(fichier, entete["DatafileName"]));
            }
            return retenue;
        }

        private bool DuTypeDemande(Dictionary<string, string> entete)
        {
            string fichiers;
            string signature = param.TypeFichier == EnumParamEpmsi.TypeFichier.Preface ? "_Signature.txt" : "_Signature_DATIM.csv";
            return entete.TryGetValue("Fichiers", out fichiers)
                && Array.Exists(fichiers.Split(';'), f => f.EndsWith(signature, StringComparison.OrdinalIgnoreCase));
        }

        private static int Nombre(string valeur)
        {
            int n;
            return int.TryParse(valeur, out n) ? n : -1;
        }

        private static Dictionary<string, string> LireEntete(string fichier)
        {
            try
            {
                using (ZipArchive zip = ZipFile.OpenRead(fichier))
                {
                    ZipArchiveEntry entree = zip.GetEntry(ePOPArchive.Entete);
                    if (entree == null)
                        return null;
                    Dictionary<string, string> entete = new Dictionary<string, string>();
                    using (StreamReader sr = new StreamReader(entree.Open()))
                    {
                        string ligne;
                        while ((ligne = sr.ReadLine()) != null)
                        {
                            int egal = ligne.IndexOf('=');
                            if (egal > 0)
                                entete[ligne.Substring(0, egal)] = ligne.Substring(egal + 1);
                        }
                    }
                    return entete;
                }
            }
            catch (InvalidDataException)
            {
                // Not an archive sent by the client: not part of the answer.
                return null;
            }
        }

        private static string[] LireSignature(string fichier, string nomDonnees)
        {
            using (ZipArchive zip = ZipFile.OpenRead(fichier))
            {
                ZipArchiveEntry donnees = zip.GetEntry(nomDonnees);
                if (donnees == null)
                    return null;
                using (ZipArchive zipDonnees = new ZipArchive(donnees.Open(), ZipArchiveMode.Read))
                {
                    foreach (ZipArchiveEntry entree in zipDonnees.Entries)
                    {
                        if (!entree.Name.EndsWith("_Signature_DATIM.csv", StringComparison.OrdinalIgnoreCase))
                            continue;
                        List<string> lignes = new List<string>();
                        using (StreamReader sr = new StreamReader(entree.Open(), System.Text.Encoding.Default))
                        {
                            string ligne;
                            while ((ligne = sr.ReadLine()) != null)
                                lignes.Add(ligne);
                        }
                        return lignes.ToArray();
                    }
                }
            }
            return null;
        }
    }
}
