/*
 * Describes fields of a part table that derive from another field definition, plus a foreign key
 * list. CDerivedFieldInfo keeps a reference to its source field; CPartFieldInfo compares its
 * expressions with that source to decide whether it needs its own expression method names or keeps
 * the inherited ones, resolves its owning part table, project and control, gathers summary sources
 * and relation dependencies across parts, and computes a user's access level by narrowing from
 * group to part, table and field rights. CForeignKeyInfoList finds foreign keys that mention a
 * field by name on either relation side.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Framework;
using Framework.Data;
using Framework.Utils;
using Framework.Serialization;
using Framework.Project.Info.Security;

namespace Framework.Project.Info
{
  public class CDerivedFieldInfo : CFieldInfo
  {
    /// <summary>
    /// Source field this one derives from; null means there is no source, which the subclass treats
    /// as fully customized.
    /// </summary>
    protected CFieldInfo FFieldInfo = null;
    public CDerivedFieldInfo()
      : base()
    {
    }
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
    public new CDerivedFieldInfo Copy()
    {
      return (CDerivedFieldInfo)CopyTo(new CDerivedFieldInfo());
    }
    /// <summary>
    /// Copies the base field data first, then assigns the same source field reference, so the copy
    /// and the original point at one source.
    /// </summary>
    public new CDerivedFieldInfo CopyTo(CDerivedFieldInfo Value)
    {
      base.CopyTo(Value);
      Value.FieldInfo = FieldInfo;
      return Value;
    }
  }
  public class CPartFieldInfo : CDerivedFieldInfo
  {
    protected CEnabledFieldProperty FEnabledProperties = CEnabledFieldProperty.None;
    /// <summary>
    /// Hides the base Owner with a typed view; it yields null when the owner is not a part table,
    /// and the members below assume it is one.
    /// </summary>
    new public CPartTableInfo Owner
    {
      get
      {
        return base.Owner as CPartTableInfo;
      }
      set
      {
        base.Owner = value;
      }
    }
    /// <summary>
    /// Always reads the control from the owning part table; the setter discards the value, so the
    /// control can only change through the owner.
    /// </summary>
    new public virtual CPartFormTableControlInfo ControlInfo
    {
      get
      {
        return Owner.ControlInfo;
      }
      set
      {
      }
    }
    /// <summary>
    /// Each Add...Expression property is true when there is no source field or the expression text
    /// differs from the source's, meaning this field needs its own method name; equal text makes it
    /// fall back to the inherited naming.
    /// </summary>
    public override bool AddEmptyValueExpression
    {
      get
      {
        return (FieldInfo == null) || (FieldInfo.EmptyValueExpression.Expression != EmptyValueExpression.Expression);
      }
    }
    public override bool AddDefaultValueExpression
    {
      get
      {
        return (FieldInfo == null) || (FieldInfo.DefaultValueExpression.Expression != DefaultValueExpression.Expression);
      }
    }
    public override bool AddLimitedExpression
    {
      get
      {
        return (FieldInfo == null) || (FieldInfo.LimitedExpression.Expression != LimitedExpression.Expression);
      }
    }
    public override bool AddMaxValueExpression
    {
      get
      {
        return (FieldInfo == null) || (FieldInfo.MaxValueExpression.Expression != MaxValueExpression.Expression);
      }
    }
    public override bool AddMinValueExpression
    {
      get
      {
        return (FieldInfo == null) || (FieldInfo.MinValueExpression.Expression != MinValueExpression.Expression);
      }
    }
    public override bool AddExpression
    {
      get
      {
        return (FieldInfo == null) || (FieldInfo.Expression.Expression != Expression.Expression);
      }
    }
    public override bool AddReadOnlyExpression
    {
      get
      {
        return (FieldInfo == null) || (FieldInfo.ReadOnlyExpression.Expression != ReadOnlyExpression.Expression);
      }
    }
    public override bool AddVisibleExpression
    {
      get
      {
        return (FieldInfo == null) || (FieldInfo.VisibleExpression.Expression != VisibleExpression.Expression);
      }
    }
    public override bool AddRequiredExpression
    {
      get
      {
        return (FieldInfo == null) || (FieldInfo.RequiredExpression.Expression != RequiredExpression.Expression);
      }
    }

    /// <summary>
    /// The prefix joins the type name, the owner control's name and the field name with
    /// underscores, then passes it through CorrectMethodName; for control Orders and field Qty the
    /// input is CPartFieldInfo_Orders_Qty_.
    /// </summary>
    public override string ExpressionMethodNamePrefix
    {
      get
      {
        return CScriptHelper.CorrectMethodName(typeof(CPartFieldInfo).Name + "_" + Owner.ControlInfo.Name + "_" + Name + "_");
      }
    }
    /// <summary>
    /// True selects this class's control-specific prefix, false the inherited one, so an unchanged
    /// expression keeps the method name the base class would produce.
    /// </summary>
    public string GetExpressionMethodNamePrefix(bool This)
    {
      return This ? ExpressionMethodNamePrefix : base.ExpressionMethodNamePrefix;
    }
    /// <summary>
    /// Example: if this field and its source have the same default value expression text,
    /// AddDefaultValueExpression is false and the name is built from the inherited prefix.
    /// </summary>
    public override string DefaultValueExpressionMethodName
    {
      get
      {
        return GetExpressionMethodNamePrefix(AddDefaultValueExpression) + DefaultValueExpressionName;
      }
    }
    public override string EmptyValueExpressionMethodName
    {
      get
      {
        return GetExpressionMethodNamePrefix(AddEmptyValueExpression) + EmptyValueExpressionName;
      }
    }
    public override string ExpressionMethodName
    {
      get
      {
        return GetExpressionMethodNamePrefix(AddExpression) + ExpressionName;
      }
    }
    public override string LimitedExpressionMethodName
    {
      get
      {
        return GetExpressionMethodNamePrefix(AddLimitedExpression) + LimitedExpressionName;
      }
    }
    public override string MaxValueExpressionMethodName
    {
      get
      {
        return GetExpressionMethodNamePrefix(AddMaxValueExpression) + MaxValueExpressionName;
      }
    }
    public override string MinValueExpressionMethodName
    {
      get
      {
        return GetExpressionMethodNamePrefix(AddMinValueExpression) + MinValueExpressionName;
      }
    }
    public override string ReadOnlyExpressionMethodName
    {
      get
      {
        return GetExpressionMethodNamePrefix(AddReadOnlyExpression) + ReadOnlyExpressionName;
      }
    }
    public override string RequiredExpressionMethodName
    {
      get
      {
        return GetExpressionMethodNamePrefix(AddRequiredExpression) + RequiredExpressionName;
      }
    }
    public override string VisibleExpressionMethodName
    {
      get
      {
        return GetExpressionMethodNamePrefix(AddVisibleExpression) + VisibleExpressionName;
      }
    }

    /// <summary>
    /// Extends the inherited sources with one Summary entry for each table of the owning part whose
    /// field summaries use this field as a summary field.
    /// </summary>
    public override List<CFieldSourceInfo> GetSources()
    {
      List<CFieldSourceInfo> Result = base.GetSources();
      foreach (CPartTableInfo TableInfo in Owner.PartInfo.Tables)
      {
        CFieldSummaryInfo FieldSummary = TableInfo.FieldSummaries.GetBySummaryFieldInfo(this);
        if (FieldSummary != null) Result.Add(new CFieldSourceInfo(this, CFieldSourceType.Summary, FieldSummary));
      }
      return Result;
    }
    /// <summary>
    /// Dependencies are rebuilt from scratch: every table of every part in the owning project, then
    /// the main project's parts as well when that main project exists, is a different project and
    /// lists this project among its dependencies by number.
    /// </summary>
    protected override void LoadDependencies(object Sender, EventArgs e)
    {
      try
      {
        ClearDependencies();
        foreach (CPartInfo PartInfo in Owner.ProjectInfo.Parts)
          foreach (CPartTableInfo TableInfo in PartInfo.Tables)
          {
            FillObjectRelationDependencies(TableInfo.ObjectRelations);
            FillParentTableFieldRelationDependencies(TableInfo);
            // Both the part table and the table it is based on are scanned, so relations on either
            // level are recorded.
            FillParentTableFieldRelationDependencies(TableInfo.TableInfo);
          }
        if ((Owner.ProjectInfo.Projects.MainProjectInfo != null) && (Owner.ProjectInfo.Projects.MainProjectInfo != Owner.ProjectInfo) &&
            (Owner.ProjectInfo.Projects.MainProjectInfo.ProjectDependencies.GetByNo(Owner.ProjectInfo.No) != null))
          foreach (CPartInfo PartInfo in Owner.ProjectInfo.Projects.MainProjectInfo.Parts)
            foreach (CPartTableInfo TableInfo in PartInfo.Tables)
            {
              FillObjectRelationDependencies(TableInfo.ObjectRelations);
              FillParentTableFieldRelationDependencies(TableInfo);
              FillParentTableFieldRelationDependencies(TableInfo.TableInfo);
            }
      }
      catch (Exception ex)
      {
        // A failure leaves no partial dependency set behind; the list is emptied before the
        // exception propagates.
        ClearDependencies();
        throw ex;
      }
    }
    public new CPartFieldInfo Copy()
    {
      return (CPartFieldInfo)CopyTo(new CPartFieldInfo());
    }
    /// <summary>
    /// Delegates to CDerivedFieldInfo.CopyTo, so the inherited data and the source field reference
    /// are what gets copied; the cast holds because the passed object itself is returned.
    /// </summary>
    public new CPartFieldInfo CopyTo(CPartFieldInfo Value)
    {
      return (CPartFieldInfo)base.CopyTo(Value);
    }
    /// <summary>
    /// True if any table in the owning part lists this field among its summary fields, found
    /// through IndexOf; false when no table does.
    /// </summary>
    public bool IsUsedInFieldSummary
    {
      get
      {
        foreach (CPartTableInfo TableInfo in Owner.PartInfo.Tables)
          if (TableInfo.FieldSummaries.SummaryFields.IndexOf(this) != -1) return true;
        return false;
      }
    }
    /// <summary>
    /// A field used as a summary field or in a parent table field relation is not editable even
    /// when the base rules allow it.
    /// </summary>
    public override bool IsEditable()
    {
      return base.IsEditable() &&
        !IsUsedInFieldSummary &&
        !IsUsedInParentTableFieldRelation;
    }
    /// <summary>
    /// A field counts as customized when it has no source or carries a different number from its
    /// source; a matching number means it is treated as the source unchanged.
    /// </summary>
    public bool IsCustomized()
    {
      return (FieldInfo == null) || (FieldInfo.No != No);
    }
    /// <summary>
    /// Access is narrowed in four stages: the group-wide part field level, then part rights for
    /// this part that suit the company and period, then table rights for the owning table, then
    /// field rights for this field. Each stage runs only if the previous one matched something, and
    /// CompareAccessLevel decides from the authority priority and preferred flags whether a
    /// candidate replaces the current result.
    /// </summary>
    public override CFieldAccessLevel GetAccessLevel(CUserInfo UserInfo, CCompanyInfo CompanyInfo, CPeriodInfo PeriodInfo)
    {
      // Example: a user with no groups never sets HasFind, so the default field access level is
      // returned unchanged.
      CFieldAccessLevel Result = UserInfo.DefaultFieldAccessLevel;
      bool HasFind = false, Preferred = false;
      foreach (CUserGroupRightInfo UserGroupRightInfo in UserInfo.Groups)
      {
        if (CProjectInfoHelper.CompareAccessLevel(
            UserInfo.AuthorityPriority,
            UserGroupRightInfo.GroupInfo.PartFieldsAccessLevel, Result,
            UserGroupRightInfo.Preferred, Preferred, HasFind)
          )
        {
          Result = UserGroupRightInfo.GroupInfo.PartFieldsAccessLevel;
          // Preferred only ever becomes true within a stage, so once a preferred group wins, later
          // candidates are compared against a preferred result.
          if (UserGroupRightInfo.Preferred) Preferred = UserGroupRightInfo.Preferred;
        }
        HasFind = true;
      }
      if (HasFind)
      {
        // Each stage starts with fresh found and preferred flags but keeps the previous stage's
        // result as its baseline.
        HasFind = false;
        Preferred = false;
        foreach (CUserGroupRightInfo UserGroupRightInfo in UserInfo.Groups)
          foreach (CPartRightInfo PartRightInfo in UserGroupRightInfo.GroupInfo.PartRights)
            if ((PartRightInfo.PartInfo == Owner.PartInfo) && (PartRightInfo.IsSuitable(CompanyInfo, PeriodInfo)))
            {
              if (CProjectInfoHelper.CompareAccessLevel(
                UserInfo.AuthorityPriority,
                PartRightInfo.FieldsAccessLevel, Result,
                UserGroupRightInfo.Preferred, Preferred, HasFind)
              )
              {
                Result = PartRightInfo.FieldsAccessLevel;
                if (UserGroupRightInfo.Preferred) Preferred = UserGroupRightInfo.Preferred;
              }
              HasFind = true;              
            }
      }
      // If no suitable part right exists for this part, this stage and the field stage are skipped
      // and the group-level result stands.
      if (HasFind)
      {
        HasFind = false;
        Preferred = false;
        foreach (CUserGroupRightInfo UserGroupRightInfo in UserInfo.Groups)
          foreach (CPartRightInfo PartRightInfo in UserGroupRightInfo.GroupInfo.PartRights)
            if ((PartRightInfo.PartInfo == Owner.PartInfo) && (PartRightInfo.IsSuitable(CompanyInfo, PeriodInfo)))
              foreach (CPartTableRightInfo RightInfo in PartRightInfo.TableRights)
                if (RightInfo.TableInfo == Owner)
                {
                  if (CProjectInfoHelper.CompareAccessLevel(
                    UserInfo.AuthorityPriority,
                    RightInfo.FieldsAccessLevel, Result,
                    UserGroupRightInfo.Preferred, Preferred, HasFind)
                  )
                  {
                    Result = RightInfo.FieldsAccessLevel;
                    if (UserGroupRightInfo.Preferred) Preferred = UserGroupRightInfo.Preferred;
                  }
                  HasFind = true;
                }
      }
      // The field stage runs only when a table right for the owning table matched in the stage
      // before.
      if (HasFind)
      {
        HasFind = false;
        Preferred = false;
        foreach (CUserGroupRightInfo UserGroupRightInfo in UserInfo.Groups)
          foreach (CPartRightInfo PartRightInfo in UserGroupRightInfo.GroupInfo.PartRights)
            if ((PartRightInfo.PartInfo == Owner.PartInfo) && (PartRightInfo.IsSuitable(CompanyInfo, PeriodInfo)))
              foreach (CPartTableRightInfo RightInfo in PartRightInfo.TableRights)
                if (RightInfo.TableInfo == Owner)
                  foreach (CFieldRightInfo FieldRightInfo in RightInfo.FieldRights)
                    if (FieldRightInfo.FieldInfo == this)
                    {
                      if (CProjectInfoHelper.CompareAccessLevel(
                        UserInfo.AuthorityPriority,
                        FieldRightInfo.AccessLevel, Result,
                        UserGroupRightInfo.Preferred, Preferred, HasFind)
                      )
                      {
                        Result = FieldRightInfo.AccessLevel;
                        if (UserGroupRightInfo.Preferred) Preferred = UserGroupRightInfo.Preferred;
                      }
                      HasFind = true;
                    }
      }
      return Result;
    }
  }
  public class CForeignKeyInfoList : CNamedObjectList<CForeignKeyInfo>
  {
    public CForeignKeyInfoList()
      : base()
    {
    }
    public CForeignKeyInfoList(EventHandler OnLoadItems)
      : base(OnLoadItems)
    {
    }
    public CForeignKeyInfoList(CNoParamDelegate OwnerCallOnLoadItems)
      : base(OwnerCallOnLoadItems)
    {
    }
    /// <summary>
    /// Matches by field name through the RelationedFields indexer, so any field with the same name
    /// counts; returns an empty array when nothing matches.
    /// </summary>
    public CForeignKeyInfo[] GetByRelationedField(CFieldInfo FieldInfo)
    {
      List<CForeignKeyInfo> Result = new List<CForeignKeyInfo>();
      foreach (CForeignKeyInfo ForeignKeyInfo in this)
        if (ForeignKeyInfo.FieldRelations.RelationedFields[FieldInfo.Name] != null)
          Result.Add(ForeignKeyInfo);
      return Result.ToArray();
    }
    /// <summary>
    /// Same name-based search over the relation side of each foreign key's field relations.
    /// </summary>
    public CForeignKeyInfo[] GetByRelationField(CFieldInfo FieldInfo)
    {
      List<CForeignKeyInfo> Result = new List<CForeignKeyInfo>();
      foreach (CForeignKeyInfo ForeignKeyInfo in this)
        if (ForeignKeyInfo.FieldRelations.RelationFields[FieldInfo.Name] != null)
          Result.Add(ForeignKeyInfo);
      return Result.ToArray();
    }
  }
}
