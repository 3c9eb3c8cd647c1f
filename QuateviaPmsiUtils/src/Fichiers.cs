/*
 * Keeps the file names that end with none of the given suffixes by joining them with ';' and
 * splitting the result.
 */
using System;
using System.Collections.Generic;

namespace Quatevia.Pmsi.Utils
{
	public class Fichiers
	{
		// Constructeur par défaut
		public Fichiers()
		{
		}

    public static string[] ListeFiltree(string[] listeFichiers, string[] listeFiltres)
    {
      System.Collections.IEnumerator mShips =
                listeFichiers.GetEnumerator() ;

      string listFiltree = string.Empty;
      bool premierFiltre = true;

      while (mShips.MoveNext())
      {
        int ctrlFiltre = 0;
        foreach (string filtre in listeFiltres)
        {
          if (mShips.Current.ToString().EndsWith(filtre))
            break ;
          ctrlFiltre++;
          // A name is kept only after every filter has been tried without a match; with no
          // filters, no name is kept.
          if (ctrlFiltre == listeFiltres.Length)
          {
            if( !premierFiltre)
              listFiltree += ";";
            listFiltree += mShips.Current.ToString();
            premierFiltre = false;
          }
        }
      }
      // When nothing is kept, the split returns one empty string, not an empty array.
      return listFiltree.Split(';');
    }
  }
}
