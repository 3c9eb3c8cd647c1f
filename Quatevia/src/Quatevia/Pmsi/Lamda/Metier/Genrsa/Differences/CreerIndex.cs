namespace Quatevia.Pmsi.Lamda.Metier.Genrsa.Differences
{
  /// <summary>
  /// Classe pour la création des fichiers index en accès direct
  /// </summary>
  class CreerIndex
  {
    /// <summary>
    /// Méthode de création des fichiers index en accès direct pour
    /// le fichier Rsa après modification
    /// </summary>
    /// <returns></returns>
    public static bool CreationIndex()
    {
      // Returns false exactly when the index creation in Donnees.Indexation reports a failure.
      if (!Donnees.Indexation.CreationIndexComparaisonRsa())
      {
        return false;
      }

      return true;
    } // CreationIndex
  } // CreerIndex
} // Quatevia.Pmsi.Lamda.Metier.Genrsa.Differences
