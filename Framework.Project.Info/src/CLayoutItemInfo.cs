/*
 * Base for form layout items: it holds geometry, caption placement, visibility and lazily created
 * option objects, and links each item to its parent group. The owning form is found through the
 * parent group's Owner, or through the item's own Owner when it is a root group. From that form
 * the item builds script method names, and GetScript emits one generated method for each
 * expression set on its Extension. Items marked for user customization, directly or through a
 * parent group, produce no script.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using Framework.Utils;
using Framework.Globalization;
using Framework.Data;

namespace Framework.Project.Info
{
	public abstract class CLayoutItemInfo : CNamedObject, IFieldRelatedObject
	{
		/// <summary>
		/// Suffixes appended to ExpressionMethodNamePrefix to name the generated method for each
		/// kind of expression.
		/// </summary>
		public const string CaptionExpressionName = "CaptionExpression";
		public const string EnabledExpressionName = "EnabledExpression";
		public const string VisibleExpressionName = "VisibleExpression";
		public const string CaptionVisibleExpressionName = "CaptionVisibleExpression";

		/// <summary>
		/// The parent's name and reference are stored separately, and each setter changes only its
		/// own field.
		/// </summary>
		protected string FParentName = "";
		protected CLayoutGroupInfo FParent = null;
		protected bool FInCustomizationForm = false;

		protected Size FSize;
		protected Size FMinSize;
		protected Size FMaxSize;
		protected Size FTextSize;
		protected Point FLocation;
		protected Padding FPadding;
		protected Padding FSpacing;
		protected bool FTextVisible = true;
		protected int FImageIndex = -1;
		protected int FTextToControlDistance = 5;
		protected CLayoutTextLocation FTextLocation = CLayoutTextLocation.Default;
		protected CLayoutSizeConstraintsType FSizeConstraintsType = CLayoutSizeConstraintsType.Default;
		protected CLayoutVisibility FVisibility = CLayoutVisibility.Always;

		protected CLayoutItemTooltipOptions FOptionsToolTip = null;
		protected CLayoutItemAppearanceOptions FAppearanceItemCaption = null;
		protected CLayoutItemExtension FExtension = null;

		protected CLayoutItemInfo()
		{
		}

		/// <summary>
		/// Reading captions creates the Extension on first access, so this getter does not depend
		/// on Extension having been set.
		/// </summary>
		public override CMultiCulturalText CulturalCaptions
		{
			get { return Extension.CulturalText; }
		}

		#region string ParentName
		public string ParentName
		{
			get { return FParentName; }
			set { FParentName = value; }
		}
		#endregion

		#region CLayoutGroupInfo Parent
		public CLayoutGroupInfo Parent
		{
			get { return FParent; }
			set { FParent = value; }
		}
		#endregion

		#region bool InCustomizationForm
		public bool InCustomizationForm //показывает, что это элемент пользовательской разметки и его следует сохранять в пользовательских настройках
		{
			get { return FInCustomizationForm; }
			set { FInCustomizationForm = value; }
		}
		#endregion

		#region bool InCustomizationFormWithParent
		/// <summary>
		/// True when this item is marked or when its parent reports true, so a mark on a group
		/// carries down to the items inside it; an item without a parent checks only its own flag.
		/// </summary>
		public virtual bool InCustomizationFormWithParent
		{
			get { return InCustomizationForm || Parent != null && Parent.InCustomizationFormWithParent; }
		}
		#endregion

		#region Size Size
		public Size Size
		{
			get { return FSize; }
			set { FSize = value; }
		}
		#endregion

		#region Size MinSize
		public Size MinSize
		{
			get { return FMinSize; }
			set { FMinSize = value; }
		}
		#endregion

		#region Size MaxSize
		public Size MaxSize
		{
			get { return FMaxSize; }
			set { FMaxSize = value; }
		}
		#endregion

		#region Size TextSize
		public Size TextSize
		{
			get { return FTextSize; }
			set { FTextSize = value; }
		}
		#endregion

		#region Point Location
		public Point Location
		{
			get { return FLocation; }
			set { FLocation = value; }
		}
		#endregion

		#region Padding Padding
		public Padding Padding
		{
			get { return FPadding; }
			set { FPadding = value; }
		}
		#endregion

		#region Padding Spacing
		public Padding Spacing
		{
			get { return FSpacing; }
			set { FSpacing = value; }
		}
		#endregion

		#region bool TextVisible
		public bool TextVisible
		{
			get { return FTextVisible; }
			set { FTextVisible = value; }
		}
		#endregion

		#region int ImageIndex
		public int ImageIndex
		{
			get { return FImageIndex; }
			set { FImageIndex = value; }
		}
		#endregion

		#region int TextToControlDistance
		public int TextToControlDistance
		{
			get { return FTextToControlDistance; }
			set { FTextToControlDistance = value; }
		}
		#endregion

		#region CLayoutTextLocation TextLocation
		public CLayoutTextLocation TextLocation
		{
			get { return FTextLocation; }
			set { FTextLocation = value; }
		}
		#endregion

		#region CLayoutSizeConstraintsType SizeConstraintsType
		public CLayoutSizeConstraintsType SizeConstraintsType
		{
			get { return FSizeConstraintsType; }
			set { FSizeConstraintsType = value; }
		}
		#endregion

		#region CLayoutVisibility Visibility
		public CLayoutVisibility Visibility
		{
			get { return FVisibility; }
			set { FVisibility = value; }
		}
		#endregion

		#region CLayoutItemTooltipOptions OptionsToolTip
		/// <summary>
		/// Created on first read and then kept; with no setter, callers change the returned object
		/// in place.
		/// </summary>
		public CLayoutItemTooltipOptions OptionsToolTip
		{
			get
			{
				if (FOptionsToolTip == null) FOptionsToolTip = new CLayoutItemTooltipOptions();
				return FOptionsToolTip;
			}
		}
		#endregion

		#region CLayoutItemAppearanceOptions AppearanceItemCaption
		public CLayoutItemAppearanceOptions AppearanceItemCaption
		{
			get
			{
				if (FAppearanceItemCaption == null) FAppearanceItemCaption = new CLayoutItemAppearanceOptions();
				return FAppearanceItemCaption;
			}
		}
		#endregion

		#region CLayoutItemExtension Extension
		/// <summary>
		/// Created on first read like the option objects above; CulturalCaptions and GetScript both
		/// go through it.
		/// </summary>
		public CLayoutItemExtension Extension
		{
			get
			{
				if (FExtension == null) FExtension = new CLayoutItemExtension();
				return FExtension;
			}
		}
		#endregion

		#region int Left
		public int Left
		{
			get { return Location.X; }
		}
		#endregion

		#region int Top
		public int Top
		{
			get { return Location.Y; }
		}
		#endregion

		#region int Right
		/// <summary>
		/// Right and Bottom lie one past the last pixel: X 10 and width 50 give Right 60.
		/// </summary>
		public int Right
		{
			get { return Location.X + Size.Width; }
		}
		#endregion

		#region int Bottom
		public int Bottom
		{
			get { return Location.Y + Size.Height; }
		}
		#endregion

		#region int Width
		public int Width
		{
			get { return Size.Width; }
		}
		#endregion

		#region int Height
		public int Height
		{
			get { return Size.Height; }
		}
		#endregion

		#region CPartFormInfo FormInfo
		/// <summary>
		/// A child item uses its parent group's Owner, and a group with no parent uses its own
		/// Owner. Any other case, including a child whose direct parent has no Owner, gives null;
		/// the members below dereference FormInfo, so they need the item to sit in an owned group.
		/// </summary>
		public CPartFormInfo FormInfo
		{
			get
			{
				if (Parent != null && Parent.Owner != null)
					return Parent.Owner.FormInfo;
				else if (Parent == null && this is CLayoutGroupInfo && (this as CLayoutGroupInfo).Owner != null)
					return (this as CLayoutGroupInfo).Owner.FormInfo;
				else
					return null;
			}
		}
		#endregion

		#region string ExpressionMethodNamePrefix
		/// <summary>
		/// Joins the type name, form name and item name with underscores, keeps a trailing
		/// underscore for the suffix, and passes the result through CorrectMethodName; e.g. type
		/// CLayoutControlItemInfo, form Orders and item Item1 give
		/// CLayoutControlItemInfo_Orders_Item1_ before correction.
		/// </summary>
		public string ExpressionMethodNamePrefix
		{
			get { return CScriptHelper.CorrectMethodName(GetType().Name + "_" + FormInfo.Name + "_" + Name + "_"); }
		}
		#endregion

		#region string CaptionExpressionMethodName
		/// <summary>
		/// Each name below is the prefix plus its constant, e.g.
		/// CLayoutControlItemInfo_Orders_Item1_CaptionExpression when correction leaves the prefix
		/// unchanged.
		/// </summary>
		public string CaptionExpressionMethodName
		{
			get { return ExpressionMethodNamePrefix + CaptionExpressionName; }
		}
		#endregion

		#region string EnabledExpressionMethodName
		public string EnabledExpressionMethodName
		{
			get { return ExpressionMethodNamePrefix + EnabledExpressionName; }
		}
		#endregion

		#region string VisibleExpressionMethodName
		public string VisibleExpressionMethodName
		{
			get { return ExpressionMethodNamePrefix + VisibleExpressionName; }
		}
		#endregion

		#region string CaptionVisibleExpressionMethodName
		public string CaptionVisibleExpressionMethodName
		{
			get { return ExpressionMethodNamePrefix + CaptionVisibleExpressionName; }
		}
		#endregion

		#region string GetScript()
		/// <summary>
		/// Builds one method for each expression present, always in the order caption, enabled,
		/// visible, caption-visible, each followed by a newline. Each body comes from
		/// CScriptHelper.ConvertScript with the matching script type and is wrapped by the
		/// project's GetMethodScript under the name above. With no expressions, or for
		/// customization items, the result is an empty string.
		/// </summary>
		public string GetScript()
		{
			string vResult = "";
			if (!InCustomizationFormWithParent && Extension != null)
			{
				if (Extension.HasCaptionExpression) vResult = vResult + FormInfo.ProjectInfo.GetMethodScript(CaptionExpressionMethodName, CScriptHelper.ConvertScript(FormInfo.ProjectInfo, this, CScriptType.LayoutItemCaptionExpression, Extension.CaptionExpression.Expression)) + Environment.NewLine;
				if (Extension.HasEnabledExpression) vResult = vResult + FormInfo.ProjectInfo.GetMethodScript(EnabledExpressionMethodName, CScriptHelper.ConvertScript(FormInfo.ProjectInfo, this, CScriptType.LayoutItemEnabledExpression, Extension.EnabledExpression.Expression)) + Environment.NewLine;
				if (Extension.HasVisibleExpression) vResult = vResult + FormInfo.ProjectInfo.GetMethodScript(VisibleExpressionMethodName, CScriptHelper.ConvertScript(FormInfo.ProjectInfo, this, CScriptType.LayoutItemVisibleExpression, Extension.VisibleExpression.Expression)) + Environment.NewLine;
				if (Extension.HasCaptionVisibleExpression) vResult = vResult + FormInfo.ProjectInfo.GetMethodScript(CaptionVisibleExpressionMethodName, CScriptHelper.ConvertScript(FormInfo.ProjectInfo, this, CScriptType.LayoutItemCaptionVisibleExpression, Extension.CaptionVisibleExpression.Expression)) + Environment.NewLine;
			}
			return vResult;
		}
		#endregion

		#region CFieldInfoList GetFields
		/// <summary>
		/// Returns the fields of the owning form's part table, so FormInfo must not be null.
		/// </summary>
		public CFieldInfoList GetFields()
		{
			return FormInfo.PartTableInfo.Fields;
		}
		#endregion
	}
}
