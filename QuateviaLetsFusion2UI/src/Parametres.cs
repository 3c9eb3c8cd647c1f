/*
 * Settings dialog for the header line length, kept in the ini file named by
 * Moteur.FichierIniFusion2 under section Param, key LgEntete, and mirrored into Moteur.lgEntete.
 * Loading shows the stored value or 60. Valider stores non-empty text and then reloads it, and the
 * reset button writes 60 at once.
 */
using Quatevia.Lets.Fusion2.Metier;
using Quatevia.Pmsi.Commun.Ini;
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Quatevia.Lets.Fusion2.UI
{
    public partial class Parametres : Form
    {
        #region Membres

            // initialisation variable du ini.

            private IniFile iniUI = new IniFile(Moteur.FichierIniFusion2);

        #endregion

        #region Constructeur

            public Parametres()
            {
                InitializeComponent();
            }

        #endregion

        #region Gestion des evenements

            //pour positionner le formulaire au centre de l'écran
            protected override void OnLoad(EventArgs e)
            {
                base.OnLoad(e);
                // Centers the form on the primary screen with integer division: a 1920-pixel
                // screen and a 340-pixel form give x = 960 - 170 = 790.
                Location = new Point(Screen.PrimaryScreen.Bounds.Width / 2 - this.Width / 2
                    , Screen.PrimaryScreen.Bounds.Height / 2 - this.Height / 2);
            }
        #endregion

        #region Méhodes

            private void btnClose_Click(object sender, EventArgs e)
            {
                Close();
            }

            private void Parametres_Load(object sender, EventArgs e)
            {
                string str = iniUI.Lit("Param", "LgEntete");

                // A missing or empty key falls back to the default 60.
                if (str != null && str != string.Empty)
                {
                    tbLgEntete.Text = str;

                }
                else
                {
                    tbLgEntete.Text = "60";
                }
            }

            private void btValider_Click(object sender, EventArgs e)
            {                
                string sLgEntete = tbLgEntete.Text;
                // Empty text is not written, so the reread below keeps the previously stored
                // value.
                if(sLgEntete != string.Empty)
                    iniUI.Ecrit("Param", "LgEntete", sLgEntete);
                
                Moteur.lgEntete = iniUI.Lit("Param", "LgEntete");
                Close();
            }

            private void btReinit_Click(object sender, EventArgs e)
            {
                // Unlike Valider, the reset is saved immediately and the form stays open.
                Moteur.lgEntete = "60";
                iniUI.Ecrit("Param", "LgEntete", Moteur.lgEntete);
                tbLgEntete.Text = Moteur.lgEntete;
            }
        #endregion
    }
}
