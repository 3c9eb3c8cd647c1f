using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace LamdaUI.Tests
{
    /// <summary>
    /// Ferme, le temps d'un test, les fenêtres modales (messages, choix de dossier : Annuler) et
    /// note leur titre.
    /// </summary>
    internal sealed class DialoguesFermes : IDisposable
    {
        private readonly Timer minuterie = new Timer { Interval = 150 };
        public readonly List<string> Titres = new List<string>();

        public DialoguesFermes()
        {
            minuterie.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
                {
                    Titres.Add(f.Text);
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
