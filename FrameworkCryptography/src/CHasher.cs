using System.Security.Cryptography;
using System.Text;

namespace Framework.Cryptography
{
	public static class CHasher
	{
		public static byte[] Hash(CHashAlgorithmType HashAlgorithmType, byte[] Data)
		{
			using (HashAlgorithm Algorithm = MD5.Create())
				return Algorithm.ComputeHash(Data);
		}

		/// <summary>
		/// The text is hashed as its UTF-8 bytes.
		/// </summary>
		public static byte[] Hash(CHashAlgorithmType HashAlgorithmType, string Data)
		{
			return Hash(HashAlgorithmType, Encoding.UTF8.GetBytes(Data));
		}
	}
}
