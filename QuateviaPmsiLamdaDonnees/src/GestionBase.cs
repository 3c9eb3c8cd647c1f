/*
 * Loads text files into SQLite tables and rebuilds filtered copies of existing tables. Every
 * public method opens its own connection from ParametrageComp.serveurSQLite plus a paramSQLite
 * connection string, and closes it in finally, so calls share no state except the database file.
 * The import methods first empty the target table with an autocommitted delete. They then stream
 * the file line by line through one reused parameterized insert inside a transaction, and some
 * finish with text-rewriting updates; they rethrow every failure to the caller. CreationBase,
 * ImporterFichierNoEntreeNoLigneMontants and the Generer methods instead show a message box and
 * return false.
 */
using System;
using System.Linq;
using System.Text;
using System.Data.SQLite;
using System.IO;
using System.Windows.Forms;

namespace Quatevia.Pmsi.Lamda.Donnees
{
    /// <summary>
    /// The class holds only static methods and one constant, with no mutable static state, so its
    /// methods can be called in any order as long as the tables each one deletes from, drops or
    /// reads already exist.
    /// </summary>
    public class GestionBase
    {
        #region attributs statiques

        const string delimiteur = ";";

        #endregion

        #region méthodes publiques

        /// <summary>
        /// Creates the parametrage table and the tables of SchemaBase, and inserts the ChaineRechCMA
        /// row. It returns true only when every step succeeds. Any failure, including a parametrage table that already
        /// exists, is shown in a message box and gives false instead of an exception.
        /// </summary>
        public static bool CreationBase()
        {
            // Both locals start at null so the finally block can tell how far the method got
            // before a failure, and only release what was actually created.
            SQLiteConnection sql_con = null;
            SQLiteCommand sql_cmd = null;
            try
            {
                // CconnectionSQLiteNew is used only here; every other method in the class appends
                // ConnectionSQLite to the same server prefix.
                string connectionString = ParametrageComp.serveurSQLite + paramSQLite.CconnectionSQLiteNew;
                sql_con = new SQLiteConnection(connectionString);

                string nomTable = "parametrage";
               
                // Opening the connection is the first step that can fail on a bad path or locked
                // file; the exception then goes straight to the catch, and the method returns
                // false without having created anything.
                sql_con.Open();
                sql_cmd = sql_con.CreateCommand();

                // The statement has no if not exists, so a second call against the same database
                // throws here, before SchemaBase.Tables and the row insert are reached.
                sql_cmd.CommandText = "create table " + nomTable + " " +
                  "(Nom varchar(50), Valeur varchar(50))";
     
                sql_cmd.ExecuteNonQuery();

                // Tables que les imports remplissent et que les étapes des traitements relisent.
                sql_cmd.CommandText = SchemaBase.Tables;
                // This and the create table above run outside any transaction and commit at once,
                // so if a later step throws, the tables already created stay in the file while the
                // method still returns false.
                sql_cmd.ExecuteNonQuery();

                // The single insert is wrapped in a transaction; leaving the using block without
                // reaching Commit disposes the transaction and rolls the row back, while the
                // tables created above remain.
                using (SQLiteTransaction myTrx = sql_con.BeginTransaction())
                {
                    using (SQLiteCommand myCmd = sql_con.CreateCommand())
                    {
                        // The row name ChaineRechCMA is written as a literal in the SQL text and
                        // only its value goes through the parameter, which is set to the integer 0
                        // before execution.
                        SQLiteParameter param = new SQLiteParameter("@param");

                        myCmd.CommandText = "insert into " + nomTable + " (Nom, Valeur) values ('ChaineRechCMA' ,@param)";
                        myCmd.Parameters.Add(param);
                        param.Value = 0;
                        myCmd.ExecuteNonQuery();

                    }
                    myTrx.Commit();
                }
            
                sql_cmd.CommandText = "select* from  " + nomTable;
            
                sql_cmd.ExecuteNonQuery();

                return true;
            }
            catch (Exception ex)
            {
                // Only ex.Message is shown here; the inner exception and its stack trace are not
                // added, unlike the message built in GenererTableArchiveNoRssNoIdxComp.
                string mess = string.Format("Une erreur interne est survenue sur la lecture de la base de données {0}Message : {1}", Environment.NewLine, ex.Message);
                MessageBox.Show(mess, "Quatevia.Lamda.Gestion", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally 
            {
                // sql_con is non-null as soon as its constructor returns, so Close also runs when
                // Open itself threw; the command is disposed first because it was created from
                // that connection.
                if(sql_cmd != null) sql_cmd.Dispose();
                if(sql_con!=null) sql_con.Close();
            }

        }
        
        /// <summary>
        /// Replaces the contents of nomTable with a fixed-width file, one row per line, then
        /// rewrites characters in the valeur column. nomTable is concatenated into every statement,
        /// so it must name an existing table with the columns numero, libelle, valeur and
        /// remplissage. Failures reach the caller as exceptions, after finally has released the
        /// file and the connection.
        /// </summary>
        public static void ImporterFichierTra(string cheminFichierAImporter, string nomTable)
        {
            SQLiteConnection myConn = null;
            SQLiteCommand myCmd1 = null;
            StreamReader sr = null;
            try
            {
                string connectionString = ParametrageComp.serveurSQLite + paramSQLite.ConnectionSQLite;
                myConn = new SQLiteConnection(connectionString);
                myConn.Open();


                myCmd1 = myConn.CreateCommand();

                // The delete runs before BeginTransaction, so it commits on its own: if the import
                // fails afterwards, the table is left empty rather than restored to its previous
                // rows.
                myCmd1.CommandText = "delete from " + nomTable;
                myCmd1.ExecuteNonQuery();

                // All inserts share one transaction, so SQLite writes the whole file in a single
                // commit instead of one commit per line; an exception inside leaves the
                // transaction uncommitted, and none of this file's rows are kept.
                using(SQLiteTransaction myTrx = myConn.BeginTransaction())
                {
                    using(SQLiteCommand myCmd = myConn.CreateCommand())
                    {
                        // The reader is assigned to the outer variable so that finally can close
                        // it whichever line throws; it uses the system default encoding, so
                        // accented characters are decoded according to the machine's settings.
                        sr = new StreamReader(cheminFichierAImporter, Encoding.Default);

                        string ligne = string.Empty;
                        // variables
                        SQLiteParameter paramNum = new SQLiteParameter("@param1");
                        SQLiteParameter paramLibelle = new SQLiteParameter("@param2");
                        SQLiteParameter paramValeur = new SQLiteParameter("@param3");
                        SQLiteParameter paramRemplissage = new SQLiteParameter("@param4");

                        // Each parameter carries the name of its placeholder (@param1 to @param4:
                        // numero, libelle, valeur, remplissage), which is how SQLite binds it.
                        myCmd.CommandText = "insert into " + nomTable + " (" + "numero, libelle, valeur, remplissage" + ") values (@param1, @param2, @param3, @param4)";
                        myCmd.Parameters.Add(paramNum);
                        myCmd.Parameters.Add(paramLibelle);
                        myCmd.Parameters.Add(paramValeur);
                        myCmd.Parameters.Add(paramRemplissage);

                        // The assignment inside the condition reads one line per pass and ends at
                        // end of file; an empty file inserts nothing, but the table has still been
                        // emptied by the delete above.
                        while ((ligne = sr.ReadLine()) != null)
                        {
                            // Columns are fixed: characters 0 to 9 give numero, 10 to 29 libelle,
                            // 30 to 39 valeur and 40 to 59 remplissage. Every line must therefore
                            // be at least 60 characters long, or Substring throws
                            // ArgumentOutOfRangeException and the whole file's inserts roll back.
                            paramNum.Value = ligne.Substring(0, 10);
                            paramLibelle.Value = ligne.Substring(10, 20);
                            paramValeur.Value = Convert.ToDouble(ligne.Substring(30,10));
                            paramRemplissage.Value = ligne.Substring(40,20);
                            // The same command and parameter objects serve every line; only their
                            // Value properties change before each execution, and the command text
                            // is never rebuilt.
                            myCmd.ExecuteNonQuery();
                        }

                    }
                    myTrx.Commit();
                }
                // Both updates run after Commit and each commits on its own. Dots become commas
                // first, so that the dots produced by the second update are not turned into commas
                // as well: a stored 1.5 becomes 1,5, and only after that does every minus sign
                // become a dot.
                myCmd1.CommandText = "update " + nomTable + " set valeur=replace(valeur, '.', ',' )";
                myCmd1.ExecuteNonQuery();

                myCmd1.CommandText = "update " + nomTable + " set valeur=replace(valeur, '-', '.' )";
                myCmd1.ExecuteNonQuery();
                

            }
            catch
            {
                // The bare throw keeps the original stack trace; the finally block below still
                // closes the reader, disposes the command and closes the connection before the
                // exception leaves the method.
                throw;
            }
            finally
            {
                // Closing the reader releases the file handle even when the loop threw, so the
                // same file can be opened again afterwards.
                if (sr != null)
                {
                    sr.Close();
                }
                if(myCmd1 !=null) myCmd1.Dispose();
                if(myConn!=null) myConn.Close();
            }
        }

        /// <summary>
        /// Empties nomTable, then runs one insert per line of the file with the line's first two
        /// fields. nomTableSta is used only as text inside the statement, for the not exists
        /// clause; C# never reads it. Exceptions are rethrown after finally has closed the file and
        /// the connection.
        /// </summary>
        public static void ImporterFichierRsaComp(string cheminFichierAImporter, string nomTable,string nomTableSta)
        {
            SQLiteConnection myConn = null;
            SQLiteCommand myCmd1 = null;
            StreamReader sr = null;
            try
            {
                string connectionString = ParametrageComp.serveurSQLite + paramSQLite.ConnectionSQLite;
                myConn = new SQLiteConnection(connectionString);
                myConn.Open();

                myCmd1 = myConn.CreateCommand();
                // As in ImporterFichierTra, this delete commits before the transaction starts, so
                // a failed import leaves nomTable empty.
                myCmd1.CommandText = "delete from " + nomTable ;
                myCmd1.ExecuteNonQuery();

                using (SQLiteTransaction myTrx = myConn.BeginTransaction())
                {
                    using (SQLiteCommand myCmd = myConn.CreateCommand())
                    {
                        sr = new StreamReader(cheminFichierAImporter, Encoding.Default);

                        string ligne = string.Empty;

                        // ToCharArray makes each of the five characters a separate delimiter for
                        // Split, so a line is cut at every single bar, ù or hash sign:
                        // 123456789|00012 gives the fields 123456789 and 00012.
                        string textSepa = "|ù#ù|";
                        char[] delimiter = textSepa.ToCharArray();

                        // variables
                        SQLiteParameter paramFinessGeo = new SQLiteParameter("@param1"); // param1
                        SQLiteParameter paramNumInternRsa = new SQLiteParameter("@param2"); // param2
                        SQLiteParameter paramFinessGeo2 = new SQLiteParameter("@param3"); // param3
                        // variables
                        myCmd.CommandText = "insert into " + nomTable + " (" + "finess_geo, num_Rsa";
                        // The statement is assembled in four pieces: the first two name the target
                        // columns finess_geo and num_Rsa with their placeholders, and the last two
                        // append a not exists clause on nomTableSta that reuses @param1 and
                        // @param2 and adds @param3.
                        myCmd.CommandText += ") values (@param1, @param2" + ")";
                        
                        myCmd.CommandText += " and not exists (select finess_geo,num_rsa from " +nomTableSta;
                        myCmd.CommandText += " where finess_geo = @param1 and num_rsa = @param2 " + " and finess_geo in (select finess_geo from " + nomTableSta + " where finess_geo = @param3) )";
                       
                        myCmd.Parameters.Add(paramFinessGeo);
                        myCmd.Parameters.Add(paramNumInternRsa);
                        // Three parameters are bound by name. The third one carries the same
                        // finess_geo value as the first, because the statement uses the identifier
                        // in two places.
                        myCmd.Parameters.Add(paramFinessGeo2);


                        while ((ligne = sr.ReadLine()) != null)
                        {
                            // Fields after the second are ignored; a line without any delimiter
                            // character yields a single-element array, so reading index 1 throws
                            // IndexOutOfRangeException and the transaction rolls back.
                            string[] valeurChamp = ligne.Split(delimiter);

                            // valeurChamp already holds strings, so ToString returns the same
                            // text; both values are bound as text, with no trimming.
                            paramFinessGeo.Value = valeurChamp[0].ToString();
                            paramNumInternRsa.Value = valeurChamp[1].ToString();

                            paramFinessGeo2.Value = valeurChamp[0].ToString();
                          

                            myCmd.ExecuteNonQuery();
                        }

                    }
                    // Nothing is rewritten after this commit, unlike the fixed-width imports, so
                    // both fields are stored exactly as Split returned them.
                    myTrx.Commit();
                }
                
            }
            catch
            {
                throw;
            }
            finally
            {
                if (sr != null)
                {
                    sr.Close();
                }
                if(myCmd1 != null) myCmd1.Dispose();
                if(myConn != null) myConn.Close();
            }
        }

        /// <summary>
        /// Empties nomTable, then for each line of the file runs an insert whose rows come from a
        /// select over nomTableTra, binding the line's first field twice and its second field once.
        /// A final update flags some rows with codeQualite 2 inside the same transaction.
        /// Exceptions are rethrown after finally has closed the file and the connection.
        /// </summary>
        public static void ImporterFichierAnoComp(string cheminFichierAImporter, string nomTable, string nomTableTra)
        {
            SQLiteConnection myConn = null;
            SQLiteCommand myCmd1 = null;
            StreamReader sr = null;
            try
            {
                string connectionString = ParametrageComp.serveurSQLite + paramSQLite.ConnectionSQLite;
                myConn = new SQLiteConnection(connectionString);
                myConn.Open();

                myCmd1 = myConn.CreateCommand();
                myCmd1.CommandText = "delete from " + nomTable ;
                myCmd1.ExecuteNonQuery();
                
                using (SQLiteTransaction myTrx = myConn.BeginTransaction())
                {
                    using (SQLiteCommand myCmd = myConn.CreateCommand())
                    {
                        sr = new StreamReader(cheminFichierAImporter, System.Text.Encoding.Default);

                        string ligne = string.Empty;

                        // Same five-character delimiter set as ImporterFichierRsaComp: any one of
                        // these characters ends a field.
                        string textSepa = "|ù#ù|";
                        char[] delimiter = textSepa.ToCharArray();

                        // variables
                        SQLiteParameter paramFinessGeo = new SQLiteParameter("@param1"); // param1
                        SQLiteParameter paramNumRsa = new SQLiteParameter("@param2"); // param2
                        SQLiteParameter paramFinessGeo2 = new SQLiteParameter("@param3"); // param3

                        // variables
                        myCmd.CommandText = "insert into " + nomTable + " (" + "finess_geo, num_Rsa,code_ano,gravite_ano";
                        myCmd.CommandText += ") select " + nomTableTra + ".*, ct.code, ct.codeGravite from " + nomTableTra + " ";
                        // The derived table ct stacks two row sets with union all: every row of
                        // nomTableTra with code_erreur renamed Code, and the rows matching the
                        // bound values with code_recup as Code. The where clause binds only the
                        // second select.
                        myCmd.CommandText += " left outer join (select finess_geo, num_rsa, code_erreur as Code from " + nomTableTra;
                        myCmd.CommandText += " union all select finess_geo, num_rsa, code_recup as Code from " + nomTableTra + " where finess_geo = @param1 and num_rsa = @param2 and finess_geo = @param3) ct";

                        myCmd.Parameters.Add(paramFinessGeo);
                        myCmd.Parameters.Add(paramNumRsa);
                        myCmd.Parameters.Add(paramFinessGeo2);

                        while ((ligne = sr.ReadLine()) != null)
                        {
                            // A line with fewer than two fields makes valeurChamp[1] throw
                            // IndexOutOfRangeException, which leaves the transaction uncommitted,
                            // so the update below never runs either.
                            string[] valeurChamp = ligne.Split(delimiter);

                            paramFinessGeo.Value = valeurChamp[0].ToString(); // param1
                            paramNumRsa.Value = valeurChamp[1].ToString(); // param2
                            paramFinessGeo2.Value = valeurChamp[0].ToString(); // param3



                            myCmd.ExecuteNonQuery();
                        }

                    }

                    // The update runs on myCmd1 while the transaction is still open; SQLite
                    // transactions belong to the connection, so it commits or rolls back together
                    // with the inserts. A row with Code_Ano D123, gravite_ano 0, indGravite5661 2
                    // and deceesJusqu48h 0 gets codeQualite 2; a NULL indGravite5661 is left
                    // unchanged, because NULL <> '1' is not true.
                    myCmd1.CommandText = "update " + nomTable + " set codeQualite = '2' where Substr(Code_Ano,1,1) = 'D' and gravite_ano in ('3', '0')" + " and indGravite5661 <> '1'" + " and deceesJusqu48h = '0'";
                    myCmd1.ExecuteNonQuery();

                    myTrx.Commit();

                }
            }
            catch
            {
                throw;
            }
            finally
            {
                if (sr != null)
                {
                    sr.Close();
                }
                if(myCmd1 != null) myCmd1.Dispose();
                if(myConn != null) myConn.Close();
            }
        }

        /// <summary>
        /// Empties nomTable and, when the file exists, loads the first two fields of each line as
        /// finess_geo and num_Rsa in one transaction. Exceptions are rethrown to the caller.
        /// </summary>
        public static void ImporterFichierFichComp(string cheminFichierAImporter, string nomTable)
        {
            SQLiteConnection myConn = null;
            SQLiteCommand myCmd1 = null;
            StreamReader sr = null;
            try
            {
                string connectionString = ParametrageComp.serveurSQLite + paramSQLite.ConnectionSQLite;
                myConn = new SQLiteConnection(connectionString);
                myConn.Open();

                myCmd1 = myConn.CreateCommand();
                myCmd1.CommandText = "delete from " + nomTable ;
                myCmd1.ExecuteNonQuery();

                // The existence check comes after the delete, so a missing file leaves nomTable
                // empty without any error; the return still passes through finally, which disposes
                // the command and closes the connection.
                if (File.Exists(cheminFichierAImporter) == false)
                    return;

                using (SQLiteTransaction myTrx = myConn.BeginTransaction())
                {
                    using (SQLiteCommand myCmd = myConn.CreateCommand())
                    {
                       
                       
                        sr = new StreamReader(cheminFichierAImporter, Encoding.Default);

                        string ligne = string.Empty;

                        // The same set of five single-character delimiters as the other comparison
                        // imports, so a bar alone separates the fields.
                        string textSepa = "|ù#ù|";
                        char[] delimiter = textSepa.ToCharArray();

                        // variables
                        SQLiteParameter paramFinessGeo = new SQLiteParameter("@param1"); // param1
                        SQLiteParameter paramNumRsa = new SQLiteParameter("@param2"); // param2

                        // variables
                        myCmd.CommandText = "insert into " + nomTable + " (" + "finess_geo, num_Rsa";
                        myCmd.CommandText += ") values (@param1, @param2";
                        myCmd.CommandText += ")";

                        myCmd.Parameters.Add(paramFinessGeo);
                        myCmd.Parameters.Add(paramNumRsa);

                        while ((ligne = sr.ReadLine()) != null)
                        {
                            // A line without any of the delimiter characters gives one field only,
                            // and reading valeurChamp[1] then throws and rolls back every row of
                            // the file.
                            string[] valeurChamp = ligne.Split(delimiter);

                            paramFinessGeo.Value = valeurChamp[0].ToString(); // param1
                            paramNumRsa.Value = valeurChamp[1].ToString(); // param2

                            myCmd.ExecuteNonQuery();
                        }

                    }
                    myTrx.Commit();
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                if (sr != null)
                {
                    sr.Close();
                }

                if(myCmd1 != null) myCmd1.Dispose();
                if(myConn != null) myConn.Close();
            }
        }

        /// <summary>
        /// Empties nomTable and loads a semicolon-separated file in which the fifth field says how
        /// many of the following fields make up the libellé; those fields are joined back with
        /// semicolons into a single column. Exceptions are rethrown after finally has closed the
        /// file and the connection.
        /// </summary>
        public static void ImporterFichierLeg(string cheminFichierAImporter, string nomTable)
        {
            SQLiteConnection myConn = null;
            SQLiteCommand myCmd1 = null;
            StreamReader sr = null;
            try
            {
                string connectionString = ParametrageComp.serveurSQLite + paramSQLite.ConnectionSQLite;
                myConn = new SQLiteConnection(connectionString);
                myConn.Open();

                myCmd1 = myConn.CreateCommand();
                myCmd1.CommandText = "delete from " + nomTable;
                myCmd1.ExecuteNonQuery();

                using (SQLiteTransaction myTrx = myConn.BeginTransaction())
                {
                    using (SQLiteCommand myCmd = myConn.CreateCommand())
                    {
                       
                        sr = new StreamReader(cheminFichierAImporter, Encoding.Default);

                        string ligne = string.Empty;

                        // variables
                        SQLiteParameter paramFinessGeo = new SQLiteParameter("@param1"); // param1
                        SQLiteParameter paramNumRsa = new SQLiteParameter("@param2"); // param2
                        SQLiteParameter paramNumErr = new SQLiteParameter("@param3"); // param3
                        SQLiteParameter paramGrav = new SQLiteParameter("@param4"); // param4
                        SQLiteParameter paramNbLibelle = new SQLiteParameter("@param5"); // param5
                        SQLiteParameter paramLibelle = new SQLiteParameter("@param6"); // param6

                        // variables
                        myCmd.CommandText = "insert into " + nomTable + " (" + "finess_geo, num_Rsa, num_erreur,gravite,nb_libelle,libelle";
                        myCmd.CommandText += ") values (@param1, @param2, @param3, @param4, @param5, @param6" ;
                        myCmd.CommandText += ")";

                        myCmd.Parameters.Add(paramFinessGeo);
                        myCmd.Parameters.Add(paramNumRsa);
                        myCmd.Parameters.Add(paramNumErr);
                        myCmd.Parameters.Add(paramGrav);
                        myCmd.Parameters.Add(paramNbLibelle);
                        myCmd.Parameters.Add(paramLibelle);

                        while ((ligne = sr.ReadLine()) != null)
                        {
                            String s = ligne;

                            // Splitting on semicolons also splits the libellé itself when it
                            // contains semicolons, which is why its parts are counted in field 4
                            // and reassembled below.
                            string[] valeurChamp = s.Split(';');

                            paramFinessGeo.Value = valeurChamp[0].ToString(); // param1
                            paramNumRsa.Value = valeurChamp[1].ToString(); // param2
                            paramNumErr.Value = valeurChamp[2].ToString(); // param3
                            paramGrav.Value = valeurChamp[3].ToString(); // param4
                            // nb_libelle is stored as the raw text of field 4, while the same text
                            // is parsed as an integer to drive the loop that rebuilds the libellé.
                            paramNbLibelle.Value = valeurChamp[4].ToString(); // param5

                            string libelleReelLu = "";
                            // Convert.ToInt32 is evaluated again at each pass. A non-numeric count
                            // throws FormatException, and a count larger than the fields present
                            // throws IndexOutOfRangeException; either rolls back the whole file.
                            // For F;R;E;G;2;abc;def the loop builds ;abc;def.
                            for (int i = 0; i < Convert.ToInt32(valeurChamp[4]); i++)
                            {
                                // param6
                                libelleReelLu = libelleReelLu + ";" + valeurChamp[i + 5];
                            }
                            // A count of 0 leaves the text empty, and it is stored as an empty
                            // string; otherwise the leading semicolon added by the first pass is
                            // dropped, so ;abc;def becomes abc;def. Any fields after position 5
                            // plus the count are ignored.
                            if (libelleReelLu == String.Empty)
                            {
                                paramLibelle.Value = libelleReelLu;
                            }
                            else
                            {
                                paramLibelle.Value = libelleReelLu.Substring(1);   // on enleve le premier ";"
                            }

                            myCmd.ExecuteNonQuery();
                        }
                    }
                    myTrx.Commit();
                }
                // This update runs after Commit on the autocommitting connection. Each carriage
                // return and line feed pair in libelle becomes two spaces, so the stored length of
                // the text does not change.
                myCmd1.CommandText = "update " + nomTable + " set libelle=replace(libelle, char(13)||char(10), '  ')";

                myCmd1.ExecuteNonQuery();
            }
            catch
            {
                throw;
            }
            finally
            {
                if (sr != null)
                {
                    sr.Close();
                }
                if(myCmd1 != null) myCmd1.Dispose();
                if(myConn != null) myConn.Close();
            }
        }

        /// <summary>
        /// Empties nomTable and loads a fixed-width file into five text columns, then replaces dots
        /// with commas in the extra column. Exceptions are rethrown after finally has closed the
        /// file and the connection.
        /// </summary>
        public static void ImporterFichierSta(string cheminFichierAImporter, string nomTable)
        {
            SQLiteConnection myConn = null;
            SQLiteCommand myCmd1 = null;
            StreamReader sr = null;
            try
            {
                string connectionString = ParametrageComp.serveurSQLite + paramSQLite.ConnectionSQLite;
                myConn = new SQLiteConnection(connectionString);
                myConn.Open();

                myCmd1 = myConn.CreateCommand();
                myCmd1.CommandText = "delete from " + nomTable ;
                myCmd1.ExecuteNonQuery();

                using (SQLiteTransaction myTrx = myConn.BeginTransaction())
                {
                    using (SQLiteCommand myCmd = myConn.CreateCommand())
                    {
                        sr = new StreamReader(cheminFichierAImporter, Encoding.Default);

                        string ligne = string.Empty;

                        // variables
                        SQLiteParameter paramFinessGeo = new SQLiteParameter("@param1"); // param1
                        SQLiteParameter paramNumFich = new SQLiteParameter("@param2"); // param2
                        SQLiteParameter paramNumStat = new SQLiteParameter("@param3"); // param3
                        SQLiteParameter paramLibelle = new SQLiteParameter("@param4"); // param4
                        SQLiteParameter paramExtra = new SQLiteParameter("@param5"); // param5

                        // variables
                        myCmd.CommandText = "insert into " + nomTable + " (" + "finess_geo, num_fichier, num_statut,libelle,extra";
                        myCmd.CommandText += ") values (@param1, @param2, @param3, @param4, @param5";
                        myCmd.CommandText += ")";
                        
                        myCmd.Parameters.Add(paramFinessGeo);
                        myCmd.Parameters.Add(paramNumFich);
                        myCmd.Parameters.Add(paramNumStat);
                        myCmd.Parameters.Add(paramLibelle);
                        myCmd.Parameters.Add(paramExtra);

                        while ((ligne = sr.ReadLine()) != null)
                        {
                            // The fields are finess_geo at 0 to 8 (nine characters), num_fichier
                            // at 9 to 18, num_statut at 19 to 23, libelle at 24 to 43 and extra at
                            // 44 to 51. A line shorter than 52 characters makes Substring throw
                            // and rolls back the file, and padding spaces are kept because nothing
                            // is trimmed.
                            paramFinessGeo.Value = ligne.Substring(0, 9);    // param1
                            paramNumFich.Value = ligne.Substring(9, 10);    // param2
                            paramNumStat.Value = ligne.Substring(19, 5);    // param3
                            paramLibelle.Value = ligne.Substring(24, 20);   // param4
                            paramExtra.Value = ligne.Substring(44, 8);      // param5
                         
                            myCmd.ExecuteNonQuery();
                        }
                    }
                    myTrx.Commit();
                }
                // This update runs after the commit, so it applies to every row now in the table:
                // an extra value stored as 0012.50 becomes 0012,50.
                myCmd1.CommandText = "update " + nomTable + " set extra=replace(extra, '.', ',' )";

                myCmd1.ExecuteNonQuery();
            }
            catch
            {
                throw;
            }
            finally
            {
                if (sr != null)
                {
                    sr.Close();
                }
                if(myCmd1 != null) myCmd1.Dispose();
                if(myConn != null) myConn.Close();
            }
        }

        /// <summary>
        /// Rebuilds the Arc_ copy of the archive RUM table with only the rows whose finess_geo ends
        /// in OQN, then indexes it on finess_geo, num_rsa and date_sortie. It is the only Generer
        /// method that adds the inner exception's stack trace to its error message.
        /// </summary>
        public static bool GenererTableArchiveNoRssNoIdxComp()
        {
            SQLiteConnection myConn = null;
            SQLiteCommand myCmd1 = null;
            try
            {
                string connectionString = ParametrageComp.serveurSQLite + paramSQLite.ConnectionSQLite;
                // The prefix is joined to the paramSQLite name in each statement, so the drop, the
                // create and the three indexes all target the same Arc_ table.
                string pathPrefixTable = "Arc_";

               myConn = new SQLiteConnection(connectionString);
                myConn.Open();

                myCmd1 = myConn.CreateCommand();
                // drop table has no if exists, so it throws when the Arc_ table is absent and
                // control goes to the catch: the method shows the message and returns false
                // without creating anything. The table must therefore exist before the first call.
                myCmd1.CommandText = "drop table " + pathPrefixTable + paramSQLite.CTableArchiveRumSqliteComp;
                myCmd1.ExecuteNonQuery();

                // create table as select copies the columns and the matching rows, but not the
                // source's indexes or constraints, which is why indexes are created below. like
                // '%OQN' keeps values ending with OQN, and SQLite's like ignores ASCII case by
                // default, so oqn matches too.
                string myCmdCreateTableNew = "create table " + pathPrefixTable + paramSQLite.CTableArchiveRumSqliteComp;
                myCmdCreateTableNew = myCmdCreateTableNew + " as select * from " + paramSQLite.CTableArchiveRum;
                myCmdCreateTableNew = myCmdCreateTableNew + " where finess_geo like '%OQN'";
                
                myCmd1.CommandText = myCmdCreateTableNew;
                myCmd1.ExecuteNonQuery();
                // Dropping the table also removed its indexes, so these fixed names are free again
                // on every run. No transaction is used: if one index fails, the new table stays
                // with the indexes created before it and the method returns false.
                myCmd1.CommandText = "create index idxArcRumComp1 on " + pathPrefixTable + paramSQLite.CTableArchiveRumSqliteComp + "(finess_geo)";
                myCmd1.ExecuteNonQuery();
                myCmd1.CommandText = "create index idxArcRumComp2 on " + pathPrefixTable + paramSQLite.CTableArchiveRumSqliteComp + "(num_rsa)";
               myCmd1.ExecuteNonQuery();
                 myCmd1.CommandText = "create index idxArcRumComp3 on " + pathPrefixTable + paramSQLite.CTableArchiveRumSqliteComp + "(date_sortie)";
               myCmd1.ExecuteNonQuery();

               return true;
            }
            catch (Exception ex)
           {
               string mess = "Une erreur interne est survenue sur la création de la table" + Environment.NewLine;
               mess = mess + "et/ou de ses index." + Environment.NewLine + Environment.NewLine;
               mess = mess + ex.Message;
               mess = mess + Environment.NewLine + Environment.NewLine;
               // An inner exception adds its stack trace after two blank lines; without one, the
               // message ends with ex.Message and the blank lines.
               if (ex.InnerException != null)
               {
                   mess = mess + ex.InnerException.StackTrace;
               }
               MessageBox.Show(mess, "Quatevia.Lamda.Gestion", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
               return false;
           }
            finally
            {
                if(myCmd1 != null) myCmd1.Dispose();
                if(myConn != null) myConn.Close();
            }
        }

        /// <summary>
        /// Same rebuild as GenererTableArchiveNoRssNoIdxComp, but from the interface RUM table into
        /// an Ind_ copy; it also builds three indexes, and its error message carries only
        /// ex.Message.
        /// </summary>
        public static bool GenererTableInterfaceNoRssNoIdxComp()
        {
            SQLiteConnection myConn = null;
            SQLiteCommand myCmd1 = null;
            try
            {
                string connectionString = ParametrageComp.serveurSQLite + paramSQLite.ConnectionSQLite;
                // The Ind_ prefix keeps this copy apart from the Arc_ copy of the archive source,
                // so both can exist in the database at once.
                string pathPrefixTable = "Ind_";

                myConn = new SQLiteConnection(connectionString);
                myConn.Open();

                myCmd1 = myConn.CreateCommand();
                // Fails with the message box and false when the Ind_ table does not exist yet,
                // since the drop has no if exists.
                myCmd1.CommandText = "drop table " + pathPrefixTable + paramSQLite.CTableInterfaceRumSqliteComp;
                myCmd1.ExecuteNonQuery();

                string myCmdCreateTableNew = "create table " + pathPrefixTable + paramSQLite.CTableInterfaceRumSqliteComp;
                myCmdCreateTableNew = myCmdCreateTableNew + " as select * from " + paramSQLite.CTableInterfaceRum ;
                myCmdCreateTableNew = myCmdCreateTableNew + " where finess_geo like '%OQN'";

                myCmd1.CommandText = myCmdCreateTableNew;
                myCmd1.ExecuteNonQuery();
                // Index names are unique across the whole SQLite schema, not per table, so these
                // differ from the idxArcRumComp names used for the Arc_ copy.
                myCmd1.CommandText = "create index idxIndComp1 on " + pathPrefixTable + paramSQLite.CTableInterfaceRumSqliteComp + "(finess_geo)";
                myCmd1.ExecuteNonQuery();
                myCmd1.CommandText = "create index idxIndComp2 on " + pathPrefixTable + paramSQLite.CTableInterfaceRumSqliteComp + "(num_rsa)";
                myCmd1.ExecuteNonQuery();
                myCmd1.CommandText = "create index idxIndComp3 on " + pathPrefixTable + paramSQLite.CTableInterfaceRumSqliteComp + "(date_sortie)";
                myCmd1.ExecuteNonQuery();

                return true;
            }
            catch (Exception ex)
            {
                string mess = "Une erreur interne est survenue sur la création de la table" + Environment.NewLine;
                mess = mess + "et/ou de ses index." + Environment.NewLine + Environment.NewLine;
                mess = mess + ex.Message;
                MessageBox.Show(mess, "Quatevia.Lamda.Gestion", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                if(myCmd1 != null) myCmd1.Dispose();
                if(myConn != null) myConn.Close();
            }
        }

        /// <summary>
        /// Rebuilds the Arc_ copy of CTableArchiveMed, keeping rows whose finess_geo ends in OQN,
        /// with a single index on finess_geo.
        /// </summary>
        public static bool GenererTableArchiveNoRssNoIdxMedComp()
        {
            SQLiteConnection myConn = null;
            SQLiteCommand myCmd1 = null;
            try
            {
                string connectionString = ParametrageComp.serveurSQLite + paramSQLite.ConnectionSQLite;
                string pathPrefixTable = "Arc_";

                myConn = new SQLiteConnection(connectionString);
                myConn.Open();

                myCmd1 = myConn.CreateCommand();
                // Throws into the catch when the Arc_ table is absent, so nothing is created and
                // the method returns false.
                myCmd1.CommandText = "drop table " + pathPrefixTable + paramSQLite.CTableArchiveMedSqliteComp;
               myCmd1.ExecuteNonQuery();

                string myCmdCreateTableNew = "create table " + pathPrefixTable+ paramSQLite.CTableArchiveMedSqliteComp ;
               myCmdCreateTableNew = myCmdCreateTableNew + " as select * from " + paramSQLite.CTableArchiveMed ;
               myCmdCreateTableNew = myCmdCreateTableNew + " where finess_geo like '%OQN'";

                // Each statement commits on its own; a failure on the index after this point
                // leaves the new, filled table without its index.
                myCmd1.CommandText = myCmdCreateTableNew;
                myCmd1.ExecuteNonQuery();
                myCmd1.CommandText = "create index idxArcMedComp1 on " + pathPrefixTable + paramSQLite.CTableArchiveMedSqliteComp + "(finess_geo)";
                myCmd1.ExecuteNonQuery();

                return true; 
            }
            catch (Exception ex)
            {
                string mess = "Une erreur interne est survenue sur la création de la table" + Environment.NewLine;
                mess = mess + "et/ou de ses index." + Environment.NewLine + Environment.NewLine;
                mess = mess + ex.Message;
                MessageBox.Show(mess, "Quatevia.Lamda.Gestion", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                if(myCmd1 != null) myCmd1.Dispose();
                if(myConn != null) myConn.Close();
            }
        }

        /// <summary>
        /// Rebuilds the Ind_ copy of CTableInterfaceMed with its OQN rows and one finess_geo index,
        /// reporting any failure in a message box and returning false.
        /// </summary>
        public static bool GenererTableInterfaceNoRssNoIdxMedComp()
        {
            SQLiteConnection myConn = null;
            SQLiteCommand myCmd1 = null;
            try
            {
                string connectionString = ParametrageComp.serveurSQLite + paramSQLite.ConnectionSQLite;
                string pathPrefixTable = "Ind_";

                myConn = new SQLiteConnection(connectionString);
                myConn.Open();

                myCmd1 = myConn.CreateCommand();
                myCmd1.CommandText = "drop table " + pathPrefixTable + paramSQLite.CTableInterfaceMedSqliteComp;
                myCmd1.ExecuteNonQuery();

                string myCmdCreateTableNew = "create table " + pathPrefixTable + paramSQLite.CTableInterfaceMedSqliteComp;
                myCmdCreateTableNew = myCmdCreateTableNew + " as select * from " + paramSQLite.CTableInterfaceMed;
                myCmdCreateTableNew = myCmdCreateTableNew + " where finess_geo like '%OQN'";

                myCmd1.CommandText = myCmdCreateTableNew;
                myCmd1.ExecuteNonQuery();
                // idxIndMedComp1 differs from the archive counterpart idxArcMedComp1 because both
                // copies can coexist in one schema.
                myCmd1.CommandText = "create index idxIndMedComp1 on " + pathPrefixTable + paramSQLite.CTableInterfaceMedSqliteComp + "(finess_geo)";
                myCmd1.ExecuteNonQuery();

                return true;
            }
            catch (Exception ex)
            {
                string mess = "Une erreur interne est survenue sur la création de la table" + Environment.NewLine;
                mess = mess + "et/ou de ses index." + Environment.NewLine + Environment.NewLine;
                mess = mess + ex.Message;
                MessageBox.Show(mess, "Quatevia.Lamda.Gestion", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                if(myCmd1 != null) myCmd1.Dispose();
                if(myConn != null) myConn.Close();
            }
        }

        /// <summary>
        /// Rebuilds the Arc_ copy of CTableArchiveDmi from its OQN rows and indexes it on
        /// finess_geo only.
        /// </summary>
        public static bool GenererTableArchiveNoRssNoIdxDmiComp()
        {
            SQLiteConnection myConn = null;
            SQLiteCommand myCmd1 = null;
            try
            {
                string connectionString = ParametrageComp.serveurSQLite + paramSQLite.ConnectionSQLite;
                string pathPrefixTable = "Arc_";

                myConn = new SQLiteConnection(connectionString);
                myConn.Open();

                myCmd1 = myConn.CreateCommand();
                // A missing Arc_ table makes this drop throw, which ends the method with a message
                // box and false.
                myCmd1.CommandText = "drop table " + pathPrefixTable + paramSQLite.CTableArchiveDmiSqliteComp;
                myCmd1.ExecuteNonQuery();

                string myCmdCreateTableNew = "create table " + pathPrefixTable + paramSQLite.CTableArchiveDmiSqliteComp;
                myCmdCreateTableNew = myCmdCreateTableNew + " as select * from " + paramSQLite.CTableArchiveDmi;
                myCmdCreateTableNew = myCmdCreateTableNew + " where finess_geo like '%OQN'";

                myCmd1.CommandText = myCmdCreateTableNew;
                myCmd1.ExecuteNonQuery();
                myCmd1.CommandText = "create index idxArcDmiComp1 on " + pathPrefixTable + paramSQLite.CTableArchiveDmiSqliteComp + "(finess_geo)";
                myCmd1.ExecuteNonQuery();

                return true;
            }
            catch (Exception ex)
            {
                string mess = "Une erreur interne est survenue sur la création de la table" + Environment.NewLine;
                mess = mess + "et/ou de ses index." + Environment.NewLine + Environment.NewLine;
                mess = mess + ex.Message;
                MessageBox.Show(mess, "Quatevia.Lamda.Gestion", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                if(myCmd1 != null) myCmd1.Dispose();
                if(myConn != null) myConn.Close();
            }
        }

        /// <summary>
        /// Rebuilds the Ind_ copy of CTableInterfaceDmi from its OQN rows and indexes it on
        /// finess_geo only.
        /// </summary>
        public static bool GenererTableInterfaceNoRssNoIdxDmiComp()
        {
            SQLiteConnection myConn = null;
            SQLiteCommand myCmd1 = null;
            try
            {
                string connectionString = ParametrageComp.serveurSQLite + paramSQLite.ConnectionSQLite;
                string pathPrefixTable = "Ind_";

                myConn = new SQLiteConnection(connectionString);
                myConn.Open();

                myCmd1 = myConn.CreateCommand();
                myCmd1.CommandText = "drop table " + pathPrefixTable + paramSQLite.CTableInterfaceDmiSqliteComp;
                myCmd1.ExecuteNonQuery();

                string myCmdCreateTableNew = "create table " + pathPrefixTable + paramSQLite.CTableInterfaceDmiSqliteComp;
                myCmdCreateTableNew = myCmdCreateTableNew + " as select * from " +paramSQLite.CTableInterfaceDmi;
                myCmdCreateTableNew = myCmdCreateTableNew + " where finess_geo like '%OQN'";

                // The copy keeps the source column order and types as create table as select
                // derives them, with no primary key carried over.
                myCmd1.CommandText = myCmdCreateTableNew;
                myCmd1.ExecuteNonQuery();
                myCmd1.CommandText = "create index idxIndDmiComp1 on " + pathPrefixTable + paramSQLite.CTableInterfaceDmiSqliteComp + "(finess_geo)";
                myCmd1.ExecuteNonQuery();

                return true;
            }
            catch (Exception ex)
            {
                string mess = "Une erreur interne est survenue sur la création de la table" + Environment.NewLine;
                mess = mess + "et/ou de ses index." + Environment.NewLine + Environment.NewLine;
                mess = mess + ex.Message;
                MessageBox.Show(mess, "Quatevia.Lamda.Gestion", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                if(myCmd1 != null) myCmd1.Dispose();
                if(myConn != null) myConn.Close();
            }
        }

        /// <summary>
        /// Rebuilds the Arc_ copy of CTableArchivePo from its OQN rows, with one index on
        /// finess_geo.
        /// </summary>
        public static bool GenererTableArchiveNoRssNoIdxPOComp()
        {
            SQLiteConnection myConn = null;
            SQLiteCommand myCmd1 = null;
            try
            {
                string connectionString = ParametrageComp.serveurSQLite + paramSQLite.ConnectionSQLite;
                string pathPrefixTable = "Arc_";

                myConn = new SQLiteConnection(connectionString);
                myConn.Open();

                myCmd1 = myConn.CreateCommand();
                myCmd1.CommandText = "drop table " + pathPrefixTable + paramSQLite.CTableArchivePoSqliteComp;
               myCmd1.ExecuteNonQuery();

               string myCmdCreateTableNew = "create table " + pathPrefixTable + paramSQLite.CTableArchivePoSqliteComp;
                myCmdCreateTableNew = myCmdCreateTableNew + " as select * from " + paramSQLite.CTableArchivePo;
                myCmdCreateTableNew = myCmdCreateTableNew + " where finess_geo like '%OQN'";

                myCmd1.CommandText = myCmdCreateTableNew;
                myCmd1.ExecuteNonQuery();
                // Only finess_geo is indexed here, unlike the RUM copies, which also index num_rsa
                // and date_sortie.
                myCmd1.CommandText = "create index idxArcPoComp1 on " + pathPrefixTable + paramSQLite.CTableArchivePoSqliteComp +"(finess_geo)";
                myCmd1.ExecuteNonQuery();

                return true;
            }
            catch (Exception ex)
            {
                string mess = "Une erreur interne est survenue sur la création de la table" + Environment.NewLine;
                mess = mess + "et/ou de ses index." + Environment.NewLine + Environment.NewLine;
                mess = mess + ex.Message;
                MessageBox.Show(mess, "Quatevia.Lamda.Gestion", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                if(myCmd1 != null) myCmd1.Dispose();
                if(myConn != null) myConn.Close();
            }
        }

        /// <summary>
        /// Rebuilds the Ind_ copy of CTableInterfacePo from its OQN rows, with one index on
        /// finess_geo.
        /// </summary>
        public static bool GenererTableInterfaceNoRssNoIdxPOComp()
        {
            SQLiteConnection myConn = null;
            SQLiteCommand myCmd1 = null;
            try
            {
                string connectionString = ParametrageComp.serveurSQLite + paramSQLite.ConnectionSQLite;
                string pathPrefixTable = "Ind_";

                myConn = new SQLiteConnection(connectionString);
                myConn.Open();

                myCmd1 = myConn.CreateCommand();
                // As with every Generer method, the drop needs the table to exist; otherwise the
                // catch shows the message and false is returned.
                myCmd1.CommandText = "drop table " + pathPrefixTable + paramSQLite.CTableInterfacePoSqliteComp;
                myCmd1.ExecuteNonQuery();

                string myCmdCreateTableNew = "create table " + pathPrefixTable + paramSQLite.CTableInterfacePoSqliteComp;
                myCmdCreateTableNew = myCmdCreateTableNew + " as select * from " + paramSQLite.CTableInterfacePo;
                myCmdCreateTableNew = myCmdCreateTableNew + " where finess_geo like '%OQN'";

                myCmd1.CommandText = myCmdCreateTableNew;
                myCmd1.ExecuteNonQuery();
                myCmd1.CommandText = "create index idxIndPoComp1 on " + pathPrefixTable + paramSQLite.CTableInterfacePoSqliteComp + "(finess_geo)";
                myCmd1.ExecuteNonQuery();

                return true;
            }
            catch (Exception ex)
            {
                string mess = "Une erreur interne est survenue sur la création de la table" + Environment.NewLine;
                mess = mess + "et/ou de ses index." + Environment.NewLine + Environment.NewLine;
                mess = mess + ex.Message;
                MessageBox.Show(mess, "Quatevia.Lamda.Gestion", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                if(myCmd1 != null) myCmd1.Dispose();
                if(myConn != null) myConn.Close();
            }
        }

        /// <summary>
        /// Rebuilds the Arc_ copy of CTableArchivePie from its OQN rows, with one index on
        /// finess_geo.
        /// </summary>
        public static bool GenererTableArchiveNoRssNoIdxPIEComp()
        {
            SQLiteConnection myConn = null;
            SQLiteCommand myCmd1 = null;
            try
            {
                string connectionString = ParametrageComp.serveurSQLite + paramSQLite.ConnectionSQLite;
                string pathPrefixTable = "Arc_";

                myConn = new SQLiteConnection(connectionString);
                myConn.Open();

                myCmd1 = myConn.CreateCommand();
                myCmd1.CommandText = "drop table " + pathPrefixTable + paramSQLite.CTableArchivePieSqliteComp;
                myCmd1.ExecuteNonQuery();

                string myCmdCreateTableNew = "create table " + pathPrefixTable + paramSQLite.CTableArchivePieSqliteComp;
                myCmdCreateTableNew = myCmdCreateTableNew + " as select * from " + paramSQLite.CTableArchivePie;
                myCmdCreateTableNew = myCmdCreateTableNew + " where finess_geo like '%OQN'";

                // Rows whose finess_geo is NULL are not copied, because like on NULL does not
                // yield true.
                myCmd1.CommandText = myCmdCreateTableNew;
                myCmd1.ExecuteNonQuery();
                myCmd1.CommandText = "create index idxArcPieComp1 on " + pathPrefixTable + paramSQLite.CTableArchivePieSqliteComp + "(finess_geo)";
                myCmd1.ExecuteNonQuery();

                return true;
            }
            catch (Exception ex)
            {
                string mess = "Une erreur interne est survenue sur la création de la table" + Environment.NewLine;
                mess = mess + "et/ou de ses index." + Environment.NewLine + Environment.NewLine;
                mess = mess + ex.Message;
                MessageBox.Show(mess, "Quatevia.Lamda.Gestion", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                if(myCmd1 != null) myCmd1.Dispose();
                if(myConn != null) myConn.Close();
            }
        }

        /// <summary>
        /// Rebuilds the Ind_ copy of CTableInterfacePie from its OQN rows, with one index on
        /// finess_geo.
        /// </summary>
        public static bool GenererTableInterfaceNoRssNoIdxPIEComp()
        {
            SQLiteConnection myConn = null;
            SQLiteCommand myCmd1 = null;
            try
            {
                string connectionString = ParametrageComp.serveurSQLite + paramSQLite.ConnectionSQLite;
                string pathPrefixTable = "Ind_";

                myConn = new SQLiteConnection(connectionString);
                myConn.Open();

                myCmd1 = myConn.CreateCommand();
                myCmd1.CommandText = "drop table " + pathPrefixTable + paramSQLite.CTableInterfacePieSqliteComp;
                myCmd1.ExecuteNonQuery();

                string myCmdCreateTableNew = "create table " + pathPrefixTable + paramSQLite.CTableInterfacePieSqliteComp;
                myCmdCreateTableNew = myCmdCreateTableNew + " as select * from " + paramSQLite.CTableInterfacePie;
                myCmdCreateTableNew = myCmdCreateTableNew + " where finess_geo like '%OQN'";

                myCmd1.CommandText = myCmdCreateTableNew;
                myCmd1.ExecuteNonQuery();
                // The index is created after the rows are copied, so it is built once over the
                // filled table.
                myCmd1.CommandText = "create index idxIndPieComp1 on " + pathPrefixTable + paramSQLite.CTableInterfacePieSqliteComp + "(finess_geo)";
                myCmd1.ExecuteNonQuery();

                return true;
            }
            catch (Exception ex)
            {
                string mess = "Une erreur interne est survenue sur la création de la table" + Environment.NewLine;
                mess = mess + "et/ou de ses index." + Environment.NewLine + Environment.NewLine;
                mess = mess + ex.Message;
                MessageBox.Show(mess, "Quatevia.Lamda.Gestion", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                if (myCmd1 != null) myCmd1.Dispose();
                if (myConn != null) myConn.Close();
            }
        }
        
        /// <summary>
        /// Rebuilds the Arc_ copy of CTableArchiveDiap from its OQN rows, with one index on
        /// finess_geo.
        /// </summary>
        public static bool GenererTableArchiveNoRssNoIdxDiapComp()
        {
            SQLiteConnection myConn = null;
            SQLiteCommand myCmd1 = null;
            try
            {
                string connectionString = ParametrageComp.serveurSQLite + paramSQLite.ConnectionSQLite;
                string pathPrefixTable = "Arc_";

                myConn = new SQLiteConnection(connectionString);
                myConn.Open();

                myCmd1 = myConn.CreateCommand();
                // The drop commits at once; if the create that follows fails, the method returns
                // false with the Arc_ table already gone.
                myCmd1.CommandText = "drop table " + pathPrefixTable + paramSQLite.CTableArchiveDiapSqliteComp;
                myCmd1.ExecuteNonQuery();

                string myCmdCreateTableNew = "create table " + pathPrefixTable + paramSQLite.CTableArchiveDiapSqliteComp;
                myCmdCreateTableNew = myCmdCreateTableNew + " as select * from " + paramSQLite.CTableArchiveDiap;
                myCmdCreateTableNew = myCmdCreateTableNew + " where finess_geo like '%OQN'";

                myCmd1.CommandText = myCmdCreateTableNew;
                myCmd1.ExecuteNonQuery();
                myCmd1.CommandText = "create index idxArcDiapComp1 on " + pathPrefixTable + paramSQLite.CTableArchiveDiapSqliteComp + "(finess_geo)";
                myCmd1.ExecuteNonQuery();

                return true;
            }
            catch (Exception ex)
            {
                string mess = "Une erreur interne est survenue sur la création de la table" + Environment.NewLine;
                mess = mess + "et/ou de ses index." + Environment.NewLine + Environment.NewLine;
                mess = mess + ex.Message;
                MessageBox.Show(mess, "Quatevia.Lamda.Gestion", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                if(myCmd1 != null) myCmd1.Dispose();
                if(myConn != null) myConn.Close();
            }
        }

        /// <summary>
        /// Rebuilds the Ind_ copy of CTableInterfaceDiap from its OQN rows, with one index on
        /// finess_geo.
        /// </summary>
        public static bool GenererTableInterfaceNoRssNoIdxDiapComp()
        {
            SQLiteConnection myConn = null;
            SQLiteCommand myCmd1 = null;
            try
            {
                string connectionString = ParametrageComp.serveurSQLite + paramSQLite.ConnectionSQLite;
                string pathPrefixTable = "Ind_";

                myConn = new SQLiteConnection(connectionString);
                myConn.Open();

                myCmd1 = myConn.CreateCommand();
                myCmd1.CommandText = "drop table " + pathPrefixTable + paramSQLite.CTableInterfaceDiapSqliteComp;
                myCmd1.ExecuteNonQuery();

                string myCmdCreateTableNew = "create table " + pathPrefixTable + paramSQLite.CTableInterfaceDiapSqliteComp;
                myCmdCreateTableNew = myCmdCreateTableNew + " as select * from " + paramSQLite.CTableInterfaceDiap;
                myCmdCreateTableNew = myCmdCreateTableNew + " where finess_geo like '%OQN'";
                

                myCmd1.CommandText = myCmdCreateTableNew;
                myCmd1.ExecuteNonQuery();
                // The index name idxIndDiapComp1 is fixed; it is freed by the drop above, so
                // rerunning the method does not collide with itself.
                myCmd1.CommandText = "create index idxIndDiapComp1 on " + pathPrefixTable + paramSQLite.CTableInterfaceDiapSqliteComp + "(finess_geo)";
                myCmd1.ExecuteNonQuery();

                return true;
            }
            catch (Exception ex)
            {
                string mess = "Une erreur interne est survenue sur la création de la table" + Environment.NewLine;
                mess = mess + "et/ou de ses index." + Environment.NewLine + Environment.NewLine;
                mess = mess + ex.Message;
                MessageBox.Show(mess, "Quatevia.Lamda.Gestion", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                if(myCmd1 != null) myCmd1.Dispose();
                if(myConn != null) myConn.Close();
            }
        }
        
        /// <summary>
        /// Rebuilds the Arc_ copy of CTableArchiveMedAtu from its OQN rows, with one index on
        /// finess_geo.
        /// </summary>
        public static bool GenererTableArchiveNoRssNoIdxMedAtuComp()
        {
            SQLiteConnection myConn = null;
            SQLiteCommand myCmd1 = null;
            try
            {
                string connectionString = ParametrageComp.serveurSQLite + paramSQLite.ConnectionSQLite;
                string pathPrefixTable = "Arc_";

                myConn = new SQLiteConnection(connectionString);
                myConn.Open();

                myCmd1 = myConn.CreateCommand();
                // A missing Arc_ table makes this drop throw, so the method ends in the catch with
                // a message box and false.
                myCmd1.CommandText = "drop table " + pathPrefixTable + paramSQLite.CTableArchiveMedAtuSqliteComp;
                myCmd1.ExecuteNonQuery();

                string myCmdCreateTableNew = "create table " + pathPrefixTable + paramSQLite.CTableArchiveMedAtuSqliteComp;
                myCmdCreateTableNew = myCmdCreateTableNew + " as select * from " + paramSQLite.CTableArchiveMedAtu;
                myCmdCreateTableNew = myCmdCreateTableNew + " where finess_geo like '%OQN'";

                myCmd1.CommandText = myCmdCreateTableNew;
                myCmd1.ExecuteNonQuery();
                myCmd1.CommandText = "create index idxArcMedAtuComp1 on " + pathPrefixTable + paramSQLite.CTableArchiveMedAtuSqliteComp + "(finess_geo)";
                myCmd1.ExecuteNonQuery();

                return true;
            }
            catch (Exception ex)
            {
                string mess = "Une erreur interne est survenue sur la création de la table" + Environment.NewLine;
                mess = mess + "et/ou de ses index." + Environment.NewLine + Environment.NewLine;
                mess = mess + ex.Message;
                MessageBox.Show(mess, "Quatevia.Lamda.Gestion", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                if(myCmd1 != null) myCmd1.Dispose();
                if(myConn != null) myConn.Close();
            }
        }

        /// <summary>
        /// Rebuilds the Ind_ copy of CTableInterfaceMedAtu from its OQN rows, with one index on
        /// finess_geo.
        /// </summary>
        public static bool GenererTableInterfaceNoRssNoIdxMedAtuComp()
        {
            SQLiteConnection myConn = null;
            SQLiteCommand myCmd1 = null;
            try
            {
                string connectionString = ParametrageComp.serveurSQLite + paramSQLite.ConnectionSQLite;
                string pathPrefixTable = "Ind_";

                myConn = new SQLiteConnection(connectionString);
                myConn.Open();

                myCmd1 = myConn.CreateCommand();
                myCmd1.CommandText = "drop table " + pathPrefixTable + paramSQLite.CTableInterfaceMedAtuSqliteComp;
                myCmd1.ExecuteNonQuery();

                string myCmdCreateTableNew = "create table " + pathPrefixTable + paramSQLite.CTableInterfaceMedAtuSqliteComp;
                myCmdCreateTableNew = myCmdCreateTableNew + " as select * from " + paramSQLite.CTableInterfaceMedAtu;
                myCmdCreateTableNew = myCmdCreateTableNew + " where finess_geo like '%OQN'";
                
                // The same myCmd1 object runs each statement in turn; only its CommandText changes
                // between executions.
                myCmd1.CommandText = myCmdCreateTableNew;
                myCmd1.ExecuteNonQuery();
                myCmd1.CommandText = "create index idxIndMedAtuComp1 on " + pathPrefixTable + paramSQLite.CTableInterfaceMedAtuSqliteComp + "(finess_geo)";
                myCmd1.ExecuteNonQuery();

                return true;
            }
            catch (Exception ex)
            {
                string mess = "Une erreur interne est survenue sur la création de la table" + Environment.NewLine;
                mess = mess + "et/ou de ses index." + Environment.NewLine + Environment.NewLine;
                mess = mess + ex.Message;
                MessageBox.Show(mess, "Quatevia.Lamda.Gestion", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                if(myCmd1 != null) myCmd1.Dispose();
                if(myConn != null) myConn.Close();
            }
        }

        /// <summary>
        /// Rebuilds the Arc_ copy of the table named by CTableArchiveMedbThrombo from its OQN rows,
        /// with one index on finess_geo.
        /// </summary>
        public static bool GenererTableArchiveNoRssNoIdxMedThromboComp()
        {
            SQLiteConnection myConn = null;
            SQLiteCommand myCmd1 = null;
            try
            {
                string connectionString = ParametrageComp.serveurSQLite + paramSQLite.ConnectionSQLite;
                string pathPrefixTable = "Arc_";
               
                myConn = new SQLiteConnection(connectionString);
                myConn.Open();

                myCmd1 = myConn.CreateCommand();
                myCmd1.CommandText = "drop table " + pathPrefixTable + paramSQLite.CTableArchiveMedThromboSqliteComp;
                myCmd1.ExecuteNonQuery();

                string myCmdCreateTableNew = "create table " + pathPrefixTable + paramSQLite.CTableArchiveMedThromboSqliteComp;
                // The source is CTableArchiveMedbThrombo while the target uses
                // CTableArchiveMedThromboSqliteComp; the two names come from different paramSQLite
                // members.
                myCmdCreateTableNew = myCmdCreateTableNew + " as select * from " + paramSQLite.CTableArchiveMedbThrombo;
                myCmdCreateTableNew = myCmdCreateTableNew + " where finess_geo like '%OQN'";
              
                myCmd1.CommandText = myCmdCreateTableNew;
                myCmd1.ExecuteNonQuery();
                // This index name puts its number before Comp, unlike the other Generer methods,
                // and stays distinct from the Ind_ copy's idxIndMedThrombo1Comp.
                myCmd1.CommandText = "create index idxArcMedThrombo1Comp on " + pathPrefixTable + paramSQLite.CTableArchiveMedThromboSqliteComp + "(finess_geo)";
                myCmd1.ExecuteNonQuery();

                return true;
             }
             catch (Exception ex)
             {
                string mess = "Une erreur interne est survenue sur la création de la table" + Environment.NewLine;
                 mess = mess + "et/ou de ses index." + Environment.NewLine + Environment.NewLine;
                 mess = mess + ex.Message;
                 MessageBox.Show(mess, "Quatevia.Lamda.Gestion", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                 return false;
             }
            finally
            {
                if(myCmd1 != null) myCmd1.Dispose();
                if(myConn != null) myConn.Close();
            }
        }

        /// <summary>
        /// Rebuilds the Ind_ copy of the table named by CTableInterfaceMedbThrombo from its OQN
        /// rows, with one index on finess_geo.
        /// </summary>
        public static bool GenererTableInterfaceNoRssNoIdxMedThromboComp()
        {
            SQLiteConnection myConn = null;
            SQLiteCommand myCmd1 = null;
            try
            {
                string connectionString = ParametrageComp.serveurSQLite + paramSQLite.ConnectionSQLite;
                string pathPrefixTable = "Ind_";

                myConn = new SQLiteConnection(connectionString);
                myConn.Open();

                myCmd1 = myConn.CreateCommand();
                // Fails with the message box and false when the Ind_ table does not exist yet.
                myCmd1.CommandText = "drop table " + pathPrefixTable + paramSQLite.CTableInterfaceMedThromboSqliteComp;
                myCmd1.ExecuteNonQuery();

                string myCmdCreateTableNew = "create table " + pathPrefixTable + paramSQLite.CTableInterfaceMedThromboSqliteComp;
                myCmdCreateTableNew = myCmdCreateTableNew + " as select * from " + paramSQLite.CTableInterfaceMedbThrombo;
                myCmdCreateTableNew = myCmdCreateTableNew + " where finess_geo like '%OQN'";

                myCmd1.CommandText = myCmdCreateTableNew;
                myCmd1.ExecuteNonQuery();
                myCmd1.CommandText = "create index idxIndMedThrombo1Comp on " + pathPrefixTable + paramSQLite.CTableInterfaceMedThromboSqliteComp + "(finess_geo)";
                myCmd1.ExecuteNonQuery();

                return true;
            }
            catch (Exception ex)
            {
                string mess = "Une erreur interne est survenue sur la création de la table" + Environment.NewLine;
                mess = mess + "et/ou de ses index." + Environment.NewLine + Environment.NewLine;
                mess = mess + ex.Message;
                MessageBox.Show(mess, "Quatevia.Lamda.Gestion", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                if(myCmd1 != null) myCmd1.Dispose();
                if(myConn != null) myConn.Close();
            }
        }

        /// <summary>
        /// Rebuilds the Arc_ copy of CTableArchiveProthPIP from its OQN rows, with one index on
        /// finess_geo.
        /// </summary>
        public static bool GenererTableArchiveNoRssNoIdxProthesePIPComp()
        {
            SQLiteConnection myConn = null;
            SQLiteCommand myCmd1 = null;
            try
            {
                string connectionString = ParametrageComp.serveurSQLite + paramSQLite.ConnectionSQLite;
                string pathPrefixTable = "Arc_";

                myConn = new SQLiteConnection(connectionString);
                myConn.Open();

                myCmd1 = myConn.CreateCommand();
                myCmd1.CommandText = "drop table " + pathPrefixTable + paramSQLite.CTableArchiveProthPIPSqliteComp;
                myCmd1.ExecuteNonQuery();

                string myCmdCreateTableNew = "create table " + pathPrefixTable + paramSQLite.CTableArchiveProthPIPSqliteComp;
                myCmdCreateTableNew = myCmdCreateTableNew + " as select * from " + paramSQLite.CTableArchiveProthPIP;
                myCmdCreateTableNew = myCmdCreateTableNew + " where finess_geo like '%OQN'";

                // No transaction wraps the create and the index, so each becomes permanent as soon
                // as it runs.
                myCmd1.CommandText = myCmdCreateTableNew;
                myCmd1.ExecuteNonQuery();
                myCmd1.CommandText = "create index idxArcProthPIPComp1 on " + pathPrefixTable + paramSQLite.CTableArchiveProthPIPSqliteComp + "(finess_geo)";
                myCmd1.ExecuteNonQuery();

                return true;
            }
            catch (Exception ex)
            {
                string mess = "Une erreur interne est survenue sur la création de la table" + Environment.NewLine;
                mess = mess + "et/ou de ses index." + Environment.NewLine + Environment.NewLine;
                mess = mess + ex.Message;
                MessageBox.Show(mess, "Quatevia.Lamda.Gestion", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                if(myCmd1 != null) myCmd1.Dispose();
                if(myConn != null) myConn.Close();
            }
        }

        /// <summary>
        /// Rebuilds the Ind_ copy of CTableInterfaceProthPIP from its OQN rows, with one index on
        /// finess_geo.
        /// </summary>
        public static bool GenererTableInterfaceNoRssNoIdxProthesePIPComp()
        {
            SQLiteConnection myConn = null;
            SQLiteCommand myCmd1 = null;
            try
            {
                string connectionString = ParametrageComp.serveurSQLite + paramSQLite.ConnectionSQLite;
                string pathPrefixTable = "Ind_";

                myConn = new SQLiteConnection(connectionString);
                myConn.Open();

                myCmd1 = myConn.CreateCommand();
                myCmd1.CommandText = "drop table " + pathPrefixTable + paramSQLite.CTableInterfaceProthPIPSqliteComp;
                myCmd1.ExecuteNonQuery();

                string myCmdCreateTableNew = "create table " + pathPrefixTable + paramSQLite.CTableInterfaceProthPIPSqliteComp;
                myCmdCreateTableNew = myCmdCreateTableNew + " as select * from " + paramSQLite.CTableInterfaceProthPIP;
                myCmdCreateTableNew = myCmdCreateTableNew + " where finess_geo like '%OQN'";

                myCmd1.CommandText = myCmdCreateTableNew;
                myCmd1.ExecuteNonQuery();
                // idxIndProthPIPComp1 must not be used by any other table in the schema, or this
                // statement fails after the copy is already created.
                myCmd1.CommandText = "create index idxIndProthPIPComp1 on " + pathPrefixTable + paramSQLite.CTableInterfaceProthPIPSqliteComp + "(finess_geo)";
                myCmd1.ExecuteNonQuery();

                return true;
            }
            catch (Exception ex)
            {
                string mess = "Une erreur interne est survenue sur la création de la table" + Environment.NewLine;
                mess = mess + "et/ou de ses index." + Environment.NewLine + Environment.NewLine;
                mess = mess + ex.Message;
                MessageBox.Show(mess, "Quatevia.Lamda.Gestion", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                if(myCmd1 != null) myCmd1.Dispose();
                if(myConn != null) myConn.Close();
            }
        }

        /// <summary>
        /// Rebuilds the Arc_ copy of CTableArchiveOrp from its OQN rows, with one index on
        /// finess_geo.
        /// </summary>
        public static bool GenererTableArchiveNoRssNoIdxOrpComp()
        {
            SQLiteConnection myConn = null;
            SQLiteCommand myCmd1 = null;
            try
            {
                string connectionString = ParametrageComp.serveurSQLite + paramSQLite.ConnectionSQLite;
                string pathPrefixTable = "Arc_";

                myConn = new SQLiteConnection(connectionString);
                myConn.Open();

                myCmd1 = myConn.CreateCommand();
                // As elsewhere, a missing Arc_ table makes this drop throw and the method return
                // false with nothing created.
                myCmd1.CommandText = "drop table " + pathPrefixTable+ paramSQLite.CTableArchiveOrpSqliteComp;
                myCmd1.ExecuteNonQuery();

                string myCmdCreateTableNew = "create table " + pathPrefixTable + paramSQLite.CTableArchiveOrpSqliteComp;
                myCmdCreateTableNew = myCmdCreateTableNew + " as select * from " + paramSQLite.CTableArchiveOrp;
                myCmdCreateTableNew = myCmdCreateTableNew + " where finess_geo like '%OQN'";

                myCmd1.CommandText = myCmdCreateTableNew;
                myCmd1.ExecuteNonQuery();
                myCmd1.CommandText = "create index idxArcOrpComp1 on " + pathPrefixTable + paramSQLite.CTableArchiveOrpSqliteComp + "(finess_geo)";
                myCmd1.ExecuteNonQuery();

                return true;
            }
            catch (Exception ex)
            {
                string mess = "Une erreur interne est survenue sur la création de la table" + Environment.NewLine;
                mess = mess + "et/ou de ses index." + Environment.NewLine + Environment.NewLine;
                mess = mess + ex.Message;
                MessageBox.Show(mess, "Quatevia.Lamda.Gestion", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                if(myCmd1 != null) myCmd1.Dispose();
                if(myConn != null) myConn.Close();
            }
        }

        /// <summary>
        /// Rebuilds the Ind_ copy of CTableInterfaceOrp from its OQN rows, with one index on
        /// finess_geo.
        /// </summary>
        public static bool GenererTableInterfaceNoRssNoIdxOrpComp()
        {
            SQLiteConnection myConn = null;
            SQLiteCommand myCmd1 = null;
            try
            {
                string connectionString = ParametrageComp.serveurSQLite + paramSQLite.ConnectionSQLite;
                string pathPrefixTable = "Ind_";

                myConn = new SQLiteConnection(connectionString);
                myConn.Open();

                myCmd1 = myConn.CreateCommand();
                myCmd1.CommandText = "drop table " + pathPrefixTable + paramSQLite.CTableInterfaceOrpSqliteComp;
                myCmd1.ExecuteNonQuery();

                string myCmdCreateTableNew = "create table " + pathPrefixTable + paramSQLite.CTableInterfaceOrpSqliteComp;
                myCmdCreateTableNew = myCmdCreateTableNew + " as select * from " + paramSQLite.CTableInterfaceOrp;
                myCmdCreateTableNew = myCmdCreateTableNew + " where finess_geo like '%OQN'";

                // The filter keeps a finess_geo such as 123456OQN and rejects 123456OQNX, because
                // the pattern has no wildcard after OQN.
                myCmd1.CommandText = myCmdCreateTableNew;
                myCmd1.ExecuteNonQuery();
                myCmd1.CommandText = "create index idxIndOrpComp1 on " + pathPrefixTable + paramSQLite.CTableInterfaceOrpSqliteComp + "(finess_geo)";
                myCmd1.ExecuteNonQuery();

                return true;
            }
            catch (Exception ex)
            {
                string mess = "Une erreur interne est survenue sur la création de la table" + Environment.NewLine;
                mess = mess + "et/ou de ses index." + Environment.NewLine + Environment.NewLine;
                mess = mess + ex.Message;
                MessageBox.Show(mess, "Quatevia.Lamda.Gestion", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                if(myCmd1 != null) myCmd1.Dispose();
                if(myConn != null) myConn.Close();
            }
        }

        /// <summary>
        /// Rebuilds the Arc_ copy of CTableArchiveEnq from its OQN rows, with one index on
        /// finess_geo.
        /// </summary>
        public static bool GenererTableArchiveNoRssNoIdxEnqComp()
        {
            SQLiteConnection myConn = null;
            SQLiteCommand myCmd1 = null;
            try
            {
                string connectionString = ParametrageComp.serveurSQLite + paramSQLite.ConnectionSQLite;
                string pathPrefixTable = "Arc_";

                myConn = new SQLiteConnection(connectionString);
                myConn.Open();

                myCmd1 = myConn.CreateCommand();
                myCmd1.CommandText = "drop table " + pathPrefixTable + paramSQLite.CTableArchiveEnqSqliteComp;
                myCmd1.ExecuteNonQuery();

                string myCmdCreateTableNew = "create table " + pathPrefixTable + paramSQLite.CTableArchiveEnqSqliteComp;
                myCmdCreateTableNew = myCmdCreateTableNew + " as select * from " + paramSQLite.CTableArchiveEnq;
                myCmdCreateTableNew = myCmdCreateTableNew + " where finess_geo like '%OQN'";

                // An empty source table still yields an empty Arc_ table and returns true.
                myCmd1.CommandText = myCmdCreateTableNew;
                myCmd1.ExecuteNonQuery();
                myCmd1.CommandText = "create index idxArcEnqComp1 on " + pathPrefixTable + paramSQLite.CTableArchiveEnqSqliteComp + "(finess_geo)";
                myCmd1.ExecuteNonQuery();

                return true;
            }
            catch (Exception ex)
            {
                string mess = "Une erreur interne est survenue sur la création de la table" + Environment.NewLine;
                mess = mess + "et/ou de ses index." + Environment.NewLine + Environment.NewLine;
                mess = mess + ex.Message;
                MessageBox.Show(mess, "Quatevia.Lamda.Gestion", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                if (myCmd1 != null) myCmd1.Dispose();
                if (myConn != null) myConn.Close();
            }
        }

        /// <summary>
        /// Rebuilds the Ind_ copy of CTableInterfaceEnq from its OQN rows, with one index on
        /// finess_geo.
        /// </summary>
        public static bool GenererTableInterfaceNoRssNoIdxEnqComp()
        {
            SQLiteConnection myConn = null;
            SQLiteCommand myCmd1 = null;
            try
            {
                string connectionString = ParametrageComp.serveurSQLite + paramSQLite.ConnectionSQLite;
                string pathPrefixTable = "Ind_";

                myConn = new SQLiteConnection(connectionString);
                myConn.Open();

                myCmd1 = myConn.CreateCommand();
                myCmd1.CommandText = "drop table " + pathPrefixTable + paramSQLite.CTableInterfaceEnqSqliteComp;
                myCmd1.ExecuteNonQuery();

                string myCmdCreateTableNew = "create table " + pathPrefixTable + paramSQLite.CTableInterfaceEnqSqliteComp;
                myCmdCreateTableNew = myCmdCreateTableNew + " as select * from " + paramSQLite.CTableInterfaceEnq;
                myCmdCreateTableNew = myCmdCreateTableNew + " where finess_geo like '%OQN'";

                myCmd1.CommandText = myCmdCreateTableNew;
                myCmd1.ExecuteNonQuery();
                // This is the last statement of the method; reaching the return means the copy and
                // its index are both in place.
                myCmd1.CommandText = "create index idxIndEnqComp1 on " + pathPrefixTable + paramSQLite.CTableInterfaceEnqSqliteComp + "(finess_geo)";
                myCmd1.ExecuteNonQuery();

                return true;
            }
            catch (Exception ex)
            {
                string mess = "Une erreur interne est survenue sur la création de la table" + Environment.NewLine;
                mess = mess + "et/ou de ses index." + Environment.NewLine + Environment.NewLine;
                mess = mess + ex.Message;
                MessageBox.Show(mess, "Quatevia.Lamda.Gestion", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                if (myCmd1 != null) myCmd1.Dispose();
                if (myConn != null) myConn.Close();
            }
        }

        /// <summary>
        /// Picks the target table from type, empties it and loads a semicolon file of four fields
        /// in one transaction. It then hands the open connection to
        /// IndexationRSF.CreationIndexGenerique before committing. Unlike the other imports, it
        /// catches every failure, shows it in a message box and returns false instead of throwing.
        /// </summary>
        public static bool ImporterFichierNoEntreeNoLigneMontants(string cheminFichierAImporter, string type)
        {
            #region nom de table par défaut

            SQLiteConnection myConn = null;
            SQLiteCommand myCmd1 = null;
            StreamReader sr = null;
            string nomTable = string.Empty;

            // The four tests are separate ifs, not else-if. A type matching none of them leaves
            // nomTable empty, so the delete below becomes delete from with no table name, fails,
            // and the method returns false.
            if (type == Ambulatoire.CFichierVideMed)
            {
                nomTable = paramSQLite.CTableMedComp;
            }
            if (type == Ambulatoire.CFichierVideOrp)
            {
                nomTable = paramSQLite.CTableOrpComp;
            }
            if (type == Ambulatoire.CFichierVidePie)
            {
                nomTable = paramSQLite.CTablePieComp;
            }
            if (type == Ambulatoire.CFichierVideEnq)
            {
                nomTable = paramSQLite.CTableEnqComp;
            }
            #endregion

            try
            {
                string connectionString = ParametrageComp.serveurSQLite + paramSQLite.ConnectionSQLite;
                myConn = new SQLiteConnection(connectionString);
                myConn.Open();

                myCmd1 = myConn.CreateCommand();
                // The delete runs outside the transaction, so a later failure leaves the chosen
                // table empty.
                myCmd1.CommandText = "delete from " + nomTable ;
                myCmd1.ExecuteNonQuery();

                using (SQLiteTransaction myTrx = myConn.BeginTransaction())
                {
                    using (SQLiteCommand myCmd = myConn.CreateCommand())
                    {
                        sr = new StreamReader(cheminFichierAImporter, Encoding.Default);

                        // paramètres

                        string ligne = string.Empty;
                        // A plain semicolon here, unlike the five-character delimiter set used by
                        // the comparison imports.
                        char[] delimiter = ";".ToCharArray();


                        // variables
                        SQLiteParameter paramFinessGeo = new SQLiteParameter("@param1"); // param1
                        SQLiteParameter paramNumFactureRsa = new SQLiteParameter("@param2"); // param2
                        SQLiteParameter paramNbrNoEntree = new SQLiteParameter("@param3"); // param3
                        SQLiteParameter paramListeNumRsa = new SQLiteParameter("@param4"); // param4

                        myCmd.CommandText = "insert into " + nomTable + " (" + "finess_geo, num_facture_rsa, nb_no_entree, liste_num_rsa) values (" + "@param1, @param2, @param3, @param4)";
                        
                        myCmd.Parameters.Add(paramFinessGeo);
                        myCmd.Parameters.Add(paramNumFactureRsa);
                        myCmd.Parameters.Add(paramNbrNoEntree);
                        myCmd.Parameters.Add(paramListeNumRsa);

                        while ((ligne = sr.ReadLine()) != null)
                        {
                            // A line with fewer than four fields makes one of the index reads
                            // below throw, rolling back every insert of the file and returning
                            // false.
                            string[] valeurChamp = ligne.Split(delimiter);

                            paramFinessGeo.Value = valeurChamp[0].ToString();
                            // num_facture_rsa is bound as an Int32 while the other fields stay
                            // text: for 123;45;2;abc the value 45 is stored as a number. A
                            // non-numeric second field throws FormatException and rolls back the
                            // file.
                            paramNumFactureRsa.Value = Convert.ToInt32(valeurChamp[1]);
                            paramNbrNoEntree.Value = valeurChamp[2].ToString();
                            paramListeNumRsa.Value = valeurChamp[3].ToString();
                                                      
                            myCmd.ExecuteNonQuery();
                        }
                    }
                    // Called after the reading loop and before Commit, with the same connection,
                    // so whatever it executes shares the open transaction; if it throws, the
                    // inserts are rolled back and the method returns false.
                    IndexationRSF.CreationIndexGenerique(myConn, nomTable, type);
                    myTrx.Commit();

                }
            
                 return true;
            }
            catch (Exception ex)
            {
                // The message names the file that was being imported, so the user can tell which
                // call failed.
                string mess = "Une erreur interne est survenue sur l'import du fichier " +cheminFichierAImporter+" dans la base de données ";
                mess += "Message : ";
                mess = mess + Environment.NewLine + Environment.NewLine + ex.Message;
                MessageBox.Show(mess, "Quatevia.Lamda.Gestion", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            finally
            {
                // The connection is closed before the reader here; the order has no effect,
                // because the reader and the connection do not depend on each other.
                if(myCmd1 != null) myCmd1.Dispose();
                if(myConn != null) myConn.Close();
                if (sr != null)
                {
                    sr.Close();
                }
            }            
        }

        /// <summary>
        /// Forme appelée avec l'étiquette de la source (archive, interface, consolidée) : même import que
        /// ImporterFichierSta(chemin, table).
        /// </summary>
        public static void ImporterFichierSta(string cheminFichierAImporter, string nomTable, string source)
        {
            ImporterFichierSta(cheminFichierAImporter, nomTable);
        }

        /// <summary>
        /// Forme appelée avec l'étiquette de la source : même import que ImporterFichierLeg(chemin, table).
        /// </summary>
        public static void ImporterFichierLeg(string cheminFichierAImporter, string nomTable, string source)
        {
            ImporterFichierLeg(cheminFichierAImporter, nomTable);
        }

        /// <summary>
        /// Forme appelée avec l'étiquette de la source : même import que
        /// ImporterFichierRsaComp(chemin, table, tableSta).
        /// </summary>
        public static void ImporterFichierRsaComp(string cheminFichierAImporter, string nomTable, string nomTableSta, string source)
        {
            ImporterFichierRsaComp(cheminFichierAImporter, nomTable, nomTableSta);
        }

        /// <summary>
        /// Forme appelée avec l'en-tête du fichier de comparaison : même import que
        /// ImporterFichierFichComp(chemin, table).
        /// </summary>
        public static void ImporterFichierFichComp(string cheminFichierAImporter, string nomTable, string entete)
        {
            ImporterFichierFichComp(cheminFichierAImporter, nomTable);
        }

        /// <summary>
        /// Fichier de comparaison consolidé (ident|suite|origine|ligne) : ses deux premiers champs sont
        /// ceux du fichier archive/interface, il s'importe donc comme lui.
        /// </summary>
        public static void ImporterFichierFichCompConsolide(string cheminFichierAImporter, string nomTable, string entete)
        {
            ImporterFichierFichComp(cheminFichierAImporter, nomTable);
        }

        /// <summary>
        /// Vide nomTable puis y charge le fichier RSS, une ligne par RUM : num_rss (positions 27 à 46,
        /// lues comme FichiersComparaison) et la ligne entière.
        /// </summary>
        public static void ImporterFichierRss(string cheminFichierAImporter, string nomTable)
        {
            SQLiteConnection myConn = null;
            SQLiteCommand myCmd1 = null;
            StreamReader sr = null;
            try
            {
                string connectionString = ParametrageComp.serveurSQLite + paramSQLite.ConnectionSQLite;
                myConn = new SQLiteConnection(connectionString);
                myConn.Open();

                myCmd1 = myConn.CreateCommand();
                // Empties nomTable before reading, in its own autocommitted statement, so a failed
                // import leaves the table empty.
                myCmd1.CommandText = "delete from " + nomTable;
                myCmd1.ExecuteNonQuery();

                using (SQLiteTransaction myTrx = myConn.BeginTransaction())
                {
                    using (SQLiteCommand myCmd = myConn.CreateCommand())
                    {
                        sr = new StreamReader(cheminFichierAImporter, Encoding.Default);

                        string ligne = string.Empty;
                        SQLiteParameter paramNumRss = new SQLiteParameter("@param1"); // param1
                        SQLiteParameter paramLigne = new SQLiteParameter("@param2"); // param2

                        // Two columns only: num_rss and the full line, both bound as text through
                        // the two reused parameters.
                        myCmd.CommandText = "insert into " + nomTable + " (num_rss, ligne) values (@param1, @param2)";
                        myCmd.Parameters.Add(paramNumRss);
                        myCmd.Parameters.Add(paramLigne);

                        while ((ligne = sr.ReadLine()) != null)
                        {
                            // Substring(27, 20) needs lines of at least 47 characters; a shorter
                            // line throws ArgumentOutOfRangeException, and none of the file's rows
                            // are committed. The extracted value keeps any padding spaces.
                            paramNumRss.Value = ligne.Substring(27, 20);
                            // The untrimmed full line is stored as well, so every other field of
                            // the record stays available in the table without rereading the file.
                            paramLigne.Value = ligne;
                            myCmd.ExecuteNonQuery();
                        }
                    }
                    myTrx.Commit();
                }
            }
            catch
            {
                // Rethrows to the caller after finally has closed the reader, disposed the command
                // and closed the connection.
                throw;
            }
            finally
            {
                if (sr != null)
                {
                    sr.Close();
                }
                if (myCmd1 != null) myCmd1.Dispose();
                if (myConn != null) myConn.Close();
            }
        }
        #endregion
    }
}
