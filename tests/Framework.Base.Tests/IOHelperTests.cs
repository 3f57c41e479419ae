/*
 * Exercises the file helpers on a temporary tree of a.txt, b.log and sub/c.txt under a fresh root.
 * xUnit makes a new instance per test, so each test starts from the same three files and Dispose
 * removes the root.
 */
using System;
using System.IO;
using Framework.IO;
using Xunit;

namespace Framework.Base.Tests
{
	public class IOHelperTests : IDisposable
	{
		private readonly string Root = Path.Combine(Path.GetTempPath(), "t_io_" + Guid.NewGuid().ToString("N"));

		public IOHelperTests()
		{
			Directory.CreateDirectory(Path.Combine(Root, "sub"));
			File.WriteAllText(Path.Combine(Root, "a.txt"), "alpha");
			File.WriteAllText(Path.Combine(Root, "b.log"), "beta");
			File.WriteAllText(Path.Combine(Root, "sub", "c.txt"), "gamma");
		}

		public void Dispose()
		{
			Directory.Delete(Root, true);
		}

		[Fact]
		public void GetFileNamesListsRelativeNamesOfAllowedExtensions()
		{
			// Only "txt" is allowed and the search is recursive, so b.log drops out. Names come
			// back relative to the root given as the third argument, and are sorted because their
			// order is not fixed.
			string[] Names = CIOHelper.GetFileNames(Root, true, Root, new string[] { "txt" });
			Array.Sort(Names);
			Assert.Equal(new string[] { "a.txt", Path.Combine("sub", "c.txt") }, Names);
		}

		[Fact]
		public void CopyFileHonoursOverWrite()
		{
			string Source = Path.Combine(Root, "a.txt"), Target = Path.Combine(Root, "b.log");
			// Without the overwrite flag, an existing target is left as it was and false is
			// returned. A missing source also gives false rather than an exception.
			Assert.False(CIOHelper.CopyFile(Source, Target));
			Assert.Equal("beta", File.ReadAllText(Target));
			Assert.True(CIOHelper.CopyFile(Source, Target, true));
			Assert.Equal("alpha", File.ReadAllText(Target));
			Assert.False(CIOHelper.CopyFile(Path.Combine(Root, "missing.txt"), Path.Combine(Root, "x.txt"), true));
		}

		[Fact]
		public void CopyFileKeepsTheSourceWriteTime()
		{
			string Source = Path.Combine(Root, "a.txt"), Target = Path.Combine(Root, "copy.txt");
			File.SetLastWriteTime(Source, new DateTime(2001, 2, 3, 4, 5, 6));
			Assert.True(CIOHelper.CopyFile(Source, Target));
			Assert.Equal(new DateTime(2001, 2, 3, 4, 5, 6), File.GetLastWriteTime(Target));
		}

		[Fact]
		public void CopyAndDeleteDirectory()
		{
			string Target = Path.Combine(Root, "copy");
			CIOHelper.CopyDirectory(Path.Combine(Root, "sub"), Target);
			Assert.Equal("gamma", File.ReadAllText(Path.Combine(Target, "c.txt")));
			// Clears everything under Root, the fresh copy included, but keeps Root itself.
			CIOHelper.DeleteFilesAndSubDirectories(Root);
			Assert.Empty(Directory.GetFileSystemEntries(Root));
		}

		[Fact]
		public void GetNotExistFileNameNumbersTheName()
		{
			// The first free name adds a counter, starting at 0, before the extension; a name not
			// yet taken comes back unchanged.
			Assert.Equal(Path.Combine(Root, "a0.txt"), CIOHelper.GetNotExistFileName(Path.Combine(Root, "a.txt")));
			Assert.Equal(Path.Combine(Root, "n.txt"), CIOHelper.GetNotExistFileName(Path.Combine(Root, "n.txt")));
		}

		[Fact]
		public void NamesAndPaths()
		{
			char S = Path.DirectorySeparatorChar;
			Assert.Equal(S + "a" + S + "new.txt", CIOHelper.ChangeFileName(S + "a" + S + "old.txt", "new"));
			Assert.Equal("a_b.txt", CIOHelper.CorrectFileName("a/b.txt"));
			// From folder /A/B, the file /A/C/f.txt is reached by going up one level, then down
			// into C.
			Assert.Equal(".." + S + "C" + S + "f.txt", CIOHelper.GetRelativeFileName(S + "A" + S + "B", S + "A" + S + "C" + S + "f.txt"));
			Assert.Equal("f.txt", CIOHelper.GetRelativeFileName(S + "A", S + "A" + S + "f.txt"));
			Assert.Equal(CIOHelper.SpecialFolderConstants.Length, CIOHelper.SpecialFolders.Length);
			Assert.Equal(CSpecialFolder.ApplicationPath, CIOHelper.GetSpecialFolder("{applicationpath}"));
		}

		[Fact]
		public void MemorySizeText()
		{
			// 1024 still shows in bytes. 1536 / 1024 = 1.5 switches to KB, formatted in the
			// current culture just like the expected text.
			Assert.Equal("1024 Byte", CIOHelper.GetMemorySizeText(1024));
			Assert.Equal((1.5).ToString("##0.00") + " KB", CIOHelper.GetMemorySizeText(1536));
			Assert.Equal((2.0).ToString("##0.00") + " MB", CIOHelper.GetMemorySizeText(2 * 1048576));
		}
	}
}
