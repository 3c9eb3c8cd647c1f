/*
 * Copies a range of months from three possible source sets (archived backups, the current
 * interface tables, or a transmitted consolidated backup) into shared SQLite tables, tagging each
 * copied row with a one-letter origin. The entry method reads the current period from Moteur and
 * three backup flags, splits the year into months before and from that period, and calls the
 * per-period dispatcher once or twice. The dispatcher fills the RSA table first, indexes its
 * source RSA table, then runs the queries that filter against that RSA table, and finally the
 * complementary-file copies. Every insert method opens its own connection, reports failures in a
 * warning box and returns false instead of throwing, so the callers continue after a failed table.
 */
using Quatevia.Common.ePmsiInfo;
using Quatevia.ePOP3;
using Quatevia.Pmsi.Commun;
using Quatevia.Pmsi.Exceptions;
using Quatevia.Pmsi.Lamda.Donnees;
using Quatevia.Pmsi.Utils;
using System;
using System.Data.SQLite;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Quatevia.Pmsi.Lamda.Metier.Genrsa.Consolidation
{
    /// <summary>
    /// Stateless helper: all members are static, and the only shared inputs are Moteur's period and
    /// flags and the connection path in paramSQLite.
    /// </summary>
    public class MajTablesConsolidees
    {
        /// <summary>
        /// Picks the source for each month range, then builds the indexes through
        /// CreerTablesConsolidees.CreationIndexTablesConsolidees. The boolean results of the
        /// per-period calls are not read, so the method returns true as long as nothing throws
        /// here. That includes runs where a single table insert failed and already showed its own
        /// warning. It returns false only when the period cannot be converted, when reading Moteur
        /// fails, or when index creation throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool InsertionTablesConsolidees()
        {
            try
            {
                // The period is the first month taken from the current run; every later range is
                // split around it. A value that is not an integer makes Convert.ToInt32 throw,
                // which lands in the catch below.
                int PeriodeDebutConsolidee = System.Convert.ToInt32(Moteur.ChainePeriode);

                /// cas de la période 1
                if (PeriodeDebutConsolidee <= 1)
                {
                    // A period of 1 or less has no earlier months, so the interface tables supply
                    // the whole year, months 1 to 12.
                    InsertionTablesConsolideesParPeriode(1, 12, Constants.TypeSourceData.Interface);
                }
                ///cas d'un PMSI.EXE en mois 2 minimum
                else if (PeriodeDebutConsolidee > 1 && Moteur.BooleenSauvConsolideeTransmise && Moteur.BooleenSauvConsolideeExiste && Moteur.BooleenSignatureSauvConsolideeCorrecte)
                {
                    // Only when a consolidated backup was transmitted, is present and has a
                    // correct signature do the earlier months come from it. For example, with a
                    // period of 4, months 1–3 are tagged "C" and months 4–12 come from the
                    // interface tables tagged "I".
                    InsertionTablesConsolideesParPeriode(1, PeriodeDebutConsolidee - 1, Constants.TypeSourceData.Consolide);
                    InsertionTablesConsolideesParPeriode(PeriodeDebutConsolidee, 12, Constants.TypeSourceData.Interface);
                }
                ///cas d'un PMSI.EXE en mois 2 minimum mais avec soit pas de sauvegarde consolidee transmise ; soit une sauvegarde consolidee transmise mais absente ; soit une sauvegarde consolidee avec une signature incorrecte      
                else if (PeriodeDebutConsolidee > 1 && Moteur.BooleenSauvConsolideeTransmise && (!Moteur.BooleenSauvConsolideeExiste || !Moteur.BooleenSignatureSauvConsolideeCorrecte) || !Moteur.BooleenSauvConsolideeTransmise)
                {
                    // Because && binds tighter than ||, this branch reads as (transmitted but
                    // absent or badly signed) or not transmitted at all. Together with the branch
                    // above, it covers every case with a period above 1. The earlier months then
                    // fall back to the archived backups, tagged "A".
                    InsertionTablesConsolideesParPeriode(1, PeriodeDebutConsolidee - 1, Constants.TypeSourceData.Archive);
                    InsertionTablesConsolideesParPeriode(PeriodeDebutConsolidee, 12, Constants.TypeSourceData.Interface);
                }

                ///pour finir on créé les index sur chaque table

                CreerTablesConsolidees.CreationIndexTablesConsolidees();
            }
            catch (Exception excInsertionTablesConsolidees)
            {
                // Builds the text shown to the user: a fixed heading, a line break, the exception
                // message, and a trailing line break.
                string nouveauMessage = string.Format("Erreur insertion tables{0}{1} {0}", Environment.NewLine, excInsertionTablesConsolidees.Message);

                // The warning box is modal, so the call blocks until the user closes it.
                MessageBox.Show(nouveauMessage, "Consolidation des sauvegardes p11, u11 et p12 archivées", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return false;
            }

            // Reached after the index creation, whatever the individual insert methods returned.
            return true;
        }

        /// <summary>
        /// Runs the same sequence of inserts against one of three families of source tables, chosen
        /// by Source, for months moisDebut through moisFin inclusive. An enum value not handled by
        /// the switch copies nothing and still returns true. The results of the individual insert
        /// methods are ignored, so this method returns false only if something throws outside them,
        /// such as the index creation call.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static bool InsertionTablesConsolideesParPeriode(int moisDebut, int moisFin, Constants.TypeSourceData Source)
        {
            try
            {
                // The first letter of the enum name is the origin tag written into every copied
                // row: Archive gives "A", Interface gives "I" and Consolide gives "C".
                string prefixe = Source.ToString().Substring(0, 1);

                // In each branch the RSA copy runs first and its source table is indexed next,
                // because the TRA, STA, LEG and RSS copies all query that same RSA table through
                // an EXISTS subquery on Ie, Tid, Adm, Mois and Annee.
                switch (Source)
                {
                    case Constants.TypeSourceData.Archive:
                        {
                            // The RSA rows of the archived set go into InterfacageArs, the table
                            // that the later copies do not reference.
                            InsertionTablesConsolideesRsa(moisDebut, moisFin, "ConsolRsaArchivees", prefixe);
                            // The index is placed on the archived RSA source table, the same table
                            // named as nomTableRsa in the next three calls and in the RSS call.
                            CreerTablesConsolidees.CreerIndexTableRsaConsolidee("ConsolRsaArchivees");
                            InsertionTablesConsolideesTra(moisDebut, moisFin, "ConsolTraArchivees", "ConsolRsaArchivees", prefixe);
                            InsertionTablesConsolideesSta(moisDebut, moisFin, "ConsolStaArchivees", "ConsolRsaArchivees", prefixe);
                            InsertionTablesConsolideesLeg(moisDebut, moisFin, "ConsolLegArchivees", "ConsolRsaArchivees", prefixe);
                            // Anomaly rows are copied without the RSA filter, so this call does
                            // not depend on the index built above.
                            InsertionTablesConsolideesAno(moisDebut, moisFin, "ConsolAnoArchivees", prefixe);
                            InsertionTablesConsolideesRss(moisDebut, moisFin, "ConsolRssArchivees", "ConsolRsaArchivees", prefixe);
                            // For complementary files the first name is the table read and the
                            // second is the table written.
                            InsertionTablesConsolideesFichComp(moisDebut, moisFin, "ConsolA2aArchivees", "ConsolA2AArchivees", prefixe);
                            InsertionTablesConsolideesFichComp(moisDebut, moisFin, "ConsolByaeArchivees", "ConsolBYAEArchivees", prefixe);
                            InsertionTablesConsolideesFichComp(moisDebut, moisFin, "ConsolMdaArchivees", "ConsolMDAArchivees", prefixe);
                            InsertionTablesConsolideesFichComp(moisDebut, moisFin, "ConsolMeaArchivees", "ConsolMEAArchivees", prefixe);
                            InsertionTablesConsolideesFichComp(moisDebut, moisFin, "ConsolRhaArchivees", "ConsolRHAArchivees", prefixe);
                            InsertionTablesConsolideesFichComp(moisDebut, moisFin, "ConsolRdaArchivees", "ConsolRDAArchivees", prefixe);
                            InsertionTablesConsolideesFichComp(moisDebut, moisFin, "ConsolRufArchivees", "ConsolRUFArchivees", prefixe);
                            InsertionTablesConsolideesFichComp(moisDebut, moisFin, "ConsolTlaArchivees", "ConsolTLAArchivees", prefixe);
                            InsertionTablesConsolideesFichComp(moisDebut, moisFin, "ConsolUmaArchivees", "ConsolUMAArchivees", prefixe);
                            InsertionTablesConsolideesFichComp(moisDebut, moisFin, "ConsolBdmArchivees", "ConsolBDMArchivees", prefixe);
                            break;
                        }
                    // Same order of steps as the archive branch, reading the interface tables,
                    // with origin tag "I".
                    case Constants.TypeSourceData.Interface:
                        {
                            InsertionTablesConsolideesRsa(moisDebut, moisFin, "ConsolRsaInterface", prefixe);
                            CreerTablesConsolidees.CreerIndexTableRsaConsolidee("ConsolRsaInterface");
                            InsertionTablesConsolideesTra(moisDebut, moisFin, "ConsolTraInterface", "ConsolRsaInterface", prefixe);
                            InsertionTablesConsolideesSta(moisDebut, moisFin, "ConsolStaInterface", "ConsolRsaInterface", prefixe);
                            InsertionTablesConsolideesLeg(moisDebut, moisFin, "ConsolLegInterface", "ConsolRsaInterface", prefixe);
                            InsertionTablesConsolideesAno(moisDebut, moisFin, "ConsolAnoInterface", prefixe);
                            InsertionTablesConsolideesRss(moisDebut, moisFin, "ConsolRssInterface", "ConsolRsaInterface", prefixe);
                            InsertionTablesConsolideesFichComp(moisDebut, moisFin, "ConsolA2aInterface", "ConsolA2aInterface", prefixe);
                            InsertionTablesConsolideesFichComp(moisDebut, moisFin, "ConsolByaeInterface", "ConsolByaeInterface", prefixe);
                            InsertionTablesConsolideesFichComp(moisDebut, moisFin, "ConsolMdaInterface", "ConsolMdaInterface", prefixe);
                            InsertionTablesConsolideesFichComp(moisDebut, moisFin, "ConsolMeaInterface", "ConsolMeaInterface", prefixe);
                            InsertionTablesConsolideesFichComp(moisDebut, moisFin, "ConsolRhaInterface", "ConsolRhaInterface", prefixe);
                            InsertionTablesConsolideesFichComp(moisDebut, moisFin, "ConsolRdaInterface", "ConsolRdaInterface", prefixe);
                            InsertionTablesConsolideesFichComp(moisDebut, moisFin, "ConsolRufInterface", "ConsolRufInterface", prefixe);
                            InsertionTablesConsolideesFichComp(moisDebut, moisFin, "ConsolTlaInterface", "ConsolTlaInterface", prefixe);
                            InsertionTablesConsolideesFichComp(moisDebut, moisFin, "ConsolUmaInterface", "ConsolUmaInterface", prefixe);
                            InsertionTablesConsolideesFichComp(moisDebut, moisFin, "ConsolBdmInterface", "ConsolBdmInterface", prefixe);
                            break;
                        }
                    // Same order of steps, reading the tables that hold the consolidated backup
                    // currently being processed, with origin tag "C".
                    case Constants.TypeSourceData.Consolide:
                        {
                            InsertionTablesConsolideesRsa(moisDebut, moisFin, "ConsolEnCoursSauvRsa", prefixe);
                            CreerTablesConsolidees.CreerIndexTableRsaConsolidee("ConsolEnCoursSauvRsa");
                            InsertionTablesConsolideesTra(moisDebut, moisFin, "ConsolEnCoursSauvTra", "ConsolEnCoursSauvRsa", prefixe);
                            InsertionTablesConsolideesSta(moisDebut, moisFin, "ConsolEnCoursSauvSta", "ConsolEnCoursSauvRsa", prefixe);
                            InsertionTablesConsolideesLeg(moisDebut, moisFin, "ConsolEnCoursSauvLeg", "ConsolEnCoursSauvRsa", prefixe);
                            InsertionTablesConsolideesAno(moisDebut, moisFin, "ConsolEnCoursSauvAno", prefixe);
                            InsertionTablesConsolideesRss(moisDebut, moisFin, "ConsolEnCoursSauvRss", "ConsolEnCoursSauvRsa", prefixe);
                            InsertionTablesConsolideesFichComp(moisDebut, moisFin, "ConsolEnCoursSauvA2a", "ConsolEnCoursSauvA2a", prefixe);
                            InsertionTablesConsolideesFichComp(moisDebut, moisFin, "ConsolEnCoursSauvByae", "ConsolEnCoursSauvByae", prefixe);
                            InsertionTablesConsolideesFichComp(moisDebut, moisFin, "ConsolEnCoursSauvMda", "ConsolEnCoursSauvMda", prefixe);
                            InsertionTablesConsolideesFichComp(moisDebut, moisFin, "ConsolEnCoursSauvMea", "ConsolEnCoursSauvMea", prefixe);
                            InsertionTablesConsolideesFichComp(moisDebut, moisFin, "ConsolEnCoursSauvRha", "ConsolEnCoursSauvRha", prefixe);
                            InsertionTablesConsolideesFichComp(moisDebut, moisFin, "ConsolEnCoursSauvRda", "ConsolEnCoursSauvRda", prefixe);
                            InsertionTablesConsolideesFichComp(moisDebut, moisFin, "ConsolEnCoursSauvRuf", "ConsolEnCoursSauvRuf", prefixe);
                            InsertionTablesConsolideesFichComp(moisDebut, moisFin, "ConsolEnCoursSauvTla", "ConsolEnCoursSauvTla", prefixe);
                            InsertionTablesConsolideesFichComp(moisDebut, moisFin, "ConsolEnCoursSauvUma", "ConsolEnCoursSauvUma", prefixe);
                            InsertionTablesConsolideesFichComp(moisDebut, moisFin, "ConsolEnCoursSauvBdm", "ConsolEnCoursSauvBdm", prefixe);
                            break;

                        }
                }
            }
            catch (Exception excInsertionTablesConsolideesParPeriode)
            {
                // The catch is reached only by exceptions raised outside the insert methods, since
                // each of them catches its own.
                string nouveauMessage = string.Format("Erreur insertion tables{0}{1} {0}", Environment.NewLine, excInsertionTablesConsolideesParPeriode.Message);

                MessageBox.Show(nouveauMessage, "Consolidation des sauvegardes p11, u11 et p12 archivées", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return false;
            }

            // A true result does not mean that every table was copied; failed inserts have already
            // reported themselves through their own warning boxes.
            return true;
        }

        /// <summary>
        /// Appends to InterfacageArs every row of nomTable whose Mois lies between moisDebut and
        /// moisFin, with TypeOrigine prepended as the Origine column. It returns false after
        /// showing a warning if opening the database or running the statement fails.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static bool InsertionTablesConsolideesRsa(int moisDebut, int moisFin, string nomTable, string TypeOrigine)
        {
            SQLiteConnection sqliteconnection = null;
            SQLiteCommand cmd = null;

            try
            {
                // Each insert method builds its own connection from the path held in
                // paramSQLite.ConnectionSQLite.
                string connectionSQLITE = "data source=" + paramSQLite.ConnectionSQLite;
                sqliteconnection = new SQLiteConnection(connectionSQLITE);
                sqliteconnection.Open();
                cmd = sqliteconnection.CreateCommand();

                string table = "InterfacageArs";
                // The target column list and the selected columns below are matched by position,
                // not by name. For example, the source column Dmsj lands in Dms. Any column added
                // to one list must be added to the other at the same place.
                string Requete = "INSERT INTO " + table + "(Origine,Annee,Ie,Tid,Adm,Mois,Igs2,Gestion,Ghm,Dp,Duree,Ngap,Nombre_Ghs,Prix_Ghs,Forfait,Sejhmd,Exb_Exh,Medic,Anap,Anas,Hmlsm,Hmlsmtot,Ghmbase,Dms,Dmh,Borneminhospi,Borneseuilhaut,Top_Sejhm,Ghss,Nbjsoins,Nb_Ghs_Normal,Tarif_Ghs_Normal,Forfait_Normal,Borneseuilbas,Dmsbase,Top_Dmst,Gravite,Depgenplav,Banconatifs,Molecules,Stentsactifs,Unitelmhaut,Unitelmbas,Unitelmtot,Ghj,Supmedrhs24,Supinterm24,Minohos24,Minohosj1_j2,Minopsyhos,Minorepriiv,Supscissile24,Minoscissile24,Hmldee,Hmlpsy,Hmlcoef,Hmlmed,Hmlsupmedj,Dmstransfert,Coefri_Dms,Coefri_Dmh)" + " SELECT ";
                string Requete1 = " @Origine , ";
                string Requete2 = "annee,Ie,Tid,Adm,Mois,Igs2,Gestion,Ghm,Dp,Duree,Ngap,Nombre_Ghs,Prix_Ghs,Forfait,Sejhmd,Exb_Exh,Medic,Anap,Anas,Hmlsm,Hmlsmtot,Ghmbase,Dmsj,Dmh,Borneminhospi,Borneseuilhaut,Top_Sejhm,Ghss,Nbjsoins,Nb_Ghs_Normal,Tarif_Ghs_Normal,Forfait_Normal,Borneseuilbas,Dmsbase,Top_Dmst,Gravite,Depgenplav,Banconatifs,Molecules,Stentsactifs,Unitelmhaut,Unitelmbas,Unitelmtot,Ghj,Supmedrhs24,Supinterm24,Minohos24,Minohosj1_j2,Minopsyhos,Minorepriiv,Supscissile24,Minoscissile24,Hmldee,Hmlpsy,Hmlcoef,Hmlmed,Hmlsupmedj,Dmstransfert,Coefri_Dms,Coefri_Dmh";
                Requete = Requete + Requete1 + Requete2;
                string Requete3 = " FROM ";
                string Requete4 = " WHERE ";
                string Requete5 = "  Mois ";
                // The month bounds are written into the SQL as integers, and BETWEEN includes both
                // ends: 1 and 3 select months 1, 2 and 3. If moisDebut is greater than moisFin, no
                // rows are copied and no error is raised.
                string Requete6 = " Between " + moisDebut + " And " + moisFin;
                Requete = Requete + Requete3 + nomTable + Requete4 + Requete5 + Requete6;
                cmd.CommandText = Requete;
                // Only the origin value is passed as a parameter; the table names come from the
                // string literals chosen by the dispatcher.
                cmd.Parameters.AddWithValue("@Origine", TypeOrigine);
                // The statement is INSERT … SELECT, so the copy runs entirely inside SQLite and
                // the number of affected rows is not read.
                cmd.ExecuteNonQuery();
            }
            catch (Exception exc)
            {
                string nouveauMessage = string.Format("Erreur inintégrée{0}{1} {0}", Environment.NewLine, exc.Message);
                MessageBox.Show(nouveauMessage, "InterfacageArs", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Appends rows of nomTable to InterfacageArseqtra for the month range, but only rows that
        /// have a matching RSA row in nomTableRsa. The match requires equal Ie, Tid, Adm, Mois and
        /// Annee. This relies on the RSA source table named by the dispatcher.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static bool InsertionTablesConsolideesTra(int moisDebut, int moisFin, string nomTable, string nomTableRsa, string TypeOrigine)
        {
            SQLiteConnection sqliteconnection = null;
            SQLiteCommand cmd = null;

            try
            {
                string connectionSQLITE = "data source=" + paramSQLite.ConnectionSQLite;
                sqliteconnection = new SQLiteConnection(connectionSQLITE);
                sqliteconnection.Open();
                cmd = sqliteconnection.CreateCommand();

                string table = "InterfacageArseqtra";
                string Requete = "INSERT INTO " + table + "(Origine,Annee,Ie,Tid,Adm,Mois,Gestion,Ghm,Duree,Ngap,Prixcmd,Nombre_Ghs,Prix_Ghs,Forfait,Sejhmd,Exb_Exh,Medic,Anap,Anas,Hmlsm,Ghmbase,Top_Sejhm,Ghss,Nbjsoins,Nb_Ghs_Normal,Tarif_Ghs_Normal,Forfait_Normal,Gravite,Depgenplav,Banconatifs,Molecules,Stentsactifs,Ghj,Nbseancesdial,Hmldee,Hmlpsy,Supmedrhs24,Supinterm24,Minoscissile24,Supscissile24,Minohos24,Minohosj1_j2,Minopsyhos,Minorepriiv,Hmlcoef,Ghmsg,Hmlmed,Hmlsupmedj,Messptour,Forfait_Mtn,Abttrans,Coeftr,Forfattr,Supscissile12,Minoscissile12,Coefri_Dms,Coefri_Dmh)" + "SELECT ";

                string Requete1 = " @Origine , ";
                string Requete2 = "annee,Ie,Tid,Adm,Mois,Gestion,Ghm,Duree,Ngap,Prixcmd,Nombre_Ghs,Prix_Ghs,Forfait,Sejhmd,Exb_Exh,Medic,Anap,Anas,Hmlsm,Ghmbase,Top_Sejhm,Ghss,Nbjsoins,Nb_Ghs_Normal,Tarif_Ghs_Normal,Forfait_Normal,Gravite,Depgenplav,Banconatifs,Molecules,Stentsactifs,Ghj,Nbseancesdial,Hmldee,Hmlpsy,Supmedrhs24,Supinterm24,Minoscissile24,Supscissile24,Minohos24,Minohosj1_j2,Minopsyhos,Minorepriiv,Hmlcoef,Ghmsg,Hmlmed,Hmlsupmedj,Messptour,Forfait_Mtn,Abttrans,Coeftr,Forfattr,Supscissile12,Minoscissile12,Coefri_Dms,Coefri_Dmh";


                Requete = Requete + Requete1 + Requete2;

                string Requete3 = " FROM ";
                string Requete4 = " WHERE ";
                string Requete5 = " Mois ";
                string Requete6 = " Between " + moisDebut + " And " + moisFin;
                // The source table is given the alias Source so the correlated subquery can refer
                // to its columns.
                Requete = Requete + Requete3 + nomTable + " Source" + Requete4;
                // Each source row is kept only if at least one row in the RSA table shares all
                // five key columns. Any number of matching RSA rows gives a single copy, because
                // EXISTS only tests presence. The fragment ends with AND, and the leading space in
                // Requete5 keeps it apart from Mois.
                Requete = Requete + "EXISTS (SELECT 1 FROM " + nomTableRsa + " Rsa WHERE Rsa.Ie = Source.Ie AND Rsa.Tid = Source.Tid AND Rsa.Adm = Source.Adm AND Rsa.Mois = Source.Mois AND Rsa.Annee = Source.Annee) AND";
                // The outer Mois refers to Source, since the subquery is already closed. A
                // generated statement ends like "…Annee) AND Mois  Between 1 And 3;".
                Requete = Requete + Requete5 + Requete6 + ";";
                cmd.CommandText = Requete;
                cmd.Parameters.AddWithValue("@Origine", TypeOrigine);
                cmd.ExecuteNonQuery();
            }
            catch (Exception exc)
            {
                string nouveauMessage = string.Format("Erreur inintégrée{0}{1} {0}", Environment.NewLine, exc.Message);
                MessageBox.Show(nouveauMessage, "InterfacageArs", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Copies rows into InterfacageArsStatut with the same RSA key filter and month range as
        /// the TRA copy, using the shorter column list of this table.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static bool InsertionTablesConsolideesSta(int moisDebut, int moisFin, string nomTable, string nomTableRsa, string TypeOrigine)
        {
            SQLiteConnection sqliteconnection = null;
            SQLiteCommand cmd = null;

            try
            {
                string connectionSQLITE = "data source=" + paramSQLite.ConnectionSQLite;
                sqliteconnection = new SQLiteConnection(connectionSQLITE);
                sqliteconnection.Open();
                cmd = sqliteconnection.CreateCommand();

                string table = "InterfacageArsStatut";
                // The target columns follow Origine in the same order as the selected columns
                // after @Origine. Annee is selected as "annee", which SQLite resolves without
                // regard to case.
                string Requete = "INSERT INTO " + table + "(Origine,Annee," + "Ie,Tid,Adm,Mois" + ",Gestion" + ",Ghm" + ",Duree" + ",Age" + ",Posp" + ",Agegestationnel" + ",Ngap" + ",Argument" + ")";

                string Requete1 = "SELECT ";
                string Requete2 = " @Origine , annee," + "Ie,Tid,Adm,Mois" + ",Gestion" + ",Ghm" + ",Duree" + ",Age" + ",Posp" + ",Agegestationnel" + ",Ngap" + ",Argument" + "";
                Requete = Requete + Requete1 + Requete2;

                string Requete3 = " FROM ";
                string Requete4 = " WHERE ";
                string Requete5 = " Mois ";
                string Requete6 = " Between " + moisDebut + " And " + moisFin;
                Requete = Requete + Requete3 + nomTable + " Source" + Requete4;
                Requete = Requete + "EXISTS (SELECT 1 FROM " + nomTableRsa + " Rsa WHERE Rsa.Ie = Source.Ie AND Rsa.Tid = Source.Tid AND Rsa.Adm = Source.Adm AND Rsa.Mois = Source.Mois AND Rsa.Annee = Source.Annee) AND";
                Requete = Requete + Requete5 + Requete6 + ";";
                cmd.CommandText = Requete;
                cmd.Parameters.AddWithValue("@Origine", TypeOrigine);
                cmd.ExecuteNonQuery();
            }
            catch (Exception exc)
            {
                string nouveauMessage = string.Format("Erreur intégrée{0}{1} {0}", Environment.NewLine, exc.Message);
                MessageBox.Show(nouveauMessage, "InterfacageArsStatut", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Copies rows into InterfacageArslegeres, again keeping only rows whose five key columns
        /// match a row of the RSA table, within the month range.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static bool InsertionTablesConsolideesLeg(int moisDebut, int moisFin, string nomTable, string nomTableRsa, string TypeOrigine)
        {
            SQLiteConnection sqliteconnection = null;
            SQLiteCommand cmd = null;

            try
            {
                string connectionSQLITE = "data source=" + paramSQLite.ConnectionSQLite;
                sqliteconnection = new SQLiteConnection(connectionSQLITE);
                sqliteconnection.Open();
                cmd = sqliteconnection.CreateCommand();

                // The trailing space in the table name is harmless, because the column list in
                // parentheses follows it directly.
                string table = "InterfacageArslegeres ";
                string Requete = "INSERT INTO " + table + "(Origine,Annee," + "Ie,Tid,Adm,Mois" + ",Gestion" + ",Ghm" + ",Duree" + ",Ngap" + ",Argument )";
                string Requete1 = " SELECT ";
                string Requete2 = "@Origine , annee," + "Ie,Tid,Adm,Mois" + ",Gestion" + ",Ghm" + ",Duree" + ",Ngap" + ",Argument";
                Requete = Requete + Requete1 + Requete2;

                string Requete3 = " FROM ";
                string Requete4 = " WHERE ";
                string Requete5 = " Mois ";
                string Requete6 = " Between " + moisDebut + " And " + moisFin;
                Requete = Requete + Requete3 + nomTable + " Source" + Requete4;
                Requete = Requete + "EXISTS (SELECT 1 FROM " + nomTableRsa + " Rsa WHERE Rsa.Ie = Source.Ie AND Rsa.Tid = Source.Tid AND Rsa.Adm = Source.Adm AND Rsa.Mois = Source.Mois AND Rsa.Annee = Source.Annee) AND";
                Requete = Requete + Requete5 + Requete6 + ";";
                cmd.CommandText = Requete;
                cmd.Parameters.AddWithValue("@Origine", TypeOrigine);
                cmd.ExecuteNonQuery();
            }
            catch (Exception exc)
            {
                string nouveauMessage = string.Format("Erreur non intégrée{0}{1} {0}", Environment.NewLine, exc.Message);
                MessageBox.Show(nouveauMessage, "InterfacageArslegeres", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Copies rows into InterfacageArsareas for the month range. Unlike the TRA, STA, LEG and
        /// RSS copies it has no RSA filter, so every row of nomTable in the range is taken.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static bool InsertionTablesConsolideesAno(int moisDebut, int moisFin, string nomTable, string TypeOrigine)
        {
            SQLiteConnection sqliteconnection = null;
            SQLiteCommand cmd = null;

            try
            {
                string connectionSQLITE = "data source=" + paramSQLite.ConnectionSQLite;
                sqliteconnection = new SQLiteConnection(connectionSQLITE);
                sqliteconnection.Open();
                cmd = sqliteconnection.CreateCommand();

                string table = "InterfacageArsareas";
                string Requete = "INSERT INTO " + table + "(Origine,Annee,Ie,Tid,Adm,Mois,Gestion,Ghm,Duree,Ngap,Argument )";

                string Requete1 = " SELECT ";

                string Requete2 = "@Origine , annee,Ie,Tid,Adm,Mois,Gestion,Ghm,Duree,Ngap,Argument";
                Requete = Requete + Requete1 + Requete2;

                string Requete3 = " FROM ";
                string Requete4 = " WHERE ";
                string Requete5 = "  Mois ";
                string Requete6 = " Between " + moisDebut + " And " + moisFin;
                // The WHERE clause holds only the month range; Requete5 starts with a space so
                // that WHERE and Mois stay separated.
                Requete = Requete + Requete3 + nomTable + Requete4 + Requete5 + Requete6;

                cmd.CommandText = Requete;
                cmd.Parameters.AddWithValue("@Origine", TypeOrigine);
                cmd.ExecuteNonQuery();
            }
            catch (Exception exc)
            {
                string nouveauMessage = string.Format("Erreur non intégrée{0}{1} {0}", Environment.NewLine, exc.Message);
                MessageBox.Show(nouveauMessage, "InterfacageArsAreas", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Copies rows into InterfacageArsreas with the same RSA key filter as the TRA copy, so
        /// only rows whose Ie, Tid, Adm, Mois and Annee match an RSA row in nomTableRsa are kept.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static bool InsertionTablesConsolideesRss(int moisDebut, int moisFin, string nomTable, string nomTableRsa, string TypeOrigine)
        {
            SQLiteConnection sqliteconnection = null;
            SQLiteCommand cmd = null;

            try
            {
                string connectionSQLITE = "data source=" + paramSQLite.ConnectionSQLite;
                sqliteconnection = new SQLiteConnection(connectionSQLITE);
                sqliteconnection.Open();
                cmd = sqliteconnection.CreateCommand();

                string table = "InterfacageArsreas";
                string Requete = "INSERT INTO " + table + "(Origine,Annee,Ie,Tid,Adm,Mois,Gestion,Version,Ghm,Typehosp,Dureereas,Argument)";

                string Requete1 = " SELECT ";

                string Requete2 = " @Origine , annee,Ie,Tid,Adm,Mois,Gestion,Version,Ghm,Typehosp,Dureereas,Argument";
                Requete = Requete + Requete1 + Requete2;
                string Requete3 = " FROM ";
                string Requete4 = " WHERE ";
                string Requete5 = " Mois ";
                string Requete6 = " Between " + moisDebut + " And " + moisFin;
                Requete = Requete + Requete3 + nomTable + " Source" + Requete4;
                // The EXISTS test compares each source row with the RSA table for the same set, so
                // a row whose stay is absent from that RSA table for the same month and year is
                // skipped.
                Requete = Requete + "EXISTS (SELECT 1 FROM " + nomTableRsa + " Rsa WHERE Rsa.Ie = Source.Ie AND Rsa.Tid = Source.Tid AND Rsa.Adm = Source.Adm AND Rsa.Mois = Source.Mois AND Rsa.Annee = Source.Annee) AND";
                Requete = Requete + Requete5 + Requete6 + ";";
                cmd.CommandText = Requete;
                cmd.Parameters.AddWithValue("@Origine", TypeOrigine);
                cmd.ExecuteNonQuery();
            }
            catch (Exception exc)
            {
                string nouveauMessage = string.Format("Erreur non intégrée{0}{1} {0}", Environment.NewLine, exc.Message);
                MessageBox.Show(nouveauMessage, "InterfacageArsReas", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Copies every column of nomTableSource into nomTableDestination, with the origin tag
        /// added as an extra last value, for the month range. No column list is given, so the
        /// destination must have exactly the source's columns in the same order, followed by one
        /// more column. For example, a source of 10 columns requires a destination of 11.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static bool InsertionTablesConsolideesFichComp(int moisDebut, int moisFin, string nomTableSource, string nomTableDestination, string TypeOrigine)
        {
            SQLiteConnection sqliteconnection = null;
            SQLiteCommand cmd = null;

            try
            {
                string connectionSQLITE = "data source=" + paramSQLite.ConnectionSQLite;
                sqliteconnection = new SQLiteConnection(connectionSQLITE);
                sqliteconnection.Open();
                cmd = sqliteconnection.CreateCommand();

                // SELECT * expands in the source table's column order, and @Origine is appended
                // after the last one.
                string Requete = "INSERT INTO " + nomTableDestination + " SELECT * ,";
                string Requete1 = "@Origine" + " FROM ";
                Requete = Requete + Requete1 + nomTableSource;
                string Requete3 = " WHERE ";
                string Requete4 = " Mois ";
                // As in the other methods, both month bounds are included and are written into the
                // text rather than passed as parameters.
                string Requete6 = " Between " + moisDebut + " And " + moisFin;
                Requete = Requete + Requete3 + Requete4 + Requete6;
                cmd.CommandText = Requete;
                // The parameter name must match the @Origine placeholder written into the
                // statement above.
                cmd.Parameters.AddWithValue("@Origine", TypeOrigine);
                cmd.ExecuteNonQuery();
            }
            catch (Exception exc)
            {
                // On failure the same title as the entry method is used, so the warning does not
                // say which complementary table failed; only the exception message gives that
                // detail.
                string nouveauMessage = string.Format("Erreur non intégrée{0}{1} {0}", Environment.NewLine, exc.Message);
                MessageBox.Show(nouveauMessage, "Consolidation des sauvegardes p11, u11 et p12 archivées", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            // Reached when the statement ran without an exception, whether or not any rows matched
            // the month range.
            return true;
        }
    }
}
