/*
 * Computes a version string for a fixed set of files by passing 24 paths to
 * ControlIntegrite.CalculVersion: 21 under RepGenrsa.Tables and 3 under Directories.Demarrage. If
 * that call throws, a warning box is shown and null is returned instead of the exception
 * propagating.
 */
namespace Quatevia.Pmsi.Lamda.Metier.Genrsa
{
    using App.Resources;
    using System;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using UtilPOP;

    /// <summary>
    /// Only the static method does work; the instance constructor is empty.
    /// </summary>
    public class ControleCnamGenrsa
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ControleCnamGenrsa()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string CalcCtlCNAM()
        {
            string str = null;
            // Adding, removing or renaming an entry here changes what CalculVersion receives.
            string[] filesArray = new string[] { RepGenrsa.Tables + NativeJitHook.DecryptResourceString(276994), RepGenrsa.Tables + NativeJitHook.DecryptResourceString(277022), RepGenrsa.Tables + NativeJitHook.DecryptResourceString(277060), RepGenrsa.Tables + NativeJitHook.DecryptResourceString(277098), RepGenrsa.Tables + NativeJitHook.DecryptResourceString(277136), RepGenrsa.Tables + NativeJitHook.DecryptResourceString(277174), RepGenrsa.Tables + NativeJitHook.DecryptResourceString(277212), RepGenrsa.Tables + NativeJitHook.DecryptResourceString(277248), RepGenrsa.Tables + NativeJitHook.DecryptResourceString(277282), RepGenrsa.Tables + NativeJitHook.DecryptResourceString(277320), RepGenrsa.Tables + NativeJitHook.DecryptResourceString(277358), RepGenrsa.Tables + NativeJitHook.DecryptResourceString(277396), RepGenrsa.Tables + NativeJitHook.DecryptResourceString(277434), RepGenrsa.Tables + NativeJitHook.DecryptResourceString(277472), RepGenrsa.Tables + NativeJitHook.DecryptResourceString(277510), RepGenrsa.Tables + NativeJitHook.DecryptResourceString(277548), RepGenrsa.Tables + NativeJitHook.DecryptResourceString(277586), RepGenrsa.Tables + NativeJitHook.DecryptResourceString(277622), RepGenrsa.Tables + NativeJitHook.DecryptResourceString(277656), RepGenrsa.Tables + NativeJitHook.DecryptResourceString(277694), RepGenrsa.Tables + NativeJitHook.DecryptResourceString(277732), Directories.Demarrage + NativeJitHook.DecryptResourceString(277770), Directories.Demarrage + NativeJitHook.DecryptResourceString(277810), Directories.Demarrage + NativeJitHook.DecryptResourceString(277858) };
            try
            {
                // str starts null and keeps that value when CalculVersion throws, so callers must
                // check for null.
                str = ControlIntegrite.CalculVersion(filesArray);
            }
            catch (Exception exception)
            {
                // The message combines two resource pieces with the exception text, is shown
                // modally, and the exception goes no further.
                string str2 = NativeJitHook.DecryptResourceString(277906) + NativeJitHook.DecryptResourceString(278016);
                str2 = str2 + Environment.NewLine + Environment.NewLine + exception.Message;
                MessageBox.Show(str2, NativeJitHook.DecryptResourceString(278074), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            return str;
        }
    }
}
