/*
 * Describes a database trigger: the table it belongs to, its command text and the previous names
 * it inherits from its renameable base. Every Copy and CopyTo overload ends in CopyTo(TableInfo,
 * Value), which copies base state first and then the trigger's own fields. Load only loads the
 * previous-name list.
 */
using System;
using System.Collections.Generic;
using Framework.Utils;

namespace Framework.Project.Info
{
	public class CTriggerInfo : CReNameableObject, ICommandObject, ILoadableObject
	{
		protected CTableInfo FTableInfo = null;

		protected string FCommand = "";

		public CTriggerInfo() : base() {}
		public CTriggerInfo(CTableInfo TableInfo) : this()
		{
			this.TableInfo = TableInfo;
		}

		/// <summary>Table containing the trigger</summary>
		public CTableInfo TableInfo
		{
			get { return FTableInfo; }
			set { FTableInfo = value; }
		}

		/// <summary>Command text</summary>
		public string Command
		{
			get { return FCommand; }
			set { FCommand = value; }
		}

		/// <summary>
		/// When a table is set, its name goes in front of the trigger's name, joined by the project
		/// helper; without a table the bare name is returned.
		/// </summary>
		public override string InternalToString()
		{
			if (TableInfo != null)
				return CProjectInfoHelper.JoinObjectNames(TableInfo.InternalToString(), base.InternalToString());
			else
				return base.InternalToString();
		}

		public void Load()
		{
			PreviousNames.Load();
		}

		public CTriggerInfo CopyTo(CTableInfo TableInfo, CTriggerInfo Value)
		{
			base.CopyTo(Value);
			Value.TableInfo = TableInfo;
			Value.Command = Command;
			// The target's list is cleared before AddRange, so its previous names are replaced
			// rather than appended to.
			Value.PreviousNames.Clear();
			Value.PreviousNames.AddRange(PreviousNames);
			return Value;
		}

		/// <summary>
		/// Keeps the source trigger's table, so the copy belongs to the same table.
		/// </summary>
		public CTriggerInfo CopyTo(CTriggerInfo Value)
		{
			return CopyTo(TableInfo, Value);
		}

		/// <summary>
		/// Passing a different table clones the trigger onto that table.
		/// </summary>
		public CTriggerInfo Copy(CTableInfo TableInfo)
		{
			return CopyTo(TableInfo, new CTriggerInfo());
		}

		public CTriggerInfo Copy()
		{
			return Copy(TableInfo);
		}
	}
}
