namespace Quatevia.Pmsi.Lamda.Metier.StandardActes
{
    /// <summary>
    /// Paramètres du traitement des actes et consultations externes (PREFACE) passés aux
    /// étapes du moteur : type de données du suivi, mode de signature et type de sauvegarde.
    /// </summary>
    public class Configurateur
    {
        #region Suivi des étapes (début / fin)
        // Type de données sous lequel Suivi range l'étape : "Preface" l'écrit dans le journal
        // de la PREFACE (LogPrefaceQUATEVIA.txt).
        public const string ConfigTraitementPrefaceTXT = "Preface";
        public const string ConfigTraitementPrefaceOK = "Preface";
        public const string ConfigSignatureContexteTXT = "Preface";
        public const string ConfigSignatureContexteOK = "Preface";
        public const string ConfigPretraitementArchiveOriginaleTXT = "Preface";
        public const string ConfigPretraitementArchiveOriginaleOK = "Preface";
        public const string ConfigPretraitementFicActesCompletTXT = "Preface";
        public const string ConfigPretraitementFicActesCompletOK = "Preface";
        public const string ConfigPretraitementFactrueNouvellesTXT = "Preface";
        public const string ConfigPretraitementFactrueNouvellesOK = "Preface";
        public const string ConfigPretraitementFactrueModifieesTXT = "Preface";
        public const string ConfigPretraitementFactrueModifieesOK = "Preface";
        public const string ConfigTraitemenFichiersDATIMATIH = "Preface";
        public const string ConfigTraitemenFichiersQUATEVIA = "Preface";
        public const string ConfigSauvegardeExportRecopieSauvegardeTXT = "Preface";
        public const string ConfigSauvegardeExportRecopieSauvegardeOK = "Preface";
        public const string ConfigSauvegardeExportOK = "Preface";
        #endregion

        /// <summary>
        /// Type de sauvegarde de Sauvegarde.CreerSauvegarde pour la PREFACE.
        /// </summary>
        public const string ConfigSauvegardeExportNom = "PREFACE";

        /// <summary>
        /// Type de fichier de GestionSignature.RecupererSignature / RecupererFichierSignature
        /// ("epmsi" ou "preface").
        /// </summary>
        public const string ConfigRechercheSignatureTXT = "preface";
        public const string ConfigCreerFichierSignTXT = "preface";
    }
}
