/*
 * Pairs a field with an access level, starting with no field and CFieldAccessLevel.Default. Both
 * are plain read-write properties with no checks.
 */
using Framework.Project.Info;

namespace Framework.Project.Info.Security
{
	public class CFieldRightInfo
	{
		public CFieldRightInfo() { }

		protected CFieldInfo FFieldInfo = null;

		public CFieldInfo FieldInfo 
		{ 
			get 
			{ 
				return FFieldInfo; 
			}
        set
        {
          FFieldInfo = value;
        }
    }
    
    protected CFieldAccessLevel FAccessLevel = CFieldAccessLevel.Default;

    public CFieldAccessLevel AccessLevel 
    { 
      get 
      { 
        return FAccessLevel; 
      }
      set
      {
        FAccessLevel = value;
      }
    }
  }
}
