using System;
using System.Windows.Forms;
using Quatevia.Lets.Fusion2.Metier;

namespace Quatevia.Lets.Fusion2.UI
{
    /// <summary>
    /// Démarrage de Fusion2 : répertoire de travail et fichier INI, paramétrage, écran de
    /// paramétrage, puis assemblage des fichiers listés dans Fusion2.ini.
    /// </summary>
    static class Programme
    {
        [STAThread]
        static void Main()
        {
            if (!Init.InitialiserRepTravailSvg() || !Init.InitialiserMoteur()) return;
            Application.Run(new Parametres());
            Moteur.AssemblerFichiers();
        }
    }
}
