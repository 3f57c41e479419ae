using System.Resources;

namespace Framework.Project.Common
{
	/// <summary>
	/// Application wide texts, read by name in the current resource culture.
	/// </summary>
	public static class CApplicationRes
	{
		public static readonly CResourceTable CommonRes = new CResourceTable(Properties.Resources.ResourceManager);
	}

	public class CResourceTable
	{
		private ResourceManager FResourceManager;

		public CResourceTable(ResourceManager ResourceManager)
		{
			FResourceManager = ResourceManager;
		}

		public object this[string Name]
		{
			get { return FResourceManager.GetObject(Name, Properties.Resources.Culture); }
		}
	}
}
