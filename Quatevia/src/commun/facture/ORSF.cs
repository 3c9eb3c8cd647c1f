/*
 * Holds the description of one record format: a code, two lengths, an offset and up to five
 * positions, each read and written through a property with no checks. ORSFType2009.Typage fills it
 * from a one-letter type, and any field a call leaves unset keeps its previous value or zero.
 */
using System;

namespace commun.facture
{
	public class ORSF
	{
		public const int ENTETE = 59;

		public const int TAILLEMIN = 104;

		private string Type;

		private int Longueur;

		private int LongueurSus;

		private int OffSet;

		private int PosDat1;

		private int PosDat2;

		private int PosDat3;

		private int PosDat4;

		private int PosDat5;

		public string FormatCode
		{
			get
			{
				return this.Type;
			}
			set
			{
				this.Type = value;
			}
		}

		public int iLong
		{
			get
			{
				return this.Longueur;
			}
			set
			{
				this.Longueur = value;
			}
		}

		/// <summary>
		/// Typage sets this equal to iLong only for F, S and D; every other type, including the
		/// fallback, leaves it as it was.
		/// </summary>
		public int iLongSus
		{
			get
			{
				return this.LongueurSus;
			}
			set
			{
				this.LongueurSus = value;
			}
		}

		/// <summary>
		/// Typage never assigns iOffset, so it starts at zero.
		/// </summary>
		public int iOffset
		{
			get
			{
				return this.OffSet;
			}
			set
			{
				this.OffSet = value;
			}
		}

		public int iPosDat1
		{
			get
			{
				return this.PosDat1;
			}
			set
			{
				this.PosDat1 = value;
			}
		}

		public int iPosDat2
		{
			get
			{
				return this.PosDat2;
			}
			set
			{
				this.PosDat2 = value;
			}
		}

		public int iPosDat3
		{
			get
			{
				return this.PosDat3;
			}
			set
			{
				this.PosDat3 = value;
			}
		}

		public int iPosDat4
		{
			get
			{
				return this.PosDat4;
			}
			set
			{
				this.PosDat4 = value;
			}
		}

		public int iPosDat5
		{
			get
			{
				return this.PosDat5;
			}
			set
			{
				this.PosDat5 = value;
			}
		}
	}
}
