namespace Quatevia.Const
{
    /// <summary>
    /// Constantes communes : noms des fichiers de signature et messages de la versionnalisation.
    /// Les noms de fichier précédés d'un '\' s'ajoutent à un répertoire de Directories, qui ne finit
    /// pas par un séparateur.
    /// </summary>
    public class Code
    {
        #region Fichiers de signature
        /// <summary>
        /// Fichier de signature de l'application, dans Directories.SysDir.
        /// </summary>
        public const string QUATEVIA_SIGNATU_XML = @"\QuateviaSignature.xml";
        /// <summary>
        /// Nom de l'élément, et de son attribut, qui portent la signature de l'application.
        /// </summary>
        public const string CHAINE_SIGNATURE = "signature";
        /// <summary>
        /// Fichier de la signature (première ligne) dans l'archive de signature.
        /// </summary>
        public const string FIC_SIGN = @"\archive.sig";
        /// <summary>
        /// Fichier manifeste (empreinte du fichier de signature) dans l'archive de signature.
        /// </summary>
        public const string FIC_MANIF = @"\data.mnf";
        /// <summary>
        /// Archive de signature ; le nom enregistré par l'utilisateur est le FINESS suivi de ce nom.
        /// </summary>
        public const string FIC_SIGN_ZIP = "SignLamda.zip";
        public const string FIC_SIGN_SGN = "SignLamda.sgn";
        public const string ZIP_SIGN = @"\SignLamda.zip";
        /// <summary>
        /// Seconde ligne du fichier de signature sur laquelle porte l'empreinte : GenSign écrit
        /// "1.0" après la signature avant de calculer l'empreinte, la vérification doit écrire la même.
        /// </summary>
        public const string CHAINE_VIDE = "1.0";
        /// <summary>
        /// Signature refusée : fichier complété par le programme de test.
        /// </summary>
        public const string VAL_PSY_1 = "1.0.0";
        public const string SLASH = @"\";
        public const string NOUVELLE_LIGNE = "\r\n";
        #endregion

        #region Messages
        public const string MSG_CHOIXREP = "Choisissez le répertoire d'enregistrement du fichier de signature";
        public const string MSG_ERREUR_TITRE = "LAMDA - Erreur";
        public const string MSG_ERREUR_1 = "La signature calculée de l'application ne correspond pas à celle définie dans les paramètres";
        public const string MSG_ERREUR_2 = "Impossible de vérifier la signature de l'application : ";
        public const string MSG_ERREUR_3 = "Une erreur s'est produite lors de la génération du fichier de signature.";
        public const string MSG_ERREUR_5 = "Le fichier de signature ne peut pas être enregistré dans le répertoire de l'application. Choisissez un autre répertoire.";
        public const string MSG_ERREUR_6 = "Le fichier de signature a été enregistré : ";
        public const string MSG_ERREUR_7 = "L'enregistrement du fichier de signature a été annulé.";
        public const string MSG_ERREUR_8 = "Aucun fichier de signature n'a été généré : il n'y a rien à enregistrer.";
        public const string MSG_ERREUR_9 = "Une erreur s'est produite lors de l'enregistrement du fichier de signature.";
        public const string MSG_ERREUR_24 = "L'archive de signature ePMSI est incomplète :";
        public const string MSG_ERREUR_25 = "le fichier de signature ou le fichier manifeste est absent.";
        public const string MSG_ERREUR_26 = "La signature de cette archive ePMSI n'est pas valide : ";
        public const string MSG_ERREUR_27 = "le fichier a été complété par le programme de test.";
        public const string MSG_ERREUR_28 = "L'archive de signature ePMSI est introuvable.";
        public const string MSG_ERREUR_29 = "Une erreur s'est produite lors de la récupération ";
        public const string MSG_ERREUR_30 = "de la signature de l'archive ePMSI.";
        public const string MSG_ERREUR_31 = "Une erreur s'est produite ";
        public const string MSG_ERREUR_32 = "lors de la vérification de l'intégrité ";
        public const string MSG_ERREUR_33 = "du fichier de signature.";
        public const string MSG_TITRE_4 = "Enregistrement de la signature";
        public const string MSG_TITRE_11 = "Récupération de la signature";
        public const string MSG_TITRE_13 = "Signature ePMSI";
        #endregion
    }
}
