/*
 * Checks the ORSF record-type classes: Typage takes a type code and sets the record length, date
 * positions and FormatCode used to cut records, with unknown or empty codes giving zeros or a
 * placeholder code.
 */
using commun.facture;
using Xunit;

namespace LamdaUI.Tests
{
    public class FactureTests
    {
        [Fact]
        public void ORSFType2009_lit_les_dates_d_un_enregistrement_C_ecrit()
        {
            // Enregistrement C de 132 caractères, cinq dates aux positions du format.
            char[] ligne = new string(' ', 132).ToCharArray();
            // Builds a type C record of 132 spaces with an 8-character date at 42, 60, 78, 96 and
            // 114, each 18 apart, so a wrong offset reads spaces or another date.
            ligne[0] = 'C';
            string[] dates = { "01012009", "02012009", "03012009", "04012009", "05012009" };
            int[] positions = { 42, 60, 78, 96, 114 };
            for (int i = 0; i < 5; i++) dates[i].CopyTo(0, ligne, positions[i], 8);
            string enreg = new string(ligne);

            ORSFType2009 rsf = new ORSFType2009();
            rsf.Typage(enreg.Substring(0, 1));

            Assert.Equal(enreg.Length, rsf.iLong);
            Assert.Equal(dates[0], enreg.Substring(rsf.iPosDat1, 8));
            Assert.Equal(dates[2], enreg.Substring(rsf.iPosDat3, 8));
            Assert.Equal(dates[4], enreg.Substring(rsf.iPosDat5, 8));
        }

        [Fact]
        public void Typage_ignore_la_casse_et_marque_un_type_inconnu()
        {
            ORSFType2009 rsf2009 = new ORSFType2009();
            // Lowercase "p" is typed as "P", whose first date sits at 42 as in the C record.
            rsf2009.Typage("p");
            Assert.Equal("P", rsf2009.FormatCode);
            Assert.Equal(42, rsf2009.iPosDat1);
            // An unknown type sets FormatCode to "0" and the length and first date position to 0.
            rsf2009.Typage("Z");
            Assert.Equal("0", rsf2009.FormatCode);
            Assert.Equal(0, rsf2009.iLong);
            Assert.Equal(0, rsf2009.iPosDat1);

            ORSFType2008 rsf2008 = new ORSFType2008();
            rsf2008.Typage("b1");
            Assert.Equal("0B1ORSF2009                     00010", rsf2008.FormatCode);
            Assert.Equal(136, rsf2008.iLong);
            // ORSFType2008 takes two-character codes; an unknown one gives an X0 code and length
            // 0.
            rsf2008.Typage("Z9");
            Assert.Equal("0X0ORSF2009                     00010", rsf2008.FormatCode);
            Assert.Equal(0, rsf2008.iLong);

            ORSFType rsf = new ORSFType();
            rsf.Typage("5b");
            Assert.Equal(95, rsf.iLong);
            rsf.Typage("");
            Assert.Equal("A COMPLETER", rsf.FormatCode);
            Assert.Equal(0, rsf.iLongSus);
        }
    }
}
