/*
 * Turns fixed-width record files into files of key and hash. Each kept input line becomes one
 * output line: a 10-character key cut from the record, the separator from Chaines, and the MD5 of
 * part of the record written as uppercase hex. The short format keeps only 194-character lines and
 * hashes all of the record except the key. The long format keeps every line and hashes a fixed
 * 105-character slice. Both converters share ComputeMd5Hex and its single MD5 instance, overwrite
 * the output file, close both streams on every path, and show any exception in a warning box
 * before returning false.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.IO;
using System.Data;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using Quatevia.Pmsi.Utils;
using Quatevia.Pmsi.AlgoCommun;
using Quatevia.Pmsi.Exceptions;

namespace RecordFileHashing
{
    class RecordFileConverter
    {
        /// <summary>
        /// Created once when the class is first used and reused by every ComputeMd5Hex call.
        /// </summary>
        static MD5 md5HashAlgo = MD5.Create();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ConvertShortRecordFile(
            string inputPath,
            string outputPath)
        {
            StreamReader reader = null;
            StreamWriter writer = null;

            try
            {
                string line;
                string outputLine;
                string key;
                string hash;

                // The files are read and written with the system default code page, but the hash
                // is taken over the UTF-8 bytes of the decoded text, not over the raw bytes of the
                // file.
                reader = new StreamReader(inputPath, Encoding.Default);
                writer = new StreamWriter(outputPath, false, Encoding.Default);
                line = string.Empty;
                outputLine = string.Empty;
                key = string.Empty;
                while (reader.Peek() != -1)
                {
                    line = reader.ReadLine();
                    // Peek has just found a character, so ReadLine should return text; a null here
                    // ends the conversion with false and no message.
                    if (line == null)
                    {
                        return false;
                    }
                    // Lines of any other length are skipped without notice, so the output can have
                    // fewer lines than the input.
                    if (line.Length == 194)
                    {
                        key = line.Substring(50, 10);
                        // The hash covers characters 0–49 and 60–193, which is 184 characters, so
                        // the key is not part of its own hash.
                        hash = ComputeMd5Hex(line.Substring(0, 50) + line.Substring(60));
                        outputLine = key + Chaines.CODE_SEPARATEUR_ENREGISTREMENT + hash;
                        writer.WriteLine(outputLine);
                    }
                }
            }
            catch (Exception e)
            {
                string message = "Le fichier ğ" + inputPath + "ğ n'a pas pu être crypté";
                message += Environment.NewLine + Environment.NewLine + e.Message;
                MessageBox.Show(
                    message,
                    "Importation « Recueil MED »",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                // The finally block also runs after a return inside try, so both streams are
                // closed on success, on a null line and on an exception; a partly written output
                // file stays on disk.
                if (reader != null)
                {
                    reader.Close();
                }
                if (writer != null)
                {
                    writer.Close();
                }
            }
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ConvertLongRecordFile(
            string inputPath,
            string outputPath)
        {
            StreamReader reader = null;
            StreamWriter writer = null;

            try
            {
                string line;
                string key;
                string hash;

                reader = new StreamReader(inputPath, Encoding.Default);
                writer = new StreamWriter(outputPath, false, Encoding.Default);
                line = string.Empty;
                key = string.Empty;
                while (reader.Peek() != -1)
                {
                    line = reader.ReadLine();
                    if (line == null)
                    {
                        return false;
                    }
                    // No length is checked. A line shorter than 193 characters makes Substring
                    // throw, and the catch reports that as a failed conversion. The key is
                    // characters 12 to 21.
                    key = line.Substring(12, 10);
                    // Hashes characters 88 through 192; for a 200-character line, characters
                    // 193–199 do not count in the hash.
                    hash = ComputeMd5Hex(line.Substring(88, 105));
                    key = key + Chaines.CODE_SEPARATEUR_ENREGISTREMENT + hash;
                    writer.WriteLine(key);
                }
            }
            catch (Exception e)
            {
                // Unlike the short-format message, the exception text follows directly, with no
                // line breaks in between.
                string message = "Le fichier ğ" + inputPath + "ğ n'a pas pu être crypté" + e.Message;
                MessageBox.Show(
                    message,
                    "Importation « Recueil MED »",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
                if (writer != null)
                {
                    writer.Close();
                }
            }
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ComputeMd5Hex(
            string text)
        {
            // MD5 yields 16 bytes, which become 32 hex characters; "X2" pads each byte to two
            // uppercase digits, for example 10 becomes "0A".
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            byte[] hashBytes = md5HashAlgo.ComputeHash(bytes);
            StringBuilder builder = new StringBuilder();
            for (int i = 0; i < hashBytes.Length; i++)
            {
                builder.Append(hashBytes[i].ToString("X2"));
            }
            return builder.ToString();
        }
    }
}
