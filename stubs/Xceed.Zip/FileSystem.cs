// Stand-in for the Xceed FileSystem library (Xceed.FileSystem namespace): only what CCompression
// calls, written from that caller. Not the vendor's code.
using System;
using System.IO;

namespace Xceed.FileSystem
{
	public delegate void ItemProgressionEventHandler(object sender, EventArgs e);

	public delegate void ByteProgressionEventHandler(object sender, EventArgs e);

	/// <summary>
	/// Raised once per copied file: its bytes, then the item.
	/// </summary>
	public class FileSystemEvents
	{
		public event ItemProgressionEventHandler ItemProgression;
		public event ByteProgressionEventHandler ByteProgression;

		internal void OnCopied(object Sender)
		{
			if (ByteProgression != null)
				ByteProgression(Sender, EventArgs.Empty);
			if (ItemProgression != null)
				ItemProgression(Sender, EventArgs.Empty);
		}
	}

	public abstract class AbstractFolder
	{
		public abstract string FullName { get; }

		internal abstract void WriteFile(string Name, byte[] Data, bool ReplaceExistingFiles);
	}

	public abstract class AbstractFile
	{
		public abstract string Name { get; }

		public abstract string FullName { get; }

		public abstract AbstractFolder ParentFolder { get; }

		internal abstract byte[] ReadAll();

		/// <summary>
		/// Copies the file into DestinationFolder under its own name; an existing file there is
		/// replaced only when ReplaceExistingFiles is set, else an IOException is thrown.
		/// </summary>
		public void CopyTo(FileSystemEvents Events, object UserData, AbstractFolder DestinationFolder, bool ReplaceExistingFiles)
		{
			DestinationFolder.WriteFile(Name, ReadAll(), ReplaceExistingFiles);
			if (Events != null)
				Events.OnCopied(this);
		}
	}

	public class DiskFile : AbstractFile
	{
		private readonly string FPath;

		public DiskFile(string FileName)
		{
			FPath = Path.GetFullPath(FileName);
		}

		public override string Name { get { return Path.GetFileName(FPath); } }

		public override string FullName { get { return FPath; } }

		public override AbstractFolder ParentFolder { get { return new DiskFolder(Path.GetDirectoryName(FPath)); } }

		public bool Exists { get { return File.Exists(FPath); } }

		public void Delete()
		{
			File.Delete(FPath);
		}

		/// <summary>
		/// Creates an empty file; opened as a zip archive it is an empty archive.
		/// </summary>
		public void Create()
		{
			File.Create(FPath).Dispose();
		}

		internal override byte[] ReadAll()
		{
			return File.ReadAllBytes(FPath);
		}
	}

	/// <summary>
	/// A folder on disk, created when the first file is copied into it.
	/// </summary>
	public class DiskFolder : AbstractFolder
	{
		private readonly string FPath;

		public DiskFolder(string FolderName)
		{
			FPath = Path.GetFullPath(FolderName);
		}

		public override string FullName { get { return FPath; } }

		internal override void WriteFile(string Name, byte[] Data, bool ReplaceExistingFiles)
		{
			Directory.CreateDirectory(FPath);
			string Target = Path.Combine(FPath, Name);
			if (!ReplaceExistingFiles && File.Exists(Target))
				throw new IOException("The file '" + Target + "' already exists.");
			File.WriteAllBytes(Target, Data);
		}
	}
}
