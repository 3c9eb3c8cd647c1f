namespace Quatevia.Pmsi.Lamda.Metier
{
    /// <summary>
    /// Constantes communes aux traitements.
    /// </summary>
    public class CstCommun
    {
        /// <summary>
        /// Textes du suivi des étapes.
        /// </summary>
        public class Suivi
        {
            public const string etapeExecutee = "Etape exécutée";
        }
    }
}
