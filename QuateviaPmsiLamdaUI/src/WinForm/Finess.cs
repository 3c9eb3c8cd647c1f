/*
 * Dialog that edits the FINESS number, the period label, the period and the year. It opens with
 * the current Moteur values. Valider checks the FINESS, copies the four fields into Moteur,
 * rebuilds the processing root name and writes the values into both sections of the configuration
 * file; Annuler closes without writing anything.
 */
namespace Quatevia.Pmsi.Lamda.UI.WinForm
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Quatevia.Pmsi.Utils;
    using Quatevia.Pmsi.Commun.Ini;
    using Quatevia.Pmsi.Lamda.Metier;

    /// <summary>
    /// Paramétrage > FINESS : saisie du numéro FINESS, de l'intitulé de la période, de la période et
    /// de l'année, gardés dans le fichier de configuration où le Moteur les relit.
    /// </summary>
    public class Finess : Form
    {
        private Label lbFiness;
        private Label lbIntitulePeriode;
        private Label lbPeriode;
        private Label lbAnnee;
        private TextBox txtFiness;
        private TextBox txtIntitulePeriode;
        private ComboBox cbPeriode;
        private TextBox txtAnnee;
        private Button btnValider;
        private Button btnAnnuler;

        public Finess()
        {
            InitializeComponent();
            // The fields start from the values Moteur already holds, so closing with Annuler
            // leaves the settings as they were.
            txtFiness.Text = Moteur.ChaineNoFiness;
            txtIntitulePeriode.Text = Moteur.ChaineIntitulePeriode;
            // Text is set directly rather than by choosing an item, so a stored period that is not
            // in the 1 to 12 list is still shown.
            cbPeriode.Text = Moteur.ChainePeriode;
            txtAnnee.Text = Moteur.ChaineAnnee;
        }

        /// <summary>
        /// Contrôle le FINESS, met à jour le Moteur et écrit les valeurs dans le fichier de
        /// configuration. Retourne false, sans rien changer, quand le FINESS n'est pas valide.
        /// </summary>
        public bool Enregistrer()
        {
            // Only the FINESS is checked; the period label, period and year are written as typed,
            // including when they are empty.
            if (!Controle.Finess(txtFiness.Text))
            {
                MessageBox.Show("Le numéro FINESS n'a pas le bon format (9 caractères : 2 chiffres ou 2A/2B, puis 7 chiffres).",
                                "Numéro FINESS", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            Moteur.ChaineNoFiness = txtFiness.Text;
            Moteur.ChaineIntitulePeriode = txtIntitulePeriode.Text;
            Moteur.ChainePeriode = cbPeriode.Text;
            Moteur.ChaineAnnee = txtAnnee.Text;
            // This runs only once all four Moteur values have been set, so it works from the new
            // values.
            Moteur.InitialiseRacineNomTraitement();

            // [moteur] est relu au démarrage (LireParametrageMoteur), [lamda] au lancement d'un
            // traitement (InitialiserMoteur).
            IniFile configIni = new IniFile(Moteur.FichierConfigLamda);
            foreach (string section in new string[] { "moteur", "lamda" })
            {
                configIni.Ecrit(section, "finess", Moteur.ChaineNoFiness);
                configIni.Ecrit(section, "IntitulePeriode", Moteur.ChaineIntitulePeriode);
                configIni.Ecrit(section, "Periode", Moteur.ChainePeriode);
                configIni.Ecrit(section, "Annee", Moteur.ChaineAnnee);
            }
            return true;
        }

        private void btnValider_Click(object sender, EventArgs e)
        {
            // The dialog stays open when the FINESS is refused, so the user can correct it without
            // typing the other fields again.
            if (Enregistrer())
                Close();
        }

        private void btnAnnuler_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            lbFiness = new Label();
            lbIntitulePeriode = new Label();
            lbPeriode = new Label();
            lbAnnee = new Label();
            txtFiness = new TextBox();
            txtIntitulePeriode = new TextBox();
            cbPeriode = new ComboBox();
            txtAnnee = new TextBox();
            btnValider = new Button();
            btnAnnuler = new Button();
            SuspendLayout();

            lbFiness.Text = "N° FINESS";
            lbFiness.Location = new Point(12, 15);
            lbFiness.Size = new Size(120, 20);
            txtFiness.Name = "txtFiness";
            txtFiness.Location = new Point(140, 12);
            txtFiness.Size = new Size(150, 20);
            txtFiness.MaxLength = 9;

            lbIntitulePeriode.Text = "Intitulé de la période";
            lbIntitulePeriode.Location = new Point(12, 45);
            lbIntitulePeriode.Size = new Size(120, 20);
            txtIntitulePeriode.Name = "txtIntitulePeriode";
            txtIntitulePeriode.Location = new Point(140, 42);
            txtIntitulePeriode.Size = new Size(150, 20);

            lbPeriode.Text = "Période";
            lbPeriode.Location = new Point(12, 75);
            lbPeriode.Size = new Size(120, 20);
            cbPeriode.Name = "cbPeriode";
            cbPeriode.Location = new Point(140, 72);
            cbPeriode.Size = new Size(60, 21);
            for (int i = 1; i <= 12; i++)
                cbPeriode.Items.Add(i.ToString());

            lbAnnee.Text = "Année";
            lbAnnee.Location = new Point(12, 105);
            lbAnnee.Size = new Size(120, 20);
            txtAnnee.Name = "txtAnnee";
            txtAnnee.Location = new Point(140, 102);
            txtAnnee.Size = new Size(60, 20);
            txtAnnee.MaxLength = 4;

            btnValider.Text = "Valider";
            btnValider.Name = "btnValider";
            btnValider.Location = new Point(134, 140);
            btnValider.Size = new Size(75, 23);
            btnValider.Click += new EventHandler(btnValider_Click);
            btnAnnuler.Text = "Annuler";
            btnAnnuler.Name = "btnAnnuler";
            btnAnnuler.Location = new Point(215, 140);
            btnAnnuler.Size = new Size(75, 23);
            btnAnnuler.Click += new EventHandler(btnAnnuler_Click);

            ClientSize = new Size(305, 175);
            Controls.AddRange(new Control[] { lbFiness, txtFiness, lbIntitulePeriode, txtIntitulePeriode,
                lbPeriode, cbPeriode, lbAnnee, txtAnnee, btnValider, btnAnnuler });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            AcceptButton = btnValider;
            CancelButton = btnAnnuler;
            StartPosition = FormStartPosition.CenterParent;
            Name = "Finess";
            Text = "Paramétrage FINESS et période";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
