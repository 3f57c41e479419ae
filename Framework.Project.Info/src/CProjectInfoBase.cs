/*
 * Holds report metadata: a report type, four CClassInfo slots for the general, web, client and
 * server classes, and the report bytes. The bytes are filled lazily through an OnLoadReport
 * handler. CReNameableObject adds a list of a named object's previous names.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using Framework.Project.Info;

namespace Framework.Project.Info
{
    public abstract class CBaseReportInfo : CExplanationedObject
    {	
        protected EventHandler FOnLoadReport = null;
        protected CReportType FReportType = CReportType.Grid;
        protected CClassInfo FClassInfo = null;
        protected CClassInfo FWebClassInfo = null;
        protected CClassInfo FClientClassInfo = null;
        protected CClassInfo FServerClassInfo = null;
        protected Byte[] FReport = null;
        protected bool FUserReport = false;

        public CBaseReportInfo()
            :base()
        {
            // All four class-info slots are created here, so CopyTo can write into the target's
            // slots without null checks.
            FClassInfo = new CClassInfo();
            FWebClassInfo = new CClassInfo();
            FClientClassInfo = new CClassInfo();
            FServerClassInfo = new CClassInfo();
        }

        public EventHandler OnLoadReport 
        {
            get { return FOnLoadReport; }
            set { FOnLoadReport = value; }
        }

        public CReportType ReportType
        {
            get { return FReportType; }
            set
            {
                FReportType = value;
            }
        }

        public CClassInfo ClassInfo
        {
            get { return FClassInfo; }
        }

        public CClassInfo WebClassInfo
        {
            get { return FWebClassInfo; }
        }

        public CClassInfo ClientClassInfo
        {
            get { return FClientClassInfo; }
        }

        public CClassInfo ServerClassInfo
        {
            get { return FServerClassInfo; }
        }

        public Byte[] Report
        {
            get
            {
                // Lazy load: when no bytes are held and a handler is set, the handler is run
                // through CallThreadSafe. The getter then returns whatever FReport holds
                // afterwards, so the result stays null unless the handler assigned Report.
                if (IsEmpty() && OnLoadReport != null)
                    CProjectInfoHelper.CallThreadSafe(this,OnLoadReport);
                return FReport;
            }
            set
            {
                FReport = value;
            }
        }

        public bool UserReport
        {
            get { return FUserReport; }
            set
            {
                FUserReport = value;
            }
        }

        public Boolean IsEmpty()
        {
            return (FReport == null);
        }

        public virtual void Clear()
        {
            // Resets the bytes to null, so the next read of Report calls OnLoadReport again.
            Report = null;
        }

        public CBaseReportInfo CopyTo(CBaseReportInfo Value)
        {
            base.CopyTo(Value);
            Value.ReportType = ReportType;
            // Copies the library and class name into the target's own CClassInfo objects instead
            // of sharing this object's instances.
            Value.ClassInfo.LibraryInfo = ClassInfo.LibraryInfo;
            Value.ClassInfo.ClassName = ClassInfo.ClassName;
            Value.WebClassInfo.LibraryInfo = WebClassInfo.LibraryInfo;
            Value.WebClassInfo.ClassName = WebClassInfo.ClassName;
            Value.ClientClassInfo.LibraryInfo = ClientClassInfo.LibraryInfo;
            Value.ClientClassInfo.ClassName = ClientClassInfo.ClassName;
            Value.ServerClassInfo.LibraryInfo = ServerClassInfo.LibraryInfo;
            Value.ServerClassInfo.ClassName = ServerClassInfo.ClassName;
            // Reading Report here can trigger the lazy load. The array reference is shared, not
            // duplicated. OnLoadReport is not copied to the target.
            Value.Report = Report;
            Value.UserReport = UserReport;
            return Value;
        }
    }

    public abstract class CReNameableObject : CExplanationedObject
    {
        protected CAutoLoadList<String> FPreviousNames = null;

        public CReNameableObject()
            :base()
        {
            // Created up front so PreviousNames is never null.
            FPreviousNames = new CAutoLoadList<String>();
        }

        public CAutoLoadList<String> PreviousNames
        {
            get { return FPreviousNames; }
        }
    }
}
