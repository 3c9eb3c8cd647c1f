/*
 * Starts the LAMDA desktop program and hosts its main window. Main lets only one instance of a
 * given file version run, using a named mutex and a byte lock on a file in the temporary folder.
 * It then reads the engine settings from LamdaUI.exe.config, prepares the working folders and runs
 * the window. On load the window checks the application signature, builds its title from app
 * settings and Moteur values, hides menus according to Moteur.AppliConcernee, and reads
 * finess.envoi into Moteur.ChaineNoFinessEnvoi. Menu handlers open modal dialogs or call signature
 * generators, and the processing and merge items first check the shared Moteur FINESS, period and
 * year strings.
 */
#region using

using System;
using System.IO;
using System.Configuration;
using System.Windows.Forms;
using System.Threading;
using System.Diagnostics;
using System.Drawing;
using Quatevia.Pmsi.Utils;
using Quatevia.Pmsi.Lamda.Metier;
using Quatevia.Pmsi.Commun;
using Quatevia.Pmsi.Lamda.Metier.Versionnalisation;
using Quatevia.Pmsi.Lamda.UI.WinForm.Fenetres;
#endregion

namespace Quatevia.Pmsi.Lamda.UI.WinForm
{
    /// <summary>
    /// MDI container window: menus open modal dialogs for FINESS settings, stays or outpatient
    /// processing, merging, signatures and help.
    /// </summary>
    public class MainForm : Form
    {
        /// <summary>
        /// Designer component container. Dispose releases it only when disposing is true and the
        /// field is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem fichierToolStripMenuItem;
        private ToolStripMenuItem quitterToolStripMenuItem;
        private ToolStripMenuItem parametrageToolStripMenuItem;
        private ToolStripMenuItem aideToolStripMenuItem;
        private ToolStripMenuItem aProposToolStripMenuItem;
        private ToolStripMenuItem infosSystèmeToolStripMenuItem;
        private ToolStripMenuItem fINESSToolStripMenuItem;
        private ToolStripMenuItem signaturesToolStripMenuItem;
        /// <summary>
        /// Each of these two signature items is hidden along with the opposite processing menu when
        /// Moteur.AppliConcernee is SEJO or AECF.
        /// </summary>
        private ToolStripMenuItem récupérerSignatureGENRSAToolStripMenuItem;
        private ToolStripMenuItem récupérerSignaturePREFACEToolStripMenuItem;
        /// <summary>
        /// MainForm_Load can hide this top-level menu and the outpatient menu below, so they are
        /// kept as fields rather than reached through the menu strip.
        /// </summary>
        private ToolStripMenuItem toolStripMenuItemSejour;
        private ToolStripMenuItem traitementDesSéjoursEtFichiersComplémentairesToolStripMenuItem;
        private ToolStripMenuItem toolStripMenuItemActesExternes;
        private ToolStripMenuItem traitementDesActesEtConsultationsExternesToolStripMenuItem;
        private ToolStripMenuItem fusionToolStripMenuItem;
        private ToolStripMenuItem mnuFusion;

        public MainForm()
        {
            // InitializeComponent creates every menu field and wires the Load and FormClosing
            // events, so it must run before MainForm_Load touches any item's Visible property.
            InitializeComponent();
        }

        #region Evenements

        /// <summary>
        /// Windows Forms needs the UI thread to be a single-threaded apartment, which this
        /// attribute sets on the entry point.
        /// </summary>
        [STAThread]
        static void Main(string[] MyArgs)
        {
            // This is registered before any form is created, so exceptions raised on the UI thread
            // by the message loop all reach this handler.
            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);

            
            // isNew starts as the mutex's report of whether this process created it, and is then
            // forced to false if the file lock fails. The window opens only when both checks
            // succeed.
            bool isNew;
            // The mutex name includes the executable's file version. Only instances with the same
            // file version block each other, so two different versions can run side by side.
            string processName = FileVersionInfo.GetVersionInfo(Environment.GetCommandLineArgs()[0]).FileVersion;
            // Passing true asks for initial ownership. When another process already holds a mutex
            // of this name, isNew comes back false.
            Mutex appMutex = new Mutex(true, "LAMDA" + processName, out isNew);
            // Under Mono a named mutex holds only inside its own process: a lock on a file of the
            // temporary folder, which holds between processes, stands beside it.
            FileStream verrouInstance = new FileStream(Path.Combine(Path.GetTempPath(), "LAMDA" + processName + ".lock"),
                FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
            // Lock(0, 1) locks the first byte of the file. The stream is opened with
            // FileShare.ReadWrite so a second instance can open it, but its own Lock call throws
            // IOException while the first instance holds the byte.
            try { verrouInstance.Lock(0, 1); }
            catch (IOException) { isNew = false; }
            // When isNew is false, nothing is read or set up: neither the settings nor the main
            // window are loaded.
            if (isNew)
            {
                // A single command-line argument is taken as the folder that holds
                // LamdaUI.exe.config. With no argument or several, the file is read from the
                // AppData folder.
                if (MyArgs.Length == 1)
                    Moteur.FichierConfigLamda = MyArgs[0] + @"\" + "LamdaUI.exe.config";
                else
                    Moteur.FichierConfigLamda = Directories.AppData + @"\LamdaUI.exe.config";

                // If the settings cannot be read, the program ends before any window opens.
                // Directories are recalculated only after the settings are read.
                if (!Moteur.LireParametrageMoteur()) return;
                Directories.RecalculeRepertoire();
                // A failure to set up the working folder only shows a warning; the main window
                // still opens.
                if(!Moteur.InitialiseRepTravailSvg())
                    MessageBox.Show(Moteur.lgl_mess_err_RepTravail);
                // Application.Run blocks until the main window closes, so the mutex release and
                // the file close below run only after the user has left the program.
                Application.Run(new MainForm());
                // Using appMutex after Application.Run keeps the mutex referenced until the window
                // closes, so the garbage collector cannot free it and lift the single-instance
                // lock early.
                appMutex.ReleaseMutex();
                // Closing the stream also gives up the byte lock, so a later start of the same
                // version can take it.
                verrouInstance.Close();
            }
            else
            {
                // The second instance only warns and then falls out of Main, which ends that
                // process.
                MessageBox.Show("Un seul lamda peut être exécuté à la fois."
                                    , "Gestion démarrage LAMDA"
                                    , MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        // Handle the UI exceptions by showing a dialog box, and asking the user whether
        // or not they wish to abort execution.
        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            // Any exception thrown while handling the error, even by the first dialog itself,
            // drops into the outer catch below.
            try
            {
                // In the format string, {0} is the line break, {1} the exception message and {2}
                // its stack trace. A blank line therefore separates the header, the message and
                // the trace.
                DialogResult result = MessageBox.Show(String.Format("{0}Erreur: {1}{0}{0}Stack Trace:{0}{2}",
                                                                    Environment.NewLine,
                                                                    e.Exception.Message,
                                                                    e.Exception.StackTrace),
                                                                    "Erreur interne non traitée",
                                                                    MessageBoxButtons.AbortRetryIgnore,
                                                                    MessageBoxIcon.Stop);

                // Only Abort ends the application; Retry and Ignore both let it keep running.
                if (result == DialogResult.Abort)
                    Application.Exit();
            }
            catch
            {
                // In the fallback path a fixed message is shown, and the finally block makes sure
                // the application exits even if that second dialog fails too.
                try
                {
                    MessageBox.Show("{0}Erreur: {1}",
                                    "Fatal Windows Forms Error",
                                    MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
                finally
                {
                    Application.Exit();
                }
            }          
        }

        /// <summary>
        /// The steps run in a fixed order: signature check, document set-up, title, menu
        /// visibility, then the FINESS file. An early return at any point skips every later step.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            // The computed signature is stored on Moteur before VerificationSignature is called.
            Moteur.ChaineSignatureApplication = VersionningAppli.CalculSignature();
            if (VersionningAppli.VerificationSignature() == false)
            {
                // Application.Exit does not stop this method by itself, so the return keeps the
                // rest of Load from running after a failed check.
                Application.Exit();
                return;
            }

            Moteur.InitialiserDoc();

            string mainFormTitle = RenseigneTitreMainForm();
            this.Text = mainFormTitle;

            // SEJO hides the outpatient menu and the PREFACE signature item. AECF hides the stays
            // menu and the GENRSA signature item. Any other value leaves every menu visible.
            if (Moteur.AppliConcernee == "SEJO")
            {
                toolStripMenuItemActesExternes.Visible = false;
                récupérerSignaturePREFACEToolStripMenuItem.Visible = false;
            }
            else
                if (Moteur.AppliConcernee == "AECF")
                {
                    toolStripMenuItemSejour.Visible = false;
                    récupérerSignatureGENRSAToolStripMenuItem.Visible = false;
                }

            // The presence of finess.envoi decides ChangementNoFiness. When the file exists and its
            // first line is valid, that line is converted and the flag is set; otherwise the flag is cleared.
            string fichierFiness = Directories.Lamda + "\\finess.envoi";
            if (File.Exists(fichierFiness))
            {

                // Only the first line of the file is read. Anything after it is ignored.
                StreamReader sr = new StreamReader(fichierFiness, System.Text.Encoding.Default);

                string strlu = sr.ReadLine();
                // The length test runs before EstNumerique, so an empty line never reaches it. For
                // example, 123456789 passes, while 12345678 or 12345678A shows the error.
                if (strlu == null || strlu.Length != 9 || !EstNumerique(strlu))
                {
                    MessageBox.Show("Fichier Finess erroné"
                                    , "Fichier Finess.envoi"
                                    , MessageBoxButtons.OK, MessageBoxIcon.Error);
                    sr.Close();
                    Moteur.ChangementNoFiness = false;
                    // A bad file leaves ChangementNoFiness false, the same state as when the file
                    // is missing.
                    return;
                }

                string chaineFineSsEnvoi = string.Empty;
                for (int i = 0; i < 9; i++)
                {
                    // Convert.ToInt32 cannot fail here, because the check above has already proved
                    // that each of the nine characters is a digit from 0 to 9.
                    int result = Convert.ToInt32(strlu.Substring(i, 1));
                    // Each of the nine digits is used as an index into this fixed string and picks
                    // one character. A single digit is 0 to 9, so only the first ten characters
                    // can ever be picked, and the result is always nine characters long.
                    chaineFineSsEnvoi += "0123456789acdefghijklmnopqrstuvwxyABCD #./_-&()=+*".Substring(result, 1);

                }
                Moteur.ChaineNoFinessEnvoi = chaineFineSsEnvoi;
                Moteur.ChangementNoFiness = true;
                sr.Close();
            }
            else
            {
                Moteur.ChangementNoFiness = false;
            }

        }

       
        #endregion

        #region méthode
        /// <summary>
        /// Compares each character against the ASCII range '0' to '9', so other Unicode digits are
        /// rejected. An empty string returns true, which is why the caller tests the length first.
        /// </summary>
        private static bool EstNumerique(string s)
        {
            foreach (char c in s)
                if (c < '0' || c > '9')
                    return false;
            return true;
        }

        /// <summary>
        /// Builds the title from the LAB, TITR and VER app settings, then adds the FINESS number
        /// and the period with its year when they are set. A missing key returns null, which
        /// concatenates as nothing. On any exception it returns an empty string, so the window
        /// title becomes blank.
        /// </summary>
        static string RenseigneTitreMainForm()
        {
            try
            {
                // Worked example: LAB "A", TITR "B", VER "C", FINESS "123456789", period "P" and
                // year "N" give "A B C [123456789] [P] [N] ", always with a trailing space.
                string titre = System.Configuration.ConfigurationManager.AppSettings["LAB"] + " ";
                titre = titre + System.Configuration.ConfigurationManager.AppSettings["TITR"] + " ";
                titre = titre + System.Configuration.ConfigurationManager.AppSettings["VER"] + " ";
                // An empty or null FINESS string adds nothing, not even the brackets.
                if (!string.IsNullOrEmpty(Moteur.ChaineNoFiness))
                    titre = titre + "[" + Moteur.ChaineNoFiness + "] ";

                // The year is shown only together with a period label. A year on its own is not
                // added to the title.
                if (!string.IsNullOrEmpty(Moteur.ChaineIntitulePeriode))
                {
                    titre = titre + "[" + Moteur.ChaineIntitulePeriode + "] ";
                    titre = titre + "[" + Moteur.ChaineAnnee + "] ";
                }

                // The hint is shown only when the FINESS number, period label and year are all
                // empty.
                if (string.IsNullOrEmpty(Moteur.ChaineNoFiness) && string.IsNullOrEmpty(Moteur.ChaineIntitulePeriode) && string.IsNullOrEmpty(Moteur.ChaineAnnee))
                    MessageBox.Show("Paramétrage périodes et Numéro de FINESS à votre disposition dans l'onglet Paramétrage.\nVous pouvez également retrouver ces informations dans le fichier \"version.txt\""
                    , "Information diverses"
                    , MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return titre;

            }
            catch (Exception ex)
            {
                // After the warning the caller still assigns the returned empty string, so the
                // window title becomes blank.
                MessageBox.Show("Erreur au niveau du lanchement de l'application " + "\nMessage système ou code d'erreur : " + System.Environment.NewLine + System.Environment.NewLine + ex.Message, "Message d'erreur"
                    , MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return string.Empty;
            }
        }
        #endregion

        #region Menu_1_Ficher
        #region ElementMenu
        private void fINESSToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The dialog is created outside the try block, so the finally block always has an
            // instance to close, even when ShowDialog throws.
            Form fInformationFiness = new Finess();
            try
            {
                fInformationFiness.ShowDialog(this);
                // The title is rebuilt after the dialog closes so it shows the Moteur values
                // current at that point.
                string mainFormTitle = RenseigneTitreMainForm();
                // This runs only when ShowDialog returns normally. After an exception the old
                // title stays.
                this.Text = mainFormTitle;
            }
            catch (Exception Ex)
            {
                MessageBox.Show("Erreur au niveau du lanchement de la fenêtre de traitement " + "\nMessage système ou code d'erreur : " + System.Environment.NewLine + System.Environment.NewLine + Ex.Message, "Message d'erreur"
                    , MessageBoxButtons.OK, MessageBoxIcon.Warning);

            }

            finally
            {
                fInformationFiness.Close();

            }
        }
        private void récupérerSignatureGENRSAToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The shared Moteur.FenetreEnCours is set to this window right before the generator
            // call. The PREFACE handler below does the same before its own generator.
            Metier.Moteur.FenetreEnCours = this;
            Metier.Genrsa.MoteurGenrsa.GenererFichierSignature();
        }

        private void récupérerSignaturePREFACEToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Metier.Moteur.FenetreEnCours = this;
            Metier.Preface.MoteurPreface.GenererFichierSignature();           
        }
        #endregion
        #endregion
        #region Menu_2_Fusion
        private void mnuFusion_Click(object sender, EventArgs e)
        {
            // Merging checks only the FINESS number, unlike the processing menus, which also
            // require a period and a year.
            if (Moteur.ChaineNoFiness == "")
            { 
                 MessageBox.Show("Aucune entité sélectionnée, le paramétrage du FINESS n'est pas effectué.", 
                                  "Lancement du traitement",MessageBoxButtons.OK, 
                                  MessageBoxIcon.Information); 
                return;
            }
            SaisirFusion fSaisirFusion = new SaisirFusion();
            fSaisirFusion.ShowDialog(this);
        }
        /// <summary>
        /// Any exception from Process.Start, including a missing guide file, is caught and only
        /// shows a warning.
        /// </summary>
        private void manuelDutilisationToolStripMenuItem_Click(object sender, EventArgs e)
        {

            try
            {
                System.Diagnostics.Process.Start(Moteur.FicGuideUtilisation);
            }
            catch
            { 
               MessageBox.Show("Message d'erreur lors de l'affichage du guide."
                                ,"Lancement guide d'utilisation",MessageBoxButtons.OK, 
                                MessageBoxIcon.Warning); 
            }
        }
        #endregion
        #region Menu_3_Aide
        /// <summary>
        /// This uses the same pattern as the FINESS dialog: create, show modally, report any
        /// exception, close in finally. The title is not rebuilt here.
        /// </summary>
        private void infosSystèmeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Form fInformationsSysteme = new InfosSysteme();
            try
            {
                fInformationsSysteme.ShowDialog(this);      
            }
            catch (Exception Ex)
            {
                MessageBox.Show("Erreur au niveau du lanchement de la fenêtre d'informations système" + "\nMessage système ou code d'erreur : " + System.Environment.NewLine + System.Environment.NewLine + Ex.Message, "Message d'erreur"
                    , MessageBoxButtons.OK, MessageBoxIcon.Warning);

            }

            finally
            {
                fInformationsSysteme.Close();

            }

        }

        /// <summary>
        /// This handler has no try/catch, so an exception from the About dialog reaches
        /// Application_ThreadException and its Abort/Retry/Ignore prompt.
        /// </summary>
        private void aProposToolStripMenuItem_Click(object sender, EventArgs e)
        {

            Apropos fApropos = new Apropos();
            fApropos.InitialiseAPropos();
            fApropos.ShowDialog(this);

        }
        #endregion

        #region Menu_2_Sejour

        /// <summary>
        /// Close raises FormClosing, so quitting from the menu also runs the virtual disk check in
        /// MainForm_FormClosing.
        /// </summary>
        private void quitterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }
        /// <summary>
        /// The checks run in order (FINESS, then period, then year), and only the first missing one
        /// is reported. The form is created before the checks and is closed in finally whether or
        /// not it was shown.
        /// </summary>
        private void traitementDesSéjoursEtFichiersComplémentairesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Form genrsa = new Genrsa();
            try
            {
                if (Moteur.ChaineNoFiness == "")
                {
                    MessageBox.Show("Aucune entité sélectionnée, le paramétrage du FINESS n'est pas effectué.",
                                    "Lancement du traitement",MessageBoxButtons.OK, 
                                     MessageBoxIcon.Information); 
                }
                 else 
                 if (Moteur.ChainePeriode == "")
                 {
                    MessageBox.Show("Paramétrage de la période n'est pas effectué.",
                                   "Lancement du traitement",MessageBoxButtons.OK, 
                                    MessageBoxIcon.Information); 
                }
                else if (Moteur.ChaineAnnee == "")
                {
                    MessageBox.Show("Paramétrage de l'année n'est pas effectué.",
                                    "Lancement du traitement",MessageBoxButtons.OK, 
                                     MessageBoxIcon.Information); 
                 }
                else
                    genrsa.ShowDialog(this);

            }
            catch (Exception Ex)
            {
                MessageBox.Show("Erreur au niveau du lanchement de la fenêtre de traitement " + "\nMessage système ou code d'erreur : " + System.Environment.NewLine + System.Environment.NewLine + Ex.Message, "Message d'erreur"
                    , MessageBoxButtons.OK, MessageBoxIcon.Warning);

            }

            finally
            {
                genrsa.Close();

            }
        }
        #endregion

        #region Menu_3_ActesExternes
        /// <summary>
        /// Same order of checks as stays processing: FINESS, then period, then year. The dialog
        /// opens only when all three are set.
        /// </summary>
        private void traitementDesActesEtConsultationsExternesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Form preface = new Preface();
            try
            {
                if (Moteur.ChaineNoFiness == "")
                {
                    MessageBox.Show("Aucune entité sélectionnée, le paramétrage du FINESS n'est pas effectué.",
                                   "Lancement du traitement",MessageBoxButtons.OK, 
                                    MessageBoxIcon.Information); 
                }
                else 
                    if (Moteur.ChainePeriode == "")
                    {
                    MessageBox.Show("Paramétrage de la période n'est pas effectué.",
                                   "Lancement du traitement",MessageBoxButtons.OK, 
                                    MessageBoxIcon.Information); 
                    }
                else 
                if (Moteur.ChaineAnnee == "")
                {
                    MessageBox.Show("Paramétrage de l'année n'est pas effectué.",
                                   "Lancement du traitement",MessageBoxButtons.OK, 
                                    MessageBoxIcon.Information); 
                 }
                else
                {
                    // This is reached only after all three checks pass. A message box shown by a
                    // failed check does not go through the catch block.
                    preface.ShowDialog(this);
                }

            }
            catch (Exception Ex)
            {
                MessageBox.Show("Erreur au niveau du lanchement de la fenêtre de traitement " + "\nMessage système ou code d'erreur : " + System.Environment.NewLine + System.Environment.NewLine + Ex.Message, "Message d'erreur"
                    , MessageBoxButtons.OK, MessageBoxIcon.Warning);

            }

            finally
            {
                preface.Close();

            }
        }
        #endregion

        #region Nettoyages Fichiers

        /// <summary>
        /// The virtual disk is unmounted on close only when the test reports it as mounted.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // This runs on every close, whether from the Quitter item, the window's close box or
            // Application.Exit.
            if (Commun.VirtualFoin.TestMountDiskFoin())
                Commun.VirtualFoin.UnMountDiskFoin();
        }
        #endregion Nettoyages Fichiers 

        #region Designer
        /// <summary>
        /// Managed components are released only on an explicit Dispose, where disposing is true,
        /// and not from a finalizer. The base class then disposes the form and its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds seven top-level menus in the order Fichier, Séjours, Actes externes, Paramétrage,
        /// Signatures, Fusion, Aide. It attaches Click handlers to nine leaf items and wires the
        /// form's Load and FormClosing events. IsMdiContainer makes this window an MDI parent.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.menuStrip1 = new MenuStrip();
            this.fichierToolStripMenuItem = new ToolStripMenuItem();
            this.quitterToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItemSejour = new ToolStripMenuItem();
            this.traitementDesSéjoursEtFichiersComplémentairesToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItemActesExternes = new ToolStripMenuItem();
            this.traitementDesActesEtConsultationsExternesToolStripMenuItem = new ToolStripMenuItem();
            this.parametrageToolStripMenuItem = new ToolStripMenuItem();
            this.fINESSToolStripMenuItem = new ToolStripMenuItem();
            this.signaturesToolStripMenuItem = new ToolStripMenuItem();
            this.récupérerSignatureGENRSAToolStripMenuItem = new ToolStripMenuItem();
            this.récupérerSignaturePREFACEToolStripMenuItem = new ToolStripMenuItem();
            this.fusionToolStripMenuItem = new ToolStripMenuItem();
            this.mnuFusion = new ToolStripMenuItem();
            this.aideToolStripMenuItem = new ToolStripMenuItem();
            this.infosSystèmeToolStripMenuItem = new ToolStripMenuItem();
            this.aProposToolStripMenuItem = new ToolStripMenuItem();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new ToolStripItem[] {
                this.fichierToolStripMenuItem,
                this.toolStripMenuItemSejour,
                this.toolStripMenuItemActesExternes,
                this.parametrageToolStripMenuItem,
                this.signaturesToolStripMenuItem,
                this.fusionToolStripMenuItem,
                this.aideToolStripMenuItem});
            this.menuStrip1.Location = new Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new Size(779, 24);
            this.menuStrip1.TabIndex = 1;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fichierToolStripMenuItem
            // 
            this.fichierToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.quitterToolStripMenuItem});
            this.fichierToolStripMenuItem.Name = "fichierToolStripMenuItem";
            this.fichierToolStripMenuItem.Size = new Size(54, 20);
            this.fichierToolStripMenuItem.Text = "Fichier";
            // 
            // quitterToolStripMenuItem
            // 
            this.quitterToolStripMenuItem.Name = "quitterToolStripMenuItem";
            this.quitterToolStripMenuItem.Size = new Size(111, 22);
            this.quitterToolStripMenuItem.Text = "Quitter";
            this.quitterToolStripMenuItem.Click += new EventHandler(this.quitterToolStripMenuItem_Click);
            // 
            // toolStripMenuItemSejour
            // 
            this.toolStripMenuItemSejour.DropDownItems.AddRange(new ToolStripItem[] {
                this.traitementDesSéjoursEtFichiersComplémentairesToolStripMenuItem});
            this.toolStripMenuItemSejour.Name = "toolStripMenuItemSejour";
            this.toolStripMenuItemSejour.Size = new Size(206, 20);
            this.toolStripMenuItemSejour.Text = "Séjours";
            // 
            // traitementDesSéjoursEtFichiersComplémentairesToolStripMenuItem
            // 
            this.traitementDesSéjoursEtFichiersComplémentairesToolStripMenuItem.Name = "traitementDesSéjoursEtFichiersComplémentairesToolStripMenuItem";
            this.traitementDesSéjoursEtFichiersComplémentairesToolStripMenuItem.Size = new Size(342, 22);
            this.traitementDesSéjoursEtFichiersComplémentairesToolStripMenuItem.Text = "Traitement des séjours et fichiers complémentaires";
            this.traitementDesSéjoursEtFichiersComplémentairesToolStripMenuItem.Click += new EventHandler(this.traitementDesSéjoursEtFichiersComplémentairesToolStripMenuItem_Click);
            // 
            // toolStripMenuItemActesExternes
            // 
            this.toolStripMenuItemActesExternes.DropDownItems.AddRange(new ToolStripItem[] {
                this.traitementDesActesEtConsultationsExternesToolStripMenuItem});
            this.toolStripMenuItemActesExternes.Name = "toolStripMenuItemActesExternes";
            this.toolStripMenuItemActesExternes.Size = new Size(181, 20);
            this.toolStripMenuItemActesExternes.Text = "Actes externes";
            // 
            // traitementDesActesEtConsultationsExternesToolStripMenuItem
            // 
            this.traitementDesActesEtConsultationsExternesToolStripMenuItem.Name = "traitementDesActesEtConsultationsExternesToolStripMenuItem";
            this.traitementDesActesEtConsultationsExternesToolStripMenuItem.Size = new Size(316, 22);
            this.traitementDesActesEtConsultationsExternesToolStripMenuItem.Text = "Traitement des actes et consultations externes";
            this.traitementDesActesEtConsultationsExternesToolStripMenuItem.Click += new EventHandler(this.traitementDesActesEtConsultationsExternesToolStripMenuItem_Click);
            // 
            // parametrageToolStripMenuItem
            // 
            this.parametrageToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.fINESSToolStripMenuItem});
            this.parametrageToolStripMenuItem.Name = "parametrageToolStripMenuItem";
            this.parametrageToolStripMenuItem.Size = new Size(86, 20);
            this.parametrageToolStripMenuItem.Text = "Paramétrage";
            // 
            // fINESSToolStripMenuItem
            // 
            this.fINESSToolStripMenuItem.Name = "fINESSToolStripMenuItem";
            this.fINESSToolStripMenuItem.Size = new Size(110, 22);
            this.fINESSToolStripMenuItem.Text = "FINESS";
            this.fINESSToolStripMenuItem.Click += new EventHandler(this.fINESSToolStripMenuItem_Click);
            // 
            // signaturesToolStripMenuItem
            // 
            this.signaturesToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.récupérerSignatureGENRSAToolStripMenuItem,
                this.récupérerSignaturePREFACEToolStripMenuItem});
            this.signaturesToolStripMenuItem.Name = "signaturesToolStripMenuItem";
            this.signaturesToolStripMenuItem.Size = new Size(74, 20);
            this.signaturesToolStripMenuItem.Text = "Signatures";
            // 
            // récupérerSignatureGENRSAToolStripMenuItem
            // 
            this.récupérerSignatureGENRSAToolStripMenuItem.Name = "récupérerSignatureGENRSAToolStripMenuItem";
            this.récupérerSignatureGENRSAToolStripMenuItem.Size = new Size(230, 22);
            this.récupérerSignatureGENRSAToolStripMenuItem.Text = "Récupérer signature GENRSA";
            this.récupérerSignatureGENRSAToolStripMenuItem.Click += new EventHandler(this.récupérerSignatureGENRSAToolStripMenuItem_Click);
            // 
            // récupérerSignaturePREFACEToolStripMenuItem
            // 
            this.récupérerSignaturePREFACEToolStripMenuItem.Name = "récupérerSignaturePREFACEToolStripMenuItem";
            this.récupérerSignaturePREFACEToolStripMenuItem.Size = new Size(230, 22);
            this.récupérerSignaturePREFACEToolStripMenuItem.Text = "Récupérer signature PREFACE";
            this.récupérerSignaturePREFACEToolStripMenuItem.Click += new EventHandler(this.récupérerSignaturePREFACEToolStripMenuItem_Click);
            // 
            // fusionToolStripMenuItem
            // 
            this.fusionToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.mnuFusion});
            this.fusionToolStripMenuItem.Name = "fusionToolStripMenuItem";
            this.fusionToolStripMenuItem.Size = new Size(54, 20);
            this.fusionToolStripMenuItem.Text = "Fusion";
            // 
            // mnuFusion
            // 
            this.mnuFusion.ImageAlign = ContentAlignment.MiddleLeft;
            this.mnuFusion.Name = "mnuFusion";
            this.mnuFusion.Size = new Size(200, 22);
            this.mnuFusion.Text = "Saisir une fusion";
            this.mnuFusion.Click += new EventHandler(this.mnuFusion_Click);
            // 
            // aideToolStripMenuItem
            // 
            this.aideToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.infosSystèmeToolStripMenuItem,
                this.aProposToolStripMenuItem});
            this.aideToolStripMenuItem.Name = "aideToolStripMenuItem";
            this.aideToolStripMenuItem.Size = new Size(43, 20);
            this.aideToolStripMenuItem.Text = "Aide";
            // 
            // infosSystèmeToolStripMenuItem
            // 
            this.infosSystèmeToolStripMenuItem.Name = "infosSystèmeToolStripMenuItem";
            this.infosSystèmeToolStripMenuItem.Size = new Size(146, 22);
            this.infosSystèmeToolStripMenuItem.Text = "Infos système";
            this.infosSystèmeToolStripMenuItem.Click += new EventHandler(this.infosSystèmeToolStripMenuItem_Click);
            // 
            // aProposToolStripMenuItem
            // 
            this.aProposToolStripMenuItem.Name = "aProposToolStripMenuItem";
            this.aProposToolStripMenuItem.Size = new Size(146, 22);
            this.aProposToolStripMenuItem.Text = "A propos";
            this.aProposToolStripMenuItem.Click += new EventHandler(this.aProposToolStripMenuItem_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(779, 471);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "MainForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "LAMDA";
            this.FormClosing += new FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new EventHandler(this.MainForm_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }

}
