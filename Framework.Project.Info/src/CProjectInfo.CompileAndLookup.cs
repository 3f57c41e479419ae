/*
 * Compiles a project's generated script into an assembly and finds the project's info objects by a
 * type enum and a number. Compile writes the script to disk, builds a DLL beside it and passes the
 * DLL's bytes to the Projects container through CallAfterCompile. It reads and updates the
 * CompileFromFirstObject and LastCompiledObject flags, which lets a run resume from the object
 * where it stopped. CompileAll fixes the order of objects: the project, then its tables, parts and
 * part managers. The GetObjectInfo overloads each map their own enum onto the project's
 * collections and return null when nothing matches.
 */
namespace Framework.Project.Info
{
    public partial class CProjectInfo : CExplanationedObject, ILoadableObject, ICompileableObject, IProjectContainer, INumberedObject, INamedObject
    {
        /// <summary>
        /// Returns the compiled assembly, or null when the call is skipped or the script is empty.
        /// It throws CProjectException when compilation reports at least one non-warning error.
        /// </summary>
        public System.Reflection.Assembly Compile(Framework.Project.Info.ICompileableObject Object, string Script)
        {
            // While CompileFromFirstObject is false, calls are skipped until the object recorded
            // as LastCompiledObject comes round again. That object compiles again, and so do the
            // calls after it, so a run resumes at the last object it reached.
            if (!this.Projects.CompileFromFirstObject && this.Projects.LastCompiledObject == Object)
                this.Projects.CompileFromFirstObject = true;
            if (!this.Projects.CompileFromFirstObject) return null;
            // This is recorded before any file work or compiling. If compiling throws, this object
            // stays recorded, so a later run with CompileFromFirstObject false skips ahead to it
            // and retries it.
            this.Projects.LastCompiledObject = Object;
            string FileName = this.GetScriptFullFileName(Object);
            // The DLL goes next to the script file, with only the extension changed; for example,
            // a script path ending in Foo.cs gives Foo.dll in the same folder.
            this.Compiler.OutputAssembly = System.IO.Path.ChangeExtension(FileName, ".dll");
            // An empty script means the object has nothing to compile. Any script or DLL left from
            // an earlier run is deleted so it cannot be picked up as current.
            if (string.IsNullOrEmpty(Script))
            {
                if (System.IO.File.Exists(FileName))
                    System.IO.File.Delete(FileName);
                if (System.IO.File.Exists(this.Compiler.OutputAssembly))
                    System.IO.File.Delete(this.Compiler.OutputAssembly);
            }
            else
            {
                this.CreateScriptsDirectory();
                // The text returned by GetClassScript replaces Script. It is what gets written,
                // compiled and quoted in the error message, and it is the value tested for
                // emptiness below.
                Script = this.GetClassScript(Script);
                System.IO.File.WriteAllText(FileName, Script);
            }
            // This is checked again after GetClassScript. If the wrapped text came back empty, the
            // empty file stays on disk and nothing is compiled.
            if (string.IsNullOrEmpty(Script))
            {
                // Listeners get a zero-length byte array rather than null, so handlers can read
                // the array's length without checking for null first.
                this.Projects.CallAfterCompile(this, new CCompileEventArgs(Object, new byte[0]));
                return null;
            }
            try
            {
                // This compiles from the file just written, not from the in-memory string. What is
                // compiled is exactly what is stored under FileName.
                System.CodeDom.Compiler.CompilerResults Results = this.Compiler.CompileAssemblyFromFile(FileName);
                // Temporary files are removed and captured output cleared before errors are
                // checked, so this cleanup happens even when the method goes on to throw.
                Results.TempFiles.Delete();
                Results.Output.Clear();
                if (Results.Errors.HasErrors)
                {
                    string ErrorsString = "";
                    foreach (System.CodeDom.Compiler.CompilerError error in Results.Errors)
                    {
                        // Warnings are left out of the message. Only errors are joined, and the
                        // HasErrors check above means at least one of them is present.
                        if (error.IsWarning) continue;
                        // Adds a newline only between entries, so the message has no leading blank
                        // line. For example, two errors give "e1", a newline, then "e2".
                        if (!string.IsNullOrEmpty(ErrorsString)) ErrorsString += System.Environment.NewLine;
                        ErrorsString += error;
                    }
                    // The message carries the error list, the object's string form and the full
                    // wrapped script, so a failure can be traced to the generated source.
                    throw new CProjectException("Kaynak kod derlenirken hata oluştu !" + System.Environment.NewLine + ErrorsString + System.Environment.NewLine + System.Environment.NewLine
                        + "Object = " + Object + System.Environment.NewLine + "Script = " + System.Environment.NewLine + Script);
                }
                // CallAfterCompile is raised only when the DLL file exists. A successful compile
                // that leaves no file on disk raises no event, but still returns
                // Results.CompiledAssembly.
                if (System.IO.File.Exists(this.Compiler.OutputAssembly))
                    this.Projects.CallAfterCompile(this, new CCompileEventArgs(Object, System.IO.File.ReadAllBytes(this.Compiler.OutputAssembly)));
                return Results.CompiledAssembly;
            }
            finally
            {
            }
        }
        /// <summary>
        /// Joins the scripts of all arrival trees with no separator. With no arrival trees the
        /// result is "", and Compile then deletes the project's script and DLL.
        /// </summary>
        public string GetScript()
        {
            string Result = "";
            foreach (CArrivalTreeInfo<CArrivalTreeItemObjectType> ArrivalTree in this.ArrivalTrees)
                Result += ArrivalTree.GetScript();
            return Result;
        }
        /// <summary>
        /// Compiles the project object itself, with its arrival-tree script, through the resumable
        /// Compile above.
        /// </summary>
        public void Compile()
        {
            this.Compile(this, this.GetScript());
        }
        /// <summary>
        /// Order matters: when resuming, every object before LastCompiledObject in this sequence is
        /// skipped, so changing the order changes what a resumed run rebuilds.
        /// </summary>
        public void CompileAll()
        {
            // The scripts directory is cleared only on a full run. A resumed run keeps the files
            // from the previous pass for the objects it skips.
            if (this.Projects.CompileFromFirstObject) this.DeleteScriptsDirectory();
            this.Compile();
            foreach (CTableInfo TableInfo in this.Tables) TableInfo.Compile();
            foreach (CPartInfo PartInfo in this.Parts) PartInfo.Compile();
            foreach (CPartManagerInfo PartManagerInfo in this.PartManagers) PartManagerInfo.Compile();
        }
        public string GetIdentifierMessage() { return "ProjectName = " + this.Name; }
        /// <summary>
        /// ObjectNo picks an object from a project collection. For the Part and PartManager
        /// sub-object kinds, ObjectNo picks the owner and SubObjectNo picks the entry in that
        /// owner's Commands, ChildObjects, ArrivalTrees or Forms.
        /// </summary>
        public Framework.Project.Info.CNamedObject GetObjectInfo(CProjectObjectType ObjectType, int ObjectNo, int SubObjectNo)
        {
            switch (ObjectType)
            {
                case CProjectObjectType.Table:
                    return this.Tables.GetByNo(ObjectNo);
                case CProjectObjectType.View:
                    return this.Views.GetByNo(ObjectNo);
                case CProjectObjectType.ManagedView:
                    return this.ManagedViews.GetByNo(ObjectNo);
                case CProjectObjectType.UnManagedView:
                    return this.UnManagedViews.GetByNo(ObjectNo);
                case CProjectObjectType.UnitedView:
                    return this.UnitedViews.GetByNo(ObjectNo);
                case CProjectObjectType.Procedure:
                    return this.Procedures.GetByNo(ObjectNo);
                case CProjectObjectType.Part:
                    return this.Parts.GetByNo(ObjectNo);
                case CProjectObjectType.PartManager:
                    return this.PartManagers.GetByNo(ObjectNo);
                case CProjectObjectType.Report:
                    return this.Reports.GetByNo(ObjectNo);
                // Report and UserReport both look in the same Reports collection, so the same
                // number returns the same entry for either kind.
                case CProjectObjectType.UserReport:
                    return this.Reports.GetByNo(ObjectNo);
                case CProjectObjectType.Command:
                    return this.Commands.GetByNo(ObjectNo);
                case CProjectObjectType.PartCommand:
                    // If the owner number is not found, null is returned at once and SubObjectNo
                    // is never used.
                    CPartInfo PartInfo = this.Parts.GetByNo(ObjectNo);
                    if (PartInfo != null)
                        return PartInfo.Commands.GetByNo(SubObjectNo);
                    return null;
                case CProjectObjectType.PartManagerCommand:
                    CPartManagerInfo PartManagerInfo = this.PartManagers.GetByNo(ObjectNo);
                    if (PartManagerInfo != null)
                        return PartManagerInfo.Commands.GetByNo(SubObjectNo);
                    return null;
                case CProjectObjectType.PartChildObject:
                    PartInfo = this.Parts.GetByNo(ObjectNo);
                    if (PartInfo != null)
                        return PartInfo.ChildObjects.GetByNo(SubObjectNo);
                    return null;
                case CProjectObjectType.PartManagerChildObject:
                    PartManagerInfo = this.PartManagers.GetByNo(ObjectNo);
                    if (PartManagerInfo != null)
                        return PartManagerInfo.ChildObjects.GetByNo(SubObjectNo);
                    return null;
                case CProjectObjectType.SqlCommand:
                    return this.SqlCommands.GetByNo(ObjectNo);
                case CProjectObjectType.ArrivalTree:
                    return this.ArrivalTrees.GetByNo(ObjectNo);
                case CProjectObjectType.PartArrivalTree:
                    PartInfo = this.Parts.GetByNo(ObjectNo);
                    if (PartInfo != null)
                        return PartInfo.ArrivalTrees.GetByNo(SubObjectNo);
                    return null;
                case CProjectObjectType.PartManagerArrivalTree:
                    PartManagerInfo = this.PartManagers.GetByNo(ObjectNo);
                    if (PartManagerInfo != null)
                        return PartManagerInfo.ArrivalTrees.GetByNo(SubObjectNo);
                    return null;
                case CProjectObjectType.PartForm:
                    PartInfo = this.Parts.GetByNo(ObjectNo);
                    if (PartInfo != null)
                        return PartInfo.Forms.GetByNo(SubObjectNo);
                    return null;
            }
            // Enum values with no case here, such as values added to CProjectObjectType later,
            // give null rather than an exception.
            return null;
        }
        /// <summary>
        /// SubObjectNo is passed as 0. For the sub-object kinds this looks up entry number 0 inside
        /// the owner.
        /// </summary>
        public Framework.Project.Info.CNamedObject GetObjectInfo(CProjectObjectType ObjectType, int ObjectNo)
        {
            return this.GetObjectInfo(ObjectType, ObjectNo, 0);
        }
        /// <summary>
        /// Most cases return the project's own collection object. PartTable builds a new list
        /// instead, so adding to that result does not change any part.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Framework.Project.Info.CDataObjectInfo> GetObjectInfoList(CFieldOwnerObjectType ObjectType)
        {
            switch (ObjectType)
            {
                case CFieldOwnerObjectType.Table:
                    return this.Tables;
                case CFieldOwnerObjectType.View:
                    return this.Views;
                case CFieldOwnerObjectType.ManagedView:
                    return this.ManagedViews;
                case CFieldOwnerObjectType.UnManagedView:
                    return this.UnManagedViews;
                case CFieldOwnerObjectType.UnitedView:
                    return this.UnitedViews;
                case CFieldOwnerObjectType.Procedure:
                    return this.Procedures;
                // Flattens the tables of every part in part order. For example, parts with 2 and 3
                // tables give a list of 5, and no parts give an empty list.
                case CFieldOwnerObjectType.PartTable:
                    System.Collections.Generic.List<CDataObjectInfo> Result = new System.Collections.Generic.List<CDataObjectInfo>();
                    foreach (CPartInfo PartInfo in this.Parts)
                        Result.AddRange(PartInfo.Tables);
                    return Result;
                case CFieldOwnerObjectType.PartManager:
                    return this.PartManagers;
            }
            // Returns null, not an empty sequence, for unhandled kinds, so callers that iterate
            // the result must check for null.
            return null;
        }
        /// <summary>
        /// For PartTable, ObjectNo picks the part. SubObjectNo 0 stands for the part's main table,
        /// and any other value is looked up in the part's Tables.
        /// </summary>
        public Framework.Project.Info.CDataObjectInfo GetObjectInfo(CFieldOwnerObjectType ObjectType, int ObjectNo, int SubObjectNo)
        {
            switch (ObjectType)
            {
                case CFieldOwnerObjectType.Table:
                    return this.Tables.GetByNo(ObjectNo);
                case CFieldOwnerObjectType.View:
                    return this.Views.GetByNo(ObjectNo);
                case CFieldOwnerObjectType.ManagedView:
                    return this.ManagedViews.GetByNo(ObjectNo);
                case CFieldOwnerObjectType.UnManagedView:
                    return this.UnManagedViews.GetByNo(ObjectNo);
                case CFieldOwnerObjectType.UnitedView:
                    return this.UnitedViews.GetByNo(ObjectNo);
                case CFieldOwnerObjectType.Procedure:
                    return this.Procedures.GetByNo(ObjectNo);
                case CFieldOwnerObjectType.PartTable:
                    CPartInfo PartInfo = this.Parts.GetByNo(ObjectNo);
                    if (PartInfo != null)
                    {
                        // For example, (PartTable, 5, 0) gives part 5's MainTableInfo, and
                        // (PartTable, 5, 3) gives table number 3 of part 5. If there is no part 5,
                        // the result is null.
                        if (SubObjectNo != 0)
                            return PartInfo.Tables.GetByNo(SubObjectNo);
                        return PartInfo.MainTableInfo;
                    }
                    return null;
                case CFieldOwnerObjectType.PartManager:
                    return this.PartManagers.GetByNo(ObjectNo);
            }
            return null;
        }
        /// <summary>
        /// With SubObjectNo fixed at 0, a PartTable lookup here always gives the part's main table.
        /// </summary>
        public Framework.Project.Info.CDataObjectInfo GetObjectInfo(CFieldOwnerObjectType ObjectType, int ObjectNo)
        {
            return this.GetObjectInfo(ObjectType, ObjectNo, 0);
        }
        /// <summary>
        /// Covers only tables and the four view collections. Other CDataObjectType values return
        /// null.
        /// </summary>
        public Framework.Project.Info.CDataObjectInfo GetObjectInfo(CDataObjectType ObjectType, int ObjectNo)
        {
            switch (ObjectType)
            {
                case CDataObjectType.Table:
                    return this.Tables.GetByNo(ObjectNo);
                case CDataObjectType.View:
                    return this.Views.GetByNo(ObjectNo);
                case CDataObjectType.ManagedView:
                    return this.ManagedViews.GetByNo(ObjectNo);
                case CDataObjectType.UnManagedView:
                    return this.UnManagedViews.GetByNo(ObjectNo);
                case CDataObjectType.UnitedView:
                    return this.UnitedViews.GetByNo(ObjectNo);
            }
            return null;
        }
        /// <summary>
        /// The cast keeps the underlying integer, so each CRelationObjectType member is treated as
        /// the CDataObjectType member that has the same numeric value.
        /// </summary>
        public Framework.Project.Info.CDataObjectInfo GetObjectInfo(CRelationObjectType ObjectType, int ObjectNo)
        {
            return this.GetObjectInfo((CDataObjectType)ObjectType, ObjectNo);
        }
        /// <summary>
        /// A Part here stands for its main table's info, while a PartManager returns the manager
        /// itself.
        /// </summary>
        public Framework.Project.Info.CDataObjectInfo GetObjectInfo(CSelectionObjectType ObjectType, int ObjectNo)
        {
            switch (ObjectType)
            {
                case Info.CSelectionObjectType.Table:
                    return this.Tables.GetByNo(ObjectNo);
                case Info.CSelectionObjectType.View:
                    return this.Views.GetByNo(ObjectNo);
                case Info.CSelectionObjectType.ManagedView:
                    return this.ManagedViews.GetByNo(ObjectNo);
                case Info.CSelectionObjectType.UnManagedView:
                    return this.UnManagedViews.GetByNo(ObjectNo);
                case Info.CSelectionObjectType.UnitedView:
                    return this.UnitedViews.GetByNo(ObjectNo);
                case Info.CSelectionObjectType.Part:
                    CPartInfo PartInfo = this.Parts.GetByNo(ObjectNo);
                    if (PartInfo != null)
                        return PartInfo.MainTableInfo;
                    return null;
                case Info.CSelectionObjectType.PartManager:
                    return this.PartManagers.GetByNo(ObjectNo);
            }
            return null;
        }
        /// <summary>
        /// This matches the selection lookup and adds Procedures. Part again resolves to the part's
        /// MainTableInfo.
        /// </summary>
        public Framework.Project.Info.CDataObjectInfo GetObjectInfo(CReportDataObjectType ObjectType, int ObjectNo)
        {
            switch (ObjectType)
            {
                case CReportDataObjectType.Table:
                    return this.Tables.GetByNo(ObjectNo);
                case CReportDataObjectType.View:
                    return this.Views.GetByNo(ObjectNo);
                case CReportDataObjectType.ManagedView:
                    return this.ManagedViews.GetByNo(ObjectNo);
                case CReportDataObjectType.UnManagedView:
                    return this.UnManagedViews.GetByNo(ObjectNo);
                case CReportDataObjectType.UnitedView:
                    return this.UnitedViews.GetByNo(ObjectNo);
                case CReportDataObjectType.Procedure:
                    return this.Procedures.GetByNo(ObjectNo);
                case CReportDataObjectType.Part:
                    CPartInfo PartInfo = this.Parts.GetByNo(ObjectNo);
                    if (PartInfo != null)
                        return PartInfo.MainTableInfo;
                    return null;
                case CReportDataObjectType.PartManager:
                    return this.PartManagers.GetByNo(ObjectNo);
            }
            return null;
        }
        /// <summary>
        /// The cast keeps the underlying integer, so CChildObjectType values are read as the
        /// CSelectionObjectType members with the same numbers.
        /// </summary>
        public Framework.Project.Info.CDataObjectInfo GetObjectInfo(CChildObjectType ObjectType, int ObjectNo)
        {
            return this.GetObjectInfo((CSelectionObjectType)ObjectType, ObjectNo);
        }
        /// <summary>
        /// Looks only in the four view collections. A ViewType with no case gives null.
        /// </summary>
        public Framework.Project.Info.CDataObjectInfo GetObjectInfo(CViewType ViewType, int ViewNo)
        {
            switch (ViewType)
            {
                case CViewType.View:
                    return this.Views.GetByNo(ViewNo);
                case CViewType.ManagedView:
                    return this.ManagedViews.GetByNo(ViewNo);
                case CViewType.UnManagedView:
                    return this.UnManagedViews.GetByNo(ViewNo);
                case CViewType.UnitedView:
                    return this.UnitedViews.GetByNo(ViewNo);
            }
            return null;
        }
        /// <summary>
        /// Returns the info objects themselves, including Part, PartManager, Report, Command and
        /// ArrivalTree entries, which is why the return type is CNamedObject.
        /// </summary>
        public Framework.Project.Info.CNamedObject GetObjectInfo(CArrivalTreeItemObjectType ObjectType, int ObjectNo)
        {
            switch (ObjectType)
            {
                case CArrivalTreeItemObjectType.Table:
                    return this.Tables.GetByNo(ObjectNo);
                case CArrivalTreeItemObjectType.View:
                    return this.Views.GetByNo(ObjectNo);
                case CArrivalTreeItemObjectType.ManagedView:
                    return this.ManagedViews.GetByNo(ObjectNo);
                case CArrivalTreeItemObjectType.UnManagedView:
                    return this.UnManagedViews.GetByNo(ObjectNo);
                case CArrivalTreeItemObjectType.UnitedView:
                    return this.UnitedViews.GetByNo(ObjectNo);
                case CArrivalTreeItemObjectType.Part:
                    return this.Parts.GetByNo(ObjectNo);
                case CArrivalTreeItemObjectType.PartManager:
                    return this.PartManagers.GetByNo(ObjectNo);
                case CArrivalTreeItemObjectType.Report:
                    return this.Reports.GetByNo(ObjectNo);
                case CArrivalTreeItemObjectType.Command:
                    return this.Commands.GetByNo(ObjectNo);
                case CArrivalTreeItemObjectType.ArrivalTree:
                    return this.ArrivalTrees.GetByNo(ObjectNo);
            }
            return null;
        }
        public Framework.Project.Info.CDataObjectInfo GetObjectInfo(CReportableObjectType ObjectType, int ObjectNo)
        {
            switch (ObjectType)
            {
                case CReportableObjectType.Table:
                    return this.Tables.GetByNo(ObjectNo);
                case CReportableObjectType.View:
                    return this.Views.GetByNo(ObjectNo);
                case CReportableObjectType.ManagedView:
                    return this.ManagedViews.GetByNo(ObjectNo);
                case CReportableObjectType.UnManagedView:
                    return this.UnManagedViews.GetByNo(ObjectNo);
                case CReportableObjectType.UnitedView:
                    return this.UnitedViews.GetByNo(ObjectNo);
                case Info.CReportableObjectType.Procedure:
                    return this.Procedures.GetByNo(ObjectNo);
                // Part and SingleRecordPart share one path and both return the part's main table,
                // so they differ only to callers that look at the enum.
                case CReportableObjectType.Part:
                case CReportableObjectType.SingleRecordPart:
                    CPartInfo PartInfo = this.Parts.GetByNo(ObjectNo);
                    if (PartInfo != null)
                        return PartInfo.MainTableInfo;
                    return null;
                case CReportableObjectType.PartManager:
                    return this.PartManagers.GetByNo(ObjectNo);
            }
            return null;
        }
        /// <summary>
        /// The ObjectNo and SubObjectNo pairing works as in the project-object lookup: the
        /// sub-object kinds use ObjectNo for the part or part manager and SubObjectNo inside it.
        /// </summary>
        public Framework.Project.Info.CNamedObject GetObjectInfo(CRightObjectType ObjectType, int ObjectNo, int SubObjectNo)
        {
            switch (ObjectType)
            {
                case CRightObjectType.Role:
                    return this.Roles.GetByNo(ObjectNo);
                case CRightObjectType.SpecialRight:
                    return this.SpecialRights.GetByNo(ObjectNo);
                case CRightObjectType.Command:
                    return this.Commands.GetByNo(ObjectNo);
                case CRightObjectType.Report:
                    return this.Reports.GetByNo(ObjectNo);
                case CRightObjectType.Part:
                    return this.Parts.GetByNo(ObjectNo);
                case CRightObjectType.PartTable:
                case CRightObjectType.PartForm:
                case CRightObjectType.PartCommand:
                    CPartInfo PartInfo = this.Parts.GetByNo(ObjectNo);
                    // The inner switch repeats the outer kind so one part lookup serves all three
                    // sub-collections.
                    if (PartInfo != null)
                        switch (ObjectType)
                        {
                            case CRightObjectType.PartTable:
                                return PartInfo.Tables.GetByNo(SubObjectNo);
                            case CRightObjectType.PartForm:
                                return PartInfo.Forms.GetByNo(SubObjectNo);
                            case CRightObjectType.PartCommand:
                                return PartInfo.Commands.GetByNo(SubObjectNo);
                        }
                    // Reached when the part number is unknown. It returns null.
                    return null;
                case CRightObjectType.PartManager:
                    return this.PartManagers.GetByNo(ObjectNo);
                case Info.CRightObjectType.PartManagerCommand:
                    CPartManagerInfo PartManagerInfo = this.PartManagers.GetByNo(ObjectNo);
                    if (PartManagerInfo != null)
                        return PartManagerInfo.Commands.GetByNo(SubObjectNo);
                    return null;
                case CRightObjectType.Table:
                    return this.Tables.GetByNo(ObjectNo);
                case CRightObjectType.View:
                    return this.Views.GetByNo(ObjectNo);
                case CRightObjectType.ManagedView:
                    return this.ManagedViews.GetByNo(ObjectNo);
                case CRightObjectType.UnManagedView:
                    return this.UnManagedViews.GetByNo(ObjectNo);
                case CRightObjectType.UnitedView:
                    return this.UnitedViews.GetByNo(ObjectNo);
                case CRightObjectType.Procedure:
                    return this.Procedures.GetByNo(ObjectNo);
            }
            return null;
        }
        /// <summary>
        /// Takes a boxed enum and sends it to the overload for its runtime type. The first matching
        /// is-test wins, and only CFieldOwnerObjectType passes SubObjectNo on.
        /// </summary>
        public Framework.Project.Info.CDataObjectInfo GetObjectInfo(object ObjectType, int ObjectNo, int SubObjectNo)
        {
            // The order of these tests decides which overload runs; each enum type can match only
            // one of them.
            if (ObjectType is CFieldOwnerObjectType)
                return this.GetObjectInfo((CFieldOwnerObjectType)ObjectType, ObjectNo, SubObjectNo);
            if (ObjectType is CDataObjectType)
                return this.GetObjectInfo((CDataObjectType)ObjectType, ObjectNo);
            if (ObjectType is CRelationObjectType)
                return this.GetObjectInfo((CRelationObjectType)ObjectType, ObjectNo);
            if (ObjectType is CSelectionObjectType)
                return this.GetObjectInfo((CSelectionObjectType)ObjectType, ObjectNo);
            if (ObjectType is CReportDataObjectType)
                return this.GetObjectInfo((CReportDataObjectType)ObjectType, ObjectNo);
            if (ObjectType is CChildObjectType)
                return this.GetObjectInfo((CChildObjectType)ObjectType, ObjectNo);
            if (ObjectType is CViewType)
                return this.GetObjectInfo((CViewType)ObjectType, ObjectNo);
            if (ObjectType is CReportableObjectType)
                return this.GetObjectInfo((CReportableObjectType)ObjectType, ObjectNo);
            // Null, non-enum values and enum types with no test here, such as CProjectObjectType
            // or CRightObjectType, return null.
            return null;
        }
        /// <summary>
        /// SubObjectNo 0 reaches only the CFieldOwnerObjectType path, where PartTable then gives
        /// the part's main table.
        /// </summary>
        public Framework.Project.Info.CDataObjectInfo GetObjectInfo(object ObjectType, int ObjectNo)
        {
            return this.GetObjectInfo(ObjectType, ObjectNo, 0);
        }
        /// <summary>
        /// When cultures are provided, the invariant culture comes first, followed by the provided
        /// ones in their stored order. For example, two provided cultures give an array of three.
        /// </summary>
        public System.Globalization.CultureInfo[] GetDefaultCultures()
        {
            System.Collections.Generic.List<System.Globalization.CultureInfo> Result = new System.Collections.Generic.List<System.Globalization.CultureInfo>();
            // With no provided cultures the result is an empty array; the invariant culture is not
            // added on its own.
            if (this.ProvidedCultures.Count > 0)
            {
                Result.Add(System.Globalization.CultureInfo.InvariantCulture);
                Result.AddRange(this.ProvidedCultures);
            }
            return Result.ToArray();
        }
        /// <summary>
        /// If the constant's lookup yields null, the result is "". The same fallback applies when
        /// the constant exists but GetName finds no match, if GetName returns "".
        /// </summary>
        public string GetConstantName(string ConstantName, double Value)
        {
            CConstantInfo ConstantInfo = this.Constants[ConstantName];
            if (ConstantInfo != null)
                return ConstantInfo.Values.GetName(Value);
            return "";
        }
        public string GetConstantCaption(string ConstantName, object Value)
        {
            CConstantInfo ConstantInfo = this.Constants[ConstantName];
            if (ConstantInfo != null)
                return ConstantInfo.Values.GetCaption(Value, false);
            return "";
        }
        /// <summary>
        /// An unknown constant name gives 0, so callers cannot tell a missing constant from one
        /// whose value really is 0.
        /// </summary>
        public double GetConstantValue(string ConstantName, string Name)
        {
            CConstantInfo ConstantInfo = this.Constants[ConstantName];
            if (ConstantInfo != null)
                return ConstantInfo.Values.GetValue(Name);
            return 0;
        }
        /// <summary>
        /// Returns null when the constant's lookup yields nothing. Otherwise the image choice is
        /// left to the constant's Values.
        /// </summary>
        public System.Drawing.Image GetConstantImage(string ConstantName, object Value)
        {
            CConstantInfo ConstantInfo = this.Constants[ConstantName];
            if (ConstantInfo != null)
                return ConstantInfo.Values.GetImage(Value);
            return null;
        }
        /// <summary>
        /// Returns null when the Images lookup yields nothing for ImageName.
        /// </summary>
        public System.Drawing.Image GetImage(string ImageName)
        {
            CImageInfo ImageInfo = this.Images[ImageName];
            if (ImageInfo != null) return ImageInfo.Image;
            return null;
        }
        /// <summary>
        /// Checks Tables, then Views, then Procedures, and returns the first entry of the first
        /// non-empty one. Managed, unmanaged and united views are never considered, so a project
        /// with only those gives null.
        /// </summary>
        protected CDataObjectInfo GetFirstDatabaseObject()
        {
            if (Tables.Count > 0) return Tables[0];
            if (Views.Count > 0) return Views[0];
            if (Procedures.Count > 0) return Procedures[0];
            return null;
        }
    }
}
