using System;
using System.Text;

namespace QUATEVIA.API.PP.COMMUN.MAGIC
{
	/// <summary>
	/// Calcul du CRC-32 (polynôme 0xEDB88320) d'une chaîne, pour MagicSign.
	/// </summary>
	public class CRC32
	{
		private static uint[] _table;

		/// <summary>
		/// Construit la table de calcul.
		/// </summary>
		public static void Init()
		{
			uint[] table = new uint[256];
			for (uint i = 0; i < 256; i++)
			{
				uint c = i;
				for (int k = 0; k < 8; k++)
					c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
				table[i] = c;
			}
			_table = table;
		}

		/// <summary>
		/// CRC-32 des octets de la chaîne (encodage par défaut), en 4 octets poids faible en tête.
		/// </summary>
		public static byte[] Crc32(string data)
		{
			uint crc = 0xFFFFFFFF;
			foreach (byte b in Encoding.Default.GetBytes(data))
				crc = _table[(crc ^ b) & 0xFF] ^ (crc >> 8);
			return BitConverter.GetBytes(~crc);
		}
	}
}
