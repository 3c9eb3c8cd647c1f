/*
 * Turns ANO and RSA extract files into keyed text files, writing one output line per input record.
 * Each output line starts with pipe-separated key fields: a 10-character field, a 2-character
 * field and an MD5 hex digest of part of the record. The four public methods share one pattern:
 * open the input and overwrite the output with the system default encoding, read line by line,
 * build the key from fixed character offsets, write the key plus the original record, and close
 * both streams in finally. The consolidated variants expect each input line in two pipe-separated
 * parts and carry the first part into the output after the digest. All digests go through
 * HashChaine, which reuses one static MD5 instance.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Security.Cryptography;

using System.Runtime.CompilerServices;

namespace Quatevia.Pmsi.Lamda.Metier.Genrsa.Differences
{
    /// <summary>
    /// Every member is static, and the only shared state is the MD5 instance. Each method reports
    /// success through its bool return and shows a message box instead of letting exceptions
    /// escape.
    /// </summary>
    class DecoupFichiers
    {
        /// <summary>
        /// Keeps only lines of exactly 269 characters and skips the others silently. An empty
        /// input, or one with no valid lines, still returns true and leaves an empty output file.
        /// Each output line is 10 + 1 + 2 + 1 + 32 + 1 + 269 = 316 characters long.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool DecoupeFichierAno(string FichierAnoEntree, string FichierSortie)
        {
            StreamReader fichierEntree = null;
            StreamWriter fichierSortie = null;

            try
            {
                fichierEntree = new StreamReader(FichierAnoEntree, Encoding.Default);
                // Append is false, so an existing output file is overwritten. If the input cannot
                // be opened, the exception skips this line and the output file is never created.
                fichierSortie = new StreamWriter(FichierSortie, false, Encoding.Default);
                string enregistrement = String.Empty;
                string enregistrementClef = String.Empty;
                string cluseEtab = String.Empty;
                string hash = String.Empty;

                while (fichierEntree.Peek() != -1)
                {
                    enregistrement = fichierEntree.ReadLine();
                    if (enregistrement == null)
                        return false;

                    // On ne prend pas en compte les enregistrements de longueur différente de 269
                    // cf. documentation annexe03_formats_ano_rsa.pdf, page 5/63
                    if (enregistrement.Length != 269)
                        continue;

                    // Calcul de la clef
                    cluseEtab = enregistrement.Substring(52,10); //finess
                    // The digest covers every character except the 10 taken at offset 52, that is
                    // chars 0–51 plus 62–268 (259 characters). Two records that differ only in
                    // that field therefore give the same digest.
                    hash = DecoupFichiers.HashChaine((enregistrement.Substring(0, 52) + enregistrement.Substring(62)));
                    string fa = enregistrement.Substring(15, 2);
                    enregistrementClef = cluseEtab + "|" + fa + "|" + hash + "|" + enregistrement;
                    fichierSortie.WriteLine(enregistrementClef);
                }
            }
            catch (Exception e)
            {
                // Any failure, including I/O errors, is shown to the user in a modal box and
                // turned into false. Lines already written stay in the output file after finally
                // closes it.
                System.Windows.Forms.MessageBox.Show("Une erreur est survenue lors de la découpe du fichier " + FichierAnoEntree + "."+System.Environment.NewLine+System.Environment.NewLine+e.Message, "Erreur", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                // The null checks are needed because either constructor may have thrown before its
                // variable was assigned.
                if (fichierEntree != null) fichierEntree.Close();
                if (fichierSortie != null) fichierSortie.Close();
            }
            return true;
        }

        /// <summary>
        /// There is no length check here: a line shorter than 200 characters makes Substring(88,
        /// 112) throw, and the catch then ends the whole run with false. The key fields are chars
        /// 12–21 and 61–62.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool DecoupeFichierRsa(string FichierRsaEntree, string FichierSortie)
        {
            StreamReader fichierEntree = null;
            StreamWriter fichierSortie = null;

            try
            {
                fichierEntree = new StreamReader(FichierRsaEntree, Encoding.Default);
                fichierSortie = new StreamWriter(FichierSortie, false, Encoding.Default);
                string enregistrement = String.Empty;
                string enregistrementClef = String.Empty;

                while (fichierEntree.Peek() != -1)
                {
                    enregistrement = fichierEntree.ReadLine();
                    if (enregistrement == null)
                        return false;

                    // Calcul de la clef
                    enregistrementClef = enregistrement.Substring(12, 10);
                    enregistrementClef = enregistrementClef + "|" + enregistrement.Substring(61, 2);

                    // The digest covers chars 88 to 199 only. Text from char 200 onward is kept in
                    // the output record but does not affect the digest.
                    string hash = DecoupFichiers.HashChaine(enregistrement.Substring(88, 112));
                    enregistrementClef = enregistrementClef + "|" + hash + "|" + enregistrement;
                    fichierSortie.WriteLine(enregistrementClef);
                }
            }
            catch (Exception e)
            {
                // Unlike the ANO variants, this message puts no line breaks between the file name
                // and the exception message.
                System.Windows.Forms.MessageBox.Show("Une erreur est survenue lors de la découpe du fichier " + FichierRsaEntree + "." + e.Message, "Erreur", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                if (fichierEntree != null) fichierEntree.Close();
                if (fichierSortie != null) fichierSortie.Close();
            }
            return true;
        }

        /// <summary>
        /// Applies the same key as DecoupeFichierAno to the second part of each pipe-separated
        /// line. The first part is written between the digest and the record.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool DecoupeFichierAnoConsolide(string FichierAnoEntree, string FichierSortie)
        {
            StreamReader fichierEntree = null;
            StreamWriter fichierSortie = null;

            try
            {
                fichierEntree = new StreamReader(FichierAnoEntree, Encoding.Default);
                fichierSortie = new StreamWriter(FichierSortie, false, Encoding.Default);
                string enregistrement = String.Empty;
                string enregistrementCorps = String.Empty;
                string enregistrementClef = String.Empty;
                string cluseEtab = String.Empty;
                string hash = String.Empty;
                string flux = String.Empty;
                string[] enregistrements = new string[2];

                while (fichierEntree.Peek() != -1)
                {
                    enregistrement = fichierEntree.ReadLine();
                    if (enregistrement == null)
                        return false;

                    // Sépare flux et enregistrement corps de chaine
                    enregistrements = enregistrement.Split('|');
                    // Lines with no pipe, or with more than one, are skipped, so a record body
                    // that itself contains '|' is dropped.
                    if (enregistrements.Length != 2)
                        continue;
                    flux = enregistrements[0];
                    enregistrementCorps = enregistrements[1];

                    // On ne prend pas en compte les enregistrements de longueur différente de 269
                    // cf. documentation annexe03_formats_ano_rsa.pdf, page 5/63
                    if (enregistrementCorps.Length != 269)
                        continue;

                    // Calcul de la clef
                    cluseEtab = enregistrementCorps.Substring(52, 10); //finess
                    hash = DecoupFichiers.HashChaine((enregistrementCorps.Substring(0, 52) + enregistrementCorps.Substring(62)));
                    string fa = enregistrementCorps.Substring(15, 2);
                    // The output has five pipe-separated fields. For example, a 269-character body
                    // with a 3-character first part gives 10+1+2+1+32+1+3+1+269 = 320 characters.
                    enregistrementClef = cluseEtab + "|" + fa + "|" + hash + "|" + flux + "|" + enregistrementCorps;
                    fichierSortie.WriteLine(enregistrementClef);
                }
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show("Une erreur est survenue lors de la découpe du fichier " + FichierAnoEntree + "." + System.Environment.NewLine + System.Environment.NewLine + e.Message, "Erreur", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                if (fichierEntree != null) fichierEntree.Close();
                if (fichierSortie != null) fichierSortie.Close();
            }
            return true;
        }

        /// <summary>
        /// The RSA counterpart of DecoupeFichierAnoConsolide. It uses that method's split and skip
        /// rule together with DecoupeFichierRsa's offsets and digest range, so bodies shorter than
        /// 200 characters throw in the same way.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool DecoupeFichierRsaConsolide(string FichierRsaEntree, string FichierSortie)
        {
            StreamReader fichierEntree = null;
            StreamWriter fichierSortie = null;

            try
            {
                fichierEntree = new StreamReader(FichierRsaEntree, Encoding.Default);
                fichierSortie = new StreamWriter(FichierSortie, false, Encoding.Default);
                // These two variables differ only in case: Enregistrement holds the full line, and
                // enregistrement holds the body after the split.
                string Enregistrement = String.Empty;
                string enregistrement = String.Empty;
                string enregistrementClef = String.Empty;
                string flux = String.Empty;
                string[] enregistrements = new string[2];

                while (fichierEntree.Peek() != -1)
                {
                    Enregistrement = fichierEntree.ReadLine();
                    if (Enregistrement == null)
                        return false;

                    // Sépare flux et enregistrement corps de chaine
                    enregistrements = Enregistrement.Split('|');
                    if (enregistrements.Length != 2)
                        continue;
                    flux = enregistrements[0];
                    enregistrement = enregistrements[1];

                    // Calcul de la clef
                    enregistrementClef = enregistrement.Substring(12, 10);
                    enregistrementClef = enregistrementClef + "|" + enregistrement.Substring(61, 2);

                    string hash = DecoupFichiers.HashChaine(enregistrement.Substring(88, 112));
                    // The layout matches DecoupeFichierRsa's output with the first part inserted
                    // after the digest, so both consolidated methods put that part in the fourth
                    // field.
                    enregistrementClef = enregistrementClef + "|" + hash + "|" + flux + "|" + enregistrement;
                    fichierSortie.WriteLine(enregistrementClef);
                }
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show("Une erreur est survenue lors de la découpe du fichier " + FichierRsaEntree + "." + e.Message, "Erreur", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return false;
            }
            finally
            {
                if (fichierEntree != null) fichierEntree.Close();
                if (fichierSortie != null) fichierSortie.Close();
            }
            return true;
        }

        /// <summary>
        /// Created once when the class is initialised and reused by every HashChaine call.
        /// </summary>
        private static MD5 md5HashAlgo = MD5.Create();

        /// <summary>
        /// Encodes the string as UTF-8, hashes it with MD5 and formats the 16-byte result as 32
        /// lowercase hex characters, two per byte. "x2" pads with a leading zero, so the byte 0x0A
        /// gives "0a".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string HashChaine(string s)
        {
            // UTF-8 is used here even though the files are read with the default encoding, so a
            // non-ASCII character yields the same digest only when it decodes to the same string.
            byte[] chaine = Encoding.UTF8.GetBytes(s);
            byte[] chaineMd5 = md5HashAlgo.ComputeHash(chaine);
            StringBuilder hash = new StringBuilder();

            for (int i = 0; i < chaineMd5.Length; i++)
            {
                hash.Append(chaineMd5[i].ToString("x2"));
            }
            return hash.ToString();
        }
    }
}
