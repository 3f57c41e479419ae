/*
 * Defines the value assignments of a part-manager part and a list of parts. The assignment list
 * holds target-field and value pairs for one part and keeps a lazily created TargetFields list
 * built from those items. Clearing the assignment list also empties that cached field list. The
 * part list finds parts by their PartInfo name or number, clears each part before it is cleared
 * itself, and loads each part after its own base load.
 */
using System;
using System.Xml.Schema;
using System.Xml.Serialization;
using Framework.Utils;
using Framework.Serialization;

namespace Framework.Project.Info {
  public class CPartManagerPartValueAssignmentInfoList: CAutoLoadList<CPartManagerPartValueAssignmentInfo> {
    protected CPartManagerPartInfo FPartManagerPartInfo = null;
    protected CFieldInfoList FTargetFields = null;

    public CPartManagerPartValueAssignmentInfoList() { }

    public CPartManagerPartValueAssignmentInfoList(CPartManagerPartInfo PartManagerPartInfo, EventHandler OnLoadItems): base(OnLoadItems) { 
      this.PartManagerPartInfo = PartManagerPartInfo;
    }

    public CPartManagerPartValueAssignmentInfoList(CPartManagerPartInfo PartManagerPartInfo): this(PartManagerPartInfo, null) {}

    public CPartManagerPartInfo PartManagerPartInfo {
      get { return FPartManagerPartInfo; }
      set { FPartManagerPartInfo = value; }
    }
    /// <summary>
    /// Created on first access, with LoadTargetFields passed in as the field list's load handler.
    /// </summary>
    public CFieldInfoList TargetFields {
      get {
        if (FTargetFields == null)
          FTargetFields = new CFieldInfoList(LoadTargetFields);
        return FTargetFields;
      }
    }

    /// <summary>
    /// Linear scan that returns the first assignment whose target field name matches under
    /// CUtils.InvariantCompare, or null when none matches. Every item must have a TargetFieldInfo.
    /// </summary>
    public CPartManagerPartValueAssignmentInfo GetByTargetFieldName(string FieldName) {
      foreach (CPartManagerPartValueAssignmentInfo ValueAssignment in this)
        if (CUtils.InvariantCompare(ValueAssignment.TargetFieldInfo.Name, FieldName))
          return ValueAssignment;
      return null;
    }

    /// <summary>
    /// Emptying the cached target fields here keeps them from still listing the fields of
    /// assignments that were removed.
    /// </summary>
    protected override void OnClear() {
      ClearTargetFields();
      base.OnClear();
    } 

    /// <summary>
    /// Rebuilds the cache from the current assignments, in list order. If anything fails, the cache
    /// is emptied so a partial list is not left behind, and the exception is rethrown.
    /// </summary>
    protected void LoadTargetFields(object Sender, EventArgs e) { 
      try {
        ClearTargetFields(); 
        foreach (CPartManagerPartValueAssignmentInfo ValueAssignment in this)
          TargetFields.Add(ValueAssignment.TargetFieldInfo);
      }
      catch (Exception E) {
        ClearTargetFields();
        throw E;
      }
    } 

    /// <summary>
    /// Only clears a cache that already exists, and never creates one.
    /// </summary>
    public void ClearTargetFields() {
      if (FTargetFields != null)
        FTargetFields.Clear();
    }
  }

  public class CPartManagerPartValueAssignmentInfo {
    protected CPartManagerPartValueAssignmentInfoList FValueAssignments = null;
    protected CFieldInfo FTargetFieldInfo = null;
    protected object FValue = null;

    public CPartManagerPartValueAssignmentInfo() { }

    public CPartManagerPartValueAssignmentInfo(CPartManagerPartValueAssignmentInfoList ValueAssignments) {
      this.ValueAssignments = ValueAssignments;
    }
    
    public CPartManagerPartValueAssignmentInfoList ValueAssignments {
      get { return FValueAssignments; }
      set { FValueAssignments = value; }
    }

    public CFieldInfo TargetFieldInfo {
      get { return FTargetFieldInfo; }
      set { FTargetFieldInfo = value; }
    }

    public object Value {
      get { return FValue; }
      set { FValue = value; }
    }
  }

  public class CPartManagerPartInfoList: CNumberedObjectList<CPartManagerPartInfo> {
    public CPartManagerPartInfoList() {}

    public CPartManagerPartInfoList(EventHandler OnLoadItems): base(OnLoadItems) { }

    public CPartManagerPartInfoList(CNoParamDelegate OwnerCallOnLoadItems): base(OwnerCallOnLoadItems) { }

    /// <summary>
    /// Returns the first part whose PartInfo name matches under CUtils.InvariantCompare, or null.
    /// </summary>
    public CPartManagerPartInfo this[string Name] {
      get {
        foreach (CPartManagerPartInfo PartManagerPartInfo in this)
          if (CUtils.InvariantCompare(PartManagerPartInfo.PartInfo.Name, Name))
            return PartManagerPartInfo;
        return null;
      }
    }

    /// <summary>
    /// Returns the first part whose PartInfo.No equals No, or null.
    /// </summary>
    public CPartManagerPartInfo GetByPartNo(int No) {
      foreach (CPartManagerPartInfo PartManagerPartInfo in this)
        if (PartManagerPartInfo.PartInfo.No == No)
          return PartManagerPartInfo;
      return null;
    }

    /// <summary>
    /// Each part's own contents are cleared while the parts are still in the list, and only then
    /// does the base clear run.
    /// </summary>
    protected override void OnClear() {
        foreach (CPartManagerPartInfo PartManagerPart in List)
            PartManagerPart.Clear();
        base.OnClear();
    }

    /// <summary>
    /// The base load fills the list first, so the loop then loads data for every part that was just
    /// added.
    /// </summary>
    public override void Load() {
      base.Load();
      foreach (CPartManagerPartInfo PartManagerPart in this)
        PartManagerPart.Load();
    }
  }
}
