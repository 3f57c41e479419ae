/*
 * Saves server connection details to a temporary XML file with the encrypt flag set, and checks
 * the password text is absent from the file. It then loads them back with the same flag and
 * compares each field.
 */
using System;
using System.IO;
using Xunit;

namespace Framework.Data.Tests
{
	public class CryptographyTests
	{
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
	}
}
