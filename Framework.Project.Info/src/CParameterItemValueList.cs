/*
 * Keeps the values entered for the parameter items described by a CParameterInfo, one
 * CParameterItemValue per item, and moves them to and from XML. Lookups go by item name or by item
 * reference. Prepare and CreateIfNotExist add an entry, starting from the item's empty value, for
 * any item that has none. Save writes each entry as a Name/Value row of a DataTable inside a
 * DataSet named "Parameter", serializing values with CXmlSerializer, and Load reads that layout
 * back and matches rows to items by name. GetAsString and Parse carry the same format as a UTF-8
 * string, and Parse always ends by calling Prepare.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Data;
using System.Linq;
using System.Xml;
using Framework.Utils;
using Framework.Serialization;

namespace Framework.Project.Info
{
    public class CParameterItemValueList : CAutoLoadList<CParameterItemValue>
    {
        #region Fields

        /// <summary>
        /// Item descriptions that Prepare and GetValues iterate and Load searches by name; CopyTo
        /// shares this reference with the target list instead of copying it.
        /// </summary>
        protected CParameterInfo FParameterInfo = null;

        #endregion

        #region Constructor

        public CParameterItemValueList()
            : base()
        {
            // Gives the list an empty description so ParameterInfo is not null before one is
            // assigned.
            FParameterInfo = new CParameterInfo();
        }

        public CParameterItemValueList(CParameterInfo ParameterInfo)
            : this()
        {
            this.ParameterInfo = ParameterInfo;
        }

        #endregion

        #region Properties

        public CParameterInfo ParameterInfo
        {
            get { return FParameterInfo; }
            set { FParameterInfo = value; }
        }

        /// <summary>
        /// Linear search by item name using CUtils.InvariantCompare; returns the first matching
        /// entry, or null when no entry's item has that name.
        /// </summary>
        public CParameterItemValue this[string Name]
        {
            get
            {
                foreach (CParameterItemValue i in this)
                    if (CUtils.InvariantCompare(i.Item.Name, Name))
                        return i;
                return null;
            }
        }

        /// <summary>
        /// Matches by reference identity, since the casts to object keep any overloaded == on the
        /// item type from being used; null when the item has no entry.
        /// </summary>
        public CParameterItemValue this[CParameterItemInfo Item]
        {
            get
            {
                foreach (CParameterItemValue i in this)
                    if ((object)i.Item == (object)Item)
                        return i;
                return null;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// A null result means either that no entry has this name or that the entry's value is
        /// null; the two cases are not told apart.
        /// </summary>
        public object GetValue(string Name)
        {
            CParameterItemValue Value = this[Name];
            if (Value != null)
                return Value.Value;
            return null;
        }

        public object GetValue(CParameterItemInfo Item)
        {
            CParameterItemValue Value = this[Item];
            if (Value != null)
                return Value.Value;
            return null;
        }

        /// <summary>
        /// One slot per item in ParameterInfo, in that order, whatever the order of the entries;
        /// items without an entry give null, e.g. items A, B, C with entries only for C and A give
        /// {A's value, null, C's value}.
        /// </summary>
        public object[] GetValues()
        {
            List<object> Result = new List<object>();
            foreach (CParameterItemInfo i in ParameterInfo)
                Result.Add(GetValue(i));
            return Result.ToArray();
        }

        /// <summary>
        /// An existing entry is returned unchanged, so repeated calls for the same item reference
        /// never add a second entry.
        /// </summary>
        public CParameterItemValue CreateIfNotExist(CParameterItemInfo Item)
        {
            CParameterItemValue Result = this[Item];
            if (Result == null)
                Add(Result = new CParameterItemValue(Item, Item.GetEmptyValue()));
            return Result;
        }

        /// <summary>
        /// Entries that already exist keep their current values; only missing items get a new
        /// entry.
        /// </summary>
        public void Prepare()
        {
            foreach (CParameterItemInfo i in ParameterInfo)
                CreateIfNotExist(i);
        }

        public void SetEmptyValues()
        {
            foreach (CParameterItemValue i in this)
                i.SetEmptyValue();
        }

        public CParameterItemValueList Copy()
        {
            return CopyTo(new CParameterItemValueList());
        }

        /// <summary>
        /// The target is cleared first and then filled with a copy of each entry made by
        /// CParameterItemValue.Copy.
        /// </summary>
        public CParameterItemValueList CopyTo(CParameterItemValueList Value)
        {
            Value.ParameterInfo = this.ParameterInfo;
            Value.Clear();
            foreach (CParameterItemValue i in this)
                Value.Add(i.Copy());
            return Value;
        }

        public int GetAssignedCount()
        {
            int Result = 0;
            foreach (CParameterItemValue i in this)
                if (i.ValueAssigned)
                    Result++;
            return Result;
        }

        /// <summary>
        /// An empty list counts as all assigned, because 0 equals Count.
        /// </summary>
        public bool IsAllAssigned()
        {
            return GetAssignedCount() == this.Count;
        }

        /// <summary>
        /// Keys are item names, and Dictionary.Add throws ArgumentException if two entries share a
        /// name.
        /// </summary>
        public Dictionary<string, object> ToDictionary()
        {
            Dictionary<string, object> Result = new Dictionary<string, object>();
            foreach (CParameterItemValue i in this)
                Result.Add(i.Item.Name, i.Value);
            return Result;
        }

        /// <summary>
        /// Runs Save into a memory stream and decodes the written bytes as UTF-8, giving text in
        /// the form that Parse reads back.
        /// </summary>
        public string GetAsString()
        {
            MemoryStream MemoryStream = new MemoryStream();
            try
            {
                Save(MemoryStream);
                byte[] Result = new byte[MemoryStream.Length];
                MemoryStream.Position = 0;
                MemoryStream.Read(Result, 0, (int)MemoryStream.Length);
                return System.Text.Encoding.UTF8.GetString(Result);
            }
            finally
            {
                MemoryStream.Close();
            }
        }

        /// <summary>
        /// A null or empty string loads nothing. Prepare runs in finally, so even when Load throws,
        /// every described item gets an entry before the exception reaches the caller.
        /// </summary>
        public void Parse(string Value)
        {
            try
            {
                if (!String.IsNullOrEmpty(Value))
                {
                    byte[] Data = System.Text.Encoding.UTF8.GetBytes(Value);
                    MemoryStream MemoryStream = new MemoryStream(Data);
                    try
                    {
                        Load(MemoryStream);
                    }
                    finally
                    {
                        MemoryStream.Close();
                    }
                }
            }
            finally
            {
                Prepare();
            }
        }

        /// <summary>
        /// Exceptions from Parse are returned through Exception with a false result; values loaded
        /// before the failure remain, and Prepare has still run.
        /// </summary>
        public bool TryParse(string Value, ref Exception Exception)
        {
            try
            {
                Parse(Value);
                return true;
            }
            catch (Exception E)
            {
                Exception = E;
                return false;
            }
        }

        public bool TryParse(string Value)
        {
            Exception Exception = null;
            return TryParse(Value, ref Exception);
        }

        #region Save/Load

        /// <summary>
        /// The same two column names, Name and Value, are used for both writing and reading.
        /// </summary>
        protected void CreateTableColumns(DataTable Table)
        {
            string[] Columns = new string[]
            {
                "Name",
                "Value"
            };
            CProjectInfoHelper.CreateTableColumns(Table, Columns);
        }

        public void SaveToTable(DataTable Table, CParameterItemValue Value)
        {
            DataRow Row = Table.NewRow();
            Row["Name"] = Value.Item.Name;
            SaveToRow(Row, Value);
            Table.Rows.Add(Row);
        }

        /// <summary>
        /// A non-image array value is first copied into a new array whose element type is
        /// Item.SystemType, e.g. an object[] holding 1 and 2 for an int item becomes int[] {1, 2},
        /// so the serialized array type follows the item's type. A null value leaves the Value cell
        /// unset.
        /// </summary>
        public void SaveToRow(DataRow Row, CParameterItemValue Value)
        {
            if ((Value.Item.DataType != CDataType.Image) && (Value.Value is Array))
            {
                Array Temp = Array.CreateInstance(Value.Item.SystemType, (Value.Value as Array).Length);
                (Value.Value as Array).CopyTo(Temp, 0);
                Row["Value"] = CXmlSerializer.Serialize(Temp);
            }
            else
                if (Value.Value != null) Row["Value"] = CXmlSerializer.Serialize(Value.Value);
        }

        public void SaveToTable(DataTable Table)
        {
            foreach (CParameterItemValue Value in this)
                SaveToTable(Table, Value);
        }

        /// <summary>
        /// The table takes the DataSet's name, and that name is how Load finds it again.
        /// </summary>
        public void Save(Stream Stream)
        {
            DataSet DataSet = new DataSet("Parameter");
            DataTable Table = DataSet.Tables.Add(DataSet.DataSetName);
            CreateTableColumns(Table);
            SaveToTable(Table);
            DataSet.WriteXml(Stream);
        }

        public void Save(string FileName)
        {
            // FileMode.Create replaces any existing file with the same name.
            FileStream FileStream = File.Open(FileName, FileMode.Create, FileAccess.ReadWrite,
                FileShare.ReadWrite);
            try
            {
                Save(FileStream);
            }
            finally
            {
                FileStream.Close();
            }
        }

        /// <summary>
        /// A null Value cell keeps the current value, and CorrectValue runs in both cases; for
        /// array items, the type passed to deserialization comes from CUtils.GetArrayType.
        /// </summary>
        public void LoadFromRow(DataRow Row, CParameterItemValue Value)
        {
            if (!CUtils.IsNull(Row["Value"]))
            {
                Type Type = Value.Item.SystemType;
                if (Value.Item.IsValueArray)
                    Type = CUtils.GetArrayType(Value.Item.SystemType);
                Value.Value = CXmlSerializer.DeSerialize(Type, Row["Value"].ToString());
            }
            Value.CorrectValue();
        }

        public void Load(Stream Stream)
        {
            DataSet DataSet = new DataSet("Parameter");
            // DTDs are rejected and no resolver is set, so the reader does not fetch external
            // resources while parsing.
            XmlReaderSettings Settings = new XmlReaderSettings();
            Settings.DtdProcessing = DtdProcessing.Prohibit;
            Settings.XmlResolver = null;
            XmlReader Reader = XmlReader.Create(Stream, Settings);
            DataSet.ReadXml(Reader);
            DataTable Table = DataSet.Tables[DataSet.DataSetName];
            // A stream without a table of that name leaves the list unchanged.
            if (Table == null)
                return;
            CreateTableColumns(Table);
            foreach (DataRowView RowView in Table.DefaultView)
            {
                // A row goes to an existing entry with its name first; otherwise an entry is
                // created for the ParameterInfo item of that name, and rows naming no known item
                // are skipped.
                CParameterItemValue Value = this[RowView["Name"].ToString()];
                if (Value == null)
                {
                    CParameterItemInfo Item = ParameterInfo[RowView["Name"].ToString()];
                    if (Item == null)
                        continue;
                    Value = CreateIfNotExist(Item);
                }
                LoadFromRow(RowView.Row, Value);
            }
        }

        public void Load(string FileName)
        {
            FileStream FileStream = File.Open(FileName, FileMode.Open, FileAccess.Read,
                FileShare.ReadWrite);
            try
            {
                Load(FileStream);
            }
            finally
            {
                FileStream.Close();
            }
        }

        #endregion

        #endregion
    }
}
