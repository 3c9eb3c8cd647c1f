/*
 * Splits an invoice file into four outputs while checking each line: a cleaned copy of the
 * invoice, a log of lines set aside, an error file for bad "ACTE" lines, and a semicolon-separated
 * file pairing each accepted "ACTE" line with its position in the cleaned copy.
 * CreationNoEntreeNoLigneMontants is the entry point and calls DecoupageFichierFactRSF, which
 * picks output paths by matching the input path against four MoteurPreface names, types each line
 * from its first character through ORSFType2009, and rewrites the type character with
 * CorrigerCaractereType before an accepted line is written. After the loop it sets the
 * MoteurPreface flag of the matching kind, telling whether every non-blank line was set aside.
 * Failures are shown in message boxes and reported as false.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using commun;
using commun.facture;

namespace Quatevia.Pmsi.Lamda.Metier.Preface.TraitementFactures
{
    public class DecouperFichiers
    {
        #region CreationNoEntreeNoLigneMontants

        /// <summary>
        /// Création du fichier No d'entrée No de ligne Montant
        /// </summary>
        /// <param name="ficRSF">Facture RSF à traiter</param>
        /// <returns>Retourne vrai si le fichier est formaté correctement, faux dans le cas contraire</returns>
        public static bool CreationNoEntreeNoLigneMontants(string ficRSF)
        {
            try
            {
                // The working directory is passed as the second argument; a false result and an
                // exception both end in a message box and false.
                if (!DecoupageFichierFactRSF(ficRSF, RepPreface.RepTravailPreface))
                {
                    string message = string.Empty;
                    message = "Problème lors de de découpage du fichier : ";
                    System.Windows.Forms.MessageBox.Show
                        (message, "Découpage du fichier", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }
            catch (Exception ee)
            {
                string message = string.Format("Erreur lors de de découpage du fichier : {0}{1}", Environment.NewLine, ee.Message);
                System.Windows.Forms.MessageBox.Show(message, "Découpage du fichier",
                                                     MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }

        #endregion
        #region DecoupageFichier

        /// <summary>
        /// Permet de découper le fichier RSF
        /// </summary>
        /// <param name="FichierASegmenter">Fichier que l'on souhaite splitter</param>
        /// <param name="RepArchive">Répertoire de splittage</param>
        /// <returns>Retourne vrai si le fichier est formaté correctement, faux dans le cas contraire</returns>
        private static bool DecoupageFichierFactRSF(string FichierASegmenter, string RepArchive)
        {
            #region Déclaration

            // One typing object serves the whole file; the checks below read FormatCode, iLong and
            // iLongSus after the Typage call for the current line.
            ORSFType2009 Rsf = new ORSFType2009();
            StreamReader SRead1 = null;
            StreamWriter SWFacture = null;
            StreamWriter SWLOGnbrMontant = null;
            StreamWriter SWERReurMontant = null;
            StreamWriter SWNoONEntyNoLigne = null;

            string sFicNbrMontant = string.Empty;
            string sFicFacture = string.Empty;
            string sFicLog = string.Empty;
            string sFicErr = string.Empty;
            string sTypeFichier = string.Empty;

            #endregion

            #region Paramétrages

            // The input must equal one of the four names exactly, by ordinal comparison; if none
            // matches, every path stays empty, the first StreamWriter throws and the method
            // reports false through the catch.
            if (FichierASegmenter == MoteurPreface.FicRSFArchiveOriginal)
            {
                sFicNbrMontant = MoteurPreface.FicNoEntNoLigMontantFactInitial;
                sFicFacture = MoteurPreface.FicFactArchiveEpure;
                sFicLog = MoteurPreface.FicFactLogArchive;
                sFicErr = MoteurPreface.FicFactErrArchive;
                // sTypeFichier selects which MoteurPreface flag is set after the loop.
                sTypeFichier = "FactArchive";
            }
            if (FichierASegmenter == MoteurPreface.FicFactCompletInterface)
            {
                sFicNbrMontant = MoteurPreface.FicNoEntNoLigMontantFactComplet;
                sFicFacture = MoteurPreface.FicFactCompletEpure;
                sFicLog = MoteurPreface.FicFactLogComplet;
                sFicErr = MoteurPreface.FicFactErrComplet;
                sTypeFichier = "FactComplet";
            }
            if (FichierASegmenter == MoteurPreface.FicFactNewInterface)
            {
                sFicNbrMontant = MoteurPreface.FicNoEntNoLigMontantFactNew;
                sFicFacture = MoteurPreface.FicFactNewEpure;
                sFicLog = MoteurPreface.FicFactLogNew;
                sFicErr = MoteurPreface.FicFactErrNew;
                sTypeFichier = "FactNew";
            }
            if (FichierASegmenter == MoteurPreface.FicFactModifInterface)
            {
                sFicNbrMontant = MoteurPreface.FicNoEntNoLigMontantFactModif;
                sFicFacture = MoteurPreface.FicFactModifEpure;
                sFicLog = MoteurPreface.FicFactLogModif;
                sFicErr = MoteurPreface.FicFactErrModif;
                sTypeFichier = "FactModif";
            }

            #endregion

            #region Description

            try
            {
                SRead1 = new StreamReader(FichierASegmenter, Encoding.Default);
                // Création d'un fichier Facture épuré de ce qui n'est pas utile
                SWFacture = new StreamWriter(sFicFacture, false, Encoding.Default);
                // Création d'un fichier de Log
                SWLOGnbrMontant = new StreamWriter(sFicLog, false, Encoding.Default);
                // Création d'un fichier d'erreurs
                SWERReurMontant = new StreamWriter(sFicErr, false, Encoding.Default);
                // Création d'un fichier No d'enty No de ligne Montant
                SWNoONEntyNoLigne = new StreamWriter(sFicNbrMontant, false, Encoding.Default);

                // Nothing is ever appended to sb1, so the placeholder written from it below is a
                // line of 59 spaces.
                StringBuilder sb1 = new StringBuilder(255);
                string FactTempPourEnregEnTRop = string.Empty;
                // iNumligne counts non-blank lines and iNBRmontantTot those set aside; their
                // difference gives a line's position in the cleaned copy.
                int iNumligne = 0;
                int iNBRmontantTot = 0;
                int iCptNbreLigneMontant = 0;
                int iNBRmontantLUS = 0;
                // Becomes true once a 59-character line or the placeholder has been written, so at
                // most one placeholder is produced.
                bool BoolMntPlUsieurEnreg = false;
                // True only when the placeholder was written, which shifts every later position by
                // one.
                bool BoolMntAUneEnreg = false;
                // Carries the outcome of the last "ACTE" check to the following lines, including
                // lines of other types, until the next "ACTE" line sets it again.
                bool isEnregFiness = true;
                int iCptPosLigneMontant = 0;

                while ((FactTempPourEnregEnTRop = SRead1.ReadLine()) != null)
                {
                    // Blank lines are neither counted nor logged, so they do not shift positions.
                    if (FactTempPourEnregEnTRop.Trim() != string.Empty)
                    {
                        iNumligne++;

                        // Lines of 39 characters or fewer skip typing entirely and are logged and
                        // counted as set aside.
                        if (FactTempPourEnregEnTRop.Length > 39)  // La longueur minimum à tester de la Facture
                        {
                            Rsf.Typage(FactTempPourEnregEnTRop.Substring(0, 1));
                            // Copier les enregistrements std dans le fichier d'export
                            if (FactTempPourEnregEnTRop.Length == 59)
                            {
                                // 59 est la longeur de la facture standart, on l'ecrit directement dans le fichier sans traitement
                                SWFacture.WriteLine(FactTempPourEnregEnTRop);
                                BoolMntPlUsieurEnreg = true;
                            }
                            else
                            {
                                if (!BoolMntPlUsieurEnreg)
                                {
                                    // Written only when the first line longer than 39 characters
                                    // is not 59 long, so the cleaned copy still opens with a
                                    // 59-character line.
                                    SWFacture.WriteLine(sb1.ToString().PadLeft(59, ' '));
                                    BoolMntPlUsieurEnreg = true;
                                    BoolMntAUneEnreg = true;
                                }

                                /////////////////////////////////////////
                                ///// test enreg ACTE
                                /////////////////////////////////////////
                                if (Rsf.FormatCode == "ACTE")
                                {
                                    iCptNbreLigneMontant++;
                                    // The line passes this step if its length equals either length
                                    // known for its type.
                                    if ((Rsf.iLong == FactTempPourEnregEnTRop.Length) ||
                                        (Rsf.iLongSus == FactTempPourEnregEnTRop.Length))
                                    {
                                        //Regarder que les int équivalent bien avec la finess qui peut apparaitre dedans
                                        if (FactTempPourEnregEnTRop.Substring(1, 9) == Moteur.ChaineNoFiness)
                                        {
                                            isEnregFiness = true;

                                            if (BoolMntAUneEnreg == true)
                                            {
                                                iCptPosLigneMontant = iNumligne - iNBRmontantTot + 1;
                                            }
                                            else
                                                iCptPosLigneMontant = iNumligne - iNBRmontantTot;

                                            // Reassigning the line means the corrected text is
                                            // also what the cleaned copy receives further down.
                                            FactTempPourEnregEnTRop = CorrigerCaractereType(FactTempPourEnregEnTRop);
                                            // Fields: nine characters from index 30, the position,
                                            // one character from index 40, then everything from
                                            // index 78 to the end of the line.
                                            SWNoONEntyNoLigne.WriteLine(
                                                FactTempPourEnregEnTRop.Substring(30, 9) + ';' +
                                                iCptPosLigneMontant.ToString() + ';' +
                                                FactTempPourEnregEnTRop.Substring(40, 1) + ';' +
                                                FactTempPourEnregEnTRop.Substring(78));
                                        }
                                        else
                                        {
                                            // Logged with a seven-digit line number; the checks
                                            // that follow still count this line as set aside,
                                            // through the length test or the identifier test.
                                            SWERReurMontant.WriteLine
                                                ("Pb FINESS  ;{0};{1}",
                                                    iNumligne.ToString("0000000"), FactTempPourEnregEnTRop);

                                            isEnregFiness = false;
                                        }

                                    }
                                    else
                                    {
                                        // Indiquer que l'enregistrement n'est pas correcte si la ligne n'est pas bonne
                                        SWERReurMontant.WriteLine(
                                            "Pb enregistrement ACTE;{0};{1}",
                                            iNumligne.ToString("000000"), FactTempPourEnregEnTRop);
                                        // A length matching neither value also fails the iLong
                                        // test below, so the line is logged and counted as set
                                        // aside there as well.
                                        iNBRmontantLUS++;
                                        isEnregFiness = false;
                                    }
                                }

                                /////////////////////////////////////////
                                ///// test enreg Facture standard
                                /////////////////////////////////////////
                                if (Rsf.FormatCode == "FAC ")
                                {
                                    // Lines typed "FAC " reach here only when they are not 59
                                    // long; they are logged and counted as set aside.
                                    SWLOGnbrMontant.WriteLine(
                                        "Enreg par defaut II : ;{0};{1}",
                                        iNumligne.ToString("0000000"), FactTempPourEnregEnTRop);
                                    iNBRmontantTot++;
                                }
                                /////////////////////////////////////////////
                                ///// test longueur et premier caractere
                                /////////////////////////////////////////////
                                else if (Rsf.iLong != FactTempPourEnregEnTRop.Length)
                                {

                                    // Any line that is not "FAC " and whose length differs from
                                    // iLong lands here, including an "ACTE" line accepted above
                                    // through iLongSus.
                                    SWLOGnbrMontant.WriteLine(
                                        "Enreg par defaut I : Longueur recup {0} Longueur Constaté {1};{2};" + FactTempPourEnregEnTRop,
                                        Rsf.iLong, FactTempPourEnregEnTRop.Length,
                                        iNumligne.ToString("0000000"));
                                    iNBRmontantTot++;
                                }
                                else if (FactTempPourEnregEnTRop.Substring(1, 9) != Moteur.ChaineNoFiness)
                                {
                                    // The nine characters at indexes 1 to 9 must equal
                                    // Moteur.ChaineNoFiness for a line to be kept.
                                    SWLOGnbrMontant.WriteLine(
                                        "Enreg par defaut III : ;Num Ligne {0};Constaté {1} Attendue {2};" + FactTempPourEnregEnTRop,
                                        iNumligne.ToString("0000000"),
                                        FactTempPourEnregEnTRop.Substring(1, 9), Moteur.ChaineNoFiness);
                                    iNBRmontantTot++;
                                }
                                else if (isEnregFiness)
                                {
                                    // Copier les enregistrements dans le fichier d'export
                                    SWFacture.WriteLine(FactTempPourEnregEnTRop);
                                }
                                else
                                {
                                    // A line that passed every check is still set aside when the
                                    // last "ACTE" check failed, because isEnregFiness persists
                                    // between lines.
                                    iNBRmontantTot++;
                                }

                                // Runs for every line longer than 39 characters that is not 59
                                // long.
                                sb1.Remove(0, sb1.Length);
                            }
                        }
                        else
                        {
                            SWLOGnbrMontant.WriteLine(
                                "Longueur de la ligne inferieur à 39 : ;{0};{1}",
                                iNumligne.ToString("0000000"), FactTempPourEnregEnTRop);
                            iNBRmontantTot++;
                        }
                    }
                }

                // On test le log si il y a des actes manquant dans le fichier sortant
                if (iNBRmontantTot == iNumligne)
                {
                    if (sTypeFichier == "FactArchive")
                    {
                        MoteurPreface.BooleenTousEnregArchiveRejetes = true;
                    }
                    if (sTypeFichier == "FactComplet")
                    {
                        MoteurPreface.BooleenTousEnregCompletRejetes = true;
                    }
                    if (sTypeFichier == "FactNew")
                    {
                        MoteurPreface.BooleenTousEnregNewRejetes = true;
                    }
                    if (sTypeFichier == "FactModif")
                    {
                        MoteurPreface.BooleenTousEnregModifRejetes = true;
                    }
                }
                else
                {
                    // Each run writes its flag either way, so a value left by an earlier run is
                    // replaced.
                    if (sTypeFichier == "FactArchive")
                    {
                        MoteurPreface.BooleenTousEnregArchiveRejetes = false;
                    }
                    if (sTypeFichier == "FactComplet")
                    {
                        MoteurPreface.BooleenTousEnregCompletRejetes = false;
                    }
                    if (sTypeFichier == "FactNew")
                    {
                        MoteurPreface.BooleenTousEnregNewRejetes = false;
                    }
                    if (sTypeFichier == "FactModif")
                    {
                        MoteurPreface.BooleenTousEnregModifRejetes = false;
                    }
                }

                return true;
            }
            catch (Exception ee)
            {
                string strMessage;

                strMessage = "Problème lors de la création du fichier : ";
                strMessage += "\r\n\r\nConseil  : Le fichier est verrouillé par un autre logiciel.";
                strMessage = strMessage + Environment.NewLine + Environment.NewLine + ee.Message;
                // The title depends on the option held in Moteur; the hint about a locked file is
                // shown for any exception.
                if (Moteur.BooleenTraitementFicActesComplet == true)
                {
                    System.Windows.Forms.MessageBox.Show(strMessage, "OPTION ACTES COMPLETS",
                                                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(strMessage, "GESTION MONTANT",
                                                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                return false;
            }
            finally
            {
                // Closing in finally flushes the four writers and releases the input on success
                // and failure alike.
                if (SWFacture != null)
                    SWFacture.Close();
                if (SRead1 != null)
                    SRead1.Close();
                if (SWLOGnbrMontant != null)
                    SWLOGnbrMontant.Close();
                if (SWERReurMontant != null)
                    SWERReurMontant.Close();
                if (SWNoONEntyNoLigne != null)
                    SWNoONEntyNoLigne.Close();
            }

            #endregion
        }

        #endregion

        #region Corrections
        /// <summary>
        /// Corrige le 11ème caractère (type) d'un enregistrement
        /// </summary>
        /// <param name="enreg">Enregistrement sur Acte</param>
        /// <returns>le nouvel enregistrement</returns>
        static string CorrigerCaractereType(string enreg)
        {
            string s = string.Empty;
            string s1 = string.Empty;

            try
            {
                // Needs at least 12 characters: index 10 is the character corrected and index 11
                // supplies the replacement for characters not listed.
                s = enreg.Substring(10, 1);
                s1 = enreg.Substring(11, 1);
                // U and Q are kept. C and F, in either case, become Z, and V becomes F. Any other
                // character is replaced by the one at position 11.
                if ((s != "U") && (s != "Q"))
                {
                    System.Console.WriteLine("Le caractère avt correctn : " + s);
                    // Examples: "c" or "F" becomes "Z", "v" becomes "F", and "X" followed by "7"
                    // becomes "7"; the test against U and Q is case-sensitive, so a lowercase "u"
                    // takes the next character instead of being kept.
                    if ((s.ToUpper() != "C") && (s.ToUpper() != "F") && (s.ToUpper() != "V"))
                    {
                        s = s1;
                        System.Console.WriteLine("Le caractère après correctn : " + s);
                    }
                    else
                        if (s.ToUpper() == "V")
                            s = "F";   // F Facture, acte individuellement facturé
                        else
                            s = "Z";
                }
                // Remove then Insert swaps exactly one character, so the record keeps its length
                // and every later column stays in place.
                enreg = enreg.Remove(10, 1);
                enreg = enreg.Insert(10, s);
                return enreg;
            }
            catch (Exception ee)
            {
                // Any failure, such as a line shorter than 12 characters, leaves as a new
                // Exception carrying this message.
                throw new Exception("Problème correction 11ème caractère sur enreg : " + Environment.NewLine, ee.InnerException);
            }
        }

        #endregion
    }
}
