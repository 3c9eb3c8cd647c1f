/*
 * Splits a line-oriented RSF file into per-letter temporary files, runs a format check on the "L"
 * lines only, then merges everything back and restores the input order. Each line is prefixed with
 * its zero-padded 10-digit line number as it is split. After reassembly, the lines are loaded into
 * a temporary SQLite table sorted on that prefix, and the prefix is stripped when writing the
 * result file. The public VerifierRSF drives the fixed call order SeparerRSF, ControlerRSF,
 * ReconstituerRSF, TrierCreaRSF_db. Those steps hand data to each other only through files in
 * TemporyDir and OutputDir. Every stage wraps failures in ControlRSFException with a French stage
 * label prefixed to the message.
 */
using System;
using System.Text;

using Quatevia.Pmsi.Commun.Ini;
//using commun.ctrlliberteSSP;

using System.IO;
using System.IO.Compression;
using System.Data.SqlClient;
using System.Data;
using System.Data.SQLite;

namespace QUATEVIA.API.PP.MCO.AGRAF
{
    /// <summary>
    /// All six path fields start empty, so they must all be set through the properties before
    /// VerifierRSF runs; otherwise the existence checks in SeparerRSF or ControlerRSF throw.
    /// </summary>
    public class ControlRSF
    {
        private string FicRSF;
        private string RepTav;
        private string OutDir;
        private string OutFile;

        /// <summary>
        /// Passed unchanged to SeparatedFileChecker, together with FmtDir; ControlerRSF only checks
        /// that both directories exist.
        /// </summary>
        private string RefDir;
        private string FmtDir;

        public string ReferenceDir
        {
            get { return RefDir; }
            set { RefDir = value; }
        }

        public string FormatDescDir
        {
            get { return FmtDir; }
            set { FmtDir = value; }
        }

        public string FileToControl
        {
            get { return FicRSF; }
            set { FicRSF = value; }
        }

        public string TemporyDir
        {
            get { return RepTav; }
            set { RepTav = value; }
        }

        public string OutputDir
        {
            get { return OutDir; }
            set { OutDir = value; }
        }

        public string ResultFile
        {
            get { return OutFile; }
            set { OutFile = value; }
        }

        public ControlRSF()
        {
            FicRSF = string.Empty;
            RepTav = string.Empty;
            OutDir = string.Empty;
            OutFile = string.Empty;

            RefDir = string.Empty;
            FmtDir = string.Empty;
        }

        /// <summary>
        /// First stage: wipes both working folders and routes each input line by its first
        /// character into one of eight .tmp files in TemporyDir. Unrecognised first characters go
        /// to rsfinconnu.log.txt in OutputDir, and those lines are not carried into the result.
        /// </summary>
        private void SeparerRSF()
        {
            #region Conrôles des paramètres

            if(!File.Exists(this.FileToControl))
            {
                throw new FileNotFoundException("Fichier de RSF introuvable", this.FileToControl);
            }

            if(!Directory.Exists(this.TemporyDir))
            {
                throw new DirectoryNotFoundException();
            }

            if(!Directory.Exists(this.OutputDir))
            {
                throw new DirectoryNotFoundException();
            }

            #endregion

            // NettoyerDossier deletes every file directly in OutputDir as well as TemporyDir, so
            // OutputDir should not hold anything that must survive a run.
            this.NettoyerDossier(this.TemporyDir);
            this.NettoyerDossier(this.OutputDir);

            // The same Encoding.Default is used for every read and write in the class, so bytes
            // pass through the split, merge and sort unchanged.
            StreamReader srIn = new StreamReader(this.FileToControl, Encoding.Default);

            // The header file rsf.tmp.txt later becomes the merge target, which ReconstituerRSF
            // opens in append mode so the header stays first.
            StreamWriter swHeader = new StreamWriter(this.TemporyDir + "\\rsf.tmp.txt", false, Encoding.Default);
            StreamWriter swRsfa = new StreamWriter(this.TemporyDir + "\\rsfa.tmp", false, Encoding.Default);
            StreamWriter swRsfb = new StreamWriter(this.TemporyDir + "\\rsfb.tmp", false, Encoding.Default);
            StreamWriter swRsfc = new StreamWriter(this.TemporyDir + "\\rsfc.tmp", false, Encoding.Default);
            StreamWriter swRsfh = new StreamWriter(this.TemporyDir + "\\rsfh.tmp", false, Encoding.Default);
            StreamWriter swRsfi = new StreamWriter(this.TemporyDir + "\\rsfi.tmp", false, Encoding.Default);
            StreamWriter swRsfm = new StreamWriter(this.TemporyDir + "\\rsfm.tmp", false, Encoding.Default);
            StreamWriter swRsfp = new StreamWriter(this.TemporyDir + "\\rsfp.tmp", false, Encoding.Default);
            StreamWriter swRsfl = new StreamWriter(this.TemporyDir + "\\rsfl.tmp", false, Encoding.Default);
            StreamWriter swInc = new StreamWriter(this.OutputDir + "\\rsfinconnu.log.txt", false, Encoding.Default);

            try 
            { 
            string sLigne = string.Empty;
            int nLigne = 0;

            while ((sLigne = srIn.ReadLine()) != null)
            {
                nLigne++;

                // Only a first line exactly 59 characters long counts as the header; any other
                // first line is routed by its first character like the rest.
                if ((nLigne == 1) && (sLigne.Length == 59))
                {
                    swHeader.WriteLine("{0}{1}", Convert.ToString(nLigne).PadLeft(10, '0'), sLigne);

                    continue;
                }

                // An empty line makes Substring(0, 1) throw ArgumentOutOfRangeException, which the
                // catch below wraps, ending the run.
                switch (sLigne.Substring(0, 1))
                {
                    case "A":
                        swRsfa.WriteLine("{0}{1}", Convert.ToString(nLigne).PadLeft(10, '0'), sLigne);
                        break;
                    case "B":
                        swRsfb.WriteLine("{0}{1}", Convert.ToString(nLigne).PadLeft(10, '0'), sLigne);
                        break;
                    case "C":
                        swRsfc.WriteLine("{0}{1}", Convert.ToString(nLigne).PadLeft(10, '0'), sLigne);
                        break;
                    case "H":
                        swRsfh.WriteLine("{0}{1}", Convert.ToString(nLigne).PadLeft(10, '0'), sLigne);
                        break;
                    case "I":
                        swRsfi.WriteLine("{0}{1}", Convert.ToString(nLigne).PadLeft(10, '0'), sLigne);
                        break;
                    case "M":
                        swRsfm.WriteLine("{0}{1}", Convert.ToString(nLigne).PadLeft(10, '0'), sLigne);
                        break;
                    case "P":
                        swRsfp.WriteLine("{0}{1}", Convert.ToString(nLigne).PadLeft(10, '0'), sLigne);
                        break;
                    case "L":
                        swRsfl.WriteLine("{0}{1}", Convert.ToString(nLigne).PadLeft(10, '0'), sLigne);
                        break;
                    default:
                        swInc.WriteLine("[{0}][{1}]", Convert.ToString(nLigne).PadLeft(10, '0'), sLigne);
                        break;
                }
            }
            }
            catch(Exception e)
            {
                throw new ControlRSFException("Séparation des RSF\r\n" + e.Message, e.InnerException);
            }
            finally
            {
                // The writers are closed in finally so the temporary files are flushed and
                // released before the next stage reopens them, even when a line fails.
                swInc.Close();
                swRsfl.Close();
                swRsfp.Close();
                swRsfm.Close();
                swRsfi.Close();
                swRsfh.Close();
                swRsfc.Close();
                swRsfb.Close();
                swRsfa.Close();
                swHeader.Close();
                srIn.Close();
            }
        }

        /// <summary>
        /// Second stage: writes verifrsf.log.txt with a header block. Type L goes through the real
        /// format check; the other seven types are passed through unchecked by PasDeControle_X, and
        /// each of those gets an empty log file.
        /// </summary>
        private void ControlerRSF()
        {
            // File.Delete does not throw when the file is absent, so a first run with no previous
            // log is fine.
            File.Delete(this.OutputDir + "\\verifrsf.log.txt");
            StreamWriter swLog = new StreamWriter(this.OutputDir + "\\verifrsf.log.txt", false, Encoding.Default);

            try
            {
                // These checks run after the log writer is opened, so a missing directory still
                // leaves an empty log behind.
                if (!Directory.Exists(this.ReferenceDir))
                {
                    throw new DirectoryNotFoundException("Dossier des références introuvable");
                }

                if (!Directory.Exists(this.FormatDescDir))
                {
                    throw new DirectoryNotFoundException("Dossier de description des formats introuvable");
                }

                #region En-tête du fichier journal

                swLog.WriteLine("********************************************************");
                swLog.WriteLine("              *** CONTROLE DES RSF-ACE ***");
                swLog.WriteLine("DATE DE TRAITEMENT : {0}", DateTime.Now);
                swLog.WriteLine("FICHIER TRAITE     : {0}", this.FileToControl);
                swLog.WriteLine("********************************************************");

                #endregion

                this.PasDeControle_X("A");
                this.PasDeControle_X("B");
                this.PasDeControle_X("C");

                this.PasDeControle_X("H");
                // The lowercase "i" gives the same file names as "I", because PasDeControle_X
                // lowercases the type before building rsfi.
                this.PasDeControle_X("i");
                this.PasDeControle_X("M");
                this.PasDeControle_X("P");

                // L is the only type checked; its counters are appended to the shared swLog, which
                // this method closes in finally.
                this.ControlerRSF_X("L", swLog);
            }
            catch (Exception e)
            {
                throw new ControlRSFException("Contrôle totalité des formats de RSF\r\n" + e.Message, e.InnerException);
            }
            finally
            {
                swLog.Close();
            }
        }

        /// <summary>
        /// Prepares an unchecked type for reassembly: creates an empty per-type log, then renames
        /// the type's .tmp to .tt.tmp by copy and delete. This is needed because RecupRSF_X reads
        /// only .tt.tmp files. A missing .tmp file makes File.Copy throw.
        /// </summary>
        private void PasDeControle_X(string TypeRSF)
        {
            try
            {
                string sRsfTem = "rsf" + TypeRSF.ToLower();

                File.Create(this.OutputDir + "\\" + sRsfTem + ".log.txt").Close();
                File.Copy(this.TemporyDir + "\\" + sRsfTem + ".tmp", this.TemporyDir + "\\" + sRsfTem + ".tt.tmp", true);
                File.Delete(this.TemporyDir + "\\" + sRsfTem + ".tmp");
            }
            catch (Exception e)
            {
                throw new ControlRSFException("Pas de contrôle de RSF\r\n" + e.Message, e.InnerException);
            }
        }

        /// <summary>
        /// Runs SeparatedFileChecker.ValidFic on one type. It reads the type's .tmp file, writes
        /// the per-type log and the .tt.tmp file that RecupRSF_X later merges, and returns four
        /// counters through out parameters.
        /// </summary>
        private void ControlerRSF_X(string TypeRSF, StreamWriter swLog)
        {
            int nLu, nOk, nErr, nNonExpl;
            nLu = nOk = nErr = nNonExpl = 0;

            string sRsfTem = "rsf" + TypeRSF.ToLower();

            // Stale log and .tt.tmp files from an earlier run are removed first, so only the
            // checker's output remains under those names.
            File.Delete(this.OutputDir + "\\" + sRsfTem + ".log.txt");
            File.Delete(this.TemporyDir + "\\" + sRsfTem + ".tt.tmp");
            SeparatedFileChecker CoFmt = new SeparatedFileChecker(this.ReferenceDir, this.FormatDescDir);

            try
            {
                CoFmt.ValidFic(TypeRSF, 
                    this.TemporyDir + "\\" + sRsfTem + ".tmp", 
                    this.OutputDir + "\\" + sRsfTem + ".log.txt", 
                    this.TemporyDir + "\\" + sRsfTem + ".tt.tmp",
                    out nLu, 
                    out nOk, 
                    out nNonExpl,
                    out nErr);

                // The nLu > 0 guard skips the summary block for an empty type and avoids dividing
                // by zero in the percentages.
                if (nLu > 0)
                {
                    swLog.WriteLine("--------------------- RSF-ACE {0} -----------------------", TypeRSF.ToUpper());

                    swLog.WriteLine("RSF TRAITES                             : {0}", nLu);
                    swLog.WriteLine("RSF EXPLOITABLES                        : {0} ({1} %)", nOk, Math.Round(((nOk * 100) / (double)nLu), 2));
                    swLog.WriteLine("DONT :");
                    swLog.WriteLine("       - SANS ERREUR                    : {0} ({1} %)", (nOk - nErr), Math.Round((((nOk - nErr) * 100) / (double)nLu), 2));
                    swLog.WriteLine("       - ERREURS NON BLOQUANTES         : {0} ({1} %)", nErr, Math.Round(((nErr * 100) / (double)nLu), 2));
                    swLog.WriteLine("RSF NON EXPLOITABLES (FORMAT INCORRECT) : {0} ({1} %)", nNonExpl, Math.Round(((nNonExpl * 100) / (double)nLu), 2));
                    swLog.WriteLine();
                }
            }
            catch(Exception e)
            {
                throw new ControlRSFException("Contrôle individuel des RSF\r\n" + e.Message, e.InnerException);
            }
            finally
            {
                // The .tmp input is deleted whether or not the check succeeded; on failure the run
                // stops here anyway.
                File.Delete(this.TemporyDir + "\\" + sRsfTem + ".tmp");
            }
        }

        /// <summary>
        /// Copies one type's .tt.tmp lines, prefix included, into the shared writer, then deletes
        /// that file in finally even when copying fails.
        /// </summary>
        private void RecupRSF_X(string TypeRSF, StreamWriter sw)
        {
            string sRsfTem = "rsf" + TypeRSF.ToLower();

            try
            {
                string sLigneTt = string.Empty;

                using (StreamReader srPart = new StreamReader(this.TemporyDir + "\\" + sRsfTem + ".tt.tmp", Encoding.Default))
                {
                    while ((sLigneTt = srPart.ReadLine()) != null)
                    {
                        sw.WriteLine(sLigneTt);
                    }
                }
            }
            catch(Exception e)
            {
                throw new ControlRSFException("Récupération des RSF\r\n" + e.Message, e.InnerException);
            }
            finally
            {
                File.Delete(this.TemporyDir + "\\" + sRsfTem + ".tt.tmp");
            }
        }

        /// <summary>
        /// Third stage: appends all eight types to rsf.tmp.txt after the header. The result is
        /// grouped by type rather than in input order, and the line-number prefix is what later
        /// undoes that grouping.
        /// </summary>
        private void ReconstituerRSF()
        {
            #region Assemblage de l'ensemble des RSF

            // Append mode (true) is essential here; overwriting would lose the header line written
            // by SeparerRSF.
            StreamWriter swRsf = new StreamWriter(this.TemporyDir + "\\rsf.tmp.txt", true, Encoding.Default);

            try
            {
            this.RecupRSF_X("A", swRsf);
            this.RecupRSF_X("B", swRsf);
            this.RecupRSF_X("C", swRsf);

            this.RecupRSF_X("H", swRsf);
            this.RecupRSF_X("I", swRsf);
            this.RecupRSF_X("M", swRsf);

            this.RecupRSF_X("P", swRsf);
            this.RecupRSF_X("L", swRsf);
            }
            catch(Exception e)
            {
                throw new ControlRSFException("Reconstitution des RSF\r\n" + e.Message, e.InnerException);
            }
            finally
            {
                swRsf.Close();
            }

            #endregion
        }

        /// <summary>
        /// Writes a sort parameter file, rsf.ssp: rsf.tmp.txt in, rsf.tmp.srt.txt out,
        /// CRLF-delimited records, ascending string key on the first 10 characters, i.e. the
        /// line-number prefix. TrierRSF consumes it.
        /// </summary>
        private void CreerSSP()
        {
            File.Delete(this.TemporyDir + "\\rsf.tmp.srt");
            File.Delete(this.TemporyDir + "\\rsf.ssp");

            StreamWriter swSsp = new StreamWriter(this.TemporyDir + "\\rsf.ssp", false, Encoding.Default);

            try
            {
                swSsp.WriteLine("INPUTFILE(" + this.TemporyDir + "\\rsf.tmp.txt)");
                swSsp.WriteLine("OUTPUTFILE(" + this.TemporyDir + "\\rsf.tmp.srt.txt)");
                swSsp.WriteLine("FILETYPE(DELIMITED,\"0x00\" ,\"0x0D,0x0A\")");
                swSsp.WriteLine("KEY(String,ASC,0,0,10)");

                swSsp.Close();
            }
            catch(Exception e)
            {
                throw new ControlRSFException("Création paramètre de tri\r\n" + e.Message, e.InnerException);
            }
            finally
            {
                swSsp.Close();
            }
        }

        /// <summary>
        /// Deletes only the files directly inside the folder; subfolders and their contents are
        /// left alone.
        /// </summary>
        private void NettoyerDossier(string Dossier)
        {
            try
            {
                foreach(string f in Directory.GetFiles(Dossier))
                {
                    File.Delete(f);
                }
            }
            catch(Exception e)
            {
                throw new ControlRSFException("Nettoyage fichiers temporaires\r\n" + e.Message, e.InnerException);
            }
        }        

        /// <summary>
        /// Fourth stage: sorts by the prefix through a temporary SQLite table and writes ResultFile
        /// without the prefix. It then deletes both the database and rsf.tmp.txt in finally.
        /// </summary>
        private void TrierCreaRSF_db()
        {
            #region Constitution de la base

            string dbPreface = this.TemporyDir + "\\preface.sqlite";

            try
            {
                File.Delete(this.ResultFile);
                File.Delete(dbPreface);

                // Journal Mode=Off skips the rollback journal, which suits a throwaway database
                // deleted right after use.
                using (SQLiteConnection conn = new SQLiteConnection(String.Format("Data Source={0};Journal Mode=Off", dbPreface)))
                {
                    conn.Open();

                    using (SQLiteCommand cmd = new SQLiteCommand(conn))
                    {
                        // Because id is INTEGER PRIMARY KEY, SQLite assigns increasing values on
                        // insert, so id can serve as a tie-break in insertion order.
                        cmd.CommandText = "CREATE TABLE RSF_ACE (id INTEGER PRIMARY KEY,NoLigne TEXT, Data TEXT);";
                        cmd.ExecuteNonQuery();

                        // All inserts run in one transaction, so SQLite commits once instead of
                        // once per line.
                        using (SQLiteTransaction transaction = conn.BeginTransaction())
                        {
                            cmd.CommandText = "INSERT INTO RSF_ACE (NoLigne, Data) VALUES (@NoLigne, @Data);";

                            // The command and its two parameters are prepared once and reused for
                            // every line; only the values change inside the loop.
                            cmd.Parameters.Add("@NoLigne", System.Data.DbType.String);
                            cmd.Parameters.Add("@Data", System.Data.DbType.String);

                            using (StreamReader sr = new StreamReader(this.TemporyDir + "\\rsf.tmp.txt", Encoding.Default))
                            {
                                string sLigne = string.Empty;

                                while ((sLigne = sr.ReadLine()) != null)
                                {
                                    // The first 10 characters are the line-number prefix added by
                                    // SeparerRSF. The whole line, prefix included, is stored in
                                    // Data.
                                    cmd.Parameters["@NoLigne"].Value = sLigne.Substring(0, 10);
                                    cmd.Parameters["@Data"].Value = sLigne;

                                    cmd.ExecuteNonQuery();
                                }
                            }

                            cmd.CommandText = "CREATE INDEX idx_RsfAce ON RSF_ACE(NoLigne)";
                            cmd.ExecuteNonQuery();

                            transaction.Commit();
                        }

                        using (StreamWriter sw = new StreamWriter(this.ResultFile, false, Encoding.Default))
                        {
                            string sLigne = string.Empty;
                            // Ordering by the zero-padded NoLigne text restores the input order,
                            // e.g. "0000000002" comes before "0000000010". id keeps equal prefixes
                            // in their merge order.
                            cmd.CommandText = "SELECT NoLigne,Data FROM RSF_ACE ORDER BY NoLigne,id;";

                            using (SQLiteDataReader sr = cmd.ExecuteReader())
                            {
                                while (sr.Read())
                                {
                                    sLigne = sr["Data"].ToString();

                                    // Rows holding no more than the 10-character prefix are
                                    // skipped; longer rows are written from character 10 on, i.e.
                                    // the original line.
                                    if (sLigne.Length > 10)
                                    {
                                        sw.WriteLine(sLigne.Substring(10));
                                    }
                                }

                                sr.Close();
                            }
                        }
                    }

                    conn.Close();
                }

            }
            catch (Exception e)
            {
                throw new ControlRSFException("Problème au niveau des tri du RSF)" + Environment.NewLine + e.Message, e.InnerException);
            }
            finally
            {
                if (File.Exists(dbPreface))
                {
                    File.Delete(dbPreface);
                }

                if (File.Exists(this.TemporyDir + "\\rsf.tmp.txt"))
                {
                    File.Delete(this.TemporyDir + "\\rsf.tmp.txt");
                }
            }

            #endregion
        }

        /// <summary>
        /// Alternative sort path that is not called by VerifierRSF. It builds rsf.ssp, runs
        /// CTrier.LanceTri on it, records the return value in an ini file, and throws if the sort
        /// reports zero lines. The parameter file is deleted in finally.
        /// </summary>
        private void TrierRSF()
        {
            try
            {
                this.CreerSSP();

                CTrier cTri = new CTrier();

                ulong uLCount, uSizeMesures;
                int nValRet = cTri.LanceTri(this.TemporyDir + "\\rsf.ssp", out uLCount, out uSizeMesures);

                // Écrire résultat tri
                IniFile FicIni = new IniFile(@"C:\Documents and Settings\demo\Application Data\QUATEVIA\PREFACE\preface.ini");
                FicIni.Ecrit("Param", "ValeruTriFic", nValRet.ToString());

                // A zero line count is raised as "Fichier vide" inside the try, so the catch below
                // wraps it again with the "Tri des RSF" label.
                if (uLCount == 0)
                {
                    throw new ControlRSFException("Fichier vide");
                }
            }
            catch(Exception e)
            {
                throw new ControlRSFException("Tri des RSF\r\n" + e.Message, e.InnerException);
            }
            finally
            {
                File.Delete(this.TemporyDir + "\\rsf.ssp");
            }
        }

        /// <summary>
        /// Writes ResultFile from the sorted rsf.tmp.srt.txt produced by the alternative sort path,
        /// dropping the 10-character prefix and skipping lines no longer than it. The sorted file
        /// is deleted in finally.
        /// </summary>
        private void CreerRSFFinal()
        {
            File.Delete(this.ResultFile);
            StreamWriter swR = new StreamWriter(this.ResultFile, false, Encoding.Default);

            try
            {
                using (StreamReader srSrt = new StreamReader(this.TemporyDir + "\\rsf.tmp.srt.txt", Encoding.Default))
                {
                    string sLigne = string.Empty;

                    while ((sLigne = srSrt.ReadLine()) != null)
                    {
                        if (sLigne.Length > 10)
                        {
                            swR.WriteLine(sLigne.Substring(10));
                        }
                    }
                }
            }
            catch(Exception e)
            {
                throw new ControlRSFException("Constitution du fichier de RSF final\r\n" + e.Message, e.InnerException);
            }
            finally
            {
                swR.Close();

                File.Delete(this.TemporyDir + "\\rsf.tmp.srt.txt");
            }
        }

        /// <summary>
        /// Méthode de vérification des RSF
        /// </summary>
        public void VerifierRSF()
        {
            // The stage order matters because each stage reads files the previous one wrote: the
            // .tmp files, then the .tt.tmp files plus rsf.tmp.txt, then ResultFile.
            try
            {
                this.SeparerRSF();
                this.ControlerRSF();
                this.ReconstituerRSF();
                this.TrierCreaRSF_db();

                // A final wipe removes anything left in TemporyDir; it is skipped when a stage
                // throws, so leftovers stay for inspection.
                this.NettoyerDossier(this.TemporyDir);
            }
            catch (Exception e)
            {
                throw new ControlRSFException("Contrôle des RSF\r\n" + e.Message, e.InnerException);
            }
        }
    }

    /// <summary>
    /// Raised by every stage, so a caller can catch one type and read the stacked stage labels in
    /// the message.
    /// </summary>
    public class ControlRSFException : System.Exception
    {
        public ControlRSFException() : base() { }
        public ControlRSFException(string message) : base(message) { }
        public ControlRSFException(string message, System.Exception inner) : base(message, inner) { }
    }
}
