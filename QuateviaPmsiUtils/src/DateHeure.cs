using System;

namespace Quatevia.Pmsi.Utils
{
	/// <summary>
	/// Classe utilisée pour la conversion de la date/heure du système en chaine spécifique.
	/// </summary>
	public class DateHeure
	{
        public DateHeure()
		{
		}

        /// <summary>
        /// Méthode pour renvoyer la date et l'heure du système.
        /// </summary>
        public static string RenvoiChaine()
        {
            try
            {
                char[] tSeparateurs=new char[]{'/',':'};
                DateTime dtTime=DateTime.Now;
                // Formats the date as day/month/year with '/' separators, whatever the
                // current culture, so the parts are always in the same order.
                string[] sDate=dtTime.Date.ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture).Split(tSeparateurs);
                // Gives DDMMYYYYHHMMSS, for example 05032021 followed by 143009 for 14:30:09.
                return sDate[0].PadLeft(2,'0')+sDate[1].PadLeft(2,'0')+sDate[2].PadLeft(4,'0')+dtTime.Hour.ToString().PadLeft(2,'0')+dtTime.Minute.ToString().PadLeft(2,'0')+dtTime.Second.ToString().PadLeft(2,'0');
            }
            catch
            {
                throw;
            }
        }
	}
}
