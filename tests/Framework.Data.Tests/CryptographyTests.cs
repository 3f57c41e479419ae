using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Framework.Cryptography;
using Xunit;

namespace Framework.Data.Tests
{
	public class CryptographyTests
	{
		[Fact]
		public void Text_round_trips_and_a_wrong_password_fails()
		{
			string Encrypted = CCryptor.Encrypt("secret", "Gizli değer 42");
			Assert.NotEqual("Gizli değer 42", Encrypted);
			Assert.Equal("Gizli değer 42", CCryptor.Decrypt("secret", Encrypted));
			Assert.Throws<CryptographicException>(() => CCryptor.Decrypt("Secret", Encrypted));
		}

		[Fact]
		public void Des_over_rijndael_round_trips_and_a_wrong_password_fails()
		{
			byte[] Data = Encoding.UTF8.GetBytes("<License><DomainName>example.test</DomainName></License>");
			byte[] Secure = CCryptor.Encrypt(CSymmetricAlgorithmType.DES, "p2", CCryptor.Encrypt(CSymmetricAlgorithmType.Rijndael, "p1", Data));

			Assert.Equal(Data, CCryptor.Decrypt(CSymmetricAlgorithmType.Rijndael, "p1", CCryptor.Decrypt(CSymmetricAlgorithmType.DES, "p2", Secure)));
			Assert.Throws<CryptographicException>(() => CCryptor.Decrypt(CSymmetricAlgorithmType.DES, "p1", Secure));
		}

		[Fact]
		public void Server_connection_info_is_saved_encrypted_and_loaded_back()
		{
			string FileName = Path.Combine(Path.GetTempPath(), "t_data_" + Guid.NewGuid().ToString("N") + ".xml");
			try
			{
				new CDbServerConnectionInfo("db.local", false, "admin", "pa55word", "_T").Save(FileName, true);
				Assert.DoesNotContain("pa55word", File.ReadAllText(FileName));

				CDbServerConnectionInfo Loaded = CDbServerConnectionInfo.Load(FileName, true);
				Assert.Equal("db.local", Loaded.ServerAddress);
				Assert.False(Loaded.TrustedConnection);
				Assert.Equal("pa55word", Loaded.Password);
				Assert.Equal("_T", Loaded.DbNameSuffix);
			}
			finally
			{
				File.Delete(FileName);
			}
		}

		[Fact]
		public void Md5_hash_of_text_is_the_hash_of_its_utf8_bytes()
		{
			Assert.Equal("900150983cd24fb0d6963f7d28e17f72", BitConverter.ToString(CHasher.Hash(CHashAlgorithmType.MD5, "abc")).Replace("-", "").ToLowerInvariant());
			Assert.Equal(CHasher.Hash(CHashAlgorithmType.MD5, Encoding.UTF8.GetBytes("değer")), CHasher.Hash(CHashAlgorithmType.MD5, "değer"));
		}
	}
}
