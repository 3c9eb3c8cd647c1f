namespace Quatevia.Pmsi.Lamda.Donnees
{
    /// <summary>
    /// Paramétrage de l'accès à la base SQLite : préfixe placé devant paramSQLite.ConnectionSQLite
    /// (chemin de la base suivi des options) pour former la chaîne de connexion.
    /// </summary>
    public class ParametrageComp
    {
        public const string serveurSQLite = "Data Source=";
    }
}
