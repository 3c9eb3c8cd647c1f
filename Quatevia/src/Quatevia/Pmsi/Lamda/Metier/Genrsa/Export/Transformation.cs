using System;

namespace Quatevia.Pmsi.Lamda.Metier.Genrsa.Export
{
    /// <summary>
    /// Mise en forme des durées écrites dans le suivi des étapes d'export.
    /// </summary>
    internal class Transformation
    {
        /// <summary>
        /// Durée en heures, minutes et secondes, par exemple 1 h 2 min 5 s donne "01:02:05".
        /// </summary>
        public static string ConvertirEnHeures(TimeSpan duree)
        {
            return string.Format("{0:00}:{1:00}:{2:00}", (int)duree.TotalHours, duree.Minutes, duree.Seconds);
        }
    }
}
