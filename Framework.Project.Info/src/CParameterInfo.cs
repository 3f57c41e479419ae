/*
 * Keeps a named list of parameter items, plus two side lists: the items that had no group when
 * added, and the parameter groups. Add and AddRange put group-less items into UngroupedItems as
 * well as the main list, and OnClear empties both side lists together with the main one. Save
 * writes an XML DataSet named "Parameter" with an "Item" table and a "Group" table. Load reads
 * that layout back, building groups before items so each item can find its group by name.
 * GetAsString and Parse run Save and Load through a UTF-8 memory stream, and CopyTo rebuilds the
 * same structure in another instance.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Framework.Data;
using Framework.Globalization;
using Framework.Serialization;

namespace Framework.Project.Info
{
    public class CParameterInfo : CNamedObjectList<CParameterItemInfo>
    {
        /// <summary>
        /// Holds the same item objects as the main list, not copies, so UngroupedItems is a subset
        /// of this list rather than a separate collection.
        /// </summary>
        protected CNamedObjectList<CParameterItemInfo> FUngroupedItems = new CNamedObjectList<CParameterItemInfo>();
        protected CParameterGroupInfoList FGroups = new CParameterGroupInfoList();

        public CParameterInfo() : base()
        {
        }

        public CParameterInfo(EventHandler OnLoadItems) : base(OnLoadItems)
        {
        }

        public CNamedObjectList<CParameterItemInfo> UngroupedItems
        {
            get { return FUngroupedItems; }
        }

        public CParameterGroupInfoList Groups
        {
            get { return FGroups; }
        }

        /// <summary>
        /// GroupInfo is read only here, at add time; an item with a group goes only into the main
        /// list, and Groups is not touched.
        /// </summary>
        public override void Add(CParameterItemInfo Value)
        {
            if (Value.GroupInfo == null)
                UngroupedItems.Add(Value);
            base.Add(Value);
        }

        public void AddRange(CParameterItemInfo[] Values)
        {
            foreach (CParameterItemInfo iParameter in Values)
                if (iParameter.GroupInfo == null)
                    UngroupedItems.Add(iParameter);
            base.AddRange(Values);
        }

        /// <summary>
        /// The side lists are emptied before base.OnClear, so the ungrouped list and the group list
        /// never outlive the items they describe.
        /// </summary>
        protected override void OnClear()
        {
            UngroupedItems.Clear();
            Groups.Clear();
            base.OnClear();
        }

        public CParameterInfo Copy()
        {
            return CopyTo(new CParameterInfo());
        }

        /// <summary>
        /// Value loses its current content first. Its ungrouped list is then rebuilt by position:
        /// each source item's Index selects the item at that same Index in Value. This only pairs
        /// up correctly if every copy sits at the same position as its original.
        /// </summary>
        public CParameterInfo CopyTo(CParameterInfo Value)
        {
            Value.Clear();
            foreach (CParameterItemInfo iParameter in this)
                iParameter.Copy(Value, null);
            // Emptied again just before rebuilding, so it ends up holding only the counterparts of
            // this instance's ungrouped items.
            Value.UngroupedItems.Clear();
            foreach (CParameterItemInfo iParameter in UngroupedItems)
                Value.UngroupedItems.Add(Value[iParameter.Index]);
            Groups.CopyTo(Value, Value.Groups);
            return Value;
        }

        /// <summary>
        /// Counts the items whose Active flag is true; an empty list gives 0.
        /// </summary>
        public int GetActiveCount()
        {
            int Result = 0;
            foreach (CParameterItemInfo iParameter in this)
                if (iParameter.Active)
                    Result++;
            return Result;
        }

        /// <summary>
        /// Save leaves the stream positioned at its end, so Position is reset to 0 before the bytes
        /// are read back and decoded as UTF-8.
        /// </summary>
        public string GetAsString()
        {
            MemoryStream iStream = new MemoryStream();
            try
            {
                Save(iStream);
                Byte[] iBuffer = new Byte[iStream.Length];
                iStream.Position = 0;
                iStream.Read(iBuffer, 0, (int)iStream.Length);
                return Encoding.UTF8.GetString(iBuffer);
            }
            finally
            {
                iStream.Close();
            }
        }

        /// <summary>
        /// A null or empty string returns at once and leaves the current content untouched, whereas
        /// any other string goes through Load, which clears the list first.
        /// </summary>
        public void Parse(string Value)
        {
            if (String.IsNullOrEmpty(Value))
                return;

            Byte[] iBuffer = Encoding.UTF8.GetBytes(Value);
            MemoryStream iStream = new MemoryStream(iBuffer);
            try
            {
                Load(iStream);
            }
            finally
            {
                iStream.Close();
            }
        }

        /// <summary>
        /// Any exception is turned into false. Because Load clears the list before reading, the
        /// list may already be empty or partly filled when false is returned.
        /// </summary>
        public bool TryParse(string Value)
        {
            try
            {
                Parse(Value);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// These column names are the keys that SaveItemToTable and Load use when they index rows
        /// by name.
        /// </summary>
        protected void CreateItemTableColumns(DataTable Table)
        {
            string[] FieldNames = { "ItemNo", "Name", "Caption", "DataType", "ValueType", "Value", "Group" };
            CProjectInfoHelper.CreateTableColumns(Table, FieldNames);
        }

        protected void CreateGroupTableColumns(DataTable Table)
        {
            string[] FieldNames = { "Name", "Caption" };
            CProjectInfoHelper.CreateTableColumns(Table, FieldNames);
        }

        protected void CreateValueTableColumns(DataTable Table)
        {
            string[] FieldNames = { "Name", "Value" };
            CProjectInfoHelper.CreateTableColumns(Table, FieldNames);
        }

        /// <summary>
        /// An item without a group is written with an empty Group string. The caption saved is the
        /// current value of its cultural captions.
        /// </summary>
        public void SaveItemToTable(DataTable Table, CParameterItemInfo Item)
        {
            DataRow row = Table.NewRow();
            row["Group"] = Item.GroupInfo != null ? Item.GroupInfo.Name : "";
            row["Name"] = Item.Name;
            row["Caption"] = Item.CulturalCaptions.Value;
            row["DataType"] = Item.DataType;
            row["ValueType"] = Item.ValueType;
            Table.Rows.Add(row);
        }

        public void SaveGroupToTable(DataTable Table, CParameterGroupInfo Group)
        {
            DataRow row = Table.NewRow();
            row["Name"] = Group.Name;
            row["Caption"] = Group.CulturalCaptions.Value;
            Table.Rows.Add(row);
        }

        public void SaveToTables(DataTable ItemTable, DataTable GroupTable)
        {
            foreach (CParameterItemInfo iItem in this)
                SaveItemToTable(ItemTable, iItem);

            foreach (CParameterGroupInfo iGroup in Groups)
                SaveGroupToTable(GroupTable, iGroup);
        }

        /// <summary>
        /// Load looks up the table names "Item" and "Group" exactly as they are created here, so
        /// renaming either one breaks reading saved data.
        /// </summary>
        public void Save(Stream Stream)
        {
            DataSet iDataSet = new DataSet("Parameter");
            DataTable ItemTable = iDataSet.Tables.Add("Item");
            DataTable GroupTable = iDataSet.Tables.Add("Group");
            CreateItemTableColumns(ItemTable);
            CreateGroupTableColumns(GroupTable);
            SaveToTables(ItemTable, GroupTable);
            iDataSet.WriteXml(Stream);
        }

        public void Save(string FileName)
        {
            // FileMode.Create truncates any existing file before the XML is written.
            FileStream stream = File.Open(FileName, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite);
            try
            {
                Save(stream);
            }
            finally
            {
                stream.Close();
            }
        }

        /// <summary>
        /// The list is cleared before reading, so a stream that fails part way leaves only what was
        /// built up to that point.
        /// </summary>
        public void Load(Stream Stream)
        {
            Clear();
            DataSet iDataSet = new DataSet("Parameter");
            iDataSet.ReadXml(Stream);

            DataTable ItemTable = iDataSet.Tables["Item"];
            DataTable GroupTable = iDataSet.Tables["Group"];
            // If either table is absent from the XML, an empty table is used in its place, and the
            // matching loop below simply runs zero times.
            if (ItemTable == null)
                ItemTable = new DataTable();
            if (GroupTable == null)
                GroupTable = new DataTable();
            // The same column sets that Save uses are applied to the tables read from the XML.
            CreateItemTableColumns(ItemTable);
            CreateGroupTableColumns(GroupTable);
            // Groups are built before items, so the group lookup at the end of the item loop can
            // find them by name.
            foreach (DataRowView RowView in GroupTable.DefaultView)
            {
                CParameterGroupInfo ParameterGroupInfo = new CParameterGroupInfo();
                ParameterGroupInfo.ParameterInfo = this;
                ParameterGroupInfo.Name = RowView["Name"].ToString();
                ParameterGroupInfo.CulturalCaptions.Value = RowView["Caption"].ToString();
                Groups.Add(ParameterGroupInfo);
            }

            foreach (DataRowView RowView in ItemTable.DefaultView)
            {
                CParameterItemInfo ParameterItemInfo = new CParameterItemInfo();
                ParameterItemInfo.ParameterInfo = this;
                ParameterItemInfo.Name = RowView["Name"].ToString();
                ParameterItemInfo.CulturalCaptions.Value = RowView["Caption"].ToString();
                // Both enum names are parsed ignoring case. A name that is not defined throws,
                // which TryParse reports as false.
                ParameterItemInfo.DataType = (CDataType)Enum.Parse(typeof(CDataType), RowView["DataType"].ToString(), true);
                ParameterItemInfo.ValueType = (CParameterValueType)Enum.Parse(typeof(CParameterValueType), RowView["ValueType"].ToString(), true);
                // An item that was saved without a group has an empty string in its Group column.
                ParameterItemInfo.GroupInfo = Groups[RowView["Group"].ToString()];
            }
        }

        public void Load(string FileName)
        {
            // The file is opened read-only with FileShare.ReadWrite, so it can be read even while
            // another handle has it open for writing.
            FileStream stream = File.Open(FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            try
            {
                Load(stream);
            }
            finally
            {
                stream.Close();
            }
        }
    }
}
