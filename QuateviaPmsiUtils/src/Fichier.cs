namespace Quatevia.Pmsi.Utils
{
	using System.IO;
	using System.Windows.Forms;

	/// <summary>
	/// Gestion des fichiers
	/// </summary>
	public class Fichier
	{
    /// <summary>
    /// Affichage de la boite de dialogue Windows pour ouvrir un fichier
    /// </summary>
    public static string OuvrirDialog(string repertoireInitial)
    {
      OpenFileDialog dlg = new OpenFileDialog() ;

      dlg.Filter = "txt files (*.txt)|*.txt|All files (*.*)|*.*";
      dlg.InitialDirectory = repertoireInitial ;
      dlg.Title = "Sélectionner un fichier" ;

      // Cancel or any other result gives null, so callers must test for null.
      if (dlg.ShowDialog () != DialogResult.OK)
        return null ;

      return dlg.FileName ;
    }

    /// <summary>
    /// Affichage de la boite de dialogue Windows pour ouvrir un fichier. L'entête des fenêtres peut être personnalisé
    /// </summary>
    /// <param name="repertoireInitial">Nom du répertoire initiale</param>
    /// <param name="enTete">Entête des fenêtres des boites de dialogue</param>
		/// <remarks>Le filtre par défaut est *.txt</remarks>
    public static string OuvrirDialog(string repertoireInitial, string enTete)
    {
      OpenFileDialog dlg = new OpenFileDialog() ;

      dlg.Filter = "txt files (*.txt)|*.txt|All files (*.*)|*.*";
      dlg.InitialDirectory = repertoireInitial ;
      dlg.Title = enTete ;

      if (dlg.ShowDialog () != DialogResult.OK)
        return null ;

      return dlg.FileName ;
    }

    /// <summary>
		/// Affichage de la boite de dialogue Windows pour ouvrir un fichier. L'entête des fenêtres peut être personnalisé
		/// </summary>
		/// <param name="repertoireInitial">Nom du répertoire initiale</param>
		/// <param name="enTete">Entête des fenêtres des boites de dialogue</param>
		/// <param name="filtre">Filtre sur le type de fichier</param>
		public static string OuvrirDialog(string repertoireInitial, string enTete, string filtre)
		{
			OpenFileDialog dlg = new OpenFileDialog();

			dlg.Filter = filtre;
			dlg.InitialDirectory = repertoireInitial;
			dlg.Title = enTete;

			if (dlg.ShowDialog() != DialogResult.OK)
				return null;
			return dlg.FileName;
		}

		/// <summary>
		/// Affichage de la boite de dialogue Windows pour ouvrir un fichier. Le bouton annuler retourne le fichier à l'état
		/// initial
		/// </summary>
		/// <param name="repertoireInitial">Nom du répertoire initiale</param>
		/// <param name="enTete">Entête des fenêtres des boites de dialogue</param>
		/// <param name="ficInitial">Nom du fichier selectionné à l'initialisation de la boite de dialogue</param>
		/// <returns>Le nom du fichier</returns>
		public static string OuvrirDialogCancel(string repertoireInitial, string enTete, string ficInitial)
		{
			OpenFileDialog dlg = new OpenFileDialog();
			// Cancel gives back ficInitial, so the previous choice is kept. Any result other than
			// OK or Cancel gives null.
			DialogResult retour = new DialogResult();

			dlg.Filter = "Tous fichiers (*.*)|*.*";
			dlg.InitialDirectory = repertoireInitial;
			dlg.Title = enTete;
			retour = dlg.ShowDialog();
			if ( retour == DialogResult.OK)
				return dlg.FileName;
			else if (retour == DialogResult.Cancel) 
				return ficInitial;
			else 
				return null;
		}

    /// <summary>
    /// Recopie d'un fichier
    /// </summary>
    /// <param name="cheminFichierACopier">Chemin du fichier à recopier</param>
    /// <param name="cheminFichierDestination">Chemin du fichier destination</param>
    /// <returns>True si le fichier a pu être recopié, false sinon</returns>
    public static bool CopieFic(string cheminFichierACopier, string cheminFichierDestination)
    {
      try 
      { 
        // Si le fichier à recopier existe bien
        if (File.Exists(cheminFichierACopier))
        {
          // On le supprime s'il est déjà dans le répertoire destination
          Supprime(cheminFichierDestination);
          // Et on recopie
          File.Copy(cheminFichierACopier, cheminFichierDestination);
          
          return true ;
        }
        else
          return false ;
      }
      catch 
      {
        throw ;
      }
    }

		/// <summary>
		/// Suppression d'un fichier
		/// </summary>
		/// <param name="fichierASupprimer">Fichier à supprimer</param>
		public static void Supprime(string fichierASupprimer)
		{
			FileInfo FlInf;

			FlInf = new FileInfo(fichierASupprimer);
			try
			{
				// A missing file is not an error; nothing happens.
				if (FlInf.Exists == true)
				{
					FlInf.Delete();
				}
			}
			catch 
			{
				throw ;
			}
		}

  /// <summary>
  /// Fichier vide ?
  /// </summary>
  public static bool EstVide(string cheminFichier)
  {
    bool vide = true ;

    // Throws if the file does not exist. StreamReader skips a byte order mark, so a file holding
    // only a mark counts as empty.
    StreamReader flux = new StreamReader(cheminFichier);
    try 
    {

      if (flux.Peek() !=-1) 
		  	vide = false ;
    }
    catch 
    {
      throw;
    }
    finally
    {
      flux.Close();
    }

    return vide ;
  }

  /// <summary>
  /// Rajoute à la fin du fichier passé en paramètre une ligne vide
  /// </summary>
    public static void AjouteLigneVide(string cheminFichier)
    {
      StreamWriter fluxEcriture = null;

      try 
      {
        // Append mode creates the file if it is missing. Encoding.Default is the system ANSI code
        // page.
        fluxEcriture = new StreamWriter(cheminFichier, true, System.Text.Encoding.Default);
        fluxEcriture.WriteLine() ;
      }
      catch 
      {
        throw ;
      }
      finally
      {
        if (fluxEcriture != null)
          fluxEcriture.Close();			
      }
    }

  /// <summary>
  /// Rajoute à la fin du fichier passé en paramètre un nombre de lignes
  /// </summary>
    public static void AjouteLigneVide(string cheminFichier, int nombreLignes)
    {
      StreamWriter fluxEcriture = null;

      try 
      {
        fluxEcriture = new StreamWriter(cheminFichier, true, System.Text.Encoding.Default);
		// Si nombre de lignes renseigné, on rajoute le nombre de lignes
		if ( nombreLignes > 0 )
		{
			for (int i=0; i<nombreLignes; ++i)
				fluxEcriture.WriteLine() ;
		}
		else
			fluxEcriture.WriteLine() ;
      }
      catch 
      {
        throw ;
      }
      finally
      {
        if (fluxEcriture != null)
          fluxEcriture.Close();			
      }
    }
	}
}
