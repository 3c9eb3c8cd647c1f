/*
 * Holds, in static fields shared by every instance, the path of an XML configuration file and the
 * backup folder path read from it. The parameterless constructor takes the file path from the
 * application settings, or uses the one beside the executable, and reads the file at once without
 * any warning. The other constructor only stores a path, so one of the Lecture overloads must be
 * called afterwards. Both overloads load the file with external resolution turned off and take the
 * folder from its CheminConstante elements. They differ only in whether a missing file raises a
 * message box.
 */
namespace Quatevia.Pmsi.Lamda.UI.Param
{
    using System.Configuration;
    using System.Diagnostics.CodeAnalysis;
    using System.IO;
    using System.Xml;

    using Quatevia.Pmsi.Commun;
    using Quatevia.Pmsi.Lamda.Metier;

    using System.Windows.Forms;

    public class Parametrage
    {
        #region Variables globales
        /// <summary>
        /// Static, so setting the path through either constructor or the property changes it for
        /// every caller.
        /// </summary>
        static string _cheminFicConfig;
        /// <summary>
        /// Stays null until a read finds a CheminConstante element.
        /// </summary>
        static string _cheminDossSauv;
        #endregion

        public Parametrage()
        {
            try
            {
                // Test si chemin du fichier de config est défini dans les paramètres de l'application
                string tmp = ConfigurationManager.AppSettings["CheminConfigApp"];
                if (!string.IsNullOrEmpty(tmp))
                {
                    _cheminFicConfig = tmp;
                }
                else
                {
                    _cheminFicConfig = Application.StartupPath + @"\Lamda.exe.config";
                }
                // Passing false keeps startup silent when the file is absent, and the catch
                // discards any exception from the settings lookup or XML loading, so construction
                // always completes.
                Lecture(false);
            }
            catch{}
        }

        public Parametrage(string cheminFicConfig)
        {
            // Does not read the file, so CheminDossSauv stays as it was until a Lecture overload
            // runs.
            _cheminFicConfig = cheminFicConfig;
        }

        #region Propriétés
        public static string CheminFicConfig
        {
            get { return _cheminFicConfig; }
            set { _cheminFicConfig = value; }
        }

        public static string CheminDossSauv
        {
            get { return _cheminDossSauv; }
            set { _cheminDossSauv = value; }
        }
        #endregion

        public static void Lecture()
        {
            if (File.Exists(_cheminFicConfig) == true)
            {
                XmlDocument docConfig = new XmlDocument();
                // With no resolver, loading does not fetch external DTDs or entities that the file
                // refers to.
                docConfig.XmlResolver = null;
                docConfig.Load(_cheminFicConfig);

                // Lecture du chemin des constantes
                foreach (XmlElement noeud in docConfig.GetElementsByTagName("CheminConstante"))
                {
                    // Overwritten on each match, so with several CheminConstante elements the last
                    // one in document order wins, and with none the previous value is kept.
                    _cheminDossSauv = noeud.InnerText;
                }
            }
            else
            {
                MessageBox.Show("Répertoire de sauvegarde non défini. Verifier le fichier de configuration",
                                "Problème fichier de configuration!",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
            }
        }

        public static void Lecture(bool testFicExist)
        {
            if (File.Exists(_cheminFicConfig) == true)
            {
                XmlDocument docConfig = new XmlDocument();
                docConfig.XmlResolver = null;
                docConfig.Load(_cheminFicConfig);

                // Lecture du chemin des constantes
                foreach (XmlElement noeud in docConfig.GetElementsByTagName("CheminConstante"))
                {
                    _cheminDossSauv = noeud.InnerText;
                }

            }
            else if (testFicExist == true)
            {
                // Shown only when the caller passes true; with false a missing file changes
                // nothing.
                MessageBox.Show("Répertoire de sauvegarde non défini. Verifier le fichier de configuration",
                                "Problème fichier de configuration!", 
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
            }
        }
    }
}
