namespace Quatevia.Lets.Fusion2.Metier
{
    /// <summary>
    /// Each path is computed once, from Rep's values when this type is first used. A later
    /// RecalculeRepertoire does not update them.
    /// </summary>
    public class Fic
    {
        // Fichier de la base de données Fusion2.
        public static string bddFusion2 = Rep.Bd + Cst.App.nomFichierBaseFusion2;
        // Fichier guide utilisation
        public static string docFusion2 = Rep.Doc + Cst.App.nomManuelUtilisation;
        // Fichier des utilisateurs
        public static string allUsers = Rep.Demarrage + Cst.App.nomFicAllUsers;
        public static string user = Rep.AppData + Cst.App.nomFicUser;
        // Fichier de config du producteur fusion2.
        public static string fichierCfgFusion2 = Rep.Demarrage + "sys\\" + Cst.App.nomFichierConfig;
        // Fichier Ini de l'application Fusion2.
        public static string fichierIniFusion2 = Rep.RepTravail + Cst.App.nomFichierIni;

    } // Fin de la classe Fic.
} // Fin du namespace Quatevia.Lets.Fusion2.Metier
