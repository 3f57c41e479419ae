using System;

namespace Framework.Data.Sql
{
	/// <summary>
	/// Predefined database access objects.
	/// </summary>
	public enum CDatabaseType
	{
        /// <summary>
        /// Microsoft SQL Server.
        /// </summary>
		MSSqlServer = 0,
        /// <summary>
        /// Microsoft Access.
        /// </summary>
		MSAccess = 1,
        /// <summary>
        /// MySql.
        /// </summary>
		MySql = 2,
	}

	/// <summary>
	/// Aggregate functions
	/// </summary>
	public enum CSqlAggregateFunction
	{
        /// <summary>
        /// SUM
        /// </summary>
		Sum = 0,
        /// <summary>
        /// SUM DISTINCT
        /// </summary>
		SumDistinct = 1,
        /// <summary>
        /// AVG
        /// </summary>
		Average = 2,
        /// <summary>
        /// AVG DISTINCT
        /// </summary>
        AverageDistinct = 3,
        /// <summary>
        /// COUNT
        /// </summary>
		Count = 4,
        /// <summary>
        /// COUNT DISTINCT
        /// </summary>
		CountDistinct = 5,
        /// <summary>
        /// COUNT_ROW
        /// </summary>
		CountRow = 6,
        /// <summary>
        /// COUNT_BIG
        /// </summary>
		CountBig = 7,
        /// <summary>
        /// COUNT_BIG DISTINCT
        /// </summary>
		CountBigDistinct = 8,
        /// <summary>
        /// COUNT_BIG_ROW
        /// </summary>
		CountBigRow = 9,
        /// <summary>
        /// MAX
        /// </summary>
		Max = 10,
        /// <summary>
        /// MIN
        /// </summary>
		Min = 11,
        /// <summary>
        /// STDEV
        /// </summary>
		StDev = 12,
        /// <summary>
        /// STDEV_P
        /// </summary>
		StDevP = 13,
        /// <summary>
        /// VAR
        /// </summary>
		Var = 14,
        /// <summary>
        /// VAR_P
        /// </summary>
		VarP = 15,
        /// <summary>
        /// CHECKSUM
        /// </summary>
		CheckSum = 16,
        /// <summary>
        /// CHECKSUM_ROW
        /// </summary>
		CheckSumRow = 17,
        /// <summary>
        /// CHECKSUM_AGG
        /// </summary>
		CheckSumAgg = 18,
        /// <summary>
        /// CHECKSUM_AGG DISTINCT
        /// </summary>
        CheckSumAggDistinct = 19,
        /// <summary>
        /// BINARY_CHECKSUM
        /// </summary>
        BinaryCheckSum = 20,
        /// <summary>
        /// BINARY_CHECKSUM_ROW
        /// </summary>
        BinaryCheckSumRow = 21,
        /// <summary>
        /// GROUPING
        /// </summary>
        Grouping = 22
	}


	/// <summary>
	/// Arithmetic operators
	/// </summary>
	public enum CSqlArithmeticOperator
	{
        /// <summary>
        /// +
        /// </summary>
		Add = 0,
        /// <summary>
        /// -
        /// </summary>
		Subtract = 1,
        /// <summary>
        /// *
        /// </summary>
		Multiply = 2,
        /// <summary>
        /// /
        /// </summary>
		Divide = 3
	}


	/// <summary>
	/// Comparison operators
	/// </summary>
	public enum CSqlCompareOperator
	{
        /// <summary>
        /// =
        /// </summary>
		Equal = 0,
        /// <summary>
        /// !=
        /// </summary>
		NotEqual = 1,
        /// <summary>
        /// &lt;
        /// </summary>
		Less = 2,
        /// <summary>
        /// &lt;=
        /// </summary>
		LessEqual = 3,
        /// <summary>
        /// &gt;
        /// </summary>
		Great = 4,
        /// <summary>
        /// &gt;=
        /// </summary>
		GreatEqual = 5,
        /// <summary>
        /// IS NULL
        /// </summary>
		IsNull = 6,
        /// <summary>
        /// IS NOT NULL
        /// </summary>
		IsNotNull = 7,
        /// <summary>
        /// Like
        /// </summary>
		Like = 8,
        /// <summary>
        /// Not Like
        /// </summary>
		NotLike = 9,
        /// <summary>
        /// BETWEEN ... AND ...
        /// </summary>
		Between = 10,
        /// <summary>
        /// NOT BETWEEN ... AND ...
        /// </summary>
		NotBetween = 11,
        /// <summary>
        /// IN (...)
        /// </summary>
		InList = 12,
        /// <summary>
        /// NOT IN (...)
        /// </summary>
		NotInList = 13,
	}


	/// <summary>
	/// Data types
	/// </summary>
	public enum CSqlDataType
	{
        /// <summary>
        /// Variable length alphanumeric string data up to maximum of 255 characters.
        /// </summary>
		Text = 0,
        /// <summary>
        /// Integer data from 0 to 255.
        /// </summary>
		Byte = 1,
        /// <summary>
        /// Integer data from -32,768 to 32,767.
        /// </summary>
		Short = 2,
        /// <summary>
        /// Integer data from -2,147,483,648 to 2,147,483,647.
        /// </summary>
		Int = 3,
        /// <summary>
        /// Long integer data.
        /// </summary>
		Long = 4,
        /// <summary>
        /// Single-precision floating-point data with magnitude range -3.4 x 10^38 through 
        /// 3.4 x 10^38 and precision of approximately 7 significant digits.
        /// </summary>
		Float = 5,
        /// <summary>
        /// Double-precision floating-point data with magnitude range of -1.797 x 10^308 
        /// through 1.797 x 10^308 and precision of approximately 15 significant digits.
        /// </summary>
		Double = 6,
        /// <summary>
        /// A fixed precision and scale numeric data value.
        /// </summary>
		Decimal = 7,
        /// <summary>
        /// Currency data.
        /// </summary>
		Currency = 8,
        /// <summary>
        /// Valid date/time value ranging from 1/1/100 to 12/31/9999.
        /// </summary>
		Date = 9,
        /// <summary>
        /// Valid date/time value ranging from 1/1/100 to 12/31/9999.
        /// </summary>
		Time = 10,
        /// <summary>
        /// Valid date/time value ranging from 1/1/100 to 12/31/9999.
        /// </summary>
		DateTime = 11,
        /// <summary>
        /// A zero or non-zero value.
        /// </summary>
		Bool = 12,
        /// <summary>
        /// Memo is a 0 to 1.2 gigabyte text textor or a 0 to 1.2 gigabyte image.
        /// </summary>
		Memo = 13,
        /// <summary>
        /// Possible use for OLE object. Ranges from 0 to 1.2 gigabytes.
        /// </summary>
		Image = 14,
        /// <summary>
        /// Use for a binary text 0 to 1.2 gigabytes
        /// </summary>
		Binary = 15,
        /// <summary>
        /// GUID data.
        /// </summary>
		Guid = 16
	}


	/// <summary>
	/// Foreign key rules.
	/// </summary>
	public enum CSqlForeignKeyRule
	{
        /// <summary>
        /// No action.
        /// </summary>
		NoAction = 0,
        /// <summary>
        /// Cascade.
        /// </summary>
		Cascade = 1,
        /// <summary>
        /// Set to NULL.
        /// </summary>
		SetNull = 2,
        /// <summary>
        /// Set to default constraint value.
        /// </summary>
		SetDefault = 3
	}


	/// <summary>
	/// Summary type.
	/// </summary>
	public enum CSqlGroupSummaryType
	{
        /// <summary>
        /// No summarization.
        /// </summary>
		None = 0,
        /// <summary>
        /// WITH ROLLUP
        /// </summary>
		Rollup = 1,
        /// <summary>
        /// WITH CUBE
        /// </summary>
		Cube = 2	
	}


    /// <summary>
    /// Index types.
    /// </summary>
    public enum CSqlIndexType
    {
        /// <summary>
        /// Just a plain index.
        /// </summary>
        Index = 0,
        /// <summary>
        /// Unique index.
        /// </summary>
        UniqueIndex = 1,
        /// <summary>
        /// Unique constraint + unique index.
        /// </summary>
        UniqueConstraint = 2,
        /// <summary>
        /// Primary key + unique index + unique constraint
        /// </summary>
        PrimaryKey = 3
    }


    /// <summary>
    /// Join operator.
    /// </summary>
    public enum CSqlJoinOperator
    {
        /// <summary>
        /// =
        /// </summary>
        Equal = 0,
        /// <summary>
        /// !=
        /// </summary>
        NotEqual = 1,
        /// <summary>
        /// &lt;
        /// </summary>
        Less = 2,
        /// <summary>
        /// &lt;=
        /// </summary>
        LessEqual = 3,
        /// <summary>
        /// &gt;
        /// </summary>
        Great = 4,
        /// <summary>
        /// &gt;=
        /// </summary>
        GreatEqual = 5
    }

    /// <summary>
    /// Specifies the type (called the join operator) of join operation to use.
    /// </summary>
    public enum CSqlJoinType
    {
        /// <summary>
        /// Inner join.
        /// </summary>
        Inner = 0,
        /// <summary>
        /// Full outer join.
        /// </summary>
        FullOuter = 1,
        /// <summary>
        /// Left outer join.
        /// </summary>
        LeftOuter = 2,
        /// <summary>
        /// Right outer join.
        /// </summary>
        RightOuter = 3
    }


    /// <summary>
    /// Logical operator for multiple conditions.
    /// </summary>
    public enum CSqlLogicOperator
    {
        /// <summary>
        /// Logical and.
        /// </summary>
        And = 0,
        /// <summary>
        /// Logical or.
        /// </summary>
        Or = 1,
        /// <summary>
        /// Logical and not.
        /// </summary>
        NotAnd = 2,
        /// <summary>
        /// Logical or not
        /// </summary>
        NotOr = 3
    }

	/// <summary>
	/// Field ordering.
	/// </summary>
	public enum CSqlOrderType
	{
        /// <summary>
        /// ASC.
        /// </summary>
		Ascending = 0,
        /// <summary>
        /// DESC.
        /// </summary>
		Descending = 1
	}


    /// <summary>
    /// Procedure type.
    /// </summary>
    public enum CSqlProcedureType
    {
        /// <summary>
        /// Store procedure.
        /// </summary>
        Procedure = 0,
        /// <summary>
        /// Function.
        /// </summary>
        Function = 1
    }


    /// <summary>
    /// SQL record selection
    /// </summary>
    public enum CSqlRecordSelectionType
    {
        /// <summary>
        /// ALL
        /// </summary>
        All = 0,
        /// <summary>
        /// DISTINCT
        /// </summary>
        Distinct = 1,
        /// <summary>
        /// DISTINCT ROW
        /// </summary>
        DistinctRow = 2
    }

	/// <summary>
	/// Record selection.
	/// </summary>
	public enum CSqlRecordTopSelectionType
	{
        /// <summary>
        /// No selection.
        /// </summary>
		None = 0,
        /// <summary>
        /// An unit amount.
        /// </summary>
		Unit = 1,
        /// <summary>
        /// % of amount.
        /// </summary>
		Percent = 2	
	}


    /// <summary>
    /// SQL record union type.
    /// </summary>
    public enum CSqlUnionType
    {
        /// <summary>
        /// UNION
        /// </summary>
        Union = 0,
        /// <summary>
        /// UNION ALL
        /// </summary>
        UnionAll = 1
    }
}
