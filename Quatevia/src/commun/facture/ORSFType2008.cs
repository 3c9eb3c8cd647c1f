/*
 * Sets an ORSF record's FormatCode and iLong from a two-character type code.
 */
using System;

namespace commun.facture
{
    public class ORSFType2008 : ORSF 
    {
        /// <summary>
        /// Le constructeur.
        /// </summary>
        public ORSFType2008() { }

        /// <summary>
        /// La Typage du ORSF.
        /// </summary>
        public void Typage(string sType)
        {
            

            // sType must not be null, because ToUpper is called on it directly. After that call,
            // "b1" and "B1" select the same case.
            switch (sType.ToUpper()) // EPMSI_PART_C 2.12.0.Typage sensible à la casse ! Rendu insensible, mais ce n'était pas vraiment une priorité
            {
                case "B1":
                    this.FormatCode = "0B1ORSF2009                     00010";
                    this.iLong = 136;
                    break;
                // B2 and B3 share the length 110, while B5, M0 and F0 all get 999.
                case "B2":
                    this.FormatCode = "0B2ORSF2009                     00010";
                    this.iLong = 110;
                    break;
                case "B3":
                    this.FormatCode = "0B3ORSF2009                     00010";
                    this.iLong = 110;
                    break;
                case "B5":
                    this.FormatCode = "0B5ORSF2009                     00010";
                    this.iLong = 999;
                    break;
                case "C0":
                    this.FormatCode = "0C0ORSF2009                     00010";
                    this.iLong = 104;
                    break;
                case "M0":
                    this.FormatCode = "0M0ORSF2009                     00010";
                    this.iLong = 999;
                    break;
                case "F0":
                    this.FormatCode = "0F0ORSF2009                     00010";
                    this.iLong = 999;
                    break;
                default:
                    // Any unrecognised code, including an empty string, gets the X0 format code
                    // and a length of 0.
                    this.FormatCode = "0X0ORSF2009                     00010";
                    this.iLong = 0;
                    break;
            }
        }
    }
}
