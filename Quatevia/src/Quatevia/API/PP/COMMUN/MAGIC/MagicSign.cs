/*
 * Turns a string into eight uppercase hex digits: CRC32.Init runs first, then the first four
 * returned bytes become an Int32.
 */
using System;

namespace QUATEVIA.API.PP.COMMUN.MAGIC
{
	public class MagicSign
	{
		public static string MagicSign_8(string DataToSign)
		{
			string result;
			try
			{
				CRC32.Init();
				result = BitConverter.ToInt32(CRC32.Crc32(DataToSign), 0).ToString("X8").PadLeft(8, '0');
			}
			catch
			{
				throw;
			}
			return result;
		}
	}
}
