using System;
using System.IO;
using System.Windows.Forms;

namespace Quatevia.Pmsi.Lamda.Metier.Genrsa.Differences.FichComp
{
    /// <summary>
    /// Static helpers that turn each fixed-width complementary file into pipe-delimited lines. Each
    /// output line starts with the 10 characters at offset 17 of the source line. Each method keeps
    /// only lines of one exact length: MED, MED ATU and Med Thrombo 103; DMI 66; PO and DIAP 40;
    /// PIE 60; ORP 42. Every method returns true on success and false after showing a message box.
    /// </summary>
    internal class DecoupFichiersFichComp
    {
        /// <summary>
        /// Fonction de découpage du fichier FichComp.Med
        /// </summary>
        /// <param name="FichierMedAnonymise">fichier fichComp à découper avec les données anonymisées</param>
        /// <param name="FichierSortie">fichier contenant les messages issus du découpage</param>
        /// <returns>booléen traduisant sur l'opération s'est bien déroulée ou non</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Boolean DecoupeFichierMed(String FichierMedAnonymise, String FichierSortie)
        {
            StreamReader vreader = null; // déclaration et instanciation du reader
            StreamWriter vwriter = null; // déclaration et instanciation du writer

            try
            {
                // Encoding.Default is the machine's ANSI code page. The writer uses the same
                // encoding, so characters are written back as they were decoded. Lengths here are
                // in characters, not bytes.
                vreader = new StreamReader(FichierMedAnonymise, System.Text.Encoding.Default);
                // The second argument false truncates any existing output file. If this
                // constructor throws after the reader opened, the finally block still closes the
                // reader.
                vwriter = new StreamWriter(FichierSortie, false, System.Text.Encoding.Default);
                // initialisation des variables de travail
                String vLigne = String.Empty;
                String vLigneDecoupe = String.Empty;

                // Peek returns -1 only at end of stream, so an empty input file produces an empty
                // output file and a true result.
                while (vreader.Peek() != -1)
                {
                    vLigne = vreader.ReadLine();
                    // When this returns, the finally block still runs, so both streams are closed.
                    // The caller gets false without any message box.
                    if (vLigne == null) return false;
                    // The length counts characters without the line terminator, because ReadLine
                    // strips CR/LF. Lines of any other length, including blank lines, are skipped
                    // silently and produce no output and no error.
                    if (vLigne.Length == 103)	// bonne longueur la ligne est sélectionnée
                    {
                        // Offsets are zero-based, so this takes characters 17 to 26. It is safe
                        // only because the length test above guarantees at least 27 characters. A
                        // shorter line would make Substring throw and abort the whole file through
                        // the catch.
                        vLigneDecoupe = vLigne.Substring(17, 10);
                        // Output is ident|tail|whole line. The tail is everything from offset 27,
                        // so for a 103-character line it is 76 characters. The whole source line
                        // is repeated last so the original record stays available beside the cut
                        // fields.
                        vLigneDecoupe = vLigneDecoupe + "|" + vLigne.Substring(27) + "|" + vLigne;

                        vwriter.WriteLine(vLigneDecoupe);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure ends up here: missing or locked file, or a write error. Lines
                // already written stay in the output file, so a false result can leave a partial
                // file behind.
                MessageBox.Show("Décomposition impossible du fichier : " + FichierMedAnonymise + Environment.NewLine + Environment.NewLine + Environment.NewLine + ex.Message,
                                "Découpage des fichiers FichComp",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Exclamation);
                return false;
            }
            finally // dans tous les cas
            {// fermeture des ressources
                // Close flushes the writer's buffer. Output lines become complete on disk only
                // once the writer is closed.
                if (vreader != null) vreader.Close();
                if (vwriter != null) vwriter.Close();
            }
            // True means the loop reached end of input. It does not mean any line matched the
            // expected length.
            return true;
        }

        /// <summary>
        /// Procedure permettant le decoupage du fichier DMI
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Boolean DecoupeFichierDmi(String FichierDmiAnonymise, String FichierSortie)
        {
            StreamReader vreader = null; // déclaration et instanciation du reader
            StreamWriter vwriter = null; // déclaration et instanciation du writer
            try
            {
                vreader = new StreamReader(FichierDmiAnonymise, System.Text.Encoding.Default);
                vwriter = new StreamWriter(FichierSortie, false, System.Text.Encoding.Default);

                // initialisation des variables de travail
                String vLigne = String.Empty;
                String vLigneDecoupe = String.Empty;

                while (vreader.Peek() != -1)
                {
                    vLigne = vreader.ReadLine();
                    if (vLigne == null) return false;
                    // DMI keeps only 66-character lines. Any other length is dropped without
                    // notice.
                    if (vLigne.Length == 66)	// bonne longueur la ligne est sélectionnée
                    {
                        // 66-character DMI line: the ident is characters 17 to 26 and the tail is
                        // the remaining 39 characters.
                        vLigneDecoupe = vLigne.Substring(17, 10);
                        vLigneDecoupe = vLigneDecoupe + "|" + vLigne.Substring(27) + "|" + vLigne;

                        vwriter.WriteLine(vLigneDecoupe);
                    }
                }
            }
            catch (Exception ex)
            {
                // Unlike the MED variant, the file name and the error text are separated by a
                // single line break.
                MessageBox.Show("Décomposition impossible du fichier : " + FichierDmiAnonymise + Environment.NewLine + ex.Message,
                                "Découpage des fichiers FichComp",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Exclamation);
                return false;
            }
            finally // dans tous les cas
            {// fermeture des ressources
                if (vreader != null) vreader.Close();
                if (vwriter != null) vwriter.Close();
            }
            return true;
        }

        /// <summary>
        /// fonction de découpage du fichier PO
        /// </summary>
        /// <param name="FichierPOAnonymise">fichier à décomposer</param>
        /// <param name="FichierSortie">fichier en sortie</param>
        /// <returns>booléen pour décrire si l'opération s'est bien déroulée</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Boolean DecoupeFichierPO(String FichierPOAnonymise, String FichierSortie)
        {
            StreamReader vreader = null; // déclaration et instanciation du reader
            StreamWriter vwriter = null; // déclaration et instanciation du writer

            try
            {
                vreader = new StreamReader(FichierPOAnonymise, System.Text.Encoding.Default);
                vwriter = new StreamWriter(FichierSortie, false, System.Text.Encoding.Default);
                // initialisation des variables de travail
                String vLigne = String.Empty;
                String vLigneDecoupe = String.Empty;

                while (vreader.Peek() != -1)
                {
                    // lecture du fichier
                    vLigne = vreader.ReadLine();
                    // The finally block still closes both streams on this early exit.
                    if (vLigne == null) return false;
                    // découpage de la ligne si la longueur est correcte
                    if (vLigne.Length == 40)	// bonne longueur la ligne est sélectionnée
                    {
                        // 40-character PO line: the tail from offset 27 is 13 characters long.
                        vLigneDecoupe = vLigne.Substring(17, 10);
                        vLigneDecoupe = vLigneDecoupe + "|" + vLigne.Substring(27) + "|" + vLigne;

                        vwriter.WriteLine(vLigneDecoupe);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Décomposition impossible du fichier : " + FichierPOAnonymise + Environment.NewLine + ex.Message,
                                "Découpage des fichiers FichComp",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Exclamation);
                return false;
            }
            finally // dans tous les cas
            {// fermeture des ressources
                if (vreader != null) vreader.Close();
                if (vwriter != null) vwriter.Close();
            }
            return true;
        }

        /// <summary>
        /// procedure de découpage du fichier FichComp.PIE
        /// </summary>
        /// <param name="FichierPIEAnonymise">fichier temporaire PIE anonymisé à découper</param>
        /// <param name="FichierSortie">fichier de sortie lamda</param>
        /// <returns>booléen</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Boolean DecoupeFichierPIE(String FichierPIEAnonymise, String FichierSortie)
        {
            StreamReader vreader = null; // déclaration et instanciation du reader
            StreamWriter vwriter = null; // déclaration et instanciation du writer
            try
            {
                vreader = new StreamReader(FichierPIEAnonymise, System.Text.Encoding.Default);
                vwriter = new StreamWriter(FichierSortie, false, System.Text.Encoding.Default);
                // initialisation des variables de travail
                String vLigne = String.Empty;
                String vLigneDecoupe = String.Empty;

                while (vreader.Peek() != -1)
                {
                    vLigne = vreader.ReadLine();
                    if (vLigne == null) return false;
                    // PIE keeps only 60-character lines.
                    if (vLigne.Length == 60)	// bonne longueur la ligne est sélectionnée
                    {
                        // 60-character PIE line: the tail from offset 27 is 33 characters long.
                        vLigneDecoupe = vLigne.Substring(17, 10);
                        vLigneDecoupe = vLigneDecoupe + "|" + vLigne.Substring(27) + "|" + vLigne;

                        vwriter.WriteLine(vLigneDecoupe);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Décomposition impossible du fichier : " + FichierPIEAnonymise + Environment.NewLine + ex.Message,
                                "Découpage des fichiers FichComp",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Exclamation);
                return false;
            }
            finally // dans tous les cas
            {// fermeture des ressources
                if (vreader != null) vreader.Close();
                if (vwriter != null) vwriter.Close();
            }
            return true;
        }

        /// <summary>
        /// Fonction de decoupage du fichier DIAP
        /// </summary>
        /// <param name="FichierDiapAnonymise">ficzhier à découper</param>
        /// <param name="FichierSortie">fichier de sortie en Lamda</param>
        /// <returns>booléen décrivant si l'opération s'est bien déroulée ou non</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Boolean DecoupeFichierDiap(String FichierDiapAnonymise, String FichierSortie)
        {
            StreamReader vreader = null; // déclaration et instanciation du reader
            StreamWriter vwriter = null; // déclaration et instanciation du writer

            try
            {
                vreader = new StreamReader(FichierDiapAnonymise, System.Text.Encoding.Default);
                vwriter = new StreamWriter(FichierSortie, false, System.Text.Encoding.Default);
                // initialisation des variables de travail
                String vLigne = String.Empty;
                String vLigneDecoupe = String.Empty;

                while (vreader.Peek() != -1)
                {
                    vLigne = vreader.ReadLine();
                    if (vLigne == null) return false;
                    // DIAP shares the 40-character length with PO, so one file of the right length
                    // would pass either method.
                    if (vLigne.Length == 40)
                    {
                        // Same cut as PO: ident at 17 to 26, then a 13-character tail.
                        vLigneDecoupe = vLigne.Substring(17, 10);
                        vLigneDecoupe = vLigneDecoupe + "|" + vLigne.Substring(27) + "|" + vLigne;

                        vwriter.WriteLine(vLigneDecoupe);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Décomposition impossible du fichier : " + FichierDiapAnonymise + Environment.NewLine + ex.Message,
                                "Découpage des fichiers FichComp",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Exclamation);
                return false;
            }
            finally // dans tous les cas
            {// fermeture des ressources
                if (vreader != null) vreader.Close();
                if (vwriter != null) vwriter.Close();
            }
            return true;
        }

        /// <summary>
        /// Fonction de découpage du fichier MED ATU
        /// </summary>
        /// <param name="FichierMedAtuAnonymise">fichier FichComp.MED.ATU à découper</param>
        /// <param name="FichierSortie">fichier en sortie</param>
        /// <returns>booléen qui décrit si l'opération s'est bien passée ou non</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Boolean DecoupeFichierMedAtu(String FichierMedAtuAnonymise, String FichierSortie)
        {
            StreamReader vreader = null; // déclaration et instanciation du reader
            StreamWriter vwriter = null; // déclaration et instanciation du writer

            try
            {
                vreader = new StreamReader(FichierMedAtuAnonymise, System.Text.Encoding.Default);
                vwriter = new StreamWriter(FichierSortie, false, System.Text.Encoding.Default);
                // initialisation des variables de travail
                String vLigne = String.Empty;
                String vLigneDecoupe = String.Empty;

                while (vreader.Peek() != -1)
                {
                    vLigne = vreader.ReadLine();
                    if (vLigne == null) return false;
                    // MED ATU uses the same 103-character layout and cut as MED.
                    if (vLigne.Length == 103)	// bonne longueur la ligne est sélectionnée
                    {
                        vLigneDecoupe = vLigne.Substring(17, 10);
                        vLigneDecoupe = vLigneDecoupe + "|" + vLigne.Substring(27) + "|" + vLigne;

                        vwriter.WriteLine(vLigneDecoupe);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Décomposition impossible du fichier : " + FichierMedAtuAnonymise + Environment.NewLine + Environment.NewLine + Environment.NewLine + ex.Message,
                                "Découpage des fichiers FichComp",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Exclamation);
                return false;
            }
            finally // dans tous les cas
            {// fermeture des ressources
                if (vreader != null) vreader.Close();
                if (vwriter != null) vwriter.Close();
            }
            return true;
        }

        /// <summary>
        /// fonction de découpage du fichier Med Thrombo
        /// </summary>
        /// <param name="FichierMedThromboAnonymise">fichier à décomposer</param>
        /// <param name="FichierSortie">fichier à générer</param>
        /// <returns>booléen qui décrit si l'opération s'est bien passée ou non</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Boolean DecoupeFichierMedThrombo(String FichierMedThromboAnonymise, String FichierSortie)
        {
            StreamReader vreader = null; // déclaration et instanciation du reader
            StreamWriter vwriter = null; // déclaration et instanciation du writer

            try
            {
                vreader = new StreamReader(FichierMedThromboAnonymise, System.Text.Encoding.Default);
                vwriter = new StreamWriter(FichierSortie, false, System.Text.Encoding.Default);
                // initialisation des variables de travail
                String vLigne = String.Empty;
                String vLigneDecoupe = String.Empty;


                while (vreader.Peek() != -1)
                {
                    vLigne = vreader.ReadLine();
                    if (vLigne == null) return false;
                    // Med Thrombo uses the same 103-character layout and cut as MED.
                    if (vLigne.Length == 103)	// bonne longueur la ligne est sélectionnée
                    {
                        vLigneDecoupe = vLigne.Substring(17, 10);
                        vLigneDecoupe = vLigneDecoupe + "|" + vLigne.Substring(27) + "|" + vLigne;

                        vwriter.WriteLine(vLigneDecoupe);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Décomposition impossible du fichier : " + FichierMedThromboAnonymise + Environment.NewLine + Environment.NewLine + Environment.NewLine + ex.Message,
                                "Découpage des fichiers FichComp",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Exclamation);
                return false;
            }
            finally // dans tous les cas
            {// fermeture des ressources
                if (vreader != null) vreader.Close();
                if (vwriter != null) vwriter.Close();
            }
            return true;
        }

        /// <summary>
        /// fonction de découpage du fichier ORP
        /// </summary>
        /// <param name="FichierOrpAnonymise">fichier du champ ORP anonymisé à découper</param>
        /// <param name="FichierSortie">fichier résultant du découpage</param>
        /// <returns>un booléen qui décrit si l'opération s'est bien déroulée</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Boolean DecoupeFichierOrp(String FichierOrpAnonymise, String FichierSortie)
        {
            StreamReader vreader = null; // déclaration et instanciation du reader
            StreamWriter vwriter = null; // déclaration et instanciation du writer

            try
            {
                vreader = new StreamReader(FichierOrpAnonymise, System.Text.Encoding.Default);
                vwriter = new StreamWriter(FichierSortie, false, System.Text.Encoding.Default);

                // initialisation des variables de travail
                String vLigne = String.Empty;
                String vLigneDecoupe = String.Empty;

                while (vreader.Peek() != -1)
                {
                    vLigne = vreader.ReadLine();
                    if (vLigne == null) return false;
                    // ORP keeps only 42-character lines.
                    if (vLigne.Length == 42)	// bonne longueur la ligne est sélectionnée
                    {
                        // 42-character ORP line: the tail from offset 27 is 15 characters long.
                        vLigneDecoupe = vLigne.Substring(17, 10);
                        vLigneDecoupe = vLigneDecoupe + "|" + vLigne.Substring(27) + "|" + vLigne;

                        vwriter.WriteLine(vLigneDecoupe);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Décomposition impossible du fichier : " + FichierOrpAnonymise + Environment.NewLine + Environment.NewLine + Environment.NewLine + ex.Message,
                                "Découpage des fichiers FichComp",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Exclamation);
                return false;
            }
            finally // dans tous les cas
            {// fermeture des ressources
                if (vreader != null) vreader.Close();
                if (vwriter != null) vwriter.Close();
            }
            return true;
        }

        #region consolide

        /// <summary>
        /// Fonction de découpage du fichier FichComp.Med
        /// </summary>
        /// <param name="FichierMedAnonymise">fichier fichComp à découper avec les données anonymisées</param>
        /// <param name="FichierSortie">fichier contenant les messages issus du découpage</param>
        /// <returns>booléen traduisant sur l'opération s'est bien déroulée ou non</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Boolean DecoupeFichierMedConsolide(String FichierMedAnonymise, String FichierSortie)
        {
            StreamReader vreader = null; // déclaration et instanciation du reader
            StreamWriter vwriter = null; // déclaration et instanciation du writer

            try
            {
                vreader = new StreamReader(FichierMedAnonymise, System.Text.Encoding.Default);
                // An existing output file is overwritten, not appended to.
                vwriter = new StreamWriter(FichierSortie, false, System.Text.Encoding.Default);

                // initialisation des variables de travail
                String vLigneConsolidee = String.Empty;
                String vLigne = String.Empty;
                String vLigneDecoupe = String.Empty;
                String vIdentOrigine = String.Empty;
                String[] vtabLigne = new String[2];

                while (vreader.Peek() != -1)
                {
                    vLigneConsolidee = vreader.ReadLine();
                    // The finally block closes both streams on this early return.
                    if (vLigneConsolidee == null) return false;

                    // A consolidated input line must be origin-ident|fixed-width line. Split on
                    // every '|', so an extra pipe anywhere, or none at all, gives a count other
                    // than 2 and the line is dropped.
                    vtabLigne = vLigneConsolidee.Split(new Char[] { '|' });
                    // Lines rejected here produce no output and no error. An empty line splits
                    // into one element and is skipped the same way.
                    if (vtabLigne.Length == 2)
                    {
                        vIdentOrigine = vtabLigne[0];
                        vLigne = vtabLigne[1];

                        // The length test applies to the part after the pipe only. The origin
                        // identifier may be any length, including empty.
                        if (vLigne.Length == 103)	// bonne longueur la ligne est sélectionnée
                        {
                            vLigneDecoupe = vLigne.Substring(17, 10);
                            // Output is ident|tail|origin|whole line, one field more than the
                            // non-consolidated form. The origin field sits third, so readers of
                            // this file must not expect the whole line as the third field.
                            vLigneDecoupe = vLigneDecoupe + "|" + vLigne.Substring(27) + "|" + vIdentOrigine + "|" + vLigne;

                            vwriter.WriteLine(vLigneDecoupe);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A partial output file may remain after this message.
                MessageBox.Show("Décomposition impossible du fichier : " + FichierMedAnonymise + Environment.NewLine + Environment.NewLine + Environment.NewLine + ex.Message,
                                "Découpage des fichiers FichComp",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Exclamation);
                return false;
            }
            finally // dans tous les cas
            {// fermeture des ressources
                // Closing here also flushes the lines already written.
                if (vreader != null) vreader.Close();
                if (vwriter != null) vwriter.Close();
            }
            return true;
        }

        /// <summary>
        /// Procedure permettant le decoupage du fichier DMI
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Boolean DecoupeFichierDmiConsolide(String FichierDmiAnonymise, String FichierSortie)
        {
            StreamReader vreader = null; // déclaration et instanciation du reader
            StreamWriter vwriter = null; // déclaration et instanciation du writer
            try
            {
                vreader = new StreamReader(FichierDmiAnonymise, System.Text.Encoding.Default);
                vwriter = new StreamWriter(FichierSortie, false, System.Text.Encoding.Default);

                // initialisation des variables de travail
                String vLigneConsolidee = String.Empty;
                String vLigne = String.Empty;
                String vLigneDecoupe = String.Empty;
                String vIdentOrigine = String.Empty;
                String[] vtabLigne = new String[2];

                while (vreader.Peek() != -1)
                {
                    vLigneConsolidee = vreader.ReadLine();
                    if (vLigneConsolidee == null) return false;

                    // The consolidated line needs exactly one pipe before the fixed-width part is
                    // examined.
                    vtabLigne = vLigneConsolidee.Split(new Char[] { '|' });
                    if (vtabLigne.Length == 2)
                    {
                        vIdentOrigine = vtabLigne[0];
                        vLigne = vtabLigne[1];

                        // After the split, DMI keeps only a 66-character second part.
                        if (vLigne.Length == 66)	// bonne longueur la ligne est sélectionnée
                        {
                            vLigneDecoupe = vLigne.Substring(17, 10);
                            // For a 66-character DMI line this gives a 10-character ident, a
                            // 39-character tail, the origin, then the whole line.
                            vLigneDecoupe = vLigneDecoupe + "|" + vLigne.Substring(27) + "|" + vIdentOrigine + "|" + vLigne;

                            vwriter.WriteLine(vLigneDecoupe);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Décomposition impossible du fichier : " + FichierDmiAnonymise + Environment.NewLine + ex.Message,
                                "Découpage des fichiers FichComp",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Exclamation);
                return false;
            }
            finally // dans tous les cas
            {// fermeture des ressources
                if (vreader != null) vreader.Close();
                if (vwriter != null) vwriter.Close();
            }
            return true;
        }

        /// <summary>
        /// fonction de découpage du fichier PO
        /// </summary>
        /// <param name="FichierPOAnonymise">fichier à décomposer</param>
        /// <param name="FichierSortie">fichier en sortie</param>
        /// <returns>booléen pour décrire si l'opération s'est bien déroulée</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Boolean DecoupeFichierPOConsolide(String FichierPOAnonymise, String FichierSortie)
        {
            StreamReader vreader = null; // déclaration et instanciation du reader
            StreamWriter vwriter = null; // déclaration et instanciation du writer

            try
            {
                vreader = new StreamReader(FichierPOAnonymise, System.Text.Encoding.Default);
                vwriter = new StreamWriter(FichierSortie, false, System.Text.Encoding.Default);

                // initialisation des variables de travail
                String vLigneConsolidee = String.Empty;
                String vLigne = String.Empty;
                String vLigneDecoupe = String.Empty;
                String vIdentOrigine = String.Empty;
                String[] vtabLigne = new String[2];

                while (vreader.Peek() != -1)
                {
                    // lecture du fichier
                    vLigneConsolidee = vreader.ReadLine();
                    if (vLigneConsolidee == null) return false;

                    // A single '|' separates the origin identifier from the fixed-width record.
                    vtabLigne = vLigneConsolidee.Split(new Char[] { '|' });
                    if (vtabLigne.Length == 2)
                    {
                        vIdentOrigine = vtabLigne[0];
                        vLigne = vtabLigne[1];

                        // découpage de la ligne si la longueur est correcte
                        if (vLigne.Length == 40)	// bonne longueur la ligne est sélectionnée
                        {
                            vLigneDecoupe = vLigne.Substring(17, 10);
                            // Same field order as the other consolidated methods: ident, tail,
                            // origin, whole line.
                            vLigneDecoupe = vLigneDecoupe + "|" + vLigne.Substring(27) + "|" + vIdentOrigine + "|" + vLigne;

                            vwriter.WriteLine(vLigneDecoupe);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Décomposition impossible du fichier : " + FichierPOAnonymise + Environment.NewLine + ex.Message,
                                "Découpage des fichiers FichComp",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Exclamation);
                return false;
            }
            finally // dans tous les cas
            {// fermeture des ressources
                if (vreader != null) vreader.Close();
                if (vwriter != null) vwriter.Close();
            }
            return true;
        }

        /// <summary>
        /// procedure de découpage du fichier FichComp.PIE
        /// </summary>
        /// <param name="FichierPIEAnonymise">fichier temporaire PIE anonymisé à découper</param>
        /// <param name="FichierSortie">fichier de sortie lamda</param>
        /// <returns>booléen</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Boolean DecoupeFichierPIEConsolide(String FichierPIEAnonymise, String FichierSortie)
        {
            StreamReader vreader = null; // déclaration et instanciation du reader
            StreamWriter vwriter = null; // déclaration et instanciation du writer

            try
            {
                vreader = new StreamReader(FichierPIEAnonymise, System.Text.Encoding.Default);
                vwriter = new StreamWriter(FichierSortie, false, System.Text.Encoding.Default);

                // initialisation des variables de travail
                String vLigneConsolidee = String.Empty;
                String vLigne = String.Empty;
                String vLigneDecoupe = String.Empty;
                String vIdentOrigine = String.Empty;
                String[] vtabLigne = new String[2];

                while (vreader.Peek() != -1)
                {
                    vLigneConsolidee = vreader.ReadLine();
                    if (vLigneConsolidee == null) return false;

                    // Lines with any count of pipes other than one are ignored.
                    vtabLigne = vLigneConsolidee.Split(new Char[] { '|' });
                    if (vtabLigne.Length == 2)
                    {
                        vIdentOrigine = vtabLigne[0];
                        vLigne = vtabLigne[1];

                        // After the split, PIE keeps only a 60-character second part, which gives
                        // a 33-character tail.
                        if (vLigne.Length == 60)	// bonne longueur la ligne est sélectionnée
                        {
                            vLigneDecoupe = vLigne.Substring(17, 10);
                            vLigneDecoupe = vLigneDecoupe + "|" + vLigne.Substring(27) + "|" + vIdentOrigine + "|" + vLigne;

                            vwriter.WriteLine(vLigneDecoupe);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Décomposition impossible du fichier : " + FichierPIEAnonymise + Environment.NewLine + ex.Message,
                                "Découpage des fichiers FichComp",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Exclamation);
                return false;
            }
            finally // dans tous les cas
            {// fermeture des ressources
                if (vreader != null) vreader.Close();
                if (vwriter != null) vwriter.Close();
            }
            return true;
        }

        /// <summary>
        /// Fonction de decoupage du fichier DIAP
        /// </summary>
        /// <param name="FichierDiapAnonymise">ficzhier à découper</param>
        /// <param name="FichierSortie">fichier de sortie en Lamda</param>
        /// <returns>booléen décrivant si l'opération s'est bien déroulée ou non</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Boolean DecoupeFichierDiapConsolide(String FichierDiapAnonymise, String FichierSortie)
        {
            StreamReader vreader = null; // déclaration et instanciation du reader
            StreamWriter vwriter = null; // déclaration et instanciation du writer

            try
            {
                vreader = new StreamReader(FichierDiapAnonymise, System.Text.Encoding.Default);
                vwriter = new StreamWriter(FichierSortie, false, System.Text.Encoding.Default);

                // initialisation des variables de travail
                String vLigneConsolidee = String.Empty;
                String vLigne = String.Empty;
                String vLigneDecoupe = String.Empty;
                String vIdentOrigine = String.Empty;
                String[] vtabLigne = new String[2];

                while (vreader.Peek() != -1)
                {
                    vLigneConsolidee = vreader.ReadLine();
                    if (vLigneConsolidee == null) return false;

                    // A pipe inside the fixed-width DIAP record itself would also make the line
                    // fail the two-element test.
                    vtabLigne = vLigneConsolidee.Split(new Char[] { '|' });
                    if (vtabLigne.Length == 2)
                    {
                        vIdentOrigine = vtabLigne[0];
                        vLigne = vtabLigne[1];

                        // After the split, DIAP keeps only a 40-character second part, the same
                        // length as PO.
                        if (vLigne.Length == 40)
                        {
                            vLigneDecoupe = vLigne.Substring(17, 10);
                            vLigneDecoupe = vLigneDecoupe + "|" + vLigne.Substring(27) + "|" + vIdentOrigine + "|" + vLigne;

                            vwriter.WriteLine(vLigneDecoupe);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Décomposition impossible du fichier : " + FichierDiapAnonymise + Environment.NewLine + ex.Message,
                                "Découpage des fichiers FichComp",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Exclamation);
                return false;
            }
            finally // dans tous les cas
            {// fermeture des ressources
                if (vreader != null) vreader.Close();
                if (vwriter != null) vwriter.Close();
            }
            return true;
        }

        /// <summary>
        /// Fonction de découpage du fichier MED ATU
        /// </summary>
        /// <param name="FichierMedAtuAnonymise">fichier FichComp.MED.ATU à découper</param>
        /// <param name="FichierSortie">fichier en sortie</param>
        /// <returns>booléen qui décrit si l'opération s'est bien passée ou non</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Boolean DecoupeFichierMedAtuConsolide(String FichierMedAtuAnonymise, String FichierSortie)
        {
            StreamReader vreader = null; // déclaration et instanciation du reader
            StreamWriter vwriter = null; // déclaration et instanciation du writer

            try
            {
                vreader = new StreamReader(FichierMedAtuAnonymise, System.Text.Encoding.Default);
                vwriter = new StreamWriter(FichierSortie, false, System.Text.Encoding.Default);

                // initialisation des variables de travail
                String vLigneConsolidee = String.Empty;
                String vLigne = String.Empty;
                String vLigneDecoupe = String.Empty;
                String vIdentOrigine = String.Empty;
                String[] vtabLigne = new String[2];

                while (vreader.Peek() != -1)
                {
                    vLigneConsolidee = vreader.ReadLine();
                    if (vLigneConsolidee == null) return false;

                    vtabLigne = vLigneConsolidee.Split(new Char[] { '|' });
                    // Only lines made of an origin and one record are processed.
                    if (vtabLigne.Length == 2)
                    {
                        vIdentOrigine = vtabLigne[0];
                        vLigne = vtabLigne[1];

                        // MED ATU keeps only a 103-character record after the origin.
                        if (vLigne.Length == 103)	// bonne longueur la ligne est sélectionnée
                        {
                            vLigneDecoupe = vLigne.Substring(17, 10);
                            vLigneDecoupe = vLigneDecoupe + "|" + vLigne.Substring(27) + "|" + vIdentOrigine + "|" + vLigne;

                            vwriter.WriteLine(vLigneDecoupe);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The user sees the input file name and the exception text. The method then
                // returns false.
                MessageBox.Show("Décomposition impossible du fichier : " + FichierMedAtuAnonymise + Environment.NewLine + Environment.NewLine + Environment.NewLine + ex.Message,
                                "Découpage des fichiers FichComp",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Exclamation);
                return false;
            }
            finally // dans tous les cas
            {// fermeture des ressources
                if (vreader != null) vreader.Close();
                if (vwriter != null) vwriter.Close();
            }
            return true;
        }

        /// <summary>
        /// fonction de découpage du fichier Med Thrombo
        /// </summary>
        /// <param name="FichierMedThromboAnonymise">fichier à décomposer</param>
        /// <param name="FichierSortie">fichier à générer</param>
        /// <returns>booléen qui décrit si l'opération s'est bien passée ou non</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Boolean DecoupeFichierMedThromboConsolide(String FichierMedThromboAnonymise, String FichierSortie)
        {
            StreamReader vreader = null; // déclaration et instanciation du reader
            StreamWriter vwriter = null; // déclaration et instanciation du writer

            try
            {
                vreader = new StreamReader(FichierMedThromboAnonymise, System.Text.Encoding.Default);
                vwriter = new StreamWriter(FichierSortie, false, System.Text.Encoding.Default);

                // initialisation des variables de travail
                String vLigneConsolidee = String.Empty;
                String vLigne = String.Empty;
                String vLigneDecoupe = String.Empty;
                String vIdentOrigine = String.Empty;
                String[] vtabLigne = new String[2];

                while (vreader.Peek() != -1)
                {
                    vLigneConsolidee = vreader.ReadLine();
                    if (vLigneConsolidee == null) return false;

                    vtabLigne = vLigneConsolidee.Split(new Char[] { '|' });
                    if (vtabLigne.Length == 2)
                    {
                        vIdentOrigine = vtabLigne[0];
                        vLigne = vtabLigne[1];

                        // Med Thrombo keeps only a 103-character record after the origin.
                        if (vLigne.Length == 103)	// bonne longueur la ligne est sélectionnée
                        {
                            vLigneDecoupe = vLigne.Substring(17, 10);
                            vLigneDecoupe = vLigneDecoupe + "|" + vLigne.Substring(27) + "|" + vIdentOrigine + "|" + vLigne;

                            vwriter.WriteLine(vLigneDecoupe);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Décomposition impossible du fichier : " + FichierMedThromboAnonymise + Environment.NewLine + Environment.NewLine + Environment.NewLine + ex.Message,
                                "Découpage des fichiers FichComp",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Exclamation);
                return false;
            }
            finally // dans tous les cas
            {// fermeture des ressources
                if (vreader != null) vreader.Close();
                if (vwriter != null) vwriter.Close();
            }
            return true;
        }

        /// <summary>
        /// fonction de découpage du fichier ORP
        /// </summary>
        /// <param name="FichierOrpAnonymise">fichier du champ ORP anonymisé à découper</param>
        /// <param name="FichierSortie">fichier résultant du découpage</param>
        /// <returns>un booléen qui décrit si l'opération s'est bien déroulée</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Boolean DecoupeFichierOrpConsolide(String FichierOrpAnonymise, String FichierSortie)
        {
            StreamReader vreader = null; // déclaration et instanciation du reader
            StreamWriter vwriter = null; // déclaration et instanciation du writer

            try
            {
                vreader = new StreamReader(FichierOrpAnonymise, System.Text.Encoding.Default);
                vwriter = new StreamWriter(FichierSortie, false, System.Text.Encoding.Default);

                // initialisation des variables de travail
                String vLigneConsolidee = String.Empty;
                String vLigne = String.Empty;
                String vLigneDecoupe = String.Empty;
                String vIdentOrigine = String.Empty;
                String[] vtabLigne = new String[2];

                while (vreader.Peek() != -1)
                {
                    vLigneConsolidee = vreader.ReadLine();
                    if (vLigneConsolidee == null) return false;

                    vtabLigne = vLigneConsolidee.Split(new Char[] { '|' });
                    // Only lines made of an origin and one record are processed.
                    if (vtabLigne.Length == 2)
                    {
                        vIdentOrigine = vtabLigne[0];
                        vLigne = vtabLigne[1];

                        // ORP keeps only a 42-character record after the origin, which gives a
                        // 15-character tail.
                        if (vLigne.Length == 42)	// bonne longueur la ligne est sélectionnée
                        {
                            vLigneDecoupe = vLigne.Substring(17, 10);
                            // Output field order is ident, tail, origin, whole line.
                            vLigneDecoupe = vLigneDecoupe + "|" + vLigne.Substring(27) + "|" + vIdentOrigine + "|" + vLigne;

                            vwriter.WriteLine(vLigneDecoupe);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Décomposition impossible du fichier : " + FichierOrpAnonymise + Environment.NewLine + Environment.NewLine + Environment.NewLine + ex.Message,
                                "Découpage des fichiers FichComp",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Exclamation);
                return false;
            }
            finally // dans tous les cas
            {// fermeture des ressources
                if (vreader != null) vreader.Close();
                if (vwriter != null) vwriter.Close();
            }
            return true;
        }
        #endregion
    }
}
