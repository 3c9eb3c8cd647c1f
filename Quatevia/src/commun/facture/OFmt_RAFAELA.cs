/*
 * Wraps one record string given to Init and returns fixed slices of it through zero-based
 * Substring offsets. The start segment (0 to 28), the five characters at 29 and the end segment
 * (34 to 107) cover the first 108 characters with no gap, so joining start and end drops only the
 * five-character field.
 */
namespace commun.facture
{
	public class OFmt_RAFAELA
	{
		public void Init(string sEnrgt)
		{
			this.sEngtSsrhab = sEnrgt;
		}

		/// <summary>
		/// After Dispose every property throws NullReferenceException until Init is called again.
		/// </summary>
		public void Dispose()
		{
			this.sEngtSsrhab = null;
		}

		public string sTYPE_ENRGT
		{
			get
			{
				return this.sEngtSsrhab.Substring(8, 1);
			}
		}

		public string sFINESS
		{
			get
			{
				return this.sEngtSsrhab.Substring(19, 9);
			}
		}

		public string StartFmt2009Segment
		{
			get
			{
				return this.sEngtSsrhab.Substring(0, 29);
			}
		}

		/// <summary>
		/// Needs at least 108 characters; a shorter record throws ArgumentOutOfRangeException.
		/// </summary>
		public string EndFmt2009Segment
		{
			get
			{
				return this.sEngtSsrhab.Substring(34, 74);
			}
		}

		public string sCODEPOST
		{
			get
			{
				return this.sEngtSsrhab.Substring(29, 5);
			}
		}

		private const int POS_TYPE = 8;

		private const int POS_FINESS = 19;

		private const int LG_TYPE = 1;

		private const int LG_FINESS = 9;

		private const int LG_CODEGEO = 5;

		private const int LG_SEJFACT = 1;

		private const int POS_CODEGEO = 29;

		private const int LG_DEB_FMT2009 = 29;

		private const int POS_FIN_FMT2009 = 34;

		private const int LG_FIN_FMT2009 = 74;

		private string sEngtSsrhab = string.Empty;
	}
}
