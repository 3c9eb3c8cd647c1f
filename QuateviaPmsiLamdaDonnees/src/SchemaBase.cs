/*
 * Holds the SQLite script that builds the tables the imported files are loaded into, grouped by
 * the work that fills them: the GENRSA TRA, STA, RSA, ANO, LEG and RSS files, the GENRSA
 * complementary files, and the PREFACE noEntree/noLigne/montants lists. Most families come as
 * three tables, one each for the archive, interface and previous consolidated sources. The PREFACE
 * lists come as four: archive, complete, new and modified. Column names here must match the insert
 * statements and indexes that use them, otherwise those statements fail.
 */
namespace Quatevia.Pmsi.Lamda.Donnees
{
    /// <summary>
    /// Tables de la base SQLite que GestionBase.CreationBase crée à chaque démarrage : celles où les
    /// imports de GestionBase chargent les fichiers, avec les colonnes de leurs insert (et, pour les
    /// listes PREFACE, celles que IndexationRSF.CreationIndexGenerique indexe).
    /// </summary>
    internal class SchemaBase
    {
        /// <summary>
        /// This is one text holding many statements, so whatever runs it must execute several
        /// statements from a single command. IF NOT EXISTS lets the script run at each start
        /// without error when the tables already exist, and leaves those tables and their rows
        /// untouched; as a result, a column added here is not added to a table that already exists.
        /// No column has a declared type, so SQLite stores each value with the type it is given. No
        /// key or constraint is declared either, so duplicate rows are accepted. Lines starting
        /// with -- are SQL comments and are ignored.
        /// </summary>
        public const string Tables = @"
-- GENRSA, ImportFichiers : fichiers TRA, STA, RSA, ANO, LEG et RSS (CstGenrsa.TablesGenrsa)
CREATE TABLE IF NOT EXISTS TraArchive (numero, libelle, valeur, remplissage);
CREATE TABLE IF NOT EXISTS TraInterface (numero, libelle, valeur, remplissage);
CREATE TABLE IF NOT EXISTS TraConsolideePrec (numero, libelle, valeur, remplissage);
CREATE TABLE IF NOT EXISTS StaArchive (finess_geo, num_fichier, num_statut, libelle, extra);
CREATE TABLE IF NOT EXISTS StaInterface (finess_geo, num_fichier, num_statut, libelle, extra);
CREATE TABLE IF NOT EXISTS StaConsolideePrec (finess_geo, num_fichier, num_statut, libelle, extra);
CREATE TABLE IF NOT EXISTS RsaArchiveComp (finess_geo, num_Rsa);
CREATE TABLE IF NOT EXISTS RsaInterfaceComp (finess_geo, num_Rsa);
CREATE TABLE IF NOT EXISTS RsaConsolideePrecComp (finess_geo, num_Rsa);
CREATE TABLE IF NOT EXISTS AnoArchiveComp (finess_geo, num_Rsa, code_ano, gravite_ano, codeQualite, indGravite5661, deceesJusqu48h);
CREATE TABLE IF NOT EXISTS AnoInterfaceComp (finess_geo, num_Rsa, code_ano, gravite_ano, codeQualite, indGravite5661, deceesJusqu48h);
CREATE TABLE IF NOT EXISTS AnoConsolideePrecComp (finess_geo, num_Rsa, code_ano, gravite_ano, codeQualite, indGravite5661, deceesJusqu48h);
CREATE TABLE IF NOT EXISTS LegArchive (finess_geo, num_Rsa, num_erreur, gravite, nb_libelle, libelle);
CREATE TABLE IF NOT EXISTS LegInterface (finess_geo, num_Rsa, num_erreur, gravite, nb_libelle, libelle);
CREATE TABLE IF NOT EXISTS LegConsolideePrec (finess_geo, num_Rsa, num_erreur, gravite, nb_libelle, libelle);
CREATE TABLE IF NOT EXISTS RssArchive (num_rss, ligne);
CREATE TABLE IF NOT EXISTS RssInterface (num_rss, ligne);
CREATE TABLE IF NOT EXISTS RssConsolideePrec (num_rss, ligne);

-- GENRSA, ImportFichiersFichComp : fichiers de comparaison des fichiers complémentaires (Resource.TableFicComp*)
CREATE TABLE IF NOT EXISTS MedArchiveComp (finess_geo, num_Rsa);
CREATE TABLE IF NOT EXISTS MedInterfaceComp (finess_geo, num_Rsa);
CREATE TABLE IF NOT EXISTS MedConsolideePrecComp (finess_geo, num_Rsa);
CREATE TABLE IF NOT EXISTS DmiArchiveComp (finess_geo, num_Rsa);
CREATE TABLE IF NOT EXISTS DmiInterfaceComp (finess_geo, num_Rsa);
CREATE TABLE IF NOT EXISTS DmiConsolideePrecComp (finess_geo, num_Rsa);
CREATE TABLE IF NOT EXISTS POArchiveComp (finess_geo, num_Rsa);
CREATE TABLE IF NOT EXISTS POInterfaceComp (finess_geo, num_Rsa);
CREATE TABLE IF NOT EXISTS POConsolideePrecComp (finess_geo, num_Rsa);
CREATE TABLE IF NOT EXISTS PIEArchiveComp (finess_geo, num_Rsa);
CREATE TABLE IF NOT EXISTS PIEInterfaceComp (finess_geo, num_Rsa);
CREATE TABLE IF NOT EXISTS PIEConsolideePrecComp (finess_geo, num_Rsa);
CREATE TABLE IF NOT EXISTS DiapArchiveComp (finess_geo, num_Rsa);
CREATE TABLE IF NOT EXISTS DiapInterfaceComp (finess_geo, num_Rsa);
CREATE TABLE IF NOT EXISTS DiapConsolideePrecComp (finess_geo, num_Rsa);
CREATE TABLE IF NOT EXISTS MedAtuArchiveComp (finess_geo, num_Rsa);
CREATE TABLE IF NOT EXISTS MedAtuInterfaceComp (finess_geo, num_Rsa);
CREATE TABLE IF NOT EXISTS MedAtuConsolideePrecComp (finess_geo, num_Rsa);
CREATE TABLE IF NOT EXISTS MedThromboArchiveComp (finess_geo, num_Rsa);
CREATE TABLE IF NOT EXISTS MedThromboInterfaceComp (finess_geo, num_Rsa);
CREATE TABLE IF NOT EXISTS MedThromboConsolideePrecComp (finess_geo, num_Rsa);
CREATE TABLE IF NOT EXISTS OrpArchiveComp (finess_geo, num_Rsa);
CREATE TABLE IF NOT EXISTS OrpInterfaceComp (finess_geo, num_Rsa);
CREATE TABLE IF NOT EXISTS OrpConsolideePrecComp (finess_geo, num_Rsa);

-- PREFACE, ImporterFichierNoEntreeNoLigneMontants : listes noEntree/noLigne/montants (paramSQLite.Tables)
CREATE TABLE IF NOT EXISTS NoEntreeNoLigneMontantsArchive (finess_geo, num_facture_rsa, nb_no_entree, liste_num_rsa, NumPmsi, IdRss, NoLigne, TypeSegment, Finess);
CREATE TABLE IF NOT EXISTS NoEntreeNoLigneMontantsComplet (finess_geo, num_facture_rsa, nb_no_entree, liste_num_rsa, NumPmsi, IdRss, NoLigne, TypeSegment, Finess);
CREATE TABLE IF NOT EXISTS NoEntreeNoLigneMontantsNouveaux (finess_geo, num_facture_rsa, nb_no_entree, liste_num_rsa, NumPmsi, IdRss, NoLigne, TypeSegment, Finess);
CREATE TABLE IF NOT EXISTS NoEntreeNoLigneMontantsModifies (finess_geo, num_facture_rsa, nb_no_entree, liste_num_rsa, NumPmsi, IdRss, NoLigne, TypeSegment, Finess);
";
    }
}
