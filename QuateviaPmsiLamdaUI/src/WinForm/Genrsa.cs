/*
 * Runs a two-step GENRSA workflow as a dialog. Step one starts the external HAD_GENRSA.exe found
 * beside the application, then shows the timestamp of the input archive it finds. Step two
 * consolidates through MoteurGenrsa.Lancer and reports the outcome. The form keeps almost no state
 * of its own: results travel through static members of Moteur, MoteurGenrsa, Suivi and
 * Directories, and settings live in the Lamda configuration file and in a per-user
 * Lamda-GENRSA.ini. Genrsa_Load must run first, because it creates iniUI and the working folders
 * that the settings and extraction handlers rely on. Consolidation sets
 * MoteurGenrsa.BooleenTraitementOK and Moteur.BooleenTraitementReussi, which export, ePOP sending
 * and the status bar read afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using Quatevia.Pmsi.Lamda.Metier.Genrsa;
using QUATEVIA.API.PP.COMMUN.MAGIC;
using Quatevia.Pmsi.Utils.Outils;
using System.Diagnostics;
using Quatevia.Pmsi.Commun.Ini;
using Quatevia.Pmsi.Commun;
using Quatevia.Pmsi.Lamda.Metier;
using Quatevia.Pmsi.Lamda.Metier.Archive;
using Quatevia.Pmsi.Lamda.Metier.Epop;
using Quatevia.ePOP3.UI;
using Quatevia.ePOP3;

namespace Quatevia.Pmsi.Lamda.UI.WinForm
{
    /// <summary>
    /// Form holding the extraction and consolidation steps. Its handlers are wired in
    /// InitializeComponent, and it must be shown with an owner (see Genrsa_Load).
    /// </summary>
    public class Genrsa : Form
    {
        /// <summary>
        /// Rebuilt from its saved file on each LancerEpop call, so the ePOP settings in force at
        /// send time are the ones used.
        /// </summary>
        EPOPClientConfiguration _configclientepop;
        /// <summary>
        /// Reads and writes the Lamda configuration file named by Moteur.FichierConfigLamda. It
        /// stays null until Genrsa_Load runs, so every handler that touches it depends on the form
        /// having loaded.
        /// </summary>
        IniFile iniUI;

        public Genrsa()
        {
            // Creates the controls and hooks every event handler. Saved settings are read later,
            // in Genrsa_Load.
            InitializeComponent();
        }

        private void Genrsa_Load(object sender, EventArgs e)
        {
            // Owner is dereferenced here, so the form must be opened with an owner, for example
            // ShowDialog(owner). Without one this line throws a NullReferenceException.
            this.Icon = this.Owner.Icon;
            this.CenterToParent();
            iniUI = new IniFile(Moteur.FichierConfigLamda);
            //Répertoire de travail FINESS
            if (!System.IO.Directory.Exists(Directories.SvgLamdaGenrsa))
            {
                // Both working folders are created before AfficheInfoFichierEntree looks for
                // input, so a first run finds empty folders instead of missing ones.
                System.IO.Directory.CreateDirectory(Directories.SvgLamdaGenrsa);
            }
            if (!System.IO.Directory.Exists(Directories.SvgGenrsaConsolidee))
            {
                System.IO.Directory.CreateDirectory(Directories.SvgGenrsaConsolidee);
            }
            lblFichierEntree.Text = AfficheInfoFichierEntree();

            //Récupération du répertoire de sauvegarde
            tbDossierSauv.Text = iniUI.Lit("GENRSA", "RepertoireFinalGENRSA");
            // The value is the text written by bool.ToString in GestionRepertoireDefaut. An empty
            // key means it was never saved and selects the default folder. Any text other than
            // True or False makes Convert.ToBoolean throw a FormatException out of Load.
            string R = iniUI.Lit("GENRSA", "UtilisationRepDefaut");

            if (R != string.Empty)
            {
                Moteur.UtilisationRepDefaut = Convert.ToBoolean(R);
            }
            else
            {
                Moteur.UtilisationRepDefaut = true;
            }
            // The designer starts the box checked, so assigning false here raises CheckedChanged,
            // which already runs GestionRepertoireDefaut. The explicit call below covers an
            // unchanged value, where no event fires.
            chbRepDefaut.Checked = Moteur.UtilisationRepDefaut;

            GestionRepertoireDefaut();

            //Récupération signature
            tbFicSig.Text = iniUI.Lit("GENRSA", "FichierSignature");

            //5% autorisé?
            AfficheAutorisation5PourCent();

            //Récupération du no FINESS
            CinqPourCent.RecupFiness();
        }

        private void btDossSauv_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog fbd = new FolderBrowserDialog();
            fbd.Description = "Localisation du dossier des archives GENRSA consolidées";
            // The browser opens on the current folder only when one is set; otherwise the dialog
            // picks its own start.
            if (tbDossierSauv.Text != string.Empty)
            {
                fbd.SelectedPath = tbDossierSauv.Text;
            }

            DialogResult resultat = fbd.ShowDialog(this);
            // Any result other than Cancel accepts the selection.
            if (resultat != DialogResult.Cancel)
            {
                tbDossierSauv.Text = fbd.SelectedPath;
            }

            // An empty box is not written, so the saved key keeps its old value. The engine value
            // is then read back from the INI, so it always equals what is stored rather than the
            // text box.
            if (tbDossierSauv.Text != string.Empty)
            {
                iniUI.Ecrit("GENRSA", "RepertoireFinalGENRSA", tbDossierSauv.Text);
            }
            MoteurGenrsa.DossSauvGENRSA = iniUI.Lit("GENRSA", "RepertoireFinalGENRSA");
        }

        private void btFicSgn_Click(object sender, EventArgs e)
        {
            OpenFileDialog ouvrir = new OpenFileDialog();
            ouvrir.Filter = "Fichiers archive finess *.xml.epmsi.mz|*.xml.epmsi.mz|All files (*.*)|*.*";
            // FilterIndex is 1-based, so 2 preselects the All files entry rather than the archive
            // pattern.
            ouvrir.FilterIndex = 2;
            ouvrir.Title = "Veuillez préciser le fichier archive définitif *.xml.epmsi.mz";

            if (ouvrir.ShowDialog() == DialogResult.OK)
            {
                tbFicSig.Text = ouvrir.FileName;
            }

            // Same persist-then-read-back pattern as the save folder: the engine takes the stored
            // value.
            if (tbFicSig.Text != string.Empty)
            {
                iniUI.Ecrit("GENRSA", "FichierSignature", tbFicSig.Text);
            }
            MoteurGenrsa.FichierSignatureArchiveEpmsi = iniUI.Lit("GENRSA", "FichierSignature");
        }

        private void btEraseDossSauv_Click(object sender, EventArgs e)
        {
            tbDossierSauv.Text = string.Empty;
            // Clearing writes an empty value and clears MoteurGenrsa.DossSauvGENRSA, so the next
            // run falls back on the default folder.
            iniUI.Ecrit("GENRSA", "RepertoireFinalGENRSA", string.Empty);
            MoteurGenrsa.DossSauvGENRSA = string.Empty;
        }

        private void btErsaseFicSgn_Click(object sender, EventArgs e)
        {
            tbFicSig.Text = string.Empty;
            // MoteurGenrsa.FichierSignatureArchiveEpmsi is not cleared here; Moteur.LireParametrage
            // reads the emptied key again at the start of each run.
            iniUI.Ecrit("GENRSA", "FichierSignature", string.Empty);
        }

        private void btnTraiter_Click(object sender, EventArgs e)
        {
            // Reset first so that any early return below reaches the finally block as a failure
            // and shows the interrupted status.
            Moteur.BooleenTraitementReussi = false;
            try
            {
                // Selects GENRSA rather than PREFACE for the shared Moteur code before it is
                // initialised.
                Moteur.BooleenTraitementGENRSA = true;
                Moteur.BooleenTraitementPREFACE = false;
                this.Cursor = Cursors.WaitCursor;
                sbInfo.Text = "Traitement en cours...";
                // Lets the wait cursor and status text paint before the long synchronous work
                // blocks the UI thread.
                Application.DoEvents();

                // A false return leaves through the finally block with the failure status; no
                // message is shown here.
                if (Moteur.InitialiserMoteur() == false) { return; }

                // Set after InitialiserMoteur, so whatever initialisation left in these flags is
                // overridden for this run.
                Moteur.BooleenRetransmission = false;
                Moteur.BooleenTraitementReussi = false;

                // Suivi must point at this form's progress bar and label before VerifierSaisie and
                // Lancer report through it.
                Suivi.ProgressBarMainForm = this.progressBar1;
                Suivi.MsgLabel = this.lblMessage;
                Suivi.Init();

                if (Moteur.VerifierSaisie() == false) { return; }

                try
                {
                    // Outcomes are as follows. Lancer true with differences found means success.
                    // Lancer true without differences shows the nothing-to-consolidate message and
                    // fails. Lancer false shows the blocking-error message, unless ArretConsolid
                    // is set, in which case the stop is handled below without that message.
                    if (MoteurGenrsa.Lancer())
                    {
                        MoteurGenrsa.BooleenTraitementOK = true;
                        if (MoteurGenrsa.BooleenRechercheDifferencesOK)
                        {
                            MoteurGenrsa.BooleenTraitementOK = true;
                        }
                        else
                        {
                            MoteurGenrsa.BooleenTraitementOK = false;
                            MessageBox.Show("Aucun résumé de séjour HAD détecté en erreur.\nAucune consolidation ne sera effectuée.", "Confirmation", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                    else
                    {
                        MoteurGenrsa.BooleenTraitementOK = false;
                        if (MoteurGenrsa.ArretConsolid == false)
                            MessageBox.Show("Au moins une autre erreur bloque le traitement.\r\nAucune consolidation des archives GENRSA ne sera effectuée.", "Confirmation", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }

                    // Checked before BooleenTraitementOK, so a stop interrupts the progress
                    // display instead of marking the run as erroneous.
                    if (MoteurGenrsa.ArretConsolid)
                    {
                        Suivi.InterrompreProgression();
                        return;
                    }

                    if (MoteurGenrsa.BooleenTraitementOK == false)
                    {
                        Quatevia.Pmsi.Lamda.Metier.Suivi.TraitementErrone();
                        return;
                    }

                    // The only path that sets Moteur.BooleenTraitementReussi, which export and the
                    // finally block test.
                    if (MoteurGenrsa.BooleenTraitementOK && MoteurGenrsa.BooleenRechercheDifferencesOK)
                    {
                        Quatevia.Pmsi.Lamda.Metier.Suivi.TraitementFini("Traitement du fichier GENRSA terminé.");
                        Moteur.BooleenTraitementReussi = true;
                        MessageBox.Show("Traitement du fichier GENRSA terminé.", "Confirmation", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                catch (Exception ex)
                {
                    string msg;
                    string titre;

                    // Errors from the consolidation itself are reported with the advice to keep
                    // the software folder. The handler then returns normally, and the finally
                    // block shows the failure status.
                    msg = "Une erreur est survenue pendant le traitement." + System.Environment.NewLine + System.Environment.NewLine;
                    msg = msg + ex.Message + System.Environment.NewLine;
                    msg = msg + "Sauvegardez le répertoire du logiciel pour conserver les informations de débogage" + "\r\n";
                    titre = "Erreur GENRSA";

                    MessageBox.Show(msg, titre, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                return;
            }
            catch (Exception Ex)
            {
                // Catches errors from initialisation, input checks or Suivi set-up, which run
                // outside the inner try.
                string msg;
                string titre;

                msg = "Une erreur est survenue pendant le traitement." + System.Environment.NewLine + System.Environment.NewLine;
                msg = msg + Ex.Message;
                titre = "Erreur GENRSA";
                MessageBox.Show(msg, titre, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            finally
            {
                // Runs on every exit, including early returns, so the cursor is always restored.
                // The status text depends only on BooleenTraitementReussi.
                if (Moteur.BooleenTraitementReussi)
                {
                    sbInfo.Text = "Traitement réussi.";
                    this.Cursor = Cursors.Default;
                    Application.DoEvents();
                }
                else
                {
                    this.Cursor = Cursors.Default;
                    sbInfo.Text = "Traitement interrompu, échec ou en erreur.";
                    Application.DoEvents();
                }
            }
        }

        //Affiche le fichier rapport
        private void btnRapport_Click(object sender, EventArgs e)
        {
            AfficheFichier(Rapports.FicRapportFinal);
        }

        //Exporte le lot des fichiers en sortie du traitement GENRSA
        private void btnExporter_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog fbd = null;
            string titre = "Confirmation";
            sbInfo.Text = "Export en cours...";
            try
            {
                // Export is refused unless the last consolidation in this session reached the
                // success branch of btnTraiter_Click.
                if (!Moteur.BooleenTraitementReussi)
                {
                    MessageBox.Show("Aucun traitement à exporter", titre, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    sbInfo.Text = "Export interrompu.";
                    return;
                }

                fbd = new FolderBrowserDialog();

                // When the run was not OK or the export file is missing, nothing further happens
                // and the status bar keeps the in-progress text.
                if (MoteurGenrsa.BooleenTraitementOK == true && File.Exists(MoteurGenrsa.FichierExport))
                {
                    fbd.Description = "Localisation du dossier où seront archivées les informations sélectionnées";
                    DialogResult resultat = fbd.ShowDialog(this);
                    if (resultat != DialogResult.Cancel)
                    {
                        //Test si le dossier sélectionné n'est pas le dossier de travail du logciel
                        string DossierSelectionne = fbd.SelectedPath + "\\";

                        // The warning does not stop the export; execution continues with the
                        // chosen folder.
                        if (DossierSelectionne.StartsWith(Directories.Demarrage))
                        {
                            MessageBox.Show("Attention : le répertoire choisi doit être différent du répertoire du logiciel." + "\r\n\r\n" + "Utiliser un autre répertoire de destination.", titre, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }

                        string FicExp;
                        string CheminExp;

                        // The name root depends on Moteur.ChangementNoFiness. CheminExp serves
                        // only the overwrite check, since Export.ExportBasket receives the folder
                        // and MoteurGenrsa.FichierExport.
                        if (Moteur.ChangementNoFiness == true)
                        {
                            FicExp = Moteur.ChaineRacineNomTraitementEnvoi + Directories.Extension;
                            CheminExp = DossierSelectionne + FicExp;
                        }
                        else
                        {
                            FicExp = Moteur.ChaineRacineNomTraitement + Directories.Extension;
                            CheminExp = DossierSelectionne + FicExp;
                        }
                        if (File.Exists(CheminExp))
                        {
                            // Answering No cancels the export; Yes continues and lets the export
                            // write over the existing file.
                            if (MessageBox.Show("Attention un fichier du même nom a été sélectionné, il sera écrasé. Pour éviter ce désagrément utiliser un autre répertoire de destination", titre, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                            {
                                sbInfo.Text = "Export interrompu.";
                                return;
                            }
                        }
                        bool retour = Export.ExportBasket(DossierSelectionne, MoteurGenrsa.FichierExport);
                        // A false return from ExportBasket shows nothing and leaves the status
                        // text unchanged.
                        if (retour)
                        {
                            MessageBox.Show("Le fichier " + FicExp + " a été crée avec succès dans le répertoire " + DossierSelectionne, titre, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            sbInfo.Text = "Export terminé.";
                        }
                    }
                }
            }
            catch (Exception E)
            {
                sbInfo.Text = "Export interrompu.";
                MessageBox.Show("Une erreur est survenue pendant l'export.\r\n\r\n" + E.Message, titre, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        //Envoi des informations dans ePop
        private void btnAjoutPanierEpop_Click(object sender, EventArgs e)
        {
            // The designer creates this button hidden. When it is clicked, it still requires the
            // consolidation flag first.
            if (MoteurGenrsa.BooleenTraitementOK)
            {
                this.LancerEpop();
            }
            else
            {
                MessageBox.Show("Lancer la consolidation GENRSA avant !");
            }
        }

        //Quitter
        private void btnQuitter_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btLancerGENRSA_Click(object sender, EventArgs e)
        {

            string R, FichierDest, sAppPreface;
            System.Diagnostics.ProcessStartInfo proc = null;

            // The launcher is expected beside the running executable. If it is missing,
            // Process.Start throws, and this handler does not catch the exception.
            R = System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + "\\HAD_GENRSA.exe";
            // Value derived by MagicSign.MagicSign_8 from the working folder path, written into
            // the INI as the program to run.
            FichierDest = MagicSign.MagicSign_8(Directories.SvgLamdaGenrsa);

            sAppPreface = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\QUATEVIA\\Lamda-GENRSA.ini";
            IniFile iniFileP = new IniFile(sAppPreface);

            // The key holds the command line for the run, with --srcdir pointing at the GENRSA
            // working folder. It is written before the launcher starts and emptied after it exits,
            // so it is set only while the child process runs.
            iniFileP.Ecrit("INIT", "LAMDA_GENRSA_EXE_TO_RUN", FichierDest + " --srcdir=" + Directories.SvgLamdaGenrsa);

            proc = new System.Diagnostics.ProcessStartInfo(R);
            System.Diagnostics.Process prGENRSA = new System.Diagnostics.Process();
            prGENRSA.StartInfo = proc;
            prGENRSA.Start();
            // Blocks the UI thread until the external program exits, so the form does not repaint
            // meanwhile.
            prGENRSA.WaitForExit();
            prGENRSA.Close();

            iniFileP.Ecrit("INIT", "LAMDA_GENRSA_EXE_TO_RUN", string.Empty);

            // Refreshed after the run so the label reflects the input archive the extraction left.
            lblFichierEntree.Text = AfficheInfoFichierEntree();

        }



        #region visu fichiers d'information

        private void chbRepDefaut_CheckedChanged(object sender, EventArgs e)
        {
            // The choice goes into the shared engine first, because GestionRepertoireDefaut
            // persists that value and recomputes the save folder from the box.
            Moteur.UtilisationRepDefaut = chbRepDefaut.Checked;
            GestionRepertoireDefaut();
        }

        private void SejoursNonValorisesSyntheseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the Descr log, which matches this item's menu text, Description.
            AfficheFichier(RepGenrsa.LogGenrsa + Log.GenrsaEnseRssManquDescr);
        }

        private void SejoursNonValorisesDetailToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the Synth log, which matches this item's menu text, Synthèse.
            AfficheFichier(RepGenrsa.LogGenrsa + Log.GenrsaEnseRssManquSynth);
        }

        private void NumerosSSEnDoublonsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the duplicates detail file whose path MoteurGenrsa holds.
            AfficheFichier(MoteurGenrsa.FichierDoublonsNoRssDetail);
        }

        private void rapportFinalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same file as the Rapport button.
            AfficheFichier(Rapports.FicRapportFinal);
        }

        private void listeNouveauxSéjoursToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Each report entry from here on opens a fixed path from the Genrsa Rapports class. A
            // report that no run has produced gets the not-found message from AfficheFichier.
            AfficheFichier(Quatevia.Pmsi.Lamda.Metier.Genrsa.Rapports.FicRapportRssNouveaux);
        }

        private void listeSéjoursModifiésToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AfficheFichier(Quatevia.Pmsi.Lamda.Metier.Genrsa.Rapports.FicRapportRssModifies);
        }

        private void listeAnoHospModifésToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AfficheFichier(Quatevia.Pmsi.Lamda.Metier.Genrsa.Rapports.FicRapportAnoModifies);
        }

        private void ListeSejoursEnAnnulRemplace_Click(object sender, EventArgs e)
        {
            AfficheFichier(Quatevia.Pmsi.Lamda.Metier.Genrsa.Rapports.FicRapportRssAnnuleRemplace);
        }

        private void listeSéjoursSupprimesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AfficheFichier(Quatevia.Pmsi.Lamda.Metier.Genrsa.Rapports.FicRapportRssSupprimes);
        }

        private void listeMédicamentsNouveauxToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AfficheFichier(Quatevia.Pmsi.Lamda.Metier.Genrsa.Rapports.FicRapportMedNouveaux);
        }

        private void listeMédicamentsSupprimesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AfficheFichier(Quatevia.Pmsi.Lamda.Metier.Genrsa.Rapports.FicRapportMedSupprimes);
        }

        private void listeDMINouveauxToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AfficheFichier(Quatevia.Pmsi.Lamda.Metier.Genrsa.Rapports.FicRapportDMINouveaux);
        }

        private void listeDMISupprimesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AfficheFichier(Quatevia.Pmsi.Lamda.Metier.Genrsa.Rapports.FicRapportDMISupprimes);
        }

        private void listePONouveauxToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AfficheFichier(Quatevia.Pmsi.Lamda.Metier.Genrsa.Rapports.FicRapportPONouveaux);
        }

        private void listePOSupprimesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AfficheFichier(Quatevia.Pmsi.Lamda.Metier.Genrsa.Rapports.FicRapportPOSupprimes);
        }

        private void listePIENouveauxToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AfficheFichier(Quatevia.Pmsi.Lamda.Metier.Genrsa.Rapports.FicRapportPIENouveaux);
        }

        private void listePIESupprimesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AfficheFichier(Quatevia.Pmsi.Lamda.Metier.Genrsa.Rapports.FicRapportPIESupprimes);
        }

        private void mnuListeDiapNouveaux_Click(object sender, EventArgs e)
        {
            AfficheFichier(Quatevia.Pmsi.Lamda.Metier.Genrsa.Rapports.FicRapportDiapNouveaux);
        }

        private void mnuListeDiapSupprimes_Click(object sender, EventArgs e)
        {
            AfficheFichier(Quatevia.Pmsi.Lamda.Metier.Genrsa.Rapports.FicRapportDiapSupprimes);
        }

        private void listeMedicamentsATUNouveauxToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AfficheFichier(Quatevia.Pmsi.Lamda.Metier.Genrsa.Rapports.FicRapportMedAtuNouveaux);
        }

        private void listeMedicamentsATUSupprimesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AfficheFichier(Quatevia.Pmsi.Lamda.Metier.Genrsa.Rapports.FicRapportMedAtuSupprimes);
        }

        private void listeMedicamentsAntithrombotiquesNouveauxToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AfficheFichier(Quatevia.Pmsi.Lamda.Metier.Genrsa.Rapports.FicRapportMedThromboNouveaux);
        }

        private void listeMedicamentsAntithrombotiquesSupprimesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AfficheFichier(Quatevia.Pmsi.Lamda.Metier.Genrsa.Rapports.FicRapportMedThromboSupprimes);
        }

        private void listeORPNouveauxToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AfficheFichier(Quatevia.Pmsi.Lamda.Metier.Genrsa.Rapports.FicRapportOrpNouveaux);
        }

        private void listeORPSupprimesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AfficheFichier(Quatevia.Pmsi.Lamda.Metier.Genrsa.Rapports.FicRapportOrpSupprimes);
        }

        private void listeFICHCOMPModifiesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Shows a fixed list of the fields carried into the consolidation instead of opening a
            // file.
            string msg = "Les champs automatiquement reportés dans la consolidation :\r\n";
            msg = msg + "FINESS	GENRE	RACINE_IDENTIFIANT	RNUM	NAISS	DIAGNOSTIC	RANG_DE_COUVERTURE_II	NO_PS_1ER_RO	NO_PS_2EME_RO  ]";
            msg = msg + "VENTILATION_ASSURANCE	VENTILATION	NO_ASSURE_PRINCIPAL	CLE_ASSURE_PRINCIPAL	ORGANISME_AFFILIATION_ASSURE_PRINCIPAL	NUMERO_AFFILIATION_ASSURE_PRINCIPAL	CLE_NIR_ASSURE_PRINCIPAL";
            MessageBox.Show(msg, "Confirmation", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        //Affichage des fichiers rapports
        private void AfficheFichier(string fichier)
        {
            // Existence is checked first, so a missing report gives a message rather than an
            // exception from Process.Start. An existing path is handed to Process.Start, which
            // opens it with the program associated with its type.
            if (File.Exists(fichier))
            {
                Process.Start(fichier);
            }
            else
            {
                MessageBox.Show("Le fichier " + fichier + " est introuvable", "Confirmation", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        #endregion

        #region Methodes privees
        private void AfficheAutorisation5PourCent()
        {
            // Refreshes the FINESS number in Moteur before it is hashed together with the year.
            CinqPourCent.RecupFiness();
            // FINESS number and year are concatenated with no separator as the input to
            // MagicSign.MagicSign_8, and the result is looked up in MoteurGenrsa.Finness5. The
            // null test comes first in the condition, so Contains is never called on null, and an
            // empty FINESS number also hides the label.
            string hash = MagicSign.MagicSign_8(Moteur.ChaineNoFiness + Moteur.ChaineAnnee);

            // finess non autorisé ou fichier absent
            if ((MoteurGenrsa.Finness5 == null) || (Moteur.ChaineNoFiness == string.Empty) || !MoteurGenrsa.Finness5.Contains(hash))
                lbl5PourCent.Visible = false;
            else
                lbl5PourCent.Visible = true;
        }

        public void LancerEpop()
        {
            try
            {
                // Checked again because this method is public and may be called without going
                // through the button handler.
                if (MoteurGenrsa.BooleenTraitementOK)
                {
                    _configclientepop = new EPOPClientConfiguration();
                    _configclientepop.LoadFromFile();
                    // The basket gets an empty name and a single file: the export file produced by
                    // consolidation.
                    Basket basket = new Basket("");
                    basket.AddFile(MoteurGenrsa.FichierExport);

                    // Uses the configuration loaded from file just above, so settings saved
                    // elsewhere take effect on the next send.
                    ClientTransmitter.TransmitBasket(basket, _configclientepop);
                }
            }
            catch (Exception E)
            {
                MessageBox.Show(string.Format("Une erreur est survenue pendant l'envoi des fichiers." + "{0}{1}", System.Environment.NewLine, E.Message), "Confirmation", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            finally
            {
                // Runs on success and failure alike, leaving the form enabled and focused with the
                // default cursor.
                this.Enabled = true;
                this.Cursor = System.Windows.Forms.Cursors.Default;
                this.Focus();
                this.BringToFront();
            }
        }

        private string AfficheInfoFichierEntree()
        {
            FileInfo Entree = null;
            FileInfo Zip = null;
            string[] Tab = null;
            string info = string.Empty;

            try
            {
                // Three gates each return the same fallback text: retrieval fails, either file is
                // null, or the pair is not coherent.
                if (RecupArchive.RecuperationEntreeGENRSA(ref Entree, ref Zip) == false)
                {
                    return "Auncun fichier trouvé";
                }

                if (Entree == null || Zip == null)
                {
                    return "Auncun fichier trouvé";
                }

                if (RecupArchive.VerifCoherenceEntreeGENRSA(Entree, Zip) == false)
                {
                    return "Auncun fichier trouvé";
                }

                // The file name is split on dots and its fourth part must be 14 characters. A name
                // with fewer than four parts throws IndexOutOfRangeException, which the catch
                // turns into a message plus the fallback text.
                Tab = Path.GetFileName(Entree.FullName).Split('.');
                if (Tab[3].Length == 14)
                {
                    // Example: a part "abcdefghijklmn" gives "ab/cd/efgh" and "ij:kl", displayed
                    // as "ab/cd/efgh - ij:kl"; the last two characters are not shown.
                    string date = Tab[3].Substring(0, 2) + "/" + Tab[3].Substring(2, 2) + "/" + Tab[3].Substring(4, 4);
                    string heure = Tab[3].Substring(8, 2) + ":" + Tab[3].Substring(10, 2);

                    return string.Format("{0} - {1}", date, heure);
                }

                return "Auncun fichier trouvé";
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("Une erreur est survenue :\n\n'{0}'", ex.Message), "Confirmation", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return "Auncun fichier trouvé";
            }
        }

        private void GestionRepertoireDefaut()
        {
            // The browse and clear buttons are usable only when the custom folder is in force.
            btDossSauv.Enabled = !chbRepDefaut.Checked;
            btEraseDossSauv.Enabled = !chbRepDefaut.Checked;

            // The flag is written on every call, including from Load, so after the form opens the
            // INI holds True or False.
            iniUI.Ecrit("GENRSA", "UtilisationRepDefaut", Moteur.UtilisationRepDefaut.ToString());
            
            // Mise à jour du dossier de sauvegarde
            if (chbRepDefaut.Checked)
            {
                // The default folder is built from AppData and the GENRSA end folder with a
                // trailing backslash. The custom path is taken from the INI exactly as stored.
                MoteurGenrsa.DossSauvGENRSA = Directories.AppData + Directories.DossierSauveGENRSAFin + "\\";
            }
            else
            {
                MoteurGenrsa.DossSauvGENRSA = iniUI.Lit("GENRSA", "RepertoireFinalGENRSA");
            }
        }

        #endregion

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is not assigned in InitializeComponent, so the null check keeps disposal
            // from throwing.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Méthode requise pour la création du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Genrsa));
            this.gbEtape2 = new System.Windows.Forms.GroupBox();
            this.lbl5PourCent = new System.Windows.Forms.Label();
            this.btEraseDossSauv = new System.Windows.Forms.Button();
            this.btDossSauv = new System.Windows.Forms.Button();
            this.chbRepDefaut = new System.Windows.Forms.CheckBox();
            this.tbDossierSauv = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tbFicSig = new System.Windows.Forms.TextBox();
            this.btFicSgn = new System.Windows.Forms.Button();
            this.btErsaseFicSgn = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.gbProgression = new System.Windows.Forms.GroupBox();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.lblMessage = new System.Windows.Forms.Label();
            this.btnAjoutPanierEpop = new System.Windows.Forms.Button();
            this.btnRapport = new System.Windows.Forms.Button();
            this.btnQuitter = new System.Windows.Forms.Button();
            this.btnExporter = new System.Windows.Forms.Button();
            this.btnTraiter = new System.Windows.Forms.Button();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.SejoursetFichiersComplementairesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SejoursNonValorisesSyntheseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SejoursNonValorisesDetailToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.NumerosSSEnDoublonsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rapportsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rapportFinalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.listeNouveauxSéjoursToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.listeSéjoursModifiésToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.listeSéjoursSupprimésToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.listeAnoHospModifésToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.listeMédicamentsNouveauxToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.listeMédicamentsSupprimésToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.listeDMINouveauxToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.listeDMISuppriméssToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.listePONouveauxToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.listePOSupprimésToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.listePIENouveauxToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.listePIESupprimésToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuListeDiapNouveaux = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuListeDiapSupprimes = new System.Windows.Forms.ToolStripMenuItem();
            this.listeMédicamentsATUNouveauxToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.listeMédicamentsATUSupprimésToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.listeMédicamentsAntithrombotiquesNouveauxToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.listeMédicamentsAntithrombotiquesSupprimésToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.listeORPNouveauxToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.listeORPSupprimésToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.listeFICHCOMPModifiésToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sbInfo = new System.Windows.Forms.StatusBar();
            this.gbEtape1 = new System.Windows.Forms.GroupBox();
            this.lblFichierEntree = new System.Windows.Forms.Label();
            this.btLancerGENRSA = new System.Windows.Forms.Button();
            this.gbEtape2.SuspendLayout();
            this.gbProgression.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.gbEtape1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbEtape2
            // 
            this.gbEtape2.Controls.Add(this.lbl5PourCent);
            this.gbEtape2.Controls.Add(this.btEraseDossSauv);
            this.gbEtape2.Controls.Add(this.btDossSauv);
            this.gbEtape2.Controls.Add(this.chbRepDefaut);
            this.gbEtape2.Controls.Add(this.tbDossierSauv);
            this.gbEtape2.Controls.Add(this.label1);
            this.gbEtape2.Controls.Add(this.tbFicSig);
            this.gbEtape2.Controls.Add(this.btFicSgn);
            this.gbEtape2.Controls.Add(this.btErsaseFicSgn);
            this.gbEtape2.Controls.Add(this.label2);
            this.gbEtape2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbEtape2.Location = new System.Drawing.Point(8, 102);
            this.gbEtape2.Name = "gbEtape2";
            this.gbEtape2.Size = new System.Drawing.Size(654, 150);
            this.gbEtape2.TabIndex = 43;
            this.gbEtape2.TabStop = false;
            this.gbEtape2.Text = "Étape 2 - Consolidation GENRSA";
            // 
            // lbl5PourCent
            // 
            this.lbl5PourCent.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl5PourCent.ForeColor = System.Drawing.Color.Red;
            this.lbl5PourCent.Location = new System.Drawing.Point(8, 125);
            this.lbl5PourCent.Name = "lbl5PourCent";
            this.lbl5PourCent.Size = new System.Drawing.Size(607, 19);
            this.lbl5PourCent.TabIndex = 56;
            this.lbl5PourCent.Text = "5% autorisé";
            this.lbl5PourCent.Visible = false;
            // 
            // btEraseDossSauv
            // 
            this.btEraseDossSauv.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btEraseDossSauv.Image = ((System.Drawing.Image)(resources.GetObject("btEraseDossSauv.Image")));
            this.btEraseDossSauv.Location = new System.Drawing.Point(615, 45);
            this.btEraseDossSauv.Name = "btEraseDossSauv";
            this.btEraseDossSauv.Size = new System.Drawing.Size(26, 26);
            this.btEraseDossSauv.TabIndex = 13;
            this.btEraseDossSauv.Click += new System.EventHandler(this.btEraseDossSauv_Click);
            // 
            // btDossSauv
            // 
            this.btDossSauv.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btDossSauv.Image = ((System.Drawing.Image)(resources.GetObject("btDossSauv.Image")));
            this.btDossSauv.Location = new System.Drawing.Point(583, 45);
            this.btDossSauv.Name = "btDossSauv";
            this.btDossSauv.Size = new System.Drawing.Size(26, 26);
            this.btDossSauv.TabIndex = 12;
            this.btDossSauv.Click += new System.EventHandler(this.btDossSauv_Click);
            // 
            // chbRepDefaut
            // 
            this.chbRepDefaut.AutoSize = true;
            this.chbRepDefaut.Checked = true;
            this.chbRepDefaut.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbRepDefaut.Location = new System.Drawing.Point(368, 25);
            this.chbRepDefaut.Name = "chbRepDefaut";
            this.chbRepDefaut.Size = new System.Drawing.Size(281, 19);
            this.chbRepDefaut.TabIndex = 41;
            this.chbRepDefaut.Text = "Utiliser le répertoire par défaut du logiciel GENRSA";
            this.chbRepDefaut.UseVisualStyleBackColor = true;
            this.chbRepDefaut.CheckedChanged += new System.EventHandler(this.chbRepDefaut_CheckedChanged);
            // 
            // tbDossierSauv
            // 
            this.tbDossierSauv.Location = new System.Drawing.Point(11, 48);
            this.tbDossierSauv.Name = "tbDossierSauv";
            this.tbDossierSauv.ReadOnly = true;
            this.tbDossierSauv.Size = new System.Drawing.Size(566, 21);
            this.tbDossierSauv.TabIndex = 31;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.Location = new System.Drawing.Point(8, 27);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(354, 20);
            this.label1.TabIndex = 30;
            this.label1.Text = "Dossier de sauvegarde (résultats du traitement) :";
            // 
            // tbFicSig
            // 
            this.tbFicSig.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbFicSig.Location = new System.Drawing.Point(11, 101);
            this.tbFicSig.Name = "tbFicSig";
            this.tbFicSig.ReadOnly = true;
            this.tbFicSig.Size = new System.Drawing.Size(566, 21);
            this.tbFicSig.TabIndex = 38;
            this.tbFicSig.TabStop = false;
            // 
            // btFicSgn
            // 
            this.btFicSgn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btFicSgn.Image = ((System.Drawing.Image)(resources.GetObject("btFicSgn.Image")));
            this.btFicSgn.Location = new System.Drawing.Point(583, 97);
            this.btFicSgn.Name = "btFicSgn";
            this.btFicSgn.Size = new System.Drawing.Size(26, 26);
            this.btFicSgn.TabIndex = 14;
            this.btFicSgn.Click += new System.EventHandler(this.btFicSgn_Click);
            // 
            // btErsaseFicSgn
            // 
            this.btErsaseFicSgn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btErsaseFicSgn.Image = ((System.Drawing.Image)(resources.GetObject("btErsaseFicSgn.Image")));
            this.btErsaseFicSgn.Location = new System.Drawing.Point(615, 97);
            this.btErsaseFicSgn.Name = "btErsaseFicSgn";
            this.btErsaseFicSgn.Size = new System.Drawing.Size(26, 26);
            this.btErsaseFicSgn.TabIndex = 15;
            this.btErsaseFicSgn.Click += new System.EventHandler(this.btErsaseFicSgn_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.label2.Location = new System.Drawing.Point(8, 81);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(576, 15);
            this.label2.TabIndex = 40;
            this.label2.Text = "Fichier d\'archive epmsi signé a mettre en production (uniquement fichier archive, " +
    "syntheses, fichier complémentaire et certificat):";
            // 
            // gbProgression
            // 
            this.gbProgression.Controls.Add(this.progressBar1);
            this.gbProgression.Controls.Add(this.lblMessage);
            this.gbProgression.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbProgression.Location = new System.Drawing.Point(6, 251);
            this.gbProgression.Name = "gbProgression";
            this.gbProgression.Size = new System.Drawing.Size(656, 86);
            this.gbProgression.TabIndex = 31;
            this.gbProgression.TabStop = false;
            this.gbProgression.Text = "Progression";
            // 
            // progressBar1
            // 
            this.progressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar1.Location = new System.Drawing.Point(11, 56);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(634, 18);
            this.progressBar1.TabIndex = 12;
            // 
            // lblMessage
            // 
            this.lblMessage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMessage.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblMessage.Location = new System.Drawing.Point(12, 26);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(633, 18);
            this.lblMessage.TabIndex = 11;
            // 
            // btnAjoutPanierEpop
            // 
            this.btnAjoutPanierEpop.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAjoutPanierEpop.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAjoutPanierEpop.ForeColor = System.Drawing.Color.Navy;
            this.btnAjoutPanierEpop.Location = new System.Drawing.Point(276, 343);
            this.btnAjoutPanierEpop.Name = "btnAjoutPanierEpop";
            this.btnAjoutPanierEpop.Size = new System.Drawing.Size(144, 23);
            this.btnAjoutPanierEpop.TabIndex = 19;
            this.btnAjoutPanierEpop.Text = "Ajout au panier EPOP";
            this.btnAjoutPanierEpop.Visible = false;
            this.btnAjoutPanierEpop.Click += new System.EventHandler(this.btnAjoutPanierEpop_Click);
            // 
            // btnRapport
            // 
            this.btnRapport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRapport.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRapport.ForeColor = System.Drawing.Color.Navy;
            this.btnRapport.Location = new System.Drawing.Point(100, 343);
            this.btnRapport.Name = "btnRapport";
            this.btnRapport.Size = new System.Drawing.Size(75, 23);
            this.btnRapport.TabIndex = 17;
            this.btnRapport.Text = "Rapport";
            this.btnRapport.Click += new System.EventHandler(this.btnRapport_Click);
            // 
            // btnQuitter
            // 
            this.btnQuitter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnQuitter.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnQuitter.ForeColor = System.Drawing.Color.Navy;
            this.btnQuitter.Location = new System.Drawing.Point(590, 343);
            this.btnQuitter.Name = "btnQuitter";
            this.btnQuitter.Size = new System.Drawing.Size(72, 23);
            this.btnQuitter.TabIndex = 20;
            this.btnQuitter.Text = "&Quitter";
            this.btnQuitter.Click += new System.EventHandler(this.btnQuitter_Click);
            // 
            // btnExporter
            // 
            this.btnExporter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExporter.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExporter.ForeColor = System.Drawing.Color.Navy;
            this.btnExporter.Location = new System.Drawing.Point(188, 343);
            this.btnExporter.Name = "btnExporter";
            this.btnExporter.Size = new System.Drawing.Size(75, 23);
            this.btnExporter.TabIndex = 18;
            this.btnExporter.Text = "Exporter";
            this.btnExporter.Visible = false;
            this.btnExporter.Click += new System.EventHandler(this.btnExporter_Click);
            // 
            // btnTraiter
            // 
            this.btnTraiter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTraiter.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnTraiter.ForeColor = System.Drawing.Color.Navy;
            this.btnTraiter.Location = new System.Drawing.Point(12, 343);
            this.btnTraiter.Name = "btnTraiter";
            this.btnTraiter.Size = new System.Drawing.Size(75, 23);
            this.btnTraiter.TabIndex = 16;
            this.btnTraiter.Text = "Consolider";
            this.btnTraiter.Click += new System.EventHandler(this.btnTraiter_Click);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SejoursetFichiersComplementairesToolStripMenuItem,
            this.rapportsToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(674, 24);
            this.menuStrip1.TabIndex = 32;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // SejoursetFichiersComplementairesToolStripMenuItem
            // 
            this.SejoursetFichiersComplementairesToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SejoursNonValorisesSyntheseToolStripMenuItem,
            this.SejoursNonValorisesDetailToolStripMenuItem,
            this.NumerosSSEnDoublonsToolStripMenuItem});
            this.SejoursetFichiersComplementairesToolStripMenuItem.Name = "SejoursetFichiersComplementairesToolStripMenuItem";
            this.SejoursetFichiersComplementairesToolStripMenuItem.Size = new System.Drawing.Size(85, 20);
            this.SejoursetFichiersComplementairesToolStripMenuItem.Text = "Information";
            // 
            // SejoursNonValorisesSyntheseToolStripMenuItem
            // 
            this.SejoursNonValorisesSyntheseToolStripMenuItem.Name = "SejoursNonValorisesSyntheseToolStripMenuItem";
            this.SejoursNonValorisesSyntheseToolStripMenuItem.Size = new System.Drawing.Size(362, 22);
            this.SejoursNonValorisesSyntheseToolStripMenuItem.Text = "Résumés manquant GenRsa : Description";
            this.SejoursNonValorisesSyntheseToolStripMenuItem.Click += new System.EventHandler(this.SejoursNonValorisesSyntheseToolStripMenuItem_Click);
            // 
            // SejoursNonValorisesDetailToolStripMenuItem
            // 
            this.SejoursNonValorisesDetailToolStripMenuItem.Name = "SejoursNonValorisesDetailToolStripMenuItem";
            this.SejoursNonValorisesDetailToolStripMenuItem.Size = new System.Drawing.Size(362, 22);
            this.SejoursNonValorisesDetailToolStripMenuItem.Text = "Séjours non valorisés : Synthèse";
            this.SejoursNonValorisesDetailToolStripMenuItem.Click += new System.EventHandler(this.SejoursNonValorisesDetailToolStripMenuItem_Click);
            // 
            // NumerosSSEnDoublonsToolStripMenuItem
            // 
            this.NumerosSSEnDoublonsToolStripMenuItem.Name = "NumerosSSEnDoublonsToolStripMenuItem";
            this.NumerosSSEnDoublonsToolStripMenuItem.Size = new System.Drawing.Size(362, 22);
            this.NumerosSSEnDoublonsToolStripMenuItem.Text = "Séjours en doublons : Synthèses, ficheCompl., consommants, noRSS antérieur dupliqué" +
    "s";
            this.NumerosSSEnDoublonsToolStripMenuItem.Click += new System.EventHandler(this.NumerosSSEnDoublonsToolStripMenuItem_Click);
            // 
            // rapportsToolStripMenuItem
            // 
            this.rapportsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.rapportFinalToolStripMenuItem,
            this.listeNouveauxSéjoursToolStripMenuItem,
            this.listeSéjoursModifiésToolStripMenuItem,
            this.toolStripMenuItem4,
            this.listeSéjoursSupprimésToolStripMenuItem,
            this.listeAnoHospModifésToolStripMenuItem,
            this.toolStripMenuItem3,
            this.listeMédicamentsNouveauxToolStripMenuItem,
            this.listeMédicamentsSupprimésToolStripMenuItem,
            this.listeDMINouveauxToolStripMenuItem,
            this.listeDMISuppriméssToolStripMenuItem,
            this.listePONouveauxToolStripMenuItem,
            this.listePOSupprimésToolStripMenuItem,
            this.listePIENouveauxToolStripMenuItem,
            this.listePIESupprimésToolStripMenuItem,
            this.mnuListeDiapNouveaux,
            this.mnuListeDiapSupprimes,
            this.listeMédicamentsATUNouveauxToolStripMenuItem,
            this.listeMédicamentsATUSupprimésToolStripMenuItem,
            this.listeMédicamentsAntithrombotiquesNouveauxToolStripMenuItem,
            this.listeMédicamentsAntithrombotiquesSupprimésToolStripMenuItem,
            this.listeORPNouveauxToolStripMenuItem,
            this.listeORPSupprimésToolStripMenuItem,
            this.toolStripMenuItem1,
            this.listeFICHCOMPModifiésToolStripMenuItem});
            this.rapportsToolStripMenuItem.Name = "rapportsToolStripMenuItem";
            this.rapportsToolStripMenuItem.Size = new System.Drawing.Size(66, 20);
            this.rapportsToolStripMenuItem.Text = "&Rapports";
            // 
            // rapportFinalToolStripMenuItem
            // 
            this.rapportFinalToolStripMenuItem.Name = "rapportFinalToolStripMenuItem";
            this.rapportFinalToolStripMenuItem.Size = new System.Drawing.Size(338, 22);
            this.rapportFinalToolStripMenuItem.Text = "Rapport final";
            this.rapportFinalToolStripMenuItem.Click += new System.EventHandler(this.rapportFinalToolStripMenuItem_Click);
            // 
            // listeNouveauxSéjoursToolStripMenuItem
            // 
            this.listeNouveauxSéjoursToolStripMenuItem.Name = "listeNouveauxSéjoursToolStripMenuItem";
            this.listeNouveauxSéjoursToolStripMenuItem.Size = new System.Drawing.Size(338, 22);
            this.listeNouveauxSéjoursToolStripMenuItem.Text = "Liste des séjours nouveaux introduits par fichier complémentaire";
            this.listeNouveauxSéjoursToolStripMenuItem.Click += new System.EventHandler(this.listeNouveauxSéjoursToolStripMenuItem_Click);
            // 
            // listeSéjoursModifiésToolStripMenuItem
            // 
            this.listeSéjoursModifiésToolStripMenuItem.Name = "listeSéjoursModifiésToolStripMenuItem";
            this.listeSéjoursModifiésToolStripMenuItem.Size = new System.Drawing.Size(338, 22);
            this.listeSéjoursModifiésToolStripMenuItem.Text = "Liste des séjours modifiés par fichier complémentaire";
            this.listeSéjoursModifiésToolStripMenuItem.Click += new System.EventHandler(this.listeSéjoursModifiésToolStripMenuItem_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(338, 22);
            this.toolStripMenuItem4.Text = "Liste des séjours des séjours en Annul-Remplace";
            this.toolStripMenuItem4.Click += new System.EventHandler(this.ListeSejoursEnAnnulRemplace_Click);
            // 
            // listeSéjoursSupprimésToolStripMenuItem
            // 
            this.listeSéjoursSupprimésToolStripMenuItem.Name = "listeSéjoursSupprimésToolStripMenuItem";
            this.listeSéjoursSupprimésToolStripMenuItem.Size = new System.Drawing.Size(338, 22);
            this.listeSéjoursSupprimésToolStripMenuItem.Text = "Liste des séjours supprimés par fichier complémentaire";
            this.listeSéjoursSupprimésToolStripMenuItem.Click += new System.EventHandler(this.listeSéjoursSupprimesToolStripMenuItem_Click);
            // 
            // listeAnoHospModifésToolStripMenuItem
            // 
            this.listeAnoHospModifésToolStripMenuItem.Name = "listeAnoHospModifésToolStripMenuItem";
            this.listeAnoHospModifésToolStripMenuItem.Size = new System.Drawing.Size(338, 22);
            this.listeAnoHospModifésToolStripMenuItem.Text = "Liste des actes modifiés par fichier complémentaire";
            this.listeAnoHospModifésToolStripMenuItem.Click += new System.EventHandler(this.listeAnoHospModifésToolStripMenuItem_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(335, 6);
            // 
            // listeMédicamentsNouveauxToolStripMenuItem
            // 
            this.listeMédicamentsNouveauxToolStripMenuItem.Name = "listeMédicamentsNouveauxToolStripMenuItem";
            this.listeMédicamentsNouveauxToolStripMenuItem.Size = new System.Drawing.Size(338, 22);
            this.listeMédicamentsNouveauxToolStripMenuItem.Text = "Liste des médicaments nouveaux";
            this.listeMédicamentsNouveauxToolStripMenuItem.Click += new System.EventHandler(this.listeMédicamentsNouveauxToolStripMenuItem_Click);
            // 
            // listeMédicamentsSupprimésToolStripMenuItem
            // 
            this.listeMédicamentsSupprimésToolStripMenuItem.Name = "listeMédicamentsSupprimésToolStripMenuItem";
            this.listeMédicamentsSupprimésToolStripMenuItem.Size = new System.Drawing.Size(338, 22);
            this.listeMédicamentsSupprimésToolStripMenuItem.Text = "Liste des médicaments supprimés";
            this.listeMédicamentsSupprimésToolStripMenuItem.Click += new System.EventHandler(this.listeMédicamentsSupprimesToolStripMenuItem_Click);
            // 
            // listeDMINouveauxToolStripMenuItem
            // 
            this.listeDMINouveauxToolStripMenuItem.Name = "listeDMINouveauxToolStripMenuItem";
            this.listeDMINouveauxToolStripMenuItem.Size = new System.Drawing.Size(338, 22);
            this.listeDMINouveauxToolStripMenuItem.Text = "Liste des dispositifs médicaux implantables nouveaux";
            this.listeDMINouveauxToolStripMenuItem.Click += new System.EventHandler(this.listeDMINouveauxToolStripMenuItem_Click);
            // 
            // listeDMISuppriméssToolStripMenuItem
            // 
            this.listeDMISuppriméssToolStripMenuItem.Name = "listeDMISuppriméssToolStripMenuItem";
            this.listeDMISuppriméssToolStripMenuItem.Size = new System.Drawing.Size(338, 22);
            this.listeDMISuppriméssToolStripMenuItem.Text = "Liste des dispositifs médicaux implantables supprimés";
            this.listeDMISuppriméssToolStripMenuItem.Click += new System.EventHandler(this.listeDMISupprimesToolStripMenuItem_Click);
            // 
            // listePONouveauxToolStripMenuItem
            // 
            this.listePONouveauxToolStripMenuItem.Name = "listePONouveauxToolStripMenuItem";
            this.listePONouveauxToolStripMenuItem.Size = new System.Drawing.Size(338, 22);
            this.listePONouveauxToolStripMenuItem.Text = "Liste des prestaitions nouvelles";
            this.listePONouveauxToolStripMenuItem.Click += new System.EventHandler(this.listePONouveauxToolStripMenuItem_Click);
            // 
            // listePOSupprimésToolStripMenuItem
            // 
            this.listePOSupprimésToolStripMenuItem.Name = "listePOSupprimésToolStripMenuItem";
            this.listePOSupprimésToolStripMenuItem.Size = new System.Drawing.Size(338, 22);
            this.listePOSupprimésToolStripMenuItem.Text = "Liste des prestations supprimées";
            this.listePOSupprimésToolStripMenuItem.Click += new System.EventHandler(this.listePOSupprimesToolStripMenuItem_Click);
            // 
            // listePIENouveauxToolStripMenuItem
            // 
            this.listePIENouveauxToolStripMenuItem.Name = "listePIENouveauxToolStripMenuItem";
            this.listePIENouveauxToolStripMenuItem.Size = new System.Drawing.Size(338, 22);
            this.listePIENouveauxToolStripMenuItem.Text = "Liste des prestations interne nouvelles";
            this.listePIENouveauxToolStripMenuItem.Click += new System.EventHandler(this.listePIENouveauxToolStripMenuItem_Click);
            // 
            // listePIESupprimésToolStripMenuItem
            // 
            this.listePIESupprimésToolStripMenuItem.Name = "listePIESupprimésToolStripMenuItem";
            this.listePIESupprimésToolStripMenuItem.Size = new System.Drawing.Size(338, 22);
            this.listePIESupprimésToolStripMenuItem.Text = "Liste des prestations internes supprimées";
            this.listePIESupprimésToolStripMenuItem.Click += new System.EventHandler(this.listePIESupprimesToolStripMenuItem_Click);
            // 
            // mnuListeDiapNouveaux
            // 
            this.mnuListeDiapNouveaux.Name = "mnuListeDiapNouveaux";
            this.mnuListeDiapNouveaux.Size = new System.Drawing.Size(338, 22);
            this.mnuListeDiapNouveaux.Text = "Liste des diagnostics nouveaux (DA, DP, DR)";
            this.mnuListeDiapNouveaux.Click += new System.EventHandler(this.mnuListeDiapNouveaux_Click);
            // 
            // mnuListeDiapSupprimes
            // 
            this.mnuListeDiapSupprimes.Name = "mnuListeDiapSupprimes";
            this.mnuListeDiapSupprimes.Size = new System.Drawing.Size(338, 22);
            this.mnuListeDiapSupprimes.Text = "Liste des diagnostics supprimés (DA, DP, DR)";
            this.mnuListeDiapSupprimes.Click += new System.EventHandler(this.mnuListeDiapSupprimes_Click);
            // 
            // listeMédicamentsATUNouveauxToolStripMenuItem
            // 
            this.listeMédicamentsATUNouveauxToolStripMenuItem.Name = "listeMédicamentsATUNouveauxToolStripMenuItem";
            this.listeMédicamentsATUNouveauxToolStripMenuItem.Size = new System.Drawing.Size(338, 22);
            this.listeMédicamentsATUNouveauxToolStripMenuItem.Text = "Liste des médicaments ATU nouveaux";
            this.listeMédicamentsATUNouveauxToolStripMenuItem.Click += new System.EventHandler(this.listeMedicamentsATUNouveauxToolStripMenuItem_Click);
            // 
            // listeMédicamentsATUSupprimésToolStripMenuItem
            // 
            this.listeMédicamentsATUSupprimésToolStripMenuItem.Name = "listeMédicamentsATUSupprimésToolStripMenuItem";
            this.listeMédicamentsATUSupprimésToolStripMenuItem.Size = new System.Drawing.Size(338, 22);
            this.listeMédicamentsATUSupprimésToolStripMenuItem.Text = "Liste des médicaments ATU supprimés";
            this.listeMédicamentsATUSupprimésToolStripMenuItem.Click += new System.EventHandler(this.listeMedicamentsATUSupprimesToolStripMenuItem_Click);
            // 
            // listeMédicamentsAntithrombotiquesNouveauxToolStripMenuItem
            // 
            this.listeMédicamentsAntithrombotiquesNouveauxToolStripMenuItem.Name = "listeMédicamentsAntithrombotiquesNouveauxToolStripMenuItem";
            this.listeMédicamentsAntithrombotiquesNouveauxToolStripMenuItem.Size = new System.Drawing.Size(338, 22);
            this.listeMédicamentsAntithrombotiquesNouveauxToolStripMenuItem.Text = "Liste des médicaments antithrombotiques nouveaux";
            this.listeMédicamentsAntithrombotiquesNouveauxToolStripMenuItem.Click += new System.EventHandler(this.listeMedicamentsAntithrombotiquesNouveauxToolStripMenuItem_Click);
            // 
            // listeMédicamentsAntithrombotiquesSupprimésToolStripMenuItem
            // 
            this.listeMédicamentsAntithrombotiquesSupprimésToolStripMenuItem.Name = "listeMédicamentsAntithrombotiquesSupprimésToolStripMenuItem";
            this.listeMédicamentsAntithrombotiquesSupprimésToolStripMenuItem.Size = new System.Drawing.Size(338, 22);
            this.listeMédicamentsAntithrombotiquesSupprimésToolStripMenuItem.Text = "Liste des médicaments antithrombotiques supprimés";
            this.listeMédicamentsAntithrombotiquesSupprimésToolStripMenuItem.Click += new System.EventHandler(this.listeMedicamentsAntithrombotiquesSupprimesToolStripMenuItem_Click);
            // 
            // listeORPNouveauxToolStripMenuItem
            // 
            this.listeORPNouveauxToolStripMenuItem.Name = "listeORPNouveauxToolStripMenuItem";
            this.listeORPNouveauxToolStripMenuItem.Size = new System.Drawing.Size(338, 22);
            this.listeORPNouveauxToolStripMenuItem.Text = "Liste des ORP nouveaux";
            this.listeORPNouveauxToolStripMenuItem.Click += new System.EventHandler(this.listeORPNouveauxToolStripMenuItem_Click);
            // 
            // listeORPSupprimésToolStripMenuItem
            // 
            this.listeORPSupprimésToolStripMenuItem.Name = "listeORPSupprimésToolStripMenuItem";
            this.listeORPSupprimésToolStripMenuItem.Size = new System.Drawing.Size(338, 22);
            this.listeORPSupprimésToolStripMenuItem.Text = "Liste des ORP supprimés";
            this.listeORPSupprimésToolStripMenuItem.Click += new System.EventHandler(this.listeORPSupprimesToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(335, 6);
            // 
            // listeFICHCOMPModifiésToolStripMenuItem
            // 
            this.listeFICHCOMPModifiésToolStripMenuItem.Name = "listeFICHCOMPModifiésToolStripMenuItem";
            this.listeFICHCOMPModifiésToolStripMenuItem.Size = new System.Drawing.Size(338, 22);
            this.listeFICHCOMPModifiésToolStripMenuItem.Text = "Liste des champs modifiés par fichier complémentaire";
            this.listeFICHCOMPModifiésToolStripMenuItem.Click += new System.EventHandler(this.listeFICHCOMPModifiesToolStripMenuItem_Click);
            // 
            // sbInfo
            // 
            this.sbInfo.Location = new System.Drawing.Point(0, 377);
            this.sbInfo.Name = "sbInfo";
            this.sbInfo.Size = new System.Drawing.Size(674, 21);
            this.sbInfo.TabIndex = 33;
            this.sbInfo.Text = "Prêt.";
            // 
            // gbEtape1
            // 
            this.gbEtape1.Controls.Add(this.lblFichierEntree);
            this.gbEtape1.Controls.Add(this.btLancerGENRSA);
            this.gbEtape1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbEtape1.Location = new System.Drawing.Point(8, 33);
            this.gbEtape1.Name = "gbEtape1";
            this.gbEtape1.Size = new System.Drawing.Size(654, 63);
            this.gbEtape1.TabIndex = 44;
            this.gbEtape1.TabStop = false;
            this.gbEtape1.Text = "Étape 1 - Extraction des archives epmsi retournées";
            // 
            // lblFichierEntree
            // 
            this.lblFichierEntree.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblFichierEntree.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblFichierEntree.Location = new System.Drawing.Point(11, 24);
            this.lblFichierEntree.Name = "lblFichierEntree";
            this.lblFichierEntree.Size = new System.Drawing.Size(503, 18);
            this.lblFichierEntree.TabIndex = 18;
            // 
            // btLancerGENRSA
            // 
            this.btLancerGENRSA.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btLancerGENRSA.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btLancerGENRSA.ForeColor = System.Drawing.Color.Navy;
            this.btLancerGENRSA.Location = new System.Drawing.Point(522, 22);
            this.btLancerGENRSA.Name = "btLancerGENRSA";
            this.btLancerGENRSA.Size = new System.Drawing.Size(119, 23);
            this.btLancerGENRSA.TabIndex = 17;
            this.btLancerGENRSA.Text = "Lancer l\'extraction";
            this.btLancerGENRSA.Click += new System.EventHandler(this.btLancerGENRSA_Click);
            // 
            // Genrsa
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.ClientSize = new System.Drawing.Size(674, 398);
            this.Controls.Add(this.gbEtape1);
            this.Controls.Add(this.gbEtape2);
            this.Controls.Add(this.sbInfo);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.gbProgression);
            this.Controls.Add(this.btnAjoutPanierEpop);
            this.Controls.Add(this.btnRapport);
            this.Controls.Add(this.btnQuitter);
            this.Controls.Add(this.btnExporter);
            this.Controls.Add(this.btnTraiter);
            this.Name = "Genrsa";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Consolidation GENRSA";
            this.Load += new System.EventHandler(this.Genrsa_Load);
            this.gbEtape2.ResumeLayout(false);
            this.gbEtape2.PerformLayout();
            this.gbProgression.ResumeLayout(false);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.gbEtape1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.TextBox tbDossierSauv;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btEraseDossSauv;
        private System.Windows.Forms.Button btDossSauv;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btErsaseFicSgn;
        private System.Windows.Forms.Button btFicSgn;
        private System.Windows.Forms.TextBox tbFicSig;
        private System.Windows.Forms.GroupBox gbProgression;
        /// <summary>
        /// Public, and handed to Suivi in btnTraiter_Click, which drives it during consolidation.
        /// </summary>
        public System.Windows.Forms.ProgressBar progressBar1;
        /// <summary>
        /// Public; Suivi receives it with the progress bar and writes progress messages to it.
        /// </summary>
        public System.Windows.Forms.Label lblMessage;
        /// <summary>
        /// Created hidden by the designer.
        /// </summary>
        private System.Windows.Forms.Button btnAjoutPanierEpop;
        private System.Windows.Forms.Button btnRapport;
        private System.Windows.Forms.Button btnQuitter;
        /// <summary>
        /// Created hidden by the designer. Its click handler still guards on the success flags.
        /// </summary>
        private System.Windows.Forms.Button btnExporter;
        private System.Windows.Forms.Button btnTraiter;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem SejoursetFichiersComplementairesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem SejoursNonValorisesSyntheseToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem SejoursNonValorisesDetailToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem NumerosSSEnDoublonsToolStripMenuItem;
        private System.Windows.Forms.StatusBar sbInfo;
        private System.Windows.Forms.ToolStripMenuItem rapportsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem rapportFinalToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem listeNouveauxSéjoursToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem listeSéjoursModifiésToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem listeSéjoursSupprimésToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem listeAnoHospModifésToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem listeMédicamentsNouveauxToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem listeMédicamentsSupprimésToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem listeDMINouveauxToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem listeDMISuppriméssToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem listePONouveauxToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem listePOSupprimésToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem listePIENouveauxToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem listePIESupprimésToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem listeFICHCOMPModifiésToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem mnuListeDiapNouveaux;
        private System.Windows.Forms.ToolStripMenuItem mnuListeDiapSupprimes;
        private System.Windows.Forms.GroupBox gbEtape2;
        private System.Windows.Forms.GroupBox gbEtape1;
        /// <summary>
        /// Shows the date and time parsed from the input archive name, or the not-found text.
        /// </summary>
        public System.Windows.Forms.Label lblFichierEntree;
        private System.Windows.Forms.Button btLancerGENRSA;
        /// <summary>
        /// Checked by default in the designer, which decides whether restoring the saved value in
        /// Genrsa_Load raises CheckedChanged.
        /// </summary>
        private System.Windows.Forms.CheckBox chbRepDefaut;
        private System.Windows.Forms.ToolStripMenuItem listeMédicamentsATUNouveauxToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem listeMédicamentsATUSupprimésToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem listeMédicamentsAntithrombotiquesNouveauxToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem listeMédicamentsAntithrombotiquesSupprimésToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem listeORPNouveauxToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem listeORPSupprimésToolStripMenuItem;
        /// <summary>
        /// Hidden by default. In the code shown, only AfficheAutorisation5PourCent makes it
        /// visible.
        /// </summary>
        private System.Windows.Forms.Label lbl5PourCent;

        #endregion
    }
}
