/*
 * Reports a processing run's progress on a form's progress bar and label, and appends step lines
 * to a text log. The host assigns the bar and label through the write-only properties, then calls
 * Init so the bar's maximum matches the step count of the active treatment. Renseigne and
 * RenseigneInit log the steps. TraitementFini, TraitementTermine, TraitementErrone or
 * InterrompreProgression then move the bar to its final position. Every logging method picks its
 * file from typeDonnees by the same rule, and Renseigne measures step durations from
 * Moteur.EntierTempsCalcule, which it resets after each line it writes.
 */
using System;
using System.Text;
using System.IO;
using System.Windows.Forms;
using Quatevia.Pmsi.Utils;

namespace Quatevia.Pmsi.Lamda.Metier
{
    public static class Suivi
    {
        /// <summary>
        /// Set only through ProgressBarMainForm, and it must be assigned before Init or any method
        /// that moves the bar.
        /// </summary>
        private static ProgressBar _progressBar;
        private static Label _msgLabel;
        /// <summary>
        /// Written into every Renseigne log line as the start time, but nothing here sets it, so
        /// callers must assign it through DateHeureDebut.
        /// </summary>
        private static DateTime _DateHeureDebut;


        public static ProgressBar ProgressBarMainForm { set { _progressBar = value; } }
        public static Label MsgLabel { set { _msgLabel = value; } }
        public static DateTime DateHeureDebut { get { return _DateHeureDebut; } set { _DateHeureDebut = value; } }
        /// <summary>
        /// Temps écoulé depuis DateHeureDebut.
        /// </summary>
        public static TimeSpan TempsEcoule { get { return DateTime.Now - _DateHeureDebut; } }

        public static void Init()
        {
            // Run this after the bar is assigned and after the Moteur treatment flags are set. The
            // maximum is computed once here, while the ending methods call NbEtapes again to fill
            // the bar.
            _progressBar.Maximum = NbEtapes();
        }

        private static int NbEtapes()
        {
            int result = 0;

            // Each matching flag overwrites result, so when several are set the later check wins:
            // ActesFicComplet over Preface over Genrsa. With no flag set, result stays 0 and the
            // maximum is 1.
            if (Moteur.BooleenTraitementGENRSA) result = Convert.ToInt32(Etapes.Genrsa.GenerationExport);
            if (Moteur.BooleenTraitementPREFACE) result = Convert.ToInt32(Etapes.Preface.SauvegardeExport);
            if (Moteur.BooleenTraitementFicActesComplet) result= Convert.ToInt32(Etapes.ActesFicComplet.GenerationFichiers);

            // The extra one is the final position, which the ending methods reach by setting Value
            // to this same count.
            return result + 1;
        }

        public static void Renseigne(int noEtape, string titre, string typeDonnees)
        {
            StreamWriter _file = null;
            string s1, s4 = string.Empty, s5 = string.Empty;
            int wTime, iEtape;

            // Numbers of 100 or more are reduced by integer division before they reach the bar,
            // e.g. 305 gives 3 while 7 stays 7. The full noEtape is still written to the log.
            if (noEtape >= 100)
            {
                iEtape = Convert.ToInt16(noEtape / 100);
            }
            else
            {
                iEtape = noEtape;
            }

            // This runs outside the try block, so a value above the Maximum set by Init makes
            // ProgressBar throw to the caller instead of showing the message box.
            _progressBar.Value = Convert.ToInt32(iEtape);
            _msgLabel.Text = titre;
            // Pumps pending window messages so the bar and label repaint while the treatment keeps
            // the UI thread busy.
            Application.DoEvents();

            try
            {
                // Any other typeDonnees, null included, logs to Etape3.txt under AppData.
                if (typeDonnees == "Preface")
                {
                    s5 = Directories.WksPreface + @"\LogPrefaceQUATEVIA.txt";
                }
                else if (typeDonnees == "Genrsa")
                {
                    s5 = Directories.WksGenrsa + @"\LogGenrsaQUATEVIA.txt";
                }
                else
                {
                    s5 = Directories.AppData + @"\Etape3.txt";
                }

                // Opened in append mode with the system default code page, so each call adds a
                // line to the existing log.
                _file = new StreamWriter(s5, true, Encoding.Default);
                wTime = Environment.TickCount / 1000 - Moteur.EntierTempsCalcule;
                // Zero hours or minutes are left out and the parts are joined with no separator.
                // For example, wTime 3725 gives 3725/3600 = 1 hour, 125/60 = 2 minutes and 125%60
                // = 5 seconds, i.e. "1 heure2 minutes5 secondes". A wTime of 120 gives "2 minutes
                // zero seconde".
                s4 = (wTime / 3600 > 0 ? Convert.ToString((wTime / 3600)) + ((wTime / 3600) > 1 ? " heures" : " heure") : "")
                           + ((wTime % 3600) / 60 > 0 ? Convert.ToString(((wTime % 3600) / 60)) + (((wTime % 3600) / 60) > 1 ? " minutes" : " minute") : "")
                           + ((wTime % 3600) % 60 > 0 ? Convert.ToString(((wTime % 3600) % 60)) + (((wTime % 3600) % 60) > 1 ? " secondes" : " seconde") : " zero seconde");

                // Resets the reference so the next Renseigne measures only its own step;
                // RenseigneInit leaves it untouched.
                Moteur.EntierTempsCalcule = Environment.TickCount / 1000;
                // The time shown after "Heure début" is DateHeureDebut, the run start, not the
                // start of this step.
                s1 = "Etape N° " + Convert.ToInt32(noEtape) + "- " + titre + " - Heure début : " + DateHeureDebut.ToLongTimeString() + " - Durée : " + s4;
                _file.WriteLine(s1);
            }
            catch (Exception e)
            {
                MessageBox.Show("SUIVI " + e.Message);
            }
            finally
            {
                if (_file != null) _file.Close();
            }
        }

        /// <summary>
        /// Logs a step heading without timing. It does not touch the bar or label and does not
        /// reset the step timer.
        /// </summary>
        public static void RenseigneInit(int noEtape, string titre, string typeDonnees)
        {
            StreamWriter _file = null;
            string s1 = string.Empty;
            string s5 = string.Empty;

            try
            {
                if (typeDonnees == "Preface")
                {
                    s5 = Directories.WksPreface + @"\LogPrefaceQUATEVIA.txt";
                }
                else if (typeDonnees == "Genrsa")
                {
                    s5 = Directories.WksGenrsa + @"\LogGenrsaQUATEVIA.txt";
                }
                else
                {
                    s5 = Directories.AppData + @"\Etape3.txt";
                }

                _file = new StreamWriter(s5, true, Encoding.Default);

                s1 = "Etape N° " + Convert.ToInt32(noEtape) + "- " + titre;
                _file.WriteLine(s1);
            }
            catch (Exception e)
            {
                MessageBox.Show("SUIVI " + e.Message);
            }
            finally
            {
                if (_file != null) _file.Close();
            }
        }

        public static void RenseigneMsgLabel(string titre)
        {
            _msgLabel.Text = titre;
            Application.DoEvents(); // affichage immediat
        }

        public static void InterrompreProgression()
        {
            // NbEtapes equals the Maximum set by Init as long as the Moteur flags have not changed
            // since, so this fills the bar.
            _progressBar.Value = NbEtapes();
            _msgLabel.Text = "Traitement INTERROMPU";
            Application.DoEvents(); // affichage immediat
        }

        public static void TraitementErrone()
        {
            _progressBar.Value = NbEtapes();
            _msgLabel.Text = "TRAITEMENT en ERREUR. Voir les messages";
            Application.DoEvents(); // affichage immediat
        }

        public static void TraitementFini(string typeDonnees)
        {
            StreamWriter _file = null;
            string s1 = string.Empty;
            string s5 = string.Empty;

            if (typeDonnees == "Preface")
            {
                s5 = Directories.WksPreface + @"\LogPrefaceQUATEVIA.txt";
            }
            else if (typeDonnees == "Genrsa")
            {
                s5 = Directories.WksGenrsa + @"\LogGenrsaQUATEVIA.txt";
            }
            else
            {
                s5 = Directories.AppData + @"\Etape3.txt";
            }

            try
            {
                _file = new StreamWriter(s5, true, Encoding.Default);

                // The total is measured from Moteur.EntierTempsCalculeTotal, not from the per-step
                // counter that Renseigne resets.
                s1 = "Le traitement est terminé normalement. Durée totale :  "
                    + Utilite.Util.ConvertSToHMS(Environment.TickCount / 1000 - Moteur.EntierTempsCalculeTotal);
                _file.WriteLine(s1);

                // Gestion de la ProgressBar.
                _progressBar.Value = NbEtapes();

                // These UI updates sit inside the try block after the write, so if the log cannot
                // be opened, the bar and label keep their previous state.
                _msgLabel.Text = s1;
                Application.DoEvents(); // affichage immediat
            }
            catch (Exception e)
            {
                MessageBox.Show("SUIVI " + e.Message);
            }
            finally
            {
                if (_file != null) _file.Close();
            }
        }

        public static void TraitementTermine(string leTexte)
        {
            _progressBar.Value = NbEtapes();
            _msgLabel.Text = leTexte;
            Application.DoEvents(); // affichage immediat
        }
    }
}
