/*
 * Copies one text file into another, keeping only lines of one exact length and rewriting each
 * kept line as two fields joined by a semicolon. The four methods follow the same procedure and
 * differ only in the line length they accept. Each takes the ten characters at indices 17 to 26 as
 * the first field and everything from index 27 to the end as the second. Each opens the input and
 * output with Encoding.Default, overwrites the output and closes both streams in finally. Any
 * exception is shown in a warning message box and turned into a false result instead of being
 * rethrown.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Text;

namespace FileRecordConversion
{
    ///<summary>Extracts fields of fixed-length records into semicolon-separated files</summary>
    
    class RecordFileConverter
    {
        ///<summary>Open and load file of specified path</summary>
        ///<param name="ofile">Path of Openning file</param>
        ///<param name="wfile">Path of Writing file</param>
        ///<returns>True if file is found and loaded without error, false otherwise</returns>

        public static bool ExtractRecordsOf68(string ofile, string wfile)
        {
            // These are declared outside the try so the finally block can close whichever streams
            // were opened; a null here means construction never got that far, for example when the
            // input path does not exist.
            StreamReader op = null;
            StreamWriter wp = null;

            try
            {
                op = new StreamReader(ofile, Encoding.Default);
                // Passing false truncates or creates the output, so a rerun replaces earlier
                // results; the file is created even when no line qualifies, leaving it empty.
                wp = new StreamWriter(wfile, false, Encoding.Default);
            
                string enr = string.Empty;
                string numFacture = string.Empty;
                string enrTmp = string.Empty;
            
                // Peek returns -1 at end of stream, so each line is read once until the input runs
                // out; an empty input gives an empty output and a true result.
                while (op.Peek() != -1)
                {
                    enr = op.ReadLine(); 

                    // Returning here still runs the finally block, so both streams are closed.
                    if (enr == null) return false;
                        
                    int length = enr.Length;

                    // Lines of any other length, blank lines included, are skipped silently; the
                    // exact length check also keeps both Substring calls in range.
                    if (length == 68)
                    {
                        // Example: for a 68-character line, indices 17 to 26 form the first field,
                        // and 27 plus 41 ends exactly at 68, so the second field is the rest of
                        // the line; nothing is trimmed, and semicolons inside the fields are not
                        // escaped.
                        enrTmp = enr.Substring(17, 10);
                        numFacture = enr.Substring(27, 41);
                        enrTmp = enrTmp + ";" + numFacture;
                        wp.WriteLine(enrTmp);
                    }
                }
            }
            catch (Exception e)
            {
                // Missing files, denied access and I/O errors all end up here; the user sees the
                // input path and the exception text, while the caller only receives false.
                string message = "Erreur: " + ofile + " Nº facture n/c.";
                message += Environment.NewLine + Environment.NewLine + e.Message;
                System.Windows.Forms.MessageBox.Show(message, "String ⇋ integer ?", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                // Close also flushes the writer, so lines written before a failure still reach the
                // output file.
                if (op != null) op.Close();
                if (wp != null) wp.Close();
            }
            // True means the whole input was read, not that any line matched.
            return true;
        }
        
        ///<summary>Open and load file of specified path</summary>
        ///<param name="ofile">Path of Openning file</param>
        ///<param name="wfile">Path of Writing file</param>
        ///<returns>True if file is found and loaded without error, false otherwise</returns>
       
        public static bool ExtractRecordsOf62(string ofile, string wfile)
        {
            StreamReader op = null;
            StreamWriter wp = null;
            
            try
            {
                op = new StreamReader(ofile, Encoding.Default);
                wp = new StreamWriter(wfile, false, Encoding.Default);
            
                string enr = string.Empty;
                string numFacture = string.Empty;
                string enrTmp = string.Empty;
            
                while (op.Peek() != -1)
                {
                    enr = op.ReadLine(); 

                    if (enr == null) return false;
                        
                    int length = enr.Length;

                    if (length == 62)
                    {
                        enrTmp = enr.Substring(17, 10);
                        // Substring with no length takes everything from index 27, which for a
                        // 62-character line is 35 characters.
                        numFacture = enr.Substring(27);
                        enrTmp = enrTmp + ";" + numFacture;
                        wp.WriteLine(enrTmp);
                    }
                }
            }
            catch (Exception e)
            {
                string message = "Erreur: " + ofile + " Nº facture n/c.";
                // The exception text follows the fixed text directly, with no line break between
                // them.
                message += e.Message;
                System.Windows.Forms.MessageBox.Show(message, "String ⇋ integer ?", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                if (op != null) op.Close();
                if (wp != null) wp.Close();
            }
            return true;
        }

       
        /// <summary>
        /// Follows the same steps as ExtractRecordsOf62 but accepts 36-character lines, whose
        /// second field is the remaining 9 characters.
        /// </summary>
        public static bool ExtractRecordsOf36(string ofile, string wfile)
        {
            StreamReader op = null;
            StreamWriter wp = null;
            
            try
            {
                op = new StreamReader(ofile, Encoding.Default);
                wp = new StreamWriter(wfile, false, Encoding.Default);
            
                string enr = string.Empty;
                string numFacture = string.Empty;
                string enrTmp = string.Empty;
            
                while (op.Peek() != -1)
                {
                    enr = op.ReadLine(); 

                    if (enr == null) return false;
                        
                    int length = enr.Length;

                    if (length == 36)
                    {
                        enrTmp = enr.Substring(17, 10);
                        numFacture = enr.Substring(27);
                        enrTmp = enrTmp + ";" + numFacture;
                        wp.WriteLine(enrTmp);
                    }
                }
            }
            catch (Exception e)
            {
                string message = "Erreur: " + ofile + " Nº facture n/c.";
                message += e.Message;
                System.Windows.Forms.MessageBox.Show(message, "String ⇋ integer ?", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                if (op != null) op.Close();
                if (wp != null) wp.Close();
            }
            return true;
        }

        /// <summary>
        /// Follows the same steps but accepts 56-character lines, whose second field is the
        /// remaining 29 characters.
        /// </summary>
        public static bool ExtractRecordsOf56(string ofile, string wfile)
        {
            StreamReader op = null;
            StreamWriter wp = null;
            
            try
            {
                op = new StreamReader(ofile, Encoding.Default);
                wp = new StreamWriter(wfile, false, Encoding.Default);
            
                string enr = string.Empty;
                string numFacture = string.Empty;
                string enrTmp = string.Empty;
            
                while (op.Peek() != -1)
                {
                    enr = op.ReadLine(); 

                    if (enr == null) return false;
                        
                    int length = enr.Length;

                    if (length == 56)
                    {
                        enrTmp = enr.Substring(17, 10);
                        numFacture = enr.Substring(27);
                        enrTmp = enrTmp + ";" + numFacture;
                        wp.WriteLine(enrTmp);
                    }
                }
            }
            catch (Exception e)
            {
                string message = "Erreur: " + ofile + " Nº facture n/c.";
                message += e.Message;
                System.Windows.Forms.MessageBox.Show(message, "String ⇋ integer ?", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                if (op != null) op.Close();
                if (wp != null) wp.Close();
            }
            return true;
        }
    }
}
