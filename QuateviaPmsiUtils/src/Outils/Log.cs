namespace Quatevia.Pmsi.Utils.Outils
{
    /// <summary>
    /// Noms des fichiers de log du contrôle des séjours non valorisés, écrits dans le dossier de log
    /// GENRSA (RepGenrsa.LogGenrsa) et ouverts par le menu « Information » de la fenêtre Genrsa.
    /// </summary>
    public class Log
    {
        /// <summary>Liste détaillée des séjours non valorisés</summary>
        public const string GenrsaEnseRssManquDescr = "SejoursNonValorises_Detail.txt";
        /// <summary>Synthèse des séjours non valorisés</summary>
        public const string GenrsaEnseRssManquSynth = "SejoursNonValorises_Synthese.txt";
    }
}
