/*
 * Turns an RSFA preface file into a final fixed-width file through four stages that
 * ProcessPrefaceFile runs in order. The first stage merges values from a delays file into each
 * record, rewriting the input in place. The second inserts a 9-digit line number after each
 * record's 9-character key. The third sorts the renumbered file with the native Trific routine,
 * driven by a generated command file, and compacts the result by removing that number again. The
 * last stage rebuilds each record with a prefix from Moteur.ChaineNoFiness, a stay counter and a
 * record counter, and writes a matching anomaly line for each type-1 record. The character at
 * position 9 is a type digit from 1 to 7 that picks how each record is rebuilt. Every stage
 * reports a failure in a MessageBox and returns false, which stops the stages after it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Quatevia.Pmsi.Utils;
using Quatevia.Pmsi.Exceptions;
using Quatevia.Pmsi.Lamda.Metier;
using Quatevia.Pmsi.Lamda.Metier.Tri;
using Quatevia.Pmsi.Lamda.Donnees;
using Quatevia.Pmsi.Lamda.Metier.Preface;
using Quatevia.Pmsi.Lamda.Metier.ControlePreface;
using Quatevia.Commun.Utils;
using Quatevia.Pmsi.Lamda.Metier.Commun;
using MedicalDataProcessing;

namespace RsfaPrefaceTools
{
    /// <summary>
    /// Holds only static methods and no fields, so stages share data through files named by
    /// FicPreface, MoteurPreface and Nomenclature rather than through memory.
    /// </summary>
    internal class PrefaceFileProcessor
    {
        /// <summary>
        /// Returns false at the first stage that fails and never runs the later ones. Exceptions in
        /// the last stage are shown to the user and also give false. The finally block closes
        /// whichever of the four streams were opened, and all are still null on an early return.
        /// </summary>
        public static bool ProcessPrefaceFile(string rsfaPreface, string rsfaPrefaceFinal)
        {
            StringBuilder sb = new StringBuilder(255);
            string ligne = string.Empty;
            string ligneSortie;
            string temp;
            int nbLignes = 0;
            int nbRspsFiness = 0;
            bool isEcrireEnTeteFichier = false;
            string Cle0 = string.Empty;
            string cleCourante = string.Empty;
            string cleBuffer;
            int nroSejFiness = 0;

            StreamReader sr = null;
            StreamWriter sw = null;
            StreamReader srHospAno = null;
            StreamWriter swHospAno = null;

            try
            {
                // If the name does not contain the extension, LastIndexOf gives -1 and Substring
                // throws, which the catch below turns into a message and a false result.
                int indexExtension = rsfaPreface.LastIndexOf(Nomenclature.RESULTAT_ANALYSE_EXTENSION);
                string nomFicEnt = rsfaPreface.Substring(0, indexExtension) + Nomenclature.ENTREE_FACT;
                
                #region Calcul de délais
                Suivi.DateHeureDebut = DateTime.Now;
                Suivi.RenseigneInit((int)ProcessingEngine.ProcessingStep.TraitementAjoutDelais, Messages.SEP_DELAIS, Messages.SEP_DELAIS_INFO);
                // MergeDelaysFile replaces rsfaPreface on disk with the merged records, so the
                // renumbering below reads merged data; swapping these two stages would renumber
                // unmerged lines.
                if (!MergeDelaysFile(rsfaPreface))
                {
                    return false;
                }
                Suivi.Renseigne((int)ProcessingEngine.ProcessingStep.TraitementAjoutDelais, Messages.FIN_DELAIS, Messages.FIN_DELAIS_INFO);
                #endregion

                #region Traitement Pre-Preface PAP
                Suivi.DateHeureDebut = DateTime.Now;
                Suivi.RenseigneInit((int)ProcessingEngine.ProcessingStep.TraitementPreTraitementRsfaPreface, Messages.PROC_PREPREFACE, Messages.PROC_PREPREFACE_INFO);
                // Writes the renumbered copy with the suffix RSFAPREFACE2EME, which is the file
                // ValidateAndCompact sorts; the path passed there only supplies the base name.
                if (!RenumberLines(rsfaPreface))
                {
                    return false;
                }
                Suivi.Renseigne((int)ProcessingEngine.ProcessingStep.TraitementPreTraitementRsfaPreface, Messages.FIN_PROC_PREPREFACE, Messages.FIN_PROC_PREPREFACE_INFO);
                #endregion

                #region Tri du fichier RSFA Préface
                Suivi.DateHeureDebut = DateTime.Now;
                Suivi.RenseigneInit((int)ProcessingEngine.ProcessingStep.TraitementTriRsfaPreface, Messages.TRI_RSFAP, Messages.TRI_RSFAP_INFO);
                // The sorted and compacted records land in FicPreface.FicRsfaPrefaceTrie, the file
                // opened for reading just below.
                if (!ValidateAndCompact(rsfaPreface, FicPreface.FicRsfaPrefaceTrie))
                {
                    return false;
                }
                Suivi.Renseigne((int)ProcessingEngine.ProcessingStep.TraitementTriRsfaPreface, Messages.FIN_TRI_RSFAP, Messages.FIN_TRI_RSFAP_INFO);
                #endregion

                #region Génération du fichier RSFA Préface final
                Suivi.DateHeureDebut = DateTime.Now;
                Suivi.RenseigneInit((int)ProcessingEngine.ProcessingStep.TraitementGeneRSFAFinal, Messages.GEN_RSFAP, Messages.GEN_RSFAP_INFO);
                sr = new StreamReader(FicPreface.FicRsfaPrefaceTrie, Encoding.Default);
                sw = new StreamWriter(rsfaPrefaceFinal, false, Encoding.Default);
                // This file is read in step with the type-1 records: one line is taken per type-1
                // record. If it runs short, ReadLine gives null, temp.Substring throws, and the
                // stage fails through the catch.
                srHospAno = new StreamReader(MoteurPreface.FicAnoHospIntermediaire, Encoding.Default);
                swHospAno = new StreamWriter(MoteurPreface.FicAnoAce, false, Encoding.Default);

                while ((ligneSortie = sr.ReadLine()) != null)
                {
                    nbLignes++;
                    // Blank lines and lines of 39 characters or fewer are dropped from the output,
                    // though nbLignes still counts them.
                    if (ligneSortie.Trim() != string.Empty && ligneSortie.Length > 39)
                    {
                        temp = ligneSortie.Substring(9, 1);
                        // A 59-character line is taken as the file header and copied unchanged; it
                        // also stops the blank header below from being written.
                        if (ligneSortie.Length == 59)
                        {
                            sw.WriteLine(ligneSortie);
                            isEcrireEnTeteFichier = true;
                        }
                        else
                        {
                            if (!isEcrireEnTeteFichier)
                            {
                                // ligne is still empty here, so this writes a header of 59 spaces,
                                // only once and only before the first record when no 59-character
                                // line came first.
                                sw.WriteLine(ligne.PadLeft(59, ' '));
                                isEcrireEnTeteFichier = true;
                            }
                            // nbRspsFiness counts every type-1 record. nroSejFiness goes up only
                            // when the 9-character key differs from the previous type-1 key. For
                            // keys A, A, B this gives stay numbers 1, 1, 2 and record counts 1, 2,
                            // 3. Cle0 starts empty, so the first type-1 record always gets stay 1.
                            if (temp == "1")
                            {
                                nbRspsFiness++;
                                cleBuffer = ligneSortie.Substring(0, 9);

                                if (cleBuffer != Cle0)
                                    ++nroSejFiness;

                                sb.Remove(0, sb.Length);
                                sb.Append(Moteur.ChaineNoFiness);
                                sb.Append(nroSejFiness.ToString().PadLeft(9, '0'));
                                // The "000000000" format already yields at least nine digits, so
                                // PadLeft(8) never adds anything; the count field is nine
                                // characters, like the stay field before it.
                                sb.Append(nbRspsFiness.ToString("000000000").PadLeft(8, '0'));
                                string roumanieFichierBuffer;
                                roumanieFichierBuffer = ligneSortie.Substring(20, 1);
                                // Moves the character at position 20 to the end of the line and
                                // puts the first character of ChaineNoFiness in its place, so the
                                // record grows by one character. For example, 'X' at position 20
                                // becomes the last character.
                                ligneSortie = ligneSortie.Substring(0, 20) + Moteur.ChaineNoFiness.Substring(0, 1) + ligneSortie.Substring(21) + roumanieFichierBuffer;
                                // Drops the record's own 9-character key and keeps everything from
                                // the type digit on, after the new prefix of ChaineNoFiness, stay
                                // number and record count.
                                sb.Append(ligneSortie.Substring(9));

                                ligneSortie = sb.ToString();

                                temp = srHospAno.ReadLine();
                                sb.Remove(0, sb.Length);
                                sb.Append(Moteur.ChaineNoFiness);
                                sb.Append(nroSejFiness.ToString().PadLeft(9, '0'));
                                sb.Append(Moteur.ChaineNoFiness);
                                // Keeps the first 27 characters of the anomaly line, puts the
                                // 9-digit record count in place of characters 27 to 34, then keeps
                                // characters 35 to 50 and drops anything after them. Each anomaly
                                // line must therefore be at least 51 characters long, or Substring
                                // throws.
                                temp = temp.Substring(0, 22) + temp.Substring(22, 5) + nbRspsFiness.ToString("000000000").PadLeft(8, '0') + temp.Substring(35, 16);
                                sb.Append(temp);
                                // The anomaly line is written with ChaineNoFiness twice, once
                                // before and once after the stay number, so it carries the same
                                // stay and record numbers as the data line it matches.
                                swHospAno.WriteLine(sb.ToString());

                                // Only type-1 records update Cle0, so records of types 2 to 7
                                // never change the stay numbering.
                                Cle0 = cleBuffer;
                            }
                            else if (temp == "2" || temp == "3" || temp == "4" || temp == "5" || temp == "6" || temp == "7")
                            {
                                // Types 2 to 7 take the counters of the last type-1 record and
                                // lose their own key. If one comes before any type-1 record, both
                                // counters are still 0 and print as nine zeros. Other type digits
                                // reach the WriteLine below unchanged.
                                sb.Remove(0, sb.Length);
                                sb.Append(Moteur.ChaineNoFiness);
                                sb.Append(nroSejFiness.ToString().PadLeft(9, '0'));
                                sb.Append(nbRspsFiness.ToString("000000000").PadLeft(8, '0'));
                                sb.Append(ligneSortie.Substring(9));
                                ligneSortie = sb.ToString();
                            }

                            sw.WriteLine(ligneSortie);
                            sb.Remove(0, sb.Length);
                        }
                    }
                }
                // Reached only after every sorted line has been read; nothing here checks that the
                // anomaly file has no lines left over.
                Suivi.Renseigne((int)ProcessingEngine.ProcessingStep.TraitementGeneRSFAFinal, Messages.FIN_GEN_RSFAP, Messages.FIN_GEN_RSFAP_INFO);
                return true;
                #endregion

            }
            catch (Exception ex)
            {
                string msg = Messages.ERR_GEN_FIC_COMPL + " [RSFA préface] : " + Environment.NewLine + Environment.NewLine
                    + ex.Message;
                MessageBox.Show(msg, "Lamda", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                // These closes also flush the writers, so the final and anomaly files are complete
                // only once this block has run.
                if (sr != null) sr.Close();
                if (sw != null) sw.Close();
                if (srHospAno != null) srHospAno.Close();
                if (swHospAno != null) swHospAno.Close();
            }
        }

        /// <summary>
        /// Works from a copy of the input, with the suffix RSFAPREFACE1ER, and writes to a second
        /// file with the suffix RSFAPREFACE2EME. A copy left over from an earlier run is overwritten.
        /// </summary>
        public static bool RenumberLines(string RSFAPreface)
        {
            // Each kept record gets the 9-character key, a 9-digit line number, and then its text
            // from position 9. CompactRecords later removes characters 9 to 17, which is exactly
            // this number.
            StreamReader sr = null;
            StreamWriter sw = null;
            try
            {
                int indexExtension = RSFAPreface.LastIndexOf(Nomenclature.RESULTAT_ANALYSE_EXTENSION);

                string rsfaPreface1er = RSFAPreface.Substring(0, indexExtension) + Nomenclature.RSFAPREFACE1ER;
                string rsfaPreface2eme = RSFAPreface.Substring(0, indexExtension) + Nomenclature.RSFAPREFACE2EME;

                File.Copy(RSFAPreface, rsfaPreface1er, true);

                sr = new StreamReader(rsfaPreface1er, Encoding.Default);
                sw = new StreamWriter(rsfaPreface2eme, false, Encoding.Default);

                StringBuilder sb = new StringBuilder(255);
                string ligne;
                int NroLigne = 0;
                bool isEcrireEnTeteFichier = false;
                string cleBuffer = string.Empty;
                string cleCourante = string.Empty;
                int nroSejFiness = 0;

                string temp;

                while ((ligne = sr.ReadLine()) != null)
                {
                    NroLigne++;
                    if (ligne.Trim() != string.Empty && ligne.Length > 39)
                    {
                        temp = ligne.Substring(9, 1);
                        if (ligne.Length == 59)
                        {
                            sw.WriteLine(ligne);
                            isEcrireEnTeteFichier = true;
                        }
                        else
                        {
                            if (!isEcrireEnTeteFichier)
                            {
                                // Same header rule as in ProcessPrefaceFile: 59 spaces go out
                                // before the first record if no 59-character header came first.
                                sw.WriteLine(string.Empty.PadLeft(59, ' '));
                                isEcrireEnTeteFichier = true;
                            }
                            if (temp == "1")
                            {
                                // cleBuffer keeps the key of the latest type-1 record and is
                                // reused for the type 2 to 7 records that follow it.
                                cleBuffer = ligne.Substring(0, 9);

                                if (cleBuffer == cleCourante)
                                {
                                    sb.Remove(0, sb.Length);
                                    sb.Append(ligne.Substring(0, 9));
                                    sb.Append(NroLigne.ToString("000000000"));
                                    sb.Append(ligne.Substring(9));
                                    ligne = sb.ToString();
                                }
                                else
                                {
                                    nroSejFiness += 1;
                                    sb.Remove(0, sb.Length);
                                    sb.Append(ligne.Substring(0, 9));
                                    sb.Append(NroLigne.ToString("000000000"));
                                    sb.Append(ligne.Substring(9));
                                    ligne = sb.ToString();
                                }
                                cleCourante = cleBuffer;
                            }
                            else if (temp == "2" || temp == "3" || temp == "4" || temp == "5" || temp == "6" || temp == "7")
                            {
                                // When the last type-1 key starts with "00", a following record of
                                // type 2 to 7 takes that key in place of its own first nine
                                // characters. Before any type-1 record, cleBuffer is empty,
                                // Substring(0, 2) throws, and the method returns false.
                                if (cleBuffer.Substring(0, 2) == "00")
                                {
                                    sb.Remove(0, sb.Length);
                                    sb.Append(cleBuffer);
                                    sb.Append(NroLigne.ToString("000000000"));
                                    sb.Append(ligne.Substring(9));
                                    ligne = sb.ToString();
                                }
                                else
                                {
                                    sb.Remove(0, sb.Length);
                                    sb.Append(ligne.Substring(0, 9));
                                    sb.Append(NroLigne.ToString("000000000"));
                                    sb.Append(ligne.Substring(9));
                                    ligne = sb.ToString();
                                }
                            }
                            // Records whose type digit is not 1 to 7 are written without an
                            // inserted number.
                            sw.WriteLine(ligne);
                            sb.Remove(0, sb.Length);
                        }
                    }
                }

                return true;
            }

            catch (Exception ex)
            {
                string msg = "Erreur lors du TraiterMotifDeSortie_ModeEtTypeSEJ "
                    + Environment.NewLine + Environment.NewLine
                    + ex.Message;
                MessageBox.Show(msg, "Lamda", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                if (sr != null) sr.Close();
                if (sw != null) sw.Close();
            }

        }

        /// <summary>
        /// Copies the sorted file without its first line and removes characters 9 to 17 from every
        /// non-blank line. Key 123456789, number 000000003 and text 1XYZ read as
        /// 1234567890000000031XYZ and come out as 1234567891XYZ. A non-blank line shorter than 18
        /// characters makes Substring throw, and the method returns false.
        /// </summary>
        public static bool CompactRecords(string rsfaPrefaceTrie, string rsfaPreface)
        {
            StreamReader sr = null;
            StreamWriter sw = null;
            try
            {
                sr = new StreamReader(rsfaPrefaceTrie, Encoding.Default);
                sw = new StreamWriter(rsfaPreface, false, Encoding.Default);

                StringBuilder sb = new StringBuilder(255);
                string ligne;

                // The first line of the sorted file is read and discarded, so it never reaches the
                // compacted output.
                sr.ReadLine();
                while ((ligne = sr.ReadLine()) != null)
                {
                    if (ligne.Trim() != string.Empty)
                    {
                        sb.Remove(0, sb.Length);
                        sb.Append(ligne.Substring(0, 9));
                        sb.Append(ligne.Substring(18));
                        ligne = sb.ToString();
                        sw.WriteLine(ligne);
                        sb.Remove(0, sb.Length);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                string msg = "Erreur lors du TraiterMotifDeSortie_ModeEtTypeSEJ "
                    + Environment.NewLine + Environment.NewLine
                    + ex.Message;
                MessageBox.Show(msg, "Lamda", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                if (sr != null) sr.Close();
                if (sw != null) sw.Close();
            }
        }

        /// <summary>
        /// The sort reads the renumbered file with the suffix RSFAPREFACE2EME, not the file passed
        /// in. Only the sorted output is compacted into the given target.
        /// </summary>
        public static bool ValidateAndCompact(string rsfaPreface, string rsfaPrefaceTrie)
        {
            ulong returnCode;
            ulong returnWarning;

            try
            {
                int indexExtension = rsfaPreface.LastIndexOf(Nomenclature.RESULTAT_ANALYSE_EXTENSION);
                // Both names come from the input path cut at the last occurrence of the result
                // extension. The sort reads the 2EME file and writes its output beside it with the
                // sort extension.
                string nomFicEnt = rsfaPreface.Substring(0, indexExtension) + Nomenclature.RSFAPREFACE2EME;
                string nomTriPreface = rsfaPreface.Substring(0, indexExtension) + Nomenclature.TRI_RSFAPREFACE_EXTENSION;

                // Writes the command file that Trific reads and deletes any earlier sort output,
                // before the sort is started below.
                GenereShellTri(FicPreface.FicSspTriRsfaPreface,
                    nomFicEnt, nomTriPreface, FicPreface.FicErrTriRsfaPreface);

                // A sort error code (2 to 29) is raised as an exception; otherwise the warning
                // value decides the outcome.
                int codeRetour = RunTrificCheck(FicPreface.FicSspTriRsfaPreface, out returnCode, out returnWarning);
                if (codeRetour >= 2 && codeRetour <= 29)
                    throw new Exception(string.Format("Erreur du tri, code de retour {0}", codeRetour));

                // Return codes 0, 1 and above 29 pass the check above. After that, a non-zero
                // warning shows a message and gives false, which stops ProcessPrefaceFile before
                // the final stage.
                if (returnWarning == 0)
                {
                    // The compacted output goes to the target given by the caller, and the result
                    // of CompactRecords becomes this method's result.
                    if (!CompactRecords(nomTriPreface, rsfaPrefaceTrie))
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }

                }
                else
                {
                    String msgTriAvertissement = "Le procédé de tri a levé un avertissement. Vous pouvez continuer le traitement."
                        + Environment.NewLine + Environment.NewLine
                        + "Pour plus de détails, vous pouvez consulter le fichier de suivi Trific dans le dossier de tri.";
                    MessageBox.Show(msgTriAvertissement, "Lamda", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

            }
            catch (Exception ex)
            {
                string msg = "Erreur lors du processus de tri [RSFA Préface] : "
                    + Environment.NewLine + Environment.NewLine
                    + ex.Message;
                MessageBox.Show(msg, "Lamda", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
        }

        #region Webdelais

        /// <summary>
        /// Writes a Trific command file. It names the input (-s), the output (-o), the key bounds
        /// as the literal names CLE_TRI_DEBUT and CLE_TRI_FIN (-c) and the trace file (-t). Each
        /// line ends in " ^", and a fixed option line comes last.
        /// </summary>
        private static void GenereShellTri(string nomFicTri, string fichierEntree, string fichierSortie, string fichierDeSuivi)
        {
            FileStream fileStreamRES = null;
            StreamWriter sw = null;
            try
            {
                // Removes both the old command file and the old sort output, so neither is left
                // from an earlier run.
                if (File.Exists(nomFicTri)) File.Delete(nomFicTri);
                if (File.Exists(fichierSortie)) File.Delete(fichierSortie);

                fileStreamRES = new FileStream(nomFicTri, FileMode.Create, FileAccess.ReadWrite);
                sw = new StreamWriter(fileStreamRES, Encoding.Default);

                sw.WriteLine("-s \"" + fichierEntree + "\" ^");
                sw.WriteLine("-o \"" + fichierSortie + "\" ^");
                sw.WriteLine(string.Concat("-c ", '"', "CLE_TRI_DEBUT", '"', " ", '"', "CLE_TRI_FIN", '"', " ^"));
                sw.WriteLine("-t \"" + fichierDeSuivi + "\" ^");
                string options = "-l 1000 -v 3 -z 0 -y 9999999999 -x 0 -w 9999999999";
                sw.WriteLine(options);
            }
            catch
            {
                // After its own message, the exception is rethrown, so ValidateAndCompact's catch
                // shows a second message and returns false.
                MessageBox.Show(Messages.ErrGenerationShellTri, "Lamda", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                throw;
            }
            finally
            {
                // Closing the writer also closes the FileStream under it; the second Close on an
                // already closed stream does nothing.
                if (sw != null) sw.Close();
                if (fileStreamRES != null) fileStreamRES.Close();
            }

        }

        /// <summary>
        /// Reads the records and the delays file in step, one delay line for each record of type 1
        /// to 7. Records of any other type, blank lines included, are not written. Only after the
        /// inner block succeeds is the input file replaced by the merged file. An error while
        /// merging leaves the input as it was.
        /// </summary>
        public static bool MergeDelaysFile(string rsfaPreface)
        {
            StreamReader sr = null;
            StreamWriter sw = null;
            StreamReader srdelais = null;

            StringBuilder sb = new StringBuilder(255);
            string ligne = string.Empty;
            string dl1 = string.Empty;
            string temp = string.Empty;
            String[] cod;
            try
            {
                try
                {
                    sr = new StreamReader(rsfaPreface, Encoding.Default);
                    sw = new StreamWriter(FicPreface.FicRsfaPrefaceDelais, false, Encoding.Default);
                    srdelais = new StreamReader(MoteurPreface.FicFactDelais, Encoding.Default);

                    while ((ligne = sr.ReadLine()) != null)
                    {
                        // A line shorter than ten characters, blank lines included, makes
                        // Substring throw, and the whole stage fails.
                        temp = ligne.Substring(9, 1);

                        if (temp == "1")
                        {
                            sb.Remove(0, sb.Length);
                            // For type 1, the whole delay line is inserted at position 29, between
                            // the first 29 characters and the rest of the record.
                            sb.Append(ligne.Substring(0, 29));

                            dl1 = srdelais.ReadLine();

                            sb.Append(dl1);
                            sb.Append(ligne.Substring(29));
                            ligne = sb.ToString();
                            sw.WriteLine(ligne);
                        }
                        else if (temp == "2" || temp == "3")
                        {
                            sb.Remove(0, sb.Length);
                            sb.Append(ligne.Substring(0, 10));

                            dl1 = srdelais.ReadLine();
                            // The delay line must have at least three ';' fields. The record
                            // becomes characters 0 to 9, field 1, characters 11 to 13, field 2,
                            // field 0, then the record from position 20. So "AB;C;DE" puts "C" at
                            // position 10 and "DE" then "AB" after position 13. Characters 10 and
                            // 14 to 19 of the record are replaced.
                            cod = dl1.Split(';');

                            sb.Append(cod[1]);
                            sb.Append(ligne.Substring(11, 3));
                            sb.Append(cod[2]);
                            sb.Append(cod[0]);
                            sb.Append(ligne.Substring(20));
                            ligne = sb.ToString();
                            sw.WriteLine(ligne);
                        }
                        else if (temp == "4" || temp == "5" || temp == "6")
                        {
                            sb.Remove(0, sb.Length);
                            // For types 4 to 6, the whole delay line is inserted at position 20.
                            sb.Append(ligne.Substring(0, 20));

                            dl1 = srdelais.ReadLine();

                            sb.Append(dl1);
                            sb.Append(ligne.Substring(20));
                            ligne = sb.ToString();
                            sw.WriteLine(ligne);
                        }
                        else if (temp == "7")
                        {
                            // The delay line for type 7 must hold at least 25 characters. It is
                            // cut into five 5-character pieces, inserted before the 16-character
                            // blocks at 36, 52, 68 and 84 and before the rest at 100. The record
                            // must therefore be at least 100 characters long.
                            sb.Remove(0, sb.Length);
                            dl1 = srdelais.ReadLine();

                            sb.Append(ligne.Substring(0, 36));
                            sb.Append(dl1.Substring(0, 5));
                            sb.Append(ligne.Substring(36, 16));
                            sb.Append(dl1.Substring(5, 5));
                            sb.Append(ligne.Substring(52, 16));
                            sb.Append(dl1.Substring(10, 5));
                            sb.Append(ligne.Substring(68, 16));
                            sb.Append(dl1.Substring(15, 5));
                            sb.Append(ligne.Substring(84, 16));
                            sb.Append(dl1.Substring(20, 5));
                            sb.Append(ligne.Substring(100));

                            ligne = sb.ToString();
                            sw.WriteLine(ligne);
                        }
                    }
                }
                catch (Exception ex)
                {
                    string msg = "Erreur lors du calcul des délais "
                        + Environment.NewLine + Environment.NewLine
                        + ex.Message;
                    MessageBox.Show(msg, "Lamda", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                finally
                {
                    if (sr != null) sr.Close();
                    if (sw != null) sw.Close();
                    if (srdelais != null) srdelais.Close();
                }

                // Replaces the input with the merged copy. FicPreface.FicRsfaPrefaceDelais stays
                // on disk afterwards.
                if (File.Exists(rsfaPreface))
                {
                    File.Delete(rsfaPreface);
                }
                File.Copy(FicPreface.FicRsfaPrefaceDelais, rsfaPreface);
                return true;
            }
            catch (Exception ex)
            {
                string msg = "Erreur lors du calcul des délais "
                    + Environment.NewLine + Environment.NewLine
                    + ex.Message;
                MessageBox.Show(msg, "Lamda", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
        }

        #endregion Webdelais

        /// <summary>
        /// Hands the command file path to the native routine and passes its two out values and its
        /// return code straight back.
        /// </summary>
        public static int RunTrificCheck(string cmdFile, out ulong returnCode, out ulong returnWarning)
        {
            return trific(cmdFile, out returnCode, out returnWarning);
        }

/// <summary>
/// Uses the cdecl convention and the default ANSI string marshalling. If Trific.dll cannot be
/// loaded, the call throws, and ValidateAndCompact catches that.
/// </summary>
[DllImport("Trific.dll", CallingConvention = CallingConvention.Cdecl)]
static extern int trific(string _cmd_file, out UInt64 returnCode, out UInt64 returnWarning);
    }
}
