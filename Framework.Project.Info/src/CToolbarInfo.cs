/*
 * Base description of a toolbar that shows an arrival tree, holding its docking side, row
 * placement and visibility along with its name, number, caption and explanation. By default a
 * toolbar is visible, docked at the top and starts a new row. LoadFromRow fills these values from
 * a data row, and GetUniqueName builds a key from the type, the name and the tree.
 */
using System;
using System.Data;
using Framework;
using Framework.Utils;
using Framework.Data;

namespace Framework.Project.Info
{
/*
' Class CToolbarInfo<TArrivalTree, TObjectType>
'
' Created: 08.08.2011
*/

public class CToolbarInfo<TArrivalTree, TObjectType> : CExplanationedObject
	where TArrivalTree : CArrivalTreeInfo<TObjectType>
{
	#region Members
protected TArrivalTree FArrivalTreeInfo = default(TArrivalTree);
protected CBarDockStyle FDockStyle = CBarDockStyle.Top;
protected Boolean FNewRow = true;
protected Boolean FWholeRow = false;
protected Boolean FVisible = true;
	#endregion Members

	#region Constructors
public CToolbarInfo() : base() { }
	#endregion Constructors

	#region Properties
public TArrivalTree ArrivalTreeInfo
{
	get { return FArrivalTreeInfo; }
	set { FArrivalTreeInfo = value; }
}

public CBarDockStyle DockStyle
{
	get { return FDockStyle; }
	set { FDockStyle = value; }
}

public Boolean NewRow
{
	get { return FNewRow; }
	set { FNewRow = value; }
}

public Boolean WholeRow
{
	get { return FWholeRow; }
	set { FWholeRow = value; }
}

public Boolean Visible
{
	get { return FVisible; }
	set { FVisible = value; }
}
	#endregion Properties

	#region Methods
public override String GetUniqueName()
{
	// Needs ArrivalTreeInfo to be set. For example, a CPartFormToolbarInfo named Main yields
	// "CPartFormToolbarInfo_Main_" followed by the tree's unique name.
	return GetType().Name + "_" + Name + "_" + ArrivalTreeInfo.GetUniqueName();
}
	#endregion Methods

	#region Standard Methods
/// <summary>
/// Columns are read with direct casts, so a DBNull in any of them throws InvalidCastException.
/// DockStyle must be stored as a byte, since it is unboxed as Byte before conversion to
/// CBarDockStyle.
/// </summary>
public override void LoadFromRow(DataRowView RowView)
{
	base.LoadFromRow(RowView);
	No = (Int32)RowView["ToolbarNo"];
	Name = (String)RowView["ToolbarName"];
	CulturalCaptions.Value = (String)RowView["Caption"];
	CulturalExplanations.Value = (String)RowView["Explanation"];
	DockStyle = (CBarDockStyle)(Byte)RowView["DockStyle"];
	NewRow = (Boolean)RowView["NewRow"];
	WholeRow = (Boolean)RowView["WholeRow"];
	Visible = (Boolean)RowView["Visible"];
}
	#endregion Standard Methods
}

}
