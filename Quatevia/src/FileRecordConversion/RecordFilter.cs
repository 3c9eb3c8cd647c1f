/*
 * Rewrites fixed-width text records. Each public method reads a source file line by line, keeps
 * only the lines of one exact length, and writes to a destination file a rearranged form of each
 * kept line followed by the whole line itself. All methods follow the same steps: open a reader on
 * the first path and a writer that overwrites the second path, loop until Peek reports end of
 * input, build each output line from two substrings and two strings returned by
 * NativeJitHook.DecryptResourceString, and close both streams in finally. They differ only in the
 * line length they accept and the numeric keys they pass for those strings. Failures are shown to
 * the user in a message box and reach the caller as false rather than as an exception.
 */
using App.Resources;
using System;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace FileRecordConversion
{
    /// <summary>
    /// Holds only static methods and no state. The methods can be called alone or in any order, and
    /// none of them calls another.
    /// </summary>
    class RecordFilter
    {
        /// <summary>
        /// Keeps the 103-character lines of o and writes each to z as characters 17 to 26, a
        /// looked-up string, characters 27 onward, a second looked-up string, then the original
        /// line. Returns true once all of o has been read, and false if a read yields no line or
        /// any exception occurs. NoInlining stops the JIT from inlining this method into its
        /// callers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ConvertRecordsLength103First(string o, string z)
        {
            // Declared outside try so that finally can close whichever of the two streams was
            // actually opened.
            StreamReader s = null;
            StreamWriter w = null;
            string linet;
            try
            {
                string linef;
                string line;
                // The reader and the writer both use Encoding.Default, so text is written back in
                // the encoding it was read in. The length test below counts decoded characters,
                // not bytes.
                s = new StreamReader(o, Encoding.Default);
                // The false argument makes the writer create or truncate z. Earlier content is
                // lost even when no line matches. If this constructor throws, s is already open
                // and finally still closes it.
                w = new StreamWriter(z, false, Encoding.Default);
                linef = string.Empty;
                line = string.Empty;
                // Peek returns -1 at end of stream. An empty input file skips the loop, so the
                // method returns true and leaves an empty z.
                while (s.Peek() != -1)
                {
                    linef = s.ReadLine();
                    // Returning here ends the method with false and no message. Lines already
                    // written stay in z, and finally still closes both streams.
                    if (linef == null) return false;
                    // Lines of any other length are skipped without notice. Every accepted length
                    // is at least 27, so both Substring calls below stay within range.
                    if (linef.Length == 103)
                    {
                        // Takes ten characters starting at index 17, which are positions 17
                        // through 26 of the record.
                        line = linef.Substring(17, 10);
                        // For a 103-character line, Substring(27) yields the remaining 76
                        // characters. The output line is therefore 10 + 76 + 103 characters plus
                        // the lengths of the two looked-up strings.
                        line = line + NativeJitHook.DecryptResourceString(151284) + linef.Substring(27) + NativeJitHook.DecryptResourceString(151290) + linef;
                        w.WriteLine(line);
                    }
                }
                // Finally still runs after this return, closing the writer and flushing its
                // buffered output to z.
                return true;
            }
            catch (Exception e)
            {
                // The message names only the input path o. A failure to open or write z is
                // reported under the input file's name.
                linet = NativeJitHook.DecryptResourceString(151296) + o + NativeJitHook.DecryptResourceString(151520);
                // Two line breaks separate the looked-up text from the exception message. The 66,
                // 40 and 60-length methods join them directly without these breaks.
                linet = linet + System.Environment.NewLine + System.Environment.NewLine + e.Message;
                // The modal dialog blocks the calling thread until the user dismisses it, so a
                // caller converting many files sees one dialog per failing file.
                MessageBox.Show(linet, NativeJitHook.DecryptResourceString(151558), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                // The null checks cover the case where opening o threw before either stream
                // existed. An exception raised while closing, such as a failed flush of w, leaves
                // the method directly because the catch above does not cover finally.
                if (s != null)
                    s.Close();
                if (w != null)
                    w.Close();
            }
        }
        /// <summary>
        /// Same filter and output layout, for 66-character lines. The tail taken from index 27 is
        /// 39 characters long.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ConvertRecordsLength66(string o, string z)
        {
            StreamReader s = null;
            StreamWriter w = null;
            string linet;
            try
            {
                string linef;
                string line;
                s = new StreamReader(o, Encoding.Default);
                w = new StreamWriter(z, false, Encoding.Default);
                linef = string.Empty;
                line = string.Empty;
                while (s.Peek() != -1)
                {
                    linef = s.ReadLine();
                    if (linef == null) return false;
                    if (linef.Length == 66)
                    {
                        line = linef.Substring(17, 10);
                        // For a 66-character line the output is the 10-character slice, a
                        // looked-up string, 39 characters, another looked-up string, and the
                        // 66-character original.
                        line = line + NativeJitHook.DecryptResourceString(151742) + linef.Substring(27) + NativeJitHook.DecryptResourceString(151748) + linef;
                        w.WriteLine(line);
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                // Here the exception text follows the second looked-up string directly, with no
                // line breaks between them.
                linet = NativeJitHook.DecryptResourceString(151754) + o + NativeJitHook.DecryptResourceString(151962) + e.Message;
                MessageBox.Show(linet, NativeJitHook.DecryptResourceString(152000), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                if (s != null)
                    s.Close();
                if (w != null)
                    w.Close();
            }
        }
        /// <summary>
        /// Accepts 40-character lines, and Substring(27) yields 13 characters.
        /// ConvertRecordsLength40Second accepts the same length and builds the same layout,
        /// differing only in the keys passed to DecryptResourceString.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ConvertRecordsLength40First(string o, string z)
        {
            StreamReader s = null;
            StreamWriter w = null;
            string linet;
            try
            {
                string linef;
                string line;
                s = new StreamReader(o, Encoding.Default);
                w = new StreamWriter(z, false, Encoding.Default);
                linef = string.Empty;
                line = string.Empty;
                while (s.Peek() != -1)
                {
                    linef = s.ReadLine();
                    if (linef == null) return false;
                    if (linef.Length == 40)
                    {
                        line = linef.Substring(17, 10);
                        line = line + NativeJitHook.DecryptResourceString(152168) + linef.Substring(27) + NativeJitHook.DecryptResourceString(152174) + linef;
                        w.WriteLine(line);
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                linet = NativeJitHook.DecryptResourceString(152180) + o + NativeJitHook.DecryptResourceString(152386) + e.Message;
                MessageBox.Show(linet, NativeJitHook.DecryptResourceString(152424), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                if (s != null)
                    s.Close();
                if (w != null)
                    w.Close();
            }
        }
        /// <summary>
        /// Accepts 60-character lines, and the tail taken from index 27 is 33 characters.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ConvertRecordsLength60(string o, string z)
        {
            StreamReader s = null;
            StreamWriter w = null;
            string linet;
            try
            {
                string linef;
                string line;
                s = new StreamReader(o, Encoding.Default);
                w = new StreamWriter(z, false, Encoding.Default);
                linef = string.Empty;
                line = string.Empty;
                while (s.Peek() != -1)
                {
                    linef = s.ReadLine();
                    if (linef == null) return false;
                    if (linef.Length == 60)
                    {
                        line = linef.Substring(17, 10);
                        line = line + NativeJitHook.DecryptResourceString(152590) + linef.Substring(27) + NativeJitHook.DecryptResourceString(152596) + linef;
                        w.WriteLine(line);
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                // Joins the error text and the exception message directly, as the 66 and 40-length
                // methods do.
                linet = NativeJitHook.DecryptResourceString(152602) + o + NativeJitHook.DecryptResourceString(152810) + e.Message;
                MessageBox.Show(linet, NativeJitHook.DecryptResourceString(152848), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                if (s != null)
                    s.Close();
                if (w != null)
                    w.Close();
            }
        }
        /// <summary>
        /// Same filter as ConvertRecordsLength40First. A 40-character line becomes the 10-character
        /// slice, a looked-up string, 13 characters, another looked-up string, and the 40 original
        /// characters.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ConvertRecordsLength40Second(string o, string z)
        {
            StreamReader s = null;
            StreamWriter w = null;
            string linet;
            try
            {
                string linef;
                string line;
                s = new StreamReader(o, Encoding.Default);
                w = new StreamWriter(z, false, Encoding.Default);
                linef = string.Empty;
                line = string.Empty;
                while (s.Peek() != -1)
                {
                    linef = s.ReadLine();
                    if (linef == null) return false;
                    if (linef.Length == 40)
                    {
                        line = linef.Substring(17, 10);
                        line = line + NativeJitHook.DecryptResourceString(153016) + linef.Substring(27) + NativeJitHook.DecryptResourceString(153022) + linef;
                        w.WriteLine(line);
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                // The keys differ from those in ConvertRecordsLength40First, so the text shown on
                // failure can differ even though the conversion is the same.
                linet = NativeJitHook.DecryptResourceString(153028) + o + NativeJitHook.DecryptResourceString(153280) + e.Message;
                MessageBox.Show(linet, NativeJitHook.DecryptResourceString(153318), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                if (s != null)
                    s.Close();
                if (w != null)
                    w.Close();
            }
        }
        /// <summary>
        /// The second of three 103-character variants. It differs from ConvertRecordsLength103First
        /// only in the keys for its inserted and error strings.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ConvertRecordsLength103Second(string o, string z)
        {
            StreamReader s = null;
            StreamWriter w = null;
            string linet;
            try
            {
                string linef;
                string line;
                s = new StreamReader(o, Encoding.Default);
                w = new StreamWriter(z, false, Encoding.Default);
                linef = string.Empty;
                line = string.Empty;
                while (s.Peek() != -1)
                {
                    linef = s.ReadLine();
                    if (linef == null) return false;
                    if (linef.Length == 103)
                    {
                        line = linef.Substring(17, 10);
                        line = line + NativeJitHook.DecryptResourceString(153488) + linef.Substring(27) + NativeJitHook.DecryptResourceString(153494) + linef;
                        w.WriteLine(line);
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                linet = NativeJitHook.DecryptResourceString(153500) + o + NativeJitHook.DecryptResourceString(153732);
                linet = linet + System.Environment.NewLine + System.Environment.NewLine + e.Message;
                MessageBox.Show(linet, NativeJitHook.DecryptResourceString(153770), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                if (s != null)
                    s.Close();
                if (w != null)
                    w.Close();
            }
        }
        /// <summary>
        /// Accepts 30-character lines, the shortest length handled here. Substring(27) leaves only
        /// 3 characters, so the middle piece of each output line is three characters long.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ConvertRecordsLength30(string o, string z)
        {
            StreamReader s = null;
            StreamWriter w = null;
            string linet;
            try
            {
                string linef;
                string line;
                s = new StreamReader(o, Encoding.Default);
                w = new StreamWriter(z, false, Encoding.Default);
                linef = string.Empty;
                line = string.Empty;
                while (s.Peek() != -1)
                {
                    linef = s.ReadLine();
                    if (linef == null) return false;
                    if (linef.Length == 30)
                    {
                        line = linef.Substring(17, 10);
                        // A 30-character line becomes 10 characters, a looked-up string, 3
                        // characters, a second looked-up string, and the 30 original characters.
                        line = line + NativeJitHook.DecryptResourceString(153962) + linef.Substring(27) + NativeJitHook.DecryptResourceString(153968) + linef;
                        w.WriteLine(line);
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                // Like the 103-length methods, this one puts two line breaks before the exception
                // message.
                linet = NativeJitHook.DecryptResourceString(153974) + o + NativeJitHook.DecryptResourceString(154200);
                linet = linet + System.Environment.NewLine + System.Environment.NewLine + e.Message;
                MessageBox.Show(linet, NativeJitHook.DecryptResourceString(154238), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                if (s != null)
                    s.Close();
                if (w != null)
                    w.Close();
            }
        }
        /// <summary>
        /// The third 103-character variant. It differs from the other two only in the keys used for
        /// its strings.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ConvertRecordsLength103Third(string o, string z)
        {
            StreamReader s = null;
            StreamWriter w = null;
            string linet;
            try
            {
                string linef;
                string line;
                s = new StreamReader(o, Encoding.Default);
                w = new StreamWriter(z, false, Encoding.Default);
                linef = string.Empty;
                line = string.Empty;
                while (s.Peek() != -1)
                {
                    linef = s.ReadLine();
                    if (linef == null) return false;
                    if (linef.Length == 103)
                    {
                        line = linef.Substring(17, 10);
                        line = line + NativeJitHook.DecryptResourceString(154426) + linef.Substring(27) + NativeJitHook.DecryptResourceString(154432) + linef;
                        w.WriteLine(line);
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                linet = NativeJitHook.DecryptResourceString(154438) + o + NativeJitHook.DecryptResourceString(154700);
                linet = linet + System.Environment.NewLine + System.Environment.NewLine + e.Message;
                MessageBox.Show(linet, NativeJitHook.DecryptResourceString(154738), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                if (s != null)
                    s.Close();
                if (w != null)
                    w.Close();
            }
        }
        /// <summary>
        /// Accepts 42-character lines, and the tail taken from index 27 is 15 characters.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ConvertRecordsLength42(string o, string z)
        {
            StreamReader s = null;
            StreamWriter w = null;
            string linet;
            try
            {
                string linef;
                string line;
                s = new StreamReader(o, Encoding.Default);
                w = new StreamWriter(z, false, Encoding.Default);
                linef = string.Empty;
                line = string.Empty;
                while (s.Peek() != -1)
                {
                    linef = s.ReadLine();
                    if (linef == null) return false;
                    if (linef.Length == 42)
                    {
                        line = linef.Substring(17, 10);
                        line = line + NativeJitHook.DecryptResourceString(154938) + linef.Substring(27) + NativeJitHook.DecryptResourceString(154944) + linef;
                        w.WriteLine(line);
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                // The exception message is again set off by two line breaks in the next statement.
                linet = NativeJitHook.DecryptResourceString(154950) + o + NativeJitHook.DecryptResourceString(155158);
                linet = linet + System.Environment.NewLine + System.Environment.NewLine + e.Message;
                MessageBox.Show(linet, NativeJitHook.DecryptResourceString(155196), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                if (s != null)
                    s.Close();
                if (w != null)
                    w.Close();
            }
        }
        /// <summary>
        /// Accepts 35-character lines, and the tail taken from index 27 is 8 characters. For a line
        /// with characters numbered 0 to 34, the output holds 17 to 26, then 27 to 34, then 0 to
        /// 34.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ConvertRecordsLength35(string o, string z)
        {
            StreamReader s = null;
            StreamWriter w = null;
            string linet;
            try
            {
                string linef;
                string line;
                s = new StreamReader(o, Encoding.Default);
                w = new StreamWriter(z, false, Encoding.Default);
                linef = string.Empty;
                line = string.Empty;
                while (s.Peek() != -1)
                {
                    linef = s.ReadLine();
                    if (linef == null) return false;
                    if (linef.Length == 35)
                    {
                        line = linef.Substring(17, 10);
                        line = line + NativeJitHook.DecryptResourceString(155364) + linef.Substring(27) + NativeJitHook.DecryptResourceString(155370) + linef;
                        w.WriteLine(line);
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                linet = NativeJitHook.DecryptResourceString(155376) + o + NativeJitHook.DecryptResourceString(155594);
                linet = linet + System.Environment.NewLine + System.Environment.NewLine + e.Message;
                MessageBox.Show(linet, NativeJitHook.DecryptResourceString(155632), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                // Closes the reader first and the writer last, so the writer's final flush to z
                // happens after the input file has been released.
                if (s != null)
                    s.Close();
                if (w != null)
                    w.Close();
            }
        }
    }
}
