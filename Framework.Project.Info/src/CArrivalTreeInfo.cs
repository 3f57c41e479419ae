/*
 * Describes a named tree that belongs to a project. The abstract base keeps the owning project and
 * a group name, and exposes the items only as an untyped array. The generic subclass keeps a
 * typed, lazily created list of items, builds a script by joining each item's script in list
 * order, and loads the items through the list's Load.
 */
using System.Xml.Serialization;
using Framework.Utils;

namespace Framework.Project.Info {
  public abstract class CArrivalTreeInfo: CExplanationedObject, IProjectContainer {
    protected CProjectInfo FProjectInfo = null;
    protected string FTreeGroupName = "";
    
    public CProjectInfo ProjectInfo {
      get { return FProjectInfo; }
      set { FProjectInfo = value; }
    }
    
    public string TreeGroupName {
      get { return FTreeGroupName; }
      set { FTreeGroupName = value; }
    }

    /// <summary>
    /// The base returns null, so callers must handle null for trees that do not override this.
    /// </summary>
    public virtual CArrivalTreeItemInfo[] ItemArray {
      get { return null; }
    }

    /// <summary>
    /// ProjectInfo must be set or this throws NullReferenceException. For a generic tree named Main
    /// in project Sales, the result is "CArrivalTreeInfo`1_Main_Sales".
    /// </summary>
    public override string GetUniqueName() {
      return GetType().Name + "_" + Name + "_" + ProjectInfo.Name;
    }
    
    protected CArrivalTreeInfo() { }
  }

  public class CArrivalTreeInfo<TObjectType>: CArrivalTreeInfo, ILoadableObject {
    protected CNamedObjectList<CArrivalTreeItemInfo<TObjectType>> FItems = null;

    public CArrivalTreeInfo(): base() {}
    
    public CArrivalTreeInfo(CProjectInfo ProjectInfo): this() {
      this.ProjectInfo = ProjectInfo;
    }

    public CNamedObjectList<CArrivalTreeItemInfo<TObjectType>> Items {
      get {
        if (FItems == null)
          FItems = new CNamedObjectList<CArrivalTreeItemInfo<TObjectType>>();
        return FItems;
      }
    }

    public override CArrivalTreeItemInfo[] ItemArray {
      get { return Items.ToArray(); }
    }

    public string GetScript() {
      string Result = "";
      foreach (CArrivalTreeItemInfo<TObjectType> Item in Items)
        Result += Item.GetScript();
      return Result;
    }

    public void Load() {
      Items.Load();
    }
  }
}
