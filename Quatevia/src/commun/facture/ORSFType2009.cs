/*
 * Sets the inherited format fields from a one-letter record type, matched case-insensitively
 * through ToUpper. Each known letter sets FormatCode, iLong and only the positions it uses, then
 * returns; any other letter falls through to a reset with code "0".
 */
using System;

namespace commun.facture
{
	public class ORSFType2009 : ORSF
	{
		/// <summary>
		/// Earlier values survive: Typage("C") then Typage("F") leaves iPosDat3 to 5 at 78, 96 and
		/// 114. A null sType throws.
		/// </summary>
		public void Typage(string sType)
		{
			switch (sType.ToUpper())
			{
			case "F":
				this.FormatCode = "F";
				this.iLong = 165;
				this.iLongSus = 165;
				this.iPosDat1 = 57;
				this.iPosDat2 = 48;
				return;
			case "S":
				this.FormatCode = "S";
				this.iLong = 115;
				this.iLongSus = 115;
				this.iPosDat1 = 45;
				return;
			case "D":
				this.FormatCode = "D";
				this.iLong = 117;
				this.iLongSus = 117;
				this.iPosDat1 = 45;
				return;
			case "M":
				this.FormatCode = "M";
				this.iLong = 999;
				this.iPosDat1 = 0;
				return;
			case "P":
				this.FormatCode = "P";
				this.iLong = 104;
				this.iPosDat1 = 42;
				return;
			case "I":
				this.FormatCode = "I";
				this.iLong = 95;
				this.iPosDat1 = 37;
				return;
			case "H":
				this.FormatCode = "H";
				this.iLong = 88;
				this.iPosDat1 = 37;
				return;
			case "C":
				this.FormatCode = "C";
				this.iLong = 132;
				this.iPosDat1 = 42;
				this.iPosDat2 = 60;
				this.iPosDat3 = 78;
				this.iPosDat4 = 96;
				this.iPosDat5 = 114;
				return;
			}
			// The reset zeroes iLong and all five positions, but not iLongSus or iOffset.
			this.FormatCode = "0";
			this.iLong = 0;
			this.iPosDat1 = 0;
			this.iPosDat2 = 0;
			this.iPosDat3 = 0;
			this.iPosDat4 = 0;
			this.iPosDat5 = 0;
		}
	}
}
