/*
 * Builds output files from the line-oriented input files FicFactNewEpure and FicFactCompletEpure,
 * keeping the records whose line numbers come back in column 1 of a SQLite query. Each method
 * walks its input once with a 1-based line counter i and advances until i equals the current key.
 * It then copies that record and every following line up to the next line that starts with the 01
 * marker. Keys must arrive in ascending order, because the reader never goes back. Totals, counts
 * and empty flags are left in MoteurPreface fields, and the finally blocks close the streams,
 * reader, command and connection on every exit.
 */
using System;
using System.Text;
using Quatevia.Pmsi.Lamda.Donnees;
using System.Windows.Forms;

using System.Data.SQLite;
using System.IO;

using Quatevia.Pmsi.Commun;

using System.Runtime.CompilerServices;

namespace Quatevia.Pmsi.Lamda.Metier.Preface.Traitement
{
    class TraiterRSFNew
    {
        /// <summary>
        /// Writes FicFactNewGenere from FicFactNewEpure and the list file FicFactNewListe, and sums
        /// the amounts of the kept records into MoteurPreface.ChaineMontantFactNouveaux. It returns
        /// false for an empty input or a key past the end of the file, with no message in either
        /// case. Any exception also returns false, after a message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static public bool GenererFichier()
        {
            SQLiteConnection cnx = null;
            SQLiteCommand sqlc = null;

            StreamReader srepure = null;
            StreamWriter swout = null;
            StreamWriter swouliste = null;

            SQLiteDataReader rs = null;
            SQLiteDataReader rsliste = null;

            long montant=0;

            try
            {
                cnx = new SQLiteConnection(Outils.strOleDbSQLite + paramSQLite.BaseSQLite + Outils.strOleDbSQLitePropriete);

                cnx.Open();         // Ouverture d'une connection
                sqlc = cnx.CreateCommand();

                Suivi.DateHeureDebut = DateTime.Now;
                // Each stage is bracketed by Suivi.RenseigneInit and Suivi.Renseigne with the same
                // step and label, after DateHeureDebut is reset.
                Suivi.RenseigneInit(Convert.ToInt32(Etapes.Preface.TraitementRecupRSFnew)
                                    , MoteurPreface.e(Constantes.cChaineSuiviRechercheFluxRsfnew), MoteurPreface.e(Constantes.cCodeSuiviBegin));
                // Sql de recherche des RSF en RSFNEW
                String strRql = MoteurPreface.e(Constantes.cChaineSqlRechercheRsfnew);
                strRql = strRql + MoteurPreface.e(Constantes.cChaineSqlSelect);
                strRql = strRql + MoteurPreface.e(Constantes.cChaineSqlFrom1);
                strRql = strRql + MoteurPreface.e(Constantes.cChaineSqlWhere);
                strRql = strRql + MoteurPreface.e(Constantes.cChaineSqlIN1); 

                strRql = strRql + MoteurPreface.e(Constantes.cChaineSqlOrder);
                sqlc.CommandText = strRql;
                rs = sqlc.ExecuteReader();

                Suivi.Renseigne(Convert.ToInt32(Etapes.Preface.TraitementRecupRSFnew)
                                    , MoteurPreface.e(Constantes.cChaineSuiviRechercheFluxRsfnew), MoteurPreface.e(Constantes.cCodeSuiviBegin));

                Suivi.DateHeureDebut = DateTime.Now;
                Suivi.RenseigneInit(Convert.ToInt32(Etapes.Preface.TraitementGeneficFactNewGenere)
                                    , MoteurPreface.e(Constantes.cChaineSuiviGenerationFluxFactnewgenere), MoteurPreface.e(Constantes.cCodeSuiviBegin));

                srepure = new StreamReader(MoteurPreface.FicFactNewEpure, System.Text.Encoding.Default);
                swout = new StreamWriter(MoteurPreface.FicFactNewGenere, false, System.Text.Encoding.Default);

                long i = 0;

                String chaine = string.Empty;
                String chaineClef = string.Empty;
                Boolean fini = true;

                // i always equals the line number of chaine; here it is 1.
                chaine = srepure.ReadLine();
                ++i;
                
                if (chaine == null)   
                {
                    return false;
                }
                if (chaine.Length == 59)
                {
                    swout.WriteLine(chaine);
                    chaine = srepure.ReadLine();
                    ++i;
                    if (chaine == null)
                    {
                        MessageBox.Show(MoteurPreface.e(Constantes.cChaineMessageFichierTemporaireRsfnewNonCree) + Environment.NewLine + Environment.NewLine + MoteurPreface.e(Constantes.cChaineMessageContacterSupport) + Environment.NewLine + Environment.NewLine + MoteurPreface.e(Constantes.cChaineMessageCoordonneesSupport), MoteurPreface.e(Constantes.cChaineMessageTitreAttention), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                }
                else
                {
                    swout.WriteLine("".PadLeft(59,' '));
                }

                while (rs.Read())
                {
                    fini = true;
                    chaineClef = rs[1].ToString();
                    while ((chaine != null) && fini) 
                    {
                        // The key is compared as a number, so a key text "12" matches i = 12.
                        if (Convert.ToDouble(chaineClef) == i)
                        {
                            // on est arrivé sur le 01
                            if (chaine.Substring(0, 1) == MoteurPreface.e(Constantes.cChaineLDDonneesGeneralitesFacture))
                            {
                                string chaineecrite = string.Empty;

                                // Remplace le saut de ligne lié au SIH s'il est encore dans le fichier délivré par RsfaNew
                                chaineecrite = chaine.Substring(0, 1) + MoteurPreface.e(Constantes.cChaineLibelleRsfaRemplaceSautDeLigne) + chaine.Substring(2,chaine.Length-2); 

                                // Character 1 of the record is replaced by the value from
                                // MoteurPreface.e for that constant, and the rest of the line is
                                // kept.
                                swout.WriteLine(chaineecrite);
                                // The amount is read from the 8 characters at positions 95–102. A
                                // shorter line or a non-numeric field throws, and the method ends
                                // in the catch with a message.
                                montant += Convert.ToInt32(chaine.Substring(95, 8));
                            }
                        }
                        else
                        {
                            // Not yet at the key line, so advance one line. Reaching the end first
                            // means the key lies beyond the file or below i. The method then
                            // returns false without a message, and what was already written is
                            // kept.
                            chaine = srepure.ReadLine();
                            ++i;
                            if (chaine == null) 
                            {
                                return false;
                            }
                            continue;
                        }

                        // on recopie les enregistrements suivants jusqu'au prochain 01
                        while ((chaine = srepure.ReadLine()) != null) 
                        {
                            // If the file ends here, fini stays true but the outer loop stops on
                            // the null chaine, and the remaining keys are read with no effect.
                            ++i;
                            // si nouvel enregistrement différent de 01
                            if (chaine.Substring(0, 1) != MoteurPreface.e(Constantes.cChaineLDDonneesGeneralitesFacture))
                                 { 
                                // on ajoute l'enregistrement différent de 01
                                swout.WriteLine(chaine);
                            } else {
                                // on est arrivé sur le 01  
                                fini = false; 
                                // The 01 line stays in chaine, unwritten, with i as its number, so
                                // the next key can match it.
                                break;  
                            }
                        }
                    }
                }
                // The first reader is closed before the same command runs the list query.
                rs.Close();
                

                Suivi.Renseigne(Convert.ToInt32(Etapes.Preface.TraitementGeneficFactNewGenere)
                                    , MoteurPreface.e(Constantes.cChaineSuiviGenerationFluxFactnewgenere), MoteurPreface.e(Constantes.cCodeSuiviBegin));

                Suivi.DateHeureDebut = DateTime.Now;
                Suivi.RenseigneInit(Convert.ToInt32(Etapes.Preface.TraitementGeneFicListFactNewGenere)
                                    , MoteurPreface.e(Constantes.cChaineSuiviListeFluxFactnewgenere), MoteurPreface.e(Constantes.cCodeSuiviBegin));

                // The sum is stored even when no record was kept, in which case it is 0.
                MoteurPreface.ChaineMontantFactNouveaux = montant;

                swouliste = new StreamWriter(MoteurPreface.FicFactNewListe, false, System.Text.Encoding.Default);
                // The list file starts with this fixed line, followed by one line per row of the
                // second query.
                swouliste.WriteLine(MoteurPreface.e(Constantes.cChaineRacinePrefaceSqlVide));

                // Sql de création du fichier liste des factures nouvelles
                strRql = MoteurPreface.e(Constantes.cChaineSqlSelectDistinct);
                strRql = strRql + MoteurPreface.e(Constantes.cChaineSqlSelect);
                strRql = strRql + MoteurPreface.e(Constantes.cChaineSqlFrom1);
                strRql = strRql + MoteurPreface.e(Constantes.cChaineSqlWhere);
                strRql = strRql + MoteurPreface.e(Constantes.cChaineSqlIN1);
                strRql = strRql + MoteurPreface.e(Constantes.cChaineSqlOrder);
                sqlc.CommandText = strRql;
                // This query reuses the FROM, WHERE, IN and ORDER parts of the first one behind a
                // different prefix, and only column 0 of each row is written.
                rsliste = sqlc.ExecuteReader();
                int cpteur = 0;  // Compteur de lignes du fichier liste créé 
                while (rsliste.Read())
                {
                    swouliste.WriteLine(rsliste[0].ToString());
                    cpteur++;
                }
                // With no rows, FicFactNewVide and EntierNbFacturesNouvelles keep the values they
                // had before the call.
                if (cpteur >0)
                {
                    MoteurPreface.FicFactNewVide = false ;
                    MoteurPreface.EntierNbFacturesNouvelles = cpteur;
                }

                Suivi.Renseigne(Convert.ToInt32(Etapes.Preface.TraitementGeneFicListFactNewGenere)
                                    , MoteurPreface.e(Constantes.cChaineSuiviListeFluxFactnewgenere), MoteurPreface.e(Constantes.cCodeSuiviBegin));

                return true;
            }
            catch (Exception e)
            {
                MessageBox.Show(MoteurPreface.e(Constantes.cChaineMessageTraitementNouveauRSFNonRealise) + Environment.NewLine + Environment.NewLine + e.Message, MoteurPreface.e(Constantes.cChaineMessageTitreAttention), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                // Closing in finally also covers the early returns inside the try.
                if (srepure != null) srepure.Close();
                if (swout != null) swout.Close();
                if (swouliste != null) swouliste.Close();
                if(rs != null) rs.Close();
                if(sqlc != null) sqlc.Dispose();
                if(cnx != null) cnx.Close();
            }
        }

        /// <summary>
        /// Writes FicFactNewAuto from FicFactCompletEpure for the records the query returns, plus
        /// FicFactNewAutoListe with one 9-character field per kept record. It then sets
        /// FicFactNewAutoVide and EntierNbFactAutoNouvelles.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static public bool GenererFichierAuto()
        {
            SQLiteConnection cnx = null;
            SQLiteCommand sqlc = null;

            StreamReader srepure = null;
            StreamWriter swout = null;
            StreamWriter swouliste = null;

            SQLiteDataReader rs = null;

            // This is set before the try, so any failure or early return leaves the file marked
            // empty.
            MoteurPreface.FicFactNewAutoVide = true; 

            try
            {
                cnx = new SQLiteConnection(Outils.strOleDbSQLite + paramSQLite.BaseSQLite + Outils.strOleDbSQLitePropriete);

                cnx.Open();     // Ouverture d'une connection
                sqlc = cnx.CreateCommand();

                // Sql de recherche des du 01 des factures qui ne sont pas dans un RSF nouveaux
                String strRql = MoteurPreface.e(Constantes.cChaineSqlSelectDistinctAuto);
                strRql = strRql + MoteurPreface.e(Constantes.cChaineSqlSelectAuto);
                strRql = strRql + MoteurPreface.e(Constantes.cChaineSqlFromAuto);
                strRql = strRql + MoteurPreface.e(Constantes.cChaineSqlWhere);
                strRql = strRql + MoteurPreface.e(Constantes.cChaineSqlNOTIN1);
                strRql = strRql + MoteurPreface.e(Constantes.cChaineSqlOrderAuto);

                sqlc.CommandText = strRql;
                rs = sqlc.ExecuteReader();

                srepure = new StreamReader(MoteurPreface.FicFactCompletEpure, System.Text.Encoding.Default);
                swout = new StreamWriter(MoteurPreface.FicFactNewAuto, false, System.Text.Encoding.Default);
                swouliste = new StreamWriter(MoteurPreface.FicFactNewAutoListe, false, System.Text.Encoding.Default);


                long i = 0;

                String chaine = string.Empty;
                String chaineClef = string.Empty;
                Boolean fini = true;

                chaine = srepure.ReadLine();
                if (chaine == null) // nous consommons l'entête
                {
                    return false;
                }

                ++i;

                if (chaine.Length == 59)  // si entête passe à l'enregistrement suivant 
                {
                    if (chaine != Constantes.cChaineSqlBlancRSF)  { 
                        swout.WriteLine(chaine); 
                    }  
                    if ((chaine = srepure.ReadLine())  == null) // nous consommons le du 01
                    {
                        MessageBox.Show(MoteurPreface.e(Constantes.cChaineMessageFichierTemporaireRsfnewNonCree) + Environment.NewLine + Environment.NewLine + MoteurPreface.e(Constantes.cChaineMessageContacterSupport) + Environment.NewLine + Environment.NewLine + MoteurPreface.e(Constantes.cChaineMessageCoordonneesSupport), MoteurPreface.e(Constantes.cChaineMessageTitreAttention), MessageBoxButtons.OK, MessageBoxIcon.Warning );
                        return false;
                    }
                    ++i;
                }

                int nbfacture = 0;
                // pour la liste des factures automatiques
                swouliste.WriteLine(MoteurPreface.e(Constantes.cChaineRacinePrefaceSqlVide));
                while (rs.Read())
                {
                    fini = true;
                    chaineClef = (rs[1].ToString());
                    
                    while ((chaine != null) && fini) 
                    {
                        // Unlike GenererFichier, the key line is copied whatever its first
                        // character, and no amount is summed.
                        if (Convert.ToDouble(chaineClef) == i)
                        {
                            swout.WriteLine(chaine); 
                            // A key line shorter than 39 characters throws here, and the catch
                            // reports it.
                            swouliste.WriteLine(chaine.Substring(30, 9)); // Numero de séquence de la facture
                            nbfacture++;

                            while ((chaine = srepure.ReadLine()) != null)
                            {
                                ++i;

                                if (chaine.Substring(0, 1) != MoteurPreface.e(Constantes.cChaineLDDonneesGeneralitesFacture))
                                {
                                    swout.WriteLine(chaine);
                                }
                                else
                                {
                                    fini = false; break;  
                                }
                            }
                        }
                        else {
                            // on a pas changé d'enregistrement
                            chaine = srepure.ReadLine();
                            ++i;
                            if (chaine == null) 
                            {
                                return false;
                            }
                            continue;
                        }
                    }
                }

                if (nbfacture > 0)
                {
                    MoteurPreface.FicFactNewAutoVide = false ;
                }
                // The count is stored even when it is zero, while the empty flag keeps the true
                // value set at the start of the method.
                MoteurPreface.EntierNbFactAutoNouvelles = nbfacture;

                return true;
            }
            catch (Exception e)
            {
                MessageBox.Show(MoteurPreface.e(Constantes.cChaineMessageTraitementNouveauRSFNonRealise) + Environment.NewLine + Environment.NewLine + e.Message, MoteurPreface.e(Constantes.cChaineMessageTitreAttention), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                if (srepure != null) srepure.Close();
                if (swout != null) swout.Close();
                if (swouliste != null) swouliste.Close();
                if(rs != null) rs.Close();
                if(sqlc != null) sqlc.Dispose();
                if(cnx != null) cnx.Close();
            }
        }
    }
}
