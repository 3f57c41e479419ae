/*
 * Describes an expression attached to a table, together with when it runs, an error type and a
 * multilingual error message. It loads from a data row, copies itself onto another table, and
 * turns its expression into a script method whose name is built from the type, table and
 * expression names. Most members reach through TableInfo, so it must be set before they are used.
 */
using System;
using System.Data;
using System.Windows.Forms;

using Framework.Utils;
using Framework.Globalization;
using Framework.Data;

namespace Framework.Project.Info
{
	public class CTableExpressionInfo : CNamedObject, IFieldRelatedObject
	{
		protected CTableInfo FTableInfo = null;
		/// <summary>
		/// Timing starts as OnSaveAndOnUpdate and the expression as the shared
		/// CExpressionInfo.Empty until it is loaded or assigned.
		/// </summary>
		protected CTableExpressionTime FExpressionTime = CTableExpressionTime.OnSaveAndOnUpdate;
		protected CExpressionInfo FExpression = CExpressionInfo.Empty;
		protected CErrorType FErrorType = CErrorType.Default;
		/// <summary>
		/// Each instance gets its own text object, so Copy can write into it without touching the
		/// source.
		/// </summary>
		protected CMultiCulturalText FCulturalErrorMessages = new CMultiCulturalText();

		public const string ExpressionName = "Expression";

		#region Конструкторы
		public CTableExpressionInfo()
			: base()
		{
		}

		public CTableExpressionInfo(CTableInfo TableInfo)
			: this()
		{
			this.TableInfo = TableInfo;
		}
		#endregion Конструкторы

		#region CTableInfo TableInfo
		public CTableInfo TableInfo
		{
			get { return FTableInfo; }
			set { FTableInfo = value; }
		}
		#endregion CTableInfo TableInfo

		#region CTableExpressionTime ExpressionTime
		public CTableExpressionTime ExpressionTime
		{
			get { return FExpressionTime; }
			set { FExpressionTime = value; }
		}
		#endregion CTableExpressionTime ExpressionTime

		#region CExpressionInfo Expression
		public CExpressionInfo Expression
		{
			get { return FExpression; }
			set { FExpression = value; }
		}
		#endregion CExpressionInfo Expression

		#region bool HasExpression
		public bool HasExpression
		{
			get { return CExpressionInfo.HasExpression(Expression); }
		}
		#endregion bool HasExpression

		#region CMultiCulturalText CulturalErrorMessages
		public CMultiCulturalText CulturalErrorMessages
		{
			get { return FCulturalErrorMessages; }
			set { FCulturalErrorMessages = value; }
		}
		#endregion CMultiCulturalText CulturalErrorMessages

		#region CErrorType ErrorType
		public CErrorType ErrorType
		{
			get { return FErrorType; }
			set { FErrorType = value; }
		}
		#endregion CErrorType ErrorType

		#region MessageBoxIcon MessageBoxIcon
		public MessageBoxIcon MessageBoxIcon
		{
			// The icon is derived from ErrorType by CProjectInfoHelper and is not stored.
			get { return CProjectInfoHelper.GetMessageBoxIcon(ErrorType); }
		}
		#endregion MessageBoxIcon MessageBoxIcon

		#region string ErrorMassage
		public string ErrorMessage
		{
			get { return CulturalErrorMessages.CurrentCultureText.Value; }
		}
		#endregion string ErrorMassage

		#region string ExpressionMethodName
		/// <summary>
		/// e.g. table Orders and expression Check1 give
		/// CTableExpressionInfo_Orders_Check1_Expression before CorrectMethodName.
		/// </summary>
		public string ExpressionMethodName
		{
			get { return CScriptHelper.CorrectMethodName(GetType().Name + "_" + TableInfo.Name + "_" + Name + "_Expression"); }
		}
		#endregion string ExpressionMethodName

		#region string GetScript
		public string GetScript()
		{
			// No expression yields an empty string; otherwise the converted body is wrapped as a
			// method of that name and ends with a newline.
			if (HasExpression)
				return TableInfo.ProjectInfo.GetMethodScript(ExpressionMethodName, CScriptHelper.ConvertScript(TableInfo.ProjectInfo, this, CScriptType.TableExpression, Expression.Expression)) + Environment.NewLine;
			else
				return "";
		}
		#endregion string GetScript

		#region GetFields
		public CFieldInfoList GetFields()
		{
			return TableInfo.Fields;
		}
		#endregion GetFields

		#region Copy
		/// <summary>
		/// Keeps the number, name, timing and error type, copies the expression through
		/// CopyIfNotNullOrEmpty, and puts the message Value into the new instance's own text
		/// object.
		/// </summary>
		public CTableExpressionInfo Copy(CTableInfo TableInfo)
		{
			CTableExpressionInfo vResult = new CTableExpressionInfo(TableInfo);
			vResult.No = No;
			vResult.Name = Name;
			vResult.ExpressionTime = ExpressionTime;
			vResult.Expression = CExpressionInfo.CopyIfNotNullOrEmpty(Expression, null);
			vResult.ErrorType = ErrorType;
			vResult.CulturalErrorMessages.Value = CulturalErrorMessages.Value;
			return vResult;
		}
		#endregion Copy

		#region LoadFromRow
		public override void LoadFromRow(DataRowView RowView)
		{
			base.LoadFromRow(RowView);
			// The ExpressionTime and ErrorType columns are read as byte before the enum cast, so
			// they must hold byte values.
			No = (int)RowView["ExpressionNo"];
			Name = (string)RowView["ExpressionName"];
			ExpressionTime = (CTableExpressionTime)(byte)RowView["ExpressionTime"];
			// Needs TableInfo set and Name already read above, because ExpressionMethodName is
			// built from both.
			Expression = CExpressionInfo.GetExpressionInfo(TableInfo, (string)RowView[ExpressionName], ExpressionMethodName);

			ErrorType = (CErrorType)(byte)RowView["ErrorType"];
			CulturalErrorMessages.Value = (string)RowView["ErrorMessage"];
		}
		#endregion LoadFromRow
	}
}
