/*
 * Saves and loads objects as XML files in isolated storage. The overloads are layered: each one
 * fills in a default and calls the next, more explicit one. Name-only overloads fetch the
 * default-scope store, storage overloads create or open the file stream, and stream overloads hand
 * the work to CXmlSerializer. Each layer disposes only what it opened itself, so a caller who
 * passes in a store or stream still owns it. Loading returns false instead of throwing when the
 * file is absent or cannot be deserialized.
 */
using System;
using System.IO.IsolatedStorage;
using System.IO;
using System.Security.Permissions;
using Framework.Utils;
using Framework.Serialization;

namespace Framework.IO.IsolatedStorage
{
    public class CIsolatedStorageHelper
    {
        /// <summary>
        /// Combines user, domain and assembly isolation, so data is kept apart per user, per
        /// application domain and per assembly.
        /// </summary>
        public const IsolatedStorageScope DefaultIsolatedStorageScope = 
                IsolatedStorageScope.User | IsolatedStorageScope.Domain | IsolatedStorageScope.Assembly;
        
        public static IsolatedStorageFile GetIsolatedStore(IsolatedStorageScope Scope)
        {
            // When the domain has an application identity, the application-scoped user store is
            // returned and the Scope argument is not consulted.
            if (AppDomain.CurrentDomain.ApplicationIdentity != null)
                return IsolatedStorageFile.GetUserStoreForApplication();
            else
                return IsolatedStorageFile.GetStore(Scope, null, null);
        }

        public static IsolatedStorageFile GetIsolatedStore()
        {
            return GetIsolatedStore(DefaultIsolatedStorageScope);
        }

        public static IsolatedStorageFileStream CreateIsolatedStorageFile(IsolatedStorageFile Storage, string DirectoryName, string FileName)
        {
            // Only a non-empty directory name is checked and created. With an empty name,
            // Path.Combine returns FileName unchanged and the file goes at the store root.
            if (!string.IsNullOrEmpty(DirectoryName) && (Storage.GetDirectoryNames(DirectoryName).Length == 0))
                    Storage.CreateDirectory(DirectoryName);
            // FileMode.Create truncates an existing file, so each save replaces the previous
            // content.
            return new IsolatedStorageFileStream(Path.Combine(DirectoryName, FileName), FileMode.Create, Storage);
        }

        public static IsolatedStorageFileStream CreateIsolatedStorageFile(string DirectoryName, string FileName)
        {
            return CreateIsolatedStorageFile(GetIsolatedStore(), DirectoryName, FileName);
        }

        public static IsolatedStorageFileStream CreateIsolatedStorageFile(string FileName)
        {
            return CreateIsolatedStorageFile("", FileName);
        }

        public static IsolatedStorageFileStream OpenIsolatedStorageFile(IsolatedStorageFile Storage, string DirectoryName, string FileName)
        {
            FileName = Path.Combine(DirectoryName, FileName);

            // A missing directory or file yields null instead of an exception, so callers must
            // test the result, as the storage-level DeSerialize overload does.
            if ((!string.IsNullOrEmpty(DirectoryName) && (Storage.GetDirectoryNames(DirectoryName).Length == 0)) || (Storage.GetFileNames(FileName).Length == 0))
                return null;
            else
                return new IsolatedStorageFileStream(FileName, FileMode.Open, Storage);
        }

        public static IsolatedStorageFileStream OpenIsolatedStorageFile(string DirectoryName, string FileName)
        {
            return OpenIsolatedStorageFile(GetIsolatedStore(), DirectoryName, FileName);
        }

        public static IsolatedStorageFileStream OpenIsolatedStorageFile(string FileName)
        {
            return OpenIsolatedStorageFile("", FileName);
        }

        public static void Serialize(IsolatedStorageFileStream Stream, string DirectoryName, string FileName, object Value)
        {
            CXmlSerializer.Serialize(Value, Stream);
        }

        public static void Serialize(IsolatedStorageFile Storage, string DirectoryName, string FileName, object Value)
        {
            // The stream is disposed here because this overload created it.
            using (IsolatedStorageFileStream Stream = CreateIsolatedStorageFile(Storage, DirectoryName, FileName))
                Serialize(Stream, DirectoryName, FileName, Value);
        }

        public static void Serialize(string DirectoryName, string FileName, object Value)
        {
            // The store is opened and disposed on every call.
            using (IsolatedStorageFile Storage = GetIsolatedStore())
                Serialize(Storage, DirectoryName, FileName, Value);
        }


        public static void Serialize(string FileName, object Value)
        {
            Serialize("", FileName, Value);
        }

        public static bool DeSerialize(IsolatedStorageFileStream Stream, string DirectoryName, string FileName, ref object Value)
        {
            try
            {
                // Value is reassigned only if the call returns, so on any exception the caller's
                // value stays as it was and the method returns false.
                Value = CXmlSerializer.DeSerialize(Value, Stream);
                return true;
            }
            catch
            {
                return false;
            }
        }

        public static bool DeSerialize(IsolatedStorageFile Storage, string DirectoryName, string FileName, ref object Value)
        {
            using (IsolatedStorageFileStream Stream = OpenIsolatedStorageFile(Storage, DirectoryName, FileName))
            {
                // A null stream is allowed in a using block, which then skips disposal, so a
                // missing file simply gives false.
                if (Stream != null)
                    return DeSerialize(Stream, DirectoryName, FileName, ref Value);
                else
                    return false;
            }
        }

        public static bool DeSerialize(string DirectoryName, string FileName, ref object Value)
        {
            using (IsolatedStorageFile Storage = GetIsolatedStore())
                return DeSerialize(Storage, DirectoryName, FileName, ref Value);
        }

        public static bool DeSerialize(string FileName, ref object Value)
        {
            return DeSerialize("", FileName, ref Value);
        }
    }
}
