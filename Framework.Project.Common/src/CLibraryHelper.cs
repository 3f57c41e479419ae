/*
 * Locates and loads library assemblies, resolves types from them and instantiates types described
 * by CClassInfo. Two path lists, one for libraries and one for library sources, are kept in static
 * fields and persisted in isolated storage. A file is looked for first in the default assembly
 * path from CIOHelper and then in each library path in list order. The same search backs an
 * AppDomain AssemblyResolve handler registered by the static constructor, so dependencies of
 * loaded libraries can be found in those folders too. Type creation goes from a ClassInfo to its
 * library assembly, then to the type, then to a base-type check and an instance.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using System.IO;


using Framework.Utils;
using Framework.IO;
using Framework.IO.IsolatedStorage;
using Framework.Project.Info;


namespace Framework.Project.Common
{
    public static class CLibraryHelper
    {
        #region Constants

            /// <summary>
            /// File names in isolated storage under which the two path lists are serialized.
            /// </summary>
            public const string LibraryPathsFileName = @"LibraryPaths.DAT";
            public const string LibrarySourcePathsFileName = @"LibrarySourcePaths.DAT";
        #endregion

        #region Fields

            static List<string> FLibraryPaths = new List<string>();
            static List<string> FLibrarySourcePaths = new List<string>();
        #endregion

        #region Construction

            /// <summary>
            /// Runs once, on first use of the class, so the resolve handler is not active until
            /// something touches CLibraryHelper.
            /// </summary>
            static CLibraryHelper()
            {
                LoadLibraryPaths();
                LoadLibrarySourcePaths();

                AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(CurrentDomain_AssemblyResolve);
            }
        #endregion

        #region Events

            /// <summary>
            /// Maps the requested name to a file named after its simple name: a request for
            /// "Reports, Culture=neutral" looks for Reports.dll, first in the default assembly path
            /// and then in each library path. Returning null lets the runtime report the load
            /// failure.
            /// </summary>
            static Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
            {
                AssemblyName FullAssemblyName = new AssemblyName(args.Name);
                Assembly Result = GetAssembly(CIOHelper.GetDefaultAssemblyPath(), FullAssemblyName);
                if (Result != null)
                    return Result;

                foreach (string s in LibraryPaths)
                {
                    Result = GetAssembly(s, FullAssemblyName);
                    if (Result != null)
                        return Result;
                }

                return null;
            }
        #endregion

        #region Properties

            public static List<string> LibraryPaths
            {
                get { return FLibraryPaths; }
            }

            public static List<string> LibrarySourcePaths
            {
                get { return FLibrarySourcePaths; }
            }
        #endregion

        #region Methods

            public static void LoadLibraryPaths()
            {
                // The current list is passed by ref as the target; if deserialization reports no
                // data or throws, the list already in memory is kept.
                object o = LibraryPaths;
                try
                {
                    if (CIsolatedStorageHelper.DeSerialize(LibraryPathsFileName, ref o))
                    FLibraryPaths = o as List<string>;
                }
                catch { }
            }

            public static void LoadLibrarySourcePaths()
            {
                object o = LibrarySourcePaths;
                try
                {
                    if (CIsolatedStorageHelper.DeSerialize(LibrarySourcePathsFileName, ref o))
                        FLibrarySourcePaths = o as List<string>;
                }
                catch { }
            }

            /// <summary>
            /// Writes the current list, including any edits made through LibraryPaths, back to
            /// isolated storage.
            /// </summary>
            public static void SaveLibraryPaths()
            {
                CIsolatedStorageHelper.Serialize(LibraryPathsFileName, LibraryPaths);
            }

            public static void SaveLibrarySourcePaths()
            {
                CIsolatedStorageHelper.Serialize(LibrarySourcePathsFileName, LibrarySourcePaths);
            }

            static public string GetAssemblyFullPath(CLibraryInfo LibraryInfo)
            {
                return Path.Combine(CIOHelper.GetDefaultAssemblyPath(), LibraryInfo.FileName);
            }

            /// <summary>
            /// Returns null when the file exists in neither the default path nor any library path;
            /// otherwise loads or reuses the assembly at the first match.
            /// </summary>
            public static Assembly GetAssembly(CLibraryInfo LibraryInfo)
            {
                string FileName = GetAssemblyFullPath(LibraryInfo);
                if (!File.Exists(FileName))
                {
                    bool Found = false;
                    foreach (string ASourcePath in LibraryPaths)
                    {
                        FileName = Path.Combine(ASourcePath, LibraryInfo.FileName);
                        if (File.Exists(FileName))
                        {
                            Found = true;
                            break;
                        }
                    }

                    if (!Found) return null;
                }

                return GetAssembly(FileName);
            }

            public static Assembly GetAssembly(string FileName)
            {
                // Reuses an assembly already loaded from the same file so it is not loaded a
                // second time into the domain.
                Assembly[] ass = AppDomain.CurrentDomain.GetAssemblies();
                foreach (Assembly a in ass)
                {
                    // Dynamic assemblies, recognized by their module builder type, have no file
                    // location, so they are skipped before CodeBase is read.
                    if (a.ManifestModule is System.Reflection.Emit.ModuleBuilder)
                        continue;

                    if (a.ManifestModule.GetType().Name == "InternalModuleBuilder")
                        continue;

                    // CodeBase is a URI; LocalPath turns it into a file path that can be compared
                    // with FileName.
                    if (CUtils.InvariantCompare(new Uri(a.CodeBase).LocalPath, FileName))
                    {
                        return a;
                    }
                }

                return Assembly.LoadFile(FileName);
            }

            /// <summary>
            /// Unlike the CLibraryInfo overload, this one does not look among already loaded
            /// assemblies, and it returns null when the file is missing.
            /// </summary>
            public static Assembly GetAssembly(string DirectoryName, AssemblyName Name)
            {
                string FileName = Path.Combine(DirectoryName, Name.Name + ".dll");
                if (File.Exists(FileName))
                    return Assembly.LoadFile(FileName);
                else
                    return null;
            }

            /// <summary>
            /// Returns the first loaded assembly in which GetType below finds the name, or null.
            /// </summary>
            public static Assembly GetAssemblyByTypeName(string TypeName)
            {
                Assembly[] ass = AppDomain.CurrentDomain.GetAssemblies();
                foreach (Assembly a in ass)
                    if (GetType(a, TypeName) != null)
                        return a;

                return null;
            }

            public static Type GetType(Assembly Library, string TypeName)
            {
                // Exact lookup first, without throwing and ignoring case.
                Type Result = Library.GetType(TypeName, false, true);
                if (Result != null)
                    return Result;
                else
                {
                    // Fallback scan accepting a match on either the short name or the full name,
                    // so "Customer" can find "Sales.Customer"; the first match in GetTypes order
                    // wins.
                    foreach (Type AType in Library.GetTypes())
                        if (AType != null)
                            if (CUtils.InvariantCompare(AType.Name, TypeName) || CUtils.InvariantCompare(AType.FullName, TypeName))
                                return AType;

                    return null;
                }
            }

            public static Type GetType(string TypeName)
            {
                Assembly[] ass = AppDomain.CurrentDomain.GetAssemblies();
                foreach (Assembly a in ass)
                {
                    Type Result = GetType(a, TypeName);
                    if (Result != null)
                        return Result;
                }

                return null;
            }

            /// <summary>
            /// A null or empty ClassInfo yields BaseType itself. Otherwise the library must load
            /// and contain the class, or a CProjectException naming the library or type is thrown.
            /// The result must then equal BaseType or derive from it, and a null BaseType skips
            /// that check.
            /// </summary>
            public static Type GetType(CClassInfo ClassInfo, Type BaseType)
            {
                Type Result = null;
                if (ClassInfo == null || ClassInfo.IsEmpty())
                    Result = BaseType;
                else
                {
                    // TypeName bilgisi doluysa kutuphaneyi yüklemeye çalışıyoruz

                    Assembly Library = GetAssembly(ClassInfo.LibraryInfo);
                    if (Library == null)
                        throw new CProjectException("Kütüphane yüklenemedi !" + Environment.NewLine +
                            "LibraryName = " + ClassInfo.LibraryInfo.Name);

                    Result = GetType(Library, ClassInfo.ClassName);
                    if (Result == null)
                        throw new CProjectException("Tip kütüphane içerisinde bulunamadı !" + Environment.NewLine +
                            "Library = " + Library + Environment.NewLine +
                            "BaseType = " + BaseType + Environment.NewLine +
                            "TypeName = " + ClassInfo.ClassName);
                }

                if (BaseType != null && Result != null && Result != BaseType && !Result.IsSubclassOf(BaseType))
                    throw new CProjectException("Tip belirtilen alt tipten türememiş !" + Environment.NewLine +
                        "Library = " + Result.Assembly + Environment.NewLine +
                        "BaseType = " + BaseType + Environment.NewLine +
                        "TypeName = " + ClassInfo.ClassName);

                return Result;
            }

            public static Type GetType(CClassInfo ClassInfo)
            {
                return GetType(ClassInfo, null);
            }

            /// <summary>
            /// Resolves the type, then refuses abstract types and types derived from any excluded
            /// type with a CProjectException. Otherwise it creates an instance through the type's
            /// parameterless constructor.
            /// </summary>
            public static object CreateObject(CClassInfo ClassInfo, Type BaseType, Type[] ExcludedTypes)
            {
                Type Result = GetType(ClassInfo, BaseType);

        
                // Eğer Abstract ise Dur !
                if (Result.IsAbstract)
                    throw new CProjectException("Oluşturulmak istenen nesne soyut (abstract) bir tipe sahip, oluşturulamaz !" +
                        Environment.NewLine + "TypeName = " + Result);

                // Eğer dışlanan tiplerden türemişse dur !
                if (ExcludedTypes != null)
                    foreach (Type AType in ExcludedTypes)
                        if (Result.IsSubclassOf(AType))
                            throw new CProjectException("Oluşturulmak istenen nesne istenilmeyen tipten türemiş, oluşturulamaz !" +
                                Environment.NewLine + "TypeName = " + Result +
                                Environment.NewLine + "ExcludedTypeName = " + AType);

                return Activator.CreateInstance(Result);
            }

            public static object CreateObject(CClassInfo ClassInfo, Type BaseType, Type ExcludedType)
            {
                // A null excluded type becomes a null array, which skips the exclusion check.
                return CreateObject(ClassInfo, BaseType, ExcludedType != null ? new Type[] { ExcludedType } : null);
            }

            public static object CreateObject(CClassInfo ClassInfo, Type BaseType)
            {
                // The cast picks the array overload, since a bare null would match both the Type
                // and Type[] overloads.
                return CreateObject(ClassInfo, BaseType, (Type[])null);
            }
        #endregion
    }
}
