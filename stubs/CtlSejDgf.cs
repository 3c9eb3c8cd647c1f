// Plain stand-in for the stays control engine QUATEVIA.API.PP.MCO.GENRSA.CtlSejDgf (list of
// the stays without a tariff, an outside engine reading a Jet database; not available). It
// keeps its settings and, in ProcessControl, only checks that the RSA, ANO and TRA files set
// are there; it writes no list.
using System.IO;

namespace QUATEVIA.API.PP.MCO.GENRSA
{
    public class CtlSejDgf
    {
        public string ConnectionString { get; set; }
        public string FormatDescDir { get; set; }
        public string WorkingDirectory { get; set; }
        public string LogDirectory { get; set; }
        public string RSA_FileName { get; set; }
        public string ANO_FileName { get; set; }
        public string TRA_FileName { get; set; }

        public void ProcessControl()
        {
            foreach (string fichier in new[] { RSA_FileName, ANO_FileName, TRA_FileName })
            {
                if (!File.Exists(fichier))
                {
                    throw new FileNotFoundException("Fichier absent : " + fichier, fichier);
                }
            }
        }
    }
}
