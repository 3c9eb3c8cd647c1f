/*
 * Forwards a file name to the native trific routine in trific.dll and returns its int result plus
 * the two line counts it fills.
 */
using System.Runtime.InteropServices;

public class CTrier
{
    [DllImport("trific.dll", CallingConvention = CallingConvention.Cdecl)]
    private static extern int trific(string sNomFicSSP, out ulong dNbLigTT, out ulong dNbLigFilt);


    public int LanceTri(string sNomFicSSP, out ulong dNbLigTT, out ulong dNbLigFilt)
    {
        return trific(sNomFicSSP, out dNbLigTT, out dNbLigFilt);
    }
}
