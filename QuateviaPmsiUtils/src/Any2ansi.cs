using System.IO;
using System.Text;

namespace Quatevia.Pmsi.Utils
{
    /// <summary>
    /// Classe permettant le filtrage et le transcodage d'un fichier en ANSI
    /// Code retour des méthodes :
    ///    1 = Fichier d'entrée introuvable.
    ///    2 = Erreur sur le fichier de sortie
    ///    3 = Erreur sur le fichier de log
    ///    0 = Ok
    /// </summary>
    public class Any2ansi
    {
        /// <summary>
        /// Constructeur par défaut de la classe Any2ansi
        /// </summary>
        public Any2ansi()
        {
        }
   
        /// <summary>
        /// Méthode de validation du fichier pour le format
        /// </summary>
        /// <param name="sFicEnt">Nom du fichier d'entrée</param>
        /// <param name="sFicSor">Nom du fichier de sortie</param>      
        /// <param name="sFicLog">Nom du fichier de log</param>
        /// <param name="bIgnoreVide">True pour ignorer les lignes vides</param>
        /// <param name="iLgMin">Longueur minimum de la ligne</param>
        /// <param name="iLgMax">Longueur maximum de la ligne</param>
        /// <param name="lNbLu">Nombre d'enregistrements lus. Valeur de retour, sortie.</param>
        /// <param name="lNbIgnore">Nombre d'enregistrements ignorés. Valeur de retour, sortie.</param>
        /// <param name="lNbErr">Nombre d'enregistrements en erreurs. Valeur de retour, sortie.</param>
        /// <returns>Code retour : 0 ou différent de 0 en cas d'erreur</returns>
        public int any2ansi (string sFicEnt, string sFicSor, string sFicLog, bool bIgnoreVide, int iLgMin, int iLgMax, out long lNbLu, out long lNbIgnore, out long lNbErr)
        {
            // Initialisation des variables de sortie
            lNbLu = lNbIgnore = lNbErr = 0;
            // Return codes come from the nesting: 1 if the input cannot be opened, 2 if the output
            // cannot be opened, 3 for any failure while the log is open or lines are read or
            // written. A nested failure returns its own code from inside, so outer catches never
            // see it.
            try
            {
                /*** Verification de ou des fichiers et des repertoires en entree ***/
                StreamReader sFluxIn = new StreamReader(sFicEnt, Encoding.Default); 
                // From here on the input reader is closed by the finally block, even when 2 or 3
                // is returned.
                try
                {
                    /* Ouverture du fichier de sortie */
                    StreamWriter sFluxOut = new StreamWriter (sFicSor, false, Encoding.Default);
                    try
                    {
                        /* Ouverture du fichier de log */
                        StreamWriter sFluxLog = new StreamWriter (sFicLog, false, Encoding.Default);
                        /* Controle des enregistrements */
                        string s;
                        // ReadLine strips CR/LF, so the lengths compared below exclude line
                        // terminators.
                        while ((s = sFluxIn.ReadLine()) != null)
                        {
                            lNbLu += 1;
                            // Bounds are inclusive: with iLgMin=10 and iLgMax=20, a line of 10 or
                            // 20 characters is kept. An empty line is kept when iLgMin is 0, since
                            // this test runs before the empty-line check.
                            if (iLgMin <= s.Length && s.Length <= iLgMax)
                            {
                                sFluxOut.WriteLine(s);
                            }
                            else if (bIgnoreVide && s.Length == 0)
                            {
                                lNbIgnore +=1;
                            }
                            else
                            {
                                // Every line lands in exactly one counter, so lNbLu equals kept
                                // plus lNbIgnore plus lNbErr.
                                lNbErr += 1;
                                sFluxLog.WriteLine(s);
                            }
                        }
                        /* Sauvegarde du fichier de log */
                        sFluxLog.Close();
                    }
                    catch 
                    {
                        // The log writer is not closed on this path, and the counters keep the
                        // values reached before the failure.
                        return 3;
                    }
                    finally
                    {
                        // Runs even when 3 is returned, so the output written so far is flushed to
                        // disk.
                        sFluxOut.Close(); // close file
		            }
		        }
                catch
                {
                    return 2;
                } 
                finally 
                {
                    sFluxIn.Close(); // Close the file
		        }
           }
            catch
            {
                // Le fichier d'entrée est introuvable
                return 1; 
            }
   
            // Only reached when no catch returned, so 0 means every line was read and sorted.
            return 0;
        }
        
        /// <summary>
        /// Méthode de transcodage d'un fichier RIM en ANSI. Le fichier sert juste à convertir les caractères spéciaux. Il ne fait aucun contrôle.
        /// </summary>
        /// <param name="sFicEnt">Nom du fichier d'entrée</param>
        /// <param name="sFicSor">Nom du fichier de sortie</param>      
        /// <returns>Code retour : 0 ou différent de 0 en cas d'erreur</returns>
        public int any2ansi (string sFicEnt, string sFicSor)
        {
            // Same codes as the filtering overload, but without a log: 1 input, 2 output or copy
            // failure.
            try
            {
                /*** Verification de ou des fichiers et des repertoires en entree ***/
                StreamReader sFluxIn = new StreamReader(sFicEnt, Encoding.Default); 
                try
                {
                    /* Ouverture du fichier de sortie */
                    StreamWriter sFluxOut = new StreamWriter (sFicSor, false, Encoding.Default);
                    /* Copie des enregistrements */
                    string s;
                    // Each line is rewritten in the system ANSI code page; characters that page
                    // cannot represent are replaced by the encoder.
                    while ((s = sFluxIn.ReadLine()) != null)
                    {
                        sFluxOut.WriteLine(s);
                    }
                    /* Sauvegarde du fichier de sortie */
                    sFluxOut.Close();
                }
                catch
                {
                    // The output writer is closed only on success, so a failure here can leave it
                    // open and the file partly written.
                    return 2;
                } 
                finally 
                {
                    sFluxIn.Close(); // Close the file
		        }
           }
            catch
            {
                // Le fichier d'entrée est introuvable
                return 1; 
            }
            return 0;
        }
    }
}
