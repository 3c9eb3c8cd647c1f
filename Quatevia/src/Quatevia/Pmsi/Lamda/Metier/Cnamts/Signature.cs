using System;

namespace Quatevia.Pmsi.Lamda.Metier.Cnamts
{
    /// <summary>
    /// Vérification de la signature d'une liste de fichiers, calculée comme les signatures DATIM
    /// (UtilPOP.ControlIntegrite.CalculVersion sur les fichiers dans l'ordre donné).
    /// </summary>
    public class Signature
    {
        /// <summary>
        /// Vrai si la signature des fichiers (dans l'ordre donné) est celle attendue, à la casse près.
        /// </summary>
        public bool VerifSignList(string[] fichiers, string signature)
        {
            if (string.IsNullOrEmpty(signature))
            {
                return false;
            }
            return string.Equals(UtilPOP.ControlIntegrite.CalculVersion(fichiers), signature.Trim(), StringComparison.OrdinalIgnoreCase);
        }
    }
}
