using System;
using System.Text; 						// Bibliotheque pour fonctions methodes et fonctionnalites de bases: strings, collections.
using System.Xml;												// Bibliotheque pour manipulation du xml
using System.IO;											// Bibliotheque pour manimpulations de fichiers.
using System.Text.RegularExpressions;						// Bibliotheque pour manimpulations des expressions régulières.
using System.Collections; 

namespace Quatevia.Pmsi.Utils
{
	/// <summary>
	/// Classe de Controle de format de fichier. Format correspondant à un enregistrement séparés par un caractère.
	/// </summary>
	public class CCtrlFmtFicSep
	{
        /*** Variables d'instances ***/

        /* Liste des champs */
        ArrayList aFmtFic;
        /* Libelle du format de fichier */
        private string sLibelle="";
        /* Code du format de fichier */
        private string sCodeFmt="";
        /* Taille EnregistrementTotaleUtil, cad Somme des tailles des champs*/
        private int iTailleEnr=0;
        /* Chaine message erreur, contiendra toutes les erreurs de chaque champ*/
        private string sMsgErr="";
        /* Resultat formatage, contiendra la version formatée de l'enregistrement*/
        private string sResFmt="";
        
        /// <summary>
        /// Constructeur par défaut de la classe CCtrlFmtFicSep
        /// </summary>
        public CCtrlFmtFicSep()
        {
        }   				

		#region Accesseurs
		public string Libelle
		{
			get{return sLibelle;}	
			set{sLibelle=value;}
		}
		public string CodeFmt
		{
			get{return sCodeFmt;}	
			set{sCodeFmt=value;}
		}
		public int TailleEnr
		{
			get{return iTailleEnr;}
			set{iTailleEnr=value;}
		}
		public CChampFmtFic this[int i]
		{
			get{return ((CChampFmtFic)aFmtFic[i]);}
			set{aFmtFic[i]=value;}
		}
		public string MsgErr
		{
			get{return sMsgErr;}	
			set{sMsgErr=value;}
		}
		public string ResFmt
		{
			get{return sResFmt;}	
			set{sResFmt=value;}
		}
		#endregion
        /// <summary>
        /// Méthode de validation d'un fichier de format
        /// </summary>
        /// <param name="sFicFmt">Nom du fichier de format</param>
        public CCtrlFmtFicSep (string sFicFmt)
        {            
            // Fields are kept in file order; the fixed-width parsing and RecupChp depend on that
            // order.
            aFmtFic=new ArrayList();
            /* Vérification de l'existence du fichier */
            FileInfo fiFmt=new FileInfo(sFicFmt);
            if (fiFmt.Exists)
            {
                /* Ouverture du fichier format */
                StreamReader sFluxFmt=new StreamReader(sFicFmt, Encoding.Default);
                XmlTextReader xmlFormat=new XmlTextReader(sFluxFmt);
                // No external entities or DTDs are resolved while the format file is read.
                xmlFormat.XmlResolver=null;

                /* Lecture du fichier de format */
                if (xmlFormat.MoveToContent()==XmlNodeType.Element && xmlFormat.Name=="format")
                {
                    /* Récupération du nom du format */
                    Libelle=xmlFormat.GetAttribute("libelle");
                    // Both attributes are null when missing; they then appear as empty text in
                    // error messages.
                    CodeFmt=xmlFormat.GetAttribute("code");
                    /* Tant que toutes les reference ne sont pas lues */
                    while (!xmlFormat.EOF)
                    {
                        // A field is only kept when its children come exactly in the order taille,
                        // typectl, refctl, cadrage. A child out of order drops the field without
                        // an error.
                        if (xmlFormat.MoveToContent()==XmlNodeType.Element && xmlFormat.Name=="champ")
                        {
                            CChampFmtFic cFmt=new CChampFmtFic();
                            cFmt.NomChamp=xmlFormat.GetAttribute("libelle");
                            xmlFormat.Read();
                            if (xmlFormat.MoveToContent()==XmlNodeType.Element && xmlFormat.Name=="taille")
                            {
                                cFmt.Taille=Convert.ToInt32(xmlFormat.ReadElementString());
                                // The size is added as soon as taille is read, even if the field
                                // is dropped later. TailleEnr can then exceed the sum of the
                                // stored field sizes.
                                TailleEnr+=cFmt.Taille;
                                xmlFormat.MoveToContent();
                                if (xmlFormat.MoveToContent()==XmlNodeType.Element && xmlFormat.Name=="typectl")
                                {
                                    string sHelp=xmlFormat.GetAttribute("optionnel");
                                    if (sHelp!=null)
                                    {
                                        // Anything other than "true", in any case and with spaces
                                        // trimmed, counts as not optional.
                                        cFmt.Optionnel=(sHelp.Trim().ToLower()=="true");
                                    }
                                    else
                                    {
                                        cFmt.Optionnel=false;
                                    }
                                    cFmt.TypeCtl=xmlFormat.ReadElementString();
                                    xmlFormat.MoveToContent();
                                    if (xmlFormat.MoveToContent()==XmlNodeType.Element && xmlFormat.Name=="refctl")
                                    {
                                        string sTaille=xmlFormat.GetAttribute("taillectl");
                                        if (sTaille!=null)
                                        {
                                            cFmt.TailleRefCtl=Convert.ToInt32(sTaille);
                                        }
                                        else
                                        {
                                            // -1 tells CtlChamp to look up the whole value rather
                                            // than a prefix.
                                            cFmt.TailleRefCtl=-1;
                                        }
                                        cFmt.RefCtl=xmlFormat.ReadElementString();
                                        xmlFormat.MoveToContent();
                                        if (xmlFormat.MoveToContent()==XmlNodeType.Element && xmlFormat.Name=="cadrage")
                                        {
                                            cFmt.Cadrage=xmlFormat.ReadElementString();
                                            aFmtFic.Add(cFmt);
                                        }
                                        else
                                        {
                                            xmlFormat.Read();
                                        }
                                    }
                                    else
                                    {
                                        xmlFormat.Read();
                                    }
                                }
                                else
                                {
                                    xmlFormat.Read();
                                }
                            }
                            else
                            {
                                xmlFormat.Read();
                            }
                        }
                        else
                        {
                            xmlFormat.Read();		
                        }
                    }
                }
                else
                {
                    xmlFormat.Read();
                }
                // Closing the XML reader and then the stream releases the format file; an
                // exception thrown while parsing skips these calls.
                xmlFormat.Close();
                sFluxFmt.Close();
            }
            else
            {
                // A missing format file is reported by this exception, not through MsgErr.
                throw new FileNotFoundException ("Fichier de format ["+sFicFmt+"] introuvable.");
            }
        }	
    
		/// <summary>
		/// Méthode de validation d'un enregistrement avec dates de débuts et fins et test des dates de recodage.
        /// </summary>
        /// <param name="sEnrFic">Chaine text ou au format plat</param>
        /// <param name="dDateDebRef">Date de début de la base</param>
        /// <param name="dDateFinRef">Date de fin de la base</param>
        /// <param name="sRepBaseRef">Répertoire des fichiers de références</param>
		public bool ValidFmtEnr (string sEnrFic, string dDateDebRef, string dDateFinRef, string sRepBaseRef)
		{
			// Variant with a period check: after all fields pass, fields 2 and 3 are read as
			// DDMMYYYY dates and checked against the reference period.
			int i=0;					/* index et position dans l'enreg text*/
			int j=0;					/* parcours des champs */
			bool bRet=true;				/* code retour */
			StringBuilder sb=new StringBuilder("");
			StringBuilder sEnrSortie=new StringBuilder("");
			
			/* Test sur la longueur Enregistrement */
			if (sEnrFic.Length != TailleEnr)
			{
				// MsgErr is appended to, not reset; ValidFic clears it before each line.
				MsgErr += "[Format "+CodeFmt+" ("+Libelle+")]->Taille enregistrement incorrecte("+sEnrFic.Length+" trouvee, "+TailleEnr+" attendue).\n";
				bRet=false;
			}
			else 
			{
				/* Tant que l'enreg est valide et qu'il ya qq chose à parcourir */ 
				while (j<aFmtFic.Count && bRet)
				{
					// Fields are cut one after another: with sizes 3, 5, 2, field 1 covers
					// characters 3 to 7.
					sb.Append(sEnrFic.Substring(i,this[j].Taille));
					i+=this[j].Taille;
					/* Validation du champ */
					bRet=bRet && CtlChamp(sb.ToString(),this[j], sRepBaseRef);
                    if (bRet)
                    {
						// ResFmt holds the aligned field that CtlChamp just produced; it is read
						// before the next call overwrites it.
						sEnrSortie.Append(ResFmt);
					}
					// An optional field can return true and still leave a message, so its error is
					// logged while the line is accepted.
					if (this[j].ErrMessage.Trim()!=string.Empty)
					{
						MsgErr+="[Format : "+CodeFmt+" ("+Libelle+")][Champs : "+this[j].NomChamp+"]->"+this[j].ErrMessage+"\n";
					}
					j++;
					sb.Remove(0,sb.Length);
				}
				// ResFmt now switches from the last field's value to the whole rebuilt line. The
				// date check and the caller both read this rebuilt line, not the raw input.
				ResFmt=sEnrSortie.ToString();
				sEnrSortie.Remove(0,sEnrSortie.Length);
                if (bRet)
                {
                    // The period dates are read from the rebuilt line, so their offsets come from
                    // the declared field sizes.
                    bRet=TestBornesDates(ResFmt, dDateDebRef,dDateFinRef);
                }
			}
            return bRet;
        }
        /// <summary>
        /// Méthode de validation d'un enregistrement.
        /// </summary>
        /// <param name="sEnrFic">Chaine text ou au format plat</param>
        /// <param name="sRepBaseRef">Répertoire des fichiers de références</param>
        public bool ValidFmtEnr (string sEnrFic, string sRepBaseRef)
        {
            int i=0;					/* index et position dans l'enreg text*/
            int j=0;					/* parcours des champs */
            bool bRet=true;				/* code retour */
            StringBuilder sb=new StringBuilder("");     // tableau de travail.
            StringBuilder sEnrSortie=new StringBuilder("");
            // Unlike the dated overload, each message is tagged as blocking or not, and messages
            // are joined with newlines without a trailing one.
            string sHelperMsgErr;
           
            /* Test sur la longueur Enregistrement */
            if (sEnrFic.Length != TailleEnr)
            {
                MsgErr += "[Format "+CodeFmt+" ("+Libelle+")]->Taille enregistrement incorrecte("+sEnrFic.Length+" trouvee, "+TailleEnr+" attendue).\n";
                bRet=false;
            }
            else 
            {
                /* Tant que l'enreg est valide et qu'il ya qq chose à parcourir */ 
                while (j<aFmtFic.Count && bRet)
                {
                    sb.Append(sEnrFic.Substring(i,this[j].Taille));
                    i+=this[j].Taille;
                    /* Validation du champ */
                    bRet=bRet && CtlChamp(sb.ToString(),this[j], sRepBaseRef);
                    if (bRet)
                    {
                        sEnrSortie.Append(ResFmt);
                    }
                    if (this[j].ErrMessage.Trim()!=string.Empty)
                    {
                        if (this[j].Optionnel)
                        {
                            sHelperMsgErr="[NON BLOQUANT]";
                        }
                        else
                        {
                            sHelperMsgErr="[BLOQUANT]";
                        }
                        sHelperMsgErr+="[Format : "+CodeFmt+" ("+Libelle+")][Champs : "+this[j].NomChamp+"]->"+this[j].ErrMessage;
                        // Only the first message goes in without a newline in front, so the log
                        // shows no empty first line.
                        if (MsgErr.Trim()!=string.Empty)
                        {
                            MsgErr+="\n"+sHelperMsgErr;
                        }
                        else
                        {
                            MsgErr=sHelperMsgErr;
                        }
                    }
                    j++;
                    sb.Remove(0,sb.Length);
                }
                ResFmt=sEnrSortie.ToString();
                sEnrSortie.Remove(0,sEnrSortie.Length);
            }
            return bRet;
        }
        
		/// <summary>
		/// Méthode de validation d'un enregistrement. Remplacement des valeurs à null par :  "  "
		/// </summary>
		/// <param name="sEnrFic">Chaine text ou au format plat</param>
		/// <param name="sCharSep">Caractère séparateur des valeurs dans la chaine</param>
        /// <param name="sRepBaseRef">Répertoire des fichiers de références</param>
		public bool ValidFmtEnr (string sEnrFic, char sCharSep, string sRepBaseRef)
		{
			// Separator variant: fields are checked after trimming, with no fixed widths. The
			// output is the whole input line in upper case, not the aligned fields.
			int i=0;					/* index et position dans l'enreg text*/
			bool bRet=true;				/* code retour */
			
			// Split keeps empty parts, so "A;;B" gives 3 fields and a trailing separator adds an
			// empty last field.
			string[] tChp=sEnrFic.Split(sCharSep);
			StringBuilder sb=new StringBuilder("");
			
			/* Test sur la longueur Enregistrement */
			if (tChp.Length != aFmtFic.Count)
			{
				// The field count must match exactly; a separator inside a value shifts the count
				// and rejects the line.
				MsgErr += "[Format "+CodeFmt+" ("+Libelle+")]->Nombre de champs incorrect("+tChp.Length+" trouve, "+aFmtFic.Count+" attendu).\n";
				bRet=false;
			}
			else 
			{
				/* Tant que l'enreg est valide et qu'il ya qq chose à parcourir */ 
				while (i<aFmtFic.Count && bRet)
				{
					sb.Append(tChp[i]);
					//Validation du champ 
                    bRet=bRet && CtlChamp(sb.ToString().Trim(),this[i], sRepBaseRef);
					if (this[i].ErrMessage.Trim()!=string.Empty)
					{
						MsgErr+="[Format : "+CodeFmt+" ("+Libelle+")][Champs : "+this[i].NomChamp+"]->"+this[i].ErrMessage+"\n";
					}
					i++;
					sb.Remove(0,sb.Length);
				}
                // Written only when the field count matches; on a mismatch ResFmt keeps the
                // previous line's value, but callers read it only on success.
                ResFmt = sEnrFic.ToUpper();
            }
            return bRet;
        }
        /// <summary>
        /// Méthode de validation d'un fichier avec dates de débuts et fins et test des dates de recodage.
        /// </summary>
        /// <param name="sNomFic">Format texte : plat ou avec champ séparé</param>
        /// <param name="dDateDebRef">Date de début de la base</param>
        /// <param name="dDateFinRef">Date de fin de la base</param>
        /// <param name="sRepBaseRef">Répertoire des fichiers de références</param>
        /// <param name="sFicLog">Fichier des erreurs</param>
        /// <param name="sFicSor">Fichier sortie</param>
        /// <param name="iNbLu">Nombre de lignes lues</param>
        /// <param name="iNbOK">Nombre de lignes correctes</param>
        /// <param name="iNbKO">Nombre de lignes incorrectes</param>
        public bool ValidFic (string sNomFic, string dDateDebRef, string dDateFinRef, string sRepBaseRef, string sFicLog, string sFicSor, out int iNbLu, out int iNbOK, out int iNbKO)
        {
            // Whole-file check: valid lines, rebuilt, go to sFicSor; lines with any message,
            // blocking or not, go to sFicLog. The return value is true only if every line passed.
            string s;
            bool bRetFic=true;
            bool bRet=true;
            iNbLu=0;
            iNbOK=0;
            iNbKO=0;
            /*** Verification de ou des fichiers et des repertoires en entree ***/
            try
            {
                StreamReader sFluxIn=new StreamReader(sNomFic,Encoding.Default); 
                /* Fichier contenant les erreurs */
                FileStream fs = new FileStream(sFicLog,FileMode.Create,FileAccess.Write);
                StreamWriter sFluxLog = new StreamWriter(fs,Encoding.Default);
                /* Fichier en sortie */
                FileStream fsSor = new FileStream(sFicSor,FileMode.Create,FileAccess.Write);
                StreamWriter sFluxSor = new StreamWriter(fsSor,Encoding.Default);
                // Files are opened outside any using block; any exception, including a missing
                // reference file, skips the Close calls below.
                while ((s=sFluxIn.ReadLine())!=null)
                {
                    iNbLu+=1;
                    // Cleared for each line, because ValidFmtEnr appends to it.
                    MsgErr="";
                    bRet=ValidFmtEnr(s,dDateDebRef, dDateFinRef, sRepBaseRef);
                    if (bRet)
                    {
                        iNbOK+=1;
                        sFluxSor.WriteLine(ResFmt);
                    }
                    else
                    {
                        iNbKO+=1;
                    }
                    // A line can be accepted and still logged when an optional field reported an
                    // error.
                    if (MsgErr.Trim()!=string.Empty)
                    {
                        sFluxLog.WriteLine("[Ligne "+iNbLu.ToString()+"]["+s+"]");
                        sFluxLog.WriteLine("  "+MsgErr);
                    }
                    bRetFic=bRetFic && bRet;
                }
                sFluxSor.Close();
                sFluxLog.Close();
                sFluxIn.Close(); // Close the file
                fsSor.Close();
                fs.Close(); // Close the file
            }
            catch (Exception e)
            {
                // Rethrowing the caught variable resets the exception's stack trace to this
                // method.
                throw e;
            }
            return bRetFic;
        }
        /// <summary>
        /// Méthode de validation d'un fichier.
        /// </summary>
        /// <param name="sNomFic">Format texte : plat ou avec champ séparé</param>
        /// <param name="sRepBaseRef">Répertoire des fichiers de références</param>
        /// <param name="sFicLog">Fichier des erreurs</param>
        /// <param name="sFicSor">Fichier sortie</param>
        /// <param name="iNbLu">Nombre de lignes lues</param>
        /// <param name="iNbOK">Nombre de lignes correctes</param>
        /// <param name="iNbKO">Nombre de lignes incorrectes</param>
        public bool ValidFic (string sNomFic, string sRepBaseRef, string sFicLog, string sFicSor, out int iNbLu, out int iNbOK, out int iNbKO)
        {
            string s;
            bool bRetFic=true;
            bool bRet=true;
            iNbLu=0;
            iNbOK=0;
            iNbKO=0;
            /*** Verification de ou des fichiers et des repertoires en entree ***/
            try
            {
                StreamReader sFluxIn=new StreamReader(sNomFic,Encoding.Default); 
                /* Fichier contenant les erreurs */
                FileStream fs = new FileStream(sFicLog,FileMode.Create,FileAccess.Write);
                StreamWriter sFluxLog = new StreamWriter(fs,Encoding.Default);
                /* Fichier en sortie */
                FileStream fsSor = new FileStream(sFicSor,FileMode.Create,FileAccess.Write);
                StreamWriter sFluxSor = new StreamWriter(fsSor,Encoding.Default);
                while ((s=sFluxIn.ReadLine())!=null)
                {
                    iNbLu+=1;
                    MsgErr="";
                    bRet=ValidFmtEnr(s,sRepBaseRef);
                    if (bRet)
                    {
                        iNbOK+=1;
                        sFluxSor.WriteLine(ResFmt);
                    }
                    else
                    {
                        iNbKO+=1;
                    }
                    if (MsgErr.Trim()!=string.Empty)
                    {
                        sFluxLog.WriteLine("[Ligne "+iNbLu.ToString()+"]["+s+"]");
                        sFluxLog.WriteLine("  "+MsgErr);
                    }
                    bRetFic=bRetFic && bRet;
                }
                sFluxSor.Close();
                sFluxLog.Close();
                sFluxIn.Close(); // Close the file
                fsSor.Close();
                fs.Close(); // Close the file
            }
            catch (Exception e)
            {
                throw e;
            }
            return bRetFic;
        }

        /// <summary>
		/// Méthode de validation d'un fichier.
		/// </summary>
		/// <param name="sNomFic">Format texte : plat ou avec champ séparé</param>
		/// <param name="sCharSep">Caractère séparateur de champs dans une liste</param>
        /// <param name="sRepBaseRef">Répertoire des fichiers de références</param>
        /// <param name="sFicLog">Fichier des erreurs</param>
        /// <param name="sFicSor">Fichier sortie</param>
        /// <param name="iNbLu">Nombre de lignes lues</param>
        /// <param name="iNbOK">Nombre de lignes correctes</param>
        /// <param name="iNbKO">Nombre de lignes incorrectes</param>
        public bool ValidFic (string sNomFic, char sCharSep, string sRepBaseRef, string sFicLog, string sFicSor, out int iNbLu, out int iNbOK, out int iNbKO)
        {
            string s;
            bool bRetFic=true;
            bool bRet=true;
            iNbLu=0;
            iNbOK=0;
            iNbKO=0;
            /*** Verification de ou des fichiers et des repertoires en entree ***/
            try
            {
                StreamReader sFluxIn=new StreamReader(sNomFic,Encoding.Default); 
                /* Fichier contenant les erreurs */
                FileStream fs = new FileStream(sFicLog,FileMode.Create,FileAccess.Write);
                StreamWriter sFluxLog = new StreamWriter(fs,Encoding.Default);
                /* Fichier en sortie */
                FileStream fsSor = new FileStream(sFicSor,FileMode.Create,FileAccess.Write);
                StreamWriter sFluxSor = new StreamWriter(fsSor,Encoding.Default);
                while ((s=sFluxIn.ReadLine())!=null)
                {
                    iNbLu+=1;
                    MsgErr="";
                    bRet=ValidFmtEnr(s, sCharSep, sRepBaseRef);
                    if (bRet)
                    {
                        iNbOK+=1;
                        sFluxSor.WriteLine(ResFmt);
                    }
                    else
                    {
                        iNbKO+=1;
                    }
                    if (MsgErr.Trim()!=string.Empty)
                    {
                        sFluxLog.WriteLine("[Ligne "+iNbLu.ToString()+"]["+s+"]");
                        sFluxLog.WriteLine("  "+MsgErr);
                    }
                    bRetFic=bRetFic && bRet;
                }
                sFluxSor.Close();
                sFluxLog.Close();
                sFluxIn.Close(); // Close the file
                fsSor.Close();
                fs.Close(); // Close the file
            }
            catch (Exception e)
            {
                throw e;
            }
            return bRetFic;
		}

        /// <summary>
        /// Méthode de controle d'un champ d'enreg.
        /// </summary>
        /// <param name="sChpATester">Champ à vérifier</param>
        /// <param name="fmt">Format du champ</param>
        /// <param name="sRepBaseRef">Répertoire des fichiers de références</param>
        private bool CtlChamp(string sChpATester, CChampFmtFic fmt, string sRepBaseRef)
        {
            // Upper-cases and aligns the field into ResFmt, then checks the value against the
            // field's control. Returns false on failure unless the field is optional.
            string sValChamp="";
            bool bRetCTl=true;
            fmt.ErrMessage="";
            /* Tout d'abord tester cadrage */
            switch(fmt.Cadrage)
            {
                case "exact" :
                    // Exact alignment keeps inner and outer spaces, so the control sees the raw
                    // value.
                    sValChamp=sChpATester.ToUpper();
                    ResFmt=sChpATester.ToUpper();
                    break;
                case "droite" :
                    sValChamp=sChpATester.Trim().ToUpper();
                    // Right alignment pads on the left back to the field size: "12 " with size 4
                    // gives "  12".
                    ResFmt=sValChamp.PadLeft(fmt.Taille).ToUpper();
                    break;
                case "gauche" :
                    sValChamp=sChpATester.Trim().ToUpper();
                    ResFmt=sValChamp.PadRight(fmt.Taille).ToUpper();
                    break;
                default :
                    sValChamp=sChpATester.ToUpper();
                    ResFmt=sChpATester.ToUpper();
                    break;
            }        
            /* teste type controle */
            switch (fmt.TypeCtl)
            {
                case "natif" :
                    switch(fmt.RefCtl)
                    {
                        case "any" :
                            /* Ne fait rien */
                            bRetCTl=true;
                            break;
                        case "date" :
                            try
                            {
                                // Expects DDMMYYYY with no separators. Invalid values such as
                                // 31022020 are rejected by the DateTime constructor; values
                                // shorter than 8 characters fail on Substring.
                                Int32 iJour=Convert.ToInt32(sValChamp.Substring(0,2));
                                Int32 iMois=Convert.ToInt32(sValChamp.Substring(2,2));
                                Int32 iAnnee=Convert.ToInt32(sValChamp.Substring(4,4));
                                DateTime dVerif=new DateTime(iAnnee, iMois, iJour);
                            }
                            catch
                            {
                                bRetCTl=false;
                            }
                            break;
                        default :
                            // This writes the record-level MsgErr and leaves ErrMessage empty; the
                            // field is rejected even when optional, and the message can be
                            // overwritten by later code.
                            MsgErr="Type reference controle inconnu.";
                            return false;
                    }
                    break;
                case "regex" :
                    // The pattern is not anchored by the code, so it matches anywhere in the value
                    // unless the format file adds ^ and $.
                    Regex reg=new Regex(fmt.RefCtl);
                    bRetCTl=reg.IsMatch(sValChamp);
                    break;
                case "ref" :
                    /* Vérification de l'existence du fichier de ref */
                    FileInfo fiRef=new FileInfo(sRepBaseRef+"\\"+fmt.RefCtl);
                    if (fiRef.Exists)
                    {
                        if (fmt.TailleRefCtl!=-1)
                        {
                            // Only the first TailleRefCtl characters are looked up; a value
                            // shorter than that is rejected.
                            bRetCTl=sValChamp.Length>=fmt.TailleRefCtl && IsValDansRef(sValChamp.Substring(0,fmt.TailleRefCtl), sRepBaseRef+"\\"+fmt.RefCtl);
                        }
                        else
                        {
                            bRetCTl=IsValDansRef(sValChamp, sRepBaseRef+"\\"+fmt.RefCtl);
                        }
                        if (!bRetCTl)
                        {
                            fmt.ErrMessage=sValChamp+" n'est pas une valeur autorisee.";
                        }
                   }
                    else
                    {
                        MsgErr="Fichier de reférences ("+sRepBaseRef+"\\"+fmt.RefCtl+") introuvable.";
                        // A missing reference file aborts the whole file check instead of
                        // rejecting one line.
                        throw new FileNotFoundException("Fichier de reference [" + sRepBaseRef+"\\"+fmt.RefCtl + "] introuvable.");
                    }
                    break;
                default :
                    MsgErr="Type de contrôle inconnu.";
                    return false;
            }
            /* on vérifie que le champ correspond à ce qu'il est censé être*/
            if (!bRetCTl && fmt.ErrMessage==string.Empty)
            { 
                fmt.ErrMessage="Format incorrect.";
            }
            /* si le champ était optionnel alors on retourne true*/
            return bRetCTl || fmt.Optionnel;
        }
        /// <summary>
        /// Méthode de vérification des dates : fourchette de date valides.
        /// </summary>
        /// <param name="sEnr">Enreg</param>
        /// <param name="dDateDebRef">Date de début de la base</param>
        /// <param name="dDateFinRef">Date de fin de la base</param>
        private bool TestBornesDates(string sEnr, string dDateDebRef, string dDateFinRef)
        {
            // Field indexes 2 and 3, counted from zero, hold the period start and end as DDMMYYYY;
            // the reference bounds use the same layout.
            string sDebEtude=RecupChp(sEnr, 2);
            string sFinEtude=RecupChp(sEnr, 3);
            bool bRet=true;
            
                /* Toutes les dates sont incluse dans la fourchette */
                /* dd>=dde et dd<=dfe et fd>=dde et fd<=dfe et dd<fd */
                try
                {
                    DateTime dDeb=new DateTime(Convert.ToInt32(sDebEtude.Substring(4,4)),Convert.ToInt32(sDebEtude.Substring(2,2)),Convert.ToInt32(sDebEtude.Substring(0,2)));
                    DateTime dFin=new DateTime(Convert.ToInt32(sFinEtude.Substring(4,4)),Convert.ToInt32(sFinEtude.Substring(2,2)),Convert.ToInt32(sFinEtude.Substring(0,2)));
                    DateTime dDebRef=new DateTime(Convert.ToInt32(dDateDebRef.Substring(4,4)),Convert.ToInt32(dDateDebRef.Substring(2,2)),Convert.ToInt32(dDateDebRef.Substring(0,2)));
                    DateTime dFinRef=new DateTime(Convert.ToInt32(dDateFinRef.Substring(4,4)),Convert.ToInt32(dDateFinRef.Substring(2,2)),Convert.ToInt32(dDateFinRef.Substring(0,2)));
                    // Both dates must lie within the bounds, inclusive, and the start must come
                    // strictly before the end, so a one-day period is rejected.
                    bRet=(dDeb>=dDebRef && dDeb<=dFinRef && dFin>=dDebRef && dFin<=dFinRef && dDeb<dFin);
                    if (!bRet)
                    {
                        MsgErr="[Format : "+CodeFmt+" ("+Libelle+")][Champs : dates periode]->dates de periode incoherentes.";
                    }
                }
                catch
                {
                    bRet=false;
                    // This replaces MsgErr instead of appending to it, so earlier messages for the
                    // line are lost.
                    MsgErr="Format date incorrect.";
                }
            return bRet;
        }
        /// <summary>
        /// The offset is the sum of the sizes of the fields before it: with sizes 3, 5, 8, 8, field
        /// 2 starts at 8.
        /// </summary>
        private string RecupChp(string sEnr, int iNoChp)
        {
            int iDeb=0;
            for (int x=0;x<iNoChp;x++)
            {
                iDeb+=this[x].Taille;
            }
            return sEnr.Substring(iDeb,this[iNoChp].Taille);
        }
        /// <summary>
        /// The reference XML is reopened and scanned for every value checked. The scan stops at the
        /// first code element equal to the value, compared case-sensitively after trimming the file
        /// side.
        /// </summary>
        private bool IsValDansRef(string sValRech, string sFicRef)
        {
            bool bRet=false;

            /* Ouverture du flux du fichier ref */
            StreamReader sFluxRef=new StreamReader(sFicRef,Encoding.Default);
            XmlTextReader xmlRef=new XmlTextReader(sFluxRef);
            xmlRef.XmlResolver=null;
                    
            /* Lecture du fichier de ref */
            while (!xmlRef.EOF && !bRet)
            {
                if (xmlRef.MoveToContent()==XmlNodeType.Element && xmlRef.Name=="code")
                {
                    bRet=(sValRech==xmlRef.ReadElementString().Trim()); 
                }
                else
                {
                    xmlRef.Read();
                }
            }
            xmlRef.Close();
            sFluxRef.Close();
            return bRet;
        }
   }
}
