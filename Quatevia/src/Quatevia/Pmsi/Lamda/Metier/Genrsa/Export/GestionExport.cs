/*
 * Builds the export. When Moteur.ChangementNoFiness is set, it first rewrites the FINESS in report
 * files under RepGenrsa.SauvOut and copies a file from Directories.Lamda into RepGenrsa.SauvIn.
 * For each fixed file pattern, it then copies the first match from SauvOut into
 * RepGenrsa.ExporterGenrsa and finishes with Epop.Export.Creer. ChangerFINESS moves each matched
 * file into a temporary subfolder of SauvOut, writes it back line by line with the new FINESS,
 * then deletes the copy and the folder. CreerExportGenrsa turns failures into a message and false,
 * while ChangerFINESS rethrows.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using PRyNfW6mjuaTGj2S0j;

namespace Quatevia.Pmsi.Lamda.Metier.Genrsa.Export
{
    internal class GestionExport
    {
        #region Methods

        /// <summary>
        /// Returns true only when the optional FINESS rewrite, every copy and the final export
        /// creation all succeed.
        /// </summary>
        public static bool CreerExportGenrsa()
        {
            try
            {
                if (Moteur.ChangementNoFiness)
                {
                    // The rewrite must run before the copy loop, so the exported files already
                    // carry the replaced FINESS.
                    if (!ChangerFINESS())
                    {
                        MessageBox.Show(x2e4SAFyXo7xT4t2H1.x18ZyIKtY(58174), x2e4SAFyXo7xT4t2H1.x18ZyIKtY(58254), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return false;
                    }
                    // File.Copy without overwrite throws if the target already exists, which ends
                    // in the catch block below.
                    File.Copy(Directories.Lamda + x2e4SAFyXo7xT4t2H1.x18ZyIKtY(58330), RepGenrsa.SauvIn + x2e4SAFyXo7xT4t2H1.x18ZyIKtY(58330));
                }

                string[] fichiers;

                // Each entry is a Directory.GetFiles search pattern; a pattern with no match is
                // skipped, and when several files match, only the first returned is copied.
                foreach (string fichier in new[]
                    {
                        x2e4SAFyXo7xT4t2H1.x18ZyIKtY(1642), x2e4SAFyXo7xT4t2H1.x18ZyIKtY(1696), 
                        x2e4SAFyXo7xT4t2H1.x18ZyIKtY(2400), 
                        x2e4SAFyXo7xT4t2H1.x18ZyIKtY(2292),
                        x2e4SAFyXo7xT4t2H1.x18ZyIKtY(2238), 
                        x2e4SAFyXo7xT4t2H1.x18ZyIKtY(1896),
                        x2e4SAFyXo7xT4t2H1.x18ZyIKtY(1750), x2e4SAFyXo7xT4t2H1.x18ZyIKtY(1780), x2e4SAFyXo7xT4t2H1.x18ZyIKtY(1810),
                        x2e4SAFyXo7xT4t2H1.x18ZyIKtY(1838),
                        x2e4SAFyXo7xT4t2H1.x18ZyIKtY(1926), x2e4SAFyXo7xT4t2H1.x18ZyIKtY(1960), x2e4SAFyXo7xT4t2H1.x18ZyIKtY(1868),
                        x2e4SAFyXo7xT4t2H1.x18ZyIKtY(1670), x2e4SAFyXo7xT4t2H1.x18ZyIKtY(1724),
                        x2e4SAFyXo7xT4t2H1.x18ZyIKtY(2376), 
                        x2e4SAFyXo7xT4t2H1.x18ZyIKtY(2320), 
                        x2e4SAFyXo7xT4t2H1.x18ZyIKtY(2266),
                        x2e4SAFyXo7xT4t2H1.x18ZyIKtY(2138), 
                        x2e4SAFyXo7xT4t2H1.x18ZyIKtY(2002),
                        x2e4SAFyXo7xT4t2H1.x18ZyIKtY(2030), x2e4SAFyXo7xT4t2H1.x18ZyIKtY(2058),
                        x2e4SAFyXo7xT4t2H1.x18ZyIKtY(2084),
                        x2e4SAFyXo7xT4t2H1.x18ZyIKtY(2166), x2e4SAFyXo7xT4t2H1.x18ZyIKtY(2198),
                        x2e4SAFyXo7xT4t2H1.x18ZyIKtY(2112),
                        x2e4SAFyXo7xT4t2H1.x18ZyIKtY(2346)
                    })
                {
                    fichiers = Directory.GetFiles(RepGenrsa.SauvOut, fichier);
                    if (fichiers.Length != 0)
                    {
                        FileInfo fi = new FileInfo(fichiers[0]);
                        // An existing file of the same name in ExporterGenrsa makes this copy
                        // throw, so the export stops with the warning below.
                        File.Copy(fichiers[0], RepGenrsa.ExporterGenrsa + fi.Name);
                    }
                }

                Epop.Export pop = new Epop.Export();
                // The result of Creer alone decides the final outcome once the files are in place.
                if (!pop.Creer(x2e4SAFyXo7xT4t2H1.x18ZyIKtY(116)))
                {
                    return false;
                }

                return true;
            }
            catch (Exception e)
            {
                MessageBox.Show(x2e4SAFyXo7xT4t2H1.x18ZyIKtY(161442) + x2e4SAFyXo7xT4t2H1.x18ZyIKtY(358) + Environment.NewLine + Environment.NewLine + e.Message, x2e4SAFyXo7xT4t2H1.x18ZyIKtY(161570), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
        }

        /// <summary>
        /// Change le FINESS par le Finess de l'archive dans les fichiers rapport à l'export
        /// </summary>
        /// <returns>
        /// bool
        /// </returns>
        public static bool ChangerFINESS()
        {
            string ligne = null;
            string ligneSQOOP = null;
            
            StreamReader fileWithLignes = null;
            StreamWriter fileWithLignesSQOOP = null;

            try
            {
                string[] fichiers;
                
                // Holds the export patterns minus five, so files matching those five are exported
                // without a FINESS rewrite.
                string[] fichiersAChanger = new[]
                    {
                        x2e4SAFyXo7xT4t2H1.x18ZyIKtY(1642), x2e4SAFyXo7xT4t2H1.x18ZyIKtY(1696),
                        x2e4SAFyXo7xT4t2H1.x18ZyIKtY(2400), 
                        x2e4SAFyXo7xT4t2H1.x18ZyIKtY(1896),
                        x2e4SAFyXo7xT4t2H1.x18ZyIKtY(1750), x2e4SAFyXo7xT4t2H1.x18ZyIKtY(1780), x2e4SAFyXo7xT4t2H1.x18ZyIKtY(1810),
                        x2e4SAFyXo7xT4t2H1.x18ZyIKtY(1838),
                        x2e4SAFyXo7xT4t2H1.x18ZyIKtY(1926), x2e4SAFyXo7xT4t2H1.x18ZyIKtY(1960), x2e4SAFyXo7xT4t2H1.x18ZyIKtY(1868),
                        x2e4SAFyXo7xT4t2H1.x18ZyIKtY(1670), x2e4SAFyXo7xT4t2H1.x18ZyIKtY(1724),
                        x2e4SAFyXo7xT4t2H1.x18ZyIKtY(2376), 
                        x2e4SAFyXo7xT4t2H1.x18ZyIKtY(2138), 
                        x2e4SAFyXo7xT4t2H1.x18ZyIKtY(2002),
                        x2e4SAFyXo7xT4t2H1.x18ZyIKtY(2030), x2e4SAFyXo7xT4t2H1.x18ZyIKtY(2058),
                        x2e4SAFyXo7xT4t2H1.x18ZyIKtY(2084),
                        x2e4SAFyXo7xT4t2H1.x18ZyIKtY(2166), x2e4SAFyXo7xT4t2H1.x18ZyIKtY(2198),
                        x2e4SAFyXo7xT4t2H1.x18ZyIKtY(2112)
                    };
                string SQOOPFINESSToChange = RepGenrsa.SauvOut + x2e4SAFyXo7xT4t2H1.x18ZyIKtY(58700);

                // CreateDirectory does nothing if the folder already exists.
                Directory.CreateDirectory(SQOOPFINESSToChange);

                foreach (string fichier in fichiersAChanger)
                {
                    fichiers = Directory.GetFiles(RepGenrsa.SauvOut, fichier);
                    if (fichiers.Length != 0)
                    {
                        FileInfo fileInfoSQOOPOfoundFile = new FileInfo(fichiers[0]);
                        // The original is copied before it is deleted, so its content survives in
                        // the temporary folder while the original path is recreated below.
                        File.Copy(fichiers[0], SQOOPFINESSToChange + fileInfoSQOOPOfoundFile.Name);
                        // On efface le fichier trouvé pour le remplacer avec le FINESS corrigé
                        File.Delete(fichiers[0]);

                        fileWithLignes = new StreamReader(SQOOPFINESSToChange + fileInfoSQOOPOfoundFile.Name, Encoding.Default);
                        fileWithLignesSQOOP = new StreamWriter(fichiers[0], false, Encoding.Default);
                        // Each line has its first nine characters replaced by
                        // Moteur.ChaineNoFinessEnvoi: "123456789ABC" with "987654321" becomes
                        // "987654321ABC"; a replacement that is not nine characters long shifts
                        // the rest of the line.
                        while ((ligne = fileWithLignes.ReadLine()) != null)
                        {
                            // ReSharper disable once PossibleNullReferenceException
                            // A line too short to hold the FINESS, such as a blank line, is copied as it is.
                            ligneSQOOP = ligne.Length < 9 ? ligne : Moteur.ChaineNoFinessEnvoi + ligne.Substring(9);
                            fileWithLignesSQOOP.WriteLine(ligneSQOOP);
                        }

                        // Both streams are closed before the temporary copy is deleted and before
                        // the next file reuses these variables.
                        fileWithLignes.Close();
                        fileWithLignesSQOOP.Close();
                        File.Delete(SQOOPFINESSToChange + fileInfoSQOOPOfoundFile.Name);
                    }
                }

                // A non-recursive delete succeeds only if the folder is empty; each temporary copy
                // was deleted above.
                Directory.Delete(SQOOPFINESSToChange);

                return true;
            }
            catch (Exception e)
            {
                // Rethrowing lets CreerExportGenrsa report the error in its own message box.
                throw e;
            }
        }
        #endregion
    }
}
