/*
 * Gathers the fixed values that the Lamda processing shares: parameter section and key names,
 * message and title texts, command identifiers, file names and name stems, folder paths, offsets
 * and lengths inside fixed-width lines, and two enumerations. Every member is a compile-time const
 * except the month-name array in Periode, which a static constructor fills and a public setter can
 * replace. The nested classes only group values, and none holds instance state or calls another. A
 * public const is copied into each calling assembly when that assembly is compiled, so a change
 * here reaches other code only after that code is rebuilt.
 */
#region

using System;

#endregion

namespace Quatevia.Pmsi.Lamda.Metier
{
    /// <summary>
    /// Outer holder whose nested classes are reached as Constants.X.Y. It is not static, so new
    /// Constants() compiles but yields an object with no state.
    /// </summary>
    public class Constants
    {
        /// <summary>
        /// Holds the same text as App.Annee and App.Periode, but the four are separate constants
        /// and do not follow one another. Several Msg.Interface texts and the App folder names
        /// write the period out literally, so changing these does not change them.
        /// </summary>
        public const string chaineAnneeRetraitee = "2015";
        /// <summary>
        /// Kept as text, so it compares as a string: under ordinal comparison "12" sorts before
        /// "2", and numeric use needs a parse first.
        /// </summary>
        public const string chainePeriodeRetraitee = "12";

        #region Nested type: Param

        /// <summary>
        /// Names for looking up stored parameters, split into section names and element names.
        /// </summary>
        public class Param
        {
            #region Nested type: Section

            /// <summary>
            /// Each value equals its member name.
            /// </summary>
            public class Section
            {
                /// <summary>
                /// A member may share the outer class's name because its direct enclosing type is
                /// Section. Inside Section, Param means this string, so the outer class must be
                /// reached as Constants.Param.
                /// </summary>
                public const string Param = "Param";
                public const string Svg = "Svg";
            }

            #endregion

            #region Nested type: Element

            /// <summary>
            /// Each value equals its member name. The string is the key actually looked up, so
            /// renaming a member leaves the key unchanged, while editing a value changes which key
            /// is read.
            /// </summary>
            public class Element
            {
                public const string IntitulePeriode = "IntitulePeriode";
                public const string Periode = "Periode";
                public const string Annee = "Annee";
                public const string Dossier = "Dossier";
                public const string Finess = "Finess";
                public const string DossSauvEntree = "DossSauvEntree";
                public const string DossSauvGENRSA = "DossSauvGENRSA";
                public const string UtilisationRepDefaut = "UtilisationRepDefaut";
                public const string DossSauvPREFACE = "DossSauvPREFACE";
                public const string FichierSignatureGenrsa = "FichierSignatureGenrsa";
                public const string FichierSignaturePreface = "FichierSignaturePreface";
                public const string CheminEpop = "CheminEpop";
                public const string RepTravail = "RepTravail";
                public const string RepSauvegarde = "RepSauvegarde";
                public const string FicActesNouveauxInterface = "FicActesNouveauxInterface";
                public const string FicActesModifiesInterface = "FicActesModifiesInterface";
                public const string FicActesCompletInterface = "FicActesCompletInterface";
                public const string RetransmettreUM = "RetransmettreUM";
                public const string AppliConcernee = "AppliConcernee";
                
            }

            #endregion
        }

        #endregion

        #region Nested type: Periode

        /// <summary>
        /// Holds the period symbol and a shared month-name table.
        /// </summary>
        public class Periode
        {
            /// <summary>
            /// Single letter; "M" followed by chainePeriodeRetraitee "12" gives "M12", the form
            /// that the Msg.Interface texts spell out.
            /// </summary>
            public const string Symbole = "M";
            /// <summary>
            /// Backing field for Mois. It is static, so one array serves the whole process.
            /// </summary>
            private static string[] mois;

            /// <summary>
            /// The getter returns the array itself, so a caller writing Mois[0] changes the name
            /// for every later reader. The setter swaps the whole table; after it is set to null,
            /// any indexing throws NullReferenceException.
            /// </summary>
            public static string[] Mois
            {
                get { return mois; }
                set { mois = value; }
            }

            /// <summary>
            /// Runs once, before the first access to any static member of Periode, so Mois is
            /// filled before a reader sees it. A later value assigned through the setter replaces
            /// it for the rest of the process.
            /// </summary>
            static Periode()
            {
                // Twelve lower-case names in calendar order at indexes 0 to 11. A month number m
                // from 1 to 12 maps to Mois[m - 1], so 12 gives "décembre", while 0 or 13 throws
                // IndexOutOfRangeException.
                mois = new[]
                           {
                               "janvier",
                               "février",
                               "mars",
                               "avril",
                               "mai",
                               "juin",
                               "juillet",
                               "août",
                               "septembre",
                               "octobre",
                               "novembre",
                               "décembre"
                           };
            }
        }

        #endregion

        #region Nested type: Msg

        /// <summary>
        /// Message texts grouped by processing area. Some end with ": " or ". " and read as the
        /// start of a sentence that an appended detail completes. Others carry {0} and {1} slots
        /// for string.Format.
        /// </summary>
        public class Msg
        {
            #region Nested type: Version

            public class Version
            {
                public const string SignatureErronee =
                    "La signature calculée de l'application ne correspond pas à celle définie dans les paramètres";
            }

            #endregion

            #region Nested type: Interface

            /// <summary>
            /// Texts for input checks: one per empty entry and one per path that was given but not
            /// found, for each input file and folder.
            /// </summary>
            public class Interface
            {
                public const string ficConfigAbsent =
                    "Le fichier de configuration n'a pas pu être trouvé, le traitement ne peut pas s'effectuer";

                /// <summary>
                /// The identifier contains é. C# accepts Unicode letters in names, so callers must
                /// spell it with the accent.
                /// </summary>
                public const string PbVérifierSaisie =
                    "La vérification de la saisie n'a pas abouti, veuillez re-saisir les informations";

                public const string FinessIncorrect = "Le numéro de Finess renseigné n'est pas valide";
                public const string FinessNonRenseigne = "Le numéro de Finess doit être renseigné";
                /// <summary>
                /// The NonRenseigne texts cover an empty entry and the NonPresent texts cover a
                /// path given but not found, so there are two separate texts per input.
                /// </summary>
                public const string FicRssNonRenseigne = "L'emplacement du fichier de RSS doit être renseigné";
                public const string FicRssNonPresent = "Le fichier de RSS n'a pas pu être trouvé à l'emplacement indiqué";
                public const string DossSauvGenrsaInexistant = "Le répertoire des sauvegardes GENRSA indiqué n'existe pas";

                public const string DossSauvPrefaceInexistant =
                    "Le répertoire des sauvegardes PREFACE indiqué n'existe pas";

                public const string FicMedCompNonPresent =
                    "Le fichier des Médicaments n'a pas pu être trouvé à l'emplacement indiqué";

                public const string FicDmiCompNonPresent = "Le fichier des DMI n'a pas pu être trouvé à l'emplacement indiqué";

                public const string FicPrestCompNonPresent =
                    "Le fichier des prélèvements d'organe n'a pas pu être trouvé à l'emplacement indiqué";

                public const string FicPrestInterEtabNonPresent =
                    "Le fichier des prestations inter-établissements n'a pas pu être trouvé à l'emplacement indiqué";

                public const string FicDiapNonPresent =
                    "Le fichier des dialyses péritonéales n'a pas pu être trouvé à l'emplacement indiqué";

                /// <summary>
                /// The period and year are written into this literal rather than built from
                /// chaineAnneeRetraitee or App.Periode.
                /// </summary>
                public const string ArchiveEntreeNonPresente =
                    "Aucune donnée M12 2015 mise à jour trouvée. Veuillez lancer GENRSA";

                /// <summary>
                /// Composite format with two slots. string.Format(ArchiveTrouvee, "X", "Y") ends
                /// "... générées le X à Y", and passing only one argument throws FormatException.
                /// </summary>
                public const string ArchiveTrouvee = "Les dernières données M12 2015 mises à jour ont été générées le {0} à {1}";
                /// <summary>
                /// FicFacturesNonRenseignes asks for at least one file, while
                /// FicFacturesCompletNonRenseignes asks for the complete file specifically.
                /// </summary>
                public const string FicFacturesNonRenseignes = "Vous devez renseigner au moins un fichier pour lancer le traitement";
                public const string FicFacturesCompletNonRenseignes = "Vous devez renseigner le fichier de factures complet pour lancer la génération automatique";
                public const string FicFacturesNouvellesNonPresent = "Le fichier des Factures nouvelles n'a pas pu être trouvé à l'emplacement indiqué";
                public const string FicFacturesModifieesNonPresent = "Le fichier des Factures modifiées n'a pas pu être trouvé à l'emplacement indiqué";
                public const string FicFacturesCompletNonPresent = "Le fichier des Factures complet n'a pas pu être trouvé à l'emplacement indiqué";
                /// <summary>
                /// The Fusion texts end with a full stop and a space, so an appended detail starts
                /// a new sentence.
                /// </summary>
                public const string FusionGenrsaGnl = "Une erreur s'est produite lors la fusion des fichiers des séjours. ";
                public const string FusionPrefaceGnl = "Une erreur s'est produite lors la fusion des fichiers des actes et consultations externes. ";
                public const string FusionGenrsaSvg = "Une sauvegarde nécessaire pour la fusion des séjours n'a pas pu être trouvée. ";
                public const string FusionPrefaceSvg = "Une sauvegarde nécessaire pour la fusion des actes et consultations externes n'a pas pu être trouvée. ";
            }

            #endregion

            #region Nested type: Archive

            /// <summary>
            /// Texts about finding, copying and unpacking archives and backups.
            /// </summary>
            public class Archive
            {
                public const string SignatureDatimNonTrouvee =
                    "La signature des fichiers n'a pas pu être trouvée sur e-PMSI. L'application n'a pas pu se connecter au serveur e-Pmsi ou votre numéro de Finess est mal renseigné. ";

                public const string ArchiveNonTrouvee = "Aucune archive correspondant à la signature e-PMSI n'a été trouvée. Veuillez vérifier votre dossier de sauvegarde.";
                public const string ArchiveEntreeNonTrouvee = "Aucune archive d'entrée n'a été trouvée.";
                public const string DossierEntreeInexistant = "Aucun dossier d'archives d'entrée n'a été trouvé.";
                /// <summary>
                /// Ends with " : ", so the missing folder's path can follow directly.
                /// </summary>
                public const string DossierSauvegardeInexistant = "Le dossier de sauvegarde suivant est inexistant : ";

                public const string RepertoireSauvegardeVide =
                    "Le répertoire de sauvegarde suivant ne contient aucune archive pour le finess, la période et l'année à retransmettre : ";

                public const string ProblemeRecuperationArchive =
                    "Un problème s'est produit lors de la récupération de l'archive d'origine, le traitement ne peut pas être effectué. ";

                /// <summary>
                /// The ProblemeCopie texts end with " : " and expect a detail after them.
                /// ProblemeCopieFichiers ends with ". " instead.
                /// </summary>
                public const string ProblemeCopieArchive = "Une erreur s'est produite lors de la copie ou la décompression des fichiers de sauvegarde : ";
                public const string ProblemeCopieEntree = "Une erreur s'est produite lors de la copie ou la décompression des fichiers d'entrée de traitement : ";
                public const string ProblemeCopieArchiveLamda = "Une erreur s'est produite lors de la copie ou la décompression de la sauvegarde à re-transmettre : ";
                public const string ProblemeCopieFichiers = "Une erreur s'est produite lors du renommage des fichiers. ";
            }

            #endregion

            #region Nested type: Consolidation

            /// <summary>
            /// Texts about the consolidated backups and tables. Three of them carry format slots
            /// and end with a yes/no question.
            /// </summary>
            public class Consolidation
            {
                public const string ProblemeCopieConsolidee =
                    "Une erreur s'est produite lors de la copie ou la décompression des fichiers de la dernière sauvegarde consolidée au : ";

                /// <summary>
                /// Regular, not verbatim, literal, so each \n is a real line break. It has two
                /// slots: {0} is placed before the first break and {1} after it.
                /// </summary>
                public const string SauvConsolideeNonTrouvee =
                    "La sauvegarde consolidée transmise '{0}' n'a pas été trouvée dans le répertoire :\n {1}\nVoulez-vous continuer ?";

                /// <summary>
                /// One slot only; string.Format ignores any extra arguments, so passing two still
                /// works.
                /// </summary>
                public const string SauvConsolideeNonCoherente =
                    "La sauvegarde consolidée transmise '{0}' n'est pas cohérente.\nVoulez-vous continuer ?";

                public const string DossierSauvConsolideeInexistant = "Le dossier des sauvegardes consolidées est inexistant : ";

                public const string SignatureSauvConsolideeIncorrecte =
                    "La signature de la dernière sauvegarde consolidée transmise '{0}' est incorrecte\nVoulez-vous continuer ?";

                /// <summary>
                /// These three have no slots and no trailing separator, so they read as complete
                /// sentences.
                /// </summary>
                public const string PbSignatureSauvConsolidee = "Problème dans la recherche de la signature de la dernière sauvegarde consolidée transmise";
                public const string PbCreationTablesConsolidees = "Problème de création des tables des données consolidées";
                public const string PbMajTablesConsolidees = "Problème de mise à jour des tables des données consolidées";
            }

            #endregion

            #region Nested type: Rss

            /// <summary>
            /// Texts for failures in the RSS steps. Most end with ": " for an appended detail.
            /// </summary>
            public class Rss
            {
                /// <summary>
                /// Same text as PbCreationNoRssNoLigne, so either constant produces identical
                /// output.
                /// </summary>
                public const string PbCreationFichierNoRssNoLigne = "Il y a eu une erreur lors de la création du fichier NoRssNoLigne : ";
                public const string PbImportFichierTrtRss = "Il y a eu une erreur lors de l'import des fichiers de traitement des RSS : ";
                public const string PbCreationNoRssNoLigne = "Il y a eu une erreur lors de la création du fichier NoRssNoLigne : ";
                public const string PbCreationNoAdminSejNoLigne = "Il y a eu une erreur lors de la création du fichier NoAdminSejNoLigne : ";
                public const string PbImportFichierTraModifies = "Il y a eu une erreur lors de l'import du fichier TRA des RSS modifiés : ";
                public const string PbRecreationFichierTraSvg = "Erreur dans la récréation du fichier TRA de la sauvegarde : ";
                public const string PbRecreationFichierTraNew = "Erreur dans la récréation du fichier TRA du fichier des nouveaux RSS : ";
                public const string PbRecreationFichierTra = "Erreur dans la récréation du fichier TRA à partir du fichier ";
                public const string PbRecreationFichierTRAModifies = "Erreur dans la récréation du fichier TRA pour le fichier des RSS modifiés : ";
                public const string PbVentilRss = "Une erreur s'est produite lors de la ventilation des RSS en nouveaux et modifiés : ";
                public const string PbRssSupprimes = "Une erreur s'est produite lors de la récupération des RSS supprimés : ";

                public const string PbFicModifRss =
                    "L'application n'a pas pu détecter quels éléments de votre fichier RSS ont pu être modifiés. Veuillez vérifier votre fichier : ";

                /// <summary>
                /// Ends with ": " so that a numeric return code can follow it.
                /// </summary>
                public const string GenerationFicAnoPmsi = "La génération du fichier Ano-Pmsi n'a pas abouti. Le code retour de la fonction est : ";
                public const string RetraitementFichierRsa = "Une erreur s'est produite pendant le retraitement du fichier Rsa : ";
            }

            #endregion

            #region Nested type: Factures

            /// <summary>
            /// Texts for the invoice-file steps.
            /// </summary>
            public class Factures
            {
                public const string PbCreationNoEntreeNoLigneMontants = "Un problème s'est produit lors de la création du fichier d'analyse des factures à partir de votre fichier d'archive. L'erreur est la suivante : ";
                /// <summary>
                /// The only one in this group that does not end with ": ", so it stands as a whole
                /// sentence.
                /// </summary>
                public const string ImpossibleCreerNoEntreeNoLigneMontants = "La création du fichier d'analyse des factures à partir de votre fichier d'archive n'a pas pu être effectué !";
                public const string PbCreationFicFactNewGenere = "Une erreur s'est produite lors de la création du fichier des factures nouvelles à anonymiser. L'erreur est la suivante : ";
                public const string PbCreationFicFactModifGenere = "Une erreur s'est produite lors de la création du fichier des factures modifiées à anonymiser. L'erreur est la suivante : ";
                public const string PbCreationFicFactReindexe = "Une erreur s'est produite lors de la réindexation du fichier des factures anonymisé. L'erreur est la suivante : ";
                public const string PbTriFicFactRSFA = "Une erreur s'est produite lors du tri du fichier des factures anonymisé. L'erreur est la suivante : ";
                public const string PbAjoutDelaisFicFactRSFA = "Une erreur s'est produite lors de l'ajout des délais au fichier des factures anonymisé. L'erreur est la suivante : ";
            }

            #endregion

            #region Nested type: Chainage

            /// <summary>
            /// Shares the member name CreaFicRsa with Titre.Chainage but holds different text.
            /// </summary>
            public class Chainage
            {
                /// <summary>
                /// Two literals joined by + still form a const, because the compiler folds constant
                /// concatenation; the value is the single string "Chaînage - Problème dans la
                /// génération du fichier RSA.".
                /// </summary>
                public const string CreaFicRsa = "Chaînage - " + "Problème dans la génération du fichier RSA.";
            }

            #endregion

            #region Nested type: AnoHosp

            /// <summary>
            /// AnoHosp and Ano both declare ImportFichierAno, so the enclosing class must be named
            /// to choose between the two texts.
            /// </summary>
            public class AnoHosp
            {
                public const string FiltreFichierAnoHosp = "Une erreur s'est produite durant l'opération de filtrage du fichier AnoHosp : ";
                public const string PbImportFichierAnoHospComp = "Un problème s'est produit lors de l'import des élements de comparaison du fichier Anohosp. L'erreur est : ";
                public const string ImportFichierAno = "Une erreur s'est produite lors de la constitution d'un fichier d'import du fichier AnoHosp : ";
            }

            #endregion

            #region Nested type: Ano

            public class Ano
            {
                public const string FiltreFichierAno = "Une erreur s'est produite durant l'opération de filtrage du fichier Ano : ";
                public const string PbImportFichierAnoComp = "Un problème s'est produit lors de l'import des élements de comparaison du fichier Ano. L'erreur est : ";
                public const string ImportFichierAno = "Une erreur s'est produite lors de la constitution d'un fichier d'import du fichier Ano : ";
            }

            #endregion

            #region Nested type: FichComp

            /// <summary>
            /// One text per complementary file kind. The same ten kinds appear in Longueurs and in
            /// the Anonymise, Before and After stems of Extensions.
            /// </summary>
            public class FichComp
            {
                public const string PbImportFichierMed = "Un problème s'est produit lors de l'import des élements de comparaison du fichier Médicaments. L'erreur est : ";
                public const string PbImportFichierDmi = "Un problème s'est produit lors de l'import des élements de comparaison du fichier DMI. L'erreur est : ";
                public const string PbImportFichierPO = "Un problème s'est produit lors de l'import des élements de comparaison du fichier PO. L'erreur est : ";
                public const string PbImportFichierPIE = "Un problème s'est produit lors de l'import des élements de comparaison du fichier PIE. L'erreur est : ";
                public const string PbImportFichierDiap = "Un problème s'est produit lors de l'import des élements de comparaison du fichier des dialyses péritonéales. L'erreur est : ";
                public const string PbImportFichierMedAtu = "Un problème s'est produit lors de l'import des élements de comparaison du fichier Médicaments ATU. L'erreur est : ";
                public const string PbImportFichierMedThrombo = "Un problème s'est produit lors de l'import des élements de comparaison du fichier Médicaments anti-thrombotiques. L'erreur est : ";
                public const string PbImportFichierProthesePIP = "Un problème s'est produit lors de l'import des élements de comparaison du fichier Prothèse PIP. L'erreur est : ";
                public const string PbImportFichierORP = "Un problème s'est produit lors de l'import des élements de comparaison du fichier ORP. L'erreur est : ";
                public const string PbImportFichierEnq = "Un problème s'est produit lors de l'import des élements de comparaison du fichier Enquêtes. L'erreur est : ";
            }

            #endregion

            #region Nested type: Export

            /// <summary>
            /// Texts for building and sending the export.
            /// </summary>
            public class Export
            {
                public const string PbCreationZipExport = "Problème lors de la création du fichier zip d'export : ";
                public const string PbCreationExportBasket = "Problème lors de l'opération d'export du Basket e-POP : ";
                public const string PbCreationFicFusion = "Problème lors de la création du fichier fusion pour l'export e-POP : ";
            }

            #endregion
        }

        #endregion

        #region Nested type: App

        /// <summary>
        /// File names, default folders and fixed values for the application.
        /// </summary>
        public class App
        {
            public const string nomManuelUtilisation = "lamda.pdf";

            /// <summary>
            /// File names without any folder part.
            /// </summary>
            public const string nomFichierBaseLamda = "Lamda.s3db";
            public const string nomFichierBaseGenrsa = "genrsa.mdb";
            public const string nomFichierSignature = "Lamda.sig";
            public const string nomFichierFiness5 = "finess5.txt";
            public const string nomFichierConfig = "Lamda.ini";
            public const string nomFichierConfigGenrsa = "wgenrsa.ini";
            public const string guideMiseANiveau = "guide.pdf";
            public const string nomFichierExecutableGenrsa = "WGENRSA.exe";

            public const string RubriqueGenrsaLamda = "RepSauvF";
            public const string GroupeGenrsaLamda = "Repertoires";

            /// <summary>
            /// Absolute verbatim paths that end in a backslash, so a file name can be appended by
            /// plain concatenation. They assume a Windows drive layout.
            /// </summary>
            public const string RepDefautGenrsa = @"C:\Program Files\POP-T2A\GENRSA\";
            public const string RepDefautEpop = @"C:\Program Files\e-POP\";
            /// <summary>
            /// Starts with a backslash and has no drive. Concatenated after "D:" it gives an
            /// absolute path. As the second argument of Path.Combine on Windows it counts as rooted
            /// and replaces the first argument.
            /// </summary>
            public const string RepGenrsaLamda = @"\quatevia\Lamda2015\Sejour\genrsa\sauvegarde";
            public const string RepSauvegarde = @"\sauvegarde";
            public const string RepSauvegardeSav = @"\sauvegarde_sav";
            public const string RepBdd = @"\sys\bd";
            public const string RepBddSav = @"\sys\bd_sav";
            public const string RepIniSav = @"\ini_sav";
            public const string RepExecutableGenrsa = @"\Genrsa\";
            /// <summary>
            /// Has no leading backslash, unlike the Rep entries above, so Path.Combine appends it
            /// to its first argument. It and RepGenrsaLamda embed a year of their own, separate
            /// from Annee.
            /// </summary>
            public const string RepTravailDefaultGenrsa = @"QUATEVIA\Genrsa\Genrsa2015";
            public const string RepSauvDefaultGenrsa = @"QUATEVIA\Genrsa\";

            public const string UrlEPmsi = "http://www.csunit.org/download/products.xml";

            /// <summary>
            /// Same values as chaineAnneeRetraitee and chainePeriodeRetraitee. The two pairs are
            /// independent constants.
            /// </summary>
            public const string Annee = "2015";
            public const string Periode = "12";

            public const string verGENRSA = "11.2.0.0";

            /// <summary>
            /// Same text as nomFichierConfigGenrsa; both yield "wgenrsa.ini".
            /// </summary>
            public const string nomFicIniAnonymisation = "wgenrsa.ini";
            public const string nomFicRapportFinal = "RapportFinal.log.txt";
            public const string nomFicSgnAvecUuid = "ficSgnU.txt";
            public const string nomFicAllUsers = "allusers.par";
            public const string nomFicAllUsersTxt = "allusers.txt";
            public const string nomFicUser = "user.par";

            public const string cryptFINESS = "5296341078";
        }

        #endregion

        #region Nested type: TypeFichierArchive

        /// <summary>
        /// Archive type markers compared as text. "ver" is also the ending of "rafael_ver" and of
        /// Extensions.FichierSignatureDatim, so an EndsWith("ver") test cannot tell genrsa from
        /// preface; an exact comparison can.
        /// </summary>
        public class TypeFichierArchive
        {
            public const string genrsa = "ver";
            public const string preface = "rafael_ver";
            public const string lamdapec = "pec";
        }

        #endregion

        #region Nested type: nomFichiers

        /// <summary>
        /// Fixed file names for the AnoHosp and Ano steps.
        /// </summary>
        public class nomFichiers
        {
            #region Nested type: AnoHosp

            /// <summary>
            /// Only one entry; the Ano class beside it also holds names that contain anohosp.
            /// </summary>
            public class AnoHosp
            {
                public const string LogTri = "anoHospTriLog.txt";
            }

            #endregion

            #region Nested type: Ano

            public class Ano
            {
                public const string AnoHospTrie = "anohosp1.srt";
                public const string ArchiveComp = "archiveComp.ano.txt";
                public const string InterfaceComp = "InterfaceComp.ano.txt";
                public const string ModifiesComp = "modifiesComp.anoHosp.txt";
                /// <summary>
                /// "$$$" is literal text in the name. AnoPmsiPreTrie and AnoPmsiTrie are this name
                /// followed by ".srt1" and ".srt".
                /// </summary>
                public const string AnoPmsi = "ano-pmsi.$$$";
                public const string AnoPmsiFmt4 = "ano.fmt4";
                public const string AnoPmsiPreTrie = "ano-pmsi.$$$.srt1";
                public const string AnoPmsiTrie = "ano-pmsi.$$$.srt";
                public const string LogAnoHosp = "anohosp.log.txt";
                public const string ErrAnoHosp = "anohosp.err.txt";
            }

            #endregion
        }

        #endregion

        #region Nested type: Etapes

        /// <summary>
        /// Step titles for progress display.
        /// </summary>
        public class Etapes
        {
            #region Nested type: Titre

            /// <summary>
            /// Distinct from Constants.Titre. Inside Etapes, the simple name Titre resolves to this
            /// nested class first.
            /// </summary>
            public class Titre
            {
                #region Nested type: Rss

                /// <summary>
                /// Every entry except Init begins with the FicRss text "Fichier RSS - ".
                /// </summary>
                public class Rss
                {
                    public const string Init = "Initialisation du traitement";
                    public const string FicRss = "Fichier RSS - ";
                    public const string RecNveaux = "Fichier RSS - Recherche des nouveaux n° de RSS";
                    public const string GenFicNveauxModif = "Fichier RSS - Génération des fichiers nouveaux et modifiés (cette étape peut être longue)";
                    public const string RecDiff = "Fichier RSS - Recherche des différences";
                    public const string ImpComp = "Fichier RSS - Génération des données de comparaison";
                    public const string GenComp = "Fichier RSS - Import des données de comparaison en base";
                    public const string RensModif = "Fichier RSS - Renseignement des éléments modifiés";
                }

                #endregion

                #region Nested type: AnoHosp

                /// <summary>
                /// Every entry except GenFic begins with the FicAnoHosp text "Fichier AnoHosp - ".
                /// </summary>
                public class AnoHosp
                {
                    public const string FicAnoHosp = "Fichier AnoHosp - ";
                    public const string FiltreSTC = "Fichier AnoHosp - Application du filtre sur les lignes sans STC (cette étape peut être longue) ";
                    public const string GenComp = "Fichier AnoHosp - Génération des éléments de comparaison";
                    public const string RecupModif = "Fichier AnoHosp - Récupération des modifications";
                    public const string GenFic = "Génération des fichiers des éléments modifiés";
                }

                #endregion

                #region Nested type: Final

                public class Final
                {
                    public const string CreaSauvExport = "Finalisation - Création des fichiers de sauvegarde et du fichier d'export";
                }

                #endregion
            }

            #endregion
        }

        #endregion

        #region Nested type: Cmd

        /// <summary>
        /// Command identifiers. Apart from the one noted below, each value equals its member name.
        /// The nested Rapports values add prefixes.
        /// </summary>
        public class Cmd
        {
            public const string RecupSign = "RecupSign";

            public const string RepSauv = "RepSauv";
            public const string PeriodeTrait = "PeriodeTrait";
            public const string Apropos = "Apropos";
            public const string Quitter = "Quitter";
            public const string Traiter = "Traiter";
            public const string Rapport = "Rapport";
            public const string Exporter = "Exporter";
            public const string AjoutPanierEpop = "AjoutPanierEpop";
            public const string SelectionRss = "SelectionRss";
            public const string SelectionAnoHosp = "SelectionAnoHosp";
            public const string SelectionMedComp = "SelectionMedComp";
            public const string SelectionDmiComp = "SelectionDmiComp";
            public const string SelectionPrestComp = "SelectionPrestComp";
            public const string SelectionPrestInterEtab = "SelectionPrestInterEtab";
            /// <summary>
            /// The value "SelectionDiap" differs from the member name, so matching on text must use
            /// the value.
            /// </summary>
            public const string SelectionDialper = "SelectionDiap";
            public const string SelectionFicSgn = "SelectionFicSgn";
            public const string EffacerRss = "EffacerRss";
            public const string EffacerAnoHosp = "EffacerAnoHosp";
            public const string EffacerFicSgn = "EffacerFicSgn";
            public const string InformationUM = "InformationUM";
            public const string SelectionActesNouveaux = "SelectionActesNouveaux";
            /// <summary>
            /// The value contains é as well, so an ordinal comparison with an unaccented
            /// "SelectionActesModifies" is false.
            /// </summary>
            public const string SelectionActesModifiés = "SelectionActesModifiés";

            #region Nested type: Rapports

            /// <summary>
            /// The nested classes reuse member names, and the Nouv, Modif and Suppr prefixes keep
            /// the values distinct: Nouveaux.ListeRss is "NouvListeRss" and Modifies.ListeRss is
            /// "ModifListeRss". RapportFinal is also separate from Cmd.Rapport.
            /// </summary>
            public class Rapports
            {
                public const string RapportFinal = "RapportFinal";

                #region Nested type: Nouveaux

                public class Nouveaux
                {
                    public const string ListeRss = "NouvListeRss";
                    public const string ListeNoAdmin = "NouvListeNoAdmin";
                    public const string Genrsa = "NouvGenrsa";
                    public const string LogChainage = "NouvLogChainage";
                    public const string ErrChainage = "NouvErrChainage";
                }

                #endregion

                #region Nested type: Modifies

                public class Modifies
                {
                    public const string ListeRss = "ModifListeRss";
                    public const string ListeNoAdmin = "ModifListeNoAdmin";
                    public const string Genrsa = "ModifGenrsa";
                    public const string LogChainage = "ModifLogChainage";
                    public const string ErrChainage = "ModifErrChainage";
                }

                #endregion

                #region Nested type: Supprimes

                /// <summary>
                /// Holds only ListeRss, while Nouveaux and Modifies hold five entries each.
                /// </summary>
                public class Supprimes
                {
                    public const string ListeRss = "SupprListeRss";
                }

                #endregion
            }

            #endregion
        }

        #endregion

        #region Nested type: Titre

        /// <summary>
        /// Titles that all begin "Lamda - ". The area names repeat those in Msg, so Titre.Rss and
        /// Msg.Rss are different classes and must be qualified.
        /// </summary>
        public class Titre
        {
            #region Nested type: Signature

            public class Signature
            {
                public const string SignatureDatim = "Lamda - Traiter : Récupération de la signature des fichiers";
                public const string VerifSignature = "Lamda - Vérification de la signature";
            }

            #endregion

            #region Nested type: Rss

            public class Rss
            {
                public const string SelectionRss = "Lamda - Sélection du fichier RSS";
                public const string GenerationAnoPmsi = "Lamda - Traiter : Génération du fichier Ano-Pmsi";
            }

            #endregion

            #region Nested type: Chainage

            public class Chainage
            {
                /// <summary>
                /// Same member name as Msg.Chainage.CreaFicRsa, but a different text.
                /// </summary>
                public const string CreaFicRsa = "Lamda - Traiter : Fichier Rss";
            }

            #endregion

            #region Nested type: AnoHosp

            public class AnoHosp
            {
                public const string FiltrageAnoHosp = "Lamda - Séjours et fichiers complémentaires - Filtrage du fichier AnoHosp";
                public const string RechercheAnoHospModifies = "Lamda - Traiter : Recherche des Anohosp modifiés";
            }

            #endregion

            #region Nested type: Consolidation

            public class Consolidation
            {
                public const string CreationTablesConsolidees = "Lamda - Consolidation - Création des tables consolidées";
                public const string MajTablesConsolidees = "Lamda - Consolidation - Mise à jour des tables consolidées";
            }

            #endregion

            /// <summary>
            /// Titles for the steps of the main processing, most beginning "Lamda - Traiter : ".
            /// </summary>
            public const string SelectionAnoHosp = "Lamda - Sélection du fichier AnoHosp";
            public const string VerifierSaisie = "Lamda - Traiter : Vérification de la saisie";
            public const string VerifierSaisieGenAuto = "Lamda - Génération automatique : Vérification de la saisie";
            public const string Moteur = "Lamda - Traiter : Moteur de traitement";
            public const string MoteurRecreeFicTra = "Lamda - Traiter : Recréation de fichier Tra";
            public const string MoteurImportDonnees = "Lamda - Traiter : Import des données";
            public const string MoteurNoRssNoLigne = "Lamda - Traiter : Création du fichier NoRssNoLigne";
            public const string MoteurNoAdminSejNoLigne = "Lamda - Traiter : Création du fichier NoAdminSejNoLigne";
            public const string MoteurRecupArchive = "Lamda - Traiter : Récupération de l'archive d'origine";
            public const string MoteurRetransmission = "Lamda - Envoi E-pop : BooleenRetransmission de l'envoi précédent";
            public const string MoteurVentilRSS = "Lamda - Traiter : Ventilation des RSS en nouveaux et modifiés";
            public const string MoteurRSSSuppr = "Lamda - Traiter : Récupération des RSS supprimés";
            public const string RetraitementFicRsa = "Lamda - Traiter : Retraitement fichier Rsa";
            public const string ImportFicAnoHosp = "Lamda - Traiter : Fichier AnoHosp : import d'un fichier AnoHosp";
            public const string ImportDonneesAnoHosp = "Lamda - Traiter : Import des données de comparaison de l'AnoHosp";
            public const string Parametres = "Lamda - Paramétrage : Gestion des paramètres";
            public const string CalculVersionLogiciel = "Lamda - Versionnalisation : Calcul de la version du logiciel";
            public const string ExportCree = "Lamda - Export : Création du fichier zip d'export";
            public const string ExportEPop = "Lamda - Export : Export du fichier zip e-POP";
            public const string RechercheRsaModifies = "Lamda - Traiter : Recherche des RSS modifiés";
            public const string RecupLamdaRecupArchive = "Lamda - Ajout Panier Epop : Récupération de l'archive d'origine";
            public const string RecupLamdaRenommeFichiers = "Lamda - Ajout Panier Epop : Renommage des fichiers";
            public const string MoteurNoEntreeNoLigneMontants = "Lamda - Traiter : Création du fichier d'analyse des montants";
        }

        #endregion

        #region Nested type: Info

        /// <summary>
        /// A single progress text.
        /// </summary>
        public class Info
        {
            public const string InterrogationEPmsi = "Interrogation du serveur e-PMSI ...";
        }

        #endregion

        #region Nested type: Directories

        /// <summary>
        /// Relative folder names with Windows backslashes. Compound ones such as "wks\in" sit under
        /// WksDir "wks". BdDir "sys\bd" matches App.RepBdd without the leading backslash, so
        /// Path.Combine appends BdDir but lets RepBdd replace the first argument.
        /// </summary>
        public class Directories
        {
            public const string WksDir = "wks";
            public const string SysDir = "sys";
            public const string BdDir = @"sys\bd";
            public const string Tmp = "tmp";
            public const string FmtDir = @"sys\fmt";
            public const string Log = "log";
            public const string Rsa = "rsa";
            public const string Tables = "tables";

            public const string In = @"wks\in";
            public const string Interface = @"wks\interface";
            public const string Out = @"wks\out";

            public const string Exporter = @"wks\exporter";

            public const string Export = "export";
            public const string Sign = @"wks\sign";
            public const string Magic = "magic";
            public const string Sauvegarde = "sauvegarde";
            public const string Doc = "doc";
        }

        #endregion

        #region Nested type: Extensions

        /// <summary>
        /// A mix of full names with an extension and bare stems with none, so compare against the
        /// exact form each constant holds.
        /// </summary>
        public class Extensions
        {
            public const string FichierIn = "in.zip";
            public const string FichierOut = "out.zip";

            public const string FichierRssTxt = "rss.txt";
            public const string FichierRssIni = "rss.ini.txt";
            public const string FichierRssCtrl2009 = "rss.ctrl2009.txt";

            public const string FichierMed = "med.txt";
            public const string FichierDmi = "dmi.txt";
            public const string FichierUM = "ium.txt";

            public const string FichierDif = "dif.txt";

            public const string FichierLog = "log.txt";

            public const string FichierChainageLog = "chainage.log.txt";
            public const string FichierChainageErr = "chainage.err.txt";

            /// <summary>
            /// FichierUMOutArchive and FichierUMAnonymise are both "ium", and FichierUM is
            /// "ium.txt".
            /// </summary>
            public const string FichierUMOutArchive = "ium";
            public const string FichierTra = "tra.txt";
            public const string FichierSta = "sta";
            public const string FichierLeg = "leg";

            public const string FichierRSSNouveaux = "rss.new.txt";
            public const string FichierRssModif = "rss.modif.txt";

            public const string FichierPOInterface = "prestcomp.txt";
            public const string FichierPIEInterface = "pie.txt";
            public const string FichierDiapInterface = "dialper.txt";

            public const string FichierAnoHosp = "anohosp.txt";

            public const string FichierAnoHospArchive = "ano.txt";
            public const string FichierRsaModif = "rsa.modif.txt";
            public const string FichierAnoInterface = "ano.interface.txt";
            public const string FichierAnoModif = "ano.modif.txt";

            public const string FichierRssAfter = "rss.after.txt";

            public const string FichierDoublonsNoRssDetail = "doublonsnorss.log.csv";

            /// <summary>
            /// Bare stems. "rsa" is a prefix of "rsa-before", "rsa-after", "rsa-ver", "rsa-fusion"
            /// and other names here, so StartsWith("rsa") matches all of them.
            /// </summary>
            public const string FichierRsa = "rsa";
            public const string FichierAno = "ano";
            public const string FichierUMAnonymise = "ium";
            /// <summary>
            /// The stem is "med" here, while FichierMEDBefore and FichierMEDAfter use "monp".
            /// Likewise FichierUMAnonymise is "ium" but the Before and After stems use "um". For
            /// these two kinds a before/after name is not the anonymised stem plus a suffix.
            /// </summary>
            public const string FichierMedAnonymise = "med";
            public const string FichierDmiAnonymise = "dmip";
            public const string FichierPOAnonymise = "porg";
            public const string FichierPIEAnonymise = "pie";
            public const string FichierDiapAnonymise = "diap";
            public const string FichierMedAtuAnonymise = "medatu";
            public const string FichierMedThromboAnonymise = "medthrombo";
            public const string FichierProthesePIPAnonymise = "pip";
            public const string FichierORPAnonymise = "orp";
            public const string FichierEnqAnonymise = "enq";

            public const string FichierRsaBeforeATrier = "rsa.before.atrier.txt";

            /// <summary>
            /// "rsa-after-ver" begins with FichierRSAAfter "rsa-after", so a prefix match on the
            /// latter also picks up this name.
            /// </summary>
            public const string FichierSignatureDatim = "rsa-after-ver";
            public const string FichierSignatureDatimConsolidee = "rsa-ver";

            /// <summary>
            /// Sixteen Before stems, each with an After partner below that shares the text before
            /// "-".
            /// </summary>
            public const string FichierRSABefore = "rsa-before";
            public const string FichierANOBefore = "ano-before";
            public const string FichierUMBefore = "um-before";
            public const string FichierMEDBefore = "monp-before";
            public const string FichierDMIBefore = "dmip-before";
            public const string FichierPOBefore = "porg-before";
            public const string FichierPIEBefore = "pie-before";
            public const string FichierDIAPBefore = "diap-before";
            public const string FichierMEDATUBefore = "medatu-before";
            public const string FichierMEDThromboBefore = "medthrombo-before";
            public const string FichierProthesePIPBefore = "pip-before";
            public const string FichierORPBefore = "orp-before";
            public const string FichierEnqBefore = "enq-before";
            public const string FichierStaBefore = "sta-before";
            public const string FichierLegBefore = "leg-before";
            public const string FichierRSAIndexBefore = "RsaIndex-before";

            public const string FichierRSAAfter = "rsa-after";
            public const string FichierANOAfter = "ano-after";
            public const string FichierUMAfter = "um-after";
            public const string FichierMEDAfter = "monp-after";
            public const string FichierDMIAfter = "dmip-after";
            public const string FichierPOAfter = "porg-after";
            public const string FichierPIEAfter = "pie-after";
            public const string FichierDIAPAfter = "diap-after";
            public const string FichierMEDATUAfter = "medatu-after";
            public const string FichierMEDThromboAfter = "medthrombo-after";
            public const string FichierProthesePIPAfter = "pip-after";
            public const string FichierORPAfter = "orp-after";
            public const string FichierEnqAfter = "enq-after";
            public const string FichierStaAfter = "sta-after";
            public const string FichierLegAfter = "leg-after";
            public const string FichierRSAIndexAfter = "RsaIndex-after";

            public const string FichierLamdaModif = "Lamda-Modif";

            /// <summary>
            /// "rsfa-maj" is a prefix of FichierRsfaMajVer "rsfa-maj-ver".
            /// </summary>
            public const string FichierRsfaMaj = "rsfa-maj";
            public const string FichierAnoAce = "ano-ace-maj";
            public const string FichierRsfaMajVer = "rsfa-maj-ver";

            /// <summary>
            /// Zip names whose stems equal ExportEpop.typArchiveRsa and typArchiveRafael.
            /// </summary>
            public const string FichierExportRSA = "avap_rsa.zip";
            public const string FichierExportRAFAEL = "avap_rafael.zip";

            #region Nested type: Rsfa

            /// <summary>
            /// Rsfa and Rsa each declare FichierFusion, so the class qualifier picks "rsfa-fusion"
            /// or "rsa-fusion".
            /// </summary>
            public class Rsfa
            {
                public const string FichierFusion = "rsfa-fusion";
            }

            #endregion

            #region Nested type: Rsa

            public class Rsa
            {
                public const string FichierFusion = "rsa-fusion";
            }

            #endregion
        }

        #endregion

        #region Nested type: Positions

        /// <summary>
        /// Character offsets into fixed-width lines, as bare ints. Many share a name with a Tailles
        /// entry: Substring(Positions.indexRsa, Tailles.indexRsa) takes the ten characters at
        /// offsets 12 through 21.
        /// </summary>
        public class Positions
        {
            public const int indexRsa = 12;
            /// <summary>
            /// Same value, 27, as Rss.noRss.
            /// </summary>
            public const int numeroRSS = 27;
            /// <summary>
            /// Differs from Rss.noAdminSej (47); the nested value is reached only through
            /// Positions.Rss.
            /// </summary>
            public const int noAdminSejRss = 34;
            public const int noIndexRsaFichComp = 17;
            public const int noSeqPmsiAno = 52;
            public const int noEntreeRsfA = 30;
            public const int natureOperation = 40;
            public const int debutMontantsRsfA = 78;
            public const int sexeRsfA = 10;
            public const int nbSeancesRsa = 88;
            public const int numversion = 22;
            /// <summary>
            /// With Tailles.MoisSortie, Substring(61, 2) reads offsets 61 and 62. A line shorter
            /// than 63 characters makes that call throw ArgumentOutOfRangeException.
            /// </summary>
            public const int MoisSortieRsa = 61;
            public const int MoisSortieAno = 15;
            public const int MoisSortieFichComp = 15;

            #region Nested type: Rss

            /// <summary>
            /// Offsets that share names with top-level members but are reached only through
            /// Positions.Rss.
            /// </summary>
            public class Rss
            {
                public const int noAdminSej = 47;
                public const int noUM = 86;
                public const int dateNaiss = 77;
                public const int sexe = 85;
                public const int noRss = 27;
            }

            #endregion
        }

        #endregion

        #region Nested type: Tailles

        /// <summary>
        /// Lengths that pair with the offsets in Positions.
        /// </summary>
        public class Tailles
        {
            public const int indexRsa = 10;
            /// <summary>
            /// numeroRSS (27) and numeroRss (20) differ only in letter case. C# treats them as two
            /// members, so the exact casing chooses the value.
            /// </summary>
            public const int numeroRSS = 27;
            public const int noAdminSej = 20;
            public const int noAdminSejAnoHosp = 20;
            public const int noIndexRsaFichComp = 10;
            public const int noSeqPmsiAno = 10;
            public const int numeroRss = 20;
            public const int lgTarifRsa = 110;
            public const int MoisSortie = 2;
            public const int noEntreeRsfa = 9;
            public const int natureOperation = 1;
            /// <summary>
            /// Taken from Positions.debutMontantsRsfA 78, a length of 64 spans offsets 78 through
            /// 141.
            /// </summary>
            public const int lgMontantsRsfA = 64;
            public const int lgEnregFicImportUM = 26;
            public const int nbSeancesRsa = 2;
            public const int noUM = 4;
        }

        #endregion

        #region Nested type: Nombres

        /// <summary>
        /// Both values are typed Double, meaning System.Double, which is why the file imports
        /// System. An int compared with nbRumMax is promoted to double.
        /// </summary>
        public class Nombres
        {
            /// <summary>
            /// A fraction, not a whole percentage: 0.1 times 500 gives 50.0. The product is a
            /// double and needs rounding or a cast before use as a count.
            /// </summary>
            public const Double pourcentModifies = 0.1;
            public const Double nbRumMax = 25;
        }

        #endregion

        #region Nested type: Configuration

        /// <summary>
        /// Key names. Each equals its member name except cheminFicConfig, whose key is
        /// "pathFicConf".
        /// </summary>
        public class Configuration
        {
            public const string version = "version";
            public const string nomAppli = "nomAppli";
            public const string mailSupport = "mailSupport";
            public const string telechargement = "telechargement";
            public const string siteWebQuatevia = "siteWebQuatevia";
            public const string cheminFicConfig = "pathFicConf";
        }

        #endregion

        #region Nested type: ExportEpop

        /// <summary>
        /// Fixed export labels. typArchiveRsa and typArchiveRafael are the Extensions export zip
        /// names without ".zip".
        /// </summary>
        public class ExportEpop
        {
            public const string statutDGF = "dgf";
            public const string applicationCible = "mat2a";
            public const string champPMSI = "mco";
            public const string typArchiveRsa = "avap_rsa";
            public const string typArchiveRafael = "avap_rafael";
        }

        #endregion

        #region Nested type: Longueurs

        /// <summary>
        /// Fixed line lengths per file kind. ligneMED, ligneMEDATU and ligneMEDThrombo are all 103,
        /// and lignePO and ligneDIAP are both 40, so a length alone does not identify the kind.
        /// </summary>
        public class Longueurs
        {
            public const int ligneAno = 269;
            /// <summary>
            /// noAdminSejAnoHosp and noRss repeat Tailles.noAdminSejAnoHosp and Tailles.numeroRss,
            /// all 20.
            /// </summary>
            public const int noAdminSejAnoHosp = 20;
            public const int noRss = 20;
            public const int ligneMED = 103;
            public const int lignePIE = 60;
            public const int lignePO = 40;
            public const int ligneDMI = 66;
            public const int ligneDIAP = 40;
            public const int ligneMEDATU = 103;
            public const int ligneMEDThrombo = 103;
            public const int ligneProthesePIP = 30;
            public const int ligneORP = 42;
            public const int ligneENQ = 35;
        }

        #endregion

        #region Nested type: Sep

        public class Sep
        {
            public const string pointVirgule = ";";
        }

        #endregion

        #region Nested type: TypeComparaison

        /// <summary>
        /// Values equal the member names. Plain string equality against them is case-sensitive.
        /// </summary>
        public class TypeComparaison
        {
            public const string noAdminSej = "noAdminSej";
            public const string noRss = "noRss";
        }

        #endregion

        #region Nested type: FichierSignature

        /// <summary>
        /// Signature file names. ficSgn "archive.sig" is a different name from
        /// App.nomFichierSignature "Lamda.sig".
        /// </summary>
        public class FichierSignature
        {
            public const string uuid = "83ab9666-0c3c-4427-9fe8-0171c2f54096";
            public const string ficMnf = "data.mnf";
            public const string ficSgn = "archive.sig";
            public const string zipSgn = "SignLamda.zip";
        }

        #endregion

        #region Nested type: TypeTraitement

        /// <summary>
        /// Upper-case values, so ordinal equality with a lower-case "genrsa" or with
        /// TypeFichierArchive.genrsa ("ver") fails. These are not interchangeable with the other
        /// markers.
        /// </summary>
        public class TypeTraitement
        {
            public const string genrsa = "GENRSA";
            public const string preface = "PREFACE";
        }

        #endregion

        /// <summary>
        /// Implicit values run from Init = 0 to FinalSauvExp = 8 in declaration order, and
        /// default(EtpTrait) is Init. Inserting a member shifts every later value, which matters
        /// wherever steps are compared with &lt; or stored as ints.
        /// </summary>
        public enum EtpTrait
        {
            Init,
            RssRecNveaux,
            RssRecDiff,
            RssRensModif,
            AnoHospFiltreStc,
            AnoHospGenComp,
            AnoHospRecupModif,
            AnoHospGenFic,
            FinalSauvExp
        }

        /// <summary>
        /// Archive = 0, Interface = 1 and Consolide = 2, so an unassigned field of this type holds
        /// Archive.
        /// </summary>
        public enum TypeSourceData
        {
            Archive,
            Interface,
            Consolide
        }
    }
}
