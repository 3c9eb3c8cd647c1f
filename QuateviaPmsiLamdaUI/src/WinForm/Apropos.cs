/*
 * Shows an About dialog with the product name and version, postal details, and three clickable
 * links to a home page, a support mail address and an online demo. The constructor only builds the
 * controls, so the caller must invoke InitialiseAPropos to fill the title and attach link targets
 * read from the application settings. On load the dialog copies its owner's icon. Each link click
 * marks the link visited and hands its stored target to the shell.
 */
namespace Quatevia.Pmsi.Lamda.UI.WinForm
{
    using System;
    using System.Configuration;
    using System.Diagnostics;
    using System.Drawing;
    using System.Windows.Forms;
    using Quatevia.Pmsi.Lamda.Metier;
    using System.Diagnostics.CodeAnalysis;

    using Quatevia.Pmsi.Lamda.UI;

    public class Apropos : Form
    {
        #region Variables et objets

        private Button btnOK;
        private Label lbRef;
        private Label lblProduct;
        private Label lbRef2;
        private LinkLabel lkSite;
        private LinkLabel lkSupport;
        private LinkLabel lkDemo;
        private GroupBox gbRef;
        private Label lbDemo;
        private System.ComponentModel.Container components;
        private Label lbRef1;
        private PictureBox pictureBox3;
        private PictureBox pictureBox1;
        #endregion

        public Apropos()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Apropos));
            btnOK = new Button();
            lbRef = new Label();
            lblProduct = new Label();
            lkSite = new LinkLabel();
            lbRef2 = new Label();
            lkSupport = new LinkLabel();
            lkDemo = new LinkLabel();
            gbRef = new GroupBox();
            lbDemo = new Label();
            pictureBox1 = new PictureBox();
            lbRef1 = new Label();
            pictureBox3 = new PictureBox();
            gbRef.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox3)).BeginInit();
            SuspendLayout();
            // 
            // btnOK
            // 
            btnOK.Location = new System.Drawing.Point(407, 337);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(73, 23);
            btnOK.TabIndex = 1;
            btnOK.Text = "&OK";
            btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // lbRef
            // 
            lbRef.BorderStyle = BorderStyle.Fixed3D;
            lbRef.Font = new System.Drawing.Font("Verdana", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            lbRef.Location = new System.Drawing.Point(16, 104);
            lbRef.Name = "lbRef";
            lbRef.Size = new System.Drawing.Size(208, 64);
            lbRef.TabIndex = 3;
            lbRef.Text = "DSI\r\n1 rue de l'Exemple\r\n00000 VILLE cedex";
            lbRef.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblProduct
            // 
            lblProduct.Font = new System.Drawing.Font("Verdana", 18F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            lblProduct.ForeColor = System.Drawing.Color.Navy;
            lblProduct.Location = new System.Drawing.Point(224, 24);
            lblProduct.Name = "lblProduct";
            lblProduct.Size = new System.Drawing.Size(248, 32);
            lblProduct.TabIndex = 4;
            lblProduct.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lkSite
            // 
            lkSite.ActiveLinkColor = System.Drawing.Color.IndianRed;
            lkSite.BackColor = System.Drawing.Color.Transparent;
            lkSite.Font = new System.Drawing.Font("Verdana", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            lkSite.Location = new System.Drawing.Point(7, 344);
            lkSite.Name = "lkSite";
            lkSite.Size = new System.Drawing.Size(278, 16);
            lkSite.TabIndex = 7;
            lkSite.TabStop = true;
            lkSite.Text = "www.editeur.example/lamda";
            lkSite.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lkSite_LinkClicked);
            // 
            // lbRef2
            // 
            lbRef2.BorderStyle = BorderStyle.Fixed3D;
            lbRef2.Font = new System.Drawing.Font("Verdana", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            lbRef2.Location = new System.Drawing.Point(15, 256);
            lbRef2.Name = "lbRef2";
            lbRef2.Size = new System.Drawing.Size(206, 32);
            lbRef2.TabIndex = 9;
            lbRef2.Text = "Assistance technique et informatique";
            lbRef2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lkSupport
            // 
            lkSupport.ActiveLinkColor = System.Drawing.Color.IndianRed;
            lkSupport.Font = new System.Drawing.Font("Verdana", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            lkSupport.Location = new System.Drawing.Point(15, 288);
            lkSupport.Name = "lkSupport";
            lkSupport.Size = new System.Drawing.Size(206, 23);
            lkSupport.TabIndex = 10;
            lkSupport.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            lkSupport.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lkSupport_LinkClicked);
            // 
            // lkDemo
            // 
            lkDemo.ActiveLinkColor = System.Drawing.Color.IndianRed;
            lkDemo.Font = new System.Drawing.Font("Verdana", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            lkDemo.Location = new System.Drawing.Point(8, 80);
            lkDemo.Name = "lkDemo";
            lkDemo.Size = new System.Drawing.Size(216, 23);
            lkDemo.TabIndex = 12;
            lkDemo.TabStop = true;
            lkDemo.Text = "https://demo.editeur.example/Login.do";
            lkDemo.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lkDemo_LinkClicked);
            // 
            // gbRef
            // 
            gbRef.Controls.Add(lbDemo);
            gbRef.Controls.Add(lkDemo);
            gbRef.Font = new System.Drawing.Font("Verdana", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            gbRef.Location = new System.Drawing.Point(240, 104);
            gbRef.Name = "gbRef";
            gbRef.Size = new System.Drawing.Size(240, 112);
            gbRef.TabIndex = 13;
            gbRef.TabStop = false;
            gbRef.Text = "Démonstration en ligne";
            // 
            // lbDemo
            // 
            lbDemo.Font = new System.Drawing.Font("Verdana", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            lbDemo.Location = new System.Drawing.Point(8, 16);
            lbDemo.Name = "lbDemo";
            lbDemo.Size = new System.Drawing.Size(224, 56);
            lbDemo.TabIndex = 13;
            lbDemo.Text = "Vous pouvez consulter une démonstration du logiciel L-AMDA en vous connectant sur le site web de l'éditeur";
            // 
            // pictureBox1
            // 
            pictureBox1.BorderStyle = BorderStyle.Fixed3D;
            pictureBox1.Location = new System.Drawing.Point(133, 8);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new System.Drawing.Size(72, 64);
            pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
            pictureBox1.TabIndex = 6;
            pictureBox1.TabStop = false;
            // 
            // lbRef1
            // 
            lbRef1.BorderStyle = BorderStyle.Fixed3D;
            lbRef1.Font = new System.Drawing.Font("Verdana", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            lbRef1.Location = new System.Drawing.Point(16, 184);
            lbRef1.Name = "lbRef1";
            lbRef1.Size = new System.Drawing.Size(208, 64);
            lbRef1.TabIndex = 14;
            lbRef1.Text = "DSI\r\n1 rue de l'Exemple\r\n00000 VILLE cedex";
            lbRef1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pictureBox3
            // 
            pictureBox3.BackColor = System.Drawing.Color.Transparent;
            pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
            pictureBox3.Location = new System.Drawing.Point(18, 8);
            pictureBox3.Name = "pictureBox3";
            pictureBox3.Size = new System.Drawing.Size(100, 81);
            pictureBox3.SizeMode = PictureBoxSizeMode.AutoSize;
            pictureBox3.TabIndex = 32;
            pictureBox3.TabStop = false;
            // 
            // Apropos
            // 
            AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            BackColor = System.Drawing.Color.AliceBlue;
            ClientSize = new System.Drawing.Size(504, 379);
            Controls.Add(pictureBox3);
            Controls.Add(lbRef1);
            Controls.Add(gbRef);
            Controls.Add(lkSupport);
            Controls.Add(lbRef2);
            Controls.Add(lkSite);
            Controls.Add(pictureBox1);
            Controls.Add(lblProduct);
            Controls.Add(lbRef);
            Controls.Add(btnOK);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "Apropos";
            StartPosition = FormStartPosition.CenterParent;
            Text = "  A propos de ";
            Load += new System.EventHandler(this.Apropos_Load);
            gbRef.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox3)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        private void btnOK_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        private void Apropos_Load(object sender, System.EventArgs e)
        {
            // Both lines read Owner, so the dialog must be shown with an owner set.
            Icon = this.Owner.Icon;
            pictureBox1.Image = Owner.Icon.ToBitmap();
        }

        private void InitialiseLiens()
        {
            string sourceMail = "";
            string sourceDemo = "";
            string sourceSite = "";

            try
            {
                // Source de lopen mail
                sourceMail = ConfigurationManager.AppSettings["SRC_MAIL"];
                // WebPage de la démo
                sourceDemo = ConfigurationManager.AppSettings["SRC_DEMO"];
                // WebPage du site
                sourceSite = ConfigurationManager.AppSettings["SRC_HOMEPAGE"];

                // Each link spans the whole label text, from index 0 for its full length, and
                // stores the settings value as the data that is started on click.
                lkSite.Links.Add(0, lkSite.Text.Length, sourceSite);

                lkSupport.Text = sourceMail;
                // The label shows the bare address while the link data gets a prefix, so a setting
                // X becomes mailto:X and the shell opens a mail client for it.
                lkSupport.Links.Add(0, lkSupport.Text.Length, "mailto:" + sourceMail);

                lkDemo.Links.Add(0, lkDemo.Text.Length, sourceDemo);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erreur L6 - Problème dans le fichier de configuration !" + System.Environment.NewLine + System.Environment.NewLine + ex.Message
                    , "Erreur L6"
                    , MessageBoxButtons.OK
                    , MessageBoxIcon.Information);
            }
        }

        private void lkSite_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Finds the clicked link in the collection to flag it visited, then starts its
            // LinkData, a web address or mailto: string, with the default shell handler.
            lkSite.Links[lkSite.Links.IndexOf(e.Link)].Visited = true;
            Process.Start(e.Link.LinkData.ToString());
        }

        private void lkSupport_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            lkSupport.Links[lkSupport.Links.IndexOf(e.Link)].Visited = true;
            Process.Start(e.Link.LinkData.ToString());
        }

        private void lkDemo_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            lkDemo.Links[lkDemo.Links.IndexOf(e.Link)].Visited = true;
            Process.Start(e.Link.LinkData.ToString());
        }

        public void InitialiseAPropos()
        {
            try
            {
                string tmp = ConfigurationManager.AppSettings["AppName"];
                string vers = ConfigurationManager.AppSettings["AppVersion"];

                // If either setting is missing, concatenation treats it as empty, so the title
                // still shows " version " with whatever values exist.
                this.lblProduct.Text = tmp + " version " + vers;

                // InitialiseLiens catches its own errors and shows Erreur L6, so a link problem
                // leaves the dialog open; only failures in the lines above reach the L4 handler,
                // which closes it.
                InitialiseLiens();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erreur L4 - Problème dans le fichier de configuration !" + System.Environment.NewLine + System.Environment.NewLine + ex.Message
                 , "Erreur L4"
                 , MessageBoxButtons.OK
                 , MessageBoxIcon.Information);
                Close();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
