/*
 * Describes one field of a data object at design time. This covers how it is stored, its
 * validation limits, how it is displayed and edited, and the script expressions behind its
 * computed, default, empty, limit, read-only, visible and required values. Settings arrive through
 * the constructors, the property setters or LoadFromRow, which reads a DataRowView and resolves
 * referenced numbers against lists on the owner's project. Relation data (object relations, source
 * relations, selection properties and dependencies) is worked out lazily from
 * Owner.ObjectRelations and the project's tables, cached behind Loaded flags, and reset by the
 * Clear methods. GetScript and PrepareExpressionMethods turn the expressions into named script
 * methods, and GetAccessLevel merges a user's group rights into one access level for the field.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Xml.Serialization;
using Framework.Data;
using Framework.Globalization;
using Framework.Project.Info;
using Framework.Project.Info.Security;
using Framework.Utils;
namespace Framework.Project.Info
{
/// <summary>
/// Many members need Owner to be set: the expression method names, GetScript,
/// PrepareExpressionMethods, LoadFromRow and the identifier methods all read through it. The
/// relation getters instead skip loading and return their cached or default values when Owner is
/// null.
/// </summary>
public class CFieldInfo : CReNameableObject, IImagedObject, IFieldRelatedObject, ILoadableObject
{
public const string ChooseButtonID = "Choose";
public const string CancelButtonID = "Cancel";
public const string OpenButtonID = "Open";
/// <summary>
/// Each expression name is used twice. It is the suffix appended to ExpressionMethodNamePrefix to
/// name the generated script method, and it is the column name LoadFromRow reads that expression's
/// text from.
/// </summary>
public const string DefaultValueExpressionName = "DefaultValueExpression";
public const string EmptyValueExpressionName = "EmptyValueExpression";
public const string ExpressionName = "Expression";
public const string LimitedExpressionName = "LimitedExpression";
public const string MaxValueExpressionName = "MaxValueExpression";
public const string MinValueExpressionName = "MinValueExpression";
public const string ReadOnlyExpressionName = "ReadOnlyExpression";
public const string RequiredExpressionName = "RequiredExpression";
public const string VisibleExpressionName = "VisibleExpression";
/// <summary>
/// No constructor sets the owner, so it must be assigned before any member that reaches through it
/// is used.
/// </summary>
protected CDataObjectInfo FOwner = null;
protected CGroupInfo FGroupInfo = null;
protected CDataType FDataType = CDataType.Text;
protected int FDataSize = 0;
protected byte FPrecision = 0;
protected byte FScale = 0;
protected bool FNullable = false;
protected bool FUpdatable = true;
protected bool FCopyable = true;
protected bool FAutoIncrement = false;
protected bool FVirtualAutoIncrement = false;
protected int FVirtualAutoIncrementStartValue = 0;
protected bool FUnique = false;
protected bool FVisual = false;
protected bool FSelected = true;
protected bool FGrouped = false;
protected CFieldAggregateInfo FAggregateInfo = null;
protected object FEmptyValue = null;
protected object FDefaultValue = null;
protected bool FIdentity = false;
protected bool FLimited = false;
protected double FMaxValue = 0;
protected double FMinValue = 0;
protected bool FSaveableAsDefault = false;
protected bool FCollectedChangeable = false;
/// <summary>
/// A non-null constant list changes behaviour in several places. It makes IsDefaultEditor and
/// IsWebDefaultEditor false, turns off IsRightAligned, and is what GetConstantValue and
/// GetConstantValues read from.
/// </summary>
protected CConstantInfo FConstantInfo = null;
protected bool FReadOnly = false;
protected bool FVisible = true;
protected CRequirementType FRequired = CRequirementType.NotRequired;
/// <summary>
/// Every expression field starts as CExpressionInfo.Empty rather than null. The matching Has*
/// property asks CExpressionInfo.HasExpression whether there is real content.
/// </summary>
protected CExpressionInfo FEmptyValueExpression = CExpressionInfo.Empty;
protected CExpressionInfo FDefaultValueExpression = CExpressionInfo.Empty;
protected CExpressionInfo FLimitedExpression = CExpressionInfo.Empty;
protected CExpressionInfo FMaxValueExpression = CExpressionInfo.Empty;
protected CExpressionInfo FMinValueExpression = CExpressionInfo.Empty;
protected CExpressionInfo FExpression = CExpressionInfo.Empty;
protected CExpressionInfo FReadOnlyExpression = CExpressionInfo.Empty;
protected CExpressionInfo FVisibleExpression = CExpressionInfo.Empty;
protected CExpressionInfo FRequiredExpression = CExpressionInfo.Empty;
protected string FSqlExpression = "";
protected bool FRecordList = true;
protected bool FFind = true;
protected bool FFilter = true;
protected bool FTextFind = true;
protected bool FTextFilter = true;
protected CCharacterSetInfo FCharacterSet = null;
protected string FEditMask = "";
protected string FDisplayFormat = "";
protected string FEditFormat = "";
protected CRegularExpressionInfo FRegularExpressionInfo = null;
protected CAppearanceStyleInfo FStyleInfo = null;
protected CAppearanceStyleInfo FFocusedStyleInfo = null;
protected CAppearanceStyleInfo FReadOnlyStyleInfo = null;
protected CFixedStyle FFixed = CFixedStyle.None;
/// <summary>
/// Zero means derive the width from the data type and size. The value -1 marks a zero-width field.
/// GetDisplayWidth applies both rules.
/// </summary>
protected int FDisplayWidth = 0;
protected int FRowIndex = 0;
protected int FRowCount = 0;
protected CSummaryItemType FSummaryType = CSummaryItemType.None;
/// <summary>
/// Both culture-aware texts are created here and exposed without setters. CopyTo therefore copies
/// their Value into the target's own instances instead of replacing them.
/// </summary>
protected CMultiCulturalText FCulturalSummaryDisplayFormats = new CMultiCulturalText();
protected CSummaryItemType FGroupSummaryType = CSummaryItemType.None;
protected CMultiCulturalText FCulturalGroupSummaryDisplayFormats = new CMultiCulturalText();
protected CImageInfo FImageInfo = null;
protected bool FDefaultEditor = true;
protected CEditorType FEditorType = CEditorType.TextEdit;
protected CEditorInfo FEditorInfo = null;
/// <summary>
/// Each editor property list stays null when the matching row column holds an empty string.
/// LoadFromRow otherwise parses that column with CProjectInfoHelper.GetPropertyValues.
/// </summary>
protected List<CPropertyValue> FEditorProperties = null;
protected bool FRecordListDefaultEditor = true;
protected CEditorType FRecordListEditorType = CEditorType.TextEdit;
protected CEditorInfo FRecordListEditorInfo = null;
protected List<CPropertyValue> FRecordListEditorProperties = null;
protected bool FWebDefaultEditor = true;
protected CWebEditorType FWebEditorType = CWebEditorType.TextEdit;
protected CEditorInfo FWebEditorInfo = null;
protected List<CPropertyValue> FWebEditorProperties = null;
protected bool FWebRecordListDefaultEditor = true;
protected CWebEditorType FWebRecordListEditorType = CWebEditorType.TextEdit;
protected CEditorInfo FWebRecordListEditorInfo = null;
protected List<CPropertyValue> FWebRecordListEditorProperties = null;
protected bool FShowCaption = true;
protected bool FCaptionCustomizable = true;
protected bool FCreateEditor = true;
protected bool FRecordListCreateEditor = true;
protected CRelationSelectionMethod FSelectionMethod = CRelationSelectionMethod.List;
protected bool FCanChoose = false;
protected bool FCanCancel = false;
protected bool FCanOpen = false;
protected bool FSelectOnlyRequiredFields = false;
protected bool FUseAsSelectionFilter = false;
/// <summary>
/// The two relation lists and Dependencies are created on first access, each with a loader
/// callback. The single relations and the selection properties are filled on first read under the
/// owner's relation lock.
/// </summary>
protected CObjectRelationInfoList FObjectRelations = null;
protected CObjectRelationInfoList FObjectRelationsByFieldSelection = null;
protected CObjectRelationInfo FObjectRelation = null;
protected CObjectRelationInfo FSourceObjectRelation = null;
protected CObjectRelationInfo FMainSourceObjectRelation = null;
protected CAutoLoadList<object> FDependencies = null;
/// <summary>
/// A flag is set once its Load method has run, even when the lookup found nothing, so a null result
/// is cached as well. The Clear methods reset the flags so the next read reloads.
/// </summary>
protected bool ObjectRelationLoaded = false;
protected bool SourceObjectRelationLoaded = false;
protected bool MainSourceObjectRelationLoaded = false;
protected bool ObjectRelationPropertiesLoaded = false;
/// <summary>
/// Leaves every member at its field initializer. Copy uses this before CopyTo overwrites the
/// values.
/// </summary>
public CFieldInfo()
: base()
{
}
/// <summary>
/// This is the full constructor that the shorter overloads chain into. Omitted arguments become
/// Explanation "", DataSize 0, ReadOnly false, Visible true, Nullable true and AutoIncrement false.
/// Through the overloads Nullable therefore defaults to true, while FNullable alone starts false.
/// </summary>
public CFieldInfo(int No, string Name, string Caption, string Explanation, CDataType DataType, int DataSize, bool ReadOnly, bool Visible, bool Nullable, bool AutoIncrement)
: this()
{
this.No = No;
this.Name = Name;
// Caption and explanation are stored through the Value of the culture-aware text collections
// inherited from the base class.
CulturalCaptions.Value = Caption;
CulturalExplanations.Value = Explanation;
this.DataType = DataType;
this.DataSize = DataSize;
this.ReadOnly = ReadOnly;
this.Visible = Visible;
this.Nullable = Nullable;
this.AutoIncrement = AutoIncrement;
}
public CFieldInfo(int No, string Name, string Caption, CDataType DataType, int DataSize, bool ReadOnly, bool Visible, bool Nullable, bool AutoIncrement)
: this(No, Name, Caption, "", DataType, DataSize, ReadOnly, Visible, Nullable, AutoIncrement)
{
}
public CFieldInfo(int No, string Name, string Caption, string Explanation, CDataType DataType, int DataSize, bool ReadOnly, bool Visible, bool Nullable)
: this(No, Name, Caption, Explanation, DataType, DataSize, ReadOnly, Visible, Nullable, false)
{
}
public CFieldInfo(int No, string Name, string Caption, CDataType DataType, int DataSize, bool ReadOnly, bool Visible, bool Nullable)
: this(No, Name, Caption, "", DataType, DataSize, ReadOnly, Visible, Nullable)
{
}
public CFieldInfo(int No, string Name, string Caption, CDataType DataType, bool ReadOnly, bool Visible, bool Nullable)
: this(No, Name, Caption, DataType, 0, ReadOnly, Visible, Nullable)
{
}
public CFieldInfo(int No, string Name, string Caption, string Explanation, CDataType DataType, int DataSize, bool ReadOnly, bool Visible)
: this(No, Name, Caption, Explanation, DataType, DataSize, ReadOnly, Visible, true)
{
}
public CFieldInfo(int No, string Name, string Caption, CDataType DataType, int DataSize, bool ReadOnly, bool Visible)
: this(No, Name, Caption, "", DataType, DataSize, ReadOnly, Visible)
{
}
public CFieldInfo(int No, string Name, string Caption, string Explanation, CDataType DataType, bool ReadOnly, bool Visible)
: this(No, Name, Caption, Explanation, DataType, 0, ReadOnly, Visible)
{
}
public CFieldInfo(int No, string Name, string Caption, CDataType DataType, bool ReadOnly, bool Visible)
: this(No, Name, Caption, "", DataType, ReadOnly, Visible)
{
}
public CFieldInfo(int No, string Name, string Caption, string Explanation, CDataType DataType, int DataSize)
: this(No, Name, Caption, Explanation, DataType, DataSize, false, true)
{
}
public CFieldInfo(int No, string Name, string Caption, CDataType DataType, int DataSize)
: this(No, Name, Caption, "", DataType, DataSize)
{
}
public CFieldInfo(int No, string Name, string Caption, string Explanation, CDataType DataType)
: this(No, Name, Caption, Explanation, DataType, 0)
{
}
public CFieldInfo(int No, string Name, string Caption, CDataType DataType)
: this(No, Name, Caption, "", DataType)
{
}
/// <summary>
/// XmlSerializer skips this property, so a deserialized field comes back without an Owner until one
/// is assigned.
/// </summary>
[XmlIgnore]
public CDataObjectInfo Owner
{
get
{
return FOwner;
}
set
{
FOwner = value;
}
}
public CGroupInfo GroupInfo
{
get
{
return FGroupInfo;
}
set
{
FGroupInfo = value;
}
}
public CDataType DataType
{
get
{
return FDataType;
}
set
{
FDataType = value;
}
}
public int DataSize
{
get
{
return FDataSize;
}
set
{
FDataSize = value;
}
}
public byte Precision
{
get
{
return FPrecision;
}
set
{
FPrecision = value;
}
}
public byte Scale
{
get
{
return FScale;
}
set
{
FScale = value;
}
}
public bool Nullable
{
get
{
return FNullable;
}
set
{
FNullable = value;
}
}
public bool Updatable
{
get
{
return FUpdatable;
}
set
{
FUpdatable = value;
}
}
public bool Copyable
{
get
{
return FCopyable;
}
set
{
FCopyable = value;
}
}
public bool AutoIncrement
{
get
{
return FAutoIncrement;
}
set
{
FAutoIncrement = value;
}
}
public bool VirtualAutoIncrement
{
get
{
return FVirtualAutoIncrement;
}
set
{
FVirtualAutoIncrement = value;
}
}
public int VirtualAutoIncrementStartValue
{
get
{
return FVirtualAutoIncrementStartValue;
}
set
{
FVirtualAutoIncrementStartValue = value;
}
}
public bool Unique
{
get
{
return FUnique;
}
set
{
FUnique = value;
}
}
public bool Visual
{
get
{
return FVisual;
}
set
{
FVisual = value;
}
}
/// <summary>
/// Inverse view of Visual backed by the same field. Setting Physical to true sets Visual to false.
/// </summary>
public bool Physical
{
get
{
return !Visual;
}
set
{
Visual = !value;
}
}
public bool Selected
{
get
{
return FSelected;
}
set
{
FSelected = value;
}
}
public bool Grouped
{
get
{
return FGrouped;
}
set
{
FGrouped = value;
}
}
public CFieldAggregateInfo AggregateInfo
{
get
{
return FAggregateInfo;
}
set
{
FAggregateInfo = value;
}
}
public object EmptyValue
{
get
{
return FEmptyValue;
}
set
{
FEmptyValue = value;
}
}
public object DefaultValue
{
get
{
return FDefaultValue;
}
set
{
FDefaultValue = value;
}
}
public bool Identity
{
get
{
return FIdentity;
}
set
{
FIdentity = value;
}
}
public bool Limited
{
get
{
return FLimited;
}
set
{
FLimited = value;
}
}
public double MaxValue
{
get
{
return FMaxValue;
}
set
{
FMaxValue = value;
}
}
public double MinValue
{
get
{
return FMinValue;
}
set
{
FMinValue = value;
}
}
public bool SaveableAsDefault
{
get
{
return FSaveableAsDefault;
}
set
{
FSaveableAsDefault = value;
}
}
public bool CollectedChangeable
{
get
{
return FCollectedChangeable;
}
set
{
FCollectedChangeable = value;
}
}
public CConstantInfo ConstantInfo
{
get
{
return FConstantInfo;
}
set
{
FConstantInfo = value;
}
}
public bool ReadOnly
{
get
{
return FReadOnly;
}
set
{
FReadOnly = value;
}
}
/// <summary>
/// Inverse view of ReadOnly. Setting Editable to false makes the field read-only.
/// </summary>
public bool Editable
{
get
{
return !ReadOnly;
}
set
{
ReadOnly = !value;
}
}
public bool Visible
{
get
{
return FVisible;
}
set
{
FVisible = value;
}
}
/// <summary>
/// True when the field is visible now or could be made visible at run time by its expression. For
/// example, Visible false with a VisibleExpression set still gives true.
/// </summary>
public bool MayVisible
{
get
{
return Visible || HasVisibleExpression;
}
}
public CRequirementType Required
{
get
{
return FRequired;
}
set
{
FRequired = value;
}
}
public CExpressionInfo EmptyValueExpression
{
get
{
return FEmptyValueExpression;
}
set
{
FEmptyValueExpression = value;
}
}
public bool HasEmptyValueExpression
{
get
{
return CExpressionInfo.HasExpression(EmptyValueExpression);
}
}
/// <summary>
/// Each Add* property returns true here and is virtual. A subclass returning false keeps that
/// expression out of GetScript, and PrepareExpressionMethods then binds it to Owner.DatabaseObject
/// instead of Owner.
/// </summary>
public virtual bool AddEmptyValueExpression
{
get
{
return true;
}
}
public CExpressionInfo DefaultValueExpression
{
get
{
return FDefaultValueExpression;
}
set
{
FDefaultValueExpression = value;
}
}
public bool HasDefaultValueExpression
{
get
{
return CExpressionInfo.HasExpression(DefaultValueExpression);
}
}
public virtual bool AddDefaultValueExpression
{
get
{
return true;
}
}
public CExpressionInfo LimitedExpression
{
get
{
return FLimitedExpression;
}
set
{
FLimitedExpression = value;
}
}
public bool HasLimitedExpression
{
get
{
return CExpressionInfo.HasExpression(LimitedExpression);
}
}
public virtual bool AddLimitedExpression
{
get
{
return true;
}
}
public CExpressionInfo MaxValueExpression
{
get
{
return FMaxValueExpression;
}
set
{
FMaxValueExpression = value;
}
}
public bool HasMaxValueExpression
{
get
{
return CExpressionInfo.HasExpression(MaxValueExpression);
}
}
public virtual bool AddMaxValueExpression
{
get
{
return true;
}
}
public CExpressionInfo MinValueExpression
{
get
{
return FMinValueExpression;
}
set
{
FMinValueExpression = value;
}
}
public bool HasMinValueExpression
{
get
{
return CExpressionInfo.HasExpression(MinValueExpression);
}
}
public virtual bool AddMinValueExpression
{
get
{
return true;
}
}
public CExpressionInfo Expression
{
get
{
return FExpression;
}
set
{
FExpression = value;
}
}
public bool HasExpression
{
get
{
return CExpressionInfo.HasExpression(Expression);
}
}
public virtual bool AddExpression
{
get
{
return true;
}
}
public CExpressionInfo ReadOnlyExpression
{
get
{
return FReadOnlyExpression;
}
set
{
FReadOnlyExpression = value;
}
}
public bool HasReadOnlyExpression
{
get
{
return CExpressionInfo.HasExpression(ReadOnlyExpression);
}
}
public virtual bool AddReadOnlyExpression
{
get
{
return true;
}
}
public CExpressionInfo VisibleExpression
{
get
{
return FVisibleExpression;
}
set
{
FVisibleExpression = value;
}
}
public bool HasVisibleExpression
{
get
{
return CExpressionInfo.HasExpression(VisibleExpression);
}
}
public virtual bool AddVisibleExpression
{
get
{
return true;
}
}
public CExpressionInfo RequiredExpression
{
get
{
return FRequiredExpression;
}
set
{
FRequiredExpression = value;
}
}
public bool HasRequiredExpression
{
get
{
return CExpressionInfo.HasExpression(RequiredExpression);
}
}
public virtual bool AddRequiredExpression
{
get
{
return true;
}
}
public string SqlExpression
{
get
{
return FSqlExpression;
}
set
{
FSqlExpression = value;
}
}
/// <summary>
/// A null or empty string both count as having no SQL expression.
/// </summary>
public bool HasSqlExpression
{
get
{
return !string.IsNullOrEmpty(SqlExpression);
}
}
/// <summary>
/// True only for a visual field whose value comes from a script expression rather than from SQL.
/// </summary>
public bool VisualAndHasExpressionAndNotHasSqlExpression
{
get
{
return Visual && HasExpression && !HasSqlExpression;
}
}
public bool RecordList
{
get
{
return FRecordList;
}
set
{
FRecordList = value;
}
}
public bool Find
{
get
{
return FFind;
}
set
{
FFind = value;
}
}
public bool Filter
{
get
{
return FFilter;
}
set
{
FFilter = value;
}
}
public bool TextFind
{
get
{
return FTextFind;
}
set
{
FTextFind = value;
}
}
public bool TextFilter
{
get
{
return FTextFilter;
}
set
{
FTextFilter = value;
}
}
public CCharacterSetInfo CharacterSet
{
get
{
return FCharacterSet;
}
set
{
FCharacterSet = value;
}
}
public string EditMask
{
get
{
return FEditMask;
}
set
{
FEditMask = value;
}
}
public string DisplayFormat
{
get
{
return FDisplayFormat;
}
set
{
FDisplayFormat = value;
}
}
public string EditFormat
{
get
{
return FEditFormat;
}
set
{
FEditFormat = value;
}
}
public CRegularExpressionInfo RegularExpressionInfo
{
get
{
return FRegularExpressionInfo;
}
set
{
FRegularExpressionInfo = value;
}
}
public CAppearanceStyleInfo StyleInfo
{
get
{
return FStyleInfo;
}
set
{
FStyleInfo = value;
}
}
public CAppearanceStyleInfo FocusedStyleInfo
{
get
{
return FFocusedStyleInfo;
}
set
{
FFocusedStyleInfo = value;
}
}
public CAppearanceStyleInfo ReadOnlyStyleInfo
{
get
{
return FReadOnlyStyleInfo;
}
set
{
FReadOnlyStyleInfo = value;
}
}
/// <summary>
/// Prefers the field's own style and otherwise falls back to the project's editor style. Returns
/// null when neither exists, or when Owner or its ProjectInfo is missing.
/// </summary>
public CAppearanceStyleInfo ValidStyleInfo
{
get
{
return StyleInfo != null ? StyleInfo : ((Owner != null) && (Owner.ProjectInfo != null)) ? Owner.ProjectInfo.EditorStyleInfo : null;
}
}
/// <summary>
/// Same fallback as ValidStyleInfo, using the focused styles.
/// </summary>
public CAppearanceStyleInfo ValidFocusedStyleInfo
{
get
{
return FocusedStyleInfo != null ? FocusedStyleInfo : ((Owner != null) && (Owner.ProjectInfo != null)) ? Owner.ProjectInfo.EditorFocusedStyleInfo : null;
}
}
/// <summary>
/// Same fallback as ValidStyleInfo, using the read-only styles.
/// </summary>
public CAppearanceStyleInfo ValidReadOnlyStyleInfo
{
get
{
return ReadOnlyStyleInfo != null ? ReadOnlyStyleInfo : ((Owner != null) && (Owner.ProjectInfo != null)) ? Owner.ProjectInfo.EditorReadOnlyStyleInfo : null;
}
}
public CSummaryItemType SummaryType
{
get
{
return FSummaryType;
}
set
{
FSummaryType = value;
}
}
public CMultiCulturalText CulturalSummaryDisplayFormats
{
get
{
return FCulturalSummaryDisplayFormats;
}
}
/// <summary>
/// Returns the format text for the current culture from the multi-cultural collection.
/// </summary>
public string SummaryDisplayFormat
{
get
{
return CulturalSummaryDisplayFormats.CurrentCultureText.Value;
}
}
public CSummaryItemType GroupSummaryType
{
get
{
return FGroupSummaryType;
}
set
{
FGroupSummaryType = value;
}
}
public CMultiCulturalText CulturalGroupSummaryDisplayFormats
{
get
{
return FCulturalGroupSummaryDisplayFormats;
}
}
public string GroupSummaryDisplayFormat
{
get
{
return CulturalGroupSummaryDisplayFormats.CurrentCultureText.Value;
}
}
public CFixedStyle Fixed
{
get
{
return FFixed;
}
set
{
FFixed = value;
}
}
public int DisplayWidth
{
get
{
return FDisplayWidth;
}
set
{
FDisplayWidth = value;
}
}
/// <summary>
/// The -1 sentinel in DisplayWidth marks a zero-width field. GetDisplayWidth then returns 0 and
/// skips caption measuring.
/// </summary>
public bool IsZeroWidth
{
get
{
return DisplayWidth == -1;
}
}
public int RowIndex
{
get
{
return FRowIndex;
}
set
{
FRowIndex = value;
}
}
public int RowCount
{
get
{
return FRowCount;
}
set
{
FRowCount = value;
}
}
public CImageInfo ImageInfo
{
get
{
return FImageInfo;
}
set
{
FImageInfo = value;
}
}
/// <summary>
/// Returns null when no image is assigned rather than reaching through a null ImageInfo.
/// </summary>
public Image Image
{
get
{
if (ImageInfo != null)
return ImageInfo.Image;
else
return null;
}
}
public bool DefaultEditor
{
get
{
return FDefaultEditor;
}
set
{
FDefaultEditor = value;
}
}
/// <summary>
/// The default editor is used only when it is flagged and neither a custom editor nor a constant
/// list applies. For example, a field with ConstantInfo set returns false even when DefaultEditor
/// is true.
/// </summary>
public bool IsDefaultEditor
{
get
{
return DefaultEditor && EditorInfo == null && ConstantInfo == null;
}
}
public CEditorType EditorType
{
get
{
return FEditorType;
}
set
{
FEditorType = value;
}
}
public CEditorInfo EditorInfo
{
get
{
return FEditorInfo;
}
set
{
FEditorInfo = value;
}
}
public List<CPropertyValue> EditorProperties
{
get
{
return FEditorProperties;
}
set
{
FEditorProperties = value;
}
}
public bool RecordListDefaultEditor
{
get
{
return FRecordListDefaultEditor;
}
set
{
FRecordListDefaultEditor = value;
}
}
public CEditorType RecordListEditorType
{
get
{
return FRecordListEditorType;
}
set
{
FRecordListEditorType = value;
}
}
public CEditorInfo RecordListEditorInfo
{
get
{
return FRecordListEditorInfo;
}
set
{
FRecordListEditorInfo = value;
}
}
public List<CPropertyValue> RecordListEditorProperties
{
get
{
return FRecordListEditorProperties;
}
set
{
FRecordListEditorProperties = value;
}
}
public bool WebDefaultEditor
{
get
{
return FWebDefaultEditor;
}
set
{
FWebDefaultEditor = value;
}
}
/// <summary>
/// Web counterpart of IsDefaultEditor, checking WebEditorInfo instead of EditorInfo.
/// </summary>
public bool IsWebDefaultEditor
{
get
{
return WebDefaultEditor && WebEditorInfo == null && ConstantInfo == null;
}
}
public CWebEditorType WebEditorType
{
get
{
return FWebEditorType;
}
set
{
FWebEditorType = value;
}
}
public CEditorInfo WebEditorInfo
{
get
{
return FWebEditorInfo;
}
set
{
FWebEditorInfo = value;
}
}
public List<CPropertyValue> WebEditorProperties
{
get
{
return FWebEditorProperties;
}
set
{
FWebEditorProperties = value;
}
}
public bool WebRecordListDefaultEditor
{
get
{
return FWebRecordListDefaultEditor;
}
set
{
FWebRecordListDefaultEditor = value;
}
}
public CWebEditorType WebRecordListEditorType
{
get
{
return FWebRecordListEditorType;
}
set
{
FWebRecordListEditorType = value;
}
}
public CEditorInfo WebRecordListEditorInfo
{
get
{
return FWebRecordListEditorInfo;
}
set
{
FWebRecordListEditorInfo = value;
}
}
public List<CPropertyValue> WebRecordListEditorProperties
{
get
{
return FWebRecordListEditorProperties;
}
set
{
FWebRecordListEditorProperties = value;
}
}
public bool ShowCaption
{
get
{
return FShowCaption;
}
set
{
FShowCaption = value;
}
}
public bool CaptionCustomizable
{
get
{
return FCaptionCustomizable;
}
set
{
FCaptionCustomizable = value;
}
}
public bool CreateEditor
{
get
{
return FCreateEditor;
}
set
{
FCreateEditor = value;
}
}
public bool RecordListCreateEditor
{
get
{
return FRecordListCreateEditor;
}
set
{
FRecordListCreateEditor = value;
}
}
/// <summary>
/// The value is filled by LoadObjectRelationProperties, run through CallThreadSafe on
/// Owner.ObjectRelations.SyncRoot so concurrent readers share one load. Without an Owner the reset
/// default, List, is returned.
/// </summary>
public CRelationSelectionMethod SelectionMethod
{
get
{
if (Owner != null)
CProjectInfoHelper.CallThreadSafe(Owner.ObjectRelations.SyncRoot, LoadObjectRelationProperties);
return FSelectionMethod;
}
}
/// <summary>
/// Delegates the classification to CProjectInfoHelper, so reading it may trigger the lazy property
/// load above.
/// </summary>
public bool IsSimpleSelectionMethod
{
get
{
return CProjectInfoHelper.IsSimpleSelectionMethod(SelectionMethod);
}
}
/// <summary>
/// Loaded together with SelectionMethod. It is true only when the matching relation or selection
/// allows choosing and its object has a selection object.
/// </summary>
public bool CanChoose
{
get
{
if (Owner != null)
CProjectInfoHelper.CallThreadSafe(Owner.ObjectRelations.SyncRoot, LoadObjectRelationProperties);
return FCanChoose;
}
}
public bool CanCancel
{
get
{
if (Owner != null)
CProjectInfoHelper.CallThreadSafe(Owner.ObjectRelations.SyncRoot, LoadObjectRelationProperties);
return FCanCancel;
}
}
/// <summary>
/// Loaded together with SelectionMethod. It is true only when the matching relation or selection
/// allows opening and its object has a process part.
/// </summary>
public bool CanOpen
{
get
{
if (Owner != null)
CProjectInfoHelper.CallThreadSafe(Owner.ObjectRelations.SyncRoot, LoadObjectRelationProperties);
return FCanOpen;
}
}
public bool SelectOnlyRequiredFields
{
get
{
if (Owner != null)
CProjectInfoHelper.CallThreadSafe(Owner.ObjectRelations.SyncRoot, LoadObjectRelationProperties);
return FSelectOnlyRequiredFields;
}
}
/// <summary>
/// Only a field selection can set this. A match among the field relations leaves it false.
/// </summary>
public bool UseAsSelectionFilter
{
get
{
if (Owner != null)
CProjectInfoHelper.CallThreadSafe(Owner.ObjectRelations.SyncRoot, LoadObjectRelationProperties);
return FUseAsSelectionFilter;
}
}
/// <summary>
/// True when the field is either the relationed field of a relation or the target of a source
/// selection. Both getters may trigger their lazy loads.
/// </summary>
public bool CanCreatePopupEditor()
{
return ObjectRelation != null || SourceObjectRelation != null;
}
/// <summary>
/// Uses the enum's integer value as the index into CProjectInfoHelper.DataTypes, so the order of
/// that table decides the CLR type of each data type.
/// </summary>
public Type SystemType
{
get
{
return CProjectInfoHelper.DataTypes[(int)DataType];
}
}
public bool IsNumeric
{
get
{
return CProjectInfoHelper.IsNumericDataType(DataType);
}
}
public bool IsInteger
{
get
{
return CProjectInfoHelper.IsIntegerDataType(DataType);
}
}
public bool IsFloat
{
get
{
return CProjectInfoHelper.IsFloatDataType(DataType);
}
}
public bool IsDateTime
{
get
{
return CProjectInfoHelper.IsDateTimeDataType(DataType);
}
}
public bool IsText
{
get
{
return CProjectInfoHelper.IsTextDataType(DataType);
}
}
public bool IsMemo
{
get
{
return CProjectInfoHelper.IsMemoDataType(DataType);
}
}
public bool IsString
{
get
{
return CProjectInfoHelper.IsStringDataType(DataType);
}
}
public bool IsBinary
{
get
{
return CProjectInfoHelper.IsBinaryDataType(DataType);
}
}
public bool IsBlob
{
get
{
return CProjectInfoHelper.IsBlobDataType(DataType);
}
}
/// <summary>
/// A numeric field is right aligned only when it shows no constant list and the project enables
/// NumericFieldsRightAligned.
/// </summary>
public bool IsRightAligned
{
get
{
return IsNumeric && ConstantInfo == null && Owner != null && Owner.ProjectInfo != null && Owner.ProjectInfo.NumericFieldsRightAligned;
}
}
public CDataFormatType FormatType
{
get
{
return CProjectInfoHelper.GetFormatType(DataType);
}
}
public CDataMaskType MaskType
{
get
{
return CProjectInfoHelper.GetMaskType(DataType);
}
}
public bool IsSimilar(CDataType DataType)
{
return CProjectInfoHelper.IsSimilarDataType(this.DataType, DataType);
}
/// <summary>
/// Compares six category flags rather than exact types. For example, two text fields of sizes 20
/// and 50 are similar, while a text field and a memo field differ on IsText and IsMemo.
/// </summary>
public bool IsSimilar(CFieldInfo FieldInfo)
{
return IsText == FieldInfo.IsText && IsInteger == FieldInfo.IsInteger && IsFloat == FieldInfo.IsFloat && IsMemo == FieldInfo.IsMemo && IsBlob == FieldInfo.IsBlob && IsDateTime == FieldInfo.IsDateTime;
}
/// <summary>
/// Decides whether the field's value may be changed. It is false for visual and auto-incremented
/// fields, and for table fields that sit in a unique index or link to a parent table.
/// </summary>
public bool Modifiable
{
get
{
var Value = !Visual && !AutoIncrement && !VirtualAutoIncrement;
// The extra checks apply only when the owner is a table, because only tables have indexes and
// parent field relations.
if (Owner is CTableInfo)
Value = Value && !(Owner as CTableInfo).Indexes.UniqueIndexedFields.Contains(this) && !IsUsedInParentTableFieldRelation;
return Value;
}
}
/// <summary>
/// A visual field counts as having a data source if it is filled from a source relation, from SQL
/// or from an aggregate.
/// </summary>
public bool IsVisualAndHasAnyDataSource
{
get
{
return Visual && (SourceObjectRelation != null || HasSqlExpression || AggregateInfo != null);
}
}
public bool IsUsedInParentTableFieldRelation
{
get
{
return (Owner is CTableInfo) && (Owner as CTableInfo).ParentTableFieldRelations.RelationedFields.Contains(this);
}
}
public bool IsUsedInChildTableFieldRelation
{
get
{
if (Owner is CTableInfo)
{
IEnumerable ChildTables = null;
// CPartTableInfo is tested first so that its own ChildTables member is used. The relation counts
// when any child table's parent relations list this field as a relation field.
if (Owner is CPartTableInfo)
ChildTables = (Owner as CPartTableInfo).ChildTables;
else if (Owner is CTableInfo)
ChildTables = (Owner as CTableInfo).ChildTables;
if (ChildTables != null)
foreach (CTableInfo ChildTableInfo in ChildTables)
if (ChildTableInfo.ParentTableFieldRelations.RelationFields.Contains(this))
return true;
}
return false;
}
}
public bool IsUsedInParentOrChildTableFieldRelation
{
get
{
return IsUsedInParentTableFieldRelation || IsUsedInChildTableFieldRelation;
}
}
/// <summary>
/// Created once with LoadObjectRelations as its loader. Clearing empties the list but keeps this
/// instance.
/// </summary>
public CObjectRelationInfoList ObjectRelations
{
get
{
if (FObjectRelations == null)
FObjectRelations = new CObjectRelationInfoList(null, LoadObjectRelations);
return FObjectRelations;
}
}
/// <summary>
/// Created once with LoadObjectRelationsByFieldSelection as its loader.
/// </summary>
public CObjectRelationInfoList ObjectRelationsByFieldSelection
{
get
{
if (FObjectRelationsByFieldSelection == null)
FObjectRelationsByFieldSelection = new CObjectRelationInfoList(null, LoadObjectRelationsByFieldSelection);
return FObjectRelationsByFieldSelection;
}
}
/// <summary>
/// Reads ObjectRelation and so may trigger its lazy load.
/// </summary>
public bool Relationed
{
get
{
return ObjectRelation != null;
}
}
/// <summary>
/// The owner relation in which this field is the relationed field. It is looked up once under the
/// relation lock and cached, including a null result, until ClearObjectRelation.
/// </summary>
public CObjectRelationInfo ObjectRelation
{
get
{
if (Owner != null)
CProjectInfoHelper.CallThreadSafe(Owner.ObjectRelations.SyncRoot, LoadObjectRelation);
return FObjectRelation;
}
}
/// <summary>
/// The owner relation whose field selection targets this field. It is cached the same way as
/// ObjectRelation.
/// </summary>
public CObjectRelationInfo SourceObjectRelation
{
get
{
if (Owner != null)
CProjectInfoHelper.CallThreadSafe(Owner.ObjectRelations.SyncRoot, LoadSourceObjectRelation);
return FSourceObjectRelation;
}
}
public CObjectRelationInfo MainSourceObjectRelation
{
get
{
if (Owner != null)
CProjectInfoHelper.CallThreadSafe(Owner.ObjectRelations.SyncRoot, LoadMainSourceObjectRelation);
return FMainSourceObjectRelation;
}
}
/// <summary>
/// Prefers the source relation when one exists and otherwise returns the ordinary object relation,
/// which may be null.
/// </summary>
public CObjectRelationInfo RealObjectRelation
{
get
{
if (SourceObjectRelation != null)
return SourceObjectRelation;
else
return ObjectRelation;
}
}
/// <summary>
/// Holds relation items and parent field relation lists that refer to this field. It is filled by
/// LoadDependencies on demand.
/// </summary>
public CAutoLoadList<object> Dependencies
{
get
{
if (FDependencies == null)
FDependencies = new CAutoLoadList<object>(LoadDependencies);
return FDependencies;
}
}
/// <summary>
/// Builds the shared name prefix for all script methods of this field. For example, database object
/// Orders and field Total give CFieldInfo_Orders_Total_ before CorrectMethodName adjusts it. The
/// class name comes from typeof(CFieldInfo), so subclasses share it unless they override this
/// property.
/// </summary>
public virtual string ExpressionMethodNamePrefix
{
get
{
return CScriptHelper.CorrectMethodName(
typeof(CFieldInfo).Name + "_" +
Owner.DatabaseObject.Name + "_" +
Name + "_");
}
}
/// <summary>
/// Appends the expression's name constant to the prefix, giving for example
/// CFieldInfo_Orders_Total_DefaultValueExpression.
/// </summary>
public virtual string DefaultValueExpressionMethodName
{
get
{
return ExpressionMethodNamePrefix + DefaultValueExpressionName;
}
}
public virtual string EmptyValueExpressionMethodName
{
get
{
return ExpressionMethodNamePrefix + EmptyValueExpressionName;
}
}
public virtual string ExpressionMethodName
{
get
{
return ExpressionMethodNamePrefix + ExpressionName;
}
}
public virtual string LimitedExpressionMethodName
{
get
{
return ExpressionMethodNamePrefix + LimitedExpressionName;
}
}
public virtual string MaxValueExpressionMethodName
{
get
{
return ExpressionMethodNamePrefix + MaxValueExpressionName;
}
}
public virtual string MinValueExpressionMethodName
{
get
{
return ExpressionMethodNamePrefix + MinValueExpressionName;
}
}
public virtual string ReadOnlyExpressionMethodName
{
get
{
return ExpressionMethodNamePrefix + ReadOnlyExpressionName;
}
}
public virtual string RequiredExpressionMethodName
{
get
{
return ExpressionMethodNamePrefix + RequiredExpressionName;
}
}
public virtual string VisibleExpressionMethodName
{
get
{
return ExpressionMethodNamePrefix + VisibleExpressionName;
}
}
/// <summary>
/// Concatenates one generated method per expression that has content and whose Add* property allows
/// it. Each method is named by its *MethodName property and its body comes from
/// CScriptHelper.ConvertScript with the matching script type. Returns an empty string when there
/// are none.
/// </summary>
public string GetScript()
{
var Value = "";
// Each method is followed by a newline so that consecutive methods stay separated in the combined
// script.
if (HasDefaultValueExpression && AddDefaultValueExpression)
Value += Owner.ProjectInfo.GetMethodScript(DefaultValueExpressionMethodName, CScriptHelper.ConvertScript(Owner.ProjectInfo, this, CScriptType.FieldDefaultValueExpression, DefaultValueExpression.Expression)) + Environment.NewLine;
if (HasEmptyValueExpression && AddEmptyValueExpression)
Value += Owner.ProjectInfo.GetMethodScript(EmptyValueExpressionMethodName, CScriptHelper.ConvertScript(Owner.ProjectInfo, this, CScriptType.FieldEmptyValueExpression, EmptyValueExpression.Expression)) + Environment.NewLine;
if (HasExpression && AddExpression)
Value += Owner.ProjectInfo.GetMethodScript(ExpressionMethodName, CScriptHelper.ConvertScript(Owner.ProjectInfo, this, CScriptType.FieldExpression, Expression.Expression)) + Environment.NewLine;
if (HasLimitedExpression && AddLimitedExpression)
Value += Owner.ProjectInfo.GetMethodScript(LimitedExpressionMethodName, CScriptHelper.ConvertScript(Owner.ProjectInfo, this, CScriptType.FieldLimitedExpression, LimitedExpression.Expression)) + Environment.NewLine;
if (HasMaxValueExpression && AddMaxValueExpression)
Value += Owner.ProjectInfo.GetMethodScript(MaxValueExpressionMethodName, CScriptHelper.ConvertScript(Owner.ProjectInfo, this, CScriptType.FieldMaxValueExpression, MaxValueExpression.Expression)) + Environment.NewLine;
if (HasMinValueExpression && AddMinValueExpression)
Value += Owner.ProjectInfo.GetMethodScript(MinValueExpressionMethodName, CScriptHelper.ConvertScript(Owner.ProjectInfo, this, CScriptType.FieldMinValueExpression, MinValueExpression.Expression)) + Environment.NewLine;
if (HasReadOnlyExpression && AddReadOnlyExpression)
Value += Owner.ProjectInfo.GetMethodScript(ReadOnlyExpressionMethodName, CScriptHelper.ConvertScript(Owner.ProjectInfo, this, CScriptType.FieldReadOnlyExpression, ReadOnlyExpression.Expression)) + Environment.NewLine;
if (HasRequiredExpression && AddRequiredExpression)
Value += Owner.ProjectInfo.GetMethodScript(RequiredExpressionMethodName, CScriptHelper.ConvertScript(Owner.ProjectInfo, this, CScriptType.FieldRequiredExpression, RequiredExpression.Expression)) + Environment.NewLine;
if (HasVisibleExpression && AddVisibleExpression)
Value += Owner.ProjectInfo.GetMethodScript(VisibleExpressionMethodName, CScriptHelper.ConvertScript(Owner.ProjectInfo, this, CScriptType.FieldVisibleExpression, VisibleExpression.Expression)) + Environment.NewLine;
return Value;
}
/// <summary>
/// Returns the owner's field list, so this field's siblings are included.
/// </summary>
public CFieldInfoList GetFields()
{
return Owner.Fields;
}
/// <summary>
/// Lists every place this field's value can come from: its script expression, its SQL expression,
/// object relations that fill it, and field selections that target it.
/// </summary>
public virtual List<CFieldSourceInfo> GetSources()
{
var Result = new List<CFieldSourceInfo>();
if (HasExpression)
{
// A part field that has not been customized reports its underlying field as the source of an
// expression. Customized part fields report themselves.
if (this is CPartFieldInfo && !(this as CPartFieldInfo).IsCustomized())
Result.Add(new CFieldSourceInfo((this as CPartFieldInfo).FieldInfo, CFieldSourceType.Expression, Expression));
else
Result.Add(new CFieldSourceInfo(this, CFieldSourceType.Expression, Expression));
}
if (HasSqlExpression)
{
if (this is CPartFieldInfo && !(this as CPartFieldInfo).IsCustomized())
Result.Add(new CFieldSourceInfo((this as CPartFieldInfo).FieldInfo, CFieldSourceType.SqlExpression, SqlExpression));
else
Result.Add(new CFieldSourceInfo(this, CFieldSourceType.SqlExpression, SqlExpression));
}
// Adds each relation item whose field relations name this field as the relationed field.
foreach (var ObjectRelationInfo in ObjectRelations)
foreach (var ItemInfo in ObjectRelationInfo.Items)
{
var FieldRelationInfo = ItemInfo.FieldRelations.GetByRelationedFieldName(Name);
if (FieldRelationInfo != null)
Result.Add(new CFieldSourceInfo(this, CFieldSourceType.ObjectRelation, FieldRelationInfo));
}
// A visual field can only be filled from its own source relation. A physical field is checked
// against every relation of the owner.
if (Visual)
{
if (SourceObjectRelation != null)
foreach (var ItemInfo in SourceObjectRelation.Items)
{
var FieldSelectionInfo = ItemInfo.FieldSelections.GetByTargetFieldName(Name);
if (FieldSelectionInfo != null)
Result.Add(new CFieldSourceInfo(this, CFieldSourceType.ObjectRelation, FieldSelectionInfo));
}
}
else
foreach (var ObjectRelationInfo in Owner.ObjectRelations)
foreach (var ItemInfo in ObjectRelationInfo.Items)
{
var FieldSelectionInfo = ItemInfo.FieldSelections.GetByTargetFieldName(Name);
if (FieldSelectionInfo != null)
Result.Add(new CFieldSourceInfo(this, CFieldSourceType.ObjectRelation, FieldSelectionInfo));
}
return Result;
}
/// <summary>
/// Prefixes the owner's name when there is an owner, joined by CProjectInfoHelper.JoinObjectNames.
/// Otherwise it falls back to the base text alone.
/// </summary>
public override string InternalToString()
{
if (Owner != null)
return CProjectInfoHelper.JoinObjectNames(Owner.InternalToString(), base.InternalToString());
else
return base.InternalToString();
}
/// <summary>
/// Forces every lazy member to load now. The three lists load explicitly, and the remaining getters
/// are read through DoNothing only for their loading side effect.
/// </summary>
public void Load()
{
ObjectRelations.Load();
ObjectRelationsByFieldSelection.Load();
Dependencies.Load();
PreviousNames.Load();
CProjectInfoHelper.DoNothing(ObjectRelation);
CProjectInfoHelper.DoNothing(SourceObjectRelation);
CProjectInfoHelper.DoNothing(MainSourceObjectRelation);
CProjectInfoHelper.DoNothing(SelectionMethod);
CProjectInfoHelper.DoNothing(CanChoose);
CProjectInfoHelper.DoNothing(CanCancel);
CProjectInfoHelper.DoNothing(CanOpen);
CProjectInfoHelper.DoNothing(SelectOnlyRequiredFields);
CProjectInfoHelper.DoNothing(UseAsSelectionFilter);
}
/// <summary>
/// Collects the owner's relations whose items have this field among their relationed fields,
/// matched by Name. It does nothing when there is no owner.
/// </summary>
protected void LoadObjectRelations(object Sender, EventArgs e)
{
if (Owner == null)
return;
try
{
// Emptying first keeps a reload from adding duplicates to the existing list.
ClearObjectRelations();
foreach (var ObjectRelationInfo in Owner.ObjectRelations)
if (ObjectRelationInfo.Items.RelationedFields[Name] != null)
FObjectRelations.Add(ObjectRelationInfo);
}
catch (Exception Error)
{
// Leaves the list empty rather than half filled before the exception is rethrown.
ClearObjectRelations();
throw Error;
}
}
/// <summary>
/// Collects the owner's relations that select into this field through a selection marked
/// UseAsFieldRelation.
/// </summary>
protected void LoadObjectRelationsByFieldSelection(object Sender, EventArgs e)
{
if (Owner == null)
return;
try
{
ClearObjectRelationsByFieldSelection();
foreach (var ObjectRelationInfo in Owner.ObjectRelations)
{
var SelectionInfo = ObjectRelationInfo.Items.FieldSelections.GetByTargetFieldName(Name);
// A selection targeting the field is not enough on its own. It must also be flagged to act as a
// field relation.
if (SelectionInfo != null && SelectionInfo.UseAsFieldRelation)
FObjectRelationsByFieldSelection.Add(ObjectRelationInfo);
}
}
catch (Exception Error)
{
ClearObjectRelationsByFieldSelection();
throw Error;
}
}
/// <summary>
/// Rebuilds the dependency list by scanning every table of the owner's project. It does nothing
/// without an owner or project, and clears the partial list if a step throws.
/// </summary>
protected virtual void LoadDependencies(object Sender, EventArgs e)
{
if (Owner == null || Owner.ProjectInfo == null)
return;
try
{
ClearDependencies();
foreach (var TableInfo in Owner.ProjectInfo.Tables)
{
FillObjectRelationDependencies(TableInfo.ObjectRelations);
FillParentTableFieldRelationDependencies(TableInfo);
}
// The main project's tables are also scanned when that project is a different project and lists
// the owner's project among its dependencies.
if (Owner.ProjectInfo.Projects.MainProjectInfo != null &&
Owner.ProjectInfo.Projects.MainProjectInfo != Owner.ProjectInfo &&
Owner.ProjectInfo.Projects.MainProjectInfo.ProjectDependencies.GetByNo(Owner.ProjectInfo.No) != null)
{
foreach (var TableInfo in Owner.ProjectInfo.Projects.MainProjectInfo.Tables)
{
FillObjectRelationDependencies(TableInfo.ObjectRelations);
FillParentTableFieldRelationDependencies(TableInfo);
}
}
}
catch (Exception Error)
{
ClearDependencies();
throw Error;
}
}
/// <summary>
/// Asks the owner's relation list once for the relation that uses this field as its relationed
/// field. The result is kept until ClearObjectRelation.
/// </summary>
protected void LoadObjectRelation(object Sender, EventArgs e)
{
if (ObjectRelationLoaded)
return;
ClearObjectRelation();
if (Owner != null)
FObjectRelation = Owner.ObjectRelations.GetByFieldRelationsRelationedFieldForRealObjectRelation(this);
ObjectRelationLoaded = true;
}
protected void LoadSourceObjectRelation(object Sender, EventArgs e)
{
if (SourceObjectRelationLoaded)
return;
// Clearing before the lookup means a missing owner leaves null while the flag still marks the
// field as loaded.
ClearSourceObjectRelation();
if (Owner != null)
FSourceObjectRelation = Owner.ObjectRelations.GetSourceByFieldSelectionsTargetField(this);
SourceObjectRelationLoaded = true;
}
protected void LoadMainSourceObjectRelation(object Sender, EventArgs e)
{
if (MainSourceObjectRelationLoaded)
return;
ClearMainSourceObjectRelation();
if (Owner != null)
FMainSourceObjectRelation = Owner.ObjectRelations.GetMainSourceByFieldSelectionsTargetField(this);
MainSourceObjectRelationLoaded = true;
}
/// <summary>
/// Copies selection settings from the first owner field relation whose relationed field has this
/// field's name, compared with CUtils.InvariantCompare. Only when none matches does it try the
/// first field selection targeting the name.
/// </summary>
protected void LoadObjectRelationProperties(object Sender, EventArgs e)
{
if (ObjectRelationPropertiesLoaded)
return;
ClearObjectRelationProperties();
bool Found = false;
foreach (var FieldRelationInfo in Owner.ObjectRelations.FieldRelations)
if (CUtils.InvariantCompare(FieldRelationInfo.RelationedFieldInfo.Name, Name))
{
FSelectionMethod = FieldRelationInfo.ObjectInfo.SelectionMethod;
FSelectOnlyRequiredFields = FieldRelationInfo.ObjectInfo.SelectOnlyRequiredFields;
// Choosing needs both the relation's permission and a selection object to choose from. For
// example, CanChoose true with no SelectionObjectInfo gives false.
FCanChoose = FieldRelationInfo.CanChoose && FieldRelationInfo.ObjectInfo.SelectionObjectInfo != null;
FCanCancel = FieldRelationInfo.CanCancel;
FCanOpen = FieldRelationInfo.CanOpen && FieldRelationInfo.ObjectInfo.ProcessPartInfo != null;
Found = true;
break;
}
if (!Found)
foreach (var FieldSelectionInfo in Owner.ObjectRelations.FieldSelections)
if (CUtils.InvariantCompare(FieldSelectionInfo.TargetFieldInfo.Name, Name))
{
FSelectionMethod = FieldSelectionInfo.ObjectInfo.SelectionMethod;
FSelectOnlyRequiredFields = FieldSelectionInfo.ObjectInfo.SelectOnlyRequiredFields;
FCanChoose = FieldSelectionInfo.CanChoose && FieldSelectionInfo.ObjectInfo.SelectionObjectInfo != null;
FCanCancel = FieldSelectionInfo.CanCancel;
FCanOpen = FieldSelectionInfo.CanOpen && FieldSelectionInfo.ObjectInfo.ProcessPartInfo != null;
FUseAsSelectionFilter = FieldSelectionInfo.UseAsSelectionFilter;
break;
}
// The flag is set even when nothing matched, so the defaults from ClearObjectRelationProperties
// are what later reads return.
ObjectRelationPropertiesLoaded = true;
}
/// <summary>
/// Adds relation items that point back at this field's own object, checked by project number and
/// database object number. Each added item also has a field relation whose relation field has this
/// field's name.
/// </summary>
protected void FillObjectRelationDependencies(CObjectRelationInfoList ObjectRelations)
{
bool ThereIsRelationObjectType = false;
// Owners with no relation object type cannot be the target of a relation item, so the method
// returns without adding anything.
var RelationObjectType = CProjectInfoHelper.GetRelationObjectType(Owner, ref ThereIsRelationObjectType);
if (!ThereIsRelationObjectType)
return;
foreach (var ObjectRelationInfo in ObjectRelations)
foreach (var ItemInfo in ObjectRelationInfo.Items)
if (ItemInfo.RelationObjectType == RelationObjectType &&
ItemInfo.RelationObjectInfo.ProjectInfo.No == Owner.ProjectInfo.No &&
ItemInfo.RelationObjectInfo.DatabaseObject.No == Owner.DatabaseObject.No)
if (ItemInfo.FieldRelations.GetByRelationFieldName(Name) != null)
Dependencies.Add(ItemInfo);
}
/// <summary>
/// The parameter named Owner is the table being scanned, while this.Owner is the field's own
/// object. The table's parent relations are added when that parent is the field's object and they
/// use this field as a relation field.
/// </summary>
protected void FillParentTableFieldRelationDependencies(CTableInfo Owner)
{
if (Owner.ParentTableInfo != null &&
this.Owner.ProjectInfo.No == Owner.ParentTableInfo.ProjectInfo.No &&
this.Owner.DatabaseObject.No == Owner.ParentTableInfo.DatabaseObject.No)
if (Owner.ParentTableFieldRelations.GetByRelationFieldName(Name) != null)
Dependencies.Add(Owner.ParentTableFieldRelations);
}
/// <summary>
/// Drops every cached relation value and the dependencies, so the next read recomputes them.
/// </summary>
public void Clear()
{
ClearObjectRelationRelated();
ClearDependencies();
}
public void ClearObjectRelationRelated()
{
ClearObjectRelation();
ClearSourceObjectRelation();
ClearMainSourceObjectRelation();
ClearObjectRelations();
ClearObjectRelationsByFieldSelection();
ClearObjectRelationProperties();
}
public void ClearObjectRelation()
{
FObjectRelation = null;
ObjectRelationLoaded = false;
}
public void ClearSourceObjectRelation()
{
FSourceObjectRelation = null;
SourceObjectRelationLoaded = false;
}
public void ClearMainSourceObjectRelation()
{
FMainSourceObjectRelation = null;
MainSourceObjectRelationLoaded = false;
}
/// <summary>
/// Empties the list but keeps the instance, so holders of the list see the cleared contents.
/// </summary>
public void ClearObjectRelations()
{
if (FObjectRelations != null)
FObjectRelations.Clear();
}
public void ClearObjectRelationsByFieldSelection()
{
if (FObjectRelationsByFieldSelection != null)
FObjectRelationsByFieldSelection.Clear();
}
public virtual void ClearDependencies()
{
if (FDependencies != null)
FDependencies.Clear();
}
/// <summary>
/// Resets the selection properties to the same defaults the field initializers use and marks them
/// unloaded.
/// </summary>
public void ClearObjectRelationProperties()
{
FSelectionMethod = CRelationSelectionMethod.List;
FCanChoose = false;
FCanCancel = false;
FCanOpen = false;
FSelectOnlyRequiredFields = false;
FUseAsSelectionFilter = false;
ObjectRelationPropertiesLoaded = false;
}
/// <summary>
/// Virtual so that a subclass can return a copy of its own type.
/// </summary>
public virtual CFieldInfo Copy()
{
return CopyTo(new CFieldInfo());
}
/// <summary>
/// Copies every setting onto Value and returns it. References such as GroupInfo, ConstantInfo,
/// styles, editor infos and editor property lists are shared, not duplicated. The cached relation
/// data and Loaded flags are left untouched.
/// </summary>
public virtual CFieldInfo CopyTo(CFieldInfo Value)
{
base.CopyTo(Value);
// The copy keeps the same owner, so its relation lookups resolve against the same object.
Value.Owner = Owner;
Value.GroupInfo = GroupInfo;
Value.DataType = DataType;
Value.DataSize = DataSize;
Value.Precision = Precision;
Value.Scale = Scale;
Value.Nullable = Nullable;
Value.Updatable = Updatable;
Value.Copyable = Copyable;
Value.AutoIncrement = AutoIncrement;
Value.VirtualAutoIncrement = VirtualAutoIncrement;
Value.VirtualAutoIncrementStartValue = VirtualAutoIncrementStartValue;
Value.Unique = Unique;
Value.Visual = Visual;
Value.Selected = Selected;
Value.Grouped = Grouped;
// The aggregate gets a new CFieldAggregateInfo, so editing the copy's aggregate does not change
// the original.
Value.AggregateInfo = AggregateInfo != null ? new CFieldAggregateInfo(AggregateInfo.Function, AggregateInfo.FieldNo) : null;
Value.EmptyValue = EmptyValue;
Value.DefaultValue = DefaultValue;
Value.Identity = Identity;
Value.Limited = Limited;
Value.MaxValue = MaxValue;
Value.MinValue = MinValue;
Value.SaveableAsDefault = SaveableAsDefault;
Value.CollectedChangeable = CollectedChangeable;
Value.ConstantInfo = ConstantInfo;
Value.ReadOnly = ReadOnly;
Value.Visible = Visible;
Value.Required = Required;
// Expressions go through CopyIfNotNullOrEmpty so that each copy gets its own expression object
// where there is content.
Value.EmptyValueExpression = CExpressionInfo.CopyIfNotNullOrEmpty(EmptyValueExpression);
Value.DefaultValueExpression = CExpressionInfo.CopyIfNotNullOrEmpty(DefaultValueExpression);
Value.LimitedExpression = CExpressionInfo.CopyIfNotNullOrEmpty(LimitedExpression);
Value.MaxValueExpression = CExpressionInfo.CopyIfNotNullOrEmpty(MaxValueExpression);
Value.MinValueExpression = CExpressionInfo.CopyIfNotNullOrEmpty(MinValueExpression);
Value.Expression = CExpressionInfo.CopyIfNotNullOrEmpty(Expression);
Value.ReadOnlyExpression = CExpressionInfo.CopyIfNotNullOrEmpty(ReadOnlyExpression);
Value.VisibleExpression = CExpressionInfo.CopyIfNotNullOrEmpty(VisibleExpression);
Value.RequiredExpression = CExpressionInfo.CopyIfNotNullOrEmpty(RequiredExpression);
Value.SqlExpression = SqlExpression;
Value.RecordList = RecordList;
Value.Find = Find;
Value.Filter = Filter;
Value.TextFind = TextFind;
Value.TextFilter = TextFilter;
Value.CharacterSet = CharacterSet;
Value.EditMask = EditMask;
Value.DisplayFormat = DisplayFormat;
Value.EditFormat = EditFormat;
Value.RegularExpressionInfo = RegularExpressionInfo;
Value.StyleInfo = StyleInfo;
Value.FocusedStyleInfo = FocusedStyleInfo;
Value.ReadOnlyStyleInfo = ReadOnlyStyleInfo;
Value.SummaryType = SummaryType;
// Copies through Value because the target's text collections have no setter.
Value.CulturalSummaryDisplayFormats.Value = CulturalSummaryDisplayFormats.Value;
Value.GroupSummaryType = GroupSummaryType;
Value.CulturalGroupSummaryDisplayFormats.Value = CulturalGroupSummaryDisplayFormats.Value;
Value.Fixed = Fixed;
Value.DisplayWidth = DisplayWidth;
Value.RowIndex = RowIndex;
Value.RowCount = RowCount;
Value.ImageInfo = ImageInfo;
Value.DefaultEditor = DefaultEditor;
Value.EditorType = EditorType;
Value.EditorInfo = EditorInfo;
// The copy holds the same List instance, so adding items on one field shows on the other.
Value.EditorProperties = EditorProperties;
Value.RecordListDefaultEditor = RecordListDefaultEditor;
Value.RecordListEditorType = RecordListEditorType;
Value.RecordListEditorInfo = RecordListEditorInfo;
Value.RecordListEditorProperties = RecordListEditorProperties;
Value.WebDefaultEditor = WebDefaultEditor;
Value.WebEditorType = WebEditorType;
Value.WebEditorInfo = WebEditorInfo;
Value.WebEditorProperties = WebEditorProperties;
Value.WebRecordListDefaultEditor = WebRecordListDefaultEditor;
Value.WebRecordListEditorType = WebRecordListEditorType;
Value.WebRecordListEditorInfo = WebRecordListEditorInfo;
Value.WebRecordListEditorProperties = WebRecordListEditorProperties;
Value.ShowCaption = ShowCaption;
Value.CaptionCustomizable = CaptionCustomizable;
Value.CreateEditor = CreateEditor;
Value.RecordListCreateEditor = RecordListCreateEditor;
// Clears the target's previous names first so that copying onto an existing field does not merge
// old names.
Value.PreviousNames.Clear();
Value.PreviousNames.AddRange(PreviousNames);
return Value;
}
/// <summary>
/// Binds each expression to its generated method name. The method is looked up on Owner when the
/// Add* property is true, otherwise on Owner.DatabaseObject, cast with as to ICompileableObject.
/// This matches where GetScript placed the method.
/// </summary>
public void PrepareExpressionMethods()
{
EmptyValueExpression.SetMethod((AddEmptyValueExpression ? Owner : Owner.DatabaseObject) as ICompileableObject, EmptyValueExpressionMethodName);
DefaultValueExpression.SetMethod((AddDefaultValueExpression ? Owner : Owner.DatabaseObject) as ICompileableObject, DefaultValueExpressionMethodName);
LimitedExpression.SetMethod((AddLimitedExpression ? Owner : Owner.DatabaseObject) as ICompileableObject, LimitedExpressionMethodName);
MaxValueExpression.SetMethod((AddMaxValueExpression ? Owner : Owner.DatabaseObject) as ICompileableObject, MaxValueExpressionMethodName);
MinValueExpression.SetMethod((AddMinValueExpression ? Owner : Owner.DatabaseObject) as ICompileableObject, MinValueExpressionMethodName);
Expression.SetMethod((AddExpression ? Owner : Owner.DatabaseObject) as ICompileableObject, ExpressionMethodName);
ReadOnlyExpression.SetMethod((AddReadOnlyExpression ? Owner : Owner.DatabaseObject) as ICompileableObject, ReadOnlyExpressionMethodName);
VisibleExpression.SetMethod((AddVisibleExpression ? Owner : Owner.DatabaseObject) as ICompileableObject, VisibleExpressionMethodName);
RequiredExpression.SetMethod((AddRequiredExpression ? Owner : Owner.DatabaseObject) as ICompileableObject, RequiredExpressionMethodName);
}
/// <summary>
/// Resolves the configured width in three ways. The value -1 gives 0, the value 0 gives a size
/// derived from the data type and size, and any other value is returned as is. For example, 0 for a
/// text field asks CProjectInfoHelper.GetDisplayWidth(Text, DataSize).
/// </summary>
public int GetDisplayWidth()
{
int Value = DisplayWidth;
if (IsZeroWidth)
Value = 0;
else
if (Value == 0)
Value = CProjectInfoHelper.GetDisplayWidth(DataType, DataSize);
return Value;
}
/// <summary>
/// Widens the result so the caption fits. It measures Caption in Font on a Graphics created for the
/// window handle and adds 5 pixels. Zero-width fields are never widened.
/// </summary>
public int GetDisplayWidth(IntPtr Handle, Font Font)
{
int Value = GetDisplayWidth();
if (!IsZeroWidth)
{
var Graphics = System.Drawing.Graphics.FromHwnd(Handle);
try
{
int ActualWidth = (int)Graphics.MeasureString(Caption, Font).Width;
// For example, a configured width of 60 and a caption measuring 80 gives 85, while a width of 100
// stays 100.
if (Value < ActualWidth + 5)
Value = ActualWidth + 5;
}
finally
{
// The Graphics is disposed in finally so that the handle-based device context is released even if
// measuring throws.
Graphics.Dispose();
}
}
return Value;
}
/// <summary>
/// The condition groups as (IfBinaryReturnNull and IsBinary) or Nullable. A nullable field always
/// gives null, and a binary field gives null only when asked. Otherwise the configured EmptyValue
/// wins, then today's date for date-time fields, then CUtils.GetEmptyValue for the CLR type.
/// </summary>
public object GetEmptyValue(bool IfBinaryReturnNull)
{
if (IfBinaryReturnNull && IsBinary || Nullable)
return null;
else
if (EmptyValue != null)
return EmptyValue;
else
if (IsDateTime)
return DateTime.Today;
else
return CUtils.GetEmptyValue(SystemType);
}
/// <summary>
/// Same as passing false, so binary fields fall through to their empty value unless nullable.
/// </summary>
public object GetEmptyValue()
{
return GetEmptyValue(false);
}
/// <summary>
/// Returns the fields not used as selection filters from the first fixed-list item of the source
/// relation whose selection targets this field and allows choosing. Returns null for physical
/// fields or when none matches.
/// </summary>
public CFieldInfoList GetNotUseForSelectionFilterFieldsForFixedList()
{
if (Visual && SourceObjectRelation != null)
foreach (var ItemInfo in SourceObjectRelation.Items)
if (ItemInfo.SelectionMethod == CRelationSelectionMethod.FixedList)
{
var FieldSelectionInfo = ItemInfo.FieldSelections.GetByTargetFieldName(Name);
if (FieldSelectionInfo != null && FieldSelectionInfo.CanChoose)
return ItemInfo.NotUseForSelectionFilterRelationedFields;
}
return null;
}
/// <summary>
/// Stricter than Editable: auto-incremented, non-updatable, visual and SQL-computed fields are
/// never editable, whatever ReadOnly says.
/// </summary>
public virtual bool IsEditable()
{
return !AutoIncrement && Updatable && !Visual && !HasSqlExpression;
}
/// <summary>
/// Extends the owner's identifier text with the field name on a new line. The LoadFromRow error
/// messages use it.
/// </summary>
public string GetIdentifierMessage()
{
return Owner.GetIdentifierMessage() + Environment.NewLine + "FieldName = " + Name;
}
/// <summary>
/// Joins the owner number and field number, for example owner 12 and field 3 give 12_3.
/// </summary>
public string GetIdentifierNumbers()
{
return Owner.No + "_" + No;
}
/// <summary>
/// Looks up a constant entry for a raw value. Numeric fields match by the value converted to
/// double, string fields by the value's text used as the name. Other types, or no constant list,
/// give null.
/// </summary>
public CConstantValue GetConstantValue(object Value)
{
if (ConstantInfo != null)
{
if (IsNumeric)
return ConstantInfo.Values.GetByValue(Convert.ToDouble(Value));
if (IsString)
return ConstantInfo.Values[Convert.ToString(Value)];
}
return null;
}
/// <summary>
/// Returns the ordered constant values for numeric fields or the ordered names for string fields,
/// and null otherwise.
/// </summary>
public object[] GetConstantValues()
{
if (ConstantInfo != null)
{
if (IsNumeric)
return ConstantInfo.GetOrderedValues().GetValues();
else
if (IsString)
return ConstantInfo.GetOrderedValues().GetNames();
}
return null;
}
/// <summary>
/// Reads constants through the related field instead of this one, preferring the object relation
/// over the source relation. Only the first item of either relation is consulted.
/// </summary>
public CConstantValue GetConstantValueFromObjectRelation(object Value)
{
if (ObjectRelation != null)
{
var FieldRelation = ObjectRelation.Items[0].FieldRelations.GetByRelationedFieldName(Name);
if (FieldRelation != null && FieldRelation.RelationFieldInfo.ConstantInfo != null)
return FieldRelation.RelationFieldInfo.GetConstantValue(Value);
}
else
if (SourceObjectRelation != null)
{
var FieldSelection = SourceObjectRelation.Items[0].FieldSelections.GetByTargetFieldName(Name);
if (FieldSelection != null && FieldSelection.SourceFieldInfo.ConstantInfo != null)
return FieldSelection.SourceFieldInfo.GetConstantValue(Value);
}
return null;
}
/// <summary>
/// Loads every group of settings, because a null Properties enables all of them.
/// </summary>
public override void LoadFromRow(DataRowView RowView)
{
LoadFromRow(RowView, null);
}
/// <summary>
/// Each Enable* flag in Properties gates a group of columns. Number columns that are non-zero must
/// resolve in the owner's or project's lists, or a CProjectException naming the field and the
/// missing number is thrown. Several groups are read only when the owner is a table.
/// </summary>
public void LoadFromRow(DataRowView RowView, CFieldLoadProperties Properties)
{
base.LoadFromRow(RowView);
// The field number and the group are always read, whatever Properties says.
No = (int)RowView["FieldNo"];
if (Properties == null || Properties.EnableName)
Name = (string)RowView["FieldName"];
if (Properties == null || Properties.EnableCaption)
{
CulturalCaptions.Value = (string)RowView["Caption"];
CulturalExplanations.Value = (string)RowView["Explanation"];
}
GroupInfo = null;
if ((int)RowView["GroupNo"] != 0)
{
GroupInfo = Owner.FieldGroups.GetByNo((int)RowView["GroupNo"]);
if (GroupInfo == null)
throw new CProjectException("Alana ait alan grubu bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "GroupNo = " + RowView["GroupNo"]);
}
if (Properties == null || Properties.EnableDataType)
{
DataType = (CDataType)(byte)RowView["DataType"];
DataSize = (int)RowView["DataSize"];
// A text field must have a size, so DataType Text with DataSize 0 is rejected.
if (DataType == CDataType.Text && DataSize == 0)
throw new CProjectException("Text veri tipinin veri boyutu sıfır olamaz !" + Environment.NewLine + GetIdentifierMessage());
}
if (Properties == null || Properties.EnableConstant)
{
ConstantInfo = null;
if ((int)RowView["ConstantNo"] != 0)
{
ConstantInfo = Owner.ProjectInfo.Constants.GetByNo((int)RowView["ConstantNo"]);
if (ConstantInfo == null)
throw new CProjectException("Alana ait sabit bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "ConstantNo = " + RowView["ConstantNo"]);
}
}
if (Properties == null || Properties.EnableVisible)
Visible = (bool)RowView["Visible"];
if (Properties == null || Properties.EnableRecordList)
RecordList = (bool)RowView["RecordList"];
if (Properties == null || Properties.EnableFind)
{
Find = (bool)RowView["Find"];
Filter = (bool)RowView["Filter"];
TextFind = (bool)RowView["TextFind"];
TextFilter = (bool)RowView["TextFilter"];
}
if (Properties == null || Properties.EnableFormat)
{
// A zero character set number leaves CharacterSet as it was instead of setting it to null.
if ((int)RowView["CharacterSetNo"] != 0)
{
CharacterSet = Owner.ProjectInfo.CharacterSets.GetByNo((int)RowView["CharacterSetNo"]);
if (CharacterSet == null)
throw new CProjectException("Alana ait karakter seti bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "CharacterSetNo = " + RowView["CharacterSetNo"]);
}
EditMask = (string)RowView["EditMask"];
DisplayFormat = (string)RowView["DisplayFormat"];
// EditFormat first mirrors DisplayFormat. For table owners it is replaced further down by the
// EditFormat column.
EditFormat = DisplayFormat;
}
if (Properties == null || Properties.EnableStyle)
{
StyleInfo = null;
if ((int)RowView["StyleNo"] != 0)
{
StyleInfo = Owner.ProjectInfo.AppearanceStyles.GetByNo((int)RowView["StyleNo"]);
if (StyleInfo == null)
throw new CProjectException("Alana ait görünüm biçimi bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "StyleNo = " + RowView["StyleNo"]);
}
}
if (Properties == null || Properties.EnableSummary)
{
SummaryType = (CSummaryItemType)(byte)RowView["SummaryType"];
CulturalSummaryDisplayFormats.Value = (string)RowView["SummaryDisplayFormat"];
GroupSummaryType = (CSummaryItemType)(byte)RowView["GroupSummaryType"];
CulturalGroupSummaryDisplayFormats.Value = (string)RowView["GroupSummaryDisplayFormat"];
}
if (Properties == null || Properties.EnableDisplay)
{
Fixed = (CFixedStyle)(byte)RowView["Fixed"];
DisplayWidth = (int)RowView["DisplayWidth"];
RowIndex = (int)RowView["RowIndex"];
RowCount = (int)RowView["RowCount"];
ImageInfo = null;
if ((int)RowView["ImageNo"] != 0)
{
ImageInfo = Owner.ProjectInfo.Images.GetByNo((int)RowView["ImageNo"]);
if (ImageInfo == null)
throw new CProjectException("Alana ait resim bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "ImageNo = " + RowView["ImageNo"]);
}
}
if (Properties == null || Properties.EnableEditor)
{
DefaultEditor = (bool)RowView["DefaultEditor"];
EditorType = (CEditorType)(byte)RowView["EditorType"];
EditorInfo = null;
if ((int)RowView["EditorNo"] != 0)
{
EditorInfo = Owner.ProjectInfo.Editors.GetByNo((int)RowView["EditorNo"]);
if (EditorInfo == null)
throw new CProjectException("Alana ait editör bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "EditorNo = " + RowView["EditorNo"]);
}
EditorProperties = null;
if (!string.IsNullOrEmpty((string)RowView["EditorProperties"]))
EditorProperties = CProjectInfoHelper.GetPropertyValues((string)RowView["EditorProperties"]);
RecordListDefaultEditor = (bool)RowView["RecordListDefaultEditor"];
RecordListEditorType = (CEditorType)(byte)RowView["RecordListEditorType"];
RecordListEditorInfo = null;
if ((int)RowView["RecordListEditorNo"] != 0)
{
RecordListEditorInfo = Owner.ProjectInfo.RecordListEditors.GetByNo((int)RowView["RecordListEditorNo"]);
if (RecordListEditorInfo == null)
throw new CProjectException("Alana ait kayıt listesi editörü bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "RecordListEditorNo = " + RowView["RecordListEditorNo"]);
}
RecordListEditorProperties = null;
if (!string.IsNullOrEmpty((string)RowView["RecordListEditorProperties"]))
RecordListEditorProperties = CProjectInfoHelper.GetPropertyValues((string)RowView["RecordListEditorProperties"]);
}
if (Properties == null || Properties.EnableWebEditor)
{
WebDefaultEditor = (bool)RowView["WebDefaultEditor"];
WebEditorType = (CWebEditorType)(byte)RowView["WebEditorType"];
WebEditorInfo = null;
if ((int)RowView["WebEditorNo"] != 0)
{
WebEditorInfo = Owner.ProjectInfo.WebEditors.GetByNo((int)RowView["WebEditorNo"]);
if (WebEditorInfo == null)
throw new CProjectException("Alana ait web editörü bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "WebEditorNo = " + RowView["WebEditorNo"]);
}
WebEditorProperties = null;
if (!string.IsNullOrEmpty((string)RowView["WebEditorProperties"]))
WebEditorProperties = CProjectInfoHelper.GetPropertyValues((string)RowView["WebEditorProperties"]);
WebRecordListDefaultEditor = (bool)RowView["WebRecordListDefaultEditor"];
WebRecordListEditorType = (CWebEditorType)(byte)RowView["WebRecordListEditorType"];
WebRecordListEditorInfo = null;
if ((int)RowView["WebRecordListEditorNo"] != 0)
{
WebRecordListEditorInfo = Owner.ProjectInfo.WebRecordListEditors.GetByNo((int)RowView["WebRecordListEditorNo"]);
if (WebRecordListEditorInfo == null)
throw new CProjectException("Alana ait web kayıt listesi editörü bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "WebRecordListEditorNo = " + RowView["WebRecordListEditorNo"]);
}
WebRecordListEditorProperties = null;
if (!string.IsNullOrEmpty((string)RowView["WebRecordListEditorProperties"]))
WebRecordListEditorProperties = CProjectInfoHelper.GetPropertyValues((string)RowView["WebRecordListEditorProperties"]);
}
if (Properties == null || Properties.EnableEditorDisplay)
{
ShowCaption = (bool)RowView["ShowCaption"];
CaptionCustomizable = (bool)RowView["CaptionCustomizable"];
CreateEditor = (bool)RowView["CreateEditor"];
RecordListCreateEditor = (bool)RowView["RecordListCreateEditor"];
}
// Non-table fields are forced read-only here. Table fields read their real ReadOnly value later in
// the table-only block.
if (Properties == null || Properties.EnableReadOnly)
ReadOnly = true;
if (Properties == null || Properties.EnableExpression)
{
// Script expressions come only from table rows, while SQL expressions are read for tables and for
// the listed view and part manager kinds.
if (Owner is CTableInfo)
Expression = CExpressionInfo.GetExpressionInfo((string)RowView[ExpressionName]);
if (Owner is CTableInfo || Owner is CManagedViewInfo || Owner is CUnitedViewInfo || Owner is CPartManagerInfo)
SqlExpression = (string)RowView["SqlExpression"];
}
// The rest of the row, namely visible expression, auto increment, identity, values, limits,
// read-only, required, edit format and focused or read-only styles, is read only for table owners.
if (Owner is CTableInfo)
{
if (Properties == null || Properties.EnableVisible)
VisibleExpression = CExpressionInfo.GetExpressionInfo((string)RowView[VisibleExpressionName]);
if (Properties == null || Properties.EnableVirtualAutoIncrement)
{
VirtualAutoIncrement = (bool)RowView["VirtualAutoIncrement"];
// A virtual auto-increment counter needs a numeric data type, so any other type is rejected.
if (VirtualAutoIncrement && !CProjectInfoHelper.IsNumericDataType(DataType))
throw new CProjectException("Nümerik türde olmayan veri tipi sanal otomatik artan sayı olamaz !" + Environment.NewLine + GetIdentifierMessage());
VirtualAutoIncrementStartValue = (int)RowView["VirtualAutoIncrementStartValue"];
}
if (Properties == null || Properties.EnableIdentity)
Identity = (bool)RowView["Identity"];
if (Properties == null || Properties.EnableValue)
{
EmptyValue = null;
if (!string.IsNullOrEmpty((string)RowView["EmptyValue"]))
{
try
{
// The stored text is converted to the field's CLR type with the invariant culture, so a decimal
// point rather than a local separator is expected. This relies on DataType already being set
// above. A failed conversion is wrapped in a CProjectException that carries the raw text.
EmptyValue = Convert.ChangeType(RowView["EmptyValue"], SystemType, CultureInfo.InvariantCulture);
}
catch (Exception Error)
{
throw new CProjectException("Alana boş değer atanırken hata oluştu !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "EmptyValue = " + RowView["EmptyValue"], Error);
}
}
EmptyValueExpression = CExpressionInfo.GetExpressionInfo((string)RowView[EmptyValueExpressionName]);
DefaultValue = null;
if (!string.IsNullOrEmpty((string)RowView["DefaultValue"]))
{
try
{
DefaultValue = Convert.ChangeType(RowView["DefaultValue"], SystemType, CultureInfo.InvariantCulture);
}
catch (Exception Error)
{
throw new CProjectException("Alana varsayılan değer atanırken hata oluştu !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "DefaultValue = " + RowView["DefaultValue"], Error);
}
}
DefaultValueExpression = CExpressionInfo.GetExpressionInfo((string)RowView[DefaultValueExpressionName]);
}
if (Properties == null || Properties.EnableLimit)
{
Limited = (bool)RowView["Limited"];
LimitedExpression = CExpressionInfo.GetExpressionInfo((string)RowView[LimitedExpressionName]);
MaxValue = (double)RowView["MaxValue"];
MaxValueExpression = CExpressionInfo.GetExpressionInfo((string)RowView[MaxValueExpressionName]);
MinValue = (double)RowView["MinValue"];
MinValueExpression = CExpressionInfo.GetExpressionInfo((string)RowView[MinValueExpressionName]);
}
if (Properties == null || Properties.EnableSaveableAsDefault)
SaveableAsDefault = (bool)RowView["SaveableAsDefault"];
if (Properties == null || Properties.EnableCollectedChangeable)
CollectedChangeable = (bool)RowView["CollectedChangeable"];
if (Properties == null || Properties.EnableReadOnly)
{
// Overwrites the value forced to true earlier, so table fields end up with the stored setting.
ReadOnly = (bool)RowView["ReadOnly"];
ReadOnlyExpression = CExpressionInfo.GetExpressionInfo((string)RowView[ReadOnlyExpressionName]);
}
if (Properties == null || Properties.EnableRequired)
{
Required = (CRequirementType)(byte)RowView["Required"];
RequiredExpression = CExpressionInfo.GetExpressionInfo((string)RowView[RequiredExpressionName]);
}
if (Properties == null || Properties.EnableFormat)
{
EditFormat = (string)RowView["EditFormat"];
if (Properties == null || Properties.EnableRegularExpression)
{
RegularExpressionInfo = null;
if ((int)RowView["RegularExpressionNo"] != 0)
{
RegularExpressionInfo = Owner.ProjectInfo.RegularExpressions.GetByNo((int)RowView["RegularExpressionNo"]);
if (RegularExpressionInfo == null)
throw new CProjectException("Alana ait kurallı ifade bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "RegularExpressionNo = " + RowView["RegularExpressionNo"]);
}
}
}
if (Properties == null || Properties.EnableStyle)
{
FocusedStyleInfo = null;
if ((int)RowView["FocusedStyleNo"] != 0)
{
FocusedStyleInfo = Owner.ProjectInfo.AppearanceStyles.GetByNo((int)RowView["FocusedStyleNo"]);
if (FocusedStyleInfo == null)
throw new CProjectException("Alana ait odaklanmış görünüm biçimi bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "FocusedStyleNo = " + RowView["FocusedStyleNo"]);
}
ReadOnlyStyleInfo = null;
if ((int)RowView["ReadOnlyStyleNo"] != 0)
{
ReadOnlyStyleInfo = Owner.ProjectInfo.AppearanceStyles.GetByNo((int)RowView["ReadOnlyStyleNo"]);
if (ReadOnlyStyleInfo == null)
throw new CProjectException("Alana ait yalnızca okunabilir görünüm biçimi bulunamadı !" + Environment.NewLine + GetIdentifierMessage() + Environment.NewLine + "ReadOnlyStyleNo = " + RowView["ReadOnlyStyleNo"]);
}
}
}
}
/// <summary>
/// Picks the group's rights list and default field access level matching the owner's kind. The
/// first matching type test wins. For any other kind Rights stays null and AccessLevel stays
/// Default, and GetAccessLevel then skips that group.
/// </summary>
public void GetRightsAndAccessLevel(CUserGroupInfo GroupInfo, ref CDataObjectRightInfoList Rights, ref CFieldAccessLevel AccessLevel)
{
Rights = null;
AccessLevel = CFieldAccessLevel.Default;
if (Owner is CTableInfo)
{
Rights = GroupInfo.TableRights;
AccessLevel = GroupInfo.TableFieldsAccessLevel;
}
else
if (Owner is CViewInfo)
{
Rights = GroupInfo.ViewRights;
AccessLevel = GroupInfo.ViewFieldsAccessLevel;
}
else
if (Owner is CManagedViewInfo)
{
Rights = GroupInfo.ManagedViewRights;
AccessLevel = GroupInfo.ManagedViewFieldsAccessLevel;
}
else
if (Owner is CUnManagedViewInfo)
{
Rights = GroupInfo.UnManagedViewRights;
AccessLevel = GroupInfo.UnManagedViewFieldsAccessLevel;
}
else
if (Owner is CUnitedViewInfo)
{
Rights = GroupInfo.UnitedViewRights;
AccessLevel = GroupInfo.UnitedViewFieldsAccessLevel;
}
else
if (Owner is CProcedureInfo)
{
Rights = GroupInfo.ProcedureRights;
AccessLevel = GroupInfo.ProcedureFieldsAccessLevel;
}
}
/// <summary>
/// Refines the user's access level in up to three passes over the user's groups: per object kind,
/// then per matching object right, then per matching field right. Each later pass runs only if the
/// previous one found at least one entry, so a deeper level applies only on top of a broader one.
/// </summary>
public virtual CFieldAccessLevel GetAccessLevel(CUserInfo UserInfo, CCompanyInfo CompanyInfo, CPeriodInfo PeriodInfo)
{
// The user's own default is the starting point, and it is returned unchanged when no group has
// rights for this owner kind.
CFieldAccessLevel Result = UserInfo.DefaultFieldAccessLevel;
bool Found = false;
bool Preferred = false;
foreach (var UserGroupRightInfo in UserInfo.Groups)
{
CDataObjectRightInfoList Rights = null;
CFieldAccessLevel ObjectAccessLevel = CFieldAccessLevel.Default;
GetRightsAndAccessLevel(UserGroupRightInfo.GroupInfo, ref Rights, ref ObjectAccessLevel);
if (Rights != null)
{
// CProjectInfoHelper.CompareAccessLevel decides whether a candidate replaces the current result.
// It weighs the user's authority priority, the two preferred flags and whether anything was found
// yet in this pass. Once a preferred group's level is taken, Preferred stays true for the
// remaining groups.
if (CProjectInfoHelper.CompareAccessLevel(UserInfo.AuthorityPriority, ObjectAccessLevel, Result, UserGroupRightInfo.Preferred, Preferred, Found))
{
Result = ObjectAccessLevel;
if (UserGroupRightInfo.Preferred)
Preferred = UserGroupRightInfo.Preferred;
}
Found = true;
}
}
// Found and Preferred are reset so the object-level pass starts fresh. It uses only rights for
// this exact owner that IsSuitable accepts for the given company and period.
if (Found)
{
Found = false;
Preferred = false;
foreach (var UserGroupRightInfo in UserInfo.Groups)
{
CDataObjectRightInfoList Rights = null;
CFieldAccessLevel ObjectAccessLevel = CFieldAccessLevel.Default;
GetRightsAndAccessLevel(UserGroupRightInfo.GroupInfo, ref Rights, ref ObjectAccessLevel);
if (Rights != null)
foreach (var DataObjectRightInfo in Rights)
if (DataObjectRightInfo.ObjectInfo == Owner && DataObjectRightInfo.IsSuitable(CompanyInfo, PeriodInfo))
{
if (CProjectInfoHelper.CompareAccessLevel(UserInfo.AuthorityPriority, DataObjectRightInfo.FieldsAccessLevel, Result, UserGroupRightInfo.Preferred, Preferred, Found))
{
Result = DataObjectRightInfo.FieldsAccessLevel;
if (UserGroupRightInfo.Preferred)
Preferred = UserGroupRightInfo.Preferred;
}
Found = true;
}
}
}
// The field-level pass looks inside the same suitable object rights for an entry naming this exact
// field instance.
if (Found)
{
Found = false;
Preferred = false;
foreach (var UserGroupRightInfo in UserInfo.Groups)
{
CDataObjectRightInfoList Rights = null;
CFieldAccessLevel ObjectAccessLevel = CFieldAccessLevel.Default;
GetRightsAndAccessLevel(UserGroupRightInfo.GroupInfo, ref Rights, ref ObjectAccessLevel);
if (Rights != null)
foreach (var DataObjectRightInfo in Rights)
if (DataObjectRightInfo.ObjectInfo == Owner && DataObjectRightInfo.IsSuitable(CompanyInfo, PeriodInfo))
foreach (var FieldRightInfo in DataObjectRightInfo.FieldRights)
if (FieldRightInfo.FieldInfo == this)
{
if (CProjectInfoHelper.CompareAccessLevel(UserInfo.AuthorityPriority, FieldRightInfo.AccessLevel, Result, UserGroupRightInfo.Preferred, Preferred, Found))
{
Result = FieldRightInfo.AccessLevel;
if (UserGroupRightInfo.Preferred)
Preferred = UserGroupRightInfo.Preferred;
}
Found = true;
}
}
}
return Result;
}
}
}
