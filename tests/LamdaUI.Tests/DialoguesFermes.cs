using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace LamdaUI.Tests
{
    /// <summary>
    /// Ferme, le temps d'un test, les fenêtres modales (messages, choix de dossier : Annuler, ou
    /// OK sur Dossier s'il est donné) et note leur titre.
    /// </summary>
    internal sealed class DialoguesFermes : IDisposable
    {
        private readonly Timer minuterie = new Timer { Interval = 150 };
        public readonly List<string> Titres = new List<string>();
        /// <summary>Dossier choisi dans la fenêtre de choix de dossier de Mono (sous le dossier personnel).</summary>
        public string Dossier;

        public DialoguesFermes()
        {
            minuterie.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
                {
                    Titres.Add(f.Text);
                    TreeView arbre = f.Controls.OfType<TreeView>().FirstOrDefault();
                    if (Dossier != null && arbre != null)
                    {
                        arbre.GetType().GetProperty("SelectedPath").SetValue(arbre, Dossier);
                        f.AcceptButton.PerformClick();
                    }
                    else
                        f.Close();
                }
            };
            minuterie.Start();
        }

        public void Dispose()
        {
            minuterie.Stop();
            minuterie.Dispose();
        }
    }
}
