namespace Quatevia.Lets.Fusion2.UI
{
    partial class Parametres
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.TextBox tbLgEntete;
        private System.Windows.Forms.Label LblNom;
        private System.Windows.Forms.Button btValider;
        private System.Windows.Forms.Button btReinit;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Parametres));
            this.btnClose = new System.Windows.Forms.Button();
            this.tbLgEntete = new System.Windows.Forms.TextBox();
            this.LblNom = new System.Windows.Forms.Label();
            this.btValider = new System.Windows.Forms.Button();
            this.btReinit = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClose.Location = new System.Drawing.Point(237, 163);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(78, 25);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "Fermer";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // tbLgEntete
            // 
            this.tbLgEntete.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbLgEntete.Location = new System.Drawing.Point(173, 23);
            this.tbLgEntete.Name = "tbLgEntete";
            this.tbLgEntete.Size = new System.Drawing.Size(143, 24);
            this.tbLgEntete.TabIndex = 8;
            // 
            // LblNom
            // 
            this.LblNom.AutoSize = true;
            this.LblNom.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LblNom.Location = new System.Drawing.Point(3, 23);
            this.LblNom.Name = "LblNom";
            this.LblNom.Size = new System.Drawing.Size(164, 18);
            this.LblNom.TabIndex = 10;
            this.LblNom.Text = "Longueur ligne d'en-tête";
            // 
            // btValider
            // 
            this.btValider.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btValider.Location = new System.Drawing.Point(153, 163);
            this.btValider.Name = "btValider";
            this.btValider.Size = new System.Drawing.Size(78, 25);
            this.btValider.TabIndex = 12;
            this.btValider.Text = "Valider";
            this.btValider.UseVisualStyleBackColor = true;
            this.btValider.Click += new System.EventHandler(this.btValider_Click);
            // 
            // btReinit
            // 
            this.btReinit.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btReinit.Location = new System.Drawing.Point(76, 65);
            this.btReinit.Name = "btReinit";
            this.btReinit.Size = new System.Drawing.Size(240, 27);
            this.btReinit.TabIndex = 13;
            this.btReinit.Text = "Réinitialiser le paramétrage";
            this.btReinit.UseVisualStyleBackColor = true;
            this.btReinit.Click += new System.EventHandler(this.btReinit_Click);
            // 
            // Parametres
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.ClientSize = new System.Drawing.Size(327, 212);
            this.Controls.Add(this.btReinit);
            this.Controls.Add(this.btValider);
            this.Controls.Add(this.tbLgEntete);
            this.Controls.Add(this.LblNom);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(350, 458);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(280, 250);
            this.Name = "Parametres";
            this.Text = "Fusion2 - Paramétrage";
            this.Load += new System.EventHandler(this.Parametres_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
