/*
 * Describes one data object used by a report: the data object it draws from, its filter, its
 * chosen fields, its child objects and its link to a parent object through field relations. Parent
 * relations are loaded directly. The top- and bottom-level relation lists are built on first use
 * and filled on demand by walking up the parent chain, pairing each of this object's relations
 * with the matching relation at the top of the chain. The Clear methods empty whichever of these
 * lists exist without creating the lazy ones.
 */
using Framework.Data;
using Framework.Utils;
using System;

namespace Framework.Project.Info
{
    public class CReportDataObjectInfo : CExplanationedObject, IParentObjectOwner<CReportDataObjectInfo, CParentReportDataObjectFieldRelationInfo>, ILoadableObject
    {
        protected CReportDataObjectInfoList FDataObjects = null;
        /// <summary>
        /// ObjectIndex starts at -1 and ParentDataObjectNo at 0 until they are assigned.
        /// </summary>
        protected int FObjectIndex = -1;
        protected CReportDataObjectType FObjectType = CReportDataObjectType.Table;
        protected CDataObjectInfo FObjectInfo = null;
        protected string FFilterText = "";
        protected CConditionInfo FFilter = null;
        protected CReportDataObjectInfoList FChildDataObjects = null;
        protected int FParentDataObjectNo = 0;
        protected CReportDataObjectInfo FParentDataObjectInfo = null;
        protected CFieldInfoList FFields = null;
        protected CParentReportDataObjectFieldRelationInfoList FParentDataObjectFieldRelations = null;
        protected CParentReportDataObjectFieldRelationInfoList FTopLevelParentDataObjectFieldRelations = null;
        protected CParentReportDataObjectFieldRelationInfoList FBottomLevelParentDataObjectFieldRelations = null;

        /// <summary>
        /// Creates the filter and the eager lists. The top- and bottom-level relation lists stay
        /// null until their properties are first read.
        /// </summary>
        public CReportDataObjectInfo()
        {
            FFilter = new CConditionInfo();
            FChildDataObjects = new CReportDataObjectInfoList();
            FFields = new CFieldInfoList();
            FParentDataObjectFieldRelations = new CParentReportDataObjectFieldRelationInfoList();
        }

        public CReportDataObjectInfoList DataObjects 
        {
            get { return FDataObjects; }
            set { FDataObjects = value; }
        }

        public int ObjectIndex
        {
            get { return FObjectIndex; }
            set { FObjectIndex = value; }
        }

        public CReportDataObjectType ObjectType
        {
            get { return FObjectType; }
            set { FObjectType = value; }
        }

        public CDataObjectInfo ObjectInfo
        {
            get { return FObjectInfo; }
            set 
            { 
                FObjectInfo = value;
                // Keeps the filter's field list in step with the data object, so assigning null
                // clears the filter's fields too. This relies on Filter having been created in the
                // constructor.
                Filter.Fields = ObjectInfo != null ? ObjectInfo.Fields : null;
            }
        }

        public string FilterText
        {
            get { return FFilterText; }
            set { FFilterText = value; }
        }

        public CConditionInfo Filter
        {
            get { return FFilter; }
        }

        public CReportDataObjectInfoList ChildDataObjects
        {
            get { return FChildDataObjects; }
        }

        public int ParentDataObjectNo
        {
            get { return FParentDataObjectNo; }
            set { FParentDataObjectNo = value; }
        }

        public CReportDataObjectInfo ParentDataObjectInfo
        {
            get { return FParentDataObjectInfo; }
            set { FParentDataObjectInfo = value; }
        }

        public IParentObjectOwner<CReportDataObjectInfo, CParentReportDataObjectFieldRelationInfo> ParentObject
        {
            get { return ParentDataObjectInfo; }
        }

        public CFieldInfoList Fields
        {
            get { return FFields; }
        }

        public CFieldInfoList SelectedFields
        {
            // Falls back to the data object's fields when no fields were picked. In that case
            // ObjectInfo must be set, or the read throws NullReferenceException.
            get { return Fields.Count > 0 ? Fields : ObjectInfo.Fields; }
        }

        public CParentReportDataObjectFieldRelationInfoList ParentDataObjectFieldRelations
        {
            get { return FParentDataObjectFieldRelations; }
        }

        public CParentObjectFieldRelationInfoList<CReportDataObjectInfo, CParentReportDataObjectFieldRelationInfo> ParentObjectFieldRelations
        {
            get { return ParentDataObjectFieldRelations; }
        }

        public CParentReportDataObjectFieldRelationInfoList TopLevelParentDataObjectFieldRelations
        {
            get
            {
                if (FTopLevelParentDataObjectFieldRelations == null)
                    FTopLevelParentDataObjectFieldRelations = new CParentReportDataObjectFieldRelationInfoList(this, new EventHandler(LoadTopAndBottomLevelParentDataObjectFieldRelations));

                return FTopLevelParentDataObjectFieldRelations;
            }
        }

        public CParentObjectFieldRelationInfoList<CReportDataObjectInfo, CParentReportDataObjectFieldRelationInfo> TopLevelParentObjectFieldRelations
        {
            get { return TopLevelParentDataObjectFieldRelations; }
        }

        public CParentReportDataObjectFieldRelationInfoList BottomLevelParentDataObjectFieldRelations
        {
            get
            {
                if (FBottomLevelParentDataObjectFieldRelations == null)
                    FBottomLevelParentDataObjectFieldRelations = new CParentReportDataObjectFieldRelationInfoList(this, new CNoParamDelegate(TopLevelParentDataObjectFieldRelations.CallOnLoadItems));

                return FBottomLevelParentDataObjectFieldRelations;
            }
        }

        public CParentObjectFieldRelationInfoList<CReportDataObjectInfo, CParentReportDataObjectFieldRelationInfo> BottomLevelParentObjectFieldRelations
        {
            get { return BottomLevelParentDataObjectFieldRelations; }
        }

        public void Load()
        {
            // Loads the chosen fields and then the direct parent relations. The top- and
            // bottom-level lists are not loaded here.
            Fields.Load();
            ParentDataObjectFieldRelations.Load();
        }

        /// <summary>
        /// Climbs one level per call. At ObjectInfo, it looks among ObjectInfo's own parent
        /// relations for the one that GetByRelationedFieldName returns for RelationInfo's relation
        /// field name, and it recurses while a grandparent exists. It returns null if ObjectInfo
        /// has no parent or if a lookup along the way finds nothing.
        /// </summary>
        public CParentReportDataObjectFieldRelationInfo GetTopLevelParentDataObjectFieldRelation(CReportDataObjectInfo ObjectInfo, CParentReportDataObjectFieldRelationInfo RelationInfo)
        {
            CParentReportDataObjectFieldRelationInfo Result = null;

            if (ObjectInfo.ParentDataObjectInfo != null)
            {
                Result = ObjectInfo.ParentDataObjectFieldRelations.GetByRelationedFieldName(RelationInfo.RelationFieldInfo.Name);

                if (Result != null && ObjectInfo.ParentDataObjectInfo.ParentDataObjectInfo != null)
                    Result = GetTopLevelParentDataObjectFieldRelation(ObjectInfo.ParentDataObjectInfo, Result);
            }

            return Result;
        }

        public void GetTopAndBottomLevelParentDataObjectFieldRelations(CReportDataObjectInfo ObjectInfo, CParentReportDataObjectFieldRelationInfoList TopLevelRelations, CParentReportDataObjectFieldRelationInfoList BottomLevelRelations)
        {
            TopLevelRelations.Clear();
            BottomLevelRelations.Clear();

            // Example: take C, whose parent is B and whose grandparent is A. Each relation R of C
            // is passed to the search starting at B, which finds B's relation to A by R's relation
            // field name. R goes into the bottom list and B's relation into the top list at the
            // same index; R is left out of both if no match is found.
            if (ObjectInfo.ParentDataObjectInfo != null && ObjectInfo.ParentDataObjectInfo.ParentDataObjectInfo != null)
            {
                CParentReportDataObjectFieldRelationInfo BottomLevelRelation, TopLevelRelation;

                foreach (CParentReportDataObjectFieldRelationInfo ParentReportDataObjectFieldRelationInfo in ObjectInfo.ParentDataObjectFieldRelations)
                {
                    BottomLevelRelation = ParentReportDataObjectFieldRelationInfo;
                    TopLevelRelation = GetTopLevelParentDataObjectFieldRelation(ObjectInfo.ParentDataObjectInfo, BottomLevelRelation);

                    if (TopLevelRelation != null)
                    {
                        TopLevelRelations.Add(TopLevelRelation);
                        BottomLevelRelations.Add(BottomLevelRelation);
                    }
                }
            }
            else
            {
                // Without a grandparent no walk is needed, so both lists get the same items in the
                // same order: this object's own parent relations.
                TopLevelRelations.AddRange(ObjectInfo.ParentDataObjectFieldRelations.ToArray());
                BottomLevelRelations.AddRange(ObjectInfo.ParentDataObjectFieldRelations.ToArray());
            }
        }

        protected virtual void LoadTopAndBottomLevelParentDataObjectFieldRelations(object Sender, EventArgs e)
        {
            try
            {
                // Clears first so that a reload does not append to earlier items. On failure it
                // clears again, so neither list keeps a half-built set before the exception is
                // passed on.
                ClearTopAndBottomLevelParentDataObjectFieldRelations();

                GetTopAndBottomLevelParentDataObjectFieldRelations(this, TopLevelParentDataObjectFieldRelations, BottomLevelParentDataObjectFieldRelations);
            }
            catch (Exception Ex)
            {
                ClearTopAndBottomLevelParentDataObjectFieldRelations();

                throw Ex;
            }
        }

        public void Clear()
        {
            ClearFields();
            ClearParentDataObjectFieldRelations();
            ClearTopAndBottomLevelParentDataObjectFieldRelations();
        }

        public void ClearFields()
        {
            // The cast to object forces a reference null test that skips any == overload on the
            // list type. A list that was never created is left alone.
            if (((object)FFields) != null)
                FFields.Clear();
        }

        public void ClearParentDataObjectFieldRelations()
        {
            if (((object)FParentDataObjectFieldRelations) != null)
                FParentDataObjectFieldRelations.Clear();
        }

        public void ClearTopAndBottomLevelParentDataObjectFieldRelations()
        {
            if (((object)FTopLevelParentDataObjectFieldRelations) != null)
                FTopLevelParentDataObjectFieldRelations.Clear();

            if (((object)FBottomLevelParentDataObjectFieldRelations) != null)
                FBottomLevelParentDataObjectFieldRelations.Clear();
        }
    }
}
