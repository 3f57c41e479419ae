/*
 * Holds one company's number, name and lazily built period list, and works out how much access a
 * user has to that company. LoadFromRow fills the number and name from a data row, and Load loads
 * the periods. GetAccessible first settles on a company-wide level from the user's groups. Only if
 * the user has at least one group does it then let group rights that name this company's number
 * override that level.
 */
using System;
using System.Xml.Serialization;
using System.Data;
using Framework.Utils;
using Framework.Data;
using Framework.Project.Info.Security;

namespace Framework.Project.Info
{
  public class CCompanyInfo : CNamedObject, ILoadableObject
  {
    protected CDynamicProjectInfo FDynamicProjectInfo = null;
    public CDynamicProjectInfo DynamicProjectInfo
    {
      get { return FDynamicProjectInfo; }
      set { FDynamicProjectInfo = value; }
    }

    /// <summary>
    /// Created on first read of Periods, so ClearPeriods and Clear leave it null when nothing has
    /// asked for periods yet.
    /// </summary>
    protected CNumberedObjectList<CPeriodInfo> FPeriods = null;
    public CNumberedObjectList<CPeriodInfo> Periods
    {
      get
      {
        if (FPeriods == null)
          FPeriods = new CNumberedObjectList<CPeriodInfo>();
        return FPeriods;
      }
    }

    public CCompanyInfo() { }
    public CCompanyInfo(CDynamicProjectInfo DynamicProjectInfo)
      : this()
    {
      this.DynamicProjectInfo = DynamicProjectInfo;
    }

    /// <summary>
    /// Reading Periods here creates the list if needed, so Load always has a list to load into.
    /// </summary>
    public void Load()
    {
      Periods.Load();
    }

    /// <summary>
    /// The base fields load first. The casts then need non-null CompanyNo (Int32) and CompanyName
    /// (String) columns, or they throw InvalidCastException.
    /// </summary>
    public override void LoadFromRow(DataRowView RowView)
    {
      base.LoadFromRow(RowView);
      No = ((Int32)RowView["CompanyNo"]);
      Name = ((String)RowView["CompanyName"]);
    }

    public void ClearPeriods()
    {
      if (FPeriods != null)
        FPeriods.Clear();
    }

    public void Clear()
    {
      No = 0;
      Name = "";
      ClearPeriods();
    }

    /// <summary>
    /// Starts from the user's default level. It keeps a candidate only when
    /// CProjectInfoHelper.CompareAccessible accepts it against the current result, the user's
    /// AuthorityPriority and the preferred and earlier-right flags. A group with the Preferred flag
    /// sets PreferredExists, which later comparisons receive.
    /// </summary>
    public CObjectAccessible GetAccessible(CUserInfo UserInfo)
    {
      var Result = UserInfo.DefaultObjectAccessible;
      bool WasObjectRight = false, PreferredExists = false;
      foreach (var UserGroupRightInfo in UserInfo.Groups)
      {
        if (CProjectInfoHelper.CompareAccessible(UserInfo.AuthorityPriority, UserGroupRightInfo.GroupInfo.CompaniesAccessible, Result, UserGroupRightInfo.Preferred, PreferredExists, WasObjectRight))
        {
          Result = UserGroupRightInfo.GroupInfo.CompaniesAccessible;
          if (UserGroupRightInfo.Preferred) PreferredExists = UserGroupRightInfo.Preferred;
        }
        // Set after the first group, so only the first comparison sees WasObjectRight as false.
        WasObjectRight = true;
      }
      // With no groups the default level is returned unchanged. Otherwise both flags are reset, so
      // company-specific rights are compared afresh against the company-wide result.
      if (WasObjectRight)
      {
        WasObjectRight = false;
        PreferredExists = false;
        foreach (var UserGroupRightInfo in UserInfo.Groups)
        {
          foreach (var CompanyRightInfo in UserGroupRightInfo.GroupInfo.CompanyRights)
          {
            // Rights with no company, or with another company's number, are skipped.
            if (CompanyRightInfo.CompanyInfo != null &&
              CompanyRightInfo.CompanyInfo.No == No)
            {
              if (CProjectInfoHelper.CompareAccessible(UserInfo.AuthorityPriority, CompanyRightInfo.Accessible, Result, UserGroupRightInfo.Preferred, PreferredExists, WasObjectRight))
              {
                Result = CompanyRightInfo.Accessible;
                if (UserGroupRightInfo.Preferred) PreferredExists = UserGroupRightInfo.Preferred;
              }
              WasObjectRight = true;
            }
          }
        }
      }
      return Result;
    }
  }
}
