/*
 * Pairs a field from a field list with a sort direction, which defaults to ascending. Copying
 * rebinds the field by name in a target list and throws if no field of that name is found. As a
 * result, copies only work between lists that share field names. LoadFromRow looks up the field
 * number in Fields first, then in Fields.RealFields, and in the second case maps the result back
 * to the same-named entry in Fields.
 */
#region Usings

using System;
using System.Data;

using Framework.Utils;

#endregion Usings

namespace Framework.Project.Info
{
    #region COrderedFieldInfo

    public class COrderedFieldInfo : CObjectBase
    {
        #region Constructors, Destructors, Initializers

            public COrderedFieldInfo()
                : base()
            {
            }

            /// <summary>
            /// Only the list is set here, and FieldInfo stays null until LoadFromRow or a copy
            /// fills it.
            /// </summary>
            public COrderedFieldInfo( CFieldInfoList Fields )
                : this()
            {
                this.Fields = Fields;
            }

            public COrderedFieldInfo( CFieldInfo FieldInfo, COrderType OrderType )
                : this()
            {
                this.FieldInfo = FieldInfo;
                this.OrderType = OrderType;
            }

        #endregion Constructors, Destructors, Initializers

        #region Properties

            #region FFields
                
                protected CFieldInfoList FFields = null;
                public CFieldInfoList Fields
                {
	                get
	                {
		                return FFields;
	                }
	                set
	                {
		                FFields = value;
	                }
                }

            #endregion FFields
            
            #region FFieldInfo

                protected CFieldInfo FFieldInfo = null;
                public CFieldInfo FieldInfo
                {
                    get
                    {
                        return FFieldInfo;
                    }
                    set
                    {
                        FFieldInfo = value;
                    }
                }
	
            #endregion FFieldInfo

            #region FOrderType

                protected COrderType FOrderType = COrderType.Ascending;
                public COrderType OrderType
                {
                    get
                    {
                        return FOrderType;
                    }
                    set
                    {
                        FOrderType = value;
                    }
                }
	
            #endregion FOrderType

        #endregion Properties

        #region Methods

            #region InternalToString

                public override string InternalToString()
                {
                    // Uses the field's text when a field is bound, and the base text otherwise.
                    if ( FieldInfo != null )
                        return FieldInfo.InternalToString();

                    return base.InternalToString();
                }

            #endregion InternalToString

            #region CopyTo

                public COrderedFieldInfo CopyTo( CFieldInfoList Fields, COrderedFieldInfo Value )
                {
                    Value.Fields = Fields;
                    // FieldInfo must be non-null on the source, because the lookup uses its Name.
                    // The target list is indexed by name and returns null when the name is
                    // missing.
                    Value.FieldInfo = Fields[FieldInfo.Name];
                    if ( Value.FieldInfo == null )
                        throw new CProjectException( "Sıralanmış alan kopyalanırken hata oluştu, sıralanmış alana ait alan listede bulunamadı !" + Environment.NewLine + FieldInfo.GetIdentifierMessage() );
                    // The direction is copied only after the field is resolved, so a failed lookup
                    // leaves the target's OrderType untouched.
                    Value.OrderType = OrderType;

                    return Value;
                }

                public COrderedFieldInfo CopyTo( COrderedFieldInfo Value )
                {
                    // Copies into the same list this instance already uses, so the field resolves
                    // to its same-named entry there.
                    return CopyTo( Fields, Value );
                }

                public COrderedFieldInfo Copy( CFieldInfoList Fields )
                {
                    return CopyTo( Fields, new COrderedFieldInfo() );
                }

                public COrderedFieldInfo Copy()
                {
                    // The copy shares this instance's list and binds to the same-named field in
                    // it.
                    return Copy( Fields );
                }

            #endregion CopyTo

            #region LoadFromRow

                public void LoadFromRow( DataRowView RowView )
                {
                    // Fields must be set before this is called, for example through the list
                    // constructor.
                    FieldInfo = Fields.GetByNo( (int)RowView["FieldNo"] );
                    if ( FieldInfo == null )
                    {
                        // This covers a number that belongs to a real field rather than to an
                        // entry in Fields. The real field is then swapped for the entry in Fields
                        // with the same name, which may itself be null.
                        FieldInfo = Fields.RealFields.GetByNo( (int)RowView["FieldNo"] );
                        if ( FieldInfo != null )
                            FieldInfo = Fields[FieldInfo.Name];
                    }
                    // An empty list never throws, so FieldInfo can stay null. The message takes
                    // its owner details from the first field.
                    if ( FieldInfo == null && Fields.Count > 0 )
                        throw new CProjectException( "Sıralanmış alana ait alan bulunamadı !" + Environment.NewLine + Fields[0].Owner.GetIdentifierMessage() + Environment.NewLine + "FieldNo = " + RowView["FieldNo"] );

                    // The column is unboxed as a byte before it is converted to the enum, so a
                    // column of another integer type throws.
                    OrderType = (COrderType)(byte)RowView["OrderType"];
                }

            #endregion LoadFromRow

        #endregion Methods
    }

    #endregion COrderedFieldInfo
}
