using System;
using System.Diagnostics; 						// Bibliotheque pour launch d'une application: Process
using System.Windows.Forms;						// Bibliotheque pour l'accès au chemin de l'application

namespace Quatevia.Pmsi.Utils
{
    /// <summary>
    /// Classe utilisée pour les appels externes généraux.
    /// </summary>
    public class AppelExterne
    {
        /// <summary>
        /// Méthode affichant un fichier avec l'internet explorer
        /// </summary>
        /// <param name="fichier">Fichier à afficher</param>
        public static void IEAffiche(string fichier)
        {
            try
            {
                // Every error, including this one, is swallowed by the empty catch, so the caller
                // gets no sign of failure.
                if (fichier==string.Empty)
                {
                    throw new Exception("Pb pour l'affichage du fichier : "+fichier);
                }
                string appName=Application.ExecutablePath;
                // The path is resolved against the executable's folder, so only relative file
                // names work as expected.
                string repApplication=appName.Substring(0,appName.LastIndexOf('\\'));

				/* Affichage du fichier d'erreur */		
                Process.Start("Iexplore.exe","\""+repApplication+"\\"+fichier+"\"");
            }
            catch{}
        }
				
        /// <summary>
        /// Méthode affichant un fichier avec le bloc note
        /// </summary>
        /// <param name="fichier">Fichier à afficher</param>
        public static void BlocNoteAffiche(string fichier)
        {
            try
            {
                // As in IEAffiche, failures are silent and the path is relative to
                // the executable folder; here it is passed unquoted.
                if (fichier==string.Empty)
                {
                    throw new Exception("Pb pour l'affichage du fichier : "+fichier);
                }
                string appName=Application.ExecutablePath;
                string repApplication=appName.Substring(0,appName.LastIndexOf('\\'));

                /* Affichage du fichier d'erreur */		
                Process.Start("NotePad.exe",repApplication+"\\"+fichier);
            }
            catch{}
        }
    }
}
