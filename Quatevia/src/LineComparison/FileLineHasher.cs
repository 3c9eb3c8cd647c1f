/*
 * Reads fixed-width text files line by line and writes each kept line to a target file. Each
 * output line is prefixed with a key taken from fixed columns and an MD5-based digest of part of
 * the line, so lines can be matched by key and compared by digest. ConvertRecordFile keeps only
 * lines exactly 269 characters long, while ConvertLinesFile processes every line. Both methods
 * share the static MD5 instance through ComputeMd5Hex, report failures in a message box, return
 * false on failure and close both streams in a finally block.
 */
namespace LineComparison
{
    using System;
    using System.IO;
    using System.Text;
    using System.Security.Cryptography;
    using System.Windows.Forms;
    using App.Resources;

    internal class FileLineHasher
    {
        /// <summary>
        /// Created once and reused by every ComputeMd5Hex call.
        /// </summary>
        static MD5 md5HashAlgo = MD5.Create();
        public static bool ConvertRecordFile(string sourcePath, string targetPath)
        {
            StreamReader reader = null;
            StreamWriter writer = null;
            try
            {
                string line;
                string output;
                string key;
                string hash;
                string code;
                string message;
                try
                {
                    reader = new StreamReader(sourcePath, Encoding.Default);
                    writer = new StreamWriter(targetPath, false, Encoding.Default);

                    line = string.Empty;
                    output = string.Empty;
                    key = string.Empty;

                    // Peek returns -1 at end of stream, and the null check below is a second guard
                    // that ends the method with false.
                    while (reader.Peek() != (-1))
                    {
                        line = reader.ReadLine();
                        if (line == null)
                        {
                            return false;
                        }

                        // Lines of any other length are skipped without notice, so the output can
                        // have fewer lines than the source.
                        if (line.Length == 269)
                        {
                            // The key is the 10 characters at offsets 52–61. The hash covers the
                            // rest of the line, 52 + 207 = 259 characters, so a line whose key
                            // alone differs gets the same hash.
                            key = line.Substring(52, 10);
                            hash = ComputeMd5Hex(line.Substring(0, 52) + line.Substring(62));
                            // These are the two characters at offsets 15 and 16.
                            code = line.Substring(15, 2);

                            // The output line is the key, the code and the hash, with a resource
                            // string after each, followed by the whole original line.
                            output = key + NativeJitHook.DecryptResourceString(199940) + code + NativeJitHook.DecryptResourceString(199946) + hash + NativeJitHook.DecryptResourceString(199952) + line;

                            writer.WriteLine(output);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // This is reached by failures in opening, reading or writing. The message
                    // names the source path, and the exception text follows two blank lines.
                    message = NativeJitHook.DecryptResourceString(199958) + sourcePath + NativeJitHook.DecryptResourceString(200140);
                    message += System.Environment.NewLine + System.Environment.NewLine + ex.Message;

                    MessageBox.Show(message, NativeJitHook.DecryptResourceString(200178), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
            }
            finally
            {
                // The finally block also runs on the early returns inside the loop. The null
                // checks cover a constructor that threw before a stream was assigned.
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
        public static bool ConvertLinesFile(string sourcePath, string targetPath)
        {
            StreamReader reader = null;
            StreamWriter writer = null;
            try
            {
                string output;
                string key;
                string line;
                string hash;


                reader = new StreamReader(sourcePath, Encoding.Default);
                writer = new StreamWriter(targetPath, false, Encoding.Default);

                output = string.Empty;
                key = string.Empty;
                line = string.Empty;

                while (reader.Peek() != (-1))
                {
                    line = reader.ReadLine();
                    if (line == null)
                    {
                        return false;
                    }

                    // There is no length check here, so a line shorter than 200 characters throws
                    // and the whole call returns false. Lines written before that point stay in
                    // the target file.
                    key = line.Substring(12, 10);
                    // The key is characters 12–21, then a resource string, then the two characters
                    // at offsets 61–62.
                    key += NativeJitHook.DecryptResourceString(200298) + line.Substring(61, 2);
                    // The hash covers characters 88–199.
                    hash = ComputeMd5Hex(line.Substring(88, 112));

                    output = key + NativeJitHook.DecryptResourceString(200304) + hash + NativeJitHook.DecryptResourceString(200310) + line;

                    writer.WriteLine(output);
                }
            }
            catch (Exception ex)
            {

                string message = NativeJitHook.DecryptResourceString(200316) + sourcePath + NativeJitHook.DecryptResourceString(200454) + ex.Message;
                MessageBox.Show(message, NativeJitHook.DecryptResourceString(200492), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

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
        public static string ComputeMd5Hex(string text)
        {
            // The text is hashed as UTF-8, not in the Default encoding used to read the file.
            var bytes = Encoding.UTF8.GetBytes(text);
            var hash = md5HashAlgo.ComputeHash(bytes);

            var builder = new StringBuilder();

            // MD5 gives 16 bytes, each appended in order using a format string from resources.
            for (var i = 0; i < hash.Length; i++)
            {
                builder.Append(hash[i].ToString(NativeJitHook.DecryptResourceString(200580)));
            }
            return builder.ToString();
        }
    }

}
