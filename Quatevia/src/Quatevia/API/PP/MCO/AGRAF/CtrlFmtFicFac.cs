/*
 * Checks the fixed-width records of a file against a field layout loaded from an XML format
 * description, rewriting each field and logging errors. SeparatedFileChecker's constructor reads
 * the L layout from rsf_l.fmt into a list of CChampFmtFic and loads nabm.ref into memory. ValidFic
 * then reads the input line by line and passes the text after a 10-character prefix to
 * ValidFmtEnr, which cuts it into fields and calls CtlChamp on each. CtlChamp aligns and
 * uppercases the field, applies a native, regex or reference check, and leaves its output in the
 * shared ResFmt and MsgErr properties, so these are read right after each call.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.IO;
using System.Text.RegularExpressions;

namespace QUATEVIA.API.PP.MCO.AGRAF
{
    /// <summary>
    /// Holds one field of a record layout as read from a champ element: its width, kind of check,
    /// check reference, alignment, error code and label, plus the message left by the last check of
    /// that field.
    /// </summary>
    public class CChampFmtFic
    {
        #region Attributs
        private string sNomChamp = string.Empty;
        private int iTaille = 0;
        private string sTypeCtl =string.Empty;
        private string sRefCtl =string.Empty;
        /// <summary>
        /// Width of the prefix compared with the reference list; InitFormat stores -1 when the
        /// taillectl attribute is absent, which makes CtlChamp parse the whole field as an integer
        /// instead.
        /// </summary>
        private int iTailleRefCtl = 0;
        private string sCadrage =string.Empty;
        /// <summary>
        /// When true, a failed check still lets the record pass, though the error message is kept
        /// and logged.
        /// </summary>
        private bool optionnel = false;

        /// <summary>
        /// CtlChamp resets this to an empty string on each call and sets it to the raw field text
        /// or "Format incorrect" on failure; ValidFmtEnr logs the field only when it is non-empty.
        /// </summary>
        public string errmess;
        public string codeErr;
        public string libErr;
        #endregion
        public int posEntree ;
        #region Propriétés
        public string NomChamp
        {
            get { return sNomChamp; }
            set { sNomChamp = value; }
        }

        public int Taille
        {
            get { return iTaille; }
            set { iTaille = value; }
        }

        public string TypeCtl
        {
            get
            {
                return sTypeCtl;
            }
            set
            {
                sTypeCtl = value;
            }
        }

        public string RefCtl
        {
            get { return sRefCtl; }
            set { sRefCtl = value; }
        }

        public int TailleRefCtl
        {
            get
            {
                return iTailleRefCtl;
            }
            set
            {
                iTailleRefCtl = value;
            }
        }

        public string Cadrage
        {
            get { return sCadrage; }
            set { sCadrage = value; }
        }

        public bool Optionnel
        {
            get { return optionnel; }
            set { optionnel = value; }
        }

        public string ErrMessage
        {
            get{return errmess;}
            set{errmess = value;}
        }

        public string CodeErreur
        {
            get{return codeErr;}
            set{codeErr = value;}
        }

        public string LibErreur
        {
            get {return libErr;}
            set {libErr = value;}
        }

        public int PositionErreur
        {
            get {return posEntree;}
            set {posEntree = value;}
        }

        #endregion
    }

    /// <summary>
    /// Validates an input file record by record against the L layout. The layout, reference list
    /// and reference folder are fixed at construction, while MsgErr and ResFmt are overwritten by
    /// every check, so one instance should not check two records at once.
    /// </summary>
    public class SeparatedFileChecker
    {
        #region Attributs

        private string sLibelle = string.Empty;
        private string sMsgErr = string.Empty;
        private string sResFmt = string.Empty;

        /// <summary>
        /// FmtFic_L is the list the constructor fills and ValidFic uses.
        /// </summary>
        private System.Collections.ArrayList FmtFic_A = new System.Collections.ArrayList();
        private System.Collections.ArrayList FmtFic_B = new System.Collections.ArrayList();
        private System.Collections.ArrayList FmtFic_C = new System.Collections.ArrayList();
        private System.Collections.ArrayList FmtFic_H = new System.Collections.ArrayList();
        private System.Collections.ArrayList FmtFic_I = new System.Collections.ArrayList();
        private System.Collections.ArrayList FmtFic_M = new System.Collections.ArrayList();
        private System.Collections.ArrayList FmtFic_P = new System.Collections.ArrayList();
        private System.Collections.ArrayList FmtFic_L = new System.Collections.ArrayList();

        /// <summary>
        /// Sum of every taille value read from the L layout.
        /// </summary>
        int TailleEnrL = 0;

        /// <summary>
        /// Start of the 9-character slice of each record that is copied into error lines, taken
        /// from the posEntree attribute of the layout.
        /// </summary>
        private int PosEntree;
        private string CodeFmtL = string.Empty;

        /// <summary>
        /// Lines of nabm.ref held in memory; a value is accepted only if a line equals it exactly.
        /// </summary>
        private System.Collections.Generic.List<string> nabm_ref = new System.Collections.Generic.List<string>();
        public string RepRef;
        #endregion

        #region Propriétés
        public string Libelle
        {
            get { return sLibelle; }
            set { sLibelle = value; }
        }

        public string MsgErr
        {
            get { return sMsgErr; }
            set { sMsgErr = value; }
        }


        public string ResFmt
        {
            get { return sResFmt; }
            set { sResFmt = value; }
        }
        #endregion

        #region Constructeurs
        /// <summary>
        /// Loads the L layout from RepFmt\rsf_l.fmt, then nabm.ref from repref; a missing layout
        /// file throws FileNotFoundException before the reference list is read.
        /// </summary>
        public SeparatedFileChecker(string repref, string RepFmt)
        {
            #region Chargement des formats
            RepRef = repref;
            InitFormat(FmtFic_L, RepFmt + "\\rsf_l.fmt", out TailleEnrL, out CodeFmtL, out PosEntree);

            //chargement des référentiels
            InitRef(RepRef + "\\nabm.ref", ref nabm_ref);
            #endregion
        }
        #endregion
        #region fonctions privees

        /// <summary>
        /// Replaces the list content with every line of the file, read with the system default
        /// encoding.
        /// </summary>
        private void InitRef(string Ref, ref System.Collections.Generic.List<string> ChRef)
        {
            StreamReader srRef = new StreamReader(Ref, System.Text.Encoding.Default);
            ChRef.Clear();
            string Enr;
            while ((Enr = srRef.ReadLine()) != null)
            {
                ChRef.Add(Enr);
            }
            srRef.Close();
        }
        private void InitRef(string Ref, out string ChRef)
        {
            StreamReader srRef = new StreamReader(Ref, System.Text.Encoding.Default);
            ChRef = srRef.ReadToEnd();
            srRef.Close();
        }

        /// <summary>
        /// Parses a layout file: the root format element gives libelle, code and posEntree, and
        /// each champ element must then contain taille, typectl, refctl, cadrage, codeErr and
        /// libErr in exactly that order. A field is added to aDescFmt only when all six are found;
        /// at the first element out of order the reader just advances and that field is dropped.
        /// TailleEnr still adds the taille of dropped fields.
        /// </summary>
        private void InitFormat(System.Collections.ArrayList aDescFmt, string FileDesc, out int TailleEnr, out string CodeFmt, out int PosEntree)
        {

            if (File.Exists(FileDesc))
            {
                aDescFmt.Clear();
                TailleEnr = 0;
                // These shared properties are cleared too, so loading a layout wipes any earlier
                // check result.
                MsgErr = string.Empty;
                ResFmt = string.Empty;
                CodeFmt = string.Empty;
                Libelle = string.Empty;
                PosEntree = 0;


                StreamReader srInputFmt = new StreamReader(FileDesc, System.Text.Encoding.Default);
                XmlTextReader reader = new XmlTextReader(srInputFmt);
                reader.XmlResolver = null;

                // If the root is not a format element, nothing more is read and the list stays
                // empty.
                if ((reader.MoveToContent() == XmlNodeType.Element) && (String.Compare(reader.Name, "format") == 0))
                {
                    Libelle = reader.GetAttribute("libelle");
                    CodeFmt = reader.GetAttribute("code");
                    // A missing posEntree attribute makes int.Parse receive null and throw
                    // ArgumentNullException.
                    PosEntree = int.Parse(reader.GetAttribute("posEntree"));

                    while (!reader.EOF)
                    {
                        if ((reader.MoveToContent() == XmlNodeType.Element) && (String.Compare(reader.Name, "champ") == 0))
                        {
                            CChampFmtFic cChamp = new CChampFmtFic();
                            cChamp.NomChamp = reader.GetAttribute("libelle");
                            reader.Read();
                            if ((reader.MoveToContent() == XmlNodeType.Element) && (String.Compare(reader.Name, "taille") == 0))
                            {
                                cChamp.Taille = (System.Convert.ToInt32(reader.ReadElementString()));
                                TailleEnr = TailleEnr + cChamp.Taille;
                                reader.Read();
                                if ((reader.MoveToContent() == XmlNodeType.Element) && (String.Compare(reader.Name, "typectl") == 0))
                                {
                                    string atr_optionnel = reader.GetAttribute("optionnel");
                                    if (atr_optionnel != null)
                                    {
                                        // Case-insensitive, so "TRUE" or "True" also make the
                                        // field optional; any other value gives false.
                                        cChamp.Optionnel = (String.Compare(atr_optionnel, "true", true) == 0);
                                    }
                                    else
                                    {
                                        cChamp.Optionnel = false;
                                    }
                                    cChamp.TypeCtl = reader.ReadElementString();
                                    reader.Read();
                                    if ((reader.MoveToContent() == XmlNodeType.Element) && (String.Compare(reader.Name, "refctl") == 0))
                                    {
                                        string TailleRefCtl = reader.GetAttribute("taillectl");
                                        if (TailleRefCtl != null)
                                        {
                                            cChamp.TailleRefCtl = (System.Convert.ToInt32(TailleRefCtl));
                                        }
                                        else
                                        {
                                            // -1 marks the absence of a prefix width for
                                            // CtlChamp's reference check.
                                            cChamp.TailleRefCtl = -1;
                                        }
                                        cChamp.RefCtl = reader.ReadElementString();
                                        reader.Read();
                                        if ((reader.MoveToContent() == XmlNodeType.Element) && (String.Compare(reader.Name, "cadrage") == 0))
                                        {
                                            cChamp.Cadrage = reader.ReadElementString();
                                            reader.Read();

                                            if ((reader.MoveToContent() == XmlNodeType.Element) && (String.Compare(reader.Name, "codeErr") == 0))
                                            {
                                                cChamp.CodeErreur = reader.ReadElementString();

                                                reader.Read();
                                                if ((reader.MoveToContent() == XmlNodeType.Element) && (String.Compare(reader.Name, "libErr") == 0))
                                                {
                                                    cChamp.LibErreur = reader.ReadElementString();
                                                    // Only reached after all six sub-elements matched in
                                                    // order.
                                                    aDescFmt.Add(cChamp);
                                                }
                                                else
                                                {
                                                    reader.Read();
                                                }

                                            }
                                            else
                                            {
                                                reader.Read();
                                            }
                                        }
                                        else
                                        {
                                            reader.Read();
                                        }
                                    }
                                    else
                                    {
                                        reader.Read();
                                    }
                                }
                                else
                                {
                                    reader.Read();
                                }
                            }
                            else
                            {
                                reader.Read();
                            }
                        }
                        else
                        {
                            reader.Read();
                        }
                    }
                }
                else
                {
                    reader.Read();
                }
                reader.Close();
                srInputFmt.Close();
            }
            else
            {
                throw new FileNotFoundException("Fichier de format [" + FileDesc + "] introuvable.");
            }
        }

        #endregion

        #region Controle
        /// <summary>
        /// Cuts sEnrFic into consecutive slices of each field's Taille, checks them in layout
        /// order, and appends each field's reformatted text from ResFmt to rebuild the record; e.g.
        /// widths 3 and 5 read positions 0-2 then 3-7. Every field with a non-empty ErrMessage adds
        /// a line numLigne;codeErr;CodeFmt;9-char slice;message to MsgErr, joined by CRLF. Returns
        /// false at the first blocking failure and stops there.
        /// </summary>
        public bool ValidFmtEnr(string sEnrFic, System.Collections.ArrayList aFmtFic, int TailleEnr, string CodeFmt, string sNumLigne)
        {
            MsgErr = string.Empty;
            ResFmt = string.Empty;
            int PosDebStr = 0;
            int i = 0;
            bool bRes = true;

            StringBuilder Refaire = new StringBuilder("",50);
            StringBuilder Fmt = new StringBuilder("",1000);

            // Stops after the first blocking failure; optional fields never stop the loop because
            // CtlChamp reports them as passed.
            while (i < aFmtFic.Count && bRes)
            {

                // Throws ArgumentOutOfRangeException if the record is shorter than the sum of the
                // field widths.
                Refaire.Append(sEnrFic.Substring(PosDebStr, ((CChampFmtFic)aFmtFic[i]).Taille));
                PosDebStr += ((CChampFmtFic)aFmtFic[i]).Taille;
                bRes = (bRes & CtlChamp(Refaire.ToString(), (CChampFmtFic)aFmtFic[i]));
                // ResFmt here is the value CtlChamp just left for this field; reading it later
                // would give another field's text.
                Fmt.Append(ResFmt);
                if (String.Compare(((CChampFmtFic)aFmtFic[i]).ErrMessage, string.Empty) != 0)
                {
                    string sMess = string.Empty;
                    // Substring(PosEntree, 9) throws when the record is shorter than PosEntree +
                    // 9.
                    sMess = string.Format("{0};{1};{2};{3};{4}",sNumLigne, ((CChampFmtFic)aFmtFic[i]).CodeErreur, CodeFmt, sEnrFic.Substring(PosEntree,9) ,((CChampFmtFic)aFmtFic[i]).ErrMessage);
                    if (String.Compare(MsgErr, string.Empty) != 0)
                        MsgErr = MsgErr + "\r\n" + sMess;
                    else
                        MsgErr = sMess;
                }
                i++;
                // Clearing the buffer keeps each slice separate from the previous one.
                Refaire.Remove(0,Refaire.Length);
            }

            // Replaces the last field's ResFmt with the whole rebuilt record, which is what
            // ValidFic writes out.
            ResFmt = Fmt.ToString();
            Fmt.Remove(0,Fmt.Length);
            return bRes;
        }

        /// <summary>
        /// Checks every line of sNomFic with the layout for TypeRSF, writing reformatted lines to
        /// sFicSor and error lines to sFicLog, both recreated on each call. iNbLu counts lines
        /// read, iNbOK passing lines, iNbKO failing lines and iNbNonBloq passing lines that still
        /// logged messages. Returns true only if every line passed; an unknown TypeRSF returns
        /// false at once with MsgErr set and no file opened.
        /// </summary>
        public bool ValidFic(string TypeRSF , string sNomFic, string sFicLog, string sFicSor, out int iNbLu, out int iNbOK, out int iNbKO, out int iNbNonBloq)
        {
            string sLigne;
            bool bres = true;
            bool bEnrTrouve = true;

            iNbLu = iNbOK = iNbKO = iNbNonBloq = 0;

            System.Collections.ArrayList Fmt = new System.Collections.ArrayList();
            int TailleEnr;
            string CodeFmt = string.Empty;

            if (TypeRSF == "L")
            {
                Fmt = FmtFic_L;
                TailleEnr = TailleEnrL;
                CodeFmt = CodeFmtL;
            }
            else
            {
                MsgErr = "[BLOQUANT][Format inconnu]";
                return false;
            }

            // on passe ligne par ligne
            try
            {
                StreamReader srInput = new StreamReader(sNomFic, System.Text.Encoding.Default);

                FileStream LogFile = new FileStream(sFicLog, FileMode.Create, FileAccess.Write);
                StreamWriter swLog = new StreamWriter(LogFile, System.Text.Encoding.Default);
                FileStream OutFile = new FileStream(sFicSor, FileMode.Create, FileAccess.Write);
                StreamWriter swOut = new StreamWriter(OutFile, System.Text.Encoding.Default);

                while ((sLigne=srInput.ReadLine())!=null)
                {
                    iNbLu++;

                    // on vérifie que le format est correct
                    bres = ValidFmtEnr(sLigne.Substring(10), Fmt, TailleEnr, CodeFmt,sLigne.Substring(0,10));
                    if (bres)
                    {
                        iNbOK++;
                        // A passing line with messages means only optional fields failed.
                        if (String.Compare(MsgErr, string.Empty) != 0)
                            iNbNonBloq++;

                        swOut.WriteLine(string.Format("{0}{1}", sLigne.Substring(0, 10), ResFmt));
                    }
                    else
                    {
                        iNbKO++;
                        // A failing line is still written, holding only the fields up to the
                        // blocking one.
                        if (ResFmt != string.Empty)
                        {
                            swOut.WriteLine(string.Format("{0}{1}", sLigne.Substring(0, 10), ResFmt));
                        }
                    }
                    if (String.Compare(MsgErr, string.Empty) != 0)
                    {
                        swLog.WriteLine(MsgErr);
                    }

                    // One failing line makes the final result false, but reading continues to the
                    // end.
                    bEnrTrouve &= bres;
                }

                swOut.Close();
                swLog.Close();
                srInput.Close();

                OutFile.Close();
                LogFile.Close();

                return bEnrTrouve;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        #endregion
        /// <summary>
        /// Aligns one field then checks it: exact or an unknown alignment keeps the text, droite
        /// trims and pads on the left to Taille, gauche trims and pads on the right, all uppercased
        /// into ResFmt. Example: " 12 " with Taille 4 and droite gives test value "12" and output "
        /// 12". An unknown check type or native reference sets MsgErr and returns false without
        /// setting ErrMessage.
        /// </summary>
        private bool CtlChamp(string sChpATester, CChampFmtFic fmt)
        {
            string sChpTest = string.Empty;
            bool result = true;
            fmt.ErrMessage = "";

            switch (fmt.Cadrage)
            {
                // exact keeps spaces, so an all-blank field is not empty for the empty-value tests
                // below.
                case "exact":
                    sChpTest = sChpATester.ToUpper();
                    ResFmt = sChpATester.ToUpper();
                    break;
                case "droite":
                    sChpTest = sChpATester.Trim().ToUpper();
                    ResFmt = sChpTest.PadLeft(fmt.Taille).ToUpper();
                    break;
                case "gauche":
                    sChpTest = sChpATester.Trim().ToUpper();
                    ResFmt = sChpTest.PadRight(fmt.Taille).ToUpper();
                    break;
                default:
                    sChpTest = sChpATester.ToUpper();
                    ResFmt = sChpATester.ToUpper();
                    break;
            }

            switch (fmt.TypeCtl)
            {
                case "natif":
                    switch (fmt.RefCtl)
                    {
                        case "any":
                            result = true;
                            break;
                        // A value empty after trim fails unless optional, and an all-zero value
                        // skips the check. Otherwise the first 2, next 2 and next 4 characters are
                        // joined with slashes and parsed with the current culture; non-digits or
                        // an invalid date throw and make the check fail.
                        case "date":
                            try
                            {
                                if (sChpTest.Trim() != string.Empty)
                                {
                                    if (Convert.ToInt32(sChpTest) != 0)
                                        DateTime.Parse(sChpTest.Substring(0, 2) + "/" + sChpTest.Substring(2, 2) + "/" + sChpTest.Substring(4, 4));
                                }
                                else if (!fmt.Optionnel)
                                {
                                    result = false;
                                }
                            }
                            catch (Exception)
                            {
                                result = false;
                            }
                            break;
                        default:
                            MsgErr = "Type référence contrôle inconnu";
                            return false;
                    }
                    break;
                case "regex":
                    // The code adds no anchors, so the pattern may match anywhere in the field
                    // unless RefCtl itself uses ^ and $.
                    result = Regex.IsMatch(sChpTest, fmt.RefCtl);
                    if (!result)
                    {
                        fmt.ErrMessage = sChpATester;
                    }
                    break;
                case "ref":
                    // The file must exist in RepRef even though values come from the lists loaded
                    // at construction; a missing file sets MsgErr and throws
                    // FileNotFoundException.
                    if (File.Exists(RepRef + "\\" + fmt.RefCtl))
                    {
                        // Without a prefix width the field must be an integer: "00123" is looked
                        // up as "123", so leading zeros are dropped, and 0 is accepted with no
                        // lookup. Empty text fails unless optional; non-numeric text fails.
                        if (fmt.TailleRefCtl == -1)
                        {
                            result = true;
                            if (sChpTest != string.Empty)
                            {
                                int chptest = 0;

                                if (int.TryParse(sChpTest, out chptest))
                                {
                                    if (chptest != 0)
                                        result = IsValDansRef(chptest.ToString(), fmt.RefCtl);
                                }
                                else
                                    result = false;
                            }
                            else if (!fmt.Optionnel)
                                result = false;
                        }
                        else if (sChpTest.Length >= fmt.TailleRefCtl)
                        {
                            // With a width of 4, "ABCD12" is cut to "ABCD", trimmed and looked up;
                            // a field shorter than the width fails.
                            result = IsValDansRef(sChpTest.Substring(0, fmt.TailleRefCtl).Trim(), fmt.RefCtl, fmt.TailleRefCtl);
                        }
                        else
                        {
                            result = false;
                        }

                        if (!result)
                        {
                            fmt.ErrMessage = sChpATester;
                        }
                    }
                    else
                    {
                        MsgErr = "Fichier de reférences (" + RepRef + "\\" + fmt.RefCtl + ") introuvable.";
                        throw new FileNotFoundException("Fichier de référence [" + RepRef + "\\" + fmt.RefCtl + "] introuvable.");
                    }
                    break;
                default:
                    MsgErr = "Type de contrôle inconnu";
                    return false;
            }

            // Failures with no specific message, such as a bad date, get a generic one so
            // ValidFmtEnr still logs them.
            if (!result && string.Compare(fmt.ErrMessage, string.Empty) == 0)
            {
                fmt.ErrMessage = "Format incorrect";
            }

            // An optional field that fails passes here, yet its ErrMessage stays set and is logged
            // as non-blocking.
            return result || fmt.Optionnel;
        }

        /// <summary>
        /// Returns field number iNoChp, counted from 0, by summing the widths before it; widths 3,
        /// 5, 2 and iNoChp 2 start at 8 and take 2 characters.
        /// </summary>
        private string RecupChp(string sEnr, int iNoChp, System.Collections.ArrayList aFmtFic)
        {

            int debChp = 0;
            for (int i = 0; i < iNoChp; i++)
            {
                debChp += ((CChampFmtFic)aFmtFic[i]).Taille;
            }
            return sEnr.Substring(debChp, ((CChampFmtFic)aFmtFic[iNoChp]).Taille);
        }

        #region fonctions de références
        /// <summary>
        /// Only the name nabm.ref is looked up; any other reference file name gives false.
        /// </summary>
        private bool IsValDansRef(string sValRech, string sFicRef)
        {

            bool bRes = false;

            if (sFicRef == "nabm.ref" && nabm_ref.Contains(sValRech))
            {
                bRes = true;
            }

            return bRes;
        }

        /// <summary>
        /// The caller trims the cut prefix, so a prefix with spaces becomes shorter than tailleCtl
        /// and fails here; width 4 and "AB  " give "AB" and false.
        /// </summary>
        private bool IsValDansRef(string sValRech, string sFicRef, int tailleCtl)
        {
            if (sValRech.Length >= tailleCtl)
            {
                return IsValDansRef(sValRech.Substring(0, tailleCtl), sFicRef);
            }
            return false;
        }

        #endregion
    }
}
