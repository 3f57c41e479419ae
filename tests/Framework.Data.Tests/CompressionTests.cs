/*
 * Tests the compression wrapper for byte arrays, text and zip archives on a temporary tree that is
 * rebuilt for each test and removed by Dispose. The tree holds src/a.txt and src/sub/b.bin, 5000
 * bytes cycling through 0 to 6. Archives keep subfolder paths, can be filtered by file name on
 * extraction, and can be password protected.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Framework.Compression;
using Xunit;

namespace Framework.Data.Tests
{
	public class CompressionTests : IDisposable
	{
		private readonly string Root = Path.Combine(Path.GetTempPath(), "t_data_zip_" + Guid.NewGuid().ToString("N"));

		public CompressionTests()
		{
			Directory.CreateDirectory(Path.Combine(Root, "src", "sub"));
			File.WriteAllText(Path.Combine(Root, "src", "a.txt"), "first file");
			File.WriteAllBytes(Path.Combine(Root, "src", "sub", "b.bin"), Enumerable.Range(0, 5000).Select(i => (byte)(i % 7)).ToArray());
		}

		public void Dispose()
		{
			Directory.Delete(Root, true);
		}

		[Fact]
		public void Bytes_and_text_round_trip()
		{
			byte[] Data = Encoding.ASCII.GetBytes(string.Concat(Enumerable.Repeat("abcabcabc", 200)));
			byte[] Compressed = CCompression.Compress(Data);
			// 1800 bytes of a repeated pattern are expected to shrink below 180.
			Assert.True(Compressed.Length < Data.Length / 10);
			Assert.Equal(Data, CCompression.DeCompress(Compressed));
			Assert.Equal("Şirket ünvanı", CCompression.DeCompressText(CCompression.CompressText("Şirket ünvanı")));
		}

		[Fact]
		public void Folder_zips_and_unzips_with_its_subfolders()
		{
			string Zip = Path.Combine(Root, "src.zip");
			string Target = Path.Combine(Root, "out");

			// Two files are packed, one from src and one from src/sub. The listed names are bare
			// file names, without folders.
			Assert.Equal(2, CCompression.CompressDirectory(Zip, Path.Combine(Root, "src")).Length);
			Assert.Equal(new[] { "a.txt", "b.bin" }, CCompression.GetCompressedFiles(Zip).OrderBy(Name => Name).ToArray());

			// Extraction rebuilds the sub folder under the target folder.
			CCompression.DeCompressFile(Zip, Target);
			Assert.Equal("first file", File.ReadAllText(Path.Combine(Target, "a.txt")));
			Assert.Equal(File.ReadAllBytes(Path.Combine(Root, "src", "sub", "b.bin")), File.ReadAllBytes(Path.Combine(Target, "sub", "b.bin")));
		}

		[Fact]
		public void Filtered_name_found_in_two_folders_unzips_both()
		{
			string Zip = Path.Combine(Root, "twice.zip");
			File.WriteAllText(Path.Combine(Root, "src", "sub", "a.txt"), "second file");
			CCompression.CompressDirectory(Zip, Path.Combine(Root, "src"));

			// The "a.txt" filter matches in both src and src/sub, and each file is written under
			// its own folder.
			string[] Files = CCompression.DeCompressFile(Zip, Path.Combine(Root, "out"), false, new[] { "a.txt" });
			Assert.Equal(2, Files.Length);
			Assert.Equal("second file", File.ReadAllText(Path.Combine(Root, "out", "sub", "a.txt")));
		}

		[Fact]
		public void Password_zip_opens_only_with_its_password()
		{
			string Zip = Path.Combine(Root, "secure.zip");
			CCompression.CompressDirectory(Zip, Path.Combine(Root, "src"), null, null, "pw");

			// A wrong password is expected to throw an exception whose type name contains
			// "Password"; Record.Exception catches it so the type can be checked.
			Exception Error = Record.Exception(() => CCompression.DeCompressFile(Zip, Path.Combine(Root, "bad"), false, null, null, null, "wrong"));
			Assert.Contains("Password", Error.GetType().Name);
			CCompression.DeCompressFile(Zip, Path.Combine(Root, "good"), false, null, null, null, "pw");
			Assert.Equal("first file", File.ReadAllText(Path.Combine(Root, "good", "a.txt")));
		}
	}
}
