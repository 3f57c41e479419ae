/*
 * Wraps the Xceed compression and zip libraries in static helpers. Byte arrays and UTF-8 text go
 * straight to QuickCompression, while the zip helpers build a ZipArchive over a DiskFile, copy
 * files in or out, and report progress through optional item and byte handlers. Most overloads
 * only fill in defaults (no handlers, empty password, no overwrite) and forward to the fullest
 * AddFiles or DeCompressFile. CompressFiles and CompressDirectory first call CreateCompressedFile,
 * which deletes any existing archive, then AddFiles. Extraction checks each entry's target path
 * against the destination folder before copying.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using Xceed.Compression;
using Xceed.FileSystem;
using Xceed.Zip;
using System.Globalization;
using Framework.IO;
using Framework.Utils;

namespace Framework.Compression
{
    public static class CCompression
    {
        /// <summary>
        /// The static constructor sets the Xceed Zip license key once, before any member of this
        /// class runs, so every zip and compression call below already has it in place.
        /// </summary>
        static CCompression()
        {
            Xceed.Zip.Licenser.LicenseKey = "<XCEED-LICENSE-KEY>";
        }

        /// <summary>
        /// Compresses only the Count bytes that start at OffSet, not the whole array, with the
        /// given method and level.
        /// </summary>
        public static byte[] Compress(byte[] Data, int OffSet, int Count, CompressionMethod Method, CompressionLevel Level)
        {
            return QuickCompression.Compress(Data, OffSet, Count, Method, Level);
        }

        public static byte[] Compress(byte[] Data, CompressionMethod Method, CompressionLevel Level)
        {
            return QuickCompression.Compress(Data, Method, Level);
        }

        public static byte[] Compress(byte[] Data)
        {
            return QuickCompression.Compress(Data);
        }

        /// <summary>
        /// Encodes the string as UTF-8 before compressing, so DeCompressText, which decodes as
        /// UTF-8, turns the result back into the same string.
        /// </summary>
        public static byte[] CompressText(string Data)
        {
            return QuickCompression.Compress(System.Text.Encoding.UTF8.GetBytes(Data));
        }

        public static byte[] DeCompress(byte[] Data, int OffSet, int Count, CompressionMethod Method)
        {
            return QuickCompression.Decompress(Data, OffSet, Count, Method);
        }

        public static byte[] DeCompress(byte[] Data, CompressionMethod Method)
        {
            return QuickCompression.Decompress(Data, Method);
        }

        public static byte[] DeCompress(byte[] Data)
        {
            return QuickCompression.Decompress(Data);
        }

        /// <summary>
        /// Mirror of CompressText: the bytes must come from the default Compress overload, because
        /// the default Decompress is used here.
        /// </summary>
        public static string DeCompressText(byte[] Data)
        {
            return System.Text.Encoding.UTF8.GetString(QuickCompression.Decompress(Data));
        }

        /// <summary>
        /// Because an existing file is deleted first, the CompressFiles and CompressDirectory
        /// overloads always write a new archive rather than adding to an old one.
        /// </summary>
        public static DiskFile CreateCompressedFile(string FileName)
        {
            // Create The object that will represent the new Zip Archive
            DiskFile vTestFile = new DiskFile(FileName);

            // Delete the existing Archive if it already exists
            if (vTestFile.Exists)
                vTestFile.Delete();

            // Create the DiskFile object (which currently does not really exist yet on disk)
            vTestFile.Create();

            return vTestFile;
        }

        /*********************************/
        /*********************************/
        /*** Métodos *********************/
        /*********************************/
        /*********************************/

        public static DiskFile[] AddFiles(DiskFile CompFile, string DirectoryName, string[] FileNames, ItemProgressionEventHandler OnItemProgression, ByteProgressionEventHandler OnByteProgression, string Password)
        {
            // Collects the source DiskFile objects on disk, not the archive entries, so the
            // returned array lines up one for one with FileNames in the same order. An empty
            // FileNames array gives an empty result.
            List<DiskFile> vCompFiles = new List<DiskFile>();
            // One events object is shared by every copy in the loop, so the handlers see progress
            // for the whole batch.
            FileSystemEvents vEvents = new FileSystemEvents();
            if (OnItemProgression != null)
                vEvents.ItemProgression += OnItemProgression;
            if (OnByteProgression != null)
                vEvents.ByteProgression += OnByteProgression;
            // Create The object that will represent the new Zip Archive
            // Get or Create the file that will represent the new Zip archive
            ZipArchive vZipArchive = new ZipArchive(CompFile);
            // Every entry added through this helper uses the highest compression level; the
            // password applies to all entries written in this update.
            vZipArchive.DefaultCompressionLevel = CompressionLevel.Highest;
            vZipArchive.DefaultEncryptionPassword = Password;

            // Process all the entries inside the Archive using the BeginUpdate/EndUpdate methods
            // to avoid updating the Zip archive after each file is processed
            vZipArchive.BeginUpdate();
            try
            {
                foreach (string vFileName in FileNames)
                {
                    // Each name starts at the archive root, and only a name with a folder part
                    // moves to a subfolder.
                    AbstractFolder vFolder = vZipArchive;
                    DiskFile vDiskFile = new DiskFile(Path.Combine(DirectoryName, vFileName));
                    // For "sub\a.txt" this gives "sub", so the file is read from
                    // DirectoryName\sub\a.txt and stored as a.txt inside folder sub; for "a.txt"
                    // the path is empty and the file stays at the root.
                    string vPath = Path.GetDirectoryName(vFileName);
                    if (!string.IsNullOrEmpty(vPath))
                        vFolder = vZipArchive.CreateFolder(vPath);
                    // The overwrite flag is true, so an entry with the same name in the same
                    // archive folder is replaced rather than causing an error.
                    vDiskFile.CopyTo(vEvents, null, vFolder, true);
                    vCompFiles.Add(vDiskFile);
                }
            }
            finally
            {
                // the EndUpdate method doesn't really update the Zip archive, this is done
                // later when the Zip archive Object is disposed or when Close is called
                vZipArchive.EndUpdate();
            }

            // If a copy throws, the finally block still closes the update, and no array is
            // returned.
            return vCompFiles.ToArray();
        }

        public static DiskFile[] AddFiles(DiskFile CompFile, string DirectoryName, string[] FileNames, ItemProgressionEventHandler OnItemProgression, ByteProgressionEventHandler OnByteProgression)
        {
            return AddFiles(CompFile, DirectoryName, FileNames, OnItemProgression, OnByteProgression, "");
        }

        public static DiskFile[] AddFiles(DiskFile CompFile, string DirectoryName, string[] FileNames, ItemProgressionEventHandler OnItemProgression)
        {
            return AddFiles(CompFile, DirectoryName, FileNames, OnItemProgression, null);
        }

        public static DiskFile[] AddFiles(DiskFile CompFile, string DirectoryName, string[] FileNames)
        {
            return AddFiles(CompFile, DirectoryName, FileNames, null);
        }

        public static DiskFile AddFile(DiskFile CompFile, string DirectoryName, string FileName, ItemProgressionEventHandler OnItemProgression, ByteProgressionEventHandler OnByteProgression, string Password)
        {
            // Indexing [0] is safe because exactly one name is passed, so AddFiles returns exactly
            // one element.
            return AddFiles(CompFile, DirectoryName, new string[] { FileName }, OnItemProgression, OnByteProgression, Password)[0];
        }

        public static DiskFile AddFile(DiskFile CompFile, string DirectoryName, string FileName, ItemProgressionEventHandler OnItemProgression, ByteProgressionEventHandler OnByteProgression)
        {
            return AddFile(CompFile, DirectoryName, FileName, OnItemProgression, OnByteProgression, "");
        }

        public static DiskFile AddFile(DiskFile CompFile, string DirectoryName, string FileName, ItemProgressionEventHandler OnItemProgression)
        {
            return AddFile(CompFile, DirectoryName, FileName, OnItemProgression, null);
        }

        public static DiskFile AddFile(DiskFile CompFile, string DirectoryName, string FileName)
        {
            return AddFile(CompFile, DirectoryName, FileName, null);
        }

        public static DiskFile AddFile(DiskFile CompFile, string FileName, ItemProgressionEventHandler OnItemProgression, ByteProgressionEventHandler OnByteProgression, string Password)
        {
            // Splits a full path into folder and name, so the entry goes to the archive root:
            // "C:\data\a.txt" reads from "C:\data" and stores "a.txt" with no folder.
            return AddFiles(CompFile, Path.GetDirectoryName(FileName), new string[] { Path.GetFileName(FileName) }, OnItemProgression, OnByteProgression, Password)[0];
        }

        public static DiskFile AddFile(DiskFile CompFile, string FileName, ItemProgressionEventHandler OnItemProgression, ByteProgressionEventHandler OnByteProgression)
        {
            return AddFile(CompFile, FileName, OnItemProgression, OnByteProgression, "");
        }

        public static DiskFile AddFile(DiskFile CompFile, string FileName, ItemProgressionEventHandler OnItemProgression)
        {
            return AddFile(CompFile, FileName, OnItemProgression, null);
        }

        public static DiskFile AddFile(DiskFile CompFile, string FileName)
        {
            // The cast is needed because a bare null would also match AddFile(DiskFile, string,
            // string), which takes a directory and a file name instead.
            return AddFile(CompFile, FileName, (ItemProgressionEventHandler)null);
        }

        public static DiskFile[] CompressFiles(string CompFileName, string DirectoryName, string[] FileNames, ItemProgressionEventHandler OnItemProgression, ByteProgressionEventHandler OnByteProgression, string Password)
        {
            // The archive is always recreated first, so any earlier contents of CompFileName are
            // lost.
            return AddFiles(CreateCompressedFile(CompFileName), DirectoryName, FileNames, OnItemProgression, OnByteProgression, Password);
        }

        public static DiskFile[] CompressFiles(string CompFileName, string DirectoryName, string[] FileNames, ItemProgressionEventHandler OnItemProgression, ByteProgressionEventHandler OnByteProgression)
        {
            return CompressFiles(CompFileName, DirectoryName, FileNames, OnItemProgression, OnByteProgression, "");
        }

        public static DiskFile[] CompressFiles(string CompFileName, string DirectoryName, string[] FileNames, ItemProgressionEventHandler OnItemProgression)
        {
            return CompressFiles(CompFileName, DirectoryName, FileNames, OnItemProgression, null);
        }

        public static DiskFile[] CompressFiles(string CompFileName, string DirectoryName, string[] FileNames)
        {
            return CompressFiles(CompFileName, DirectoryName, FileNames, null);
        }

        public static DiskFile CompressFile(string CompFileName, string DirectoryName, string FileName, ItemProgressionEventHandler OnItemProgression, ByteProgressionEventHandler OnByteProgression, string Password)
        {
            return CompressFiles(CompFileName, DirectoryName, new string[] { FileName }, OnItemProgression, OnByteProgression, Password)[0];
        }

        public static DiskFile CompressFile(string CompFileName, string DirectoryName, string FileName, ItemProgressionEventHandler OnItemProgression, ByteProgressionEventHandler OnByteProgression)
        {
            return CompressFile(CompFileName, DirectoryName, FileName, OnItemProgression, OnByteProgression, "");
        }

        public static DiskFile CompressFile(string CompFileName, string DirectoryName, string FileName, ItemProgressionEventHandler OnItemProgression)
        {
            return CompressFile(CompFileName, DirectoryName, FileName, OnItemProgression, null);
        }

        public static DiskFile CompressFile(string CompFileName, string DirectoryName, string FileName)
        {
            return CompressFile(CompFileName, DirectoryName, FileName, null);
        }

        public static DiskFile CompressFile(string CompFileName, string FileName, ItemProgressionEventHandler OnItemProgression, ByteProgressionEventHandler OnByteProgression, string Password)
        {
            return CompressFiles(CompFileName, Path.GetDirectoryName(FileName), new string[] { Path.GetFileName(FileName) }, OnItemProgression, OnByteProgression, Password)[0];
        }

        public static DiskFile CompressFile(string CompFileName, string FileName, ItemProgressionEventHandler OnItemProgression, ByteProgressionEventHandler OnByteProgression)
        {
            return CompressFile(CompFileName, FileName, OnItemProgression, OnByteProgression, "");
        }

        public static DiskFile CompressFile(string CompFileName, string FileName, ItemProgressionEventHandler OnItemProgression)
        {
            return CompressFile(CompFileName, FileName, OnItemProgression, null);
        }

        public static DiskFile CompressFile(string CompFileName, string FileName)
        {
            // As in AddFile, the cast keeps a bare null from choosing the CompressFile overload
            // that takes a directory and a file name.
            return CompressFile(CompFileName, FileName, (ItemProgressionEventHandler)null);
        }

        public static DiskFile[] CompressDirectory(string CompFileName, string DirectoryName, ItemProgressionEventHandler OnItemProgression, ByteProgressionEventHandler OnByteProgression, string Password)
        {
            // The names from CIOHelper.GetFileNames are resolved against DirectoryName by
            // AddFiles, and any folder part of a name becomes a folder inside the archive.
            return CompressFiles(CompFileName, DirectoryName, CIOHelper.GetFileNames(DirectoryName, true, DirectoryName), OnItemProgression, OnByteProgression, Password);
        }

        public static DiskFile[] CompressDirectory(string CompFileName, string DirectoryName, ItemProgressionEventHandler OnItemProgression, ByteProgressionEventHandler OnByteProgression)
        {
            return CompressDirectory(CompFileName, DirectoryName, OnItemProgression, OnByteProgression, "");
        }

        public static DiskFile[] CompressDirectory(string CompFileName, string DirectoryName, ItemProgressionEventHandler OnItemProgression)
        {
            return CompressDirectory(CompFileName, DirectoryName, OnItemProgression, null);
        }

        public static DiskFile[] CompressDirectory(string CompFileName, string DirectoryName)
        {
            return CompressDirectory(CompFileName, DirectoryName, null);
        }

        /// <summary>
        /// Extracts entries from every folder of the archive under DirectoryName, keeping their
        /// folder layout, and returns the paths written. CompressedFiles selects entries by bare
        /// file name, ignoring case and ignoring the entry's folder; null selects every entry.
        /// </summary>
        public static string[] DeCompressFile(string FileName, string DirectoryName, bool Overwrite, string[] CompressedFiles, ItemProgressionEventHandler OnItemProgression, ByteProgressionEventHandler OnByteProgression, string Password)
        {
            FileSystemEvents vEvents  = new FileSystemEvents();
            if (OnItemProgression != null)
                vEvents.ItemProgression += OnItemProgression;
            if (OnByteProgression != null)
                vEvents.ByteProgression += OnByteProgression;
            DiskFile vDiskFile = new DiskFile(FileName);
            ZipArchive vZipArchive = new ZipArchive(vDiskFile);
            vZipArchive.DefaultDecryptionPassword = Password;
            AbstractFile[] vFiles = vZipArchive.GetFiles(true,null);

            string[] vDeCompFiles = null;
            // With no filter every entry is extracted, so the array matches the entry count
            // exactly and no slot stays empty.
            if (CompressedFiles == null)
                vDeCompFiles = new string[vFiles.Length];
            else
            {
                // The result array is sized from the request, not from the matches. Requested
                // names not found leave trailing null slots; names found in several folders grow
                // the array as needed.
                vDeCompFiles = new string[CompressedFiles.Length];
                // Upper-casing writes into the caller's array, so the caller sees its names
                // changed after the call.
                for (int i = 0; i < CompressedFiles.Length; i++)
                    CompressedFiles[i] = CompressedFiles[i].ToUpper(new CultureInfo("")); // Invariant
            }

            int j = 0;
            foreach (AbstractFile vFile in vFiles)
            {
                if (CompressedFiles != null)
                {
                    // Matching uses only vFile.Name, so a requested "a.txt" matches A.TXT in the
                    // root and in every subfolder.
                    if (!CUtils.Contains(CompressedFiles, vFile.Name.ToUpper(new CultureInfo(""))))
                        continue;
                }

                // The first character of each full name is removed so that Path.Combine treats the
                // rest as relative to DirectoryName.
                string vFileName = vFile.FullName.Remove(0, 1);
                string vFolder = vFile.ParentFolder.FullName.Remove(0, 1);

                // An entry whose folder or name climbs out of DirectoryName, for example through
                // "..", stops the whole extraction with an IOException; files already copied stay
                // on disk.
                if (!IsInsideFolder(DirectoryName, Path.Combine(Path.Combine(DirectoryName, vFolder), vFile.Name)))
                    throw new IOException("The archive entry '" + vFile.FullName + "' points outside of the destination folder.");

                DiskFolder vDestination = new DiskFolder(Path.Combine(DirectoryName, vFolder));

                string vPathComp = Path.Combine(vDestination.FullName, vFile.Name);

                // Resetting the attributes to Normal clears read-only and similar flags, so an
                // existing file can be replaced. Without Overwrite nothing is changed here.
                if (Overwrite && File.Exists(vPathComp))
                {
                    FileInfo vInfo = new FileInfo(vPathComp);
                    vInfo.Attributes = FileAttributes.Normal;
                }

                vFile.CopyTo(vEvents, null, vDestination, Overwrite);

                // The array grows one slot at a time only when matches outnumber the requested
                // names.
                if (j >= vDeCompFiles.Length)
                    Array.Resize(ref vDeCompFiles, j + 1);
                // The reported path is built from DirectoryName and the entry's own full name, not
                // from vDestination.FullName.
                vDeCompFiles[j] = Path.Combine(DirectoryName, vFileName);
                j++;
            }
            return vDeCompFiles;
        }

        public static string[] DeCompressFile(string FileName, string DirectoryName, bool Overwrite, string[] CompressedFiles, ItemProgressionEventHandler OnItemProgression, ByteProgressionEventHandler OnByteProgression)
        {
            return DeCompressFile(FileName, DirectoryName, Overwrite, CompressedFiles, OnItemProgression, OnByteProgression, "");
        }

        public static string[] DeCompressFile(string FileName, string DirectoryName, bool Overwrite, string[] CompressedFiles, ItemProgressionEventHandler OnItemProgression)
        {
            return DeCompressFile(FileName, DirectoryName, Overwrite, CompressedFiles, OnItemProgression, null);
        }

        public static string[] DeCompressFile(string FileName, string DirectoryName, bool Overwrite, string[] CompressedFiles)
        {
            return DeCompressFile(FileName, DirectoryName, Overwrite, CompressedFiles, null);
        }

        public static string[] DeCompressFile(string FileName, string DirectoryName, bool Overwrite)
        {
            return DeCompressFile(FileName, DirectoryName, Overwrite, null);
        }

        public static string[] DeCompressFile(string FileName, string DirectoryName)
        {
            return DeCompressFile(FileName, DirectoryName, false);
        }

        /// <summary>
        /// Both paths are made absolute before comparing, which resolves ".." and relative
        /// segments. Example: base "C:\out" and target "C:\out\..\x.txt" give root "C:\out\" and
        /// full path "C:\x.txt", so the result is false.
        /// </summary>
        private static bool IsInsideFolder(string BaseFolder, string TargetPath)
        {
            // A trailing separator is trimmed and then added once, so "C:\out" and "C:\out\" both
            // become "C:\out\", and a sibling such as "C:\output\a.txt" does not count as inside.
            // An empty BaseFolder means the current directory.
            string vRoot = Path.GetFullPath(string.IsNullOrEmpty(BaseFolder) ? "." : BaseFolder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string vFull = Path.GetFullPath(TargetPath);
            // Case is ignored, so "C:\OUT\a.txt" counts as inside "C:\out".
            return vFull.StartsWith(vRoot, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Lists the entries of every folder in the archive, but only by bare name, so files in
        /// different folders can give repeated names. These are the names that DeCompressFile's
        /// CompressedFiles filter matches against.
        /// </summary>
        public static string[] GetCompressedFiles(string FileName)
        {
            DiskFile vDiskFile = new DiskFile(FileName);
            ZipArchive vZipArchive = new ZipArchive(vDiskFile);
            AbstractFile[] vFiles = vZipArchive.GetFiles(true, null);

            string[] vStr = new string[vFiles.Length];

            for (int i = 0; i < vFiles.Length; i++)
                vStr[i] = vFiles[i].Name;

            return vStr;
        }
    }
}
