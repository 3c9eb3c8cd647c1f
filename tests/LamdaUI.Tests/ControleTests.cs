/*
 * Checks Controle.Finess on five inputs: "750000010" and "2A0000010" pass, while eight characters,
 * a "2C" start and an empty string fail.
 */
using Quatevia.Pmsi.Utils;
using Xunit;

namespace LamdaUI.Tests
{
    public class ControleTests
    {
        [Fact]
        public void Finess_accepte_neuf_chiffres_ou_la_Corse_et_refuse_le_reste()
        {
            Assert.True(Controle.Finess("750000010"));
            Assert.True(Controle.Finess("2A0000010"));
            Assert.False(Controle.Finess("75000001"));
            Assert.False(Controle.Finess("2C0000010"));
            Assert.False(Controle.Finess(""));
        }
    }
}
