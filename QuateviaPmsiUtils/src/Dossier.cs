namespace Quatevia.Pmsi.Utils
{
  using System;
  using System.IO;
  using System.Windows.Forms;

	/// <summary>
	/// Description résumée de Dossier.
	/// </summary>
	public class Dossier
	{
		/// <summary>
		/// Constructeur
		/// </summary>
		public Dossier()
		{
		}
    
    /// <summary>
    /// Suppression de tous les fichiers d'un dossier
    /// </summary>
    public static void SupprimeFichiers(string dossier)
    {
      // Only files at the top level are deleted; subfolders and their contents stay. A missing
      // folder raises DirectoryNotFoundException.
      try
      {
        if (!System.IO.Directory.Exists(dossier))
          throw new System.IO.DirectoryNotFoundException();

        string[] fichiers = Directory.GetFiles(dossier);

        foreach (string fichier in fichiers)
          System.IO.File.Delete(fichier);
      }
      catch (System.Exception ex)
      {
        throw ex;
      }
    }

    /// <summary>
    /// Copie des fichiers d'un répertoire vers un autre
    /// </summary>
    /// <param name="sourceDir">Répertoire source</param>
    /// <param name="destDir">Repertoire destination</param>
    public static void CopieFichiers(string sourceDir, string destDir)
    {
      try 
      {
        DirectoryInfo di = new DirectoryInfo(sourceDir);

        // A missing source folder copies nothing and raises no error. The destination folder must
        // already exist for File.Copy to succeed.
        if (di.Exists)
        {
          // Nom des fichiers d'un répertoire
          string[] fichers = Directory.GetFiles(sourceDir);

          // Boucle sur le nom des fichiers
          foreach (string fichier in fichers)
          {
            // Keeps the file name and overwrites any file of that name in destDir. Subfolders are
            // not copied.
            string nomFic = Path.Combine(destDir, Path.GetFileName(fichier));
            // Copie le fichier
            File.Copy(fichier, nomFic, true);
          }
        }
      }
      catch
      {
        throw;
      }
    }

		/// <summary>
		/// Création répertoire si inexistant
		/// </summary>
		public static bool CreeRepertoire(string repertoire)
		{
			try
			{
				// Creation du dossier si il n'est pas trouvé
				DirectoryInfo drInfo = new DirectoryInfo(repertoire);

				if (!drInfo.Exists)
				{
					drInfo.Create();
				}
			}
			catch (Exception ex)
			{
				// Failure is not thrown. It is shown in a modal warning box and reported as false,
				// so this method is for interactive callers.
				string message = "Problème lors de la création du répertoire " + repertoire + " : ";
				message += System.Environment.NewLine + System.Environment.NewLine;
				message += ex.Message;
				MessageBox.Show(message, "Utils - Création d'un répertoire", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
			return true;
		}

  }
}
