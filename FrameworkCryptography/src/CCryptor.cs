using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Framework.Cryptography
{
	/// <summary>
	/// Password based symmetric encryption. The key is the password's hash with
	/// CCryptography.DefaultHashAlgorithmType, cut to the algorithm's key size. The output is a
	/// random IV followed by the encrypted data and the hash of the data, so a wrong password or
	/// damaged data makes Decrypt throw a CryptographicException.
	/// </summary>
	public static class CCryptor
	{
		private static SymmetricAlgorithm CreateAlgorithm(CSymmetricAlgorithmType AlgorithmType, string Password)
		{
			SymmetricAlgorithm Algorithm = AlgorithmType == CSymmetricAlgorithmType.DES ? (SymmetricAlgorithm)DES.Create() : Rijndael.Create();
			byte[] Hash = CHasher.Hash(CCryptography.DefaultHashAlgorithmType, Password);
			byte[] Key = new byte[Math.Min(Hash.Length, Algorithm.KeySize / 8)];
			Array.Copy(Hash, Key, Key.Length);
			Algorithm.Key = Key;
			return Algorithm;
		}

		public static byte[] Encrypt(CSymmetricAlgorithmType AlgorithmType, string Password, byte[] Data)
		{
			using (SymmetricAlgorithm Algorithm = CreateAlgorithm(AlgorithmType, Password))
			{
				Algorithm.GenerateIV();
				byte[] Hash = CHasher.Hash(CCryptography.DefaultHashAlgorithmType, Data);
				using (MemoryStream Output = new MemoryStream())
				{
					Output.Write(Algorithm.IV, 0, Algorithm.IV.Length);
					using (CryptoStream Stream = new CryptoStream(Output, Algorithm.CreateEncryptor(), CryptoStreamMode.Write))
					{
						Stream.Write(Data, 0, Data.Length);
						Stream.Write(Hash, 0, Hash.Length);
					}
					return Output.ToArray();
				}
			}
		}

		public static byte[] Decrypt(CSymmetricAlgorithmType AlgorithmType, string Password, byte[] Data)
		{
			using (SymmetricAlgorithm Algorithm = CreateAlgorithm(AlgorithmType, Password))
			{
				byte[] IV = new byte[Algorithm.BlockSize / 8];
				if (Data.Length < IV.Length)
					throw new CryptographicException("The data is not encrypted.");
				Array.Copy(Data, IV, IV.Length);
				Algorithm.IV = IV;
				byte[] Plain;
				using (ICryptoTransform Transform = Algorithm.CreateDecryptor())
					Plain = Transform.TransformFinalBlock(Data, IV.Length, Data.Length - IV.Length);
				int HashLength = CHasher.Hash(CCryptography.DefaultHashAlgorithmType, new byte[0]).Length;
				if (Plain.Length < HashLength)
					throw new CryptographicException("Wrong password or damaged data.");
				byte[] Result = new byte[Plain.Length - HashLength];
				Array.Copy(Plain, Result, Result.Length);
				byte[] Hash = CHasher.Hash(CCryptography.DefaultHashAlgorithmType, Result);
				for (int i = 0; i < HashLength; i++)
					if (Hash[i] != Plain[Result.Length + i])
						throw new CryptographicException("Wrong password or damaged data.");
				return Result;
			}
		}

		/// <summary>
		/// Encrypts text with Rijndael; the result is Base64 text.
		/// </summary>
		public static string Encrypt(string Password, string Value)
		{
			return Convert.ToBase64String(Encrypt(CSymmetricAlgorithmType.Rijndael, Password, Encoding.UTF8.GetBytes(Value)));
		}

		public static string Decrypt(string Password, string Value)
		{
			return Encoding.UTF8.GetString(Decrypt(CSymmetricAlgorithmType.Rijndael, Password, Convert.FromBase64String(Value)));
		}

		/// <summary>
		/// Encrypts the file SourceFileName with Rijndael into TargetFileName.
		/// </summary>
		public static void Encrypt(string Password, string SourceFileName, string TargetFileName)
		{
			File.WriteAllBytes(TargetFileName, Encrypt(CSymmetricAlgorithmType.Rijndael, Password, File.ReadAllBytes(SourceFileName)));
		}

		public static void Decrypt(string Password, string SourceFileName, string TargetFileName)
		{
			File.WriteAllBytes(TargetFileName, Decrypt(CSymmetricAlgorithmType.Rijndael, Password, File.ReadAllBytes(SourceFileName)));
		}
	}
}
