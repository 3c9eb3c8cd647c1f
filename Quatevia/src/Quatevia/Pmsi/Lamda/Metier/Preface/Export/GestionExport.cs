/*
 * Rewrites and exports the Preface result files. When Moteur.ChangementNoFiness is set,
 * ChangerFINESS first rewrites a fixed field in the final RSFA file in place, so every copy made
 * afterwards carries ChaineNoFinessEnvoi. CreerExportPreface then copies the final RSFA file and
 * the FicAnoAce file into the export folder under names built from the run's root name, and passes
 * control to Epop.Export.Creer. Every exception ends as a message box and a false result.
 */
using System;
using System.Text;
using System.IO;
using System.Windows.Forms;

using  Quatevia.Pmsi.Lamda.Metier.Epop;

using System.Runtime.CompilerServices;

namespace Quatevia.Pmsi.Lamda.Metier.Preface.Export
{
    class GestionExport
    {
        // Gestion de l'export du traitement et création de l'archive de ce traitement
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static  bool CreerExportPreface()
        {
            try
            {
                // Si changement N°Finess(envoi) alors faire des copies temp pour traiter et reprendre les originaux à la fin du traitement retour
                if (Moteur.ChangementNoFiness)
                {
                    // ChangerFINESS either returns true or throws; an exception from it reaches
                    // the catch below, which reports it and returns false.
                    if (!ChangerFINESS())
                    {
                        MessageBox.Show(MoteurPreface.e(Constantes.cChaineMessageFichierModifieNonCree), MoteurPreface.e(Constantes.cChaineMessageTitreInformation), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return false;
                    }
                    else
                    {
                        // File.Copy is called without overwrite, so an ENTREEA.TXT already in the
                        // save folder throws and the export stops with the error message.
                        File.Copy(Directories.Lamda + @"\ENTREEA.TXT", RepPreface.SauvIn + @"ENTREEA.TXT");
                    }
                }
                // Nom de traitement + Reqtype + Typerun + typesortie + jjmmaa-hhmm.rsfa
                string nomfichier = RepPreface.ExporterPreface + Moteur.ChaineRacineNomTraitement + MoteurPreface.e(Constantes.cRacineNomFichierRSFA);
                // This copy must come after the FINESS rewrite, because it takes FicRSFAFinal as
                // it stands at this point.
                File.Copy(MoteurPreface.FicRSFAFinal, nomfichier);

                string nomfichier1 = RepPreface.ExporterPreface + Moteur.ChaineRacineNomTraitement + MoteurPreface.e(Constantes.cRacineNomFichierANOACE);
                File.Copy(MoteurPreface.FicAnoAce, nomfichier1);

                Epop.Export exportObj = new Epop.Export();
                // A false from Creer is returned as it is, with no message from here.
                if (!exportObj.Creer(MoteurPreface.e(Constantes.cChaineTypeExportPreface)))
                {
                    return false;
                }

                
                return true;
               
            }
            catch (System.Exception Ex)
            {
                MessageBox.Show(MoteurPreface.e(Constantes.cChaineMessageFichierExporterImpossible) + @" :" + Environment.NewLine + Environment.NewLine + Ex.Message, MoteurPreface.e(Constantes.cChaineMessageTitreErreur), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ChangerFINESS()
        {
            string ligne = null;
            string chmenv = null;
            StreamReader sr = null;
            StreamWriter sw = null;

            try
            {
                // The original is moved into a Temp subfolder and read back from there, so the
                // rewritten version can be written under the original path.
                string sauvout = RepPreface.SauvOut + @"Temp\";
                
                System.IO.Directory.CreateDirectory(sauvout);

                FileInfo myfile = new FileInfo(MoteurPreface.FicRSFAFinal);
                File.Copy(MoteurPreface.FicRSFAFinal, sauvout + myfile.Name);
                File.Delete(MoteurPreface.FicRSFAFinal);

                sr = new StreamReader(sauvout + myfile.Name, System.Text.Encoding.Default);
                sw = new StreamWriter(MoteurPreface.FicRSFAFinal,false, Encoding.Default);
                while ((ligne = sr.ReadLine()) != null)
                {
                    // Lines exactly 59 characters long are kept unchanged. Any other line of at
                    // least 37 characters gets positions 28 to 36 replaced: for a 100-character
                    // line, characters 0–27 and 37–99 are kept and the nine between come from
                    // ChaineNoFinessEnvoi.
                    if (ligne.Length != 59 && ligne.Length >= 37) {
                    // The replacement value must be 9 characters long to keep the record length. A
                    // line too short to hold the FINESS, such as a blank line, is copied as it is.
                    chmenv = ligne.Substring(0, 28) + Moteur.ChaineNoFinessEnvoi + ligne.Substring(37); 
                        sw.WriteLine(chmenv);
                    }
                    else
                    {
                        sw.WriteLine(ligne);
                    }
                }
                // Both streams must be closed before the temporary copy can be deleted.
                sr.Close();
                sw.Close();

                File.Delete(sauvout + myfile.Name); 
                // Directory.Delete without recursion needs an empty folder, which is why the copy
                // is deleted first. Any other file left in Temp makes it throw.
                System.IO.Directory.Delete(sauvout); // effacement des fichiers et répertoire temporaires
                return true;

            }
            catch (Exception ec)
            {
                throw ec;
            }

        }
    }
}
