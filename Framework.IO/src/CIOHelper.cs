using System;
using System.Collections.Specialized;
using System.IO;
using System.Diagnostics;
using Framework.Utils;

namespace Framework.IO
{
    /// <summary>
    /// Constants and methods for working with file system.
    /// </summary>
    public class CIOHelper
    {
        /// <summary>
        /// Format for file name containing date and time.
        /// </summary>
        public const string DateTimeFileNameFormat = @"yyyy.MM.dd HH.mm.ss";

        /// <summary>
        /// Maximum file name, 259 byte like Windows do not allow file name length more than 256 byte plus device code like "C:\" etc.
        /// </summary>
        public const int MAX_PATH = 259;

        /// <summary>
        /// String of special folder constants.
        /// </summary>
        public static string[] SpecialFolderConstants = null;

        /// <summary>
        /// Array o special folder constants.
        /// </summary>
        public static CSpecialFolder[] SpecialFolders = null;

        static CIOHelper()
        {
            SpecialFolderConstants = Enum.GetNames(typeof(CSpecialFolder));
            // Each enum name is wrapped in braces to form a placeholder such as "{Desktop}". Index
            // i here matches index i in SpecialFolders.
            for (int i = 0; i < SpecialFolderConstants.Length; i++) SpecialFolderConstants[i] = "{" + SpecialFolderConstants[i] + "}";
            SpecialFolders = (CSpecialFolder[])Enum.GetValues(typeof(CSpecialFolder));
        }

        /// <summary>
        /// Get special folder.
        /// </summary>
        /// <param name="Folder">Folder name.</param>
        /// <returns>Special folder.</returns>
        public static CSpecialFolder GetSpecialFolder(string Folder)
        {
            // Desktop is returned both for "{Desktop}" and for any string that matches no
            // placeholder.
            CSpecialFolder Result = CSpecialFolder.Desktop;
            foreach (string S in SpecialFolderConstants)
                if (CUtils.InvariantCompare(S, Folder))
                {
                    // The surrounding braces are stripped before parsing, so "{Desktop}" is parsed
                    // as "Desktop".
                    Result = (CSpecialFolder)Enum.Parse(typeof(CSpecialFolder), S.Remove(S.Length - 1, 1).Remove(0, 1), true);
                    break;
                }

            return Result;
        }

        /// <summary>
        /// Get special folder path.
        /// </summary>
        /// <param name="SpecialFolder">Special folder.</param>
        /// <returns>Path of the special folder.</returns>
        public static string GetSpecialFolderPath(CSpecialFolder SpecialFolder)
        {
            if (SpecialFolder == CSpecialFolder.SystemRoot)
            {
                // SystemRoot is tried first, then WinDir, then WinBootDir. If none is set, an
                // empty string is returned.
                string Result = Environment.GetEnvironmentVariable("SystemRoot");
                if (string.IsNullOrEmpty(Result))
                {
                    Result = Environment.GetEnvironmentVariable("WinDir");
                    if (string.IsNullOrEmpty(Result)) Result = Environment.GetEnvironmentVariable("WinBootDir");
                }
                if (Result == null) Result = "";
                return Result;
            }
            else if (SpecialFolder == CSpecialFolder.ApplicationPath)
                return Path.GetDirectoryName(AppDomain.CurrentDomain.BaseDirectory);
            else if (SpecialFolder == CSpecialFolder.ProgramFilesx86)
            {
                // A 64-bit process, or a 32-bit process on a 64-bit system (PROCESSOR_ARCHITEW6432
                // is set), has a separate x86 folder. Otherwise both names point to the same
                // folder.
                if ((IntPtr.Size == 8) || (!string.IsNullOrEmpty(Environment.GetEnvironmentVariable("PROCESSOR_ARCHITEW6432"))))
                    return Environment.GetEnvironmentVariable("ProgramFiles(x86)");
                else
                    return GetSpecialFolderPath(CSpecialFolder.ProgramFiles);
            }
            else
                return Environment.GetFolderPath((Environment.SpecialFolder)SpecialFolder);
        }

        /// <summary>
        /// Convert folder to special folder.
        /// </summary>
        /// <param name="Folder">System file folder path.</param>
        /// <returns>Folder path transformed to special folder.</returns>
        public static string FolderToSpecialFolder(string Folder)
        {
            for (int i = 0; i < SpecialFolderConstants.Length; i++)
            {
                string Path = GetSpecialFolderPath(SpecialFolders[i]);
                // The first folder in enum order whose path prefixes Folder wins, so the order of
                // enum members decides which placeholder is used. Empty paths are skipped because
                // they would prefix every folder.
                if ((Path.Length > 0) && (Path.Length <= Folder.Length) && (CUtils.InvariantCompare(Folder.Substring(0, Path.Length), Path)))
                    return SpecialFolderConstants[i] + Folder.Substring(Path.Length);
            }
            return Folder;
        }

        /// <summary>
        /// Convert special folder to folder.
        /// </summary>
        /// <param name="Folder">Special folder path.</param>
        /// <returns>Folder path transformed to special folder.</returns>
        public static string SpecialFolderToFolder(string Folder)
        {
            for (int i = 0; i < SpecialFolderConstants.Length; i++)
                if ((SpecialFolderConstants[i].Length <= Folder.Length) && (CUtils.InvariantCompare(Folder.Substring(0, SpecialFolderConstants[i].Length), SpecialFolderConstants[i])))
                    return GetSpecialFolderPath(SpecialFolders[i]) + Folder.Substring(SpecialFolderConstants[i].Length);
            return Folder;
        }

        /// <summary>
        /// Get relative file name of file relative to directory name.
        /// </summary>
        /// <param name="DirectoryName">Name of directory.</param>
        /// <param name="FileName">File name to get relative file name for.</param>
        /// <returns>Relative file name.</returns>
        public static string GetRelativeFileName(string DirectoryName, string FileName)
        {
            // Both directory name and file name are equal
            if (CUtils.InvariantCompare(DirectoryName, FileName))
                return "";

            int Index = 0;
            int BackIndex = 0;
            int BackCount = 0;

            // In case string is too long or empty
            if ((DirectoryName.Length > 512) || (DirectoryName.Length < 1) ||
                (FileName.Length > 512) || (FileName.Length < 1))
                return "";

            // Check that folders are not on different drives
            if (char.ToUpperInvariant(DirectoryName[0]) != char.ToUpperInvariant(FileName[0]))
                return FileName;

            // Search for same root folders
            for (Index = 0; (Index < FileName.Length) && (Index < DirectoryName.Length) &&
                  (char.ToUpperInvariant(DirectoryName[Index]) == char.ToUpperInvariant(FileName[Index])); Index++)
                ;

            // Add final separator for final verification
            if (FileName.Length == Index)
            {
                // Appending a separator keeps FileName[Index] in range for the test below.
                // Example: DirectoryName "C:\A\B" with FileName "C:\A" matches up to index 4, so
                // FileName becomes "C:\A\" and Index becomes 5.
                FileName += System.IO.Path.DirectorySeparatorChar;
                Index++;
            }

            // If name of directory or file completely coincides
            if ((Index == DirectoryName.Length) && ((FileName[Index] == Path.DirectorySeparatorChar) || (FileName[Index - 1] == Path.DirectorySeparatorChar)))
            {
                // If directory name is shorter than file name
                if (FileName[Index] == Path.DirectorySeparatorChar)
                    Index++;

                // Return file name part which is not present in directory name
                return FileName.Substring(Index);
            }

            // Remember position and reset folder count
            BackIndex = Index;
            // BackCount starts at 1 for the directory in which the paths diverge. The loop below
            // adds one for each further separator in DirectoryName that is followed by a name.
            // Example: DirectoryName "C:\A\B" and FileName "C:\A\C\f.txt" diverge at index 5,
            // which gives one level up and the result "..\C\f.txt".
            BackCount = 1;

            // Seek for backwards path
            for (; Index < DirectoryName.Length; )
                if ((++Index < DirectoryName.Length) && (DirectoryName[Index] == Path.DirectorySeparatorChar) && (++Index < DirectoryName.Length) && (DirectoryName[Index] != Path.DirectorySeparatorChar))
                    BackCount++;

            // Move backwards slowly to find folder separator
            for (; (BackIndex > 0) && (FileName[BackIndex - 1] != Path.DirectorySeparatorChar); BackIndex--)
                ;

            // If requred backwards path is too long
            if (BackCount * 3 + FileName.Length - BackIndex > 512)
                return "";

            // Create backwards folder path string
            string BackStr = "";
            for (Index = 0; Index < BackCount; Index++)
                BackStr += ".." + Path.DirectorySeparatorChar;

            // Return backward path with subfolders path
            return BackStr.Substring(0, BackStr.Length) + FileName.Substring(BackIndex);
        }

        /// <summary>
        /// Get file version.
        /// </summary>
        /// <param name="FileName">Full name of file.</param>
        /// <returns>File version.</returns>
        public static Version GetFileVersion(string FileName)
        {
            var FileVersion = FileVersionInfo.GetVersionInfo(FileName);
            return GetFileVersion(FileVersion);
        }

        /// <summary>
        /// Return version from file version information.
        /// </summary>
        /// <param name="VersionInfo">File version information.</param>
        /// <returns>Version.</returns>
        public static Version GetFileVersion(FileVersionInfo VersionInfo)
        {
            return new Version(VersionInfo.FileMajorPart, VersionInfo.FileMinorPart, VersionInfo.FileBuildPart, VersionInfo.FilePrivatePart);
        }

        /// <summary>
        /// Copy stream from one stream to another.
        /// </summary>
        /// <param name="Source">Source stream to copy from.</param>
        /// <param name="Target">Target string to copy to.</param>
        /// <param name="ProcessStatus">Process status.</param>
        public static void CopyStream(Stream Source, Stream Target, CStreamProcessStatus ProcessStatus)
        {
            // The buffer holds 32 KB per read.
            byte[] Buffer = new byte[4096 * 8];
            int N;
            while ((N = Source.Read(Buffer, 0, Buffer.Length)) > 0)
            {
                // Progress is reported before each write, using Source.Length and Source.Position,
                // so the source must support seeking.
                if (ProcessStatus != null) ProcessStatus(Source.Length, Source.Position);
                Target.Write(Buffer, 0, N);
            }
        }

        /// <summary>
        /// Copy stream form one stream to another.
        /// </summary>
        /// <param name="Source">Source stream to copy from.</param>
        /// <param name="Target">Target string to copy to.</param>
        public static void CopyStream(Stream Source, Stream Target)
        {
            CopyStream(Source, Target, null);
        }

        /// <summary>
        /// Copy file system dates from source file name to destinaction file name.
        /// </summary>
        /// <param name="Source">Source file name.</param>
        /// <param name="Target">Target file name.</param>
        public static void CopyFileTime(string Source, string Target)
        {
            var SourceInfo = new FileInfo(Source);
            var TargetInfo = new FileInfo(Target);
            TargetInfo.CreationTime = SourceInfo.CreationTime;
            TargetInfo.LastWriteTime = SourceInfo.LastWriteTime;
        }

        /// <summary>
        /// Copy file.
        /// </summary>
        /// <param name="Source">File name to copy from.</param>
        /// <param name="Target">File name to copy to.</param>
        /// <param name="OverWrite">True if over writing allowed.</param>
        /// <param name="ProcessStatus">Process status.</param>
        /// <returns>True is succeeded.</returns>
        public static bool CopyFile(string Source, string Target, bool OverWrite, CStreamProcessStatus ProcessStatus)
        {
            // Missing source or an existing target without OverWrite gives false. I/O errors while
            // copying still throw.
            if (!File.Exists(Source)) return false;
            if (File.Exists(Target) && (!OverWrite)) return false;

            Stream Stream1 = null;
            Stream Stream2 = null;
            try
            {
                Stream1 = File.Open(Source, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                // FileMode.Create truncates an existing target before the copy.
                Stream2 = File.Open(Target, FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
                CopyStream(Stream1, Stream2, ProcessStatus);
                Stream2.Close();
                Stream2 = null;
                // File times are copied only after all data has been written.
                CopyFileTime(Source, Target);
            }
            finally
            {
                if (Stream1 != null) Stream1.Close();
                if (Stream2 != null) Stream2.Close();
            }
            return true;
        }
        
        /// <summary>
        /// Copy file.
        /// </summary>
        /// <param name="Source">File name to copy from.</param>
        /// <param name="Target">File name to copy to.</param>
        /// <param name="OverWrite">True if over writing allowed.</param>
        /// <returns>True is succeeded.</returns>
        public static bool CopyFile(string Source, string Target, bool OverWrite)
        {
            return CopyFile(Source, Target, OverWrite, null);
        }

        /// <summary>
        /// Copy file.
        /// </summary>
        /// <param name="Source">File name to copy from.</param>
        /// <param name="Target">File name to copy to.</param>
        /// <returns>True is succeeded.</returns>
        public static bool CopyFile(string Source, string Target)
        {
            return CopyFile(Source, Target, false);
        }
        /// <summary>
        /// Copy directory from one location to another. 
        /// </summary>
        /// <param name="Source">Source directory name.</param>
        /// <param name="Target">Target directory name.</param>
        /// <param name="SubDirectories">True to copy subdirectories too.</param>
        /// <param name="OverWrite">True if to overwite existing file.</param>
        public static void CopyDirectory(string Source, string Target, bool SubDirectories, bool OverWrite)
        {
            // Exit if target directory exists and may not be overwritten
            if (Directory.Exists(Target) && (!OverWrite)) return;

            // Create target directory if it is not exists
            if (!Directory.Exists(Target))
                Directory.CreateDirectory(Target);

            // Get array of source directory: folders and files  
            String[] Files = Directory.GetFileSystemEntries(Source);

            // Copy files and folders
            foreach (string itemSourcefile in Files)
            {
                // Subfolders are skipped entirely when SubDirectories is false.
                if (Directory.Exists(itemSourcefile))
                {
                    // Copy all subfolders using recursive method
                    if (SubDirectories)
                        CopyDirectory(itemSourcefile, System.IO.Path.Combine(Target, System.IO.Path.GetFileName(itemSourcefile)), SubDirectories, OverWrite);
                }
                else
                    File.Copy(itemSourcefile, System.IO.Path.Combine(Target, System.IO.Path.GetFileName(itemSourcefile)), OverWrite);
            }
        }

        /// <summary>
        /// Copy directory from one location to another. 
        /// </summary>
        /// <param name="Source">Source directory name.</param>
        /// <param name="Target">Target directory name.</param>
        /// <param name="SubDirectories">True to copy subdirectories too.</param>
        public static void CopyDirectory(string Source, string Target, bool SubDirectories)
        {
            CopyDirectory(Source, Target, SubDirectories, false);
        }

        /// <summary>
        /// Copy directory from one location to another.
        /// </summary>
        /// <param name="Source">Source directory name.</param>
        /// <param name="Target">Target directory name.</param>
        public static void CopyDirectory(string Source, string Target)
        {
            CopyDirectory(Source, Target, true);
        }

        /// <summary>
        /// Delete single file (no wildcards allowed).
        /// </summary>
        /// <param name="FileName">File name to delete.</param>
        public static void DeleteFile(string FileName)
        {
            if (File.Exists(FileName))
                File.Delete(FileName);
        }

        /// <summary>
        /// Delete files in the specified directory.
        /// </summary>
        /// <param name="DirectoryName">Name of directory.</param>
        public static void DeleteFiles(string DirectoryName)
        {
            if (!Directory.Exists(DirectoryName))
                return;

            string[] F = Directory.GetFiles(DirectoryName);

            // Delete each file in a directory
            for (int i = 0; i < F.Length; i++)
                File.Delete(F[i]);
        }

        /// <summary>
        /// Delete directories in the specified directory.
        /// </summary>
        /// <param name="DirectoryName">Name of directory.</param>
        public static void DeleteSubDirectories(string DirectoryName)
        {
            if (!Directory.Exists(DirectoryName))
                return;

            string[] D = Directory.GetDirectories(DirectoryName);

            // Delete each subdirectory in a directory
            for (int i = 0; i < D.Length; i++)
                Directory.Delete(D[i], true);
        }

        /// <summary>
        /// Delete files and surdirectories in the specified directory.
        /// </summary>
        /// <param name="DirectoryName">Name of directory.</param>
        public static void DeleteFilesAndSubDirectories(string DirectoryName)
        {
            // Files are deleted first, then subfolders with all their contents.
            DeleteFiles(DirectoryName);
            DeleteSubDirectories(DirectoryName);
        }

        /// <summary>
        /// Delete each file in array.
        /// </summary>
        /// <param name="Files">Array of files.</param>
        public static void DeleteFiles(string[] Files)
        {
            for (int i = 0; i < Files.Length; i++)
                DeleteFile(Files[i]);
        }

        /// <summary>
        /// Get file name which does not exist yet.
        /// </summary>
        /// <param name="FileName">File name to search non existing file in.</param>
        /// <returns>File name, if file was not exist at first request. New file name with numberized appendix if current file name already exists.</returns>
        public static string GetNotExistFileName(string FileName)
        {
            if (!File.Exists(FileName))
                return FileName;

            int i = 0;

            // Numbers are appended before the extension, starting at 0. Example: "a.txt" becomes
            // "a0.txt", then "a1.txt". Existence is checked only at the time of the call.
            for (string Result = FileName; ; )
            {
                Result = Path.Combine(Path.GetDirectoryName(FileName), Path.GetFileNameWithoutExtension(FileName) + i.ToString() + Path.GetExtension(FileName));
                i++;
                if (!File.Exists(Result))
                    return Result;
            }
        }

        /// <summary>
        /// Create directory which contains specified file name if directory not exists yet.
        /// </summary>
        /// <param name="FileName">File name to create directory for.</param>
        public static void CreateFileDirectory(string FileName)
        {
            // An existing file means its folder exists, so nothing needs to be created.
            if (File.Exists(FileName))
                return;

            string DirectoryName = Path.GetDirectoryName(FileName);
            if (!string.IsNullOrEmpty(DirectoryName) && !Directory.Exists(DirectoryName))
                Directory.CreateDirectory(DirectoryName);
        }

        /// <summary>
        /// Get file names in directory.
        /// </summary>
        /// <param name="DirectoryName">Name of directory.</param>
        /// <param name="SubDirectories">True to search subdirectories.</param>
        /// <param name="RelativeDirectoryName">Directory to remove from file name. May be useful to get relative file names.</param>
        /// <param name="AllowedExtensions">Allowed file extension or nul to allow all file extensions.</param>
        /// <returns>Array of file names in specified directory.</returns>
        public static string[] GetFileNames(string DirectoryName, bool SubDirectories, string RelativeDirectoryName, string[] AllowedExtensions)
        {
            StringCollection Strings = new StringCollection();
            FillFileNames(DirectoryName, SubDirectories, RelativeDirectoryName, AllowedExtensions, Strings);
            string[] Result = new string[Strings.Count];
            Strings.CopyTo(Result, 0);
            return Result;
        }

        /// <summary>
        /// Get file names in directory.
        /// </summary>
        /// <param name="DirectoryName">Name of directory.</param>
        /// <param name="SubDirectories">True to search subdirectories.</param>
        /// <param name="RelativeDirectoryName">Directory to remove from file name. May be useful to get relative file names.</param>
        /// <returns>Array of file names in specified directory.</returns>
        public static string[] GetFileNames(string DirectoryName, bool SubDirectories, string RelativeDirectoryName)
        {
            return GetFileNames(DirectoryName, SubDirectories, RelativeDirectoryName, null);
        }

        /// <summary>
        /// Get file names in directory.
        /// </summary>
        /// <param name="DirectoryName">Name of directory.</param>
        /// <param name="SubDirectories">True to search subdirectories.</param>
        /// <returns>Array of file names in specified directory.</returns>
        public static string[] GetFileNames(string DirectoryName, bool SubDirectories)
        {
            return GetFileNames(DirectoryName, SubDirectories, "");
        }

        /// <summary>
        /// Get file names in directory.
        /// </summary>
        /// <param name="DirectoryName">Name of directory.</param>
        /// <returns>Array of file names in specified directory.</returns>
        public static string[] GetFileNames(string DirectoryName)
        {
            return GetFileNames(DirectoryName, false);
        }

        /// <summary>
        /// Get file names in directory.
        /// </summary>
        /// <param name="DirectoryName">Name of directory.</param>
        /// <param name="SubDirectories">True to search subdirectories.</param>
        /// <param name="RelativeDirectoryName">Directory to remove from file name. May be useful to get relative file names.</param>
        /// <param name="AllowedExtensions">Allowed file extension or nul to allow all file extensions.</param>
        /// <param name="FileNames">Target collection of strings to fill.</param>
        public static void FillFileNames(string DirectoryName, bool SubDirectories, string RelativeDirectoryName, string[] AllowedExtensions, StringCollection FileNames)
        {
            if (!Directory.Exists(DirectoryName))
                return;

            // The separator is appended so that stripping RelativeDirectoryName also removes it.
            // Example: "C:\Data" with the file "C:\Data\x.txt" gives "x.txt".
            if (!string.IsNullOrEmpty(RelativeDirectoryName))
                if (RelativeDirectoryName[RelativeDirectoryName.Length - 1] != Path.DirectorySeparatorChar)
                    RelativeDirectoryName += Path.DirectorySeparatorChar;

            DirectoryInfo Folder = new DirectoryInfo(DirectoryName);

            FileInfo[] FI;

            try
            {
                FI = Folder.GetFiles();
            }
            catch
            {
                // A folder whose files can't be listed is skipped silently together with its
                // subfolders.
                return;
            }

            for (int i = 0; i < FI.Length; i++)
            {
                if (AllowedExtensions != null)
                {
                    bool Found = false;
                    for (int u = 0; u < AllowedExtensions.Length; u++)
                    {
                        string C = AllowedExtensions[u];
                        if (string.IsNullOrEmpty(C))
                            continue;

                        // Extensions may be given with or without a dot: "txt" is treated as
                        // ".txt". Null or empty entries are ignored.
                        if (C[0] != '.') C = "." + C;

                        if (CUtils.InvariantCompare(C, FI[i].Extension))
                        {
                            Found = true;
                            break;
                        }
                    }
                    if (!Found) continue;
                }

                string FN = FI[i].FullName;
                if (!string.IsNullOrEmpty(RelativeDirectoryName))
                    FN = FN.Remove(0, RelativeDirectoryName.Length);
                FileNames.Add(FN);
            }

            if (!SubDirectories)
                return;

            DirectoryInfo[] DI = Folder.GetDirectories();
            for (int i = 0; i < DI.Length; i++)
                FillFileNames(DI[i].FullName, SubDirectories, RelativeDirectoryName, AllowedExtensions, FileNames);
        }

        /// <summary>
        /// Get file names in directory.
        /// </summary>
        /// <param name="DirectoryName">Name of directory.</param>
        /// <param name="SubDirectories">True to search subdirectories.</param>
        /// <param name="RelativeDirectoryName">Directory to remove from file name. May be useful to get relative file names.</param>
        /// <param name="FileNames">Target collection of strings to fill.</param>
        public static void FillFileNames(string DirectoryName, bool SubDirectories, string RelativeDirectoryName, StringCollection FileNames)
        {
            FillFileNames(DirectoryName, SubDirectories, RelativeDirectoryName, null, FileNames);
        }

        /// <summary>
        /// Get file names in directory.
        /// </summary>
        /// <param name="DirectoryName">Name of directory.</param>
        /// <param name="SubDirectories">True to search subdirectories.</param>
        /// <param name="FileNames">Target collection of strings to fill.</param>
        public static void FillFileNames(string DirectoryName, bool SubDirectories, StringCollection FileNames)
        {
            FillFileNames(DirectoryName, SubDirectories, "", FileNames);
        }

        /// <summary>
        /// Get file names in directory.
        /// </summary>
        /// <param name="DirectoryName">Name of directory.</param>
        /// <param name="FileNames">Target collection of strings to fill.</param>
        public static void FillFileNames(string DirectoryName, StringCollection FileNames)
        {
            FillFileNames(DirectoryName, false, FileNames);
        }

        /// <summary>
        /// Fill stream with null bytes.
        /// </summary>
        /// <param name="Stream">Stream to fill with nulls.</param>
        public static void FillWithNulls(Stream Stream)
        {
            // Writing starts at position 0, so the whole stream is overwritten and its length
            // stays the same.
            Stream.Position = 0;
            long N = Stream.Length;
            int BlockSize = 32768 * 4;
            byte[] B = new byte[BlockSize];
            // Whole blocks are written first, then the remainder. Example: for 300000 bytes, two
            // 131072-byte blocks are written, then 37856 bytes.
            for (int i = 0; i < N / BlockSize; i++)
                Stream.Write(B, 0, BlockSize);
            if (Stream.Position < Stream.Length)
            {
                B = new byte[Stream.Length - Stream.Position];
                Stream.Write(B, 0, B.Length);
            }
        }

        /// <summary>
        /// Fill file with null bytes.
        /// </summary>
        /// <param name="FileName">File name to fill with nulls.</param>
        public static void FillWithNulls(string FileName)
        {
            if (!File.Exists(FileName))
                return;

            FileStream FS = File.Open(FileName, FileMode.Open, FileAccess.Write, FileShare.ReadWrite);
            try
            {
                FillWithNulls(FS);
            }
            finally
            {
                FS.Close();
            }
        }

        /// <summary>
        /// Return true is file exists and is locked by another process.
        /// </summary>
        /// <param name="FileName">The name of file.</param>
        /// <returns>True if file is in use.</returns>
        public static bool IsFileInUse(string FileName)
        {
            try
            {
                FileInfo FI = new FileInfo(FileName);
                FileAttributes FA = FI.Attributes;
                // Attributes are cleared so that a read-only file is not reported as in use. The
                // original attributes are restored in finally.
                FI.Attributes = FileAttributes.Normal;
                try
                {
                    using (File.Open(FileName, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite))
                        return false;
                }
                finally
                {
                    FI.Attributes = FA;
                }
            }
            catch
            {
                // Any failure, including a missing file or denied access, is reported as "in use".
                return true;
            }
        }

        /// <summary>
        /// Get temporary file name.
        /// </summary>
        /// <returns>New unique temporary file name.</returns>
        public static string GetTempFileName()
        {
            string TempFileName = Path.GetTempFileName();
            // Path.GetTempFileName creates an empty file, which is removed here. The returned
            // name, extended with the AppDomain hash and "~", is not created on disk.
            File.Delete(TempFileName);
            TempFileName = Path.Combine(Path.GetDirectoryName(TempFileName), Path.GetFileNameWithoutExtension(TempFileName) + 
                CUtils.ToHex(AppDomain.CurrentDomain.GetHashCode()) + Path.GetExtension(TempFileName));
            TempFileName += "~";
            return TempFileName;
        }

        /// <summary>
        /// Get stream data from file stream.
        /// </summary>
        /// <param name="Stream">File stream.</param>
        /// <returns>Data read from stream.</returns>
        public static byte[] GetStreamData(Stream Stream)
        {
            // The array is sized to the full stream length, and the stream is read from position
            // 0.
            byte[] Result = new byte[Stream.Length];
            if (Stream.Length > 0)
            {
                Stream.Position = 0;
                Stream.Read(Result, 0, Result.Length);
            }
            return Result;
        }

        /// <summary>
        /// Get memory size representation in bytes, kilobytes, megabytes.
        /// </summary>
        /// <param name="Bytes">Memory size in bytes.</param>
        /// <returns>String with memory size.</returns>
        public static string GetMemorySizeText(Int64 Bytes)
        {
            string Result = Bytes.ToString() + " Byte";
            // The thresholds are strict: 1024 gives "1024 Byte", and 1048576 gives "1024.00 KB".
            // The number format follows the current culture.
            if (Bytes > 1048576)
                Result = (Bytes / 1048576.0).ToString("##0.00") + " MB";
            else 
                if (Bytes > 1024)
                    Result = (Bytes / 1024.0).ToString("##0.00") + " KB";
            return Result;
        }

        /// <summary>
        /// Change file name and return new name with already existing directory and extension.
        /// </summary>
        /// <param name="FullPath">Full path name with name and extension.</param>
        /// <param name="FileName">New file base name without extension.</param>
        /// <returns>New file name just as Path.ChangeExtension().</returns>
        public static string ChangeFileName(string FullPath, string FileName)
        {
            // The directory and extension of FullPath are kept. Example: "C:\a\old.txt" with "new"
            // gives "C:\a\new.txt".
            return Path.ChangeExtension(Path.Combine(Path.GetDirectoryName(FullPath), FileName), Path.GetExtension(FullPath));
        }

        /// <summary>
        /// Correct file name or file path so that file or path will not contain invalid characters.
        /// </summary>
        /// <param name="Name">File name or file path to correct.</param>
        /// <param name="InvalidChars">Invalid characters.</param>
        /// <returns>Corrected file name or file path.</returns>
        private static string CorrectName(string Name, char[] InvalidChars)
        {
            string Result = "";
            // Each invalid character becomes '_', so the length is preserved.
            for (int i = 0; i < Name.Length; i++)
                if (CUtils.Contains(InvalidChars, Name[i]))
                    Result += '_';
                else
                    Result += Name[i];
            return Result;
        }

        /// <summary>
        /// Correct file name so that file name will not contain invalid characters for file name.
        /// </summary>
        /// <param name="FileName">File name to correct.</param>
        /// <returns>Corrected file name.</returns>
        public static string CorrectFileName(string FileName)
        {
            return CorrectName(FileName, Path.GetInvalidFileNameChars());
        }

        /// <summary>
        /// Correct file path name so that file path name will not contain invalid characters for file path.
        /// </summary>
        /// <param name="PathName">File path name to correct.</param>
        /// <returns>Corrected file path name.</returns>
        public static string CorrectPath(string PathName)
        {
            return CorrectName(PathName, Path.GetInvalidPathChars());
        }

        /// <summary>
        /// By default registers specifies COM object.
        /// </summary>
        /// <param name="FileName">Path of the COM (DLL) file.</param>
        /// <param name="Parameters">Standart parameter set is: /s - silent mode; /u - unregister button; /c Install/Configure COM.</param>
        public static void RegisterFile(string FileName, string Parameters)
        {
            // Placeholders such as "{SystemRoot}" are resolved before the existence check. A
            // missing file is skipped silently.
            FileName = SpecialFolderToFolder(FileName);
            if (File.Exists(FileName))
                Process.Start("Regsvr32.exe", "\"" + FileName + "\" " + Parameters).WaitForExit();
        }

        /// <summary>
        /// By default registers specifies COM object.
        /// </summary>
        /// <param name="FileName">Path of the COM (DLL) file.</param>
        public static void RegisterFile(string FileName)
        {
            RegisterFile(FileName, "/s");
        }

        /// <summary>
        /// By default registers an array of COM object files.
        /// </summary>
        /// <param name="FileNames">Paths of the COM (DLL) files.</param>
        public static void RegisterFiles(string[] FileNames)
        {
            foreach (string Name in FileNames)
                RegisterFile(Name);
        }

        /// <summary>
        /// By default unregisters specifies COM object.
        /// </summary>
        /// <param name="FileName">Path of the COM (DLL) file.</param>
        public static void UnRegisterFile(string FileName)
        {
            // "/u" unregisters, and "/s" suppresses dialogs.
            RegisterFile(FileName, "/s/u");
        }

        /// <summary>
        /// By default unregisters an array of COM object files.
        /// </summary>
        /// <param name="FileNames">Paths of the COM (DLL) files.</param>
        public static void UnRegisterFiles(string[] FileNames)
        {
            foreach (string Name in FileNames)
                UnRegisterFile(Name);
        }

        /// <summary>
        /// Get default assembly path for this application.
        /// </summary>
        /// <remarks>
        /// First try to get path to the assembly which contains main running method. If thid fails then return directory containing assemblies.
        /// </remarks>
        /// <returns>Default assembly path.</returns>
        public static string GetDefaultAssemblyPath()
        {
            System.Reflection.Assembly C = System.Reflection.Assembly.GetEntryAssembly();
            // GetEntryAssembly can be null, for example when called from unmanaged code.
            if (C != null)
                return Path.GetDirectoryName(C.Location);
            // RelativeSearchPath may be null when no private probing path is set.
            return AppDomain.CurrentDomain.RelativeSearchPath;
        }

        public static string ToBase64FileName(byte[] Value)
        {
            // Padding is dropped, and '/' and '+' are replaced, because '/' can't appear in a file
            // name.
            return Convert.ToBase64String(Value).Replace("=", "").Replace('/', '_').Replace('+', '-');
        }
    }
}
