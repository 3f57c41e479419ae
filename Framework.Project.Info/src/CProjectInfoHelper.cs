#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.ServiceModel.Description;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Framework.Drawing;
using Framework.Project.Info.Properties;
using Framework.Project.Info.Security;
using Framework.Serialization;
using Framework.Utils;

#endregion

namespace Framework.Project.Info
{
    /// <summary>
    /// Contains some helper features for project informations
    /// </summary>
    public static class CProjectInfoHelper
    {
        /// <summary>
        /// Specifies the character used to seperate the object name parts within the name of the properties of the object controls in the part form
        /// </summary>
        /// <remarks>
        /// The name of the property of the object control is simmilar to the sample value : cntrlXyz-XyzAbc-123-Zdf
        /// 
        /// The object name parts are splitted with '-' character.
        /// These parts are splitted with 'Ƶ' character if necessary
        /// </remarks>
        public const char PropertyNameSeperator = '-';

        /// <summary>
        /// Specifies the character used to seperate the parts of the object name in the name of the properties of the object controls in the part form
        /// </summary>
        /// <remarks>
        /// The name of the property of the object control is simmilar to the sample value : cntrlXyz-XyzAbc-123-Zdf
        /// 
        /// The object name parts are splitted with '-' character.
        /// These parts are splitted with 'Ƶ' character if necessary
        /// </remarks>
        public const char ObjectNameSeperator = 'Ƶ';

        #region Constants

        /// <summary>
        /// Specifies the name of the layout item in a part form
        /// </summary>
        public const string LayoutItemPrefix = "lytitm";

        /// <summary>
        /// Specifies the name of the layout group in a part form
        /// </summary>
        public const string LayoutGroupPrefix = "lytgrp";

        /// <summary>
        /// Specifies the name of the tabbed group in a part form
        /// </summary>
        public const string TabbedGroupPrefix = "tbdgrp";

        /// <summary>
        /// Specifies the name of the tab page in a part form
        /// </summary>
        public const string TabPagePrefix = "tbpg";

        /// <summary>
        /// Specifies the prefix of the name of the editor in a part form
        /// </summary>
        public const string EditorPrefix = "cntrl";

        /// <summary>
        /// Specifies the name of the grid control in a part form
        /// </summary>
        public const string GridPrefix = "grdcntrl";

        /// <summary>
        /// Specifies the name of the grid view in a part form
        /// </summary>
        public const string GridViewPrefix = "grdvw";

        /// <summary>
        /// Specifies the prefix of the name of the child table control in a tabbed group in a part form
        /// </summary>
        public const string ChildTablePrefix = "chldtbl";

        /// <summary>
        /// Specifies the name of the table control in a part form
        /// </summary>
        public const string TableControlPrefix = "tblcntrl";

        /// <summary>
        /// Specifies the prefix of the name of the child table control in a layout item in a part form
        /// </summary>
        public const string ChildTableControlPrefix = "chldtblcntrl";

        /// <summary>
        /// Specifies the name of the child form control in a part form
        /// </summary>
        public const string ChildFormPrefix = "chldfrm";

        /// <summary>
        /// Specifies the name of the standard button control in a part form
        /// </summary>
        public const string StandardButtonPrefix = "stndrdbtn";

        /// <summary>
        /// Specifies the name of the non standard button control in a part form
        /// </summary>
        public const string ButtonPrefix = "btn";

        /// <summary>
        /// Specifies the name of the image box control in a part form
        /// </summary>
        public const string ImagePrefix = "img";

        #endregion

        #region Project Tables

        #region ProjectTables - Constants

        /// <summary>
        /// Specifies the database name of the table containing the project informations
        /// </summary>
        public const string ProjectDesignerDatabaseName = "ProjectDesigner";


        /// <summary>
        /// Specifies the database name of the table containing the changeable informations at server
        /// </summary>
        public const string ChangeableDatasDatabaseName = "ChangeableDatas";


        /// <summary>
        /// Specifies the database name of the table containing the local informations at server
        /// </summary>
        public const string LocalDatasDatabaseName = "LocalDatas";


        /// <summary>
        /// Specifies the database name of the table containing the audit informations at server
        /// </summary>
        public const string AuditDatasDatabaseName = "AuditDatas";


        /// <summary>
        /// Specifies the name of the table containing the users
        /// </summary>
        public const string UsersTableName = "Users";

        /// <summary>
        /// Specifies the part name of the table containing the users
        /// </summary>
        public const string UsersPartName = "Users";

        /// <summary>
        /// Specifies the name of the table containing the active users
        /// </summary>
        public const string ActiveUsersTableName = "ActiveUsers";

        /// <summary>
        /// Specifies the part name of the table containing the active users
        /// </summary>
        public const string ActiveUsersPartName = "ActiveUsers";


        /// <summary>
        /// Specifies the name of the table containing the active records
        /// </summary>
        public const string ActiveRecordsTableName = "ActiveRecords";


        /// <summary>
        /// Specifies the name of the table containing the currency prices
        /// </summary>
        public const string CurrencyPricesTableName = "CurrencyPrices";


        /// <summary>
        /// Specifies the name of the table containing the audit informations
        /// </summary>
        public const string AuditDatasTableName = "AuditDatas";

        /// <summary>
        /// Specifies the part name of the table containing the audit informations
        /// </summary>
        public const string AuditDatasPartName = "AuditDatas";


        /// <summary>
        /// Specifies the name of the version table
        /// </summary>
        public const string VersionTableName = "_Version_";


        /// <summary>
        /// Specifies the name of the table containing the project transfer informations
        /// </summary>
        public const string ProjectTransferTableName = "_ProjectTransfer_";


        /// <summary>
        /// Specifies the name of the table containing the language informations
        /// </summary>
        public static string LanguageTableName = "Language";

        /// <summary>
        /// Specifies the name of the table containing the language label informations
        /// </summary>
        public static string LanguageLabelsTableName = "LanguageLabels";

        /// <summary>
        /// Specifies the name of the view containing the language label informations
        /// </summary>
        public static string LanguageLabelsUnManagedView = "unmanage_LanguageLabels";

        #endregion

        #region ProjectTables - Lists

        /// <summary>
        /// Specifies the mapped system types to the data types
        /// </summary>
        public static readonly Type[] DataTypes
            = {typeof (string),
               typeof (byte),
               typeof (short),
               typeof (int),
               typeof (long),
               typeof (float),
               typeof (double),
               typeof (decimal),
               typeof (decimal),
               typeof (DateTime),
               typeof (DateTime),
               typeof (DateTime),
               typeof (bool),
               typeof (string),
               typeof (byte[]),
               typeof (byte[]),
               typeof (Guid)};

        /// <summary>
        /// Specifies the mapped database types to the data types
        /// </summary>
        public static readonly DbType[] DbTypes
            = {DbType.String,
               DbType.Byte,
               DbType.Int16,
               DbType.Int32,
               DbType.Int64,
               DbType.Single,
               DbType.Double,
               DbType.Decimal,
               DbType.Currency,
               DbType.Date,
               DbType.Time,
               DbType.DateTime,
               DbType.Boolean,
               DbType.String,
               DbType.Binary,
               DbType.Binary,
               DbType.Guid};

        /// <summary>
        /// Specifies the numeric data types
        /// </summary>
        public static readonly CDataType[] NumericDataTypes
            = {CDataType.Byte,
               CDataType.Short,
               CDataType.Int,
               CDataType.Long,
               CDataType.Float,
               CDataType.Double,
               CDataType.Decimal,
               CDataType.Currency};

        /// <summary>
        /// Specifies the minimum values of the data types
        /// </summary>
        public static readonly object[] MinimumValues
            = {byte.MinValue,
               short.MinValue,
               int.MinValue,
               long.MinValue,
               -99999999999999999999m,
               -99999999999999999999m,
               -99999999999999999999m,
               -99999999999999999999m};

        /// <summary>
        /// Specifies the maximum values of the data types
        /// </summary>
        public static readonly object[] MaximumValues
            = {byte.MaxValue,
               short.MaxValue,
               int.MaxValue,
               long.MaxValue,
               99999999999999999999m,
               99999999999999999999m,
               99999999999999999999m,
               99999999999999999999m};

        /// <summary>
        /// Specifies the maximum absolute values of the decimal data types
        /// </summary>
        public static readonly int[] MaximumDecimalValues = {9999999, 9999999, 9999999, 9999999};

        /// <summary>
        /// Specifies the integer data types
        /// </summary>
        public static readonly CDataType[] IntegerDataTypes
            = {CDataType.Byte,
               CDataType.Short,
               CDataType.Int,
               CDataType.Long};

        /// <summary>
        /// Specifies the float data types
        /// </summary>
        public static readonly CDataType[] FloatDataTypes
            = {CDataType.Float,
               CDataType.Double,
               CDataType.Decimal,
               CDataType.Currency};

        /// <summary>
        /// Specifies the date time data types
        /// </summary>
        public static readonly CDataType[] DateTimeDataTypes
            = {CDataType.Date,
               CDataType.Time,
               CDataType.DateTime};

        /// <summary>
        /// Specifies the text data types
        /// </summary>
        public static readonly CDataType[] TextDataTypes
            = {CDataType.Text};

        /// <summary>
        /// Specifies the memo data types
        /// </summary>
        public static readonly CDataType[] MemoDataTypes
            = {CDataType.Memo};

        /// <summary>
        /// Specifies the string data types
        /// </summary>
        public static readonly CDataType[] StringDataTypes
            = {CDataType.Text,
               CDataType.Memo};

        /// <summary>
        /// Specifies the binary data types
        /// </summary>
        public static readonly CDataType[] BinaryDataTypes
            = {CDataType.Image,
               CDataType.Binary};

        /// <summary>
        /// Specifies the blob data types
        /// </summary>
        public static readonly CDataType[] BlobDataTypes
            = {CDataType.Memo,
               CDataType.Image,
               CDataType.Binary};

        /// <summary>
        /// Specifies the sizes of the data types
        /// </summary>
        public static readonly int[] DataTypeSizes
            = {0, 1, 2, 4, 8, 4, 8, 9, 9, 8, 8, 8, 1, 4, 4, 4, 16};

        /// <summary>
        /// Specifies the CEditorType(s) of the CDataType(s)
        /// </summary>
        public static readonly CEditorType[] DataTypeEditors
            = {CEditorType.TextEdit,
               CEditorType.TextEdit,
               CEditorType.TextEdit,
               CEditorType.TextEdit,
               CEditorType.TextEdit,
               CEditorType.TextEdit,
               CEditorType.TextEdit,
               CEditorType.TextEdit,
               CEditorType.TextEdit,
               CEditorType.DateEdit,
               CEditorType.TimeEdit,
               CEditorType.DateEdit,
               CEditorType.CheckEdit,
               CEditorType.MemoEdit,
               CEditorType.PictureEdit,
               CEditorType.PictureEdit,
               CEditorType.TextEdit};

        /// <summary>
        /// Specifies the CEditorType(s) of the CDataType(s) when displayed in the filter box
        /// </summary>
        public static readonly CEditorType[] DataTypeFilterEditors
            = {CEditorType.TextEdit,
               CEditorType.TextEdit,
               CEditorType.TextEdit,
               CEditorType.TextEdit,
               CEditorType.TextEdit,
               CEditorType.TextEdit,
               CEditorType.TextEdit,
               CEditorType.TextEdit,
               CEditorType.TextEdit,
               CEditorType.DateEdit,
               CEditorType.TimeEdit,
               CEditorType.DateEdit,
               CEditorType.CheckEdit,
               CEditorType.TextEdit,
               CEditorType.TextEdit,
               CEditorType.TextEdit,
               CEditorType.TextEdit};

        /// <summary>
        /// Specifies the CWebEditorType(s) of the CDataType(s)
        /// </summary>
        public static readonly CWebEditorType[] DataTypeWebEditors
            = {CWebEditorType.TextEdit,
               CWebEditorType.TextEdit,
               CWebEditorType.TextEdit,
               CWebEditorType.TextEdit,
               CWebEditorType.TextEdit,
               CWebEditorType.TextEdit,
               CWebEditorType.TextEdit,
               CWebEditorType.TextEdit,
               CWebEditorType.TextEdit,
               CWebEditorType.DateEdit,
               CWebEditorType.TimeEdit,
               CWebEditorType.DateEdit,
               CWebEditorType.CheckEdit,
               CWebEditorType.MemoEdit,
               CWebEditorType.ImageEdit,
               CWebEditorType.ImageEdit,
               CWebEditorType.TextEdit};

        /// <summary>
        /// Specifies the CWebEditorType(s) of the CDataType(s) when displayed in the filter box
        /// </summary>
        public static readonly CWebEditorType[] DataTypeWebFilterEditors
            = {CWebEditorType.TextEdit,
               CWebEditorType.TextEdit,
               CWebEditorType.TextEdit,
               CWebEditorType.TextEdit,
               CWebEditorType.TextEdit,
               CWebEditorType.TextEdit,
               CWebEditorType.TextEdit,
               CWebEditorType.TextEdit,
               CWebEditorType.TextEdit,
               CWebEditorType.DateEdit,
               CWebEditorType.TimeEdit,
               CWebEditorType.DateEdit,
               CWebEditorType.CheckEdit,
               CWebEditorType.TextEdit,
               CWebEditorType.TextEdit,
               CWebEditorType.TextEdit,
               CWebEditorType.TextEdit};

        /// <summary>
        /// Specifies the captions of the part form standard command types
        /// </summary>
        public static readonly string[] PartFormStandardCommandCaptions
            = {
                  Resources.strNew, Resources.strOpen, Resources.strSave, Resources.strSaveAndClose,
                  Resources.strSaveAndNew, Resources.strCheck, Resources.strCheckAndClose, Resources.strCancel,
                  Resources.strCancelAndClose, Resources.strDelete, Resources.strDeleteAll, Resources.strRefresh,
                  Resources.strCopy, Resources.strMoveUp, Resources.strMoveDown, Resources.strFirst, Resources.strPrevious,
                  Resources.strNext, Resources.strLast, Resources.strViewMode, Resources.strEditMode,
                  Resources.strRecordInfo, Resources.strFind, Resources.strTextFind, Resources.strPrintPreview,
                  Resources.strPrint, Resources.strPrintDirect, Resources.strPageSetup, Resources.strReports,
                  Resources.strClose
              };

        /// <summary>
        /// Specifies the interactive part form standard command types
        /// </summary>
        public static readonly CPartFormStandardCommandType[] InteractivePartFormStandardCommands
            = {
                  CPartFormStandardCommandType.New,
                  CPartFormStandardCommandType.Open,
                  CPartFormStandardCommandType.Save,
                  CPartFormStandardCommandType.SaveAndClose,
                  CPartFormStandardCommandType.SaveAndNew,
                  CPartFormStandardCommandType.Delete,
                  CPartFormStandardCommandType.DeleteAll,
                  CPartFormStandardCommandType.Refresh,
                  CPartFormStandardCommandType.MoveUp,
                  CPartFormStandardCommandType.MoveDown,
                  CPartFormStandardCommandType.First,
                  CPartFormStandardCommandType.Previous,
                  CPartFormStandardCommandType.Next,
                  CPartFormStandardCommandType.Last,
                  CPartFormStandardCommandType.ViewMode,
                  CPartFormStandardCommandType.EditMode
              };

        /// <summary>
        /// Specifies the modified intereactive part form standard command types
        /// </summary>
        public static readonly CPartFormStandardCommandType[] ModifiedInteractivePartFormStandardCommands
            = {
                  CPartFormStandardCommandType.Save, CPartFormStandardCommandType.SaveAndClose,
                  CPartFormStandardCommandType.SaveAndNew
              };

        /// <summary>
        /// Specifies the validation required part form standard command types
        /// </summary>
        public static readonly CPartFormStandardCommandType[] ValidationRequiredPartFormStandardCommands
            = {
                  CPartFormStandardCommandType.Save, CPartFormStandardCommandType.SaveAndClose,
                  CPartFormStandardCommandType.SaveAndNew, CPartFormStandardCommandType.Check,
                  CPartFormStandardCommandType.CheckAndClose
              };

        #endregion

        #region ProjectTables - Fields

        /// <summary>
        /// Specifies the RowID field required by the system
        /// </summary>
        public static CFieldInfo RowIDField
            = new CFieldInfo(1, "RowID", "Kayıt No", CDataType.Int, 0, true, false, false, true);

        /// <summary>
        /// Specifies the RowAddDateTime field required by the system
        /// </summary>
        public static CFieldInfo RowAddDateTimeField
            = new CFieldInfo(2, "RowAddDateTime", "Oluşturulma Tarihi / Saati", CDataType.DateTime, true, false, false);

        /// <summary>
        /// Specifies the RowAddUserNo field required by the system
        /// </summary>
        public static CFieldInfo RowAddUserNoField
            = new CFieldInfo(3, "RowAddUserNo", "Oluşturan Kullanıcı No", CDataType.Int, true, false, false);

        /// <summary>
        /// Specifies the RowEditDateTime field required by the system
        /// </summary>
        public static CFieldInfo RowEditDateTimeField
            = new CFieldInfo(4, "RowEditDateTime", "Değiştirme Tarihi / Saati", CDataType.DateTime, true, false, false);

        /// <summary>
        /// Specifies the RowEditUserNo field required by the system
        /// </summary>
        public static CFieldInfo RowEditUserNoField
            = new CFieldInfo(5, "RowEditUserNo", "Değiştiren Kullanıcı No", CDataType.Int, true, false, false);

        /// <summary>
        /// Specifies the default fields required by the system
        /// </summary>
        public static CFieldInfo[] DefaultFields
            = {RowIDField, RowAddDateTimeField, RowAddUserNoField, RowEditDateTimeField, RowEditUserNoField};

        #endregion

        #region ProjectTables - Variables

        /// <summary>
        /// Specifies the interval of the record notifications from the clients to the server
        /// </summary>
        public static TimeSpan NotifyInterval = new TimeSpan(0, 5, 0);

        #endregion

        #region ProjectTables - Dictionaries

        /// <summary>
        /// Specifies the part form names and their object types
        /// </summary>
        public static Dictionary<string, CPartFormNamedObjectType> PartFormObjectNamePrefixes;

        /// <summary>
        /// Initializes the static members
        /// </summary>
        static CProjectInfoHelper()
        {
            //Fill the part form object name prefixes
            PartFormObjectNamePrefixes = new Dictionary<string, CPartFormNamedObjectType>
                                             {
                                                 {LayoutItemPrefix + EditorPrefix + ChildTablePrefix, CPartFormNamedObjectType.ChildTableField},
                                                 {LayoutItemPrefix + EditorPrefix + TableControlPrefix, CPartFormNamedObjectType.TableControlField},
                                                 {LayoutItemPrefix + EditorPrefix, CPartFormNamedObjectType.Field},
                                                 {GetPartFormChildTableLayoutTabbedGroupName(""), CPartFormNamedObjectType.Table},
                                                 {LayoutItemPrefix + GetPartFormGridName(ChildTablePrefix, ""), CPartFormNamedObjectType.Table},
                                                 {GetPartFormTableControlLayoutTabbedGroupName(""), CPartFormNamedObjectType.TableControl},
                                                 {LayoutItemPrefix + ChildFormPrefix, CPartFormNamedObjectType.ChildForm},
                                                 {LayoutItemPrefix + GetPartFormButtonName("", "", false), CPartFormNamedObjectType.Button},
                                                 {LayoutItemPrefix + GetPartFormButtonName(TableControlPrefix, "", true), CPartFormNamedObjectType.StandardButton},
                                                 {LayoutItemPrefix + GetPartFormButtonName("", "", true), CPartFormNamedObjectType.TableControlStandardButton},
                                                 {LayoutGroupPrefix, CPartFormNamedObjectType.Group}
                                             };
        }

        #endregion

        #region ProjectTables - Methods

        /// <summary>
        /// Creates the version table
        /// </summary>
        /// <param name="ProjectInfo">Specifies the project information containing the table</param>
        /// <param name="DatabaseInfo">Specifies the database information containing the table</param>
        /// <returns>Returns the version table</returns>
        public static CTableInfo CreateVersionTable(CProjectInfo ProjectInfo, CDatabaseInfo DatabaseInfo)
        {
            //Create the version table
            var TableInfo = new CTableInfo(ProjectInfo, DatabaseInfo, VersionTableName, "Versiyon (" + DatabaseInfo.Caption + ")",
                                             new CFieldInfo(1, "ProjectNo", "Proje No", CDataType.Int),
                                             new CFieldInfo(2, "DatabaseNo", "Veritabanı No", CDataType.Int),
                                             new CFieldInfo(3, "Major", "Major", CDataType.Int),
                                             new CFieldInfo(4, "Minor", "Minor", CDataType.Int),
                                             new CFieldInfo(5, "Build", "Build", CDataType.Int),
                                             new CFieldInfo(6, "Revision", "Revision", CDataType.Int)) {Fields = {OnLoadItems = null},
                                                                                                                       Indexes = {OnLoadItems = null}};

            //Add the indexes to the table
            TableInfo.Indexes.Add(new CIndexInfo(TableInfo, "UniqueIndex", "UniqueIndex",
                                        CIndexType.UniqueIndex,
                                        new COrderedFieldInfo(TableInfo["ProjectNo"],
                                                                 COrderType.Ascending),
                                        new COrderedFieldInfo(TableInfo["DatabaseNo"],
                                                                 COrderType.Ascending)));

            //Clear the triggers list since there will be no triggers in the version table
            TableInfo.Triggers.OnLoadItems = null;
            // The key field is the first field, ProjectNo. The unique index covers ProjectNo and
            // DatabaseNo together, so ProjectNo alone need not be unique across databases.
            TableInfo.KeyFieldInfo = TableInfo.Fields[0];

            //Return the version table
            return TableInfo;
        }


        /// <summary>
        /// Creates the project transfer table
        /// </summary>
        /// <param name="ProjectInfo">Specifies the project information containing the table</param>
        /// <returns>Returns the project transfer table</returns>
        public static CTableInfo CreateProjectTransferTable(CProjectInfo ProjectInfo)
        {
            //Create the project transfer table
            var TableInfo = new CTableInfo(ProjectInfo, ProjectInfo.MasterDatabaseInfo, ProjectTransferTableName, "Proje Aktarımı (" + ProjectInfo.Caption + ")",
                                             new CFieldInfo(1, "TransferDateTime", "Aktarım Tarihi / Saati", CDataType.DateTime),
                                             new CFieldInfo(2, "TransferDatabase", "Aktarım Veritabanı", CDataType.Text, 100)) {Fields = {OnLoadItems = null},
                                                                                                                                                Indexes = {OnLoadItems = null}};

            //Add the indexes to the table
            TableInfo.Indexes.Add(new CIndexInfo(TableInfo, "UniqueIndex", "UniqueIndex",
                                        CIndexType.UniqueIndex,
                                        new COrderedFieldInfo(TableInfo[0],
                                                                 COrderType.Ascending)));

            //Clear the triggers list since there will be no triggers in the project transfer table
            TableInfo.Triggers.OnLoadItems = null;
            // The key field is TransferDateTime, the only field in the unique index, so two
            // transfers with the same timestamp cannot both be stored.
            TableInfo.KeyFieldInfo = TableInfo.Fields[0];

            //Return the project transfer table
            return TableInfo;
        }

        #endregion

        #endregion

        #region Static CProjectInfoHelper

        #region Methods

        /// <summary>
        /// Converts the specified CDataType to a system type
        /// </summary>
        /// <param name="DataType">A CDataType to be converted</param>
        /// <returns>Returns the converted system type</returns>
        public static Type ToSystemType(CDataType DataType)
        {
            // The enum value is used directly as an array index. DataTypes, DbTypes, DataTypeSizes
            // and the four editor arrays must all keep the CDataType order and hold the same 17
            // entries; adding an enum member without extending every array makes this index go out
            // of range.
            return DataTypes[(int) DataType];
        }


        /// <summary>
        /// Converts the specified system type to a CDataType
        /// </summary>
        /// <param name="Type">A system type to be converted</param>
        /// <returns>Returns the converted CDataType</returns>
        public static CDataType ToDataType(Type Type)
        {
            //Check for DateTime
            if (Type == typeof (DateTime)) return CDataType.DateTime;

            //Loop the data types
            for (var i = 0; i < DataTypes.Length; ++i) if (DataTypes[i] == Type) return (CDataType) i;

            //Throw an exception
            throw new CProjectException("No CDataType enumerate for the type ! Type = " + Type);
        }


        /// <summary>
        /// Checks the specified CDataType is one of the numeric data types or not
        /// </summary>
        /// <param name="DataType">A CDataType to be checked</param>
        /// <returns>Returns True if the specified CDataType is one of the numeric data types</returns>
        public static bool IsNumericDataType(CDataType DataType)
        {
            // Membership is decided only by the NumericDataTypes list. A type added to CDataType
            // is not numeric until it is listed there.
            return CUtils.Contains(NumericDataTypes, DataType);
        }

        /// <summary>
        /// Checks the specified CDataType is one of the integer data types or not
        /// </summary>
        /// <param name="DataType">A CDataType to be checked</param>
        /// <returns>Returns True if the specified CDataType is one of the integer data types</returns>
        public static bool IsIntegerDataType(CDataType DataType)
        {
            // Byte, Short, Int and Long only; these are also the first four entries of
            // NumericDataTypes.
            return CUtils.Contains(IntegerDataTypes, DataType);
        }

        /// <summary>
        /// Checks the specified CDataType is one of the float data types or not
        /// </summary>
        /// <param name="DataType">A CDataType to be checked</param>
        /// <returns>Returns True if the specified CDataType is one of the float data types</returns>
        public static bool IsFloatDataType(CDataType DataType)
        {
            // Float, Double, Decimal and Currency. This list is also the index source for
            // MaximumDecimalValues, so its order matters.
            return CUtils.Contains(FloatDataTypes, DataType);
        }


        /// <summary>
        /// Checks the specified CDataType is one of the date time data types or not
        /// </summary>
        /// <param name="DataType">A CDataType to be checked</param>
        /// <returns>Returns True if the specified CDataType is one of the date time data types</returns>
        public static bool IsDateTimeDataType(CDataType DataType)
        {
            // Date, Time and DateTime all count, even though Time carries no date part.
            return CUtils.Contains(DateTimeDataTypes, DataType);
        }


        /// <summary>
        /// Checks the specified CDataType is one of the text data types or not
        /// </summary>
        /// <param name="DataType">A CDataType to be checked</param>
        /// <returns>Returns True if the specified CDataType is one of the text data types</returns>
        public static bool IsTextDataType(CDataType DataType)
        {
            // Only Text; Memo is a string type but not a text type.
            return CUtils.Contains(TextDataTypes, DataType);
        }

        /// <summary>
        /// Checks the specified CDataType is one of the memo data types or not
        /// </summary>
        /// <param name="DataType">A CDataType to be checked</param>
        /// <returns>Returns True if the specified CDataType is one of the memo data types</returns>
        public static bool IsMemoDataType(CDataType DataType)
        {
            // Only Memo. Memo is also in StringDataTypes and BlobDataTypes, so it answers true to
            // all three checks.
            return CUtils.Contains(MemoDataTypes, DataType);
        }


        /// <summary>
        /// Checks the specified CDataType is one of the string data types or not
        /// </summary>
        /// <param name="DataType">A CDataType to be checked</param>
        /// <returns>Returns True if the specified CDataType is one of the string data types</returns>
        public static bool IsStringDataType(CDataType DataType)
        {
            // Text and Memo together.
            return CUtils.Contains(StringDataTypes, DataType);
        }


        /// <summary>
        /// Checks the specified CDataType is one of the binary data types or not
        /// </summary>
        /// <param name="DataType">A CDataType to be checked</param>
        /// <returns>Returns True if the specified CDataType is one of the binary data types</returns>
        public static bool IsBinaryDataType(CDataType DataType)
        {
            // Image and Binary; both map to byte[] and DbType.Binary.
            return CUtils.Contains(BinaryDataTypes, DataType);
        }

        /// <summary>
        /// Checks the specified CDataType is one of the blob data types or not
        /// </summary>
        /// <param name="DataType">A CDataType to be checked</param>
        /// <returns>Returns True if the specified CDataType is one of the blob data types</returns>
        public static bool IsBlobDataType(CDataType DataType)
        {
            // Memo, Image and Binary. Memo is stored as a string yet still counts as a blob here.
            return CUtils.Contains(BlobDataTypes, DataType);
        }


        /// <summary>
        /// Gets the minimum value allowed for the specified data type
        /// </summary>
        /// <param name="DataType">A CDataType to be checked</param>
        /// <returns>Returns the minimum value allowed for the data type</returns>
        public static object GetMinimumValue(CDataType DataType)
        {
            // MinimumValues is parallel to NumericDataTypes, not to CDataType, so the position in
            // the numeric list picks the entry. Reordering either list silently shifts the limits.
            var Index = CUtils.IndexOf(NumericDataTypes, DataType);
            // Non-numeric types have no range and return null, so callers must handle null before
            // comparing.
            if (Index == -1) return null;

            // The boxed type differs by entry: byte, short, int or long for the integer types, and
            // decimal for the four float types. Callers cannot unbox to a single type.
            return MinimumValues[Index];
        }


        /// <summary>
        /// Gets the maximum value allowed for the specified data type
        /// </summary>
        /// <param name="DataType">A CDataType to be checked</param>
        /// <returns>Returns the maximum value allowed for the data type</returns>
        public static object GetMaximumValue(CDataType DataType)
        {
            // MaximumValues is indexed in the NumericDataTypes order, the same way as
            // MinimumValues.
            var Index = CUtils.IndexOf(NumericDataTypes, DataType);
            // Non-numeric types return null here as well.
            if (Index == -1) return null;

            // For example, Short gives the boxed short 32767, and Float gives the decimal
            // 99999999999999999999 rather than a float value.
            return MaximumValues[Index];
        }


        /// <summary>
        /// Gets the maximum value of the decimal part of the specified data type
        /// </summary>
        /// <param name="DataType">A CDataType to be checked</param>
        /// <returns>Returns the maximum value of the decimal part</returns>
        public static int GetMaximumDecimalValue(CDataType DataType)
        {
            // MaximumDecimalValues is parallel to FloatDataTypes. Its four entries line up with
            // Float, Double, Decimal and Currency.
            var Index = CUtils.IndexOf(FloatDataTypes, DataType);
            // Integer and non-numeric types have no decimal part and return 0, not null.
            if (Index == -1) return 0;

            // Every float type currently returns 9999999.
            return MaximumDecimalValues[Index];
        }


        /// <summary>
        /// Checks whether the data types are similar or not
        /// 
        /// The data types of the fields in the tables not having a connection between each other should be similar
        /// </summary>
        /// <param name="DataType1">A CDataType to compare with the other one</param>
        /// <param name="DataType2">A CDataType to compare with the other one</param>
        /// <returns>Returns True if the data types are similar</returns>
        public static bool IsSimilarDataType(CDataType DataType1, CDataType DataType2)
        {
            // Each group is tested separately. Text and Memo are similar to each other, and Image
            // and Binary are similar to each other. Memo is not similar to Image or Binary,
            // because the blob list is not consulted.
            return (IsNumericDataType(DataType1) && IsNumericDataType(DataType2)) ||
                   (IsDateTimeDataType(DataType1) && IsDateTimeDataType(DataType2)) ||
                   (IsStringDataType(DataType1) && IsStringDataType(DataType2)) ||
                   (IsBinaryDataType(DataType1) && IsBinaryDataType(DataType2));
        }

        /// <summary>
        /// Checks the specified CRelationSelectionMethod is one of the simple selection methods or not
        /// </summary>
        /// <param name="SelectionMethod">A CRelationSelectionMethod to be checked</param>
        /// <returns>Returns True if the specified CRelationSelectionMethod is one of the simple selection methods</returns>
        public static bool IsSimpleSelectionMethod(CRelationSelectionMethod SelectionMethod)
        {
            // Only List and FixedList count as simple; every other selection method is not simple.
            return SelectionMethod == CRelationSelectionMethod.List ||
                   SelectionMethod == CRelationSelectionMethod.FixedList;
        }


        /// <summary>
        /// Checks whether the specified part form standard command is one of the interactive commands or not
        /// </summary>
        /// <param name="CommandType">A standard command to be checked</param>
        /// <returns>Returns True if the specified standard command is one of the interactive commands</returns>
        public static bool IsInteractivePartFormStandardCommand(CPartFormStandardCommandType CommandType)
        {
            // Check and CheckAndClose are not in the interactive list, and neither are the find
            // and print commands, so they answer false.
            return CUtils.Contains(InteractivePartFormStandardCommands, CommandType);
        }

        /// <summary>
        /// Checks whether the specified part form standard command is one of the modified intereactive commands or not
        /// </summary>
        /// <param name="CommandType">A standard command to be checked</param>
        /// <returns>Returns True if the specified standard command is one of the modified interactive commands</returns>
        public static bool IsModifiedInteractivePartFormStandardCommand(CPartFormStandardCommandType CommandType)
        {
            // Only Save, SaveAndClose and SaveAndNew; these are a subset of the
            // validation-required commands.
            return CUtils.Contains(ModifiedInteractivePartFormStandardCommands, CommandType);
        }


        /// <summary>
        /// Gets the control display width of the field
        /// </summary>
        /// <param name="DataType">Specifies the target data type</param>
        /// <param name="DataSize">Specifies the target data size</param>
        /// <returns>Returns the width of the control</returns>
        public static int GetDisplayWidth(CDataType DataType, int DataSize)
        {
            //Default size
            var Width = 0;

            // Widths are in pixels. Any type not listed here keeps the default of 0.
            switch (DataType)
            {
                // Narrow types share the smallest width, 60.
                case CDataType.Byte:
                case CDataType.Bool:
                    Width = 60;
                    break;
                // Most fixed-size types, including Image and Binary, get 80.
                case CDataType.Short:
                case CDataType.Int:
                case CDataType.Long:
                case CDataType.Float:
                case CDataType.Double:
                case CDataType.Date:
                case CDataType.Time:
                case CDataType.Image:
                case CDataType.Binary:
                    Width = 80;
                    break;
                // Decimal, Currency, DateTime and Guid need longer text and get 100.
                case CDataType.Decimal:
                case CDataType.Currency:
                case CDataType.DateTime:
                case CDataType.Guid:
                    Width = 100;
                    break;
                // Memo gets a fixed 180 regardless of DataSize.
                case CDataType.Memo:
                    Width = 180;
                    break;
                // Text scales at 6 pixels per character and is clamped to 50..200. For example,
                // DataSize 20 gives 120, DataSize 5 gives 30 which becomes 50, and DataSize 100
                // gives 600 which becomes 200.
                case CDataType.Text:
                    Width = DataSize*6;
                    // The upper clamp is checked first; a DataSize of 0 or below falls to the
                    // lower bound of 50.
                    if (Width > 200) Width = 200;
                    else if (Width < 50) Width = 50;
                    break;
            }

            //Return the width
            return Width;
        }


        /// <summary>
        /// Gets the display format of the data type
        /// </summary>
        /// <param name="DataType">Specifies the target data type</param>
        /// <returns>Returns the display format</returns>
        public static string GetDataTypeFormat(CDataType DataType)
        {
            // Patterns come from the current thread culture, so the same field formats differently
            // on machines with different regional settings.
            switch (DataType)
            {
                // Date shows only the short date pattern.
                case CDataType.Date:
                    return CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
                // Time uses the long time pattern, which includes seconds in most cultures.
                case CDataType.Time:
                    return CultureInfo.CurrentCulture.DateTimeFormat.LongTimePattern;
                // DateTime joins the short date and long time patterns with a single space.
                case CDataType.DateTime:
                    return CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern + " " +
                           CultureInfo.CurrentCulture.DateTimeFormat.LongTimePattern;
                // Non-date types return an empty string rather than null.
                default:
                    return "";
            }
        }


        /// <summary>
        /// Gets the format type for the data type
        /// </summary>
        /// <param name="DataType">Specifies the target data type</param>
        /// <returns>Returns the format type for the data type</returns>
        public static CDataFormatType GetFormatType(CDataType DataType)
        {
            // The numeric check runs first; a type is never both numeric and date-time, so the
            // order does not change the result.
            if (IsNumericDataType(DataType)) return CDataFormatType.Numeric;
            if (IsDateTimeDataType(DataType)) return CDataFormatType.DateTime;

            // Strings, bool, binary types and Guid get no format.
            return CDataFormatType.None;
        }

        /// <summary>
        /// Gets the mask type for the data type
        /// </summary>
        /// <param name="DataType">Specifies the target data type</param>
        /// <returns>Returns the mask type for the data type</returns>
        public static CDataMaskType GetMaskType(CDataType DataType)
        {
            // Numeric types get the numeric mask, as in GetFormatType.
            if (IsNumericDataType(DataType)) return CDataMaskType.Numeric;
            if (IsDateTimeDataType(DataType)) return CDataMaskType.DateTime;

            // Every other type falls back to the simple mask, not to none.
            return CDataMaskType.Simple;
        }


        /// <summary>
        /// Converts the error type to a message box icon
        /// </summary>
        /// <param name="ErrorType">Specifies the target error type</param>
        /// <returns>Returns the converted message box icon</returns>
        public static MessageBoxIcon GetMessageBoxIcon(CErrorType ErrorType)
        {
            // Only Information and Warning have their own icons.
            switch (ErrorType)
            {
                case CErrorType.Information:
                    return MessageBoxIcon.Information;
                case CErrorType.Warning:
                    return MessageBoxIcon.Warning;
                // Any other error type, including values added to CErrorType later, shows the
                // error icon.
                default:
                    return MessageBoxIcon.Error;
            }
        }


        /// <summary>
        /// Creates the table columns
        /// </summary>
        /// <param name="Table">Specifies the target table to create the columns</param>
        /// <param name="Fields">Specifies the target fields</param>
        public static void CreateTableColumns(DataTable Table, params string[] Fields)
        {
            //Loop the columns
            foreach (var Field in Fields) if (Table.Columns[Field] == null) Table.Columns.Add(Field);
        }

        /// <summary>
        /// Copies the fields from the source to the target
        /// </summary>
        /// <param name="Source">Specifies the target source object to copy the fields</param>
        /// <param name="Target">Specifies the target object containing the copied fields</param>
        /// <param name="FieldType">Specifies the target field type</param>
        /// <param name="ChangeVisual">Specifies whether to change the visual property or not</param>
        /// <param name="Visual">Specifies the new visual property</param>
        public static void CopyFields(CDataObjectInfo Source, CDataObjectInfo Target, Type FieldType, bool ChangeVisual, bool Visual)
        {
            // FieldType must be CFieldInfo or a subclass with a public parameterless constructor,
            // since Activator.CreateInstance builds it before CopyTo fills it.
            CFieldInfo Field;
            // Fields are appended in source order, and existing fields in the target are kept.
            // Calling this twice therefore adds the fields twice.
            foreach (var SourceField in Source.Fields)
            {
                //Copy the field
                Field = SourceField.CopyTo((CFieldInfo) Activator.CreateInstance(FieldType));
                // Groups are matched by number in the target's own FieldGroups, so the target's
                // groups must exist before fields are copied. A missing group leaves whatever
                // GetByNo returns for an unknown number.
                if (SourceField.GroupInfo != null) Field.GroupInfo = Target.FieldGroups.GetByNo(SourceField.GroupInfo.No);
                // The owner is set to the target, so the copy does not point back to the source
                // object.
                Field.Owner = Target;
                // Derived fields keep a link to the field they were copied from.
                if (Field is CDerivedFieldInfo) ((CDerivedFieldInfo) Field).FieldInfo = SourceField;

                //Check for changing the visible flag
                if (ChangeVisual) Field.Visual = Visual;

                //Add the field to the target data object
                Target.Fields.Add(Field);
            }
        }

        /// <summary>
        /// Copies the fields from the source to the target
        /// </summary>
        /// <param name="Source">Specifies the target source object to copy the fields</param>
        /// <param name="Target">Specifies the target object containing the copied fields</param>
        /// <param name="FieldType">Specifies the target field type</param>
        public static void CopyFields(CDataObjectInfo Source, CDataObjectInfo Target, Type FieldType)
        {
            // This overload keeps each copied field's visual flag as it was in the source.
            CopyFields(Source, Target, FieldType, false, false);
        }


        /// <summary>
        /// Gets the data object type of the data object
        /// </summary>
        /// <param name="Object">Specifies the target data object</param>
        /// <returns>Returns the data object type of the data object</returns>
        public static CDataObjectType GetDataObjectType(CNumberedObject Object)
        {
            // Checks run in order and the first match wins. An object that is none of these types
            // throws.
            if (Object is CTableInfo) return CDataObjectType.Table;
            if (Object is CViewInfo) return CDataObjectType.View;
            if (Object is CManagedViewInfo) return CDataObjectType.ManagedView;
            if (Object is CUnManagedViewInfo) return CDataObjectType.UnManagedView;
            if (Object is CUnitedViewInfo) return CDataObjectType.UnitedView;

            // Part tables and other non-data objects reach this throw unless they are also one of
            // the types above.
            throw new CProjectException("Couldn't find DataObjectType...");
        }


        /// <summary>
        /// Gets the project object type of the project object
        /// </summary>
        /// <param name="Object">Specifies the target project object</param>
        /// <returns>Returns the project object type of the project object</returns>
        public static CProjectObjectType GetProjectObjectType(CNumberedObject Object)
        {
            // Part tables and parts are tested before CTableInfo, so if a part table is also a
            // table it reports Part. Keep more specific types above their base types.
            if (Object is CPartTableInfo || Object is CPartInfo) return CProjectObjectType.Part;
            if (Object is CTableInfo) return CProjectObjectType.Table;
            if (Object is CViewInfo) return CProjectObjectType.View;
            if (Object is CManagedViewInfo) return CProjectObjectType.ManagedView;
            if (Object is CUnManagedViewInfo) return CProjectObjectType.UnManagedView;
            if (Object is CUnitedViewInfo) return CProjectObjectType.UnitedView;
            if (Object is CProcedureInfo) return CProjectObjectType.Procedure;
            if (Object is CPartManagerInfo) return CProjectObjectType.PartManager;
            // A report maps to Report or UserReport depending on its UserReport flag.
            if (Object is CReportInfo && !((CReportInfo) Object).UserReport) return CProjectObjectType.Report;
            if (Object is CReportInfo && ((CReportInfo) Object).UserReport) return CProjectObjectType.UserReport;
            if (Object is CCommandInfo) return CProjectObjectType.Command;
            if (Object is CPartCommandInfo) return CProjectObjectType.PartCommand;
            if (Object is CPartManagerCommandInfo) return CProjectObjectType.PartManagerCommand;
            if (Object is CPartChildObjectInfo) return CProjectObjectType.PartChildObject;
            if (Object is CPartManagerChildObjectInfo) return CProjectObjectType.PartManagerChildObject;
            if (Object is CSqlCommandInfo) return CProjectObjectType.SqlCommand;
            if (Object is CArrivalTreeInfo) return CProjectObjectType.ArrivalTree;
            // The generic arrival tree checks come after the plain CArrivalTreeInfo check. An
            // object matching both reports ArrivalTree.
            if (Object is CArrivalTreeInfo<CPartArrivalTreeItemObjectType>) return CProjectObjectType.PartArrivalTree;
            if (Object is CArrivalTreeInfo<CPartManagerArrivalTreeItemObjectType>) return CProjectObjectType.PartManagerArrivalTree;
            // Anything not listed, including a null object, falls through to the throw.
            if (Object is CPartFormInfo) return CProjectObjectType.PartForm;

            throw new CProjectException("Couldn't find ProjectObjectType...");
        }


        /// <summary>
        /// Converts the CArrivalTreeItemObjectType to a CProjectObjectType
        /// </summary>
        /// <param name="ObjectType">Specifies the target arrival tree item object type</param>
        /// <returns>Returns the converted project object type</returns>
        public static CProjectObjectType GetProjectObjectType(CArrivalTreeItemObjectType ObjectType)
        {
            // Only the ten shared object types convert. Every other value throws instead of
            // mapping to a default.
            switch (ObjectType)
            {
                case CArrivalTreeItemObjectType.Table:
                    return CProjectObjectType.Table;
                case CArrivalTreeItemObjectType.View:
                    return CProjectObjectType.View;
                case CArrivalTreeItemObjectType.ManagedView:
                    return CProjectObjectType.ManagedView;
                case CArrivalTreeItemObjectType.UnManagedView:
                    return CProjectObjectType.UnManagedView;
                case CArrivalTreeItemObjectType.UnitedView:
                    return CProjectObjectType.UnitedView;
                case CArrivalTreeItemObjectType.Part:
                    return CProjectObjectType.Part;
                case CArrivalTreeItemObjectType.PartManager:
                    return CProjectObjectType.PartManager;
                case CArrivalTreeItemObjectType.Report:
                    return CProjectObjectType.Report;
                case CArrivalTreeItemObjectType.Command:
                    return CProjectObjectType.Command;
                case CArrivalTreeItemObjectType.ArrivalTree:
                    return CProjectObjectType.ArrivalTree;

                    //Shouldn't reach here
                default:
                    // Unknown values throw rather than returning a guessed type.
                    throw new CProjectException("Couldn't convert to CProjectObjectType...");
            }
        }

        /// <summary>
        /// Converts the CPartArrivalTreeItemObjectType to a CProjectObjectType
        /// </summary>
        /// <param name="ObjectType">Specifies the target part arrival tree item object type</param>
        /// <returns>Returns the converted project object type</returns>
        public static CProjectObjectType GetProjectObjectType(CPartArrivalTreeItemObjectType ObjectType)
        {
            // This adds the part-specific kinds. ChildObject becomes PartChildObject, and
            // PartArrivalTree and PartForm map one to one.
            switch (ObjectType)
            {
                case CPartArrivalTreeItemObjectType.Table:
                    return CProjectObjectType.Table;
                case CPartArrivalTreeItemObjectType.View:
                    return CProjectObjectType.View;
                case CPartArrivalTreeItemObjectType.ManagedView:
                    return CProjectObjectType.ManagedView;
                case CPartArrivalTreeItemObjectType.UnManagedView:
                    return CProjectObjectType.UnManagedView;
                case CPartArrivalTreeItemObjectType.UnitedView:
                    return CProjectObjectType.UnitedView;
                case CPartArrivalTreeItemObjectType.Part:
                    return CProjectObjectType.Part;
                case CPartArrivalTreeItemObjectType.PartManager:
                    return CProjectObjectType.PartManager;
                case CPartArrivalTreeItemObjectType.Report:
                    return CProjectObjectType.Report;
                case CPartArrivalTreeItemObjectType.Command:
                    return CProjectObjectType.Command;
                case CPartArrivalTreeItemObjectType.PartCommand:
                    return CProjectObjectType.PartCommand;
                case CPartArrivalTreeItemObjectType.ChildObject:
                    return CProjectObjectType.PartChildObject;
                case CPartArrivalTreeItemObjectType.ArrivalTree:
                    return CProjectObjectType.ArrivalTree;
                case CPartArrivalTreeItemObjectType.PartArrivalTree:
                    return CProjectObjectType.PartArrivalTree;
                case CPartArrivalTreeItemObjectType.PartForm:
                    return CProjectObjectType.PartForm;

                    //Shouldn't reach here
                default:
                    throw new CProjectException("Couldn't convert to CProjectObjectType...");
            }
        }

        /// <summary>
        /// Converts the CPartManagerArrivalTreeItemObjectType to a CProjectObjectType
        /// </summary>
        /// <param name="ObjectType">Specifies the target part manager arrival tree item object type</param>
        /// <returns>Returns the converted project object type</returns>
        public static CProjectObjectType GetProjectObjectType(CPartManagerArrivalTreeItemObjectType ObjectType)
        {
            // This adds the part manager kinds. ChildObject becomes PartManagerChildObject and
            // PartManagerCommand maps directly.
            switch (ObjectType)
            {
                case CPartManagerArrivalTreeItemObjectType.Table:
                    return CProjectObjectType.Table;
                case CPartManagerArrivalTreeItemObjectType.View:
                    return CProjectObjectType.View;
                case CPartManagerArrivalTreeItemObjectType.ManagedView:
                    return CProjectObjectType.ManagedView;
                case CPartManagerArrivalTreeItemObjectType.UnManagedView:
                    return CProjectObjectType.UnManagedView;
                case CPartManagerArrivalTreeItemObjectType.UnitedView:
                    return CProjectObjectType.UnitedView;
                case CPartManagerArrivalTreeItemObjectType.Part:
                    return CProjectObjectType.Part;
                case CPartManagerArrivalTreeItemObjectType.PartManager:
                    return CProjectObjectType.PartManager;
                case CPartManagerArrivalTreeItemObjectType.Report:
                    return CProjectObjectType.Report;
                case CPartManagerArrivalTreeItemObjectType.Command:
                    return CProjectObjectType.Command;
                case CPartManagerArrivalTreeItemObjectType.PartManagerCommand:
                    return CProjectObjectType.PartManagerCommand;
                case CPartManagerArrivalTreeItemObjectType.ChildObject:
                    return CProjectObjectType.PartManagerChildObject;
                case CPartManagerArrivalTreeItemObjectType.ArrivalTree:
                    return CProjectObjectType.ArrivalTree;
                case CPartManagerArrivalTreeItemObjectType.PartManagerArrivalTree:
                    return CProjectObjectType.PartManagerArrivalTree;

                    //Shouldn't reach here
                default:
                    throw new CProjectException("Couldn't convert to CProjectObjectType...");
            }
        }


        /// <summary>
        /// Converts the CProjectObjectType to a CArrivalTreeItemObjectType
        /// </summary>
        /// <param name="ObjectType">Specifies the target project object type</param>
        /// <returns>Returns the converted arrival tree item object type</returns>
        public static CArrivalTreeItemObjectType GetArrivalTreeItemObjectType(CProjectObjectType ObjectType)
        {
            // This is the reverse of the arrival tree conversion. Procedure, the part-only kinds
            // and the part manager-only kinds all throw.
            switch (ObjectType)
            {
                case CProjectObjectType.Table:
                    return CArrivalTreeItemObjectType.Table;
                case CProjectObjectType.View:
                    return CArrivalTreeItemObjectType.View;
                case CProjectObjectType.ManagedView:
                    return CArrivalTreeItemObjectType.ManagedView;
                case CProjectObjectType.UnManagedView:
                    return CArrivalTreeItemObjectType.UnManagedView;
                case CProjectObjectType.UnitedView:
                    return CArrivalTreeItemObjectType.UnitedView;
                case CProjectObjectType.Part:
                    return CArrivalTreeItemObjectType.Part;
                case CProjectObjectType.PartManager:
                    return CArrivalTreeItemObjectType.PartManager;
                case CProjectObjectType.Report:
                    return CArrivalTreeItemObjectType.Report;
                case CProjectObjectType.Command:
                    return CArrivalTreeItemObjectType.Command;
                case CProjectObjectType.ArrivalTree:
                    return CArrivalTreeItemObjectType.ArrivalTree;

                    //Shouldn't reach here
                default:
                    throw new CProjectException("Couldn't convert to CArrivalTreeItemObjectType...");
            }
        }

        /// <summary>
        /// Converts the CNumberedObject to a CArrivalTreeItemObjectType
        /// </summary>
        /// <param name="Object">Specifies the target numbered object</param>
        /// <returns>Returns the converted arrival tree item object type</returns>
        public static CArrivalTreeItemObjectType GetArrivalTreeItemObjectType(CNumberedObject Object)
        {
            // The conversion goes through CProjectObjectType, so it throws either when the object
            // has no project type or when that type has no arrival tree counterpart.
            return GetArrivalTreeItemObjectType(GetProjectObjectType(Object));
        }

        /// <summary>
        /// Converts the CProjectObjectType to a CPartArrivalTreeItemObjectType
        /// </summary>
        /// <param name="ObjectType">Specifies the target project object type</param>
        /// <returns>Returns the converted part arrival tree item object type</returns>
        public static CPartArrivalTreeItemObjectType GetPartArrivalTreeItemObjectType(CProjectObjectType ObjectType)
        {
            // Part arrival trees accept the part-specific kinds but not the part manager kinds.
            switch (ObjectType)
            {
                case CProjectObjectType.Table:
                    return CPartArrivalTreeItemObjectType.Table;
                case CProjectObjectType.View:
                    return CPartArrivalTreeItemObjectType.View;
                case CProjectObjectType.ManagedView:
                    return CPartArrivalTreeItemObjectType.ManagedView;
                case CProjectObjectType.UnManagedView:
                    return CPartArrivalTreeItemObjectType.UnManagedView;
                case CProjectObjectType.UnitedView:
                    return CPartArrivalTreeItemObjectType.UnitedView;
                case CProjectObjectType.Part:
                    return CPartArrivalTreeItemObjectType.Part;
                case CProjectObjectType.PartManager:
                    return CPartArrivalTreeItemObjectType.PartManager;
                case CProjectObjectType.Report:
                    return CPartArrivalTreeItemObjectType.Report;
                case CProjectObjectType.Command:
                    return CPartArrivalTreeItemObjectType.Command;
                case CProjectObjectType.PartCommand:
                    return CPartArrivalTreeItemObjectType.PartCommand;
                case CProjectObjectType.PartChildObject:
                    return CPartArrivalTreeItemObjectType.ChildObject;
                case CProjectObjectType.ArrivalTree:
                    return CPartArrivalTreeItemObjectType.ArrivalTree;
                case CProjectObjectType.PartArrivalTree:
                    return CPartArrivalTreeItemObjectType.PartArrivalTree;
                case CProjectObjectType.PartForm:
                    return CPartArrivalTreeItemObjectType.PartForm;

                    //Shouldn't reach here
                default:
                    throw new CProjectException("Couldn't convert to CPartArrivalTreeItemObjectType...");
            }
        }

        /// <summary>
        /// Converts the CNumberedObject to a CPartArrivalTreeItemObjectType
        /// </summary>
        /// <param name="Object">Specifies the target numbered object</param>
        /// <returns>Returns the converted part arrival tree item object type</returns>
        public static CPartArrivalTreeItemObjectType GetPartArrivalTreeItemObjectType(CNumberedObject Object)
        {
            // This throws for objects such as part managers' commands that have no part arrival
            // tree kind.
            return GetPartArrivalTreeItemObjectType(GetProjectObjectType(Object));
        }

        /// <summary>
        /// Converts the CProjectObjectType to a CPartManagerArrivalTreeItemObjectType
        /// </summary>
        /// <param name="ObjectType">Specifies the target project object type</param>
        /// <returns>Returns the converted part manager arrival tree item object type</returns>
        public static CPartManagerArrivalTreeItemObjectType GetPartManagerArrivalTreeItemObjectType(
            CProjectObjectType ObjectType)
        {
            // Part manager arrival trees accept the part manager kinds but not PartCommand or
            // PartForm.
            switch (ObjectType)
            {
                case CProjectObjectType.Table:
                    return CPartManagerArrivalTreeItemObjectType.Table;
                case CProjectObjectType.View:
                    return CPartManagerArrivalTreeItemObjectType.View;
                case CProjectObjectType.ManagedView:
                    return CPartManagerArrivalTreeItemObjectType.ManagedView;
                case CProjectObjectType.UnManagedView:
                    return CPartManagerArrivalTreeItemObjectType.UnManagedView;
                case CProjectObjectType.UnitedView:
                    return CPartManagerArrivalTreeItemObjectType.UnitedView;
                case CProjectObjectType.Part:
                    return CPartManagerArrivalTreeItemObjectType.Part;
                case CProjectObjectType.PartManager:
                    return CPartManagerArrivalTreeItemObjectType.PartManager;
                case CProjectObjectType.Report:
                    return CPartManagerArrivalTreeItemObjectType.Report;
                case CProjectObjectType.Command:
                    return CPartManagerArrivalTreeItemObjectType.Command;
                case CProjectObjectType.PartManagerCommand:
                    return CPartManagerArrivalTreeItemObjectType.PartManagerCommand;
                case CProjectObjectType.PartManagerChildObject:
                    return CPartManagerArrivalTreeItemObjectType.ChildObject;
                case CProjectObjectType.ArrivalTree:
                    return CPartManagerArrivalTreeItemObjectType.ArrivalTree;
                case CProjectObjectType.PartManagerArrivalTree:
                    return CPartManagerArrivalTreeItemObjectType.PartManagerArrivalTree;

                    //Shouldn't reach here
                default:
                    throw new CProjectException("Couldn't convert to CPartManagerArrivalTreeItemObjectType...");
            }
        }

        /// <summary>
        /// Converts the CNumberedObject to a CPartManagerArrivalTreeItemObjectType
        /// </summary>
        /// <param name="Object">Specifies the target numbered object</param>
        /// <returns>Returns the converted part manager arrival tree item object type</returns>
        public static CPartManagerArrivalTreeItemObjectType GetPartManagerArrivalTreeItemObjectType(CNumberedObject Object)
        {
            // Objects with no part manager arrival tree kind throw here.
            return GetPartManagerArrivalTreeItemObjectType(GetProjectObjectType(Object));
        }


        /// <summary>
        /// Gets the field owner object type of the data object
        /// </summary>
        /// <param name="Object">Specifies the target data object</param>
        /// <returns>Returns the field owner object type of the data object</returns>
        public static CFieldOwnerObjectType GetFieldOwnerObjectType(CDataObjectInfo Object)
        {
            // CPartTableInfo is tested before CTableInfo, so a part table reports PartTable rather
            // than Table.
            if (Object is CPartTableInfo) return CFieldOwnerObjectType.PartTable;
            if (Object is CTableInfo) return CFieldOwnerObjectType.Table;
            if (Object is CViewInfo) return CFieldOwnerObjectType.View;
            if (Object is CManagedViewInfo) return CFieldOwnerObjectType.ManagedView;
            if (Object is CUnManagedViewInfo) return CFieldOwnerObjectType.UnManagedView;
            if (Object is CUnitedViewInfo) return CFieldOwnerObjectType.UnitedView;
            if (Object is CProcedureInfo) return CFieldOwnerObjectType.Procedure;
            if (Object is CPartManagerInfo) return CFieldOwnerObjectType.PartManager;

            // Only data objects that can own fields convert; anything else throws.
            throw new CProjectException("Couldn't find FieldOwnerObjectType...");
        }

        /// <summary>
        /// Converts the name of the children property of the data object to a CFieldOwnerObjectType
        /// </summary>
        /// <param name="Name">Specifies the target name</param>
        /// <returns>Returns the converted CFieldOwnerObjectType</returns>
        public static CFieldOwnerObjectType GetFieldOwnerObjectType(string Name)
        {
            // Names are collection property names, compared with the invariant culture.
            if (CUtils.InvariantCompare(Name, "Tables")) return CFieldOwnerObjectType.Table;
            if (CUtils.InvariantCompare(Name, "Views")) return CFieldOwnerObjectType.View;
            if (CUtils.InvariantCompare(Name, "ManagedViews")) return CFieldOwnerObjectType.ManagedView;
            if (CUtils.InvariantCompare(Name, "UnManagedViews")) return CFieldOwnerObjectType.UnManagedView;
            if (CUtils.InvariantCompare(Name, "UnitedViews")) return CFieldOwnerObjectType.UnitedView;
            if (CUtils.InvariantCompare(Name, "Procedures")) return CFieldOwnerObjectType.Procedure;
            // Both Parts and PartTables map to PartTable, because part fields are owned by the
            // part tables.
            if (CUtils.InvariantCompare(Name, "Parts") || CUtils.InvariantCompare(Name, "PartTables")) return CFieldOwnerObjectType.PartTable;
            if (CUtils.InvariantCompare(Name, "PartManagers")) return CFieldOwnerObjectType.PartManager;

            // An unknown or null name throws.
            throw new CProjectException("Couldn't find FieldOwnerObjectType...");
        }


        /// <summary>
        /// Gets the relation object type of the data object
        /// </summary>
        /// <param name="Object">Specifies the target data object</param>
        /// <param name="Valid">Specifies whether the conversion operation is valid or not</param>
        /// <returns>Returns the relation object type of the data object</returns>
        public static CRelationObjectType GetRelationObjectType(CDataObjectInfo Object, ref bool Valid)
        {
            // Valid is set on every path, so the value passed in is never read.
            Valid = true;

            if (Object is CTableInfo) return CRelationObjectType.Table;
            if (Object is CViewInfo) return CRelationObjectType.View;
            if (Object is CManagedViewInfo) return CRelationObjectType.ManagedView;
            if (Object is CUnManagedViewInfo) return CRelationObjectType.UnManagedView;
            if (Object is CUnitedViewInfo) return CRelationObjectType.UnitedView;

            // For unsupported objects the returned Table is only a placeholder. Callers must test
            // Valid before using it.
            Valid = false;
            return CRelationObjectType.Table;
        }


        /// <summary>
        /// Gets the reportable object type of the data object
        /// </summary>
        /// <param name="Object">Specifies the target data object</param>
        /// <returns>Returns the reportable object type of the data object</returns>
        public static CReportableObjectType GetReportableObjectType(CDataObjectInfo Object)
        {
            // Part tables report Part and are tested before CTableInfo.
            if (Object is CPartTableInfo) return CReportableObjectType.Part;
            if (Object is CTableInfo) return CReportableObjectType.Table;
            if (Object is CViewInfo) return CReportableObjectType.View;
            if (Object is CManagedViewInfo) return CReportableObjectType.ManagedView;
            if (Object is CUnManagedViewInfo) return CReportableObjectType.UnManagedView;
            if (Object is CUnitedViewInfo) return CReportableObjectType.UnitedView;
            if (Object is CProcedureInfo) return CReportableObjectType.Procedure;
            if (Object is CPartManagerInfo) return CReportableObjectType.PartManager;

            throw new CProjectException("Couldn't find ReportableObjectType...");
        }


        /// <summary>
        /// Gets the filterable object type of the data object
        /// </summary>
        /// <param name="Object">Specifies the target data object</param>
        /// <returns>Returns the filterable object type of the data object</returns>
        public static CFilterableObjectType GetFilterableObjectType(object Object)
        {
            // This accepts any object. Parts and part tables both report Part, and other types
            // throw.
            if (Object is CPartTableInfo || Object is CPartInfo) return CFilterableObjectType.Part;
            if (Object is CTableInfo) return CFilterableObjectType.Table;
            if (Object is CViewInfo) return CFilterableObjectType.View;
            if (Object is CManagedViewInfo) return CFilterableObjectType.ManagedView;
            if (Object is CUnManagedViewInfo) return CFilterableObjectType.UnManagedView;
            if (Object is CUnitedViewInfo) return CFilterableObjectType.UnitedView;
            if (Object is CProcedureInfo) return CFilterableObjectType.Procedure;
            if (Object is CPartManagerInfo) return CFilterableObjectType.PartManager;

            throw new CProjectException("Couldn't find FilterableObjectType...");
        }


        /// <summary>
        /// Converts the CArrivalTreeItemObjectType to a CFieldOwnerObjectType
        /// </summary>
        /// <param name="ObjectType">Specifies the target arrival tree item object type</param>
        /// <returns>Returns the converted field owner object type</returns>
        public static CFieldOwnerObjectType GetFieldOwnerObjectType(CArrivalTreeItemObjectType ObjectType)
        {
            // Only object kinds that own fields convert. Report, Command and ArrivalTree throw.
            switch (ObjectType)
            {
                case CArrivalTreeItemObjectType.Table:
                    return CFieldOwnerObjectType.Table;
                case CArrivalTreeItemObjectType.View:
                    return CFieldOwnerObjectType.View;
                case CArrivalTreeItemObjectType.ManagedView:
                    return CFieldOwnerObjectType.ManagedView;
                case CArrivalTreeItemObjectType.UnManagedView:
                    return CFieldOwnerObjectType.UnManagedView;
                case CArrivalTreeItemObjectType.UnitedView:
                    return CFieldOwnerObjectType.UnitedView;
                case CArrivalTreeItemObjectType.Part:
                    return CFieldOwnerObjectType.PartTable;
                case CArrivalTreeItemObjectType.PartManager:
                    return CFieldOwnerObjectType.PartManager;

                    //Shouldn't reach here
                default:
                    throw new CProjectException("Couldn't convert to CFieldOwnerObjectType...");
            }
        }


        /// <summary>
        /// Converts the CProjectObjectType to a CFieldOwnerObjectType
        /// </summary>
        /// <param name="ObjectType">Specifies the target project object type</param>
        /// <returns>Returns the converted field owner object type</returns>
        public static CFieldOwnerObjectType GetFieldOwnerObjectType(CProjectObjectType ObjectType)
        {
            // Part maps to PartTable, matching the string conversion above.
            switch (ObjectType)
            {
                case CProjectObjectType.Table:
                    return CFieldOwnerObjectType.Table;
                case CProjectObjectType.View:
                    return CFieldOwnerObjectType.View;
                case CProjectObjectType.ManagedView:
                    return CFieldOwnerObjectType.ManagedView;
                case CProjectObjectType.UnManagedView:
                    return CFieldOwnerObjectType.UnManagedView;
                case CProjectObjectType.UnitedView:
                    return CFieldOwnerObjectType.UnitedView;
                case CProjectObjectType.Procedure:
                    return CFieldOwnerObjectType.Procedure;
                case CProjectObjectType.Part:
                    return CFieldOwnerObjectType.PartTable;
                case CProjectObjectType.PartManager:
                    return CFieldOwnerObjectType.PartManager;

                    //Shouldn't reach here
                default:
                    throw new CProjectException("Couldn't convert to CFieldOwnerObjectType...");
            }
        }


        /// <summary>
        /// Converts the CFieldOwnerObjectType to a CReportableObjectType
        /// </summary>
        /// <param name="ObjectType">Specifies the target field owner object type</param>
        /// <returns>Returns the converted reportable object type</returns>
        public static CReportableObjectType GetReportableObjectType(CFieldOwnerObjectType ObjectType)
        {
            // PartTable converts back to Part for reporting.
            switch (ObjectType)
            {
                case CFieldOwnerObjectType.Table:
                    return CReportableObjectType.Table;
                case CFieldOwnerObjectType.View:
                    return CReportableObjectType.View;
                case CFieldOwnerObjectType.ManagedView:
                    return CReportableObjectType.ManagedView;
                case CFieldOwnerObjectType.UnManagedView:
                    return CReportableObjectType.UnManagedView;
                case CFieldOwnerObjectType.UnitedView:
                    return CReportableObjectType.UnitedView;
                case CFieldOwnerObjectType.Procedure:
                    return CReportableObjectType.Procedure;
                case CFieldOwnerObjectType.PartTable:
                    return CReportableObjectType.Part;
                case CFieldOwnerObjectType.PartManager:
                    return CReportableObjectType.PartManager;

                    //Shouldn't reach here
                default:
                    throw new CProjectException("Couldn't convert to CReportableObjectType...");
            }
        }


        /// <summary>
        /// Gets the owner object information of the specified data object
        /// </summary>
        /// <param name="ObjectInfo">Specifies the target data object</param>
        /// <param name="ObjectType">Specifies the target object type if there is an owner</param>
        /// <param name="ObjectNo">Specifies the target object no if there is an owner</param>
        /// <param name="SubObjectNo">Specifies the target sub object no if there is an owner</param>
        public static void GetFieldOwnerObjectInfo(CDataObjectInfo ObjectInfo, ref CFieldOwnerObjectType ObjectType,
                                                   ref int ObjectNo, ref int SubObjectNo)
        {
            // For ordinary data objects the object number is the object's own number and the sub
            // number stays 0.
            ObjectType = GetFieldOwnerObjectType(ObjectInfo);
            ObjectNo = ObjectInfo.No;
            SubObjectNo = 0;

            // Part tables are addressed as a pair: the owning part's number, plus the table's own
            // number as the sub number.
            if (ObjectType == CFieldOwnerObjectType.PartTable)
            {
                ObjectNo = ((CPartTableInfo) ObjectInfo).PartInfo.No;
                SubObjectNo = ((CPartTableInfo) ObjectInfo).No;
            }
        }


        /// <summary>
        /// Specifies whether the fields contains the required record information (RowID, RowAddUserNo, ...)
        /// </summary>
        /// <param name="Fields">Specifies the target field collection</param>
        /// <returns>Returns True if the required record information is present</returns>
        public static bool HasRecordInfo(CFieldInfoList Fields)
        {
            // Lookup is by field name. All five system fields must be present; any one missing
            // returns false.
            return Fields[RowIDField.Name] != null &&
                   Fields[RowAddDateTimeField.Name] != null &&
                   Fields[RowAddUserNoField.Name] != null &&
                   Fields[RowEditDateTimeField.Name] != null &&
                   Fields[RowEditUserNoField.Name] != null;
        }


        /// <summary>
        /// Adds the specified image to the list
        /// </summary>
        /// <param name="Images">Specifies the target list</param>
        /// <param name="Key">Specifies the key of the image</param>
        /// <param name="Image">Specifies the target image</param>
        /// <returns>Returns the index of the added image in the list</returns>
        public static int AddImage(ref ImageList Images, string Key, Image Image)
        {
            //Create the list if null
            if (Images == null) Images = new ImageList();

            //Check for the image size
            if (Images.Images.Count == 0)
            {
                //Scale the size
                if (Image.Size.Width <= 256 && Image.Size.Height <= 256) Images.ImageSize = Image.Size;
                else Images.ImageSize = CGraphicHelper.GetIsotrophicImageSize(Image, new SizeF(256, 256)).ToSize();

                // The size and colour depth are set only while the list is empty, because an
                // ImageList clears its images when either changes. The first image therefore fixes
                // the size for all later images; for example, a 512x256 first image gives 256x128.
                Images.ColorDepth = ColorDepth.Depth32Bit;
            }

            //Check for already added image
            var Index = Images.Images.IndexOfKey(Key);
            // An existing key keeps its image and index, so a later image with the same key is
            // ignored rather than replacing it.
            if (Index == -1)
            {
                //Add the image
                Images.Images.Add(Key, Image);

                //Return the last index
                Index = Images.Images.Count - 1;
            }

            //Return the index
            return Index;
        }

        /// <summary>
        /// Fills the list with the images of the objects
        /// </summary>
        /// <param name="Objects">Specifies the target objects</param>
        /// <param name="Images">Specifies the target list</param>
        public static void FillImages(IEnumerable<IImagedObject> Objects, ref ImageList Images)
        {
            //Loop the imaged objects
            foreach (var Object in Objects) if (Object.Image != null) AddImage(ref Images, Object.GetHashCode().ToString(), Object.Image);
        }


        /// <summary>
        /// Gets the images of the objects
        /// </summary>
        /// <param name="Objects">Specifies the target objects</param>
        /// <returns>Returns the list containing the images of the objects</returns>
        public static ImageList GetImages(IEnumerable<IImagedObject> Objects)
        {
            //Variables
            ImageList Images = null;

            //Fill the images
            FillImages(Objects, ref Images);

            //Return found images
            return Images;
        }


        /// <summary>
        /// Gets the image index of the object
        /// </summary>
        /// <param name="Objects">Specifies the target objects</param>
        /// <param name="Object">Specifies the target object</param>
        /// <param name="Images">Specifies the list containing the images of the objects</param>
        /// <returns>Returns the image index of the object</returns>
        public static int GetImageIndex(IEnumerable<IImagedObject> Objects, IImagedObject Object, ref ImageList Images)
        {
            //Check for image existence
            if (Object.Image == null) return -1;

            //Variables
            var Key = Object.GetHashCode().ToString();

            //Check for new creation of image list
            if (Images == null) Images = GetImages(Objects);

            //Check of the image has been added
            var Index = Images.Images.IndexOfKey(Key);

            //Check if not found
            if (Index == -1)
            {
                //Add images
                FillImages(Objects, ref Images);

                //Try to get the index
                Index = Images.Images.IndexOfKey(Key);
            }

            //Return the result
            return Index;
        }


        /// <summary>
        /// Gets the property info of the specified object
        /// </summary>
        /// <param name="Value">Specifies the target object</param>
        /// <param name="Name">Specifies the name of the property of the target object</param>
        /// <returns>Returns the property info of the specified object</returns>
        public static PropertyInfo GetPropertyInfo(ref object Value, ref string Name)
        {
            //Check for sub properties
            var Index = Name.IndexOf(PropertyNameSeperator);
            // Without a '-', the whole name is a property of Value itself. For example,
            // "Font-Size" reads Font from Value and then looks up Size on that font.
            if (Index == -1) return CUtils.GetObjectProperty(Value, Name);

            //Get the name and value of the sub object
            Value = CUtils.GetObjectPropertyValue(Value, Name.Substring(0, Index));

            //Check for null
            if (Value != null)
            {
                //Get the name of the sub object
                Name = Name.Substring(Index + 1);

                //Call the recursive
                return GetPropertyInfo(ref Value, ref Name);
            }
            
            //Return null
            return null;
        }

        /// <summary>
        /// Sets the properties of the specified object
        /// </summary>
        /// <param name="Object">Specifies the target object</param>
        /// <param name="Values">Specifies the values of the properties</param>
        public static void SetProperties(object Object, List<CPropertyValue> Values)
        {
            //Variables
            string Name;
            // TargetProperty starts as the root object and is moved down the '-' path by
            // GetPropertyInfo.
            object Value, TargetProperty;
            PropertyInfo Info;

            //Loop the propert values
            foreach (var Property in Values)
            {
                //Get the name, value and target object
                Name = Property.Name;
                // Value is reassigned below for enum and char properties, while Property.Value
                // keeps the raw value.
                Value = Property.Value;
                // Each property path starts again from the root object.
                TargetProperty = Object;

                //Get property info
                Info = GetPropertyInfo(ref TargetProperty, ref Name);

                //Check for target property
                if(TargetProperty == null) throw new CProjectException("Nesnede özellik bulunamadı !" + Environment.NewLine + "PropertyName = " + Property.Name);
                
                //Check for property
                if(Info == null) throw new CProjectException("Nesnede özellik bulunamadı !" + Environment.NewLine + "ObjectType = " + TargetProperty.GetType().Name + Environment.NewLine + "PropertyName = " + Property.Name);
                    
                //Check for enum
                if (Info.PropertyType.IsEnum)
                {
                    //There is a problem if value is null
                    if (Property.Value == null) continue;

                    //Convert
                    Value = Enum.Parse(Info.PropertyType, Property.Value.ToString(), true);

                    //Check for null
                    if (Value == null) continue;
                }

                //Check for char
                else if (Info.PropertyType == typeof (char) && Value is string && ((string) Value).Length > 0)
                    Value = ((string) Value)[0];

                //Set the value
                CUtils.SetObjectPropertyValue(TargetProperty, Name, Value);
            }
        }


        /// <summary>
        /// Gets the property values from the serialized string
        /// </summary>
        /// <param name="Values">Specifies the target serialized string</param>
        /// <returns>Returns the property values</returns>
        public static List<CPropertyValue> GetPropertyValues(string Values)
        {
            //Try/catch to avoid exception
            try
            {
                // Any deserialization failure, including malformed XML, returns null instead of
                // throwing, so callers must check for null.
                return (List<CPropertyValue>) CXmlSerializer.DeSerialize(typeof (List<CPropertyValue>), Values);
            }

                //Catch the error
            catch
            {
                // The exception is swallowed, so the cause of a failure is not reported.
                return null;
            }
        }


        /// <summary>
        /// Prepares the groups
        /// </summary>
        /// <param name="Groups">Specifies the target groups to prepare</param>
        /// <param name="GroupOwnerType">Specifies the type of the owner object of the groups</param>
        /// <param name="ExtraInfo">Specifies the extra information</param>
        public static void PrepareGroups(CGroupInfoList Groups, Type GroupOwnerType, string ExtraInfo)
        {
            //Check the parents
            foreach (var GroupInfo in Groups)
            {
                //Skip if no
                if (GroupInfo.ParentGroupNo == 0) continue;

                //Check for parent
                GroupInfo.ParentGroupInfo = Groups.GetByNo(GroupInfo.ParentGroupNo);
                // A ParentGroupNo of 0 marks a top-level group. Any other number must name a group
                // in the same list, or loading stops with this exception.
                if (GroupInfo.ParentGroupInfo == null)
                    throw new CProjectException("Üst grup bulunamadı !" + Environment.NewLine +
                                                  (!string.IsNullOrEmpty(ExtraInfo) ? "ExtraInfo = " + ExtraInfo + Environment.NewLine : "") +
                                                  "ObjectType = " + GroupOwnerType.Name + Environment.NewLine +
                                                  "GroupName = " + GroupInfo.Name + Environment.NewLine +
                                                  "ParentGroupNo = " + GroupInfo.ParentGroupNo);
            }
        }

        /// <summary>
        /// Prepares the groups
        /// </summary>
        /// <param name="Groups">Specifies the target groups to prepare</param>
        /// <param name="GroupOwnerType">Specifies the type of the owner object of the groups</param>
        public static void PrepareGroups(CGroupInfoList Groups, Type GroupOwnerType)
        {
            // This overload supplies no extra information, so the message omits the ExtraInfo
            // line.
            PrepareGroups(Groups, GroupOwnerType, "");
        }


        /// <summary>
        /// Gets the value of the specified parameter typecasted to the target
        /// </summary>
        /// <param name="Type">Specifies the type of the value</param>
        /// <param name="Name">Specifies the name of the value</param>
        /// <param name="Value">Specifies the value to typecast</param>
        /// <returns>Returns the typecasted value of the specified parameter</returns>
        public static object GetValueByType(Type Type, string Name, object Value)
        {
            // For a string target the Name is returned and Value is ignored. For example,
            // GetValueByType(typeof(string), "Red", 3) gives "Red", while typeof(int) gives 3.
            return Convert.ChangeType(Type == typeof (string) ? Name : Value, Type);
        }

        /// <summary>
        /// Does nothing
        /// </summary>
        /// <param name="Value">Will be ignored</param>
        public static void DoNothing(object Value)
        {
        }

        #endregion

        #endregion

        #region Static CPartFormInfo

        /// <summary>
        /// Gets the name of the editor in a part form
        /// </summary>
        /// <param name="NamePrefix">Specifies the name prefix</param>
        /// <param name="OwnerName">Specifies the name of the owner object</param>
        /// <param name="Name">Specifies the name</param>
        /// <returns>Returns the name of the editor in a part form</returns>
        public static string GetPartFormEditorName(string NamePrefix, string OwnerName, string Name)
        {
            // The owner part is followed by 'Ƶ' only when an owner is given. For example, prefix
            // "", owner "Orders" and name "Qty" give "cntrlOrdersƵQty", while no owner gives
            // "cntrlQty".
            return EditorPrefix + NamePrefix + (string.IsNullOrEmpty(OwnerName) ? "" : OwnerName + ObjectNameSeperator) + Name;
        }

        /// <summary>
        /// Gets the name of the editor in a part form
        /// </summary>
        /// <param name="NamePrefix">Specifies the name prefix</param>
        /// <param name="FormInfo">Specifies the target form</param>
        /// <param name="ControlInfo">Specifies the table control containing the field</param>
        /// <param name="FieldInfo">Specifies the target field</param>
        /// <returns>Returns the name of the editor in a part form</returns>
        public static string GetPartFormEditorName(string NamePrefix, CPartFormInfo FormInfo, CPartFormTableControlInfo ControlInfo,
                                                   CFieldInfo FieldInfo)
        {
            // Fields of the form's own table control get no owner part; fields of other table
            // controls are qualified with the control name.
            return GetPartFormEditorName(NamePrefix, FormInfo.PartTableInfo.ControlInfo == ControlInfo ? "" : ControlInfo.Name, FieldInfo.Name);
        }


        /// <summary>
        /// Gets the name of the button in a part form
        /// </summary>
        /// <param name="NamePrefix">Specifies the name prefix</param>
        /// <param name="Name">Specifies the name</param>
        /// <param name="Standard">Specifies whether the button is standard or not</param>
        /// <returns>Returns the name of the button in a part form</returns>
        public static string GetPartFormButtonName(string NamePrefix, string Name, bool Standard)
        {
            // Standard buttons start with "stndrdbtn" and others with "btn".
            // GetPartFormNamedObject depends on these prefixes when parsing.
            return (Standard ? StandardButtonPrefix : ButtonPrefix) + NamePrefix + Name;
        }

        /// <summary>
        /// Gets the name of the image box in a part form
        /// </summary>
        /// <param name="NamePrefix">Specifies the name prefix</param>
        /// <param name="Name">Specifies the name</param>
        /// <returns>Returns the name of the image box in a part form</returns>
        public static string GetPartFormImageName(string NamePrefix, string Name)
        {
            // For example, prefix "" and name "Logo" give "imgLogo".
            return ImagePrefix + NamePrefix + Name;
        }


        /// <summary>
        /// Gets the name of the grid editor in a part form
        /// </summary>
        /// <param name="NamePrefix">Specifies the name prefix</param>
        /// <param name="Name">Specifies the name</param>
        /// <returns>Returns the name of the grid editor in a part form</returns>
        public static string GetPartFormGridName(string NamePrefix, string Name)
        {
            // For example, prefix "chldtbl" and name "Lines" give "grdcntrlchldtblLines".
            return GridPrefix + NamePrefix + Name;
        }

        /// <summary>
        /// Gets the name of the grid view in a part form
        /// </summary>
        /// <param name="NamePrefix">Specifies the name prefix</param>
        /// <param name="Name">Specifies the name</param>
        /// <returns>Returns the name of the grid view in a part form</returns>
        public static string GetPartFormGridViewName(string NamePrefix, string Name)
        {
            // For example, prefix "chldtbl" and name "Lines" give "grdvwchldtblLines".
            return GridViewPrefix + NamePrefix + Name;
        }


        /// <summary>
        /// Gets the name of the layout item in a part form
        /// </summary>
        /// <param name="Name">Specifies the name</param>
        /// <returns>Returns the name of the layout item in a part form</returns>
        public static string GetPartFormLayoutItemName(string Name)
        {
            // For example, "cntrlQty" becomes "lytitmcntrlQty", which the name parser recognises
            // as a field.
            return LayoutItemPrefix + Name;
        }


        /// <summary>
        /// Gets the name of the layout group in a part form
        /// </summary>
        /// <param name="Name">Specifies the name</param>
        /// <returns>Returns the name of the layout group in a part form</returns>
        public static string GetPartFormLayoutGroupName(string Name)
        {
            // Group names begin with "lytgrp", which is the Group key the name parser matches.
            return LayoutGroupPrefix + Name;
        }

        /// <summary>
        /// Gets the name of the layout group in a part form
        /// </summary>
        /// <param name="FormInfo">Specifies the target form</param>
        /// <param name="TableInfo">Specifies the table</param>
        /// <param name="Name">Specifies the name</param>
        /// <returns>Returns the name of the layout group in a part form</returns>
        public static string GetPartFormLayoutGroupName(CPartFormInfo FormInfo, CPartTableInfo TableInfo, string Name)
        {
            // Groups of the form's main table have no owner part. For example, a group "Main" in
            // the child table "Lines" gives "lytgrpLinesƵMain".
            return GetPartFormLayoutGroupName((FormInfo.PartTableInfo == TableInfo ? "" : TableInfo.Name + ObjectNameSeperator) +
                                              Name);
        }


        /// <summary>
        /// Gets the name of the layout tabbed control group name in a part form
        /// </summary>
        /// <param name="Name">Specifies the name</param>
        /// <returns>Returns the name of the layout tabbed control group name in a part form</returns>
        public static string GetPartFormLayoutTabbedControlGroupName(string Name)
        {
            // For example, "Tabs" gives "tbdgrpTabs".
            return TabbedGroupPrefix + Name;
        }


        /// <summary>
        /// Gets the name of the layout tab page name of the child table control in a part form
        /// </summary>
        /// <param name="Name">Specifies the name</param>
        /// <returns>Returns the name of the layout tab page name of the child table control in a part form</returns>
        public static string GetPartFormChildTableLayoutTabbedGroupName(string Name)
        {
            // For example, "Lines" gives "tbpgchldtblcntrlLines". With an empty name this is the
            // parser's Table key.
            return TabPagePrefix + ChildTableControlPrefix + Name;
        }


        /// <summary>
        /// Gets the name of the layout tabbed control group name of the table control in a part form
        /// </summary>
        /// <param name="Name">Specifies the name</param>
        /// <returns>Returns the name of the layout tabbed control group name of the table control in a part form</returns>
        public static string GetPartFormTableControlLayoutTabbedControlGroupName(string Name)
        {
            // For example, "Grid" gives "tbdgrptblcntrlGrid".
            return TabbedGroupPrefix + TableControlPrefix + Name;
        }

        /// <summary>
        /// Gets the name of the layout tab page name of the table control in a part form
        /// </summary>
        /// <param name="Name">Specifies the name</param>
        /// <returns>Returns the name of the layout tab page name of the table control in a part form</returns>
        public static string GetPartFormTableControlLayoutTabbedGroupName(string Name)
        {
            // With an empty name this gives "tbpgtblcntrl", the parser's TableControl key.
            return TabPagePrefix + TableControlPrefix + Name;
        }


        /// <summary>
        /// Gets the name of the child form in a part form
        /// </summary>
        /// <param name="Name">Specifies the name</param>
        /// <returns>Returns the name of the child form in a part form</returns>
        public static string GetPartFormChildFormName(string Name)
        {
            // Without a layout item prefix, for example "chldfrmNotes". The parser only recognises
            // it with "lytitm" in front.
            return ChildFormPrefix + Name;
        }


        /// <summary>
        /// Gets the part form named object of the specified named object
        /// </summary>
        /// <param name="FormInfo">Specifies the target form</param>
        /// <param name="Name">Specifies the name</param>
        /// <returns>Returns the part form named object of the specified named object</returns>
        public static CNamedObject GetPartFormNamedObject(CPartFormInfo FormInfo, string Name)
        {
            //Variables
            string OwnerName;
            // Keys are tried in dictionary order and the first key that is a prefix of the name
            // wins. The longer keys are listed first, for example "lytitmcntrlchldtbl" before
            // "lytitmcntrl", so that child table fields are not read as plain fields.
            int Index;
            CPartTableInfo TableInfo;
            CPartFormTableControlInfo ControlInfo;

            //Check for all nameprefixes
            foreach (var NamedObject in PartFormObjectNamePrefixes)
                if (CUtils.InvariantStartsWith(Name, NamedObject.Key))
                {
                    //Get the real name
                    Name = Name.Substring(NamedObject.Key.Length);

                    //Get the owner name if required
                    OwnerName = "";
                    // Only the first 'Ƶ' separates the owner, so the rest of the name may itself
                    // contain 'Ƶ'.
                    Index = Name.IndexOf(ObjectNameSeperator);
                    if (Index != -1)
                    {
                        OwnerName = Name.Substring(0, Index);
                        Name = Name.Substring(Index + 1);
                    }

                    //Check for the type
                    switch (NamedObject.Value)
                    {
                        case CPartFormNamedObjectType.Field:
                            // Plain fields are looked up in the form's main part table, and any
                            // owner part is ignored.
                            return FormInfo.PartTableInfo[Name];

                        // The owner must be a table of the part. An unknown owner falls out of the
                        // switch and ends in null.
                        case CPartFormNamedObjectType.ChildTableField:
                            TableInfo = FormInfo.PartInfo.Tables[OwnerName];
                            if (TableInfo != null) return TableInfo.Fields[Name];
                            break;

                        case CPartFormNamedObjectType.TableControlField:
                            // The owner names a table control of the form, not a table.
                            ControlInfo = FormInfo.TableControls[OwnerName];
                            if (ControlInfo != null) return ControlInfo.Fields[Name];
                            break;

                        // Both the tab page key and the child grid key map here, and both are
                        // looked up in the part's tables.
                        case CPartFormNamedObjectType.Table:
                            return FormInfo.PartInfo.Tables[Name];

                        case CPartFormNamedObjectType.TableControl:
                            return FormInfo.TableControls[Name];

                        case CPartFormNamedObjectType.ChildForm:
                            return FormInfo.ChildForms[Name];

                        case CPartFormNamedObjectType.Button:
                            return FormInfo.Buttons[Name];

                        // The remaining name must exactly match a CPartFormStandardCommandType
                        // member, since Enum.Parse here is case-sensitive and throws on an unknown
                        // name.
                        case CPartFormNamedObjectType.StandardButton:
                            ControlInfo = null;
                            // Without an owner the form's main table control is used.
                            if (!string.IsNullOrEmpty(OwnerName)) ControlInfo = FormInfo.TableControls[OwnerName];
                            else ControlInfo = FormInfo.PartTableInfo.ControlInfo;

                            if (ControlInfo != null)
                                return ControlInfo.GetStandardCommand((CPartFormStandardCommandType) Enum.Parse(typeof (CPartFormStandardCommandType), Name));
                            break;

                        // This is parsed the same way as StandardButton; only the prefix differs.
                        case CPartFormNamedObjectType.TableControlStandardButton:
                            ControlInfo = null;
                            if (!string.IsNullOrEmpty(OwnerName)) ControlInfo = FormInfo.TableControls[OwnerName];
                            else ControlInfo = FormInfo.PartTableInfo.ControlInfo;

                            if (ControlInfo != null)
                                return ControlInfo.GetStandardCommand((CPartFormStandardCommandType) Enum.Parse(typeof (CPartFormStandardCommandType), Name));
                            break;

                        // Groups without an owner belong to the main part table, and with an owner
                        // to the named child table.
                        case CPartFormNamedObjectType.Group:
                            TableInfo = FormInfo.PartTableInfo;
                            if (!string.IsNullOrEmpty(OwnerName)) TableInfo = FormInfo.PartInfo.Tables[OwnerName];

                            if (TableInfo != null) return TableInfo.FieldGroups[Name];
                            break;
                    }
                }

            //Return null as not found
            return null;
        }

        #endregion

        #region Static CRelationInfo

        /// <summary>
        /// Calls the handler with SyncRoot locked
        /// </summary>
        /// <param name="SyncRoot">Specifies the sync root</param>
        /// <param name="Handler">Specifies the handler</param>
        public static void CallThreadSafe(object SyncRoot, EventHandler Handler)
        {
            //Lock the main thread
            lock (SyncRoot)
            {
                //Call the procedure
                Handler(SyncRoot, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Checks the selection object of the object relation item
        /// </summary>
        /// <param name="RelationItemInfo">Specifies the target relation item information</param>
        public static void CheckObjectRelationItemSelectionObject(CObjectRelationItemInfo RelationItemInfo)
        {
            // A relation item without a selection object stops processing. The message identifies
            // the owner, the relation and the item.
            if (RelationItemInfo.SelectionObjectInfo == null)
                throw new CProjectException("Nesne bağlantı parçası seçim nesnesi belirtilmemiş !" + Environment.NewLine + RelationItemInfo.Owner.GetIdentifierMessage() + Environment.NewLine + "ObjectRelation = " + RelationItemInfo.ObjectRelationInfo + Environment.NewLine + "ObjectRelationItem = " + RelationItemInfo);
        }

        #endregion

        #region Static CSqlProvider

        /// <summary>
        /// Adds matching pair of brackets to the object name
        /// </summary>
        /// <param name="ObjectName">Specifies the object name</param>
        /// <returns>Returns the object name framed with the matching pair of brackets</returns>
        public static string FrameObjectName(string ObjectName)
        {
            //Add start bracket
            if (ObjectName != null && !ObjectName.StartsWith("[")) ObjectName = "[" + ObjectName + "]";

            //Return the framed object name
            return ObjectName;
        }

        /// <summary>
        /// Joins the object name and sub object name with the separator
        /// </summary>
        /// <param name="ObjectName">Specifies the object name to join</param>
        /// <param name="SubObjectName">Specifies the sub object name to join</param>
        /// <returns>Returns the combined name of the object name and the sub object name with the seperator</returns>
        public static string JoinObjectNames(string ObjectName, string SubObjectName)
        {
            //Return the combined object name
            return FrameObjectName(ObjectName) + "." + FrameObjectName(SubObjectName);
        }

        #endregion

        #region Static CUserInfo

        /// <summary>
        /// Gets the result text simmilar to the result
        /// </summary>
        /// <param name="Value">Specifies the target result</param>
        /// <returns>Returns the result text simmilar to the result</returns>
        public static string GetAuthenticationResultText(CAuthenticationResult Value)
        {
            switch (Value)
            {
                    // Each result maps to a localised resource string.
                    case CAuthenticationResult.Successfull:
                    return Resources.strAuthenticationSuccessfull;
                    
                    case CAuthenticationResult.UnSuccessfull:
                    return Resources.strAuthenticationUnSuccessfull;
                    
                    case CAuthenticationResult.AccountDisabled:
                    return Resources.strAuthenticationAccountDisabled;
                    
                    case CAuthenticationResult.AccountExpired:
                    return Resources.strAuthenticationAccountExpired;

                    case CAuthenticationResult.PasswordExpired:
                    return Resources.strAuthenticationPasswordExpired;

                    case CAuthenticationResult.MustChangePassword:
                    return Resources.strAuthenticationMustChangePassword;

                    case CAuthenticationResult.AuthenticatedBefore:
                    // Minutes is only the minutes component of the interval, 5 by default. An
                    // interval of an hour or more would lose the hours here.
                    return string.Format(Resources.strAuthenticationAuthenticatedBefore, NotifyInterval.Minutes);

                    case CAuthenticationResult.ServerNotFound:
                    return Resources.strAuthenticationServerNotFound;

                    case CAuthenticationResult.Error:
                    return Resources.strAuthenticationError;

                // Unknown results give an empty string rather than throwing.
                default:
                    return "";
            }
        }


        /// <summary>
        /// Gets the result text simmilar to the result
        /// </summary>
        /// <param name="Value">Specifies the target result</param>
        /// <returns>Returns the result text simmilar to the result</returns>
        public static string GetChangePasswordResultText(CChangePasswordResult Value)
        {
            // Each result maps to a localised resource string. Two of the texts contain
            // placeholders that the overload below fills.
            switch (Value)
            {
                    case CChangePasswordResult.Successfull:
                    return Resources.strChangePasswordSuccessfull;
                    
                    case CChangePasswordResult.UnSuccessfull:
                    return Resources.strChangePasswordUnSuccessfull;
                    
                    case CChangePasswordResult.EmptyPassword:
                    return Resources.strChangePasswordEmptyPassword;
                    
                    case CChangePasswordResult.SamePassword:
                    return Resources.strChangePasswordSamePassword;

                    case CChangePasswordResult.WrongPassword:
                    return Resources.strChangePasswordWrongPassword;

                    case CChangePasswordResult.CanNotChangePassword:
                    return Resources.strChangePasswordCanNotChangePassword;

                    case CChangePasswordResult.WrongPasswordLength:
                    return Resources.strChangePasswordWrongPasswordLength;

                    case CChangePasswordResult.WeakPassword:
                    return Resources.strChangePasswordWeakPassword;

                    case CChangePasswordResult.RepeatedPassword:
                    return Resources.strChangePasswordRepeatedPassword;

                // Unknown results give an empty string.
                default:
                    return "";
            }
        }

        /// <summary>
        /// Gets the result text simmilar to the result
        /// </summary>
        /// <param name="Value">Specifies the target result</param>
        /// <param name="UserInfo">Specifies the user information</param>
        /// <returns>Returns the result text simmilar to the result</returns>
        public static string GetChangePasswordResultText(CChangePasswordResult Value, CUserInfo UserInfo)
        {
            //Variables
            var Text = GetChangePasswordResultText(Value);

            //Check for the special value
            if (Value == CChangePasswordResult.WrongPasswordLength) Text = string.Format(Text, UserInfo.MinimumPasswordLength);
            else if (Value == CChangePasswordResult.RepeatedPassword) Text = string.Format(Text, UserInfo.UnrepeatedPasswordCount);

            //Return the text
            return Text;
        }

        #endregion

        #region Static Helper

        /// <summary>
        /// Gets the required sign with the html tags
        /// </summary>
        /// <param name="Required">Specifies the required level</param>
        /// <param name="HasRequiredExpression">Specifies whether there is a required expression or not</param>
        /// <param name="Text">Specifies the formatting text to use</param>
        /// <returns>Returns the required sign with the hmtl tags</returns>
        public static string GetRequiredSignWithHtmlTags(CRequirementType Required, bool HasRequiredExpression, string Text)
        {
            //Check for required level
            if (Required != 0 || HasRequiredExpression)
            {
                //Variables
                var Color = System.Drawing.Color.Red;
                
                //Check for not required
                if (Required == CRequirementType.NotRequired) Color = System.Drawing.Color.Blue;

                //Return the tags
                return " " + string.Format(Text, Color.ToKnownColor());
            }

            //Return empty string as no requirement
            return "";
        }


        /// <summary>
        /// Checks the default yes no levels
        /// </summary>
        /// <param name="Value">Specifies the default yes no value</param>
        /// <param name="DefaultValue">Specifies the default value</param>
        /// <returns>Returns true if the value assumed as yes</returns>
        public static bool CheckDefaultYesNo(CDefaultYesNo Value, bool DefaultValue)
        {
            // Default counts as yes only when DefaultValue is true; No is always false.
            return Value == CDefaultYesNo.Yes || (Value == CDefaultYesNo.Default && DefaultValue);
        }

        /// <summary>
        /// Calculates the password strength
        /// </summary>
        /// <param name="Password">Specifes the target password</param>
        /// <returns>Returns the calculated password strength</returns>
        public static CPasswordStrength GetPasswordStrength(string Password)
        {
            // Each passed test raises the strength by one step above VeryWeak, up to five steps. A
            // null password throws on Length.
            var Strength = CPasswordStrength.VeryWeak;
            // An empty password is None, which is distinct from VeryWeak.
            if (Password.Length < 1) return CPasswordStrength.None;
            // Lengths 1 to 3 are VeryWeak no matter what characters they contain; lengths 4 and 5
            // start at VeryWeak with no length bonus. For example, "Abcdef12" gains one step each
            // for length 6 or more, a digit, and mixed case, giving VeryWeak + 3.
            if (Password.Length < 4) return CPasswordStrength.VeryWeak;

            //length is above 5 chars
            if (Password.Length >= 6) Strength = (CPasswordStrength) ((int) Strength + 1);
        
            //length is above 12 chars
            if (Password.Length >= 12) Strength = (CPasswordStrength) ((int) Strength + 1);

            //if the password contains one or more numbers
            if (Regex.IsMatch(Password, @"\d+", RegexOptions.ECMAScript)) Strength = (CPasswordStrength) ((int) Strength + 1);

            //if the password has both lowercase and uppercase letters
            if (Regex.IsMatch(Password, @"[a-z]", RegexOptions.ECMAScript) &&
                Regex.IsMatch(Password, @"[A-Z]", RegexOptions.ECMAScript)) Strength = (CPasswordStrength) ((int) Strength + 1);

            //if the password has one or more special characters, symbol
            if (Regex.IsMatch(Password, @".[!,@,#,$,%,^,&,*,?,_,~,-,£,(,)]",
                              RegexOptions.ECMAScript)) Strength = (CPasswordStrength) ((int) Strength + 1);

            //Return the calculated strength
            return Strength;
        }

        #endregion

        #region Static Authentication

        /// <summary>
        /// Sets the credentials of the credentials
        /// </summary>
        /// <param name="Credentials">Specifies the credentials to set</param>
        /// <param name="UserName">Specifies the user name</param>
        /// <param name="Password">Specifies the password</param>
        public static void SetCredentials(ClientCredentials Credentials, string UserName, string Password)
        {
            // This fills the WCF user name credential sent with each call. Both values are stored
            // unchanged.
            Credentials.UserName.UserName = UserName;
            Credentials.UserName.Password = Password;
        }

        #endregion

        #region Static Filter

        /// <summary>
        /// Gets the filter part information from the master
        /// </summary>
        /// <param name="FilterPartNo">Specifies the number of the part used for retrieving the codes</param>
        /// <param name="ProjectInfo">Specifies the project information</param>
        /// <param name="IdentifierMessage">Specifies the message describing the object</param>
        /// <returns>Returns the filter part informatin</returns>
        public static CPartInfo GetFilterPartInfo(CProjectInfo ProjectInfo, int FilterPartNo, string IdentifierMessage)
        {
            //Try to get the part
            var PartInfo = ProjectInfo.Parts.GetByNo(FilterPartNo);

            //Check for part
            if (PartInfo == null) throw new CProjectException("Filtre bölümü bulunamadı !" + Environment.NewLine + IdentifierMessage + Environment.NewLine + "FilterPartNo = " + FilterPartNo);

            //Check for main table
            if (PartInfo.MainTableInfo == null) throw new CProjectException("Filtre bölümünün ana tablosu boş olamaz !" + Environment.NewLine + IdentifierMessage + Environment.NewLine + "FilterPartNo = " + FilterPartNo);

            //Check for table form info
            if (PartInfo.MainTableInfo.ControlInfo.TableFormInfo == null) throw new CProjectException("Filtre bölümünün ana tablosuna ait bölüm penceresi boş olamaz !" + Environment.NewLine + IdentifierMessage + Environment.NewLine + "FilterPartNo = " + FilterPartNo);

            //Return the part information
            return PartInfo;
        }

        #endregion

        #region Static Helper

        /// <summary>
        /// Converts the custom boolean to a boolean
        /// </summary>
        /// <param name="Value">Specifies the target custom boolean to convert</param>
        /// <param name="Default">Specifies the default value</param>
        /// <returns>Retruns the boolean value of the custom boolean</returns>
        public static bool ToBool(CDefaultBoolean Value, bool Default)
        {
            // Only Default uses the supplied default; every other value is true only when it is
            // True.
            return Value == CDefaultBoolean.Default ? Default : Value == CDefaultBoolean.True;
        }


        /// <summary>
        /// Checks the specified access level fullfills the requirements
        /// </summary>
        /// <param name="AccessLevel">Specifies the target access level</param>
        /// <param name="RequiredAccessLevel">Specifies the required access level</param>
        /// <returns>Returns whether the specified access level is accessible or not</returns>
        public static bool IsAccessible(CListAccessLevel AccessLevel, CListAccessLevel RequiredAccessLevel)
        {
            //Compare
            return AccessLevel == RequiredAccessLevel || (AccessLevel <= CListAccessLevel.ViewAdd && RequiredAccessLevel == CListAccessLevel.ViewAdd
                                                          ? true
                                                          : AccessLevel > RequiredAccessLevel
                                                                ? false
                                                                : RequiredAccessLevel == CListAccessLevel.None || RequiredAccessLevel == CListAccessLevel.View ||
                                                                  RequiredAccessLevel == CListAccessLevel.ViewEdit);
        }


        /// <summary>
        /// Specifies whether the specified access level of an authority is the preferred or not comparing to the previous one
        /// </summary>
        /// <param name="AuthorityPriority">Specifies the priority of the authority</param>
        /// <param name="AccessLevel">Specifies the new access level</param>
        /// <param name="PreviousAccessLevel">Specifies the previous access level</param>
        /// <returns>Returns True if the new access level is the preferred one</returns>
        public static bool CompareAccessLevel(CAuthorityPriority AuthorityPriority, int AccessLevel, int PreviousAccessLevel)
        {
            //Check for deny
            if (AuthorityPriority == CAuthorityPriority.LowAuthority)
            {
                //Greater is thresholded, others will not effect below
                return AccessLevel > PreviousAccessLevel;
            }
                
            //Allow

            //Less is thresholded, others will not effect above
            return AccessLevel < PreviousAccessLevel;
        }

        /// <summary>
        /// Specifies whether the specified access level of an authority is the preferred or not comparing to the previous one
        /// </summary>
        /// <param name="AuthorityPriority">Specifies the priority of the authority</param>
        /// <param name="AccessLevel">Specifies the new access level</param>
        /// <param name="PreviousAccessLevel">Specifies the previous access level</param>
        /// <param name="Preferred">Specifies whether the new access level is specified as preferred beside 2 authorities of a group conflicts</param>
        /// <param name="PreviousPreferred">Specifies whether the previous access level is specified as preferred beside 2 authorities of a group conflicts</param>
        /// <param name="Found">Specifies whether the new access level is the first item to compare</param>
        /// <returns>Returns True if the new access level is the preferred one</returns>
        public static bool CompareAccessLevel(CAuthorityPriority AuthorityPriority, int AccessLevel, int PreviousAccessLevel, bool Preferred, bool PreviousPreferred, bool Found = true)
        {
            //Check for inaccessible, none equal, greater + priority(according to priority), preferred(if there are no priorities defined at all)
            return AccessLevel != 0 &&
                   (!Found || CompareAccessLevel(AuthorityPriority, AccessLevel, PreviousAccessLevel) ||
                    (!PreviousPreferred && Preferred)) &&
                   (!PreviousPreferred || Preferred);
        }

        /// <summary>
        /// Specifies whether the specified access level of an authority is the preferred or not comparing to the previous one
        /// </summary>
        /// <param name="AuthorityPriority">Specifies the priority of the authority</param>
        /// <param name="AccessLevel">Specifies the new access level</param>
        /// <param name="PreviousAccessLevel">Specifies the previous access level</param>
        /// <param name="Preferred">Specifies whether the new access level is specified as preferred beside 2 authorities of a group conflicts</param>
        /// <param name="PreviousPreferred">Specifies whether the previous access level is specified as preferred beside 2 authorities of a group conflicts</param>
        /// <param name="Found">Specifies whether the new access level is the first item to compare</param>
        /// <returns>Returns True if the new access level is the preferred one</returns>
        public static bool CompareAccessLevel(CAuthorityPriority AuthorityPriority, CListAccessLevel AccessLevel, CListAccessLevel PreviousAccessLevel, bool Preferred, bool PreviousPreferred, bool Found = true)
        {
            // The list access levels are compared by their numeric enum values, so the enum order
            // defines which level wins. A level of 0 is never preferred.
            return CompareAccessLevel(AuthorityPriority, (int) AccessLevel, (int) PreviousAccessLevel, Preferred, PreviousPreferred, Found);
        }


        /// <summary>
        /// Specifies whether the specified access level of an authority is the preferred or not comparing to the previous one
        /// </summary>
        /// <param name="AuthorityPriority">Specifies the priority of the authority</param>
        /// <param name="AccessLevel">Specifies the new access level</param>
        /// <param name="PreviousAccessLevel">Specifies the previous access level</param>
        /// <param name="Preferred">Specifies whether the new access level is specified as preferred beside 2 authorities of a group conflicts</param>
        /// <param name="PreviousPreferred">Specifies whether the previous access level is specified as preferred beside 2 authorities of a group conflicts</param>
        /// <param name="Found">Specifies whether the new access level is the first item to compare</param>
        /// <returns>Returns True if the new access level is the preferred one</returns>
        public static bool CompareAccessLevel(CAuthorityPriority AuthorityPriority, CFieldAccessLevel AccessLevel, CFieldAccessLevel PreviousAccessLevel, bool Preferred, bool PreviousPreferred, bool Found = true)
        {
            // Field access levels follow the same numeric rule as list access levels.
            return CompareAccessLevel(AuthorityPriority, (int)AccessLevel, (int)PreviousAccessLevel, Preferred, PreviousPreferred, Found);
        }


        /// <summary>
        /// Specifies whether the specified accessible of an authority is the preferred or not comparing to the previous one
        /// </summary>
        /// <param name="AuthorityPriority">Specifies the priority of the authority</param>
        /// <param name="Accessible">Specifies the new accessible</param>
        /// <param name="PreviousAccessible">Specifies the previous accessible</param>
        /// <param name="Preferred">Specifies whether the new accessible is specified as preferred beside 2 authorities of a group conflicts</param>
        /// <param name="PreviousPreferred">Specifies whether the previous accessible is specified as preferred beside 2 authorities of a group conflicts</param>
        /// <param name="Found">Specifies whether the new accessible is the first item to compare</param>
        /// <returns>Returns True if the new accessible is the preferred one</returns>
        public static bool CompareAccessible(CAuthorityPriority AuthorityPriority, CObjectAccessible Accessible, CObjectAccessible PreviousAccessible, bool Preferred, bool PreviousPreferred, bool Found = true)
        {
            // The accessible value is compared numerically through the access level rules, so a
            // value of 0 is never preferred.
            return CompareAccessLevel(AuthorityPriority, (int)Accessible, (int)PreviousAccessible, Preferred, PreviousPreferred, Found);
        }

        /// <summary>
        /// Specifies whether the specified accessible of an authority is the preferred or not comparing to the previous one
        /// </summary>
        /// <param name="AuthorityPriority">Specifies the priority of the authority</param>
        /// <param name="Accessible">Specifies the new accessible</param>
        /// <param name="PreviousAccessible">Specifies the previous accessible</param>
        /// <param name="Preferred">Specifies whether the new accessible is specified as preferred beside 2 authorities of a group conflicts</param>
        /// <param name="PreviousPreferred">Specifies whether the previous accessible is specified as preferred beside 2 authorities of a group conflicts</param>
        /// <param name="Found">Specifies whether the new accessible is the first item to compare</param>
        /// <returns>Returns True if the new accessible is the preferred one</returns>
        public static bool CompareAccessible(CAuthorityPriority AuthorityPriority, CDefaultYesNo Accessible, CDefaultYesNo PreviousAccessible, bool Preferred, bool PreviousPreferred, bool Found = true)
        {
            // CDefaultYesNo is compared numerically as well, so whichever member is 0 is never
            // preferred.
            return CompareAccessLevel(AuthorityPriority, (int) Accessible, (int) PreviousAccessible, Preferred, PreviousPreferred, Found);
        }


        /// <summary>
        /// Returns the console message prefix of the type of the object
        /// </summary>
        /// <param name="Object">Specifies the target object</param>
        /// <returns>Returns the console message prefix containing the type of the object</returns>
        public static string GetTypeNamePrefix(IObjectBase Object) { return Object.GetType().Name + " - "; }

        /// <summary>
        /// Returns the console message prefix of the owner project of the project container
        /// </summary>
        /// <param name="Object">Specifies the target project container</param>
        /// <returns>Returns the console message prefix containing the name of the owner project of the target project container</returns>
        public static string GetProjectNamePrefix(IProjectContainer Object) { return Object.ProjectInfo.Name + " - "; }


        /// <summary>
        /// Gets the console message simmilar to the specified object
        /// </summary>
        /// <param name="Object">Specifies the target object to use in getting the console message</param>
        /// <returns>Returns the console message simmilar to the specified object</returns>
        public static string GetObjectToString(IObjectBase Object)
        {
            //Get the internal string
            var Text = Object.InternalToString();

            //Check for type information requirement
            if (!string.IsNullOrEmpty(Text)) return Object.GetTypeNamePrefix() + Text;

            //Return the overriden version
            return Object.BaseToString();
        }

        #endregion
    }
}
