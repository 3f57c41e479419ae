/*
 * Renders one column definition for a table schema: quoted name, type name, size or precision,
 * nullability and the dialect's auto-increment keyword in the position that dialect expects.
 */
using System;

namespace Framework.Data.Sql
{
    public class CSqlFieldSchema : CSqlCommand
    {
        public string FieldName = "";
        public CSqlDataType DataType = CSqlDataType.Text;
        public int DataSize = 0;
        /// <summary>
        /// Precision and Scale are bytes, so values run 0 to 255; 0 means unspecified.
        /// </summary>
        public byte Precision = 0;
        public byte Scale = 0;
        public bool Nullable = true;
        public bool AutoIncrement = false;

        public CSqlFieldSchema(string FieldName, CSqlDataType DataType, int DataSize, byte Precision, byte Scale, bool Nullable, bool AutoIncrement)
        {
            this.FieldName = FieldName;
            this.DataType = DataType;
            this.DataSize = DataSize;
            this.Precision = Precision;
            this.Scale = Scale;
            this.Nullable = Nullable;
            this.AutoIncrement = AutoIncrement;
        }

        public CSqlFieldSchema(string FieldName, CSqlDataType DataType, int DataSize, byte Precision, byte Scale, bool Nullable) : this(FieldName, DataType, DataSize, Precision, Scale, Nullable, false) { }

        public CSqlFieldSchema(string FieldName, CSqlDataType DataType, int DataSize, byte Precision, byte Scale) : this(FieldName, DataType, DataSize, Precision, Scale, true) { }

        public CSqlFieldSchema(string FieldName, CSqlDataType DataType, int DataSize) : this(FieldName, DataType, DataSize, 0, 0) { }

        public CSqlFieldSchema(string FieldName, CSqlDataType DataType) : this(FieldName, DataType, 0) { }

        public override string ToSql(CDatabaseType DatabaseType)
        {
            string Result = GetQuotedName(FieldName, DatabaseType);

            // MSAccess expresses auto-increment as the COUNTER type itself, so the mapped type
            // name is left out there.
            if (AutoIncrement && DatabaseType == CDatabaseType.MSAccess) Result += " " + GetAutoIncrementSql(DatabaseType);
            else Result += " " + GetSqlDataTypeName(DataType, DatabaseType);
            
            // Text always gets a size, so the default DataSize of 0 renders "(0)"; a Text column
            // sized 50 gets "(50)" after its type name.
            if (DataType == CSqlDataType.Text)
            {
                Result += "(" + DataSize + ")";
            }
            else if (DataType == CSqlDataType.Decimal)
            {
                // Scale is written only with a positive precision: 10 and 2 give "(10, 2)", while
                // precision 0 drops both.
                if (Precision > 0)
                {
                    Result += "(" + Precision;
                    if (Scale > 0) Result += ", " + Scale;
                    Result += ")";
                }
            }

            if (AutoIncrement && DatabaseType == CDatabaseType.MSSqlServer) Result += " " + GetAutoIncrementSql(DatabaseType);

            // Auto-increment columns are forced to NOT NULL even when Nullable is true.
            Result += " " + GetNullableSql(DatabaseType, Nullable && !AutoIncrement);

            // For an auto-increment column Id of an integer type: SQL Server gives "[Id] <type>
            // IDENTITY NOT NULL", Access "[Id] COUNTER NOT NULL", MySql "`Id` <type> NOT NULL
            // AUTO_INCREMENT".
            if (AutoIncrement && DatabaseType == CDatabaseType.MySql) Result += " " + GetAutoIncrementSql(DatabaseType);

            return Result;
        }
    }
}
