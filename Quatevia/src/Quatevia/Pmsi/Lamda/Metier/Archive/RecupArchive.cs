using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Quatevia.Pmsi.Utils;
using Quatevia.Pmsi.Lamda.Metier.Cnamts;
using Quatevia.Pmsi.Lamda.Metier.Utilite;

namespace Quatevia.Pmsi.Lamda.Metier.Archive
{
    /// <summary>
    /// Récupération des archives : l'archive d'entrée que HAD_GENRSA extrait, paire de zip nommés
    /// "finess.annee.periode.jjmmaaaahhmmss.in.zip" (fichiers d'entrée) et "....out.zip" (fichiers
    /// produits par GENRSA), dont la 4e partie du nom est la date de génération ; et l'archive
    /// d'origine, sauvegarde LAMDA transmise dont e-PMSI connaît la signature.
    /// </summary>
    public class RecupArchive
    {
        private const string ExtensionIn = "in.zip";
        private const string ExtensionOut = "out.zip";
        private const string SuffixeSauvegardeIn = "_IN.zip";
        private const string SuffixeSauvegardeOut = "_OUT.zip";
        private const string Titre = "Lamda - Traiter : Récupération de l'archive d'origine";

        /// <summary>
        /// Recherche la dernière archive d'entrée extraite par HAD_GENRSA dans
        /// Directories.SvgLamdaGenrsa : le zip IN et le zip OUT les plus récents, pris chacun à part
        /// (VerifCoherenceEntreeGENRSA dit s'ils vont ensemble).
        /// </summary>
        /// <param name="entree">zip IN trouvé, null si aucun</param>
        /// <param name="zip">zip OUT trouvé, null si aucun</param>
        /// <returns>false si le dossier des archives d'entrée n'existe pas</returns>
        public static bool RecuperationEntreeGENRSA(ref FileInfo entree, ref FileInfo zip)
        {
            entree = null;
            zip = null;

            if (string.IsNullOrEmpty(Directories.SvgLamdaGenrsa) || !Directory.Exists(Directories.SvgLamdaGenrsa))
            {
                return false;
            }

            entree = DernierFichier(Directories.SvgLamdaGenrsa, ExtensionIn);
            zip = DernierFichier(Directories.SvgLamdaGenrsa, ExtensionOut);
            return true;
        }

        /// <summary>
        /// Vérifie que le zip IN et le zip OUT sont de la même extraction : même finess, année,
        /// période et date de génération (les quatre premières parties du nom).
        /// </summary>
        public static bool VerifCoherenceEntreeGENRSA(FileInfo entree, FileInfo zip)
        {
            if (entree == null || zip == null)
            {
                return false;
            }

            string[] partiesIn = entree.Name.Split('.');
            string[] partiesOut = zip.Name.Split('.');

            if (partiesIn.Length <= 4 || partiesOut.Length <= 4)
            {
                return false;
            }

            for (int i = 0; i < 4; i++)
            {
                if (partiesIn[i] != partiesOut[i])
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Décompresse la dernière archive d'entrée GENRSA : le zip IN dans repIn, le zip OUT dans
        /// repOut (les deux dossiers sont vidés avant).
        /// </summary>
        public static bool RecuperationEntree(string repIn, string repOut)
        {
            FileInfo entree = null;
            FileInfo zip = null;

            if (!RecuperationEntreeGENRSA(ref entree, ref zip))
            {
                MessageBox.Show("Aucun dossier d'archives d'entrée n'a été trouvé.", Titre, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            if (entree == null || zip == null || !VerifCoherenceEntreeGENRSA(entree, zip))
            {
                MessageBox.Show("Aucune archive d'entrée n'a été trouvée.", Titre, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            try
            {
                Decompresser(entree.FullName, repIn);
                Decompresser(zip.FullName, repOut);
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Une erreur s'est produite lors de la copie ou la décompression des fichiers d'entrée de traitement : " + Environment.NewLine + Environment.NewLine + ex.Message, Titre, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
        }

        /// <summary>
        /// Recherche dans Moteur.DossierSauvegardeRecherche l'archive d'origine : la sauvegarde
        /// LAMDA (paire "..._IN.zip" / "..._OUT.zip" de Sauvegarde.CreerSauvegarde) dont la
        /// signature DATIM est la signature e-PMSI Moteur.ChaineSignatureArchiveEpmsiRecherche, et
        /// la laisse décompressée : le zip IN dans repIn, le zip OUT dans repOut.
        /// </summary>
        public static bool RecuperationArchive(string repIn, string repOut)
        {
            string dossier = Moteur.DossierSauvegardeRecherche;

            if (string.IsNullOrEmpty(dossier) || !Directory.Exists(dossier))
            {
                MessageBox.Show("Le dossier de sauvegarde suivant est inexistant : " + dossier, Titre, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            try
            {
                string[] archivesIn = Directory.GetFiles(dossier, "*" + SuffixeSauvegardeIn);
                if (archivesIn.Length == 0)
                {
                    MessageBox.Show("Le répertoire de sauvegarde suivant ne contient aucune archive pour le finess, la période et l'année à retransmettre : " + dossier, Titre, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

                Signature signature = new Signature();
                foreach (string archiveIn in archivesIn)
                {
                    string archiveOut = archiveIn.Substring(0, archiveIn.Length - SuffixeSauvegardeIn.Length) + SuffixeSauvegardeOut;
                    if (!File.Exists(archiveOut))
                    {
                        continue;
                    }

                    Decompresser(archiveIn, repIn);
                    Decompresser(archiveOut, repOut);

                    if (signature.VerifSignList(FichiersSignes(repIn, repOut), Moteur.ChaineSignatureArchiveEpmsiRecherche))
                    {
                        return true;
                    }
                }

                MessageBox.Show("Aucune archive correspondant à la signature e-PMSI n'a été trouvée. Veuillez vérifier votre dossier de sauvegarde.", Titre, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Une erreur s'est produite lors de la copie ou la décompression des fichiers de sauvegarde : " + Environment.NewLine + Environment.NewLine + ex.Message, Titre, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
        }

        /// <summary>
        /// Fichiers d'une sauvegarde qui entrent dans sa signature DATIM, dans l'ordre où
        /// Export.CreerFichierSignatureDatimGENRSA les signe : ceux de l'IN et de l'OUT triés par
        /// nom, sans les .MF, .RSA, .RSS, .RCM, .TXT ni la copie .XXX de la signature.
        /// </summary>
        private static string[] FichiersSignes(string repIn, string repOut)
        {
            string[] exclus = { ".MF", ".RSA", ".RSS", ".RCM", ".TXT", ".XXX" };
            SortedList<string, string> fichiers = new SortedList<string, string>(StringComparer.CurrentCulture);
            foreach (string fichier in Directory.GetFiles(repIn).Concat(Directory.GetFiles(repOut)))
            {
                string nom = Path.GetFileName(fichier);
                if (!exclus.Any(e => nom.EndsWith(e)))
                {
                    fichiers[nom] = fichier;
                }
            }
            return fichiers.Values.ToArray();
        }

        private static FileInfo DernierFichier(string dossier, string extension)
        {
            FileInfo dernier = null;
            foreach (string fichier in Directory.GetFiles(dossier, "*." + extension))
            {
                FileInfo fi = new FileInfo(fichier);
                if (dernier == null || fi.LastWriteTimeUtc > dernier.LastWriteTimeUtc)
                {
                    dernier = fi;
                }
            }
            return dernier;
        }

        private static void Decompresser(string ficZip, string repDest)
        {
            if (!Directory.Exists(repDest))
            {
                Directory.CreateDirectory(repDest);
            }
            else
            {
                Dossier.SupprimeFichiers(repDest);
            }
            Util.DezipperDossier(ficZip, repDest);
        }
    }
}
