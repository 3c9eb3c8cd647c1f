using System;

namespace Quatevia.Lets.Fusion2.Metier
{
    /// <summary>
    /// Contient les constantes de l'application Fusion2
    /// </summary>
    public class Cst
    {
        // La longueur de l'entête par défaut des fichiers PMSI finesse.
        public const string lgEnteteParDefaut = "60";

        private const string Fusion2 = "Fusion2 - ";

        public class App
        {
            // Nomfic du PDF du user manuel d'utilisation.
            public const string nomManuelUtilisation = "Fusion2.pdf";
            // Nom du fichier de la base de données Fusion2.
            public const string nomFichierBaseFusion2 = "Fusion2.s3db";
            // Nom du fichier de configuration
            public const string nomFichierConfig = "Fusion2.cfg";
            //Le fichier INI généré par Fusion2
            //La liste de tous les paramètres remplis dans l'interface utilisateur
            public const string nomFichierIni = "Fusion2.ini";
            public const string nomFicAllUsers = "allusers.par";
            public const string nomFicAllUsersTxt = "allusers.txt";
            public const string nomFicUser = "user.par";
            /// <summary>
            /// Same text as lgEnteteParDefaut. AssemblerFichiers turns the value into a number with
            /// Convert.ToInt32, so it must stay a string of digits.
            /// </summary>
            public const string lgEntete = lgEnteteParDefaut;
        }

        public class Param
        {
            public class Section
            {
                /// <summary>
                /// Section name in the INI file. LireParametrage builds the LgEntete key from this
                /// constant but reads the other keys through literal "Param" strings, so a rename
                /// here must be made in both places.
                /// </summary>
                public const string Param = "Param";
                public const string Svg = "Svg";
            }

            public class Element
            {
                /// <summary>
                /// Key names in the INI file. Renaming one makes existing INI files unreadable for
                /// that setting.
                /// </summary>
                public const string Repertoire = "Rep";
                public const string AideRapide = "AideRapide";
                public const string ReinitBase = "ReinitBase";
                public const string RepTravail = "RepTravail";
                public const string RepSauvegarde = "RepSauvegarde";
                public const string FicAFusionner = "FicAFusionner";
                public const string ListeFicAFusionner = "ListeFicAFusionner";
                public const string FicDest = "FicDest";
                public const string LgEntete = "LgEntete";
                public const string RepFicsAFusionner = "RepFicsAFusionner";
            }
        }

        public class Msg
        {
            public class Version
            {
                public const string SignatureErronee = "La signature calculée de l'application ne correspond pas à celle définie dans les paramètres";
            }
        }

        public class Titre
        {
            public const string CalculVersionLogiciel = "Fusion2 - Versionnalisation : Calcul de la version du logiciel";
        }

        public class Tables
        {
            public static String Fichiers = "Fichiers";
        }
    } // Fin de la classe Cst
} // Fin du namespace Quatevia.Lets.Fusion2.Metier
