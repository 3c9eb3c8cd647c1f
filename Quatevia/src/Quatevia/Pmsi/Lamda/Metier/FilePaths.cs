/*
 * Static paths to the tool's data files, one private field behind each property. The static
 * constructor fills them from Directories. Any call to a Directories.RecalculeRepertoire overload
 * then overwrites six of them: bddLamda, fichierIniLamda, FichierSuiviGenrsa, FichierSuiviPreface,
 * FicSignAvecUuid and FicFusion. The first write through those setters runs this class's static
 * constructor before the assignment, so the recalculated value is the one that stays.
 */
namespace Quatevia.Pmsi.Lamda.Metier
{
    public class FilePaths
    {
        #region champs privés

        /// <summary>
        /// In the shown code, doclamda, guidemiseANiveau, allusers and users are set only by the
        /// static constructor and their own setters, so a recalculation leaves them pointing at the
        /// startup and AppData locations.
        /// </summary>
        private static string bddlamda;
        private static string doclamda;
        private static string guidemiseANiveau;
        private static string allusers;
        private static string users;
        private static string fichieriniLamda;
        private static string fichierSuiviGenrsa;
        private static string fichierSuiviPreface;
        private static string ficSignAvecUuid;
        private static string ficFusion;
        #endregion

        public static string bddLamda
        {
            get
            {
                return FilePaths.bddlamda;
            }
            set
            {
                FilePaths.bddlamda = value;
            }
        }
        public static string docLamda
        {
            get
            {
                return FilePaths.doclamda;
            }
            set
            {
                FilePaths.doclamda = value;
            }
        }
        public static string guideMiseANiveau
        {
            get
            {
                return FilePaths.guidemiseANiveau;
            }
            set
            {
                FilePaths.guidemiseANiveau = value;
            }
        }
        public static string allUsers
        {
            get
            {
                return allusers;
            }
            set
            {
                allusers = value;
            }
        }
        public static string UserDir
        {
            get
            {
                return users;
            }
            set
            {
                users = value;
            }
        }
        /// <summary>
        /// fichier ini de gestion de l'application
        /// </summary>
        public static string fichierIniLamda
        {
            get
            {
                return FilePaths.fichieriniLamda;
            }
            set
            {
                FilePaths.fichieriniLamda = value;
            }
        }
        /// <summary>
        /// fichier ini de suivi de dérecruement fichiers GENRSA
        /// </summary>
        public static string FichierSuiviGenrsa
        {
            get
            {
                return FilePaths.fichierSuiviGenrsa;
            }
            set
            {
                FilePaths.fichierSuiviGenrsa = value;
            }
        }

        /// <summary>
        /// fichier ini de suivi de dérecruement fichier préface
        /// </summary>
        public static string FichierSuiviPreface
        {
            get
            {
                return FilePaths.fichierSuiviPreface;
            }
            set
            {
                FilePaths.fichierSuiviPreface = value;
            }
        }

        /// <summary>
        /// Fichier contenant le certificat de signature des établissements(uuid.xml)
        /// </summary>
        public static string FicSignAvecUuid
        {
            get
            {
                return FilePaths.ficSignAvecUuid;
            }
            set
            {
                FilePaths.ficSignAvecUuid = value;
            }
        }

        /// <summary>
        /// The merge file sits directly in the Lamda folder rather than in one of its subfolders.
        /// </summary>
        public static string FicFusion
        {
            get
            {
                return FilePaths.ficFusion;
            }
            set
            {
                FilePaths.ficFusion = value;
            }
        }
        #region constructeir
        /// <summary>
        /// The first read of Directories here runs the Directories static constructor. If no
        /// overload has run yet, these paths inherit its null-based placeholders, such as
        /// @"\QUATEVIA\Lamda\Bd\bdLamda.net.sqlite".
        /// </summary>
        static FilePaths()
        {
            // With no overload run yet, BdDir is @"\QUATEVIA\Lamda\Bd", which gives the rooted
            // @"\QUATEVIA\Lamda\Bd\bdLamda.net.sqlite".
            FilePaths.bddlamda = Directories.BdDir + @"\bdLamda.net.sqlite";
            // Doc already ends with a separator, so the file names are appended without one, e.g.
            // "C:\App\Doc\ParametreLamdaRefExemple.xml" when Doc is "C:\App\Doc\".
            FilePaths.doclamda = Directories.Doc + @"ParametreLamdaRefExemple.xml";
            FilePaths.guidemiseANiveau = Directories.Doc + @"gmeassifocalemiseANiveau_xx year.pdf";
            // Demarrage and AppData both end with a backslash, so these two paths hold a doubled
            // separator, e.g. "C:\App\\aff.exe.config".
            FilePaths.allusers = Directories.Demarrage + @"\aff.exe.config";
            FilePaths.users = Directories.AppData + @"\aff.exe.config";
            // RepTravail is null until an overload runs, so this starts as @"\Lamda.ini". The
            // recalculation overloads later write "lamda.ini" in lower case under the chosen work
            // folder.
            FilePaths.fichieriniLamda = Directories.RepTravail + @"\" + "Lamda.ini";
            FilePaths.fichierSuiviGenrsa = Directories.WksGenrsa + @"\" + "suiviGenrsa.ini";
            FilePaths.fichierSuiviPreface = Directories.WksPreface + @"\" + "suiviPreface.ini";
            FilePaths.ficSignAvecUuid = Directories.WksDir + @"\" + "wkSgnSAvecUUID.xml";
            FilePaths.ficFusion = Directories.Lamda + @"\" + "fichierFusion.txt";

        }
        #endregion
   
    }
}
