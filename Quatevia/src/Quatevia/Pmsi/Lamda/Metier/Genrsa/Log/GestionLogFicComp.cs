/*
 * Saves copies of one run's interface files and builds a text check log from workspace files made
 * elsewhere. RenomFicComp copies each anonymised interface file into RepGenrsa.SauvOut and each
 * matching source file into RepGenrsa.SauvIn. Every copy is named from
 * Moteur.ChaineRacineNomTraitement plus a per-type extension. LogFicComp rebuilds the .rdffdsauv
 * log under RepGenrsa.LogGenrsa by writing fixed headings between the contents of workspace files
 * whose names start with RepGenrsa.WksGenrsa; EcritContenuFichier splices each of those in.
 */
namespace Quatevia.Pmsi.Lamda.Metier.Genrsa.Log
{
    using System;
    using System.IO;
    using System.Runtime.CompilerServices;
    using System.Text;
    using System.Windows.Forms;
    using Quatevia.Pmsi.Utils;

    /// <summary>
    /// Holds no state of its own: every path is built from static members of MoteurGenrsa,
    /// RepGenrsa and Moteur, so those must be set before any method here is called.
    /// </summary>
    public class GestionLogFicComp
    {
        /// <summary>
        /// Target paths are built by joining strings with no separator added, so the save folder
        /// must end with one; for example SauvOut "C:\Sauv\Out\" and root "ETAB01" give
        /// "C:\Sauv\Out\ETAB01.rdfmed" for the first copy.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RenomFicComp()
        {
            Fichier.CopieFic(MoteurGenrsa.FichierMedInterfaceAnonymise, RepGenrsa.SauvOut + Moteur.ChaineRacineNomTraitement + ".rdfmed");
            Fichier.CopieFic(MoteurGenrsa.FichierDmiInterfaceAnonymise, RepGenrsa.SauvOut + Moteur.ChaineRacineNomTraitement + ".rdfdmi");
            Fichier.CopieFic(MoteurGenrsa.FichierPOInterfaceAnonymise, RepGenrsa.SauvOut + Moteur.ChaineRacineNomTraitement + ".rdfpos");
            Fichier.CopieFic(MoteurGenrsa.FichierPIEInterfaceAnonymise, RepGenrsa.SauvOut + Moteur.ChaineRacineNomTraitement + ".rdfpie");
            Fichier.CopieFic(MoteurGenrsa.FichierDiapInterfaceAnonymise, RepGenrsa.SauvOut + Moteur.ChaineRacineNomTraitement + ".rdfdiap");
            Fichier.CopieFic(MoteurGenrsa.FichierMedAtuInterfaceAnonymise, RepGenrsa.SauvOut + Moteur.ChaineRacineNomTraitement + ".rdfatu");
            Fichier.CopieFic(MoteurGenrsa.FichierMedThromboInterfaceAnonymise, RepGenrsa.SauvOut + Moteur.ChaineRacineNomTraitement + ".rdfthrombo");
            Fichier.CopieFic(MoteurGenrsa.FichierProthesePIPInterfaceAnonymise, RepGenrsa.SauvOut + Moteur.ChaineRacineNomTraitement + ".rdfpip");
            Fichier.CopieFic(MoteurGenrsa.FichierOrpInterfaceAnonymise, RepGenrsa.SauvOut + Moteur.ChaineRacineNomTraitement + ".rdforp");
            Fichier.CopieFic(MoteurGenrsa.FichierEnqInterfaceAnonymise, RepGenrsa.SauvOut + Moteur.ChaineRacineNomTraitement + ".rdfenq");
            // The UM file is taken from its working location if it is there, else from its
            // archived copy, and either way lands under the same .rdfum name in SauvOut.
            if (File.Exists(MoteurGenrsa.FichierUM))
            {
                Fichier.CopieFic(MoteurGenrsa.FichierUM, RepGenrsa.SauvOut + Moteur.ChaineRacineNomTraitement + ".rdfum");
            }
            else
            {
                Fichier.CopieFic(MoteurGenrsa.FicUMArchiveOut, RepGenrsa.SauvOut + Moteur.ChaineRacineNomTraitement + ".rdfum");
            }
            // The same extensions are reused for the source files, so the SauvIn and SauvOut sets
            // differ only by folder; the UM file has no SauvIn copy.
            Fichier.CopieFic(MoteurGenrsa.FichierMedInterface, RepGenrsa.SauvIn + Moteur.ChaineRacineNomTraitement + ".rdfmed");
            Fichier.CopieFic(MoteurGenrsa.FichierDmiInterface, RepGenrsa.SauvIn + Moteur.ChaineRacineNomTraitement + ".rdfdmi");
            Fichier.CopieFic(MoteurGenrsa.FichierPOInterface, RepGenrsa.SauvIn + Moteur.ChaineRacineNomTraitement + ".rdfpos");
            Fichier.CopieFic(MoteurGenrsa.FichierPIEInterface, RepGenrsa.SauvIn + Moteur.ChaineRacineNomTraitement + ".rdfpie");
            Fichier.CopieFic(MoteurGenrsa.FichierDiapInterface, RepGenrsa.SauvIn + Moteur.ChaineRacineNomTraitement + ".rdfdiap");
            Fichier.CopieFic(MoteurGenrsa.FichierMedAtuInterface, RepGenrsa.SauvIn + Moteur.ChaineRacineNomTraitement + ".rdfatu");
            Fichier.CopieFic(MoteurGenrsa.FichierMedThromboInterface, RepGenrsa.SauvIn + Moteur.ChaineRacineNomTraitement + ".rdfthrombo");
            Fichier.CopieFic(MoteurGenrsa.FichierProthesePIPInterface, RepGenrsa.SauvIn + Moteur.ChaineRacineNomTraitement + ".rdfpip");
            Fichier.CopieFic(MoteurGenrsa.FichierOrpInterface, RepGenrsa.SauvIn + Moteur.ChaineRacineNomTraitement + ".rdforp");
            Fichier.CopieFic(MoteurGenrsa.FichierEnqInterface, RepGenrsa.SauvIn + Moteur.ChaineRacineNomTraitement + ".rdfenq");
        }

        /// <summary>
        /// Recreates the .rdffdsauv and .rdfresultgenrsa files under LogGenrsa and fills the first
        /// with headings and workspace file contents in a fixed order. Errors are shown to the user
        /// rather than thrown, so callers cannot tell whether the log is complete.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void LogFicComp()
        {
            StreamWriter writer = null;
            StreamWriter writer2 = null;
            // Both log paths use the same folder-plus-root naming as the save copies, so the
            // folder string needs a trailing separator.
            string path = RepGenrsa.LogGenrsa + Moteur.ChaineRacineNomTraitement + ".rdffdsauv";
            string str2 = RepGenrsa.LogGenrsa + Moteur.ChaineRacineNomTraitement + ".rdfresultgenrsa";
            try
            {
                // Deleting first matters because the writers open in append mode; without it each
                // run would add to the previous run's log instead of replacing it.
                Fichier.Supprime(path);
                Fichier.Supprime(str2);
                // Written with Encoding.Default, the same encoding EcritContenuFichier reads with,
                // so the accented headings and the spliced workspace text share one code page.
                writer = new StreamWriter(path, true, Encoding.Default);
                writer2 = new StreamWriter(str2, true, Encoding.Default);
                writer.WriteLine("*** VERIFICATION AUTOMATIQUE DES INTRANTS/EXTRANTS DU MO TEUR DE REMPLISSAGE ***");
                writer.WriteLine("*****************************************************************************");
                writer.WriteLine("*****************************************************************************");
                writer.WriteLine("");
                writer.WriteLine("");
                writer.WriteLine("*** INTRANTS/EXTRANTS LES PLUS SIGNIFICATIFS ***");
                writer.WriteLine("------------------------------------------------------");
                writer.WriteLine("*** DENOMBREMENTS A CONTROLER APPARAISSANT DANS *.RDFRESULTGENRSA ***");
                writer.WriteLine("*** 1. RDF MEDICALISEE ANONYMISEE ***");
                writer.WriteLine("*** 2. RSA INTERMEDIAIRE (RDF DMI ANONYMISEE) ***");
                writer.WriteLine("*** 3. RDF POSE IMPLANTS INTERNES REMBOURSABLES ANONYMISEE ***");
                writer.WriteLine("*** 4. RDF POSE IMPLANTS EXTERNES REMBOURSABLES ANONYMISEE ***");
                writer.WriteLine("*** 5. RDF DIAPHRAGMATIQUE ANONYMISEE ***");
                writer.WriteLine("");
                writer.WriteLine("");
                writer.WriteLine("*** DIFFS A CONTROLER DANS *.RDFRESULTGENRSA ***");
                writer.WriteLine("    voir si toutes les diffs sup a 0 sont logiques,");
                writer.WriteLine("    et les diffs inf a 0 sur des RSA aunstérilisés doivent correspondre à des RSA supprimees par le moteur de remplissage");
                writer.WriteLine("----------------------------------------------------------------------------------");
                writer.WriteLine("*** A CONTROLER AUSSI DANS *.RDFRESULTGENRSA ***");
                writer.WriteLine("*** TAILLE DES FICHIERS EN INTRANTS ***");
                writer.WriteLine("***************************************");
                writer.WriteLine("");
                writer.WriteLine("");
                // Each EcritContenuFichier call pastes one whole workspace file, named WksGenrsa
                // plus a suffix, under the heading just written; a missing file is skipped
                // silently, leaving the heading with nothing under it.
                EcritContenuFichier(RepGenrsa.WksGenrsa + ".tmp", writer);
                writer.WriteLine("");
                writer.WriteLine("");
                writer.WriteLine("*** IPP DE GHM=90-- dans parc initial etude pseudono extrait des xDMI intrants pour nov**");
                writer.WriteLine("************************************************************************");
                writer.WriteLine("(ici apparaissent toutes les IPP qui n'ont rien en NOV)");
                writer.WriteLine("");
                writer.WriteLine("");
                writer.WriteLine("1. Liste 1 (sans doublons) des IPP de GHM 90-- dans le parc de RSA initial etude pseudonymisee");
                writer.WriteLine("2. Liste 2 (sans doublons) des IPP de GHM 90-- dans le RDF Médicalisée anonymisée");
                writer.WriteLine("3. Sélection des IPP de l'étape 1. qui ne sont pas repris dans l'étape 2.");
                writer.WriteLine("");
                writer.WriteLine("   Rq : ici apparaissent toutes les IPP qui n'ont rien en NOV et ceux de la note");
                writer.WriteLine("");
                // The .495 to .499 files are pasted in ascending order, each right after the
                // heading that describes it, so reordering these calls would put lists under the
                // wrong titles.
                EcritContenuFichier(RepGenrsa.WksGenrsa + ".495", writer);
                writer.WriteLine("");
                writer.WriteLine("*** IPP DE GHM=90-- dans parc anonymise hors NovZ904 et NovZ907 ***");
                writer.WriteLine("*****************************************************************");
                writer.WriteLine("(ici apparaissent les IPP de la note = qui restent en 90 alors qu'il ne faudrait pas les garder)");
                writer.WriteLine("");
                writer.WriteLine("4. Sélection des IPP de l'étape 1. qui ne sont pas repris dans l'étape 2.");
                writer.WriteLine("");
                EcritContenuFichier(RepGenrsa.WksGenrsa + ".497", writer);
                writer.WriteLine("");
                writer.WriteLine("*** doublons IPP de GHM=90-- dans parc anonymise NovZ904 ***");
                writer.WriteLine("(devrait etre vide le parc Nov9904 RDF avec NAO n'a pas d'IPP comme donnee de depart)");
                writer.WriteLine("***************************************************************************");
                writer.WriteLine("");
                writer.WriteLine("   Rq : ici apparaissent toutes les IPP qui n'ont rien en NOV");
                writer.WriteLine("");
                EcritContenuFichier(RepGenrsa.WksGenrsa + ".498", writer);
                writer.WriteLine("");
                writer.WriteLine("*** IPP de GHM=90-- dans parc anonymise NovZ907 ***");
                writer.WriteLine("*****************************************************");
                writer.WriteLine("(ici apparaissent les IPP des RSA entierement NOV)");
                writer.WriteLine("");
                writer.WriteLine("*** IPP de 90 de l'étude pseudono non reprises dans anonymise ***");
                writer.WriteLine("");
                EcritContenuFichier(RepGenrsa.WksGenrsa + ".499", writer);
                writer.WriteLine("");
                writer.WriteLine("");
                writer.WriteLine("");
                writer.WriteLine("5. Liste finale des IPP de l'étape 2. qui ne sont plus présents ");
                writer.WriteLine("----------------------------------------------------------------------------------");
                writer.WriteLine("*** TECHNIQUES ***");
                writer.WriteLine("*** TAILLE DES FICHIERS EN EXTRANTS ***");
                writer.WriteLine("**************************************");
                writer.WriteLine("");
                writer.WriteLine("");
                // The closing section pastes three workspace files one after another, with only a
                // blank line between them and no title of their own.
                EcritContenuFichier(RepGenrsa.WksGenrsa + ".dmiL10", writer);
                writer.WriteLine("");
                EcritContenuFichier(RepGenrsa.WksGenrsa + ".dmiLo", writer);
                writer.WriteLine("");
                EcritContenuFichier(RepGenrsa.WksGenrsa + ".posL10", writer);
                writer.WriteLine("");
            }
            catch (Exception exception)
            {
                // Any failure while deleting, opening or writing lands here; the log may be left
                // half written, the exception text is shown in a modal box, and the method then
                // returns normally.
                string message = "Problème à l'ouverture et/ou à l'écriture";
                message += " dans le fichier log :";
                message = message + Environment.NewLine + Environment.NewLine + exception.Message;
                MessageBox.Show(message, "ERREUR LORS DE LA CREATION DU FFDSAUV", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                // The null checks cover a failure before a writer was built, for example when
                // opening the first file fails and writer2 is never created. Close also flushes
                // buffered text, so whatever was written before an error still reaches disk.
                if (writer != null)
                {
                    writer.Close();
                }
                if (writer2 != null)
                {
                    writer2.Close();
                }
            }
        }

        /// <summary>
        /// Moves a file by copying then deleting the source. Returns false when the source is
        /// absent or any step throws; if the copy succeeds but the delete fails, both files remain
        /// and the result is still false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool DeplaceFichier(string FicSrc, string FicCible)
        {
            bool flag2;
            try
            {
                if (!File.Exists(FicSrc))
                {
                    return false;
                }
                // File.Copy without overwrite throws when the target exists, so the target is
                // cleared first. Suppr swallows its own errors, so a target that cannot be deleted
                // makes the copy throw and the method return false.
                Suppr(FicCible);
                File.Copy(FicSrc, FicCible);
                File.Delete(FicSrc);
                flag2 = true;
            }
            catch (Exception)
            {
                flag2 = false;
            }
            return flag2;
        }

        /// <summary>
        /// Deletes the file if it exists and ignores every error raised while doing so, so callers
        /// cannot tell whether it is really gone. The FileInfo is built outside the try, so a null
        /// or empty path still throws to the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Suppr(string sFic)
        {
            FileInfo info = new FileInfo(sFic);
            try
            {
                if (info.Exists)
                {
                    info.Delete();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Reads the whole file into memory and writes it with WriteLine, which adds one line break
        /// after the content. A missing file writes nothing at all, not even an empty line.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void EcritContenuFichier(string strEntree, StreamWriter Flux)
        {
            if (File.Exists(strEntree))
            {
                StreamReader reader = new StreamReader(strEntree, Encoding.Default);
                Flux.WriteLine(reader.ReadToEnd());
                reader.Close();
            }
        }
    }
}
