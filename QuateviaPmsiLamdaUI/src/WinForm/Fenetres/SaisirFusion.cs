/*
 * Lets the user edit a list of establishments, each a FINESS code and a name, kept in the file
 * FilePaths.FicFusion as "Finess;Nom" lines, and then start the merge. The Load handler reads that
 * file into maTable, an ArrayList of Etab that is bound directly to dgFusion. The add, update and
 * delete handlers change maTable in place and then refresh the grid through its CurrencyManager.
 * Valider sorts the list by FINESS and writes it back, or deletes the file when the list is empty.
 * Lancer relies on Moteur.AppliConcernee, which Load reads from the Lamda ini file, so Load must
 * run before a merge can be started.
 */
#pragma warning disable 1591

namespace Quatevia.Pmsi.Lamda.UI.WinForm.Fenetres
{
    using System;
    using System.Collections;
    using System.Drawing;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.IO;
    using Quatevia.Pmsi.Commun.Ini;
    using Quatevia.Pmsi.Lamda.Metier;

    /// <summary>
    /// Gère à proprement parler la fusion des base GenRSA livrés par les ES.
    /// </summary>
    public class SaisirFusion : Form
    {
        // Déclaration des variables de portée globale.
        /// <summary>
        /// Table contenant la liste des établissements fusionnés.
        /// </summary>
        private ArrayList maTable;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Initialise une nouvelle instance de la classe
        /// <see cref="SaisirFusion"/>.
        /// </summary>
        public SaisirFusion()
        {
            // The list is created before InitializeComponent, so the handlers never find it null,
            // even before Load has filled it.
            this.maTable = new ArrayList();
            InitializeComponent();
        }

        /// <summary>
        /// Initialisation des contrôles de la page.
        /// </summary>
        /// <param name="sender"><paramref name="object"/>  Source de l'évènement</param>
        /// <param name="e"><paramref name="EventArgs"/> Paramètres d'événement</param>
        private void Fusion_Load(object sender, System.EventArgs e)
        {
            // The label text is set before the try, so it is shown even when the file cannot be
            // read.
            string maLigne = string.Empty;
            StreamReader leFic = null;
            string lblMess = "Finalisation du travail de fusion des base livrées par les ES" + Environment.NewLine;
            lblMess += "- Lancez le traitement de fusion.";
            this.lblMess.Text = lblMess;
            try
            {
                // When the file is absent, the grid stays unbound and the list stays empty, so
                // both action buttons are disabled below.
                if (File.Exists(FilePaths.FicFusion))
                {
                    leFic = new StreamReader(FilePaths.FicFusion, System.Text.Encoding.Default);
                    while ((maLigne = leFic.ReadLine()) != null)
                    {
                        // Blank lines are skipped. A non-empty line without ';' makes parts[1]
                        // throw. The catch then shows the message, and the grid is left unbound;
                        // rows already read stay in maTable.
                        if (maLigne.Length > 0)
                        {
                            Etab unEtab = new Etab();
                            string[] parts = maLigne.Split(';');
                            unEtab.Finess = parts[0];
                            unEtab.Nom = parts[1];
                            this.maTable.Add(unEtab);
                        }
                    }

                    // Binding the ArrayList itself, rather than a copy, keeps each grid row index
                    // equal to its maTable index. The click and edit handlers depend on this.
                    this.dgFusion.DataSource = this.maTable;
                    this.dgFusion.Refresh();
                }

                if (maTable.Count == 0)
                {
                    // Lancer and "Màj la liste" need at least one row, so they are enabled only
                    // when the list is not empty.
                    this.btLancer.Enabled = false;
                    this.btMettreAJour.Enabled = false;
                }
                else
                {
                    this.btLancer.Enabled = true;
                    this.btMettreAJour.Enabled = true;
                }

                // The value read from the "Logiciel" section selects the merge routine in
                // btLancer_Click. Only "GENRSA" and "PREFACE" trigger anything.
                Moteur.AppliConcernee = new IniFile(Moteur.FichierConfigLamda).Lit("Logiciel", "Nom du logiciel valorisé");

             }
            catch (Exception ex)
            {
                MessageBox.Show("L'opération n'est pas possible en raison de l'erreur suivante :" + Environment.NewLine + ex.Message, "Lamda", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            finally
            {
                if (leFic != null)
                {
                    leFic.Close();
                }
            }
        }

        /// <summary>
        /// Met à jour la ligne sélectionnée avec le finess et le nom saisis.
        /// </summary>
        /// <param name="sender"><paramref name="object"/>  Source de l'évènement</param>
        /// <param name="e"><paramref name="EventArgs"/> Paramètres d'événement</param>
        private void btEnrgt_Click(object sender, EventArgs e)
        {
            CurrencyManager cm = (CurrencyManager)this.BindingContext[this.dgFusion.DataSource];
            // The index to replace is the position read here, before the selection is moved up one
            // row below.
            int intLig = cm.Position;

            if (intLig > 0)
            {
                cm.Position = intLig - 1;
            }

            Etab unEtab = new Etab();
            unEtab.Finess = tbFiness.Text;
            unEtab.Nom = tbNomEtab.Text;
            // This replaces the selected entry with a new Etab built from the text boxes. No
            // duplicate check is made, unlike in btAjout_Click.
            this.maTable[intLig] = unEtab;

            if (cm != null)
            {
                // The ArrayList raises no change events, so the grid shows the new values only
                // after this refresh.
                cm.Refresh();
            }
        }

        /// <summary>
        /// Ajoute l'établissement saisi à la liste.
        /// </summary>
        /// <param name="sender"><paramref name="object"/>  Source de l'évènement</param>
        /// <param name="e"><paramref name="EventArgs"/> Paramètres d'événement</param>
        private void btAjout_Click(object sender, EventArgs e)
        {
            if (this.maTable.Count > 0)
            {
                // Duplicates are detected by exact FINESS text. tbFiness forces upper case and at
                // most 9 characters, so the typed code is compared in that form.
                foreach (Etab unEtab in this.maTable)
                {
                    if (unEtab.Finess == tbFiness.Text)
                    {
                        MessageBox.Show("Cet établissement a déjà été saisi.", "Lamda", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                }
            }

            Etab uneLigne = new Etab();
            uneLigne.Finess = tbFiness.Text;
            uneLigne.Nom = tbNomEtab.Text;
            this.maTable.Add(uneLigne);
            // The same ArrayList is bound again; the new row appears only after the
            // CurrencyManager refresh at the end.
            this.dgFusion.DataSource = this.maTable;

            //On active le bouton pour lancer la fusion.
            if (maTable.Count == 0)
            {
                this.btLancer.Enabled = false;
                this.btMettreAJour.Enabled = false;
            }
            else
            {
                this.btLancer.Enabled = true;
                this.btMettreAJour.Enabled = true;
            }

            CurrencyManager cm = (CurrencyManager)this.dgFusion.BindingContext[this.dgFusion.DataSource];
            if (cm != null)
            {
                cm.Refresh();
            }
        }

        /// <summary>
        /// Supprime la ligne sélectionnée de la liste.
        /// </summary>
        /// <param name="sender"><paramref name="object"/>  Source de l'évènement</param>
        /// <param name="e"><paramref name="EventArgs"/> Paramètres d'événement</param>
        private void btSuppr_Click(object sender, EventArgs e)
        {
            // This guards against an unbound grid or an empty list, where there is no position to
            // remove.
            if (this.dgFusion.DataSource == null || this.maTable.Count == 0)
            {
                return;
            }

            CurrencyManager cm = (CurrencyManager)this.BindingContext[this.dgFusion.DataSource];
            // Example: with 3 rows and row 2 selected, the selection moves to row 1 and then row 2
            // is removed.
            int intLig = cm.Position;
            if (intLig > 0)
            {
                cm.Position = intLig - 1;
            }

            this.maTable.RemoveAt(intLig);

            // Removing the last row disables both action buttons again, so no merge or update can
            // run on an empty list.
            if (this.maTable.Count == 0)
            {
                this.btLancer.Enabled = false;
                this.btMettreAJour.Enabled = false;
            }
            else
            {
                this.btLancer.Enabled = true;
                this.btMettreAJour.Enabled = true;
            }

            if (cm != null)
            {
                cm.Refresh();
            }
        }

        /// <summary>
        /// Ecrit le contenu de la table sur le disque.
        /// </summary>
        /// <param name="sender"><paramref name="object"/>  Source de l'évènement</param>
        /// <param name="e"><paramref name="EventArgs"/> Paramètres d'événement</param>
        private void btValider_Click(object sender, EventArgs e)
        {
            string ligne = string.Empty;
            StreamWriter leFic = null;
            try
            {
                if (this.maTable.Count > 0)
                {
                    // Sorting uses Etab.CompareTo, so the file is written in FINESS order. The
                    // grid shows the same order after its refresh.
                    this.maTable.Sort();
                    // Passing false overwrites the file rather than appending. The "Finess;Nom"
                    // format written here is the one Fusion_Load splits on ';'.
                    using (leFic = new StreamWriter(FilePaths.FicFusion, false, System.Text.Encoding.Default))
                    {
                        foreach (Etab unEtab in this.maTable)
                        {
                            ligne = unEtab.Finess + ";" + unEtab.Nom;

                            leFic.WriteLine(ligne);
                        }
                    }
                }
                else
                {
                    // An emptied list means the user no longer wants a merge file, so an existing
                    // one is deleted.
                    if (File.Exists(FilePaths.FicFusion))
                    {
                        //Suppression du fichier que l'utilisateur a décider de ne plus utiliser.
                        try
                        {
                          File.Delete(FilePaths.FicFusion);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show("Vous devez exécuter le traitement de fusion avant d'utiliser la base de données" + Environment.NewLine + Environment.NewLine
                                            + "ni suppriemer le fichier en cours d'utilisation" + Environment.NewLine + FilePaths.FicFusion + "." + Environment.NewLine + Environment.NewLine
                                            + ex.Message, "Lamda", MessageBoxButtons.OK, MessageBoxIcon.Error);
                           // When the deletion fails, the message is shown and the handler returns
                           // without the confirmation below.
                           return;
                        }
                    }
                }

                this.dgFusion.Refresh();

                // The confirmation appears only when the file now exists, that is after a write;
                // it does not appear after a deletion.
                if (File.Exists(FilePaths.FicFusion))
                {
                    MessageBox.Show("Le fichier permettant la fusion des bases livrées par les ES est disponible."
                        + Environment.NewLine + FilePaths.FicFusion + "." + Environment.NewLine,
                        "Lamda", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
               MessageBox.Show("L'opération à échoué en raison de l'erreur suivante : " + Environment.NewLine + Environment.NewLine + ex.Message, "Lamda", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                if (leFic != null)
                {
                    leFic.Close();
                }
            }
        }

        /// <summary>
        /// Lance la fusion des entités selon le logiciel concerné.
        /// </summary>
        /// <param name="sender"><paramref name="object"/>  Source de l'évènement</param>
        /// <param name="e"><paramref name="EventArgs"/> Paramètres d'événement</param>
        private void btLancer_Click(object sender, EventArgs e)
        {
            // The merge flag and both root names are set on the shared Moteur state before the
            // merge routine is called.
            Moteur.FusionEtab = true;

            //Mise à jour du nom racine du traitement en fonction de l'entitée Juridique.
            Moteur.ChaineRacineNomTraitement = Moteur.ChaineNoFiness + "_" + Moteur.ChaineAnnee + "_" + Moteur.ChainePeriode + "_";

            //Pour les traitements utilisés par les éditeurs.
            Moteur.ChaineRacineNomTraitementEnvoi = Moteur.ChaineNoFinessEnvoi + "_" + Moteur.ChaineAnnee + "_" + Moteur.ChainePeriode + "_";

            // AppliConcernee comes from Fusion_Load. Any value other than these two makes the
            // click set the Moteur state without running a merge.
            if (Moteur.AppliConcernee == "GENRSA")
            {
                Lamda.Metier.Fusion.FusionnerGenrsa();
            }
            else if (Moteur.AppliConcernee == "PREFACE")
            {
                Lamda.Metier.Fusion.FusionnerPreface();
            }
        }

        /// <summary>
        /// Affichage de la finess et du nom associé dans les deux champs texte sur le formulaire.
        /// </summary>
        /// <param name="sender"><paramref name="object"/>  Source de l'évènement</param>
        /// <param name="e"><paramref name="EventArgs"/> Paramètres d'événement</param>
        private void dgFusion_Click(object sender, EventArgs e)
        {
            if (this.dgFusion.DataSource != null)
            {
                // Récupération de la ligne du datagrid.
                CurrencyManager cm = (CurrencyManager)this.BindingContext[this.dgFusion.DataSource];
                // With no row the click is ignored.
                if (cm.Count < 1)
                {
                    return;
                }

                int intLig = cm.Position;
                // The grid position doubles as the maTable index, because maTable is the bound
                // source.
                Etab unEtab = (Etab)this.maTable[intLig];
                tbFiness.Text = unEtab.Finess;
                tbNomEtab.Text = unEtab.Nom;
            }
        }

        /// <summary>
        /// Disposes the designer container when the form is disposed by code, then lets the base
        /// Form release the controls.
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
        /// Builds the layout and wires the events. The "Màj la liste" button (btMettreAJour) calls
        /// btEnrgt_Click, and the form's Load event calls Fusion_Load.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SaisirFusion));
            this.btValider = new System.Windows.Forms.Button();
            this.dgFusion = new System.Windows.Forms.DataGridView();
            this.Finess = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Nom = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblMess = new System.Windows.Forms.Label();
            this.btSuppr = new System.Windows.Forms.Button();
            this.btAjout = new System.Windows.Forms.Button();
            this.btMettreAJour = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tbNomEtab = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tbFiness = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btLancer = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgFusion)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btValider
            // 
            this.btValider.Location = new System.Drawing.Point(441, 355);
            this.btValider.Name = "btValider";
            this.btValider.Size = new System.Drawing.Size(75, 23);
            this.btValider.TabIndex = 4;
            this.btValider.Text = "Valider";
            this.btValider.Click += new System.EventHandler(this.btValider_Click);
            // 
            // dgFusion
            // 
            this.dgFusion.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgFusion.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Finess,
            this.Nom});
            this.dgFusion.Location = new System.Drawing.Point(12, 172);
            this.dgFusion.MultiSelect = false;
            this.dgFusion.Name = "dgFusion";
            this.dgFusion.ReadOnly = true;
            this.dgFusion.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dgFusion.RowTemplate.DefaultCellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
            this.dgFusion.Size = new System.Drawing.Size(504, 177);
            this.dgFusion.TabIndex = 7;
            this.dgFusion.Click += new System.EventHandler(this.dgFusion_Click);
            // 
            // Finess
            // 
            this.Finess.DataPropertyName = "Finess";
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Finess.DefaultCellStyle = dataGridViewCellStyle1;
            this.Finess.HeaderText = "Finess";
            this.Finess.MaxInputLength = 200;
            this.Finess.Name = "Finess";
            this.Finess.ReadOnly = true;
            // 
            // Nom
            // 
            this.Nom.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Nom.DataPropertyName = "Nom";
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Nom.DefaultCellStyle = dataGridViewCellStyle2;
            this.Nom.HeaderText = "Nom";
            this.Nom.MaxInputLength = 200;
            this.Nom.Name = "Nom";
            this.Nom.ReadOnly = true;
            // 
            // lblMess
            // 
            this.lblMess.AutoSize = true;
            this.lblMess.Location = new System.Drawing.Point(8, 26);
            this.lblMess.Name = "lblMess";
            this.lblMess.Size = new System.Drawing.Size(42, 13);
            this.lblMess.TabIndex = 0;
            this.lblMess.Text = "lblMess";
            // 
            // btSuppr
            // 
            this.btSuppr.BackColor = System.Drawing.Color.GhostWhite;
            this.btSuppr.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btSuppr.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btSuppr.ForeColor = System.Drawing.Color.Navy;
            this.btSuppr.Location = new System.Drawing.Point(219, 132);
            this.btSuppr.Name = "btSuppr";
            this.btSuppr.Size = new System.Drawing.Size(95, 23);
            this.btSuppr.TabIndex = 3;
            this.btSuppr.Text = "Supprimer";
            this.btSuppr.UseVisualStyleBackColor = false;
            this.btSuppr.Click += new System.EventHandler(this.btSuppr_Click);
            // 
            // btAjout
            // 
            this.btAjout.BackColor = System.Drawing.Color.GhostWhite;
            this.btAjout.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btAjout.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btAjout.ForeColor = System.Drawing.Color.Navy;
            this.btAjout.Location = new System.Drawing.Point(115, 132);
            this.btAjout.Name = "btAjout";
            this.btAjout.Size = new System.Drawing.Size(95, 23);
            this.btAjout.TabIndex = 2;
            this.btAjout.Text = "Ajouter";
            this.btAjout.UseVisualStyleBackColor = false;
            this.btAjout.Click += new System.EventHandler(this.btAjout_Click);
            // 
            // btMettreAJour
            // 
            this.btMettreAJour.BackColor = System.Drawing.Color.GhostWhite;
            this.btMettreAJour.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btMettreAJour.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btMettreAJour.ForeColor = System.Drawing.Color.Navy;
            this.btMettreAJour.Location = new System.Drawing.Point(11, 132);
            this.btMettreAJour.Name = "btMettreAJour";
            this.btMettreAJour.Size = new System.Drawing.Size(95, 23);
            this.btMettreAJour.TabIndex = 1;
            this.btMettreAJour.Text = "Màj la liste";
            this.btMettreAJour.UseVisualStyleBackColor = false;
            this.btMettreAJour.Click += new System.EventHandler(this.btEnrgt_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.tbNomEtab);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.tbFiness);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.btSuppr);
            this.groupBox1.Controls.Add(this.btAjout);
            this.groupBox1.Controls.Add(this.btMettreAJour);
            this.groupBox1.Controls.Add(this.lblMess);
            this.groupBox1.Controls.Add(this.dgFusion);
            this.groupBox1.Controls.Add(this.btValider);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(529, 395);
            this.groupBox1.TabIndex = 13;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Fusion des bases livrées par les ES :";
            // 
            // tbNomEtab
            // 
            this.tbNomEtab.Location = new System.Drawing.Point(126, 89);
            this.tbNomEtab.Name = "tbNomEtab";
            this.tbNomEtab.Size = new System.Drawing.Size(390, 20);
            this.tbNomEtab.TabIndex = 11;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(17, 92);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(96, 13);
            this.label2.TabIndex = 10;
            this.label2.Text = "Nom :";
            // 
            // tbFiness
            // 
            this.tbFiness.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbFiness.Location = new System.Drawing.Point(126, 61);
            this.tbFiness.MaxLength = 9;
            this.tbFiness.Name = "tbFiness";
            this.tbFiness.Size = new System.Drawing.Size(113, 20);
            this.tbFiness.TabIndex = 9;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(17, 64);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(45, 13);
            this.label1.TabIndex = 8;
            this.label1.Text = "Finess :";
            // 
            // btLancer
            // 
            this.btLancer.Location = new System.Drawing.Point(453, 414);
            this.btLancer.Name = "btLancer";
            this.btLancer.Size = new System.Drawing.Size(75, 23);
            this.btLancer.TabIndex = 9;
            this.btLancer.Text = "Lancer";
            this.btLancer.Click += new System.EventHandler(this.btLancer_Click);
            // 
            // SaisirFusion
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.ClientSize = new System.Drawing.Size(552, 449);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btLancer);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "SaisirFusion";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Lamda";
            this.Load += new System.EventHandler(this.Fusion_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgFusion)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        private Button btValider;
        private DataGridView dgFusion;
        /// <summary>
        /// The grid columns are bound by DataPropertyName to the Finess and Nom properties of Etab.
        /// Renaming those properties would leave the columns empty.
        /// </summary>
        private DataGridViewTextBoxColumn Finess;
        private DataGridViewTextBoxColumn Nom;
        private Label lblMess;
        private Button btSuppr;
        private Button btAjout;
        private Button btMettreAJour;
        private GroupBox groupBox1;
        private TextBox tbNomEtab;
        private Label label2;
        private TextBox tbFiness;
        private Label label1;
        private Button btLancer;

        /// <summary>
        /// Définition de la classe étab.
        /// </summary>
        private class Etab : IComparable
        {
            /// <summary>
            /// Gets or sets les FINESS des établissements concernés.
            /// </summary>
            public string Finess { get; set; }

            /// <summary>
            /// Gets or sets les noms des établissements concernés.
            /// </summary>
            public string Nom { get; set; }

            /// <summary>
            /// Comparaison de deux objets de type Étab selon leur champ
            /// Finess.
            /// </summary>
            /// <param name="obj"><paramref name="Etab"/> Représente l'instance encours de comparaison.</param>
            /// <returns><paramref name="int"/> Résultat de la comparaison des champs finess des deux classes Etab.</returns>
            public int CompareTo(object obj)
            {
                // The FINESS text is the only sort key, so two entries with the same code but
                // different names compare as equal. Comparing with anything that is not an Etab
                // throws ArgumentException.
                if (obj is Etab)
                {
                    return this.Finess.CompareTo((obj as Etab).Finess);
                }

                throw new ArgumentException("L'objet spécifié n'est pas un FINESS d'une classe étab");
            }
        }
    }
}

#pragma warning restore 1591
