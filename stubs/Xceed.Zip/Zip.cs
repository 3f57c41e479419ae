// Stand-in for the Xceed Zip library (Xceed.Zip namespace): only what CCompression calls, written
// from that caller. Not the vendor's code; DotNetZip reads and writes the archives.
using System.Collections.Generic;
using System.IO;
using Xceed.Compression;
using Xceed.FileSystem;

namespace Xceed.Zip
{
	/// <summary>
	/// Holds the key the caller sets; this stand-in has no licence of its own to check.
	/// </summary>
	public static class Licenser
	{
		public static string LicenseKey { get; set; }
	}

	/// <summary>
	/// A zip file seen as the root folder of its entries. Entry full names start with the
	/// directory separator, e.g. "/sub/a.txt". Changes are written at once, or at the last
	/// EndUpdate when made between BeginUpdate and EndUpdate.
	/// </summary>
	public class ZipArchive : AbstractFolder
	{
		private readonly DiskFile FZipFile;
		private Ionic.Zip.ZipFile FUpdating = null;
		private int FUpdateLevel = 0;

		public ZipArchive(DiskFile ZipFile)
		{
			FZipFile = ZipFile;
			DefaultCompressionLevel = CompressionLevel.Highest;
			DefaultEncryptionPassword = "";
			DefaultDecryptionPassword = "";
		}

		public CompressionLevel DefaultCompressionLevel { get; set; }

		/// <summary>
		/// Entries added while this is not empty are AES-256 encrypted with it.
		/// </summary>
		public string DefaultEncryptionPassword { get; set; }

		public string DefaultDecryptionPassword { get; set; }

		public override string FullName { get { return Path.DirectorySeparatorChar.ToString(); } }

		private Ionic.Zip.ZipFile Open()
		{
			FileInfo Info = new FileInfo(FZipFile.FullName);
			if (Info.Exists && Info.Length > 0)
				return Ionic.Zip.ZipFile.Read(Info.FullName);
			return new Ionic.Zip.ZipFile();
		}

		public void BeginUpdate()
		{
			if (FUpdateLevel == 0)
				FUpdating = Open();
			FUpdateLevel++;
		}

		public void EndUpdate()
		{
			FUpdateLevel--;
			if (FUpdateLevel == 0)
			{
				FUpdating.Save(FZipFile.FullName);
				FUpdating.Dispose();
				FUpdating = null;
			}
		}

		public AbstractFolder CreateFolder(string FolderName)
		{
			return new ZippedFolder(this, FolderName.Replace('\\', '/').Trim('/'));
		}

		/// <summary>
		/// The file entries, with those in subfolders when Recursive is set; the filters are not
		/// used.
		/// </summary>
		public AbstractFile[] GetFiles(bool Recursive, params object[] Filters)
		{
			List<AbstractFile> Files = new List<AbstractFile>();
			using (Ionic.Zip.ZipFile Zip = Open())
				foreach (Ionic.Zip.ZipEntry Entry in Zip)
					if (!Entry.IsDirectory && (Recursive || Entry.FileName.IndexOf('/') < 0))
						Files.Add(new ZippedFile(this, Entry.FileName));
			return Files.ToArray();
		}

		internal override void WriteFile(string Name, byte[] Data, bool ReplaceExistingFiles)
		{
			AddEntry(Name, Data, ReplaceExistingFiles);
		}

		internal void AddEntry(string EntryName, byte[] Data, bool ReplaceExistingFiles)
		{
			BeginUpdate();
			try
			{
				if (FUpdating.ContainsEntry(EntryName))
				{
					if (!ReplaceExistingFiles)
						throw new IOException("The archive already holds '" + EntryName + "'.");
					FUpdating.RemoveEntry(EntryName);
				}
				FUpdating.CompressionLevel = Ionic.Zlib.CompressionLevel.BestCompression;
				if (!string.IsNullOrEmpty(DefaultEncryptionPassword))
				{
					FUpdating.Password = DefaultEncryptionPassword;
					FUpdating.Encryption = Ionic.Zip.EncryptionAlgorithm.WinZipAes256;
				}
				else
					FUpdating.Password = null;
				FUpdating.AddEntry(EntryName, Data);
			}
			finally
			{
				EndUpdate();
			}
		}

		internal byte[] ReadEntry(string EntryName)
		{
			using (Ionic.Zip.ZipFile Zip = Open())
			using (MemoryStream Output = new MemoryStream())
			{
				Ionic.Zip.ZipEntry Entry = Zip[EntryName];
				if (Entry.UsesEncryption)
					Entry.ExtractWithPassword(Output, DefaultDecryptionPassword);
				else
					Entry.Extract(Output);
				return Output.ToArray();
			}
		}
	}

	/// <summary>
	/// A folder inside an archive; Path is relative to the root, with '/' separators.
	/// </summary>
	public class ZippedFolder : AbstractFolder
	{
		private readonly ZipArchive FArchive;
		private readonly string FPath;

		internal ZippedFolder(ZipArchive Archive, string Path)
		{
			FArchive = Archive;
			FPath = Path;
		}

		public override string FullName { get { return System.IO.Path.DirectorySeparatorChar + FPath.Replace('/', System.IO.Path.DirectorySeparatorChar); } }

		internal override void WriteFile(string Name, byte[] Data, bool ReplaceExistingFiles)
		{
			FArchive.AddEntry(FPath.Length > 0 ? FPath + "/" + Name : Name, Data, ReplaceExistingFiles);
		}
	}

	public class ZippedFile : AbstractFile
	{
		private readonly ZipArchive FArchive;
		private readonly string FEntryName;

		internal ZippedFile(ZipArchive Archive, string EntryName)
		{
			FArchive = Archive;
			FEntryName = EntryName;
		}

		public override string Name { get { return FEntryName.Substring(FEntryName.LastIndexOf('/') + 1); } }

		public override string FullName { get { return Path.DirectorySeparatorChar + FEntryName.Replace('/', Path.DirectorySeparatorChar); } }

		public override AbstractFolder ParentFolder
		{
			get
			{
				int Index = FEntryName.LastIndexOf('/');
				return new ZippedFolder(FArchive, Index < 0 ? "" : FEntryName.Substring(0, Index));
			}
		}

		internal override byte[] ReadAll()
		{
			return FArchive.ReadEntry(FEntryName);
		}
	}
}
