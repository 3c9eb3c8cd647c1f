/*
 * Builds a plain-text French discrepancy report in one file through a sequence of static calls,
 * each of which opens the file, writes fixed lines and closes it. WriteFullHeader truncates or
 * creates the file, and every other method opens it in append mode. The order of calls therefore
 * decides the order of the sections, and the file is the only state the methods share. The balance
 * and difference methods print amounts with N2 formatting and derive the second figure by
 * subtracting the difference and the deduction from the first.
 */
using System;
using System.IO;
using System.Text;

namespace ReportFiles
{
    class ReportGenerator
    {
    public static void WriteFullHeader(string filePath)
    {
    // Passing false truncates any existing file, so calling this after other methods discards what
    // they appended; it has to come first in a report.
    StreamWriter writer = new StreamWriter(filePath, false, Encoding.Default);
    writer.WriteLine(" ******   RSS - Joint à la facture   ******");
    writer.WriteLine("-------------------------  RAPPEL  -------------------");
    writer.WriteLine("");
    writer.WriteLine("¤  PEPIN CRITIQUE :");
    writer.WriteLine(" ->  Rejet du RSS - Anomalie bloquante");
    // DateTime.Now is converted with the current culture's default format, so the report records
    // the local time it was generated.
    writer.WriteLine("               Date : " + DateTime.Now);
    writer.WriteLine("");
    writer.WriteLine("-----------------------------------------------------");
    writer.WriteLine("Au format xx,xx"); 
    writer.Close();
    }

    public static void AppendIntroBlock(string filePath)
    {
    // Passing true appends to the end, and StreamWriter creates the file if it is missing; closing
    // at the end releases the file so the next call can reopen the same path.
    StreamWriter writer = new StreamWriter(filePath, true, Encoding.Default);
    writer.WriteLine("");
    writer.WriteLine("");
    writer.WriteLine("");
    writer.WriteLine("   SOMMES TOTALES incorrectes pour cette facture");
    writer.WriteLine("");
    writer.WriteLine("-----------------------------------------------------");
    writer.WriteLine(""); 
    writer.Close();
    }

    public static void AppendFooterLine(string filePath)
    {
    StreamWriter writer = new StreamWriter(filePath, true, Encoding.Default);
    writer.WriteLine("");
    writer.WriteLine("");
    writer.WriteLine("-----------------------------------------------------");
    writer.WriteLine(""); 
    writer.Close();
    }

    public static void AppendSeparatorBlock(string filePath)
    {
    StreamWriter writer = new StreamWriter(filePath, true, Encoding.Default);
    writer.WriteLine("");
    writer.WriteLine("");
    writer.WriteLine("-----------------------------------------------------");
    writer.WriteLine("");
    writer.Close();
    }

    public static void AppendDetailBlock(string filePath)
    {
    StreamWriter writer = new StreamWriter(filePath, true, Encoding.Default);
    writer.WriteLine("");
    writer.WriteLine("");
    writer.WriteLine("");
    writer.WriteLine("   MASSE SALARIALE incorrecte pour cette facture");
    writer.WriteLine("");
    writer.WriteLine("-----------------------------------------------------");
    writer.WriteLine(""); 
    writer.Close();
    }


    public static void AppendSummaryNote(string filePath)
    {
    StreamWriter writer = new StreamWriter(filePath, true, Encoding.Default);
    writer.WriteLine("");
    writer.WriteLine("");
    writer.WriteLine("-----------------------------------------------------");
    writer.WriteLine("");
    writer.Close();
    }

    public static void AppendClosingLine(string filePath)
    {
    StreamWriter writer = new StreamWriter(filePath, true, Encoding.Default);
    // No blank lines are added around this line, so the spacing depends on the call made before
    // it.
    writer.WriteLine("               -  SOMMES DEMANDEES incorrectes");
    writer.Close();
    }

    public static void AppendTrailerLine(string filePath)
    {
    StreamWriter writer = new StreamWriter(filePath, true, Encoding.Default);
    writer.WriteLine("");
    writer.WriteLine("                            Soit au total : ");
    writer.Close();
    }

    public static void AppendSignatureLine(string filePath)
    {
    StreamWriter writer = new StreamWriter(filePath, true, Encoding.Default);
    writer.WriteLine("");
    writer.WriteLine("                   Soit au total : ");
    writer.Close();
    }

    public static void AppendSingleLine(string filePath)
    {
    StreamWriter writer = new StreamWriter(filePath, true, Encoding.Default);
    // As with AppendClosingLine, this writes a single unpadded line.
    writer.WriteLine("               -  SOMMES ACCORDEES incorrectes");
    writer.Close();
    }


    public static void WriteBalanceReport(string filePath,  decimal dec1, decimal dec2, decimal dec3, decimal dec4)
    {
    StreamWriter writer = new StreamWriter(filePath, true, Encoding.Default);
    // Example: dec1 = 1000, dec2 = 150, dec4 = 50 gives totalRes = 800, which is printed as the
    // LAMDA figure beside the RSS figure of 1000.
    decimal totalRes = dec1 - dec2 - dec4;
    // N2 follows the current culture, with two decimals and group separators, so 1234.5 prints as
    // 1,234.50 under en-US and with a comma decimal mark under fr-FR.
    writer.WriteLine("               - Selon RSS              :" + dec1.ToString("N2"));
    writer.WriteLine("               - Selon le fichier LAMDA :" + totalRes.ToString("N2"));
    writer.WriteLine("               -  Différence            :" + dec2.ToString("N2"));
    writer.WriteLine("               -  Déduction             :" + dec4.ToString("N2"));
    writer.Close();
    }

    public static void WriteBalanceSummary(string filePath,  decimal dec1, decimal dec2, decimal dec3, decimal dec4)
    {
    StreamWriter writer = new StreamWriter(filePath, true, Encoding.Default);
    // The arithmetic is the same as in WriteBalanceReport; only the labels differ.
    decimal totalRes = dec1 - dec2 - dec4;
    writer.WriteLine("               - Sommes demandées selon RSS              :" + dec1.ToString("N2"));
    writer.WriteLine("               - Sommes demandées selon le fichier LAMDA :" + totalRes.ToString("N2"));
    writer.WriteLine("               -  Différence                             :" + dec2.ToString("N2"));
    writer.WriteLine("               -  Déduction n°2                          :" + dec4.ToString("N2"));
    writer.Close();
    }

    public static void WriteDifferenceReport(string filePath,  decimal dec1, decimal dec2)
    {
    StreamWriter writer = new StreamWriter(filePath, true, Encoding.Default);
    // This variant has no deduction: dec1 = 500 and dec2 = 20 print 480.00 as the LAMDA figure.
    decimal totalRes = dec1 - dec2;
    writer.WriteLine("               - Selon RSS              :" + dec1.ToString("N2"));
    writer.WriteLine("               - Selon le fichier LAMDA :" + totalRes.ToString("N2"));
    writer.WriteLine("               -  Différence            :" + dec2.ToString("N2"));
    writer.Close();
    }

    public static void WriteBalanceDetail(string filePath,  decimal dec1, decimal dec2, decimal dec3, decimal dec4)
    {
    StreamWriter writer = new StreamWriter(filePath, true, Encoding.Default);
    // The arithmetic is the same as in WriteBalanceSummary, with labels for granted rather than
    // requested sums.
    decimal totalRes = dec1 - dec2 - dec4;
    writer.WriteLine("               - Sommes accordées selon RSS              :" + dec1.ToString("N2"));
    writer.WriteLine("               - Sommes accordées selon le fichier LAMDA :" + totalRes.ToString("N2"));
    writer.WriteLine("               -  Différence                             :" + dec2.ToString("N2"));
    writer.WriteLine("               -  Déduction n°2                          :" + dec4.ToString("N2"));
    writer.Close();
    }
    }
}
