/*
 * Owner-drawn combo box whose hidden items stay in the list but are drawn in dark gray italic,
 * with any selection of them redirected. The wheel handler records a scroll direction in mDelta.
 * The selection handler uses it to step over hidden indexes to the next visible one, or falls back
 * on the last accepted index in miPrev. Hidden entries are item positions, so they follow indexes
 * rather than item objects.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace Quatevia.Lets.Fusion2.UI
{
    public class ComboBox_Grise : ComboBox
    {
        #region Membres

            private List<int> mHidenItem = new List<int>();

            /// <summary>
            /// Step used to skip hidden items: 1 after a wheel turn down, -1 after a turn up, 0
            /// otherwise; it is reset after each selection change.
            /// </summary>
            private int mDelta;
            private int mi;
            /// <summary>
            /// Last index accepted by the selection handler, restored when a hidden item cannot be
            /// skipped; it is -1 until a selection is made.
            /// </summary>
            private int miPrev = -1;

            private Color mColor;
            private Font mFont;
            private Font mFontGrise;

            private IContainer components;

        #endregion

        #region Constructeur

            public ComboBox_Grise()
            {
                InitializeComponent();

                //This ComboBox can only use the OwnerDrawFixed DrawMode for this implementation
                base.DrawMode = DrawMode.OwnerDrawFixed;

                // Handle the MouseWheel event to determine direction of scroll.
                this.MouseWheel += new MouseEventHandler(Cb_MouseWheel);

                //Utilisé pour la gestion des items cachés
                mFontGrise = new Font(this.Font.FontFamily, this.Font.Size, FontStyle.Italic);
            }

            private void InitializeComponent()
            {
                this.SuspendLayout();

                this.MouseClick           += new MouseEventHandler(Cb_MouseWheel);
                DrawItem                  += new DrawItemEventHandler(Cb_DrawItem);
                SelectedIndexChanged      += new EventHandler(Cb_IndexChanged);
                this.FontChanged          += new EventHandler(Cb_FontChanged);
                this.TextChanged          += new EventHandler(Cb_TextChanged);

                this.ResumeLayout(false);
            }

        #endregion

        #region Propriétés publiques

            /// <summary>
            /// Get-only and hidden from the property grid, so the owner-draw mode set in the
            /// constructor cannot be changed through this type.
            /// </summary>
            [Category("Behavior"), DefaultValue(DrawMode.OwnerDrawFixed), Browsable(false)]
            public new DrawMode DrawMode
            {
                get { return DrawMode.OwnerDrawFixed; }
            }

        #endregion

        #region Méthodes publiques

            //cache un item
            public int HideItem(int index)
            {
                // Returns -1 for an out-of-range or already hidden index, otherwise the position
                // of the new entry in the hidden list.
                if (index < 0 || index >= Items.Count || mHidenItem.IndexOf(index) >= 0)
                    return -1;
                mHidenItem.Add(index);
                if (index == this.SelectedIndex)
                    this.SelectedIndex = -1;
                return mHidenItem.Count - 1;
            }
            
            //cache une sélection d'items
            public void HideRange(IEnumerable<int> range)
            {
                foreach (var b in range)
                    HideItem(b);
            }

            //remet tous les items
            public void ShowAll()
            {
                mHidenItem.Clear();
            }

            //remet un item donné
            public void ShowItem(int index)
            {
                mHidenItem.Remove(index);
            }

        #endregion

        #region Méthodes privées

            //dessine les items
            private void Cb_DrawItem(object sender, DrawItemEventArgs e)
            {
                mi = e.Index;
                if (mi < 0 || mi >= Items.Count)
                {
                    e.DrawBackground();
                    return;
                }
                if (mHidenItem.IndexOf(mi) < 0)
                {
                    // Hidden items skip DrawBackground, so they never show the selection
                    // highlight.
                    e.DrawBackground();
                    mColor = this.ForeColor;
                    mFont = this.Font;
                }
                else
                {
                    mColor = Color.DarkGray;
                    mFont = mFontGrise;
                }
                // Text starts at x = bounds height minus 16, so a 20-pixel row starts 4 pixels in.
                e.Graphics.DrawString(Items[mi].ToString(), mFont, new SolidBrush(mColor), e.Bounds.Height - 16, e.Bounds.Y);
            }

            //pour maj la police des items cachés en cas de changement de police
            private void Cb_FontChanged(object sender, EventArgs e)
            {
                mFontGrise = new Font(this.Font.FontFamily, this.Font.Size, FontStyle.Italic);
            }

            //ne permet pas l'affichage d'un item caché
            private void Cb_IndexChanged(object sender, EventArgs e)
            {
                int sel = this.SelectedIndex;
                if (mHidenItem.IndexOf(sel) >= 0 && sel != -1)
                {
                    // Without a wheel direction, for example after a keyboard change or a click,
                    // landing on a hidden item simply reverts to the previous index.
                    if (mDelta == 0)
                        sel = this.SelectedIndex = miPrev;
                    else
                    {
                        int i = 0;
                        sel += mDelta;
                        // Runs at most Items.Count steps: with 2 and 3 hidden, a wheel turn down
                        // onto 2 tries 3 and then selects 4, while running off the end first
                        // restores miPrev.
                        while (i < Items.Count)
                        {
                            if (sel < 0 || sel >= Items.Count)
                            {
                                // No visible item is left in this direction, so the previous
                                // selection is restored.
                                sel = this.SelectedIndex = miPrev;
                                break;
                            }
                            else
                            {
                                if (mHidenItem.IndexOf(sel) < 0)
                                {
                                    // Setting SelectedIndex raises this handler again, which
                                    // accepts the visible index and records it.
                                    this.SelectedIndex = sel;
                                    break;
                                }
                            }
                            i++;
                            sel += mDelta;
                        }
                    }
                }
                miPrev = sel;
                mDelta = 0;
            }

            //détecter le sens de la molette
            private void Cb_MouseWheel(object sender, MouseEventArgs e)
            {
                mDelta = e.Delta == 0 ? 0 : e.Delta < 0 ? 1 : -1;
            }

            //pour le remettre à vide, pas indispensable
            private void Cb_TextChanged(object sender, EventArgs e)
            {
                // Clearing the text also clears the selection, so the box shows no item.
                if (this.Text == "")
                    this.SelectedIndex = -1;
            }

            protected override void Dispose(bool disposing)
            {
                if (disposing && components != null)
                    components.Dispose();
                base.Dispose(disposing);
            }

        #endregion
    }
}
