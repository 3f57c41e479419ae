/*
 * Serves as a server-side record list for a part: it is created from the part's configured record
 * list class, prepared against the part's main table, and then used to spawn single-record parts.
 * CreatePart builds a part through the overridable InternalCreatePart and copies this list's
 * initial filter, current filter and default values into it, so the new part shares the list's
 * context. NewRecord, LoadActiveRecord and DeleteActiveRecord each start from CreatePart and then
 * add a record, load the list's active row, or delete it. Form, grid, bar and filter settings are
 * read from the part info reached through the typed ObjectInfo.
 */
using System;
using System.Collections.Generic;
using Framework;
using Framework.Data;
using Framework.Project.Common;
using Framework.Project.Info;
using Framework.Utils;

namespace Framework			
{                		
    namespace Project		
	{	            		
	    namespace Adapter
	    {
	        namespace Native
	        {
                public class CServerPartRecordList: CServerPartHandler
                {
	                public static CServerPartRecordList Create(CProjectAdapterBase ProjectAdapter, CPartInfo PartInfo, CFieldInfoList Fields, CConditionInfo InitialFilter, CShowMessageEventHandler OnShowMessage, Framework.Utils.CExceptionEventHandler OnException)
	                {
                        // Creates the object from the part's configured record list server class
                        // info; the as cast gives null if that object is not a
                        // CServerPartRecordList.
                        CServerPartRecordList PartRecordList = CLibraryHelper.CreateObject(PartInfo.RecordListServerClassInfo, typeof(CServerPartRecordList)) as CServerPartRecordList;
                        // Prepare is virtual, so a derived class created here has its own override
                        // run before the list is returned.
                        PartRecordList.Prepare(ProjectAdapter, PartInfo, Fields, InitialFilter, OnShowMessage, OnException);
                        return PartRecordList;
	                }

	                public static CServerPartRecordList Create(CProjectAdapterBase ProjectAdapter, CPartInfo PartInfo, CFieldInfoList Fields, CConditionInfo InitialFilter)
	                {
                        // Message and exception handlers default to null.
                        return Create(ProjectAdapter, PartInfo, Fields, InitialFilter, null, null);
	                }                    

	                public static CServerPartRecordList Create(CProjectAdapterBase ProjectAdapter, CPartInfo PartInfo, CConditionInfo InitialFilter)
	                {
                        // Uses the main table's record list fields as the column set.
                        return Create(ProjectAdapter, PartInfo, PartInfo.MainTableInfo.RecordListFields, InitialFilter);
	                }

                    public virtual void Prepare(CProjectAdapterBase ProjectAdapter, CPartInfo PartInfo, CFieldInfoList Fields, CConditionInfo InitialFilter, CShowMessageEventHandler OnShowMessage, Framework.Utils.CExceptionEventHandler OnException)
                    {
                        // Prepares the base handler against the part's main table rather than the
                        // part itself, which is why ObjectInfo below is typed as CPartTableInfo.
                        base.Prepare(ProjectAdapter, PartInfo.MainTableInfo, Fields, InitialFilter, OnShowMessage, OnException);
                    }                    

                    /// <summary>
                    /// Typed view of the base object info; PartInfo and every property built on it
                    /// dereference this, so they need the stored info to be a CPartTableInfo.
                    /// </summary>
                    public CPartTableInfo ObjectInfo
                    {
                        get { return base.ObjectInfo as CPartTableInfo; }
                        set { base.ObjectInfo = value; }
                    }

                    public CPartInfo PartInfo
                    {
                        get { return ObjectInfo.PartInfo; }
                    }

                    public string PartName
                    {
                        get { return PartInfo.Name; }
                    }

                    public override CFormInfo FormInfo
                    {
                        get { return PartInfo.FormInfo; }
                    }

                    public override CRecordListFormBarManagerItems BarManagerItems
                    {
                        get { return PartInfo.FormInfo.BarManagerItems; }
                    }

                    public override CGridInfo GridInfo
                    {
                        get { return PartInfo.GridInfo; }
                    }

	                public override CPartInfo FilterPartInfo
                    {
                        get { return PartInfo.FilterPartInfo; }
                    }

                    /// <summary>
                    /// Overridable hook for building the single-record part; passes this list
                    /// itself along with the list's initial filter and its message and exception
                    /// handlers.
                    /// </summary>
                    protected virtual CServerPart InternalCreatePart(CPartInfo PartInfo)
                    {
                        return CServerPart.Create(ProjectAdapter, PartInfo, InitialFilter, this, OnShowMessageEvent, OnExceptionEvent);
                    }

                    public CServerPart CreatePart()
                    {
                        CServerPart Result = InternalCreatePart(PartInfo);
                        // Copies the initial filter and then the current filter into the new part,
                        // followed by default values into its main table, so records made or
                        // loaded through it start from the list's context.
                        InitialFilter.CopyTo(Result.InitialFilter);
                        Filter.CopyTo(Result.Filter);
                        CopyDefaultValues(Result.MainTable);
                        return Result;
                    }

                    public CServerPart NewRecord()
                    {
                        // Each call creates a fresh part and returns it already in new-record
                        // state.
                        CServerPart Result = CreatePart();
                        Result.NewRecord();
                        return Result;
                    }

                    /// <summary>
                    /// Overload for reusing an existing part instead of creating one.
                    /// </summary>
                    public void NewRecord(CServerPart Part)
                    {
                        Part.NewRecord();
                    }

                    public CServerPart LoadActiveRecord(bool ReadOnly)
                    {
                        CServerPart Result = CreatePart();
                        // ReadOnly is only set when requested, so false leaves whatever the
                        // created part defaults to.
                        if(ReadOnly)
                            Result.ReadOnly = true;
                        LoadActiveRecord(Result);
                        return Result;
                    }

                    public CServerPart LoadActiveRecord()
                    {
                        return LoadActiveRecord(false);
                    }

                    public void LoadActiveRecord(CServerPart Part)
                    {
                        // Loads the record shown in the list's currently active row view.
                        Part.LoadRecord(ActiveRowView);
                    }

                    public bool DeleteActiveRecord()
                    {
                        // Creates a fresh part and hands it to the base generic delete with
                        // CServerPartTable as the table type, returning that call's result.
                        return DeleteActiveRecord<CServerPartTable>(CreatePart());
                    }
                }
	        }
	    }
    }
}
