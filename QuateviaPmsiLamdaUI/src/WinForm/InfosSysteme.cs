/*
 * Read-only dialog that lists system and environment details, along with the Moteur configuration
 * file and its work and backup folders. The text is built once, in the constructor.
 */
namespace Quatevia.Pmsi.Lamda.UI.WinForm
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Quatevia.Pmsi.Lamda.Metier;

    /// <summary>
    /// Aide > Infos système : le système, l'environnement d'exécution et les dossiers utilisés.
    /// </summary>
    public class InfosSysteme : Form
    {
        private TextBox txtInfos;
        private Button btnOK;

        public InfosSysteme()
        {
            InitializeComponent();
            // The values are read when the form is created, so a folder changed while the dialog
            // is open does not show until the dialog is opened again.
            txtInfos.Lines = new string[] {
                "Système : " + Environment.OSVersion,
                "Environnement d'exécution : " + Environment.Version,
                "Processeurs : " + Environment.ProcessorCount,
                "Machine : " + Environment.MachineName,
                "Utilisateur : " + Environment.UserName,
                "Application : " + Application.ExecutablePath,
                "Fichier de configuration : " + Moteur.FichierConfigLamda,
                "Dossier de travail : " + Moteur.RepTravail,
                "Dossier de sauvegarde : " + Moteur.RepSauvegarde };
        }

        private void InitializeComponent()
        {
            txtInfos = new TextBox();
            btnOK = new Button();
            SuspendLayout();
            txtInfos.Name = "txtInfos";
            txtInfos.Multiline = true;
            txtInfos.ReadOnly = true;
            txtInfos.ScrollBars = ScrollBars.Both;
            txtInfos.WordWrap = false;
            txtInfos.Location = new Point(12, 12);
            txtInfos.Size = new Size(460, 180);
            btnOK.Name = "btnOK";
            btnOK.Text = "OK";
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Location = new Point(397, 200);
            btnOK.Size = new Size(75, 23);
            ClientSize = new Size(484, 235);
            Controls.AddRange(new Control[] { txtInfos, btnOK });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            AcceptButton = btnOK;
            StartPosition = FormStartPosition.CenterParent;
            Name = "InfosSysteme";
            Text = "Infos système";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
