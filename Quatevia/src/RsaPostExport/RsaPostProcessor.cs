/*
 * ProcessAndExport first checks Moteur.ChangementNoFiness. When it is set, RewriteFinessNumber
 * replaces the leading nine characters of lines in selected SauvOut files, and one file from the
 * Lamda directory is copied into RepGenrsa.SauvIn. Then, for each file-name pattern in a list, the
 * first matching file in RepGenrsa.SauvOut is copied into RepGenrsa.ExporterGenrsa, and
 * Export.Creer runs last. RewriteFinessNumber moves each matched file into a temporary
 * subdirectory of SauvOut, writes rewritten lines back under the original name, then removes the
 * copy and the subdirectory.
 */
using System;
using App.Resources;

namespace RsaPostExport
{
    internal class RsaPostProcessor
    {
        /// <summary>
        /// Returns false when the rewrite reports failure, when Export.Creer returns false, or when
        /// an exception is caught. Only the last case shows the exception text.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool ProcessAndExport()
        {
                string message;

                string[] vlElements;

                string[] FichiersASauverGenrsa;

                System.IO.FileInfo FilInfLo;
                Quatevia.Pmsi.Lamda.Metier.Epop.Export ExportLo;

                bool resultat;
            try
            {
                if (Quatevia.Pmsi.Lamda.Metier.Moteur.ChangementNoFiness)
                {
                    // RewriteFinessNumber returns true or throws, so a failure arrives in the
                    // catch below rather than in this branch.
                    if (!RewriteFinessNumber())
                    {
                        message = NativeJitHook.DecryptResourceString(197196);

                        System.Windows.Forms.MessageBox.Show(
                            message,
                            NativeJitHook.DecryptResourceString(197276),
                            System.Windows.Forms.MessageBoxButtons.OK,
                            System.Windows.Forms.MessageBoxIcon.Information);

                        return false;
                    }

                    // File.Copy without overwrite throws if the destination already exists, which
                    // aborts the whole export through the catch.
                    System.IO.File.Copy(Quatevia.Pmsi.Lamda.Metier.Directories.Lamda + NativeJitHook.DecryptResourceString(197352), Quatevia.Pmsi.Lamda.Metier.Genrsa.RepGenrsa.SauvIn + NativeJitHook.DecryptResourceString(197376));
                }

                vlElements = new string[]
                {
                                    NativeJitHook.DecryptResourceString(197400), NativeJitHook.DecryptResourceString(197428), NativeJitHook.DecryptResourceString(197456),NativeJitHook.DecryptResourceString(197482), NativeJitHook.DecryptResourceString(197510),
                    NativeJitHook.DecryptResourceString(197538), NativeJitHook.DecryptResourceString(197568), NativeJitHook.DecryptResourceString(197598), NativeJitHook.DecryptResourceString(197628), NativeJitHook.DecryptResourceString(197656), 
                    NativeJitHook.DecryptResourceString(197686), NativeJitHook.DecryptResourceString(197720), NativeJitHook.DecryptResourceString(197762), NativeJitHook.DecryptResourceString(197790),NativeJitHook.DecryptResourceString(197818), 
                    NativeJitHook.DecryptResourceString(197846), NativeJitHook.DecryptResourceString(197872),    NativeJitHook.DecryptResourceString(197898),NativeJitHook.DecryptResourceString(197922), NativeJitHook.DecryptResourceString(197948), 
                        NativeJitHook.DecryptResourceString(197974), NativeJitHook.DecryptResourceString(198002), NativeJitHook.DecryptResourceString(198030), NativeJitHook.DecryptResourceString(198058), NativeJitHook.DecryptResourceString(198084), 
                    NativeJitHook.DecryptResourceString(198112), NativeJitHook.DecryptResourceString(198144), NativeJitHook.DecryptResourceString(198184),NativeJitHook.DecryptResourceString(198210), NativeJitHook.DecryptResourceString(198236),  NativeJitHook.DecryptResourceString(198262), 
                };

                foreach (string item in vlElements)
                {
                    // Only the first match for each pattern is copied. Further matches, and
                    // patterns with no match, are skipped without error.
                    FichiersASauverGenrsa = System.IO.Directory.GetFiles(Quatevia.Pmsi.Lamda.Metier.Genrsa.RepGenrsa.SauvOut, item);
                    if (FichiersASauverGenrsa.Length != 0)
                    {
                        // FileInfo supplies just the file name, so the copy keeps the name in a
                        // new directory. An existing file of that name in ExporterGenrsa makes
                        // File.Copy throw.
                        FilInfLo = new System.IO.FileInfo(FichiersASauverGenrsa[0]);

                        // Recopie des fichiers RSA RSS MED DMI MO PO FILTRE
                        System.IO.File.Copy(FichiersASauverGenrsa[0], Quatevia.Pmsi.Lamda.Metier.Genrsa.RepGenrsa.ExporterGenrsa + FilInfLo.Name);
                    }
                }

                ExportLo = new Quatevia.Pmsi.Lamda.Metier.Epop.Export();

                // A false result from Creer ends the method with false, and no message is shown
                // here.
                if (!ExportLo.Creer(NativeJitHook.DecryptResourceString(198292)))
                {
                    return false;
                }

                resultat = true;
            }
            catch (Exception exp)
            {
                // Any exception from the rewrite, the copies or Creer ends here. The box shows the
                // exception text and the method returns false.
                message = NativeJitHook.DecryptResourceString(198308);
                message += NativeJitHook.DecryptResourceString(198436);
                message = message + Environment.NewLine + Environment.NewLine + exp.Message;

                System.Windows.Forms.MessageBox.Show(message, NativeJitHook.DecryptResourceString(198494), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                resultat = false;
            }
            return resultat;
        }
        /// <summary>
        /// Rewrites in place the first file in SauvOut matching each pattern in its list, replacing
        /// the first nine characters of every line with Moteur.ChaineNoFinessEnvoi. Exceptions are
        /// rethrown rather than reported here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool RewriteFinessNumber()
        {
                string ligneLue = null;
                string ligneEcrite = null;
                System.IO.StreamReader srLo = null;
                System.IO.StreamWriter swLo = null;

                string[] vlElements;

                string rep;
                string[] FichiersASauverGenrsa;
                System.IO.FileInfo FilInfLo;

                bool resultat;
            try
            {
                vlElements = new string[]
                {
                    NativeJitHook.DecryptResourceString(198616), NativeJitHook.DecryptResourceString(198644), NativeJitHook.DecryptResourceString(198672), NativeJitHook.DecryptResourceString(198698), NativeJitHook.DecryptResourceString(198728),
                    NativeJitHook.DecryptResourceString(198758), NativeJitHook.DecryptResourceString(198788), NativeJitHook.DecryptResourceString(198816), NativeJitHook.DecryptResourceString(198846), NativeJitHook.DecryptResourceString(198880),
                    NativeJitHook.DecryptResourceString(198922), NativeJitHook.DecryptResourceString(198950), NativeJitHook.DecryptResourceString(198978), NativeJitHook.DecryptResourceString(199006), NativeJitHook.DecryptResourceString(199032),
                     NativeJitHook.DecryptResourceString(199058), NativeJitHook.DecryptResourceString(199082), NativeJitHook.DecryptResourceString(199110), NativeJitHook.DecryptResourceString(199138), NativeJitHook.DecryptResourceString(199166),
                    NativeJitHook.DecryptResourceString(199192), NativeJitHook.DecryptResourceString(199220), NativeJitHook.DecryptResourceString(199252), NativeJitHook.DecryptResourceString(199292), NativeJitHook.DecryptResourceString(199318),
                    NativeJitHook.DecryptResourceString(199344),
                };

                rep = Quatevia.Pmsi.Lamda.Metier.Genrsa.RepGenrsa.SauvOut + NativeJitHook.DecryptResourceString(199370);
                // CreateDirectory does nothing if the directory already exists, so a leftover
                // temporary directory is reused.
                System.IO.Directory.CreateDirectory(rep);

                foreach (string item in vlElements)
                {
                    // GetFiles searches only the top level of SauvOut, so copies placed in the
                    // temporary subdirectory are never matched again.
                    FichiersASauverGenrsa = System.IO.Directory.GetFiles(Quatevia.Pmsi.Lamda.Metier.Genrsa.RepGenrsa.SauvOut, item);
                    if (FichiersASauverGenrsa.Length != 0)
                    {
                        FilInfLo = new System.IO.FileInfo(FichiersASauverGenrsa[0]);
                        // Copy followed by Delete moves the file aside, freeing the original path
                        // for the rewritten output. The copy throws if a file of that name is
                        // already in the temporary directory.
                        System.IO.File.Copy(FichiersASauverGenrsa[0], rep + FilInfLo.Name);
                        System.IO.File.Delete(FichiersASauverGenrsa[0]);
                        // The reader works on the moved copy, while the writer recreates the file
                        // at its original path and name.
                        srLo = new System.IO.StreamReader(rep + FilInfLo.Name, System.Text.Encoding.Default);
                        swLo = new System.IO.StreamWriter(FichiersASauverGenrsa[0], false, System.Text.Encoding.Default);

                        while ((ligneLue = srLo.ReadLine()) != null)
                        {
                            // Example: "123456789ABC" becomes ChaineNoFinessEnvoi + "ABC". A line
                            // shorter than 9 characters, such as a blank line, is copied as it is.
                            // Reading and writing both use Encoding.Default, so the code page is kept.
                            ligneEcrite = ligneLue.Length < 9 ? ligneLue : Quatevia.Pmsi.Lamda.Metier.Moteur.ChaineNoFinessEnvoi + ligneLue.Substring(9);
                            swLo.WriteLine(ligneEcrite);
                        }

                        // Both streams are closed before the temporary copy is deleted, so the
                        // copy is no longer open and the output is flushed.
                        srLo.Close();
                        swLo.Close();
                        System.IO.File.Delete(rep + FilInfLo.Name);
                    }
                }

                // Directory.Delete without recursion throws if anything is left inside. The loop
                // prevents this by deleting each copy it makes.
                System.IO.Directory.Delete(rep);
                resultat = true;
            }
            catch (Exception exp)
            {
                // The exception is rethrown so that ProcessAndExport's catch reports it and
                // returns false.
                throw exp;
            }
            return resultat;
        }

    }
}
