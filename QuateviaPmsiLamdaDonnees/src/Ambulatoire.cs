namespace Quatevia.Pmsi.Lamda.Donnees
{
    /// <summary>
    /// Types des listes noEntree/noLigne/montants que GestionBase.ImporterFichierNoEntreeNoLigneMontants
    /// reçoit de MoteurPreface.RecupererNoEntreeNoLigneMontants ; chacun choisit sa table
    /// (paramSQLite.CTable...Comp) et sert de suffixe aux index.
    /// </summary>
    public class Ambulatoire
    {
        public const string CFichierVideMed = "donneFinessGeoInitial";
        public const string CFichierVideOrp = "donneFinessGeoComplet";
        public const string CFichierVidePie = "donneFinessGeoNew";
        public const string CFichierVideEnq = "donneFinessGeoModif";
    }
}
