/*
 * Models one relation within a CObjectRelationInfoList and owns a list of relation items. The
 * items are filled through an OnLoadItems handler passed in at construction, and Load hands off to
 * that list. Owner, Index and the part-relation checks all read through the containing list, so
 * ObjectRelations must be set before they are used. When the owner is a CPartTableInfo, relations
 * past those of the underlying table count as part relations, and their numbers are shifted down
 * by the table's highest relation number. Copy builds a deep copy attached to another list, and
 * LoadFromRow reads the number and explanation from a data row.
 */
#region Usings

using System;
using Framework.Utils;
using System.Data;

#endregion Usings

namespace Framework.Project.Info
{
    #region CObjectRelationInfo

    public class CObjectRelationInfo : CExplanationedObject, ILoadableObject
    {
        #region Constructors, Destructors, Initializers

            public CObjectRelationInfo()
                : base()
            {
            }

            public CObjectRelationInfo(CObjectRelationInfoList ObjectRelations, EventHandler OnLoadItems)
                : this()
            {
                this.ObjectRelations = ObjectRelations;
                // The handler is stored on the item list rather than on this object, so Items.Load
                // and copies made by Copy both reach it through Items.OnLoadItems.
                Items.OnLoadItems = OnLoadItems;
            }

            public CObjectRelationInfo(CObjectRelationInfoList ObjectRelations)
                : this(ObjectRelations, null)
            {
            }

        #endregion Constructors, Destructors, Initializers

        #region Properties

            #region Owner

                public CDataObjectInfo Owner
                {
                    get
                    {
                        // A relation not yet placed in a list has no owner, so callers get null
                        // instead of an exception.
                        if (ObjectRelations != null)
                            return ObjectRelations.Owner;
                        else
                            return null;
                    }
                }

            #endregion Owner

            #region FObjectRelations

                protected CObjectRelationInfoList FObjectRelations = null;
                public CObjectRelationInfoList ObjectRelations
                {
                    get
                    {
                        return FObjectRelations;
                    }
                    set
                    {
                        FObjectRelations = value;
                    }
                }

            #endregion FObjectRelations
        
            #region FItems

                protected CObjectRelationItemInfoList FItems = new CObjectRelationItemInfoList();
                public CObjectRelationItemInfoList Items
                {
                    get
                    {
                        return FItems;
                    }
                }

            #endregion FItems

            #region Index

                public int Index
                {
                    get
                    {
                        // ObjectRelations must not be null here, and -1 comes back if this
                        // instance is not in the list.
                        return ObjectRelations.IndexOf(this);
                    }
                }

            #endregion Index

            #region IsPartObjectRelation

                public bool IsPartObjectRelation
                {
                    get
                    {
                        // True when the owner is a part table and either it does not use the real
                        // relations at all, or this relation sits past the end of the table's
                        // relations. Example: the table has 3 relations (indices 0 to 2) and
                        // UseRealObjectRelations is true, so index 3 is a part relation and index
                        // 2 is not.
                        return ( Owner is CPartTableInfo && ( !( Owner as CPartTableInfo ).UseRealObjectRelations || Index > ( Owner as CPartTableInfo ).TableInfo.ObjectRelations.Count - 1 ) );
                    }
                }

            #endregion IsPartObjectRelation

            #region RealRelationNo
                
                public int RealRelationNo
                {
                    get
                    {
                        // Part relations are numbered after the table's relations, so the table's
                        // largest number is subtracted. Example: No is 7 and the table's maximum
                        // is 5, giving 2. For other relations No is returned unchanged.
                        return No - ( IsPartObjectRelation ? ( Owner as CPartTableInfo ).TableInfo.ObjectRelations.GetMaxNumber() : 0 );
                    }
                }

            #endregion RealRelationNo

        #endregion Properties

        #region Methods

            #region IsAllRelationControlTypeIsNoControl

                public bool IsAllRelationControlTypeIsNoControl()
                {
                    foreach ( CObjectRelationItemInfo ObjectRelationItemInfo in Items )
                    {
                        // Stops at the first item with any other control type. An empty item list
                        // gives true.
                        if ( ObjectRelationItemInfo.RelationControlType != CRelationControlType.NoControl )
                            return false;
                    }

                    return true;
                }

            #endregion IsAllRelationControlTypeIsNoControl

            #region GetScript

                public string GetScript()
                {
                    string Script = "";

                    // Item scripts are joined in list order with no separator. An empty list
                    // yields an empty string.
                    foreach ( CObjectRelationItemInfo ObjectRelationItemInfo in Items )
                        Script += ObjectRelationItemInfo.GetScript();

                    return Script;
                }

            #endregion GetScript

            #region InternalToString

                public override string InternalToString()
                {
	                // Without an owner only the explanation is shown. Otherwise the result is the
	                // owner's text, then " ~ ", then the explanation in parentheses.
	                if ( Owner != null )
		                return String.Join( " ~ ", new string[] { Owner.InternalToString(), "(" + Explanation + ")" } );

                    return Explanation;
                }

            #endregion InternalToString
            
            #region Copy

                public CObjectRelationInfo Copy(CObjectRelationInfoList ObjectRelations)
                {
                    // The copy keeps the same load handler but is attached to the given list.
                    CObjectRelationInfo Value = new CObjectRelationInfo(ObjectRelations, Items.OnLoadItems);
                    CopyTo(Value);

                    // The copy's items come from this object rather than from a load, so its list
                    // is marked loaded before the copied items are added.
                    Value.Items.Loaded = true;

                    foreach ( CObjectRelationItemInfo ObjectRelationItemInfo in Items )
                        Value.Items.Add(ObjectRelationItemInfo.Copy(Value));

                    return Value;
                }

            #endregion Copy
            
            #region Load, Clear

                public void Load()
                {
                    Items.Load();
                }

                public void Clear()
                {
	                Items.Clear();
                }

            #endregion Load, Clear
            
            #region LoadFromRow
                
                public override void LoadFromRow( DataRowView RowView )
                {
	                // Direct casts throw if the column is DBNull or holds a different type.
	                No = (int)RowView["ObjectRelationNo"];
	                CulturalExplanations.Value = (string)RowView["Explanation"];
                }

                #endregion LoadFromRow

        #endregion Methods
    }

    #endregion CObjectRelationInfo
}
