/*
 * Builds the anonymisation outputs and the delay file from the concatenated invoice file, and
 * copies inputs and results into the backup folders. creerFichierAnonymisation runs
 * Anonymisation.Initialiser, then the native routine through appelerAnonymisation, then
 * Anonymisation.CreaAnoInter, gestionDelais and Anonymisation.CreerFichierRSFAFinal, in that
 * order, and stops at the first failure. BackupFiles is called on its own. The static helpers
 * calculeDelai, libererDelaiDisposition and calculeAge2 build the fields written to the delay
 * file.
 */
namespace RsfaExport
{

    using System;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using App.Resources;
    using Quatevia.Pmsi.Lamda.Metier;
    using Quatevia.Pmsi.Lamda.Metier.Preface;
    using PrefaceSettings;
    using Preface = Quatevia.Pmsi.Lamda.Metier.Preface;
    using ProcessingStep = MedicalDataProcessing.ProcessingEngine.ProcessingStep;

    internal class RsfaProcessor
    {

        /// <summary>
        /// Binds to the export leclc of lecletc.dll with the cdecl convention. With no CharSet
        /// given, the strings are marshalled as ANSI. The caller treats 0 as success and any other
        /// value as an error code.
        /// </summary>
        [DllImport("lecletc.dll", EntryPoint = "leclc", CallingConvention = CallingConvention.Cdecl)]
        private static extern int AnonymiserPrefaceCore(string repTravail,
                                       string ficNomDatAiguillage,
                                       string ficNomDatSortie,
                                       string ficNomDatAce,
                                       string ficNomDatAcePreface,
                                       string ficType,
                                       string ficSchema,
                                       string ficParma);

        /// <summary>
        /// Returns true only when every step succeeds. A failed native call shows its own message,
        /// and so does gestionDelais. A false from CreerFichierRSFAFinal is passed on with no
        /// message.
        /// </summary>
        public static bool creerFichierAnonymisation()
        {
            Preface.Anonymisation.Initialiser();

            Suivi.DateHeureDebut = DateTime.Now;
            // Each tracked step sets DateHeureDebut and then calls RenseigneInit with the step
            // number, window name and running label. The matching Renseigne, with the finished
            // label, follows only when the step succeeds.
            Suivi.RenseigneInit(Convert.ToInt32(ProcessingStep.TraitementCreaFicAnonymisation), Preface.Constantes.NomFenetreTraitementCreaFicAnonymisation, Preface.Constantes.NomTraitementEnCoursCreaFicAnonymisation);

            int retCode;
            // Arguments are matched to the native signature by position, not by name; for example,
            // FicFactConcatene is passed as ficNomDatAiguillage.
            if ((retCode = appelerAnonymisation(
                                RepPreface.RepTravailPreface,
                                MoteurPreface.FicFactConcatene,
                                Preface.FichierPreface.FichierPreface.FichierAceAiguillageEncode,
                                Preface.FichierPreface.FichierPreface.FichierAnoAiguillageEncode,
                                Preface.FichierPreface.FichierPreface.FichierAnoAceEncode,
                                Preface.FichierPreface.FichierPreface.nomFicCorrespondance,
                                Quatevia.Pmsi.Lamda.Preface.MoteurPreface.SchemaPref,
                                Preface.FichierPreface.FichierPreface.FichierParmaEncode)) != 0)
            {
                // A 99 returned by the native routine itself is also not reported. Every other
                // non-zero code is shown together with the concatenated file path.
                if (retCode != 99) //message déjà affiché
                {
                    string message = "Une erreur est apparue pendant la génération de l'anonymisation\n\n"
                                   + "Concaténation : " + MoteurPreface.FicFactConcatene + "\n";
                    message = message + "Répertoire :V5/Encodage/Travail\n" + "Code Erreur :" + retCode;

                    MessageBox.Show(message, Quatevia.Pmsi.Lamda.Lamda.NOM_APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                return false;
            }

            Suivi.Renseigne(Convert.ToInt32(ProcessingStep.TraitementCreaFicAnonymisation), Preface.Constantes.NomFenetreTraitementCreaFicAnonymisation, Preface.Constantes.NomTraitementTermineCreaFicAnonymisation);

            Suivi.DateHeureDebut = DateTime.Now;
            Suivi.RenseigneInit(Convert.ToInt32(ProcessingStep.TraitementCreaFicAnoHosp), Preface.Constantes.NomFenetreTraitementCreaFicAnoHosp, Preface.Constantes.NomTraitementEnCoursCreaFicAnoHosp);

            Quatevia.Pmsi.Lamda.Metier.Preface.Anonymisation.CreaAnoInter(MoteurPreface.FicFactConcatene);

            Suivi.Renseigne(Convert.ToInt32(ProcessingStep.TraitementCreaFicAnoHosp), Preface.Constantes.NomFenetreTraitementCreaFicAnoHosp, Preface.Constantes.NomTraitementTermineCreaFicAnoHosp);

            //Calcul des délais
            Suivi.DateHeureDebut = DateTime.Now;
            Suivi.RenseigneInit(Convert.ToInt32(ProcessingStep.TraitementCalculDelais), Preface.Constantes.NomFenetreTraitementCalculDelais, Preface.Constantes.NomTraitementEnCoursCalculDelais);
            // gestionDelais reports its own errors; a failed delay computation stops the processing.
            if (!gestionDelais())
                return false;
            // Reached only when gestionDelais returned true, so no finished label is recorded for
            // a failed delay step.
            Suivi.Renseigne(Convert.ToInt32(ProcessingStep.TraitementCalculDelais), Preface.Constantes.NomFenetreTraitementCalculDelais, Preface.Constantes.NomTraitementTermineCalculDelais);

            //Création du FICRSFAFINAL
            if (Preface.Anonymisation.CreerFichierRSFAFinal() == false)
                return false;

            return true;
        }

        /// <summary>
        /// Turns any exception from the native call into the code 99 after showing a message box.
        /// This covers DllNotFoundException or EntryPointNotFoundException when the library or its
        /// export cannot be loaded.
        /// </summary>
        private static int appelerAnonymisation(string repTravail,
                                       string ficNomDatAiguillage,
                                       string ficNomDatSortie,
                                       string ficNomDatAce,
                                       string ficNomDatAcePreface,
                                       string ficType,
                                       string ficSchema,
                                       string ficParma)
        {
            string message;

            try
            {
                return AnonymiserPrefaceCore(repTravail, ficNomDatAiguillage, ficNomDatSortie, ficNomDatAce, ficNomDatAcePreface, ficType, ficSchema, ficParma);
            }
            catch (Exception ex)
            {
                // The message is put together from DecryptResourceString lookups placed around the
                // ficNomDatAiguillage path, followed by the exception text.
                message = NativeJitHook.DecryptResourceString(230110) + ficNomDatAiguillage + NativeJitHook.DecryptResourceString(230310);
                message += NativeJitHook.DecryptResourceString(230316);
                message = message + Environment.NewLine + Environment.NewLine + ex.Message;
                MessageBox.Show(message, NativeJitHook.DecryptResourceString(230374), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return 99;
            }
        }

        /// <summary>
        /// Each destination is SauvIn, SauvOut or RepLogPreface joined with
        /// ChaineRacineNomTraitement and a fixed name, so those folder paths need a trailing
        /// separator. Apart from the log files, no copy overwrites: an existing destination throws.
        /// The catch then shows one message and returns false, and the files copied before the
        /// failure stay in place.
        /// </summary>
        public static bool BackupFiles()
        {
            string ficErr;
            string[] stPhasePmsiLs;

            try
            {

                // The original archive file is always copied, while the two interface files are
                // copied only when their paths are non-empty.
                File.Copy(MoteurPreface.FicRSFArchiveOriginal, RepPreface.SauvIn + Quatevia.Pmsi.Lamda.Metier.Moteur.ChaineRacineNomTraitement + Preface.FichierPreface.FichierPreface.FichierInitialSansEntreeNiLigne);
                if (!string.IsNullOrEmpty(MoteurPreface.FicFactNewInterface))
                    File.Copy(MoteurPreface.FicFactNewInterface, RepPreface.SauvIn + Quatevia.Pmsi.Lamda.Metier.Moteur.ChaineRacineNomTraitement + Preface.FichierPreface.FichierPreface.FichierInitialAvecEntreeNiLigneMiseAJour);

                if (!string.IsNullOrEmpty(MoteurPreface.FicFactModifInterface))
                    File.Copy(MoteurPreface.FicFactModifInterface, RepPreface.SauvIn + Quatevia.Pmsi.Lamda.Metier.Moteur.ChaineRacineNomTraitement + Preface.FichierPreface.FichierPreface.FichierInitialAvecEntreeNiLigneModif);

                //Copier les fichiers d'épure dans rep Sauvin
                if (File.Exists(MoteurPreface.FicFactArchiveEpure))
                    File.Copy(MoteurPreface.FicFactArchiveEpure, RepPreface.SauvIn + Quatevia.Pmsi.Lamda.Metier.Moteur.ChaineRacineNomTraitement + Preface.FichierPreface.FichierPreface.FichierEpurationOrigine);

                // Each épure file is copied only when it exists, so a missing one is not an error.
                if (File.Exists(MoteurPreface.FicFactNewEpure))
                    File.Copy(MoteurPreface.FicFactNewEpure, RepPreface.SauvIn + Quatevia.Pmsi.Lamda.Metier.Moteur.ChaineRacineNomTraitement + Preface.FichierPreface.FichierPreface.FichierEpurationMiseAJour);

                if (File.Exists(MoteurPreface.FicFactModifEpure))
                    File.Copy(MoteurPreface.FicFactModifEpure, RepPreface.SauvIn + Quatevia.Pmsi.Lamda.Metier.Moteur.ChaineRacineNomTraitement + Preface.FichierPreface.FichierPreface.FichierEpurationModif);

                ficErr = RepPreface.RepLogPreface + Quatevia.Pmsi.Lamda.Metier.Moteur.ChaineRacineNomTraitement + Preface.FichierPreface.FichierPreface.FchierErreurEpureEncodage;
                // This copy has no existence check, so a missing FicFactErr ends the backup with
                // the error message.
                File.Copy(MoteurPreface.FicFactErr, ficErr);

                //Résultat IRSF finale dans sauvout
                File.Copy(MoteurPreface.FicRSFAFinal, RepPreface.SauvOut + Quatevia.Pmsi.Lamda.Metier.Moteur.ChaineRacineNomTraitement + Preface.FichierPreface.FichierPreface.FichierRSFAEncode);
                File.Copy(MoteurPreface.FicAnoAce, RepPreface.SauvOut + Quatevia.Pmsi.Lamda.Metier.Moteur.ChaineRacineNomTraitement + Preface.FichierPreface.FichierPreface.FichierAnoAceEncode);

                //Copie dans sauvOut des fichiers log
                stPhasePmsiLs = Directory.GetFiles(RepPreface.RepLogPreface, "*.log");
                // Every *.log file in the log folder is copied to SauvOut under its own name,
                // replacing any file of that name already there.
                foreach (string chFic in stPhasePmsiLs)
                {
                    copieFichier(RepPreface.SauvOut, chFic);
                }

                return true;
            }
            catch (Exception ex)
            {
                string message = "Une erreur est apparue pendant la copie dans le dossier des résultats :\n\n";
                message += "- Fichier servant aux contrôles et à l'export\n";
                message += "- Fichiers entrée\n";
                message += "- Avertissements de délais\n";
                message += "- Journal des évènements\n";
                message = message + Environment.NewLine + Environment.NewLine + ex.Message;

                MessageBox.Show(message, Quatevia.Pmsi.Lamda.Lamda.NOM_APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

        }

        /// <summary>
        /// nomRepAS is joined to the file name by plain concatenation, so it must end with a
        /// separator. An existing destination file is overwritten.
        /// </summary>
        private static void copieFichier(string nomRepAS, string nomFicIn)
        {
            FileInfo f = new FileInfo(nomFicIn);

            File.Copy(f.FullName, nomRepAS + f.Name, true);
        }

        /// <summary>
        /// Calculee les délais de mise à disposition corrigés des délais supplementaires
        /// Créer le fichier fichierDelaisSup
        /// </summary>
        private static bool gestionDelais()
        {
            // One ORSFType2009 object is reused for every line. After Typage is called on the
            // line's first character, FormatCode and the iPosDat offsets are read to parse that
            // line.
            commun.facture.ORSFType2009 RSFACe = new commun.facture.ORSFType2009();

            // The delay file is created or truncated before the input is read. Both streams are
            // closed in the finally block.
            StreamWriter fichierDelaisSup = new StreamWriter(MoteurPreface.FicFactDelais, false, System.Text.Encoding.Default);
            StreamReader FichierRSFACE = new StreamReader(MoteurPreface.FicFactConcatene, System.Text.Encoding.Default);

            string ligneRSFACE = String.Empty;
            string dateFinSej = String.Empty;
            string dateNaiss = String.Empty;

            string dateAccident = String.Empty;
            string dateTransfert = String.Empty;
            string dateContrInfirm = String.Empty;
            string dateContrBio = String.Empty;

            try
            {

                while ((ligneRSFACE = FichierRSFACE.ReadLine()) != null)
                {
                    // Blank lines and lines of 39 characters or fewer produce no output line, so
                    // output lines do not match input lines one to one.
                    if (!ligneRSFACE.Trim().Equals(string.Empty) && ligneRSFACE.Length > AppConstants.RsfaFieldLimits.longueurMinRSFACE)
                    {
                        RSFACe.Typage(ligneRSFACE.Substring(0, 1));
                        // An A line sets dateFinSej, which all following lines use as the start
                        // date until the next A line. Lines before the first A line see an empty
                        // dateFinSej, so their delays come out as five spaces.
                        if (RSFACe.FormatCode == "A")
                        {
                            // Each date is read as 8 characters at its offset. If a line is too
                            // short for an offset, Substring throws, and the catch shows a message
                            // and returns false; lines already written stay in the file.
                            dateFinSej = ligneRSFACE.Substring(RSFACe.iPosDat1, 8);
                            dateNaiss = ligneRSFACE.Substring(RSFACe.iPosDat2, 8);

                            dateAccident = string.Empty;
                            dateTransfert = string.Empty;
                            dateContrInfirm = string.Empty;
                            dateContrBio = string.Empty;

                            fichierDelaisSup.WriteLine(calculeAge2(dateNaiss, dateFinSej));
                        }

                        //Délai supplementaire à mise en disposition pour facture         
                        else if (RSFACe.FormatCode == "V0121" || RSFACe.FormatCode == "V0221")
                        {
                            // calculeDelai(dateFinSej, x) gives x minus dateFinSej in days. The
                            // libererDelaiDisposition suffix uses the same date that is read here.
                            dateNaiss = ligneRSFACE.Substring(RSFACe.iPosDat1, 8);

                            fichierDelaisSup.WriteLine(calculeDelai(dateFinSej, dateNaiss)
                                                       + libererDelaiDisposition(dateNaiss));
                        }

                        else if (RSFACe.FormatCode == "R11%")
                        {
                            dateNaiss = ligneRSFACE.Substring(RSFACe.iPosDat1, 8);
                            dateAccident = ligneRSFACE.Substring(RSFACe.iPosDat2, 8);
                            dateTransfert = ligneRSFACE.Substring(RSFACe.iPosDat3, 8);
                            dateContrInfirm = ligneRSFACE.Substring(RSFACe.iPosDat4, 8);
                            dateContrBio = ligneRSFACE.Substring(RSFACe.iPosDat5, 8);

                            // The five delays are laid out by a format string fetched with
                            // DecryptResourceString.
                            fichierDelaisSup.WriteLine(NativeJitHook.DecryptResourceString(231166),
                                                        calculeDelai(dateFinSej, dateNaiss),
                                                        calculeDelai(dateFinSej, dateAccident),
                                                        calculeDelai(dateFinSej, dateTransfert),
                                                        calculeDelai(dateFinSej, dateContrInfirm),
                                                        calculeDelai(dateFinSej, dateContrBio));
                        }

                        else
                        {
                            dateNaiss = ligneRSFACE.Substring(RSFACe.iPosDat1, 8);
                            fichierDelaisSup.WriteLine(calculeDelai(dateFinSej, dateNaiss));
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                string message = "Une erreur est apparue pendant la gestion des délais supplémentaires\n\n";
                message = message + Environment.NewLine + Environment.NewLine + ex.Message;
                MessageBox.Show(message, Quatevia.Pmsi.Lamda.Lamda.NOM_APPLICATION, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                if (FichierRSFACE != null) FichierRSFACE.Close();
                if (fichierDelaisSup != null) fichierDelaisSup.Close();
            }
        }

        /// <summary>
        /// Delai entre la mise en disposition des informations et la fin du séjour
        /// </summary>
        /// <param name="dateFinSej">AAAAMMJJ</param>
        public static string libererDelaiDisposition (string dateFinSej)
        {
            // Parses the eight characters as yyyyMMdd with the invariant culture. On success the
            // result is Moteur.SeparateurEnvoiLot followed by the four-digit year and the
            // two-digit month, so year Y and month 3 give the separator, then Y, then 03.
            DateTime dateHosp;
            DateTime dateDebDispo = new DateTime(2015, 10, 07);
            if (DateTime.TryParseExact(dateFinSej,"yyyyMMdd",System.Globalization.CultureInfo.InvariantCulture,System.Globalization.DateTimeStyles.None,out dateHosp))
            {
                if ( dateHosp >= dateDebDispo)
                    return Moteur.SeparateurEnvoiLot + dateHosp.Year.ToString() + dateHosp.Month.ToString("d2");
                else
                    return Moteur.SeparateurEnvoiLot + dateHosp.Year.ToString() + dateHosp.Month.ToString("d2");

            }
            // Any input that does not parse, an empty one included, gets the separator followed by
            // a fixed suffix instead of a year and month.
            return Moteur.SeparateurEnvoiLot + "av" + "07" + "10";
        }

        /// <summary>
        /// calcul d'une différence avec format imposé (5car)
        /// </summary>
        /// <param name="strDateDeb">AAAAMMJJ</param>
        /// <param name="strDateFin">AAAAMMJJ</param>
        public static string calculeDelai(string strDateDeb, string strDateFin)
        {
            // Both strings must parse as yyyyMMdd. The result is the number of whole days from
            // strDateDeb to strDateFin, clamped to the range -9999 to 99999 and right-aligned in
            // five characters.
            DateTime dateDeb;
            DateTime dateFin;

            if (DateTime.TryParseExact(strDateFin, "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture,System.Globalization.DateTimeStyles.None, out dateFin))
            {
                if (DateTime.TryParseExact(strDateDeb, "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture,
                    System.Globalization.DateTimeStyles.None, out dateDeb))
                {
                    TimeSpan t = dateFin - dateDeb;
                    int nbJours = 0;
                    //-9999 inclus ==> 5 car
                    if (t.Days < -9999)
                        nbJours = -9999;
                    else if (t.Days > 99999)
                        nbJours = 99999;
                    else
                        nbJours = t.Days;

                    // A 30-day difference gives "   30", an end 10 days before the start gives "
                    // -10", and 123456 days is clamped to "99999".
                    return nbJours.ToString().PadLeft(5);
                }
            }

            // If either date fails to parse, the field is five spaces, which keeps the fixed
            // width.
            return "".PadLeft(5);
        }

        private static string calculeAge2(string dateNaiss, string dateHosp)
        {
            string age;

            try
            {

                // Both strings are read with the day in characters 0–1, the month in 2–3 and the
                // year in 4–7. A short string, non-digits or an impossible date throw and end in
                // ERNUM.
                DateTime dNaiss = new DateTime(Convert.ToInt32(dateNaiss.Substring(4, 4)),
                    Convert.ToInt32(dateNaiss.Substring(2, 2)), Convert.ToInt32(dateNaiss.Substring(0, 2)));
                DateTime dFinHosp = new DateTime(Convert.ToInt32(dateHosp.Substring(4, 4)),
                    Convert.ToInt32(dateHosp.Substring(2, 2)), Convert.ToInt32(dateHosp.Substring(0, 2)));

                // Two dates 40 years apart, where dateHosp falls in month 3 and dateNaiss in month
                // 6, give 40 here and then 39 after the decrement below.
                int anneeAge = dFinHosp.Year - dNaiss.Year;

                // jour de naissance pas encore atteint
                if (dFinHosp.Month < dNaiss.Month || ((dFinHosp.Month == dNaiss.Month) && dFinHosp.Day < dNaiss.Day))
                    anneeAge--;

                // Above 999 gives CC999, negative gives ANNEE, 1 to 999 gives the age padded to
                // three digits (7 becomes 007), and 0 gives CC000.
                if (anneeAge > 999)
                    age = "CC999";
                else if (anneeAge < 0)
                    age = "ANNEE";
                else if (anneeAge > 0)
                    age = anneeAge.ToString().PadLeft(3, '0');
                else
                    age = "CC000";
            }
            catch
            {
                // The bare catch turns any failure, null input included, into ERNUM, so this
                // method does not throw.
                age = "ERNUM";
            }
            return age;
        }

    }
}
