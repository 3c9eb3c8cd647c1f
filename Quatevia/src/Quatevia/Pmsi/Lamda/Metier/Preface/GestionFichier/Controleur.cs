namespace Quatevia.Pmsi.Lamda.Metier.Preface.GestionFichier
{
    /// <summary>
    /// Noms de section et de clé du fichier de paramétrage (Moteur.FichierConfigLamda) lus par
    /// le traitement PREFACE.
    /// </summary>
    public class Controleur
    {
        /// <summary>
        /// Section du fichier de paramétrage propre au LAMDA (celle que lit Moteur.LireParametrage).
        /// </summary>
        public const string NomSectionLamda = "lamda";

        /// <summary>
        /// Clé donnant le fichier RSF de l'archive initiale, pris quand la signature et la
        /// récupération de l'archive e-PMSI n'aboutissent pas.
        /// </summary>
        public const string CleArchiveInitiale = "ArchiveInitiale";
    }
}
