/*
 * Builds a group node in a tree of condition items. A group owns a list of child items joined by
 * one logic operator, and it knows its parent group and the condition object at the root. The
 * constructors only set these links on the new group. The static Create methods also attach it,
 * either to the parent's item list or, when there is no parent, to the condition object itself.
 * Position queries are answered by the condition object, and Copy rebuilds the whole subtree under
 * new owners.
 */
namespace Framework.Project.Info
{
    public class CConditionGroupInfo : CBaseConditionItemInfo
    {
        /// <summary>
        /// Created together with the group and exposed without a setter, so Items is never null.
        /// </summary>
        protected CConditionItemInfoList FItems = new CConditionItemInfoList();
        
        public CConditionGroupInfo()
        {
        }

    	/// <summary>
    	/// Main constructor that all the others chain to. It sets Parent but does not add the group
    	/// to Parent's items, so a caller who needs that link must add it or use Create.
    	/// </summary>
    	public CConditionGroupInfo(CConditionInfo ConditionInfo, CConditionGroupInfo Parent, CLogicOperator LogicOperator, params CBaseConditionItemInfo[] Items)
            : this()
    	{
            this.ConditionInfo = ConditionInfo;
            this.Parent = Parent;
            this.Items.LogicOperator = LogicOperator;
            if (Items != null)
                this.Items.AddRange(Items);
            // Hands the initial children to the condition object; this is skipped when either the
            // condition object or the children are null.
            if (ConditionInfo != null && Items != null)
                ConditionInfo.SetConditionInfo(Items);
        }
        
    	public CConditionGroupInfo(CConditionInfo ConditionInfo, CConditionGroupInfo Parent)
            : this(ConditionInfo, Parent, CLogicOperator.And, new CBaseConditionItemInfo[] {} )
    	{
    	}

        public CConditionGroupInfo(CConditionGroupInfo Parent, CLogicOperator LogicOperator, params CBaseConditionItemInfo[] Items)
            : this(null, Parent, LogicOperator, Items)
        {
        }

        public CConditionGroupInfo(CConditionGroupInfo Parent)
            : this(null, Parent)
        {
        }
        
        public CConditionGroupInfo(CLogicOperator LogicOperator, params CBaseConditionItemInfo[] Items)
            : this(null, null, LogicOperator, Items)
        {
        }

        public CConditionGroupInfo(params CBaseConditionItemInfo[] Items)
            : this(CLogicOperator.And, Items)
        {
        }

        /// <summary>
        /// When Parent is null the group is added to ConditionInfo directly, so ConditionInfo must
        /// then be non-null or the call throws NullReferenceException.
        /// </summary>
        public static CConditionGroupInfo Create(CConditionInfo ConditionInfo, CConditionGroupInfo Parent, CLogicOperator LogicOperator, params CBaseConditionItemInfo[] Items)
        {
        	CConditionGroupInfo Result = new CConditionGroupInfo(ConditionInfo, Parent, LogicOperator, Items);
        	if (Parent != null)
        		Parent.Items.Add(Result);
        	else	
        		ConditionInfo.Add(Result);
        	return Result;
        }

        public static CConditionGroupInfo Create(CConditionInfo ConditionInfo, CConditionGroupInfo Parent)
        {
        	return Create(ConditionInfo, Parent, CLogicOperator.And, new CBaseConditionItemInfo[] {});
        }

        public static CConditionGroupInfo Create(CConditionInfo ConditionInfo, CLogicOperator LogicOperator)
        {
            return Create(ConditionInfo, null, LogicOperator, new CBaseConditionItemInfo[] { });
        }

        public static CConditionGroupInfo Create(CConditionInfo ConditionInfo)
        {
            // The cast makes the null select the Parent overload rather than the params Items
            // overload.
            return Create(ConditionInfo, (CConditionGroupInfo)null);
        }

        public static CConditionGroupInfo Create(CConditionInfo ConditionInfo, CLogicOperator LogicOperator, params CBaseConditionItemInfo[] Items)
        {
            return Create(ConditionInfo, null, LogicOperator, Items);
        }

        public static CConditionGroupInfo Create(CConditionInfo ConditionInfo, params CBaseConditionItemInfo[] Items)
        {
            return Create(ConditionInfo, CLogicOperator.And, Items);
        }

        public CConditionItemInfoList Items
        {
            get { return FItems; }
        }

        /// <summary>
        /// Index, LeftIndex and TopIndex are all computed by the condition object, so ConditionInfo
        /// must be set before any of them is read.
        /// </summary>
        public int Index
        {
            get { return ConditionInfo.GetIndex(this); }
        }

        public int LeftIndex
        {
            get { return ConditionInfo.GetLeftIndex(this); }
        }

        public int TopIndex
        {
            get { return ConditionInfo.GetTopIndex(this); }
        }

        public void Remove()
        {
        	ConditionInfo.RemoveItem(this);
        }
        
        public override CBaseConditionItemInfo Copy(CConditionInfo ConditionInfo, CConditionGroupInfo Parent)
        {
            return CopyTo(new CConditionGroupInfo(), ConditionInfo, Parent);
        }

        /// <summary>
        /// Value's existing children are cleared first. Each child is then copied with Value as its
        /// parent, so the new subtree points only to the new group and condition object, never back
        /// to the source.
        /// </summary>
        public CConditionGroupInfo CopyTo(CConditionGroupInfo Value, CConditionInfo ConditionInfo, CConditionGroupInfo Parent)
        {
            Value.ConditionInfo = ConditionInfo;
            Value.Parent = Parent;
            Value.No = No;
            Value.Items.LogicOperator = Items.LogicOperator;
            Value.Items.Active = Items.Active;
            Value.Items.Clear();
            foreach (CBaseConditionItemInfo Item in Items)
                Value.Items.Add(Item.Copy(ConditionInfo, Value));
            return Value;
        }

    }
}
