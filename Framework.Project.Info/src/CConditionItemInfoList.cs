/*
 * Holds a tree of condition entries. Each entry is either a single condition item or a group whose
 * Items is another list of this type; every list has one logic operator and an Active switch. Most
 * methods walk the tree recursively in depth-first order: lookups by name, field or number,
 * aggregate filtering, renumbering, counting, collecting used fields and building display text.
 * Item numbers and group numbers are separate sequences, so ResetNumbers renumbers both after the
 * tree has been edited.
 */
using Framework.Utils;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Framework.Project.Info
{
	public class CConditionItemInfoList : CList<CBaseConditionItemInfo>
	{

		#region Private Variable

		protected CLogicOperator FLogicOperator = CLogicOperator.And;
		protected bool FActive = true;

		#endregion

		#region Constructor & Destructor

		public CConditionItemInfoList()
			: base()
		{
		}

		#endregion

		#region property

		public CLogicOperator LogicOperator
		{
			get
			{
				return FLogicOperator;
			}
			set
			{
				FLogicOperator = value;
			}
		}
		
		public bool Active
		{
			get
			{
				return FActive;
			}
			set
			{
				FActive = value;
			}
		}

		#endregion

		#region Public Method

		/// <summary>
		/// Collects every matching item at any depth, in depth-first order, comparing names with
		/// CUtils.InvariantCompare.
		/// </summary>
		public CConditionItemInfo[] GetByName(string Name)
		{
			List<CConditionItemInfo> Result = new List<CConditionItemInfo>();
			foreach (CBaseConditionItemInfo i in this)
				if (i is CConditionItemInfo)
				{
					if (CUtils.InvariantCompare(i.Name, Name))
						Result.Add(i as CConditionItemInfo);
				}
				else
					if (i is CConditionGroupInfo)
						Result.AddRange(((CConditionGroupInfo)i).Items.GetByName(Name));
			return Result.ToArray();
		}

		public CConditionItemInfo[] GetByFieldInfo(CFieldInfo FieldInfo)
		{
			List<CConditionItemInfo> Result = new List<CConditionItemInfo>();
			foreach (CBaseConditionItemInfo i in this)
				if (i is CConditionItemInfo)
				{
					// Uses the static object.Equals, so two nulls count as equal: passing null
					// returns the items that have no field.
					if (Equals(((CConditionItemInfo)i).FieldInfo, FieldInfo))
						Result.Add(i as CConditionItemInfo);
				}
				else
					if (i is CConditionGroupInfo)
						Result.AddRange(((CConditionGroupInfo)i).Items.GetByFieldInfo(FieldInfo));
			return Result.ToArray();
		}

		public CConditionItemInfo[] GetByFieldName(string FieldName)
		{
			List<CConditionItemInfo> Result = new List<CConditionItemInfo>();
			foreach (CBaseConditionItemInfo i in this)
				if (i is CConditionItemInfo)
				{
					// Items without a field are skipped before their field name is read.
					if (((CConditionItemInfo)i).FieldInfo != null)
						if (CUtils.InvariantCompare(((CConditionItemInfo)i).FieldInfo.Name, FieldName))
							Result.Add(i as CConditionItemInfo);
				}
				else
					if (i is CConditionGroupInfo)
						Result.AddRange(((CConditionGroupInfo)i).Items.GetByFieldName(FieldName));
			return Result.ToArray();
		}

		/// <summary>
		/// Returns the first item with this number found depth-first, or null. Group numbers are
		/// not searched, because they form a separate sequence.
		/// </summary>
		public CConditionItemInfo GetByNo(int No)
		{
			foreach (CBaseConditionItemInfo i in this)
				if (i is CConditionItemInfo)
				{
					if (i.No == No)
						return i as CConditionItemInfo;
				}
				else
					if (i is CConditionGroupInfo)
					{
						CConditionItemInfo Result = ((CConditionGroupInfo)i).Items.GetByNo(No);
						if (Result != null)
							return Result;
					}
			return null;
		}

		public CConditionItemInfo GetFirstAggregateFieldItem()
		{
			foreach (CBaseConditionItemInfo i in this)
				if (i is CConditionItemInfo)
				{
					CConditionItemInfo Item = (CConditionItemInfo)i;
					if (Item.FieldInfo != null)
						if (Item.FieldInfo.AggregateInfo != null)
							return Item;
				}
				else
				{
					CConditionItemInfo Result = ((CConditionGroupInfo)i).Items.GetFirstAggregateFieldItem();
					if (Result != null)
						return Result;
				}
			return null;
		}

		/// <summary>
		/// Walks backwards so that RemoveAt does not shift entries still to be visited. With
		/// Aggregate true, items whose field has aggregate info are removed; with false, items that
		/// have no field or no aggregate info are removed. Groups themselves are never removed
		/// here, only filtered, even when they end up empty.
		/// </summary>
		public void RemoveAggregateFieldItems(bool Aggregate)
		{
			for (int i = Count - 1; i >= 0; i--)
				if (this[i] is CConditionItemInfo)
				{
					CConditionItemInfo Item = this[i] as CConditionItemInfo;
					if ((Aggregate && Item.FieldInfo != null && Item.FieldInfo.AggregateInfo != null) || (!Aggregate && (Item.FieldInfo == null || Item.FieldInfo.AggregateInfo == null)))
						RemoveAt(i);
				}
				else
					(this[i] as CConditionGroupInfo).Items.RemoveAggregateFieldItems(Aggregate);
		}

		public void RemoveAggregateFieldItems()
		{
			RemoveAggregateFieldItems(true);
		}

		public void RemoveNotAggregateFieldItems()
		{
			RemoveAggregateFieldItems(false);
		}

		/// <summary>
		/// Returns the first non-null field found depth-first, or null.
		/// </summary>
		public CFieldInfo GetFirstField()
		{
			CFieldInfo Result = null;
			foreach (CBaseConditionItemInfo i in this)
				if (i is CConditionItemInfo)
				{
					if (((CConditionItemInfo)i).FieldInfo != null)
						return ((CConditionItemInfo)i).FieldInfo;
				}
				else
				{
					Result = ((CConditionGroupInfo)i).Items.GetFirstField();
					if (Result != null)
						return Result;
				}
			return Result;
		}

		/// <summary>
		/// Returns 0 for an empty tree; groups contribute only the item numbers inside them.
		/// </summary>
		public int GetMaxItemNo()
		{
			int Result = 0;
			foreach (CBaseConditionItemInfo i in this)
				if (i is CConditionItemInfo)
				{
					if (((CConditionItemInfo)i).No > Result)
						Result = ((CConditionItemInfo)i).No;
				}
				else
				{
					int CurMax = ((CConditionGroupInfo)i).Items.GetMaxItemNo();
					if (CurMax > Result)
						Result = CurMax;
				}
			return Result;
		}

		/// <summary>
		/// Considers only group numbers, including those of nested groups; returns 0 when there are
		/// none.
		/// </summary>
		public int GetMaxGroupNo()
		{
			int Result = 0;
			foreach (CBaseConditionItemInfo i in this)
				if (i is CConditionGroupInfo)
				{
					if (((CConditionGroupInfo)i).No > Result)
						Result = ((CConditionGroupInfo)i).No;
					int CurMax = ((CConditionGroupInfo)i).Items.GetMaxGroupNo();
					if (CurMax > Result)
						Result = CurMax;
				}
			return Result;
		}

		public void ResetItemNumbers()
		{
			int LastItemNo = 0;
			ResetItemNumbers(ref LastItemNo);
		}

		/// <summary>
		/// LastItemNo carries the counter across nested lists so that numbering stays continuous.
		/// For example, [item, group[item, item], item] gets 1, 2, 3, 4, and LastItemNo ends as 4.
		/// </summary>
		public void ResetItemNumbers(ref int LastItemNo)
		{
			foreach (CBaseConditionItemInfo i in this)
				if (i is CConditionItemInfo)
					((CConditionItemInfo)i).No = ++LastItemNo;
				else
					((CConditionGroupInfo)i).Items.ResetItemNumbers(ref LastItemNo);
		}

		public void ResetGroupNumbers()
		{
			int LastGroupNo = 0;
			ResetGroupNumbers(ref LastGroupNo);
		}

		/// <summary>
		/// A group takes its number before its children do, so [group[group], group] is numbered 1,
		/// 2, 3.
		/// </summary>
		public void ResetGroupNumbers(ref int LastGroupNo)
		{
			foreach (CBaseConditionItemInfo i in this)
				if (i is CConditionGroupInfo)
				{
					CConditionGroupInfo GroupInfo = i as CConditionGroupInfo;
					GroupInfo.No = ++LastGroupNo;
					GroupInfo.Items.ResetGroupNumbers(ref LastGroupNo);
				}
		}

		public void ResetNumbers()
		{
			ResetItemNumbers();
			ResetGroupNumbers();
		}

		public int GetAllCount()
		{
			int Result = 0;
			return GetAllCount(ref Result);
		}

		/// <summary>
		/// Counts entries at every level, including the group entries themselves: [item,
		/// group[item, item]] gives 2 + 2 = 4.
		/// </summary>
		public int GetAllCount(ref int Counter)
		{
			Counter += Count;
			foreach (CBaseConditionItemInfo i in this)
				if (i is CConditionGroupInfo)
					((CConditionGroupInfo)i).Items.GetAllCount(ref Counter);
			return Counter;
		}

		/// <summary>
		/// Adds, without duplicates, each field referenced by items whether active or not. This
		/// covers the item's own field, the compared field for field comparisons, and names split
		/// out of expression values. Fields is changed in place and also returned.
		/// </summary>
		public CFieldInfoList FillUsedFields(CFieldInfoList Fields)
		{
			foreach (CBaseConditionItemInfo i in this)
				if (i is CConditionItemInfo)
				{
					CConditionItemInfo Item = i as CConditionItemInfo;
					if (Item.FieldInfo != null)
						if (Fields.IndexOf(Item.FieldInfo) == -1)
							Fields.Add(Item.FieldInfo);
					if (Item.ItemType == CConditionItemType.FieldComparison)
					{
						if (Item.Value is CFieldInfo)
							if (Fields.IndexOf((CFieldInfo)Item.Value) == -1)
								Fields.Add((CFieldInfo)Item.Value);
					}
					else
						if ((Item.ItemType == CConditionItemType.Expression || Item.ItemType == CConditionItemType.ValueExpression) && Item.Value != null)
						{
							foreach (string s in CUtils.SplitExpression(Item.Value.ToString()))
							{
								// Expression names are resolved against the owner of the
								// condition's first field, so a condition with no fields throws.
								if (Item.ConditionInfo.Fields.Count == 0)
									throw new CProjectException("There is no field in condition info !");
								CFieldInfo FieldInfo = Item.ConditionInfo.Fields[0].Owner.Fields[s];
								// Names that do not resolve to a field of that owner are ignored.
								if (FieldInfo != null)
									Fields.AddIfNotContains(FieldInfo);
							}
						}
				}
				else
					(i as CConditionGroupInfo).Items.FillUsedFields(Fields);
			return Fields;
		}

		public CFieldInfoList GetUsedFields()
		{
			return FillUsedFields(new CFieldInfoList());
		}

		/// <summary>
		/// True only when this list is active and holds at least one active item, either directly
		/// or inside a usable nested group; an empty list is never usable.
		/// </summary>
		public bool IsUsable()
		{
			if (!Active)
				return false;
			else
			{
				foreach (CBaseConditionItemInfo i in this)
					if (i is CConditionItemInfo)
					{
						if (((CConditionItemInfo)i).Active)
							return true;
					}
					else
						if (((CConditionGroupInfo)i).Items.IsUsable())
							return true;

				return false;
			}
		}

		/// <summary>
		/// Joins the texts of active items and usable groups with the positive form of this list's
		/// operator. A negative operator then wraps the whole result as the not text followed by
		/// "(...)". For example, items a and b give "a op b".
		/// </summary>
		public string GetDisplayText()
		{
			if (!IsUsable())
				return "";
			else
			{
				string Result = "";
				foreach (CBaseConditionItemInfo i in this)
				{
					string Temp = "";
					if (i is CConditionItemInfo)
					{
						CConditionItemInfo Item = i as CConditionItemInfo;
						if (!Item.Active)
							continue;
						Temp = Item.GetDisplayText();
					}
					else
					{
						CConditionGroupInfo Group = i as CConditionGroupInfo;
						if (!Group.Items.IsUsable())
							continue;
						Temp = Group.Items.GetDisplayText();
						// A group with a negative operator already comes back wrapped by its own
						// call, so only groups with a positive operator are parenthesized here.
						if (!CConditionInfo.IsNegativeLogicOperator(Group.Items.LogicOperator))
							Temp = "(" + Temp + ")";
					}
					// The separator goes only between pieces, so there is none before the first
					// piece.
					if (Result != "")
						Result += " " + CConditionInfo.LogicOperatorTexts[(int)CConditionInfo.GetPositiveLogicOperator(LogicOperator)] + " ";
					Result += Temp;
				}

				if (CConditionInfo.IsNegativeLogicOperator(LogicOperator))
					Result = CConditionInfo.NotOperatorText + " (" + Result + ")";

				return Result;
			}
		}

		#endregion

	}

}
