/*
 * Describes a library by its file name and a named list of other libraries it depends on. The
 * dependency list is created on first access, so Load always creates and loads it, while Clear and
 * ClearDependencies do nothing if it was never created.
 */
using Framework.Serialization;
using Framework.Utils;
using Framework.Data;

namespace Framework.Project.Info
{
	// CLibraryInfo

	public class CLibraryInfo: CExplanationedObject, ILoadableObject
	{
		// protected

		protected string FFileName = null;
		protected CNamedObjectList<CLibraryInfo> FDependencies = null;

		// public

		public CLibraryInfo()
		{
		}

		// FileName

		public string FileName
		{
			get
			{
				return FFileName;
			}
			set
			{
				FFileName = value;
			}
		}

		// Dependencies

		public CNamedObjectList<CLibraryInfo> Dependencies
		{
			get
			{
				if (FDependencies == null)
					FDependencies = new CNamedObjectList<CLibraryInfo>();
				return FDependencies;
			}
		}

		// ILoadableObject

		public void Load()
		{
			Dependencies.Load();
		}

		// cleaners

		public void Clear()
		{
			ClearDependencies();
		}

		public void ClearDependencies()
		{
			if (FDependencies != null)
				FDependencies.Clear();
		}
	}
}
