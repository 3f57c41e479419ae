/*
 * Holds a class reference as a library plus a class name and turns it into display text, falling
 * back to whichever part is set when the other is missing. The expandable converter lets a
 * property grid show both parts.
 */
using System.ComponentModel;

namespace Framework.Project.Info
{
  #region CClassInfo

  /// <summary>
  /// Guarda la información de unan determinada clase.
  /// </summary>
  [TypeConverter(typeof(ExpandableObjectConverter))]
  public class CClassInfo : CObjectBase
	{
    #region Fields

    protected CLibraryInfo FLibraryInfo = null;
    protected string FClassName = null;

    #region LibraryInfo

    public CLibraryInfo LibraryInfo
    {
      get { return FLibraryInfo; }
      set { FLibraryInfo = value; }
    }

    #endregion LibraryInfo

    #region ClassName

    public string ClassName
    {
      get { return FClassName; }
      set { FClassName = value; }
    }

    #endregion ClassName

    #region ToString

    /// <summary>
    /// Joins the library text and the class name when both are present, returns whichever one is
    /// set when only one is, and otherwise defers to the base text; with a library set and
    /// ClassName "", the result is just the library text.
    /// </summary>
    public override string InternalToString()
    {
      if( ( LibraryInfo != null ) && 
          ( ! string.IsNullOrEmpty(ClassName) ) )
        return CProjectInfoHelper.JoinObjectNames ( LibraryInfo.InternalToString(), ClassName );
      else if ( LibraryInfo != null )
        return LibraryInfo.InternalToString();
      else if (!string.IsNullOrEmpty(ClassName))
        return ClassName;
      else
        return base.InternalToString(); 
    }

    #endregion ToString

    #region Clear/IsEmpty

    /// <summary>
    /// ClassName is reset to an empty string rather than null; IsEmpty and InternalToString treat
    /// both the same.
    /// </summary>
    public void Clear()
    {
      LibraryInfo = null;
      ClassName = "";
    }

    public bool IsEmpty()
    {
      // Either missing part makes the object count as empty, so a library with no class name is
      // empty here even though InternalToString still prints it.
      return ( LibraryInfo == null ) || string.IsNullOrEmpty(ClassName);
    }

    #endregion Clear/IsEmpty

    #endregion Fields

    public CClassInfo()
    {
    }
  }

  #endregion CClassInfo
}
