/*
 * Runs a chain of file-processing steps once the anonymisation DLL accepts the filtered RSS file,
 * and stops at the first step that fails. The steps share nothing but static state in MoteurGenrsa
 * and RepGenrsa, which hold the file paths and flags each step reads or sets, so they must run in
 * the order RunAll calls them; for example, BackupFiles copies the RSA, ANO and chaining log files
 * that earlier steps work on. Each step reports success as a bool. MergeRejectedLines,
 * CheckUnvaluedStays and BackupFiles show their own message box before returning false, while
 * exceptions from steps without a handler, such as RunChaining, reach the handler in RunAll.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Quatevia.Pmsi.Lamda.Metier.Genrsa;
using Quatevia.Pmsi.Lamda.Metier.Genrsa.Anonymisation;
using Quatevia.Pmsi.Lamda.Metier.Genrsa.Tri;
using Quatevia.Pmsi.Lamda.Metier.Genrsa.Chainage;
using Quatevia.Pmsi.Lamda.Metier.Genrsa.Log;
using Quatevia.Pmsi.Lamda.Metier.Utilite;


namespace App.GenrsaWorkflow
{
    internal class GenrsaRunner
    {
        #region constructeur
        /// <summary>
        /// The constructor does nothing; every member is static, so an instance carries no state.
        /// </summary>
        public GenrsaRunner()
        {
        }
        #endregion

        #region static
        /// <summary>
        /// Returns true only when the DLL call and every step return true; the first false returns
        /// false at once and the later steps do not run in that pass.
        /// </summary>
        public static bool RunAll()
        {
            // Any exception from the DLL call, or from a step that does not catch it itself,
            // becomes a message box and a false return.
            try
            {
                //appel de la dll d'anonymisation du RSS
                if (Lancer.AppGenrsaDll(MoteurGenrsa.FichierRSSFiltre))
                {
                    //ExtractionLigneErreurErpVsRSSInterface
                    if (!MergeRejectedLines())
                    {
                        return false;
                    }
                    // Remise à null du flag doublon RSS détecté.
                    MoteurGenrsa.DoublonsNoRSS = false;

                    // Analyse du fichier TRA
                    Quatevia.Pmsi.Lamda.Metier.Genrsa.FichierTra.Analyse();

                    // Detection des RSS doublons et abandon si c est le cas
                    if (MoteurGenrsa.DoublonsNoRSS)
                    {
                        // The flag was cleared just before the analysis, so a true value here can
                        // only come from that call; RunAll shows no message of its own on this
                        // path.
                        return false;
                    }

                    //chainage
                    if (!RunChaining())
                    {
                        // RunChaining shows no message itself, and RunAll shows none for this
                        // return either.
                        return false;
                    }

                    // Maj hospi_int
                    if (!Chainer.CreaFicRsa())
                    {
                        return false;
                    }

                    // BuildOutputs sets the MED, DMI, PO and PIE presence flags in MoteurGenrsa
                    // while it runs.
                    if (!Export.FileCompiler.BuildOutputs())
                    {
                        return false;
                    }

                    //on renome le fichier complementaire interface ERP
                    GestionLogFicComp.RenomFicComp();

                    //on complète le fichier complementainre interface erp
                    GestionLogFicComp.LogFicComp();

                    //ctrl des sejours non valorisés
                    if (!CheckUnvaluedStays())
                    {
                        return false;
                    }

                    //on copie les fichiers sortants
                    if (!BackupFiles())
                    {
                        return false;
                    }

                    return true;
                }
                else
                {
                    // Reached when the DLL call returns false; nothing else runs, and the message
                    // uses the information icon rather than the exclamation icon used for
                    // exceptions.
                    string mVarMsg = TextDecoder.y("TABlACAAZgBpAGMAaABpAGUAcgAgAGQAZQAgAFIAUwBTACAAcQB1AGUAIAB2AG8AdQBzACAAYQB2AGUAegAgAGYAbwB1AHIAbgBpACAAZQBuACAAZQBuAHQAcgDpAGUAIABkAGUAIAB0AHIAYQBpAHQAZQBtAGUAbgB0ACAAbgBlACAAcABlAHUAdAAgAHAAYQBzACAA6gB0AHIAZQAgAHQAcgBhAGkAdADpAC4AIABWAGUAdQBpAGwAbABlAHoAIAB2AOkAcgBpAGYAaQBlAHIAIABzAG8AbgAgAGYAbwByAG0AYQB0AC4A");
                    MessageBox.Show(mVarMsg, TextDecoder.y("TABhAG0AZABhACAALQAgAFQAcgBhAGkAdABlAHIAIAAtACAAQQBuAG8AbgB5AG0AaQBzAGEAdABpAG8AbgAgAEcARQBOAFIAUwBBAA=="), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
            }
            catch (Exception ex)
            {
                string mVarMsg = TextDecoder.y("UAByAG8AYgBsAOgAbQBlACAAbABvAHIAcwAgAGQAdQAgAHQAcgBhAGkAdABlAG0AZQBuAHQAIABkACcAYQBuAG8AbgB5AG0AaQBzAGEAdABpAG8AbgAgAGQAZQBzACAAZgBpAGMAaABpAGUAcgBzACAAZABlACAAcwDpAGoAbwB1AHIAcwAuACAA");
                mVarMsg = mVarMsg + TextDecoder.y("TAAnAGUAcgByAGUAdQByACAAZQBzAHQAIABsAGEAIABzAHUAaQB2AGEAbgB0AGUAIAA6ACAA");
                mVarMsg = mVarMsg + Environment.NewLine + Environment.NewLine + ex.Message;
                MessageBox.Show(mVarMsg, TextDecoder.y("TABBAE0ARABBACAALQAgAFQAcgBhAGkAdABlAHIAIAAtACAAQQBuAG8AbgB5AG0AaQBzAGEAdABpAG8AbgAgAGQAZQBzACAAcwDpAGoAbwB1AHIAcwAgAA=="), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
        }

        /// <summary>
        /// Appends the content of the rejected-lines file, if it exists, to the GENRSA log under a
        /// heading, then deletes that file so the same lines are not appended again later. A
        /// missing file is not an error and gives true. An empty file is deleted without anything
        /// being written to the log. Any I/O exception shows a message and gives false.
        /// </summary>
        public static bool MergeRejectedLines()
        {
            // Declared outside the try so the finally block can close whichever stream was opened,
            // even when an exception occurs between the two constructors.
            StreamReader streamReader = null;
            StreamWriter streamWriter = null;

            try
            {
                //si il existe des lignes d'erreurs PMSI retournées par Erp sur un envoi
                //de fichier avec ligne erronée.
                //il faut les recoller
                if (File.Exists(MoteurGenrsa.FichierLignesErreurRSSInterface))
                {
                    streamReader = new StreamReader(MoteurGenrsa.FichierLignesErreurRSSInterface, Encoding.Default);
                    // Opened in append mode, so the existing log content is kept and the block
                    // goes at its end.
                    streamWriter = new StreamWriter(MoteurGenrsa.FichierLogGenrsa, true, Encoding.Default);
                    // Reading one line only tests whether the file has any content; that line is
                    // not written here, because the whole file is copied again by its path below.
                    if (streamReader.ReadLine() != null)
                    {
                        //on colle les lignes qui étaient rejetées
                        streamReader.Close();
                        streamWriter.WriteLine("");
                        streamWriter.WriteLine("");
                        streamWriter.WriteLine(TextDecoder.y("RQBuAHIAZQBnAGkAcwB0AHIAZQBtAGUAbgB0AHMAIABuAG8AbgAgAHQAcgBhAGkAdADpAHMAIABjAGEAcgAgAGYAbwByAG0AYQB0ACAAaQBuAGMAbwByAHIAZQBjAHQALAAgAHMAZQB1AGwAcwAgAGwAZQBzACAAZgBvAHIAbQBhAHQAcwAgADEAMQAzACAAcwBvAG4AdAAgAGEAYwBjAGUAcAB0AOkAcwA="));
                        streamWriter.WriteLine(TextDecoder.y("LQAtAC0ALQAtAC0ALQAtAC0ALQAtAC0ALQAtAC0ALQAtAC0ALQAtAC0ALQAtAC0ALQAtAC0ALQAtAC0ALQAtAC0ALQAtAC0ALQAtAC0ALQAtAC0ALQAtAC0ALQAtAC0ALQAtAC0ALQAtAC0ALQAtAC0ALQAtAC0ALQAtAC0ALQAtAC0ALQAtAC0ALQAtAC0ALQAtAC0ALQAtAC0ALQAtAC0ALQAtAC0ALQA="));
                        streamWriter.WriteLine("");
                        // The reader was closed just before this call, so it no longer holds the
                        // file when Util.ConcatFic is given its path and writes through the same
                        // writer.
                        Util.ConcatFic(MoteurGenrsa.FichierLignesErreurRSSInterface, streamWriter);
                    }
                    // Closing an already closed reader has no effect; on the empty-file path this
                    // call releases the file before it is deleted.
                    streamReader.Close();
                    File.Delete(MoteurGenrsa.FichierLignesErreurRSSInterface);
                }
                return true;
            }
            catch (Exception e)
            {
                string mVarMsg = TextDecoder.y("UAByAG8AYgBsAOgAbQBlACAAbABvAHIAcwAgAGQAZQAgAGwAYQAgAGMAbwBuAGMAYQB0AOkAbgBhAHQAaQBvAG4AIABkAGUAcwAgAGYAaQBjAGgAaQBlAHIAcwAgAGQAZQAgAGwAbwBnACAAZABlACAAbAAnAGEAbgBvAG4AeQBtAGkAcwBhAHQAaQBvAG4AIABkAGUAcwAgAHMA6QBqAG8AdQByAHMALgAgAA==");
                mVarMsg = mVarMsg + TextDecoder.y("TAAnAGUAcgByAGUAdQByACAAZQBzAHQAIABsAGEAIABzAHUAaQB2AGEAbgB0AGUAIAA6ACAA");
                mVarMsg = mVarMsg + Environment.NewLine + Environment.NewLine + e.Message;
                MessageBox.Show(mVarMsg, TextDecoder.y("TABBAE0ARABBACAALQAgAFQAcgBhAGkAdABlAHIAIAAtACAAQQBuAG8AbgB5AG0AaQBzAGEAdABpAG8AbgAgAGQAZQBzACAAcwDpAGoAbwB1AHIAcwAgAC0AIABGAGkAYwBoAGkAZQByAHMAIABkAGUAIABsAG8AZwAgAA=="), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                // Runs on every path; closing the writer flushes its buffered lines to the log.
                if (streamWriter != null)
                {
                    streamWriter.Close();
                }
                if (streamReader != null)
                {
                    streamReader.Close();
                }
            }
        }

        /// <summary>
        /// Clears the two chaining log files, sorts twice and then merges, stopping at the first
        /// call that returns false. There is no try block, so exceptions from these calls go to the
        /// caller; from RunAll they reach its catch block.
        /// </summary>
        private static bool RunChaining()
        {
            //on efface les fichiers log chainage s'ils existent déjà
            //on réactualise des log à chaque traitement
            FileResetter.SejI7mGLe(MoteurGenrsa.FichierLogChainage);
            FileResetter.SejI7mGLe(MoteurGenrsa.FichierErrChainage);

            // On tri le fichier resnum sur l'identifiant anonyme
            if (!Trier.TriAnoHosp())
            {
                return false;
            }

            // On tri le fichier resnum sur le timbre
            if (!Trier.TriHospPmsi())
            {
                return false;
            }

            //on lance la fusion
            if (!Chainer.FusionAnoHospHospPmsi())
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Sets all three input paths before ListeSejourNonValorises is called. Returns true
        /// whatever that listing finds, and false only when an exception is thrown, after showing a
        /// message.
        /// </summary>
        public static bool CheckUnvaluedStays()
        {
            try
            {
                CtrlValSejour ctrlValSejour = new CtrlValSejour();
                ctrlValSejour.FicRSA = MoteurGenrsa.FichierRSAInterfaceAnonymise;
                ctrlValSejour.FicANO = MoteurGenrsa.FichierAnoInterfaceAnonymise;
                ctrlValSejour.FicTRA = MoteurGenrsa.FichierTraFinal;
                ctrlValSejour.ListeSejourNonValorises();
                return true;
            }
            catch (Exception ex)
            {
                string mVarMsg = TextDecoder.y("RQByAHIAZQB1AHIAIABkAGEAbgBzACAAbABhACAAZwDpAG4A6QByAGEAdABpAG8AbgAgAGQAZQBzACAAcwDpAGoAbwB1AHIAcwAgAG4AbwBuACAAdgBhAGwAbwByAGkAcwDpAHMALgAgAA==");
                mVarMsg = mVarMsg + TextDecoder.y("TAAnAGUAcgByAGUAdQByACAAZQBzAHQAIABsAGEAIABzAHUAaQB2AGEAbgB0AGUAIAA6ACAA");
                mVarMsg = mVarMsg + Environment.NewLine + Environment.NewLine + ex.Message;
                MessageBox.Show(mVarMsg, TextDecoder.y("TABBAE0ARABBACAALQAgAFQAcgBhAGkAdABlAHIAIAAtACAAQwBvAG4AdAByAPQAbABlACAAZABlAHMAIABzAOkAagBvAHUAcgBzACAAbgBvAG4AIAB2AGEAbABvAHIAaQBzAOkAcwAgAA=="), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

        }

        /// <summary>
        /// Copies the anonymised RSA and ANO files and the UM file to the backup folders, then
        /// copies the two chaining logs into the GENRSA log folder. After that it copies every file
        /// in that folder matching either search pattern to the output backup folder.
        /// </summary>
        public static bool BackupFiles()
        {
            try
            {
                // File.Copy is called without the overwrite flag, so an existing target throws an
                // IOException, which the catch block turns into a message and false; copies made
                // before the failure stay in place.
                File.Copy(MoteurGenrsa.FichierRSAInterfaceAnonymise, RepGenrsa.SauvOut + Quatevia.Pmsi.Lamda.Metier.Moteur.ChaineRacineNomTraitement + TextDecoder.y(""));
                File.Copy(MoteurGenrsa.FichierAnoInterfaceAnonymise, RepGenrsa.SauvOut + Quatevia.Pmsi.Lamda.Metier.Moteur.ChaineRacineNomTraitement + TextDecoder.y("YQBuAG8ALQBhAGYAdABlAHIA"));
                File.Copy(MoteurGenrsa.FichierUM, RepGenrsa.SauvIn + Quatevia.Pmsi.Lamda.Metier.Moteur.ChaineRacineNomTraitement + TextDecoder.y("dQBtAC4AdAB4AHQA"));
                string mVarCheminAbsoluFichierSortieCopie = RepGenrsa.LogGenrsa + Quatevia.Pmsi.Lamda.Metier.Moteur.ChaineRacineNomTraitement + TextDecoder.y("");
                string mVarCheminAbsoluErr = RepGenrsa.LogGenrsa + Quatevia.Pmsi.Lamda.Metier.Moteur.ChaineRacineNomTraitement + TextDecoder.y("YwBoAGEAaQBuAGEAZwBlAC4AZQByAHIALgB0AHgAdAA=");
                File.Copy(MoteurGenrsa.FichierLogChainage, mVarCheminAbsoluFichierSortieCopie);
                File.Copy(MoteurGenrsa.FichierErrChainage, mVarCheminAbsoluErr);

                // On recupere la liste de tous les logs se trouvant dans le répertoire
                string[] logFilesTxt = System.IO.Directory.GetFiles(RepGenrsa.LogGenrsa, TextDecoder.y("KgAuAHQAeAB0AA=="));
                string[] logFilesCsv = System.IO.Directory.GetFiles(RepGenrsa.LogGenrsa, TextDecoder.y("KgAuAGMAcwB2AA=="));

                // Joins both results with the first pattern's matches first: with 3 and 2 matches
                // the array has 5 entries, and the second set starts at index 3.
                string[] logFiles = new string[logFilesTxt.Length + logFilesCsv.Length];

                logFilesTxt.CopyTo(logFiles, 0);
                logFilesCsv.CopyTo(logFiles, logFilesTxt.Length);
                // On copie tous les logs vers le repertoire souhaite
                foreach (string log in logFiles)
                {
                    // Unlike the File.Copy calls above, CopyToParent overwrites, so log files
                    // already in the target folder are replaced.
                    CopyToParent(RepGenrsa.SauvOut, log);
                }

                return true;
            }
            catch (Exception ex)
            {
                string mVarMsg = TextDecoder.y("UAByAG8AYgBsAOgAbQBlACAAbABvAHIAcwAgAGQAZQAgAGwAYQAgAHIAZQBjAG8AcABpAGUAIABkAGUAcwAgAGYAaQBjAGgAaQBlAHIAcwAgAHAAbwB1AHIAIABsAGEAIABzAGEAdQB2AGUAZwBhAHIAZABlACAAZAB1ACAAdAByAGEAaQB0AGUAbQBlAG4AdAAgAGQAZQBzACAAcwDpAGoAbwB1AHIAcwAgAGUAdAAgAGQAZQBzACAAZgBpAGMAaABpAGUAcgBzACAAYwBvAG0AcABsAOkAbQBlAG4AdABhAGkAcgBlAHMALgAgAA==");
                mVarMsg = mVarMsg + TextDecoder.y("TAAnAGUAcgByAGUAdQByACAAZQBzAHQAIABsAGEAIABzAHUAaQB2AGEAbgB0AGUAIAA6ACAA");
                mVarMsg = mVarMsg + Environment.NewLine + Environment.NewLine + ex.Message;
                MessageBox.Show(mVarMsg, TextDecoder.y("TABBAE0ARABBACAALQAgAFQAcgBhAGkAdABlAHIAIAAtACAAUwDpAGoAbwB1AHIAcwAgAC0AIABTAGEAdQB2AGUAZwBhAHIAZABlACAA"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
        }

        /// <summary>
        /// Copies the file into destination under its own name, overwriting any file of that name.
        /// Because the path is built by plain concatenation, destination must end with a directory
        /// separator: "D:\out\" with "D:\log\a.txt" gives "D:\out\a.txt".
        /// </summary>
        private static void CopyToParent(string destination, string fichier)
        {
            FileInfo mVarFileInfo = new FileInfo(fichier);
            File.Copy(mVarFileInfo.FullName, destination + mVarFileInfo.Name, true);
        }
        #endregion
    }
}
