/*
 * Declares the empty internal class Compteurs, which has no fields or methods.
 */
namespace Quatevia.Pmsi.Lamda.Metier.Preface
{
    #region Compteurs
    internal class Compteurs
    {
    }
    #endregion
}
