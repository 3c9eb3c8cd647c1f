/*
 * Holds the French texts of the modified-invoice check: the step titles passed to the step
 * tracking, together with the data type that files them, and the error messages. The nested
 * classes only group constants and have no state or methods, so callers pick a title or message by
 * name.
 */
namespace Quatevia.Pmsi.Lamda.Metier.Preface
{
    /// <summary>
    /// Libellés affichés par le contrôle des factures modifiées (Traitement.ControleRSFModif).
    /// </summary>
    public class Ressources
    {
        /// <summary>
        /// Titres des étapes de suivi et type de données du suivi.
        /// </summary>
        public class LibellesAffichage
        {
            // Type de données passé à Suivi : "Preface" range l'étape dans le journal de la PREFACE.
            public const string DEBUT = "Preface";

            /// <summary>
            /// Every title starts with the same prefix, so the steps of this check read as one
            /// family in the tracking; the part after the colon names the step.
            /// </summary>
            public const string TITRE_TRAITEMENT_CONTROLE_RSF_MODIF_PREFACE = "Contrôle des factures modifiées : RSF à contrôler";
            public const string TITRE_TRAITEMENT_CONTROLE_RSF_CREA_PREFACE = "Contrôle des factures modifiées : RSF déjà présents";
            public const string TITRE_TRAITEMENT_CONTROLE_CD_PREFACE = "Contrôle des factures modifiées : RSF sans identifiant";
            public const string TITRE_TRAITEMENT_PREFACE_CD = "Contrôle des factures modifiées : identifiants avant et après";
            public const string TITRE_TRAITEMENT_CONTROLE_RSF_MAJ_BASE_PREF = "Contrôle des factures modifiées : mise à jour de la base";
            public const string TITRE_TRAITEMENT_CONTROLE_RSF_MAJ_BASE_PREF_TEMP = "Contrôle des factures modifiées : mise à jour des tables temporaires";
            public const string TITRE_TRAITEMENT_PREFACE_ARBO = "Contrôle des factures modifiées : arborescence des actes";
            public const string TITRE_TRAITEMENT_PREFACE_ARBO_EXIXIS = "Contrôle des factures modifiées : arborescence des actes existants";
            public const string TITRE_TRAITEMENT_PREFACE_EXIXIS = "Contrôle des factures modifiées : actes existants";
            public const string TITRE_TRAITEMENT_PREFACE_COMPARE = "Contrôle des factures modifiées : comparaison des actes";
            public const string TITRE_TRAITEMENT_PREFACE_ECA = "Contrôle des factures modifiées : écarts";
            public const string TITRE_TRAITEMENT_PREFACE_MAJ = "Contrôle des factures modifiées : mise à jour des actes";
        }

        /// <summary>
        /// Messages d'erreur du contrôle.
        /// </summary>
        public class MessageInfoPreface
        {
            /// <summary>
            /// Label of the module; it is not part of any of the message texts below.
            /// </summary>
            public const string IDENTIFICATION = "Lamda - Actes et consultations externes";
            /// <summary>
            /// This text starts with a space and holds no error of its own, so it can be appended
            /// directly after any message below. For example, TRAITERRSFMODIF + MERCI reads "…des
            /// factures modifiées. Merci de contacter votre support."
            /// </summary>
            public const string MERCI = " Merci de contacter votre support.";
            /// <summary>
            /// TRAITERRSFMODIF is the general message; the five after it each name one phase: table
            /// creation, test labels, processing, saving and reports.
            /// </summary>
            public const string TRAITERRSFMODIF = "Erreur lors du contrôle des factures modifiées.";
            public const string TRAITERRSFMODIFPRE = "Erreur lors de la création des tables du contrôle des factures modifiées.";
            public const string TRAITERRSFMODIFLIBTEST = "Erreur lors de l'écriture des libellés des tests du contrôle des factures modifiées.";
            public const string TRAITERRSFMODIFTRAI = "Erreur lors du traitement du contrôle des factures modifiées.";
            public const string TRAITERRSFMODIFPOST = "Erreur lors de l'enregistrement du contrôle des factures modifiées.";
            public const string TRAITERRSFMODIFLOG = "Erreur lors de l'écriture des rapports du contrôle des factures modifiées.";
        }
    }
}
