/*
 * Prepares the files used by a comparison step. Generer runs three steps in a fixed order and
 * stops at the first one that returns false. The first step builds an index from the RSS file,
 * writing each RSS number with the line number where a run of that number begins. The other two
 * steps ask DecoupFichiers to split RSA and anonymisation files into comparison files: the archive
 * file, the interface file and, only when the consolidated backup exists and its signature flag is
 * set, the previous consolidated file. Paths come from static members of MoteurGenrsa and
 * FicGenrsa, and the two flags come from Moteur.
 */
namespace Quatevia.Pmsi.Lamda.Metier.Genrsa.Differences
{
    using System;
    using System.Windows.Forms;
    using System.IO;
    using System.Text;
    using App.Resources;

    public class FichiersComparaison
    {
        /// <summary>
        /// Because the steps stop at the first failure, files from earlier steps can exist while
        /// later ones were never produced.
        /// </summary>
        public static bool Generer()
        {
            if (!GenererFicNoRssNoLigneInterface())
            {
                return false;
            }

            if (!GenererFicRsaComparaison())
            {
                return false;
            }

            if (!GenererFicAnoComparaison())
            {
                return false;
            }

            return true;
        }

        public static bool GenererFicNoRssNoLigneInterface()
        {
            StreamReader sr = null;
            StreamWriter sw = null;
            try
            {

                sr = new StreamReader(MoteurGenrsa.FichierRSS, Encoding.Default);
                sw = new StreamWriter(FicGenrsa.RssFiles.FicNoRssNoLigne, false, Encoding.Default);
                string line;
                // Line numbers are counted from 1.
                long numeroLigne = 0;
                string numeroRss = string.Empty;
                // The previous-number value is seeded from a resource string, so the first line is
                // written only if its number differs from that string.
                string numeroRssAvant = NativeJitHook.DecryptResourceString(200588);
                while ((line = sr.ReadLine()) != null)
                {
                    numeroLigne += 1;
                    // The RSS number is 20 characters at offsets 27–46. A shorter line throws, and
                    // the catch turns that into false.
                    numeroRss = line.Substring(27, 20);
                    if (numeroRss != numeroRssAvant)
                    {
                        sw.WriteLine(numeroRss + NativeJitHook.DecryptResourceString(200632) + numeroLigne);
                    }

                    numeroRssAvant = numeroRss;

                }

            }
            catch (Exception ex)
            {
                // The format receives a newline as argument 0 and the exception text as argument
                // 1.
                string msg = string.Format(NativeJitHook.DecryptResourceString(200638), System.Environment.NewLine, ex.Message);
                MessageBox.Show(msg, NativeJitHook.DecryptResourceString(200798), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            finally
            {

                if (sr != null)
                {
                    sr.Close();
                }


                if (sw != null)
                {
                    sw.Close();
                }

            }


            return true;
        }

 
        public static bool GenererFicRsaComparaison()
        {
            if (!DecoupFichiers.DecoupeFichierRsa(MoteurGenrsa.FichierRSAArchive, FicGenrsa.RsaFiles.FicRsaArchiveComp))
            {
                    return false;
            }
            
            
            if (!DecoupFichiers.DecoupeFichierRsa(MoteurGenrsa.FichierRSAInterfaceAnonymise, FicGenrsa.RsaFiles.FicRsaInterfaceComp))
            {
                return false;
            }

            // When either flag is false, the previous consolidated file is skipped and the step
            // still returns true.
            if (Moteur.BooleenSignatureSauvConsolideeCorrecte && Moteur.BooleenSauvConsolideeExiste)
            {
                if (!DecoupFichiers.DecoupeFichierRsa(MoteurGenrsa.FichierRSAConsolideePrec, FicGenrsa.RsaFiles.FicRsaConsolideePrecComp))
                {
                    return false;
                }
            }
            return true;
        }

        public static bool GenererFicAnoComparaison()
        {

            if (!DecoupFichiers.DecoupeFichierAno(MoteurGenrsa.FichierAnoArchive, FicGenrsa.AnonymisationFiles.ArchiveComp))
            {
                    return false;
            }

            if (!DecoupFichiers.DecoupeFichierAno(MoteurGenrsa.FichierAnoInterface, FicGenrsa.AnonymisationFiles.InterfaceComp))
            {
                return false;
            }

            // This uses the same condition as the RSA step, so the consolidated anonymisation file
            // is handled exactly when the consolidated RSA file is.
            if (Moteur.BooleenSignatureSauvConsolideeCorrecte && Moteur.BooleenSauvConsolideeExiste)
            {
                if (!DecoupFichiers.DecoupeFichierAno(MoteurGenrsa.FichierAnoConsolideePrec, FicGenrsa.AnonymisationFiles.ConsolideePrecComp))
                {
                        return false;
                }
            }
            return true;
        }
    }
}
