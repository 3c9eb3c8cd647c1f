// Stand-in for the maker's UtilPOP library (UtilPOP.ControlIntegrite, not available): the
// integrity hashes of the signature, manifest and version files. Real SHA-256, written as
// uppercase hexadecimal (64 characters), the form Metier.Cnamts.Signature checks a file list with.
using System;
using System.IO;
using System.Security.Cryptography;

namespace UtilPOP
{
    public class ControlIntegrite
    {
        /// <summary>SHA-256 of one file.</summary>
        public static string CalculHashFile(string fichier)
        {
            return CalculVersion(new[] { fichier });
        }

        /// <summary>SHA-256 of the files' contents put end to end, in the order given.</summary>
        public static string CalculVersion(string[] fichiers)
        {
            using (SHA256 sha = SHA256.Create())
            {
                byte[] tampon = new byte[81920];
                foreach (string fichier in fichiers)
                {
                    using (FileStream fs = File.OpenRead(fichier))
                    {
                        int lus;
                        while ((lus = fs.Read(tampon, 0, tampon.Length)) > 0)
                        {
                            sha.TransformBlock(tampon, 0, lus, null, 0);
                        }
                    }
                }
                sha.TransformFinalBlock(tampon, 0, 0);
                return BitConverter.ToString(sha.Hash).Replace("-", string.Empty);
            }
        }

        /// <summary>True when the first line of the manifest is the hash of the signed file.</summary>
        public static bool VerifieIntegrite(string ficSigne, string ficManifeste)
        {
            if (!File.Exists(ficSigne) || !File.Exists(ficManifeste))
            {
                return false;
            }
            string attendu;
            using (StreamReader sr = new StreamReader(ficManifeste))
            {
                attendu = sr.ReadLine();
            }
            return attendu != null
                && string.Equals(attendu.Trim(), CalculHashFile(ficSigne), StringComparison.OrdinalIgnoreCase);
        }
    }
}
