/*
 * Shows a dialog that collects the input paths for PREFACE processing and runs that processing in
 * one of two modes. The paths are the new-acts file, the modified-acts file, the complete file,
 * the backup folder and the signature file. Each path is kept in the INTERFACE section of the INI
 * file through iniUI, and the browse handlers also copy it into static MoteurPreface properties.
 * The automatic button generates new and modified files from the complete file, and the Traiter
 * button runs manual PREFACE processing. Both runs share static flags on Moteur and MoteurPreface,
 * and those flags later allow or refuse export and ePOP basket transmission. Load must run before
 * any browse or erase button is used, because it creates iniUI.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Text;

using Quatevia.Pmsi.Commun.Ini;                   // La classe 'IniFile'.

using Quatevia.Pmsi.Lamda.Metier;                 // Les classes 'Moteur' et 'Suivi'.
using Quatevia.Pmsi.Lamda.Metier.Preface;             // La classe 'MoteurPreface'

using Quatevia.ePOP3;
using Quatevia.ePOP3.UI;

namespace Quatevia.Pmsi.Lamda.UI.WinForm {
	/// <summary>
	/// Every run and menu action reads or writes static state on Moteur, MoteurPreface, Suivi and
	/// Directories, so two instances of this form share the same flags and file names.
	/// </summary>
	public class Preface : System.Windows.Forms.Form {

    /// <summary>
    /// Champs privés.
    /// </summary>
    private EPOPClientConfiguration _configclientepop;

    /// <summary>
    /// Fichier de paramétrage de l'interface: LAMDA.INI.
    /// </summary>
    private IniFile iniUI;
		/// <summary>
		/// Designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

    /// <summary>
    /// Holds the new-acts and modified-acts rows; in automatic mode their text boxes are also
    /// rewritten with the generated files.
    /// </summary>
    private System.Windows.Forms.GroupBox gbModeManuel;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Button btEraseActesModifies;
    private System.Windows.Forms.Button btActesModifies;
    /// <summary>
    /// Read-only in the designer, so its text changes only through the browse, erase and
    /// automatic-generation code.
    /// </summary>
    private System.Windows.Forms.TextBox tbActesModifies;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Button btEraseActesNouveaux;
    private System.Windows.Forms.Button btActesNouveaux;
    private System.Windows.Forms.TextBox tbActesNouveaux;
    private System.Windows.Forms.GroupBox gbProgression;
    /// <summary>
    /// Public and handed to Suivi at the start of each run, so progress from the engine is drawn
    /// here.
    /// </summary>
    public System.Windows.Forms.ProgressBar progressBar1;
    public System.Windows.Forms.Label lblMessage;
    /// <summary>
    /// The designer creates this button and btnExporter hidden, so their handlers only run if the
    /// button is made visible elsewhere.
    /// </summary>
    private System.Windows.Forms.Button btnAjoutPanierEpop;
    private System.Windows.Forms.Button btnRapport;
    private System.Windows.Forms.Button btnQuitter;
    private System.Windows.Forms.Button btnExporter;
    private System.Windows.Forms.Button btnTraiter;
    private System.Windows.Forms.StatusBar sbInfo;
    private System.Windows.Forms.MenuStrip menuStrip1;
    private System.Windows.Forms.ToolStripMenuItem ActesExternesToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem ControleDesEnregistrementsDeFactureToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem ErreursSurFacturesToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
    private System.Windows.Forms.ToolStripMenuItem rapportsToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem listeActesEtConsultationsExternesNouveauxToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem listeActesEtConsultationsExternesModifiéesToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem synthèseDuContrôleDesFacturesModifiéesToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem détailDuContrôleDesFacturesModifiéesToolStripMenuItem;

    /// <summary>
    /// Holds the complete-file row and the button that starts automatic generation.
    /// </summary>
    private System.Windows.Forms.GroupBox gbModeAutomatique;
    private System.Windows.Forms.Label label8;
    private System.Windows.Forms.Button btEraseFichierComplet;
    private System.Windows.Forms.Button btFichierComplet;
    private System.Windows.Forms.TextBox tbFichierComplet;
    /// <summary>
    /// Holds the backup folder and signature file rows, whose values go into
    /// MoteurPreface.DossSauvPREFACE and MoteurPreface.FichierSignatureArchiveEpmsi.
    /// </summary>
    private System.Windows.Forms.GroupBox groupBox2;
    private System.Windows.Forms.Button btnEraseDossSauv;
    private System.Windows.Forms.Button btDossSauv;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.Button btErsaseFicSgn;
    private System.Windows.Forms.Button btFicSgn;
    private System.Windows.Forms.TextBox tbFicSig;
    private System.Windows.Forms.TextBox tbDossierSauv;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.Button btGenAuto;

    private System.Windows.Forms.ToolStripMenuItem listeActesEtConsultationsExternesNouveauxGénérésAutomatiquementToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem listeActesEtConsultationsExternesModifiésGénérésAutomatiquementToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem rapportFinalToolStripMenuItem;
    private System.Windows.Forms.ToolStripSeparator toolStripMenuItem5;
    private System.Windows.Forms.ToolStripMenuItem rapportSynthétiqueDeLaGénérationAutomatiqueDesFichiersToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem ControleDesEnregistrementsDeFactureCompletToolStripMenuItem;

    /// <summary>
    /// InitializeComponent only builds the controls and wires the handlers; reading the INI file
    /// waits for the Load event.
    /// </summary>
    public Preface() {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

	  /// <summary>
	  /// Méthode appelée au chargement de la forme.
	  /// </summary>
		private void Preface_Load(System.Object sender, System.EventArgs e) {        
			// Owner must be set before the form loads, since its icon is copied here; showing the
			// form without an owner makes this line fail.
			Icon = Owner.Icon;
			// Centers on the owner that Icon was just read from.
			CenterToParent();

      // Fichier de paramétrage de l'interface: LAMDA.INI.
      iniUI = new IniFile(Moteur.FichierConfigLamda);

      // Lit de fichier des actes nouveaux.
      tbActesNouveaux.Text = iniUI.Lit("INTERFACE", "ActesNouveaux");

      // Lit de fichier des actes modifiés.
      tbActesModifies.Text = iniUI.Lit("INTERFACE", "ActesModifies");

      // Fichier complet.
      tbFichierComplet.Text = iniUI.Lit("INTERFACE", "FichierComplet");

      // Dossier de sauvegarde.
      tbDossierSauv.Text = iniUI.Lit("INTERFACE", "DossierSauvegarde");

      // Fichier des signatures.
      tbFicSig.Text = iniUI.Lit("INTERFACE", "FichierSignature");
		}

    /// <summary>
    /// Fichier des actes nouveaux (Buton Naviguer).
    /// </summary>
   	private void btActesNouveaux_Click(object sender, System.EventArgs e) {

      // This dialog is built anew on each click, so it keeps no memory of the previously chosen
      // folder.
      OpenFileDialog ofd = new OpenFileDialog();
      ofd.Filter = @"Tous les fichiers|*.*|Fichiers ASCII|*.txt|Fichiers Xml|*.xml";
      // FilterIndex is 1-based, so 2 selects the second pair, the .txt filter, as the one shown
      // first.
      ofd.FilterIndex = 2;
      ofd.Title = @"Fichier des nouveaux actes...";
      if (ofd.ShowDialog() == DialogResult.OK) {
        tbActesNouveaux.Text = ofd.FileName;
      }
      // On Cancel the box keeps its earlier text, and that text is saved again. An empty box is
      // never written, so a cleared path is only stored by the erase button.
      if (tbActesNouveaux.Text != string.Empty) {
        // The key written here is the same one Preface_Load reads, so the choice is shown again on
        // the next opening.
        iniUI.Ecrit("INTERFACE", "ActesNouveaux", tbActesNouveaux.Text);
      }
      // FicFactNewInterface est le fichier des nouveaux actes du COTRIM.
      MoteurPreface.FicFactNewInterface = iniUI.Lit("INTERFACE", "ActesNouveaux");
    }

    /// <summary>
    /// Fichier des actes modifiés (Buton Naviguer).
    /// </summary>
    private void btActesModifies_Click(object sender, System.EventArgs e) {

      // Same dialog setup as the new-acts browse: .txt filter preselected, and a new dialog on
      // each click.
      OpenFileDialog ofd = new OpenFileDialog();
      ofd.Filter = @"Tous les fichiers|*.*|Fichiers ASCII|*.txt|Fichiers Xml|*.xml";
      ofd.FilterIndex = 2;
      ofd.Title = @"Fichier des actes modifiés...";
      if (ofd.ShowDialog() == DialogResult.OK) {
        tbActesModifies.Text = ofd.FileName;
      }
      // Same rule as for the new-acts file: write only a non-empty path, then load the engine from
      // the INI value.
      if (tbActesModifies.Text != string.Empty) {
        iniUI.Ecrit("INTERFACE", "ActesModifies", tbActesModifies.Text);
      }
      // FicFactModifInterface est le fichier des actes modifiés du COTRIM.
      MoteurPreface.FicFactModifInterface = iniUI.Lit("INTERFACE", "ActesModifies");
    }

    /// <summary>
    /// Fichier complet (Buton Naviguer).
    /// </summary>
    private void btFichierComplet_Click(object sender, System.EventArgs e) {

      // Same dialog setup as the other file browse buttons.
      OpenFileDialog ofd = new OpenFileDialog();
      ofd.Filter = @"Tous les fichiers|*.*|Fichiers ASCII|*.txt|Fichiers Xml|*.xml";
      ofd.FilterIndex = 2;
      ofd.Title = @"Fichier complet...";
      if (ofd.ShowDialog() == DialogResult.OK) {
        tbFichierComplet.Text = ofd.FileName;
      }
      // Same rule as for the other browse buttons: write only a non-empty path, then read it back
      // from the INI file.
      if (tbFichierComplet.Text != string.Empty) {
        iniUI.Ecrit("INTERFACE", "FichierComplet", tbFichierComplet.Text);
      }
      // FicFactCompletInterface est le fichier complet des actes.
      MoteurPreface.FicFactCompletInterface = iniUI.Lit("INTERFACE", "FichierComplet");
    }

    /// <summary>
    /// Dossier de sauvegarde (Buton Naviguer).
    /// </summary>
    private void btDossSauv_Click(object sender, System.EventArgs e) {

      // A folder dialog is used here because the backup location is a directory, not a file.
      FolderBrowserDialog fbd = new FolderBrowserDialog();
      fbd.Description = @"Sélectionner le dossier de sauvegarde...";
      // The dialog opens on the current folder when one is already set.
      if (tbDossierSauv.Text != string.Empty) {
        fbd.SelectedPath = tbDossierSauv.Text;
      }
      // Any result other than Cancel is taken as a choice of folder.
      if (fbd.ShowDialog(this) != DialogResult.Cancel) {
        tbDossierSauv.Text = fbd.SelectedPath;
      }
      if (tbDossierSauv.Text != string.Empty) {
        iniUI.Ecrit("INTERFACE", "DossierSauvegarde", tbDossierSauv.Text);
      }
      // DossSauvPREFACE est le dossier de sauvegarde du COTRIM.
      MoteurPreface.DossSauvPREFACE = iniUI.Lit("INTERFACE", "DossierSauvegarde");
    }

    /// <summary>
    /// Fichier signature archive ePMSI (Buton Naviguer).
    /// </summary>
    private void btFicSgn_Click(object sender, System.EventArgs e) {

      // Same dialog setup as the other file browse buttons, with .txt preselected.
      OpenFileDialog ofd = new OpenFileDialog();
      ofd.Filter = @"Tous les fichiers|*.*|Fichiers ASCII|*.txt|Fichiers Xml|*.xml";
      ofd.FilterIndex = 2;
      ofd.Title = @"Fichier signature archive ePMSI...";
      if (ofd.ShowDialog() == DialogResult.OK) {
        tbFicSig.Text = ofd.FileName;
      }
      // Same rule as for the other browse buttons: write only a non-empty path, then read it back
      // from the INI file.
      if (tbFicSig.Text != string.Empty) {
        iniUI.Ecrit("INTERFACE", "FichierSignature", tbFicSig.Text);
      }
      // FichierSignatureArchiveEpmsi est le fichier des signatures ePMSI du COTRIM.
      MoteurPreface.FichierSignatureArchiveEpmsi = iniUI.Lit("INTERFACE", "FichierSignature");
    }

    /// <summary>
    /// Procédure appelée lors de l'appui sur le bouton "Générer en mode Automatique".
    /// </summary>
    private void btGenAuto_Click(object sender, EventArgs e) {

      // This holds the elapsed time in whole seconds, taken from the millisecond tick count
      // divided by 1000.
      int iTemps = 0;

      // Both success flags are lowered first, so a failure or early return here leaves export and
      // basket disabled.
      MoteurPreface.BooleenTraitementOK = false;
      // Export reads the global flag and the basket reads the PREFACE flag, so both are lowered
      // here.
      Moteur.BooleenTraitementReussi = false;
      try {
        // Automatic mode selects processing of the complete acts file and turns off PREFACE
        // processing.
        Moteur.BooleenTraitementPREFACE = false;
        // GENRSA processing is not changed here; it keeps whatever value an earlier run left.
        Moteur.BooleenTraitementFicActesComplet = true;
        // When initialisation fails the method returns before the wait cursor is set; the finally
        // block still runs and shows the error status text because the global flag is still false.
        if (!Moteur.InitialiserMoteur()) {
          return;
        }
        string fichierNew;
        // The current text box value is checked, not the INI value, though both normally match.
        fichierNew = tbActesNouveaux.Text;
        // An empty path is accepted. A non-empty one must be exactly the fixed name in the Lamda
        // folder, because this run overwrites that file and points the INI entry back to it.
        if (!string.IsNullOrEmpty(fichierNew) &&
            fichierNew != Directories.Lamda + @"\FichierNouveau.xml") {
          MessageBox.Show("Le fichier des actes nouveaux doit s'appeler \"FichierNouveau.xml\" !", "Avertissement",
            MessageBoxButtons.OK, MessageBoxIcon.Warning);
          return;
        }
        string fichierModif;
        fichierModif = tbActesModifies.Text;
        if (!string.IsNullOrEmpty(fichierModif) &&
            fichierModif != Directories.Lamda + @"\FichierModifie.xml") {
          MessageBox.Show("Le fichier des actes modifiés doit s'appeler \"FichierModifie.xml\" !", "Avertissement",
            MessageBoxButtons.OK, MessageBoxIcon.Warning);
          return;
        }
        // DoEvents lets the wait cursor and the status text paint before the long work blocks the
        // UI thread.
        Cursor = Cursors.WaitCursor;
        sbInfo.Text = @" Transfert en cours...";
        Application.DoEvents();
        // Times are kept in seconds. For example, a tick count of 125400 ms gives 125.
        Moteur.EntierTempsCalcule = Environment.TickCount / 1000;
        // Both start times get the same second count, taken one call apart.
        Moteur.EntierTempsCalculeTotal = Environment.TickCount / 1000;
        // Cleared before the run so that a success from an earlier run cannot carry over.
        Moteur.BooleenTraitementFicActesCompletReussi = false;

        // Liaison du message pour le suivi du traitement.
        Suivi.ProgressBarMainForm = progressBar1;
        Suivi.MsgLabel = lblMessage;
        // Suivi is bound to this form's bar and label before Init, so each later progress call
        // during the run updates this window.
        Suivi.Init();
        // An early return still runs the outer finally block, which restores the cursor and sets
        // the status text.
        if (!Moteur.VerifierSaisie()) {
          return;
        }
        try {
          // The start time is taken again here, after the input checks, so only generation and
          // reporting are timed.
          iTemps = Environment.TickCount / 1000;
          if (MoteurPreface.LancerGenerationAuto()) {
            // Elapsed seconds are the end value minus the start value. For example, 131 - 125 = 6,
            // which is stored as "6".
            iTemps = (Environment.TickCount / 1000) - iTemps;
            MoteurPreface.ChaineTempsCalcule = iTemps.ToString();
            if (MoteurPreface.Rapport()) {
              MoteurPreface.BooleenTraitementOK = true;
              Moteur.BooleenTraitementReussi = true;
            }
            else {
              // The report step decides the final result: generation can succeed while the run
              // still ends as failed.
              MoteurPreface.BooleenTraitementOK = false;
              Moteur.BooleenTraitementReussi = false;
            }
          }
          else {
            // No message box is shown on this branch; the global flag stays false from the start
            // of the method, and the copy block below still runs.
            Suivi.TraitementErrone();
            MoteurPreface.BooleenTraitementOK = false;
          }
          try {
            // Old list files are deleted first because File.Copy without overwrite throws when the
            // target already exists.
            string fichierNewSynth = Directories.Lamda + @"\FichierNouveauListe.ascii";
            if (File.Exists(fichierNewSynth)) {
              File.Delete(fichierNewSynth);
            }

            string fichierModifSynth = Directories.Lamda + @"\FichierModifieListe.ascii";
            if (File.Exists(fichierModifSynth)) {
              File.Delete(fichierModifSynth);
            }

            string fichierNewLamda = Directories.Lamda + @"\FichierNouveau.xml";
            string fichierModifLamda = Directories.Lamda + @"\FichierModifie.xml";

            // Each output is copied only when the engine flagged it as non-empty. Otherwise the
            // previous working file and its INI entry stay as they were.
            if (!MoteurPreface.FicFactNewAutoVide) {
              // The fixed working file is replaced only on this branch, so an empty result keeps
              // the previous FichierNouveau.xml.
              if (File.Exists(fichierNewLamda)) {
                File.Delete(fichierNewLamda);
              }
              // The generated file is copied to the fixed name the check above requires, then
              // saved as the current new-acts input.
              File.Copy(MoteurPreface.FicFactNewAuto, fichierNewLamda);
              // The list copy targets the file deleted above, so it does not collide with an old
              // copy.
              File.Copy(MoteurPreface.FicFactNewAutoListe, fichierNewSynth);
              iniUI.Ecrit("INTERFACE", "ActesNouveaux", fichierNewLamda);
              tbActesNouveaux.Text = iniUI.Lit("INTERFACE", "ActesNouveaux");
            }

            // Same replace-and-record sequence as for new acts, using the modified-acts outputs
            // and keys.
            if (!MoteurPreface.FicFactModifAutoVide) {
              if (File.Exists(fichierModifLamda)) {
                File.Delete(fichierModifLamda);
              }
              File.Copy(MoteurPreface.FicFactModifAuto, fichierModifLamda);
              File.Copy(MoteurPreface.FicFactModifAutoListe, fichierModifSynth);
              iniUI.Ecrit("INTERFACE", "ActesModifies", fichierModifLamda);
              tbActesModifies.Text = iniUI.Lit("INTERFACE", "ActesModifies");
            }

            // When there are zero modifications and zero deletions, the modified-acts input is
            // cleared so a later run does not pick up a stale file. This happens even if a file
            // was just copied.
            if (MoteurPreface.EntierNbFactAutoModifiees + MoteurPreface.EntierNbFactAutoSupprimees == 0) {
              // Efface la saisie du répertoire FichierModifie.xml
              iniUI.Ecrit("INTERFACE", "ActesModifies", string.Empty);
              tbActesModifies.Text = iniUI.Lit("INTERFACE", "ActesModifies");
            }

          }
          catch {
            MessageBox.Show("Impossible de copier le fichier de travail résultat", "Avertissement",
              MessageBoxButtons.OK, MessageBoxIcon.Warning);
            Moteur.BooleenTraitementReussi = false;
          }
          // False after a failed generation, a failed report or a failed copy, so none of these
          // produce the counts message or the report file.
          if (Moteur.BooleenTraitementReussi) {
            Suivi.TraitementFini(@"==> Traitement Terminé...");
            // Fin du traitement OK.
            Suivi.TraitementTermine(@" Traitement terminé.");
            // The user sees the three counts in a message, and the same text is also written to a
            // report file that the Rapports menu opens.
            Moteur.BooleenTraitementReussi = true;

            string strMessageFini;
            // Example: with 12 new acts, 3 modification files and 0 deletions the text has four
            // lines, and the last three end in 12, 3 and 0.
            strMessageFini = "Génération automatique des fichiers au format LAMDA" + Environment.NewLine;
            strMessageFini += "                               Nombre de nouveaux actes : " + MoteurPreface.EntierNbFactAutoNouvelles + Environment.NewLine;
            strMessageFini += "                               Nombre de fichiers de modifications : " + MoteurPreface.EntierNbFactAutoModifiees + Environment.NewLine;
            strMessageFini += "                               Nombre de suppressions : " + MoteurPreface.EntierNbFactAutoSupprimees + Environment.NewLine;
            MessageBox.Show(strMessageFini, @"Avertissement",  MessageBoxButtons.OK, MessageBoxIcon.Warning);

            string fichierRapport;
            fichierRapport = Directories.Lamda + @"\FichierRapportGenerationAuto.txt";
            if (File.Exists(fichierRapport)) {
              File.Delete(fichierRapport);
            }
            StreamWriter swRapport;
            // The report is written in the system ANSI code page and replaces any earlier report.
            swRapport = new StreamWriter(fichierRapport, false, Encoding.Default);
            swRapport.WriteLine(strMessageFini);
            // The writer is closed here only, so an exception during WriteLine leaves it open and
            // goes to the catch below.
            swRapport.Close();

          }
        }
        catch (Exception ex) {
          string libMessage;
          libMessage = @"Benchmarks ok, mais traitement"+ Environment.NewLine+Environment.NewLine +ex.Message;
          string libCaption;
          libCaption = "Préface --- Erreur";
          MessageBox.Show(libMessage, libCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
        // This return happens inside try, so the finally block below still runs.
        return;
      }
      catch (Exception ex) {
        string libMessage;
        libMessage = @"Erreur lors du transfert des fichiers."+ Environment.NewLine + Environment.NewLine + ex.Message;
        string libCaption;
        libCaption = "Erreur";
        MessageBox.Show(libMessage, libCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        return;
      }
      finally {
        // The finally block always restores the cursor; the status text depends only on the global
        // success flag.
        if (Moteur.BooleenTraitementReussi) {
          // The status text in automatic mode differs from the one the manual run shows on
          // success.
          sbInfo.Text = @" Benchmarks terminé.";
          Cursor = Cursors.Default;
          Application.DoEvents();
        }
        else {
          Cursor = Cursors.Default;
          sbInfo.Text = @" Erreur lors du transfert des fichiers (voir avertissement)";
          Application.DoEvents();
        }
      }
    }

    /// <summary>
    /// Procédure appelée lors de l'appui sur le bouton "Traitement".
    /// </summary>
    private void btnTraiter_Click(object sender, EventArgs e) {
      // Holds the elapsed seconds of the PREFACE run, computed the same way as in automatic mode.
      int iTemps = 0;

      // Only the global flag is reset here. MoteurPreface.BooleenTraitementOK keeps its value
      // until the processing branch sets it.
      Moteur.BooleenTraitementReussi = false;
      try {
        // Manual mode turns off complete-file and GENRSA processing and selects PREFACE
        // processing.
        Moteur.BooleenTraitementFicActesComplet = false;
        // Unlike automatic mode, GENRSA processing is turned off explicitly here.
        Moteur.BooleenTraitementGENRSA = false;
        Moteur.BooleenTraitementPREFACE = true;

        // A false result returns before the wait cursor; the finally block then shows the error
        // status text.
        if (!Moteur.InitialiserMoteur()) {
          return;
        }

        Cursor = Cursors.WaitCursor;
        sbInfo.Text = @" Transfert en cours...";
        Application.DoEvents();

        // Each manual run is marked as a first transmission, not a retransmission.
        Moteur.BooleenRetransmission = false;
        Moteur.BooleenTraitementReussi = false;
        //
        // Liaison du message pour le suivi du traitement.
        Suivi.ProgressBarMainForm = progressBar1;
        Suivi.MsgLabel = lblMessage;
        Suivi.Init();
        // An early return here still reaches the finally block, which restores the cursor and
        // status.
        if (!Moteur.VerifierSaisie()) {
          return;
        }

        try {
          // Traitement PREFACE.
          if (Moteur.BooleenTraitementPREFACE) {
            iTemps = Environment.TickCount / 1000;
            // Timing and report steps follow the same rules as in automatic mode.
            if (MoteurPreface.Lancer()) {
              iTemps = (Environment.TickCount / 1000) - iTemps;
              MoteurPreface.ChaineTempsCalcule = iTemps.ToString();
              if (MoteurPreface.Rapport()) {
                MoteurPreface.BooleenTraitementOK = true;
                Moteur.BooleenTraitementReussi = true;
              }
              else {
                MoteurPreface.BooleenTraitementOK = false;
                Moteur.BooleenTraitementReussi = false;
              }
            }
            else {
              Suivi.TraitementErrone();
              MoteurPreface.BooleenTraitementOK = false;
            }
          }
          // On failure nothing is shown here beyond what Suivi.TraitementErrone displays; the
          // finally block shows the error status text.
          if (Moteur.BooleenTraitementReussi) {
            Suivi.TraitementFini(@"==> Traitement Terminé...");
            // Already true on this branch; it keeps export enabled after the success message.
            Moteur.BooleenTraitementReussi = true;
            MessageBox.Show(@"Le traitement s'est déroulé correctement", @"Succès", MessageBoxButtons.OK, MessageBoxIcon.Information);
          }
        }
        catch (Exception ex) {
          // Errors here come from processing or reporting after setup succeeded; the flags keep
          // their current values.
          string libMessage;
          libMessage = @"Benchmarks ok, mais traitement"+ Environment.NewLine+Environment.NewLine + ex.Message;
          string libCaption;
          libCaption = "Préface --- Erreur";
          MessageBox.Show(libMessage, libCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
        return;
      }
      catch (Exception ex) {
        string libMessage;
        libMessage = @"Erreur lors du transfert des fichiers."+ Environment.NewLine + Environment.NewLine + ex.Message;
        string libCaption;
        // The caption differs from the automatic mode one, which makes the two error paths easy to
        // tell apart.
        libCaption = "QUATEVIA --- Erreur";
        MessageBox.Show(libMessage, libCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        return;
      }
      finally {
        if (Moteur.BooleenTraitementReussi) {
          // This success text is specific to the manual run.
          sbInfo.Text = @" QUATEVIA Convert terminé";
          Cursor = Cursors.Default;
          Application.DoEvents();
        }
        else {
          Cursor = Cursors.Default;
          sbInfo.Text = @" Erreur lors du transfert des fichiers (voir avertissement)";
          Application.DoEvents();
        }
      }
    }

		private void btnRapport_Click(object sender, EventArgs e) {
			// Opens the same final report path as the Rapport final menu item.
			AfficheFichier(MoteurPreface.ChaineRapportFinal);
		}

    /// <summary>
    /// Procédure appelée lors de l'appui sur le bouton "Exporter".
    /// </summary>
    private void btnExporter_Click(object sender, EventArgs e) {
      // Created only after the success check, so a refused export never opens a folder dialog.
      FolderBrowserDialog fbd = null;
      string libCaption = "Export en panier";

      // Set before any check; when the PREFACE flag is false, the export file is missing or the
      // dialog is cancelled, this text stays as it is.
      sbInfo.Text = @" Exportation des fichiers de résultat";

      try {
        // Export needs both the global success flag and the PREFACE flag, plus an existing export
        // file. When any of these is missing after the first check, nothing is shown.
        if (!Moteur.BooleenTraitementReussi) {
          // The global flag is set by either processing mode and lowered by a failed copy in
          // automatic mode.
          MessageBox.Show(@"Export impossible, le traitement est signalé en erreur",
            libCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
          sbInfo.Text = ("");
          return;
        }
        fbd = new FolderBrowserDialog();
        if (MoteurPreface.BooleenTraitementOK) {
          // FichierExport is the file handed to the basket export below and the only file sent by
          // LancerEpop.
          if (File.Exists(MoteurPreface.FichierExport)) {
            fbd.Description = @"Export des fichiers vers :";
            if (fbd.ShowDialog(this) != DialogResult.Cancel) {

              // A trailing backslash is added so the StartsWith test and the path joins below work
              // on a folder boundary.
              string strTemp = fbd.SelectedPath + @"\";
              // Choosing the installation folder only raises a warning; the export still goes
              // ahead.
              if (strTemp.StartsWith(Directories.Demarrage)) {
                // The StartsWith test works on the folder path with its trailing backslash, so any
                // subfolder of the startup folder also triggers the warning.
                MessageBox.Show(@"Attention, ne pas utiliser le répertoire d'installation LAMDA !",
                  libCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
              }

              string nomauto;
              string pathname;
              // When ChangementNoFiness is set, the file name shown is built from the sending root
              // name instead of the processing root name.
              if (Moteur.ChangementNoFiness) {
                nomauto = Moteur.ChaineRacineNomTraitementEnvoi + @".xml";
                pathname = strTemp + nomauto;
              }
              else {
                nomauto = Moteur.ChaineRacineNomTraitement + @".xml";
                pathname = strTemp + nomauto;
              }

              // Teste l'existence.
              if (File.Exists(pathname)) {
                MessageBox.Show("Attention, le fichier "
                  + " existe déja !"+
                  @"Le traitement n'a pas été effectué !",
                  libCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
              }

              // Only the folder and the export file are passed to the basket export; the computed
              // name is used only in the messages.
              if (Quatevia.Pmsi.Lamda.Metier.Epop.Export.ExportBasket(strTemp, MoteurPreface.FichierExport)) {
                MessageBox.Show("Réussite de l'export vers " + nomauto + Environment.NewLine +
                  @"dans le répertoire : " + strTemp, libCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                sbInfo.Text = @" Export terminé.";
              }
            }
          }
        }
      }
      catch (Exception ex) {
        // Any exception, including one from the folder dialog or the export call, ends here with
        // the status bar showing a critical error.
        sbInfo.Text = @" Erreur critique..." ;
        MessageBox.Show("Erreur lors de l'export vers le panier" + Environment.NewLine + Environment.NewLine + ex.Message,
          libCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
      }
    }

    /// <summary>
    /// Procédure appelée lors de l'appui sur le bouton "AddEpop".
    /// </summary>
    private void btnAjoutPanierEpop_Click(object sender, EventArgs e) {
      // The basket is only offered after a successful PREFACE processing run.
      if (MoteurPreface.BooleenTraitementOK) {
        LancerEpop();
      }
      else {
        // The message has no caption or icon, unlike the other warnings in this form.
        MessageBox.Show("Export non effectué, en erreur");
      }
    }
    /// <summary>
    /// The client configuration is reloaded from its file on every call, so changes made outside
    /// the window apply to the next transmission.
    /// </summary>
    public void LancerEpop() {
      try {
        // The flag is checked again because this method is public and can be called without going
        // through the button.
        if (MoteurPreface.BooleenTraitementOK) {
          // LoadFromFile is called before anything is sent, so a configuration that fails to load
          // stops the transmission through the catch below.
          _configclientepop = new EPOPClientConfiguration();
          _configclientepop.LoadFromFile();

          // A new basket is built holding only the export file, and it is transmitted at once.
          Basket bask = new Basket("");
          // Only the export file goes into the basket; report and log files are not sent.
          bask.AddFile(MoteurPreface.FichierExport);
          ClientTransmitter.TransmitBasket(bask, _configclientepop);
        }
      }
      catch (Exception ex) {
        // The format places a newline at each {0} and the exception text at {1}, giving the
        // connection error, the launch failure line and the exception message, each on its own
        // line.
        MessageBox.Show(string.Format(@"Erreur de connexion au panier" + @"{0}" + @"Impossible de lancer ePOP3 {0}{1}{0}", Environment.NewLine, ex.Message),
          @"Communication ePOP3", MessageBoxButtons.OK, MessageBoxIcon.Information);
      }
      finally {
        // The finally block re-enables and refocuses the form whether transmission succeeds or
        // fails.
        Enabled = true;
        Cursor = Cursors.Default;
        Focus();
        BringToFront();
      }
    }


    /// <summary>
    /// Procédure appelée lors de l'appui sur le bouton "Quitter".
    /// </summary>
    private void btnQuitter_Click(object sender, EventArgs e) {
			// Close raises the normal closing events; designer components are released through
			// Dispose below.
			Close();
		}

		private void listeDesActesEtConsultationsExternesNouveauxToolStripMenuItem_Click(object sender, EventArgs e) {
			// Opens the new-acts list produced by the last PREFACE run; AfficheFichier reports it
			// when the file is absent.
			AfficheFichier(MoteurPreface.FicFactNewListe);
		}

		/// <summary>
		/// An existing file is opened with the application associated with its extension. A missing
		/// one produces a message instead of an error.
		/// </summary>
		private void AfficheFichier(string fichier) {
			// Only the existence of the path is checked; a null or empty path also takes the
			// message branch.
			if (File.Exists(fichier)) {
				System.Diagnostics.Process.Start(fichier);
			}
			else {
				// The full path is shown, so the user can see which file the menu expected.
				MessageBox.Show(@"Attention, le fichier "+fichier+@" n'a pas été généré !",
					@"Fichier en erreur !", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		private void listeDesActesEtConsultationsExternesModifiéesToolStripMenuItem_Click(object sender, EventArgs e) {
			// Same target as the modified-acts list item in the Rapports menu.
			AfficheFichier(MoteurPreface.FicFactModifListe);
		}

		private void ErreursSurFacturesToolStripMenuItem_Click(object sender, EventArgs e) {
			// The log name is built from the processing root name, so it points to the current
			// run's log.
			AfficheFichier(RepPreface.RepLogPreface + Moteur.ChaineRacineNomTraitement + @"PREFACE.log");
		}

    private void ControleDesEnregistrementsDeFactureToolStripMenuItem_Click(object sender, EventArgs e) {
      // Wired to the first item of the Contrôles menu.
      AfficheFichier(MoteurPreface.FicFactLogArchive);
    }

    private void ControleDesEnregistrementsDeFactureCompletToolStripMenuItem_Click(object sender, EventArgs e) {
      // Shows the control log of the complete-file run, which automatic mode uses.
      AfficheFichier(MoteurPreface.FicFactLogComplet);
    }

    private void toolStripMenuItem1_Click(object sender, EventArgs e) {
      // Control log for the new-acts file.
      AfficheFichier(MoteurPreface.FicFactLogNew);
    }

    private void toolStripMenuItem2_Click(object sender, EventArgs e) {
      // Control log for the modified-acts file.
      AfficheFichier(MoteurPreface.FicFactLogModif);
    }

    private void listeActesEtConsultationsExternesNouveauxToolStripMenuItem_Click(object sender, EventArgs e) {
      // Same target as the handler above that opens the new-acts list.
      AfficheFichier(MoteurPreface.FicFactNewListe);
    }

    private void listeActesEtConsultationsExternesModifiéesToolStripMenuItem_Click(object sender, EventArgs e) {
      AfficheFichier(MoteurPreface.FicFactModifListe);
    }

    private void synthèseDuContrôleDesFacturesModifiéesToolStripMenuItem_Click(object sender, EventArgs e) {
      // Summary file of the modified-invoice control.
      AfficheFichier(MoteurPreface.FicCtlFactModifSynt);
    }

    private void détailDuContrôleDesFacturesModifiéesToolStripMenuItem_Click(object sender, EventArgs e) {
      // Detailed file of the modified-invoice control.
      AfficheFichier(MoteurPreface.FicCtlFactModifDetail);
    }

    private void btErsaseFicSgn_Click(object sender, EventArgs e) {
      // Clearing writes an empty value to the INI file, so the path stays empty after a restart.
      tbFicSig.Text = string.Empty;
      // The erase buttons do not reset the matching MoteurPreface property, so the engine keeps
      // the last browsed value until a browse button is clicked again.
      iniUI.Ecrit("INTERFACE", "FichierSignature", tbFicSig.Text);
    }

    private void btEraseActesNouveaux_Click(object sender, EventArgs e) {
      tbActesNouveaux.Text = string.Empty;
      // After this, automatic mode accepts the empty new-acts box, since its name check applies
      // only to a non-empty path.
      iniUI.Ecrit("INTERFACE", "ActesNouveaux", string.Empty);
    }

    private void btEraseActesModifies_Click(object sender, EventArgs e) {
      tbActesModifies.Text = string.Empty;
      // An automatic run with zero modifications and zero deletions writes this same empty value
      // itself.
      iniUI.Ecrit("INTERFACE", "ActesModifies", string.Empty);
    }

    private void btEraseFichierComplet_Click(object sender, EventArgs e) {
      tbFichierComplet.Text = string.Empty;
      // The complete-file path in MoteurPreface is not cleared here, only the box and the INI
      // entry.
      iniUI.Ecrit("INTERFACE", "FichierComplet", tbFichierComplet.Text);
    }

    private void btnEraseDossSauv_Click(object sender, EventArgs e) {
      tbDossierSauv.Text = string.Empty;
      // An empty value also means the next backup folder dialog opens without a preset path.
      iniUI.Ecrit("INTERFACE", "DossierSauvegarde", string.Empty);
    }

    private void rapportSynthétiqueDeLaGénérationAutomatiqueDesFichiersToolStripMenuItem_Click(object sender, EventArgs e) {
      // These three items open fixed files in the Lamda folder that only automatic mode writes.
      AfficheFichier(Directories.Lamda + @"\FichierRapportGenerationAuto.txt");
    }

    private void listeActesEtConsultationsExternesNouveauxGénérésAutomatiquementToolStripMenuItem_Click(object sender, EventArgs e) {
      // This list file is deleted at the start of each automatic copy step and recreated only when
      // new acts were generated.
      AfficheFichier(Directories.Lamda + @"\FichierNouveauListe.ascii");
    }

    private void listeActesEtConsultationsExternesModifiésGénérésAutomatiquementToolStripMenuItem_Click(object sender, EventArgs e) {
      // Like the new-acts list, it exists only when the last automatic run produced modifications.
      AfficheFichier(Directories.Lamda + @"\FichierModifieListe.ascii");
    }

    private void rapportFinalToolStripMenuItem_Click(object sender, EventArgs e) {
      // Same path as the Rapport button, so both show the report of the latest run.
      AfficheFichier(MoteurPreface.ChaineRapportFinal);
    }

    private void fichierDeCorrespondanceDeRéindexationToolStripMenuItem_Click(object sender, EventArgs e) {
      // The log folder and the root name are joined directly, with no separator added, unlike the
      // Lamda-folder paths that insert a backslash.
      AfficheFichier(RepPreface.RepLogPreface + Moteur.ChaineRacineNomTraitement + @"PREFACE_Reindex.csv");
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing) {
      // Designer components are disposed only on explicit disposal, never from the finalizer path.
      if (disposing && components != null) {
        // components holds the designer-created components that need disposing with the form.
        components.Dispose();
      }
      // The base call releases the form and its child controls in both the explicit and the
      // finalizer paths.
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support.
    /// </summary>
    private void InitializeComponent() {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Preface));
      this.gbModeManuel = new System.Windows.Forms.GroupBox();
      this.label2 = new System.Windows.Forms.Label();
      this.btEraseActesModifies = new System.Windows.Forms.Button();
      this.btActesModifies = new System.Windows.Forms.Button();
      this.tbActesModifies = new System.Windows.Forms.TextBox();
      this.label1 = new System.Windows.Forms.Label();
      this.btEraseActesNouveaux = new System.Windows.Forms.Button();
      this.btActesNouveaux = new System.Windows.Forms.Button();
      this.tbActesNouveaux = new System.Windows.Forms.TextBox();
      this.gbProgression = new System.Windows.Forms.GroupBox();
      this.progressBar1 = new System.Windows.Forms.ProgressBar();
      this.lblMessage = new System.Windows.Forms.Label();
      this.btnAjoutPanierEpop = new System.Windows.Forms.Button();
      this.btnRapport = new System.Windows.Forms.Button();
      this.btnQuitter = new System.Windows.Forms.Button();
      this.btnExporter = new System.Windows.Forms.Button();
      this.btnTraiter = new System.Windows.Forms.Button();
      this.sbInfo = new System.Windows.Forms.StatusBar();
      this.menuStrip1 = new System.Windows.Forms.MenuStrip();
      this.ActesExternesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.ControleDesEnregistrementsDeFactureToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.ControleDesEnregistrementsDeFactureCompletToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
      this.ErreursSurFacturesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.rapportsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.rapportFinalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.listeActesEtConsultationsExternesNouveauxToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.listeActesEtConsultationsExternesModifiéesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.synthèseDuContrôleDesFacturesModifiéesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.détailDuContrôleDesFacturesModifiéesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
      this.rapportSynthétiqueDeLaGénérationAutomatiqueDesFichiersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.listeActesEtConsultationsExternesNouveauxGénérésAutomatiquementToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.listeActesEtConsultationsExternesModifiésGénérésAutomatiquementToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.gbModeAutomatique = new System.Windows.Forms.GroupBox();
      this.btGenAuto = new System.Windows.Forms.Button();
      this.label8 = new System.Windows.Forms.Label();
      this.btEraseFichierComplet = new System.Windows.Forms.Button();
      this.btFichierComplet = new System.Windows.Forms.Button();
      this.tbFichierComplet = new System.Windows.Forms.TextBox();
      this.groupBox2 = new System.Windows.Forms.GroupBox();
      this.btnEraseDossSauv = new System.Windows.Forms.Button();
      this.btDossSauv = new System.Windows.Forms.Button();
      this.label4 = new System.Windows.Forms.Label();
      this.btErsaseFicSgn = new System.Windows.Forms.Button();
      this.btFicSgn = new System.Windows.Forms.Button();
      this.tbFicSig = new System.Windows.Forms.TextBox();
      this.tbDossierSauv = new System.Windows.Forms.TextBox();
      this.label3 = new System.Windows.Forms.Label();
      this.gbModeManuel.SuspendLayout();
      this.gbProgression.SuspendLayout();
      this.menuStrip1.SuspendLayout();
      this.gbModeAutomatique.SuspendLayout();
      this.groupBox2.SuspendLayout();
      this.SuspendLayout();
      // 
      // gbModeManuel
      // 
      this.gbModeManuel.Controls.Add(this.label2);
      this.gbModeManuel.Controls.Add(this.btEraseActesModifies);
      this.gbModeManuel.Controls.Add(this.btActesModifies);
      this.gbModeManuel.Controls.Add(this.tbActesModifies);
      this.gbModeManuel.Controls.Add(this.label1);
      this.gbModeManuel.Controls.Add(this.btEraseActesNouveaux);
      this.gbModeManuel.Controls.Add(this.btActesNouveaux);
      this.gbModeManuel.Controls.Add(this.tbActesNouveaux);
      this.gbModeManuel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.gbModeManuel.Location = new System.Drawing.Point(12, 32);
      this.gbModeManuel.Name = "gbModeManuel";
      this.gbModeManuel.Size = new System.Drawing.Size(558, 136);
      this.gbModeManuel.TabIndex = 28;
      this.gbModeManuel.TabStop = false;
      this.gbModeManuel.Text = "Fichiers";
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.BackColor = System.Drawing.Color.Transparent;
      this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
      this.label2.Location = new System.Drawing.Point(6, 74);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(350, 15);
      this.label2.TabIndex = 29;
      this.label2.Text = "Fichier des actes et consultations externes modifiés :";
      // 
      // btEraseActesModifies
      // 
      this.btEraseActesModifies.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.btEraseActesModifies.Image = ((System.Drawing.Image)(resources.GetObject("btEraseActesModifies.Image")));
      this.btEraseActesModifies.Location = new System.Drawing.Point(518, 99);
      this.btEraseActesModifies.Name = "btEraseActesModifies";
      this.btEraseActesModifies.Size = new System.Drawing.Size(26, 26);
      this.btEraseActesModifies.TabIndex = 3;
      this.btEraseActesModifies.Click += new System.EventHandler(this.btEraseActesModifies_Click);
      // 
      // btActesModifies
      // 
      this.btActesModifies.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.btActesModifies.Image = ((System.Drawing.Image)(resources.GetObject("btActesModifies.Image")));
      this.btActesModifies.Location = new System.Drawing.Point(486, 99);
      this.btActesModifies.Name = "btActesModifies";
      this.btActesModifies.Size = new System.Drawing.Size(26, 26);
      this.btActesModifies.TabIndex = 2;
      this.btActesModifies.Click += new System.EventHandler(this.btActesModifies_Click);
      // 
      // tbActesModifies
      // 
      this.tbActesModifies.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.tbActesModifies.Location = new System.Drawing.Point(6, 99);
      this.tbActesModifies.Name = "tbActesModifies";
      this.tbActesModifies.ReadOnly = true;
      this.tbActesModifies.Size = new System.Drawing.Size(468, 20);
      this.tbActesModifies.TabIndex = 27;
      this.tbActesModifies.TabStop = false;
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.BackColor = System.Drawing.Color.Transparent;
      this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
      this.label1.Location = new System.Drawing.Point(6, 22);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(356, 15);
      this.label1.TabIndex = 25;
      this.label1.Text = "Fichier des actes et consultations externes nouveaux :";
      // 
      // btEraseActesNouveaux
      // 
      this.btEraseActesNouveaux.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.btEraseActesNouveaux.Image = ((System.Drawing.Image)(resources.GetObject("btEraseActesNouveaux.Image")));
      this.btEraseActesNouveaux.Location = new System.Drawing.Point(518, 45);
      this.btEraseActesNouveaux.Name = "btEraseActesNouveaux";
      this.btEraseActesNouveaux.Size = new System.Drawing.Size(26, 26);
      this.btEraseActesNouveaux.TabIndex = 1;
      this.btEraseActesNouveaux.Click += new System.EventHandler(this.btEraseActesNouveaux_Click);
      // 
      // btActesNouveaux
      // 
      this.btActesNouveaux.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.btActesNouveaux.Image = ((System.Drawing.Image)(resources.GetObject("btActesNouveaux.Image")));
      this.btActesNouveaux.Location = new System.Drawing.Point(486, 45);
      this.btActesNouveaux.Name = "btActesNouveaux";
      this.btActesNouveaux.Size = new System.Drawing.Size(26, 26);
      this.btActesNouveaux.TabIndex = 0;
      this.btActesNouveaux.Click += new System.EventHandler(this.btActesNouveaux_Click);
      // 
      // tbActesNouveaux
      // 
      this.tbActesNouveaux.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.tbActesNouveaux.Location = new System.Drawing.Point(6, 45);
      this.tbActesNouveaux.Name = "tbActesNouveaux";
      this.tbActesNouveaux.ReadOnly = true;
      this.tbActesNouveaux.Size = new System.Drawing.Size(468, 20);
      this.tbActesNouveaux.TabIndex = 4;
      this.tbActesNouveaux.TabStop = false;
      // 
      // gbProgression
      // 
      this.gbProgression.Controls.Add(this.progressBar1);
      this.gbProgression.Controls.Add(this.lblMessage);
      this.gbProgression.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.gbProgression.Location = new System.Drawing.Point(13, 432);
      this.gbProgression.Name = "gbProgression";
      this.gbProgression.Size = new System.Drawing.Size(558, 86);
      this.gbProgression.TabIndex = 34;
      this.gbProgression.TabStop = false;
      this.gbProgression.Text = "Progression";
      // 
      // progressBar1
      // 
      this.progressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.progressBar1.Location = new System.Drawing.Point(11, 56);
      this.progressBar1.Name = "progressBar1";
      this.progressBar1.Size = new System.Drawing.Size(536, 18);
      this.progressBar1.TabIndex = 12;
      // 
      // lblMessage
      // 
      this.lblMessage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.lblMessage.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.lblMessage.Location = new System.Drawing.Point(12, 26);
      this.lblMessage.Name = "lblMessage";
      this.lblMessage.Size = new System.Drawing.Size(535, 18);
      this.lblMessage.TabIndex = 11;
      // 
      // btnAjoutPanierEpop
      // 
      this.btnAjoutPanierEpop.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.btnAjoutPanierEpop.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.btnAjoutPanierEpop.ForeColor = System.Drawing.Color.Navy;
      this.btnAjoutPanierEpop.Location = new System.Drawing.Point(283, 526);
      this.btnAjoutPanierEpop.Name = "btnAjoutPanierEpop";
      this.btnAjoutPanierEpop.Size = new System.Drawing.Size(144, 23);
      this.btnAjoutPanierEpop.TabIndex = 11;
      this.btnAjoutPanierEpop.Text = "Ajout au panier ePOP";
      this.btnAjoutPanierEpop.Visible = false;
      this.btnAjoutPanierEpop.Click += new System.EventHandler(this.btnAjoutPanierEpop_Click);
      // 
      // btnRapport
      // 
      this.btnRapport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.btnRapport.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.btnRapport.ForeColor = System.Drawing.Color.Navy;
      this.btnRapport.Location = new System.Drawing.Point(107, 526);
      this.btnRapport.Name = "btnRapport";
      this.btnRapport.Size = new System.Drawing.Size(75, 23);
      this.btnRapport.TabIndex = 9;
      this.btnRapport.Text = "Rapport";
      this.btnRapport.Click += new System.EventHandler(this.btnRapport_Click);
      // 
      // btnQuitter
      // 
      this.btnQuitter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.btnQuitter.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.btnQuitter.ForeColor = System.Drawing.Color.Navy;
      this.btnQuitter.Location = new System.Drawing.Point(491, 526);
      this.btnQuitter.Name = "btnQuitter";
      this.btnQuitter.Size = new System.Drawing.Size(72, 23);
      this.btnQuitter.TabIndex = 12;
      this.btnQuitter.Text = "Quitter";
      this.btnQuitter.Click += new System.EventHandler(this.btnQuitter_Click);
      // 
      // btnExporter
      // 
      this.btnExporter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.btnExporter.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.btnExporter.ForeColor = System.Drawing.Color.Navy;
      this.btnExporter.Location = new System.Drawing.Point(195, 526);
      this.btnExporter.Name = "btnExporter";
      this.btnExporter.Size = new System.Drawing.Size(75, 23);
      this.btnExporter.TabIndex = 10;
      this.btnExporter.Text = "Exporter";
      this.btnExporter.Visible = false;
      this.btnExporter.Click += new System.EventHandler(this.btnExporter_Click);
      // 
      // btnTraiter
      // 
      this.btnTraiter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.btnTraiter.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.btnTraiter.ForeColor = System.Drawing.Color.Navy;
      this.btnTraiter.Location = new System.Drawing.Point(19, 526);
      this.btnTraiter.Name = "btnTraiter";
      this.btnTraiter.Size = new System.Drawing.Size(75, 23);
      this.btnTraiter.TabIndex = 8;
      this.btnTraiter.Text = "Traiter";
      this.btnTraiter.Click += new System.EventHandler(this.btnTraiter_Click);
      // 
      // sbInfo
      // 
      this.sbInfo.Location = new System.Drawing.Point(0, 561);
      this.sbInfo.Name = "sbInfo";
      this.sbInfo.Size = new System.Drawing.Size(583, 21);
      this.sbInfo.TabIndex = 35;
      this.sbInfo.Text = " Prêt";
      // 
      // menuStrip1
      // 
      this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ActesExternesToolStripMenuItem,
            this.rapportsToolStripMenuItem});
      this.menuStrip1.Location = new System.Drawing.Point(0, 0);
      this.menuStrip1.Name = "menuStrip1";
      this.menuStrip1.Size = new System.Drawing.Size(583, 24);
      this.menuStrip1.TabIndex = 36;
      this.menuStrip1.Text = "menuStrip1";
      // 
      // ActesExternesToolStripMenuItem
      // 
      this.ActesExternesToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ControleDesEnregistrementsDeFactureToolStripMenuItem,
            this.ControleDesEnregistrementsDeFactureCompletToolStripMenuItem,
            this.toolStripMenuItem1,
            this.toolStripMenuItem2,
            this.ErreursSurFacturesToolStripMenuItem});
      this.ActesExternesToolStripMenuItem.Name = "ActesExternesToolStripMenuItem";
      this.ActesExternesToolStripMenuItem.Size = new System.Drawing.Size(77, 20);
      this.ActesExternesToolStripMenuItem.Text = "Contrôles";
      // 
      // ControleDesEnregistrementsDeFactureToolStripMenuItem
      // 
      this.ControleDesEnregistrementsDeFactureToolStripMenuItem.Name = "ControleDesEnregistrementsDeFactureToolStripMenuItem";
      this.ControleDesEnregistrementsDeFactureToolStripMenuItem.Size = new System.Drawing.Size(337, 22);
      this.ControleDesEnregistrementsDeFactureToolStripMenuItem.Text = "Contrôle des enregistrements de facture";
      this.ControleDesEnregistrementsDeFactureToolStripMenuItem.Click += new System.EventHandler(this.ControleDesEnregistrementsDeFactureToolStripMenuItem_Click);
      // 
      // ControleDesEnregistrementsDeFactureCompletToolStripMenuItem
      // 
      this.ControleDesEnregistrementsDeFactureCompletToolStripMenuItem.Name = "ControleDesEnregistrementsDeFactureCompletToolStripMenuItem";
      this.ControleDesEnregistrementsDeFactureCompletToolStripMenuItem.Size = new System.Drawing.Size(337, 22);
      this.ControleDesEnregistrementsDeFactureCompletToolStripMenuItem.Text = "Contrôle des enregistrements du fichier complet";
      this.ControleDesEnregistrementsDeFactureCompletToolStripMenuItem.Click += new System.EventHandler(this.ControleDesEnregistrementsDeFactureCompletToolStripMenuItem_Click);
      // 
      // toolStripMenuItem1
      // 
      this.toolStripMenuItem1.Name = "toolStripMenuItem1";
      this.toolStripMenuItem1.Size = new System.Drawing.Size(337, 22);
      this.toolStripMenuItem1.Text = "Contrôle des actes nouveaux";
      this.toolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
      // 
      // toolStripMenuItem2
      // 
      this.toolStripMenuItem2.Name = "toolStripMenuItem2";
      this.toolStripMenuItem2.Size = new System.Drawing.Size(337, 22);
      this.toolStripMenuItem2.Text = "Contrôle des actes modifiés";
      this.toolStripMenuItem2.Click += new System.EventHandler(this.toolStripMenuItem2_Click);
      // 
      // ErreursSurFacturesToolStripMenuItem
      // 
      this.ErreursSurFacturesToolStripMenuItem.Name = "ErreursSurFacturesToolStripMenuItem";
      this.ErreursSurFacturesToolStripMenuItem.Size = new System.Drawing.Size(337, 22);
      this.ErreursSurFacturesToolStripMenuItem.Text = "Erreurs sur factures";
      this.ErreursSurFacturesToolStripMenuItem.Click += new System.EventHandler(this.ErreursSurFacturesToolStripMenuItem_Click);
      // 
      // rapportsToolStripMenuItem
      // 
      this.rapportsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.rapportFinalToolStripMenuItem,
            this.listeActesEtConsultationsExternesNouveauxToolStripMenuItem,
            this.listeActesEtConsultationsExternesModifiéesToolStripMenuItem,
            this.synthèseDuContrôleDesFacturesModifiéesToolStripMenuItem,
            this.détailDuContrôleDesFacturesModifiéesToolStripMenuItem,
            this.toolStripMenuItem5,
            this.rapportSynthétiqueDeLaGénérationAutomatiqueDesFichiersToolStripMenuItem,
            this.listeActesEtConsultationsExternesNouveauxGénérésAutomatiquementToolStripMenuItem,
            this.listeActesEtConsultationsExternesModifiésGénérésAutomatiquementToolStripMenuItem});
      this.rapportsToolStripMenuItem.Name = "rapportsToolStripMenuItem";
      this.rapportsToolStripMenuItem.Size = new System.Drawing.Size(63, 20);
      this.rapportsToolStripMenuItem.Text = "Rapports";
      // 
      // rapportFinalToolStripMenuItem
      // 
      this.rapportFinalToolStripMenuItem.Name = "rapportFinalToolStripMenuItem";
      this.rapportFinalToolStripMenuItem.Size = new System.Drawing.Size(461, 22);
      this.rapportFinalToolStripMenuItem.Text = "Rapport final";
      this.rapportFinalToolStripMenuItem.Click += new System.EventHandler(this.rapportFinalToolStripMenuItem_Click);
      // 
      // listeActesEtConsultationsExternesNouveauxToolStripMenuItem
      // 
      this.listeActesEtConsultationsExternesNouveauxToolStripMenuItem.Name = "listeActesEtConsultationsExternesNouveauxToolStripMenuItem";
      this.listeActesEtConsultationsExternesNouveauxToolStripMenuItem.Size = new System.Drawing.Size(461, 22);
      this.listeActesEtConsultationsExternesNouveauxToolStripMenuItem.Text = "Liste actes et consultations externes nouveaux";
      this.listeActesEtConsultationsExternesNouveauxToolStripMenuItem.Click += new System.EventHandler(this.listeActesEtConsultationsExternesNouveauxToolStripMenuItem_Click);
      // 
      // listeActesEtConsultationsExternesModifiéesToolStripMenuItem
      // 
      this.listeActesEtConsultationsExternesModifiéesToolStripMenuItem.Name = "listeActesEtConsultationsExternesModifiéesToolStripMenuItem";
      this.listeActesEtConsultationsExternesModifiéesToolStripMenuItem.Size = new System.Drawing.Size(461, 22);
      this.listeActesEtConsultationsExternesModifiéesToolStripMenuItem.Text = "Liste actes et consultations externes modifiées";
      this.listeActesEtConsultationsExternesModifiéesToolStripMenuItem.Click += new System.EventHandler(this.listeActesEtConsultationsExternesModifiéesToolStripMenuItem_Click);
      // 
      // synthèseDuContrôleDesFacturesModifiéesToolStripMenuItem
      // 
      this.synthèseDuContrôleDesFacturesModifiéesToolStripMenuItem.Name = "synthèseDuContrôleDesFacturesModifiéesToolStripMenuItem";
      this.synthèseDuContrôleDesFacturesModifiéesToolStripMenuItem.Size = new System.Drawing.Size(461, 22);
      this.synthèseDuContrôleDesFacturesModifiéesToolStripMenuItem.Text = "Synthèse du contrôle des factures modifiées";
      this.synthèseDuContrôleDesFacturesModifiéesToolStripMenuItem.Click += new System.EventHandler(this.synthèseDuContrôleDesFacturesModifiéesToolStripMenuItem_Click);
      // 
      // détailDuContrôleDesFacturesModifiéesToolStripMenuItem
      // 
      this.détailDuContrôleDesFacturesModifiéesToolStripMenuItem.Name = "détailDuContrôleDesFacturesModifiéesToolStripMenuItem";
      this.détailDuContrôleDesFacturesModifiéesToolStripMenuItem.Size = new System.Drawing.Size(461, 22);
      this.détailDuContrôleDesFacturesModifiéesToolStripMenuItem.Text = "Détail du contrôle des factures modifiées";
      this.détailDuContrôleDesFacturesModifiéesToolStripMenuItem.Click += new System.EventHandler(this.détailDuContrôleDesFacturesModifiéesToolStripMenuItem_Click);
      // 
      // toolStripMenuItem5
      // 
      this.toolStripMenuItem5.Name = "toolStripMenuItem5";
      this.toolStripMenuItem5.Size = new System.Drawing.Size(458, 6);
      // 
      // rapportSynthétiqueDeLaGénérationAutomatiqueDesFichiersToolStripMenuItem
      // 
      this.rapportSynthétiqueDeLaGénérationAutomatiqueDesFichiersToolStripMenuItem.Name = "rapportSynthétiqueDeLaGénérationAutomatiqueDesFichiersToolStripMenuItem";
      this.rapportSynthétiqueDeLaGénérationAutomatiqueDesFichiersToolStripMenuItem.Size = new System.Drawing.Size(461, 22);
      this.rapportSynthétiqueDeLaGénérationAutomatiqueDesFichiersToolStripMenuItem.Text = "Rapport synthétique de la génération automatique des fichiers";
      this.rapportSynthétiqueDeLaGénérationAutomatiqueDesFichiersToolStripMenuItem.Click += new System.EventHandler(this.rapportSynthétiqueDeLaGénérationAutomatiqueDesFichiersToolStripMenuItem_Click);
      // 
      // listeActesEtConsultationsExternesNouveauxGénérésAutomatiquementToolStripMenuItem
      // 
      this.listeActesEtConsultationsExternesNouveauxGénérésAutomatiquementToolStripMenuItem.Name = "listeActesEtConsultationsExternesNouveauxGénérésAutomatiquementToolStripMenuItem";
      this.listeActesEtConsultationsExternesNouveauxGénérésAutomatiquementToolStripMenuItem.Size = new System.Drawing.Size(461, 22);
      this.listeActesEtConsultationsExternesNouveauxGénérésAutomatiquementToolStripMenuItem.Text = "Liste actes et consultations externes nouveaux générés automatiquement";
      this.listeActesEtConsultationsExternesNouveauxGénérésAutomatiquementToolStripMenuItem.Click += new System.EventHandler(this.listeActesEtConsultationsExternesNouveauxGénérésAutomatiquementToolStripMenuItem_Click);
      // 
      // listeActesEtConsultationsExternesModifiésGénérésAutomatiquementToolStripMenuItem
      // 
      this.listeActesEtConsultationsExternesModifiésGénérésAutomatiquementToolStripMenuItem.Name = "listeActesEtConsultationsExternesModifiésGénérésAutomatiquementToolStripMenuItem";
      this.listeActesEtConsultationsExternesModifiésGénérésAutomatiquementToolStripMenuItem.Size = new System.Drawing.Size(461, 22);
      this.listeActesEtConsultationsExternesModifiésGénérésAutomatiquementToolStripMenuItem.Text = "Liste actes et consultations externes modifiés générés automatiquement";
      this.listeActesEtConsultationsExternesModifiésGénérésAutomatiquementToolStripMenuItem.Click += new System.EventHandler(this.listeActesEtConsultationsExternesModifiésGénérésAutomatiquementToolStripMenuItem_Click);
      // 
      // gbModeAutomatique
      // 
      this.gbModeAutomatique.Controls.Add(this.btGenAuto);
      this.gbModeAutomatique.Controls.Add(this.label8);
      this.gbModeAutomatique.Controls.Add(this.btEraseFichierComplet);
      this.gbModeAutomatique.Controls.Add(this.btFichierComplet);
      this.gbModeAutomatique.Controls.Add(this.tbFichierComplet);
      this.gbModeAutomatique.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.gbModeAutomatique.Location = new System.Drawing.Point(12, 174);
      this.gbModeAutomatique.Name = "gbModeAutomatique";
      this.gbModeAutomatique.Size = new System.Drawing.Size(558, 114);
      this.gbModeAutomatique.TabIndex = 45;
      this.gbModeAutomatique.TabStop = false;
      this.gbModeAutomatique.Text = "Mode automatique";
      // 
      // btGenAuto
      // 
      this.btGenAuto.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.btGenAuto.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.btGenAuto.ForeColor = System.Drawing.Color.Firebrick;
      this.btGenAuto.Location = new System.Drawing.Point(6, 78);
      this.btGenAuto.Name = "btGenAuto";
      this.btGenAuto.Size = new System.Drawing.Size(538, 23);
      this.btGenAuto.TabIndex = 26;
      this.btGenAuto.Text = "Générer en mode automatique";
      this.btGenAuto.Click += new System.EventHandler(this.btGenAuto_Click);
      // 
      // label8
      // 
      this.label8.AutoSize = true;
      this.label8.BackColor = System.Drawing.Color.Transparent;
      this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label8.ForeColor = System.Drawing.SystemColors.ControlText;
      this.label8.Location = new System.Drawing.Point(6, 22);
      this.label8.Name = "label8";
      this.label8.Size = new System.Drawing.Size(347, 15);
      this.label8.TabIndex = 25;
      this.label8.Text = "Fichier complet des actes et consultations externes :";
      // 
      // btEraseFichierComplet
      // 
      this.btEraseFichierComplet.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.btEraseFichierComplet.Image = ((System.Drawing.Image)(resources.GetObject("btEraseFichierComplet.Image")));
      this.btEraseFichierComplet.Location = new System.Drawing.Point(518, 45);
      this.btEraseFichierComplet.Name = "btEraseFichierComplet";
      this.btEraseFichierComplet.Size = new System.Drawing.Size(26, 26);
      this.btEraseFichierComplet.TabIndex = 1;
      this.btEraseFichierComplet.Click += new System.EventHandler(this.btEraseFichierComplet_Click);
      // 
      // btFichierComplet
      // 
      this.btFichierComplet.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.btFichierComplet.Image = ((System.Drawing.Image)(resources.GetObject("btFichierComplet.Image")));
      this.btFichierComplet.Location = new System.Drawing.Point(486, 45);
      this.btFichierComplet.Name = "btFichierComplet";
      this.btFichierComplet.Size = new System.Drawing.Size(26, 26);
      this.btFichierComplet.TabIndex = 0;
      this.btFichierComplet.Click += new System.EventHandler(this.btFichierComplet_Click);
      // 
      // tbFichierComplet
      // 
      this.tbFichierComplet.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.tbFichierComplet.Location = new System.Drawing.Point(6, 45);
      this.tbFichierComplet.Name = "tbFichierComplet";
      this.tbFichierComplet.ReadOnly = true;
      this.tbFichierComplet.Size = new System.Drawing.Size(468, 20);
      this.tbFichierComplet.TabIndex = 4;
      this.tbFichierComplet.TabStop = false;
      // 
      // groupBox2
      // 
      this.groupBox2.Controls.Add(this.btnEraseDossSauv);
      this.groupBox2.Controls.Add(this.btDossSauv);
      this.groupBox2.Controls.Add(this.label4);
      this.groupBox2.Controls.Add(this.btErsaseFicSgn);
      this.groupBox2.Controls.Add(this.btFicSgn);
      this.groupBox2.Controls.Add(this.tbFicSig);
      this.groupBox2.Controls.Add(this.tbDossierSauv);
      this.groupBox2.Controls.Add(this.label3);
      this.groupBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.groupBox2.Location = new System.Drawing.Point(13, 294);
      this.groupBox2.Name = "groupBox2";
      this.groupBox2.Size = new System.Drawing.Size(558, 130);
      this.groupBox2.TabIndex = 46;
      this.groupBox2.TabStop = false;
      this.groupBox2.Text = "Fichiers";
      // 
      // btnEraseDossSauv
      // 
      this.btnEraseDossSauv.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.btnEraseDossSauv.Image = ((System.Drawing.Image)(resources.GetObject("btnEraseDossSauv.Image")));
      this.btnEraseDossSauv.Location = new System.Drawing.Point(522, 38);
      this.btnEraseDossSauv.Name = "btnEraseDossSauv";
      this.btnEraseDossSauv.Size = new System.Drawing.Size(26, 26);
      this.btnEraseDossSauv.TabIndex = 46;
      this.btnEraseDossSauv.Click += new System.EventHandler(this.btnEraseDossSauv_Click);
      // 
      // btDossSauv
      // 
      this.btDossSauv.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.btDossSauv.Image = ((System.Drawing.Image)(resources.GetObject("btDossSauv.Image")));
      this.btDossSauv.Location = new System.Drawing.Point(488, 38);
      this.btDossSauv.Name = "btDossSauv";
      this.btDossSauv.Size = new System.Drawing.Size(26, 26);
      this.btDossSauv.TabIndex = 45;
      this.btDossSauv.Click += new System.EventHandler(this.btDossSauv_Click);
      // 
      // label4
      // 
      this.label4.AutoSize = true;
      this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
      this.label4.Location = new System.Drawing.Point(8, 70);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(525, 15);
      this.label4.TabIndex = 52;
      this.label4.Text = "Fichier signature archive ePMSI :";
      // 
      // btErsaseFicSgn
      // 
      this.btErsaseFicSgn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.btErsaseFicSgn.Image = ((System.Drawing.Image)(resources.GetObject("btErsaseFicSgn.Image")));
      this.btErsaseFicSgn.Location = new System.Drawing.Point(522, 92);
      this.btErsaseFicSgn.Name = "btErsaseFicSgn";
      this.btErsaseFicSgn.Size = new System.Drawing.Size(26, 26);
      this.btErsaseFicSgn.TabIndex = 48;
      this.btErsaseFicSgn.Click += new System.EventHandler(this.btErsaseFicSgn_Click);
      // 
      // btFicSgn
      // 
      this.btFicSgn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.btFicSgn.Image = ((System.Drawing.Image)(resources.GetObject("btFicSgn.Image")));
      this.btFicSgn.Location = new System.Drawing.Point(488, 92);
      this.btFicSgn.Name = "btFicSgn";
      this.btFicSgn.Size = new System.Drawing.Size(26, 26);
      this.btFicSgn.TabIndex = 47;
      this.btFicSgn.Click += new System.EventHandler(this.btFicSgn_Click);
      // 
      // tbFicSig
      // 
      this.tbFicSig.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.tbFicSig.Location = new System.Drawing.Point(8, 96);
      this.tbFicSig.Name = "tbFicSig";
      this.tbFicSig.ReadOnly = true;
      this.tbFicSig.Size = new System.Drawing.Size(464, 20);
      this.tbFicSig.TabIndex = 51;
      this.tbFicSig.TabStop = false;
      // 
      // tbDossierSauv
      // 
      this.tbDossierSauv.Location = new System.Drawing.Point(10, 42);
      this.tbDossierSauv.Name = "tbDossierSauv";
      this.tbDossierSauv.ReadOnly = true;
      this.tbDossierSauv.Size = new System.Drawing.Size(464, 20);
      this.tbDossierSauv.TabIndex = 50;
      // 
      // label3
      // 
      this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label3.ForeColor = System.Drawing.SystemColors.ControlText;
      this.label3.Location = new System.Drawing.Point(10, 19);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(248, 16);
      this.label3.TabIndex = 49;
      this.label3.Text = "Dossier de sauvegarde :";
      // 
      // Preface
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.AliceBlue;
      this.ClientSize = new System.Drawing.Size(583, 582);
      this.Controls.Add(this.groupBox2);
      this.Controls.Add(this.gbModeAutomatique);
      this.Controls.Add(this.menuStrip1);
      this.Controls.Add(this.sbInfo);
      this.Controls.Add(this.gbProgression);
      this.Controls.Add(this.btnAjoutPanierEpop);
      this.Controls.Add(this.btnRapport);
      this.Controls.Add(this.btnQuitter);
      this.Controls.Add(this.btnExporter);
      this.Controls.Add(this.btnTraiter);
      this.Controls.Add(this.gbModeManuel);
      this.Name = "Preface";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Préface";
      this.Load += new System.EventHandler(this.Preface_Load);
      this.gbModeManuel.ResumeLayout(false);
      this.gbModeManuel.PerformLayout();
      this.gbProgression.ResumeLayout(false);
      this.menuStrip1.ResumeLayout(false);
      this.menuStrip1.PerformLayout();
      this.gbModeAutomatique.ResumeLayout(false);
      this.gbModeAutomatique.PerformLayout();
      this.groupBox2.ResumeLayout(false);
      this.groupBox2.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
    #endregion
  }
}
