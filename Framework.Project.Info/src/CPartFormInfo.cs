/*
 * Holds the design of one form of a part: plain settings, the compressed layout, and lazily
 * created lists of table controls, child forms, buttons and images. Four more lists, UsedTables,
 * UsedFields, UsedPartFields and AllTableControls, are created with loader methods that rebuild
 * them from the table tree and the layout, and clear them again if a rebuild throws. Load loads
 * the lists in a fixed order and then checks the saved layout width against the form width.
 * GetAccessible works out a user's access to this form from group, part and form rights, and falls
 * back to the project's right dependencies.
 */
using System;
using System.Drawing;

using Framework.Utils;
using Framework.Globalization;
using Framework.Compression;
using Framework.Serialization;

using Framework.Project.Info.Security;

namespace Framework.Project.Info
{
	// CPartFormInfo

	public class CPartFormInfo: CFormInfo<CPartFormBarManagerItems, CPartFormToolbarInfo, CArrivalTreeInfo<CPartArrivalTreeItemObjectType>, CPartArrivalTreeItemObjectType>, ILoadableObject
	{
		// protected

		protected System.Drawing.Size FLayoutControlSize;
		/// <summary>
		/// Owning part; Forms, FormIndex and InternalToString check it for null, while KeyName and
		/// GetIdentifierMessage read it without a check and need it set.
		/// </summary>
		protected CPartInfo FPartInfo = null;
			protected int FPartTableNo = 0;
			/// <summary>
			/// Root part table of the form; LoadAllTableControls starts its walk of the table tree
			/// here, and the used-table and used-field loaders compute control prefixes against it.
			/// </summary>
			protected CPartTableInfo FPartTableInfo = null;
				protected CPartFormType FFormType = CPartFormType.Layout;
				protected CTextAlignMode FTextAlignMode = CTextAlignMode.AlignInGroups;
					protected int FAcceptButtonNo = 0;
					protected CPartFormButtonInfo FAcceptButtonInfo = null;
					protected int FCancelButtonNo = 0;
					protected CPartFormButtonInfo FCancelButtonInfo = null;
				protected bool FCreateStandardButtons = true;
				protected bool FCreateEditors = true;
				protected bool FCreateGrid = false;
				protected bool FCreateChildTableObjects = true;
				protected bool FWorksOnCopiedPart = true;
					/// <summary>
					/// Compressed layout bytes; LayoutControlInfo decompresses them once, on its
					/// first read, and while this is null there is no layout info at all.
					/// </summary>
					protected byte[] FLayout = null;
					protected CLayoutControlInfo FLayoutControlInfo = null;
					protected CPartFormTableControlInfoList FTableControls = null;
					protected CNamedObjectList<CPartFormChildFormInfo> FChildForms = null;
					protected CNamedObjectList<CPartFormButtonInfo> FButtons = null;
					protected CNamedObjectList<CPartFormImageInfo> FImages = null;
					/// <summary>
					/// These four lists are derived: each is created with a loader method of this
					/// class that clears and rebuilds it.
					/// </summary>
					protected CNamedObjectList<CPartTableInfo> FUsedTables = null;
					protected CFieldInfoList FUsedFields = null;
					protected CFieldInfoList FUsedPartFields = null;
					protected CNamedObjectList<CPartFormTableControlInfo> FAllTableControls = null; // CPartInfo.PartTableInfo, tüm PartFormTableControlInfo'luları

		// public

		public CPartFormInfo()
			: base()
		{

		}

		public CPartFormInfo(IProjectContainer Owner)
			: this()
		{
			this.Owner = Owner;
		}

		// CLoadableObject

		public CProjectLoaderBase Loader
		{
			get
			{
				if (ProjectInfo != null)
					return ProjectInfo.Loader;
				else
					return null;
			}
		}

		// PartInfo

		public CPartInfo PartInfo
		{
			get
			{
				return FPartInfo;
			}
			set
			{
				FPartInfo = value;
			}
		}

		// PartTableNo

		public int PartTableNo
		{
			get
			{
				return FPartTableNo;
			}
			set
			{
				FPartTableNo = value;
			}
		}

		// PartTableInfo

		public CPartTableInfo PartTableInfo
		{
			get
			{
				return FPartTableInfo;
			}
			set
			{
				FPartTableInfo = value;
			}
		}

		// FormType

		public CPartFormType FormType
		{
			get
			{
				return FFormType;
			}
			set
			{
				FFormType = value;
			}
		}

		// TextAlignMode

		public CTextAlignMode TextAlignMode
		{
			get
			{
				return FTextAlignMode;
			}
			set
			{
				FTextAlignMode = value;
			}

		}

		// AcceptButtonNo

		public int AcceptButtonNo
		{
			get
			{
				return FAcceptButtonNo;
			}
			set
			{
				FAcceptButtonNo = value;
			}
		}

		// AcceptButtonInfo

		public CPartFormButtonInfo AcceptButtonInfo
		{
			get
			{
				return FAcceptButtonInfo;
			}
			set
			{
				FAcceptButtonInfo = value;
			}
		}

		// CancelButtonNo

		public int CancelButtonNo
		{
			get
			{
				return FCancelButtonNo;
			}
			set
			{
				FCancelButtonNo = value;
			}
		}

		// CancelButtonInfo

		public CPartFormButtonInfo CancelButtonInfo
		{
			get
			{
				return FCancelButtonInfo;
			}
			set
			{
				FCancelButtonInfo = value;
			}
		}

		// CreateStandardButtons

		public bool CreateStandardButtons
		{
			get
			{
				return FCreateStandardButtons;
			}
			set
			{
				FCreateStandardButtons = value;
			}
		}

		// CreateEditors

		public bool CreateEditors
		{
			get
			{
				return FCreateEditors;
			}
			set
			{
				FCreateEditors = value;
			}
		}

		// CreateGrid

		public bool CreateGrid
		{
			get
			{
				return FCreateGrid;
			}
			set
			{
				FCreateGrid = value;
			}
		}

		// CreateChildTableObjects

		public bool CreateChildTableObjects
		{
			get
			{
				return FCreateChildTableObjects;
			}
			set
			{
				FCreateChildTableObjects = value;
			}
		}

		// WorksOnCopiedPart

		public bool WorksOnCopiedPart
		{
			get
			{
				return FWorksOnCopiedPart;
			}
			set
			{
				FWorksOnCopiedPart = value;
			}
		}

		// Layout

		public byte[] Layout
		{
			get
			{
				return FLayout;
			}
			set
			{
				FLayout = value;
			}
		}

		// LayoutControlSize

		public System.Drawing.Size LayoutControlSize
		{
			get
			{
				return FLayoutControlSize;
			}
			set
			{
				FLayoutControlSize = value;
			}
		}

		// LayoutControlInfo

		public CLayoutControlInfo LayoutControlInfo
		{
			get
			{
				// Built once, on the first read while Layout is set; a Layout assigned later does
				// not rebuild it. While Layout is null this returns null, so GetScript and the
				// used-table and used-field loaders need a layout.
				if ((Layout != null) && (FLayoutControlInfo == null))
				{
					FLayoutControlInfo = new CLayoutControlInfo(this);

					// An empty array still gives a layout info, just with no layout loaded into
					// it.
					if (Layout.Length > 0)
						FLayoutControlInfo.LoadLayout(CCompression.DeCompress(Layout));
				}
				return FLayoutControlInfo;
			}
		}

		// TableControls

		public CPartFormTableControlInfoList TableControls
		{
			get
			{
				if (FTableControls == null)
					FTableControls = new CPartFormTableControlInfoList();
				return FTableControls;
			}
		}

		// ChildForms

		public CNamedObjectList<CPartFormChildFormInfo> ChildForms
		{
			get
			{
				if (FChildForms == null)
					FChildForms = new CNamedObjectList<CPartFormChildFormInfo>();
				return FChildForms;
			}
		}

		// Buttons

		public CNamedObjectList<CPartFormButtonInfo> Buttons
		{
			get
			{
				if (FButtons == null)
					FButtons = new CNamedObjectList<CPartFormButtonInfo>();
				return FButtons;
			}
		}

		// Images

		public CNamedObjectList<CPartFormImageInfo> Images
		{
			get
			{
				if (FImages == null)
					FImages = new CNamedObjectList<CPartFormImageInfo>();
				return FImages;
			}
		}

		// UsedTables

		public CNamedObjectList<CPartTableInfo> UsedTables
		{
			get
			{
				// Created with LoadUsedTables as its load handler; the same pattern backs
				// UsedFields, UsedPartFields and AllTableControls.
				if (FUsedTables == null)
					FUsedTables = new CNamedObjectList<CPartTableInfo>(LoadUsedTables);
				return FUsedTables;
			}
		}

		// UsedFields

		public CFieldInfoList UsedFields
		{
			get
			{
				if (FUsedFields == null)
					FUsedFields = new CFieldInfoList(LoadUsedFields);
				return FUsedFields;
			}
		}

		// UsedPartFields

		public CFieldInfoList UsedPartFields
		{
			get
			{
				if (FUsedPartFields == null)
					FUsedPartFields = new CFieldInfoList(LoadUsedPartFields);
				return FUsedPartFields;
			}
		}

		// AllTableControls

		public CNamedObjectList<CPartFormTableControlInfo> AllTableControls
		{
			get
			{
				if (FAllTableControls == null)
					FAllTableControls = new CNamedObjectList<CPartFormTableControlInfo>(LoadAllTableControls);
				return FAllTableControls;
			}
		}

		// Forms

		public CPartFormInfoList Forms
		{
			get
			{
				if (PartInfo != null)
					return PartInfo.Forms;
				else
					return null;
			}
		}

		// FormIndex

		public int FormIndex
		{
			get
			{
				if (Forms != null)
					return Forms.IndexOf(this);
				else
					return -1;
			}
		}

		// KeyName

		public string KeyName
		{
			get
			{
				// Joins project, part class, part and form names with dots: project P, part class
				// CSalesPart, part Orders and form Main give P.CSalesPart.Orders.Main. ProjectInfo
				// and PartInfo must be set.
				return String.Join(".", ProjectInfo.Name, PartInfo.GetType().Name, PartInfo.Name, Name);
			}
		}

		// GetScript

		public string GetScript()
		{
			// Concatenates scripts in a fixed order: table controls, buttons, child forms, then
			// the layout; a form with no controls still returns the layout's script.
			string Result = "";

			foreach (CPartFormTableControlInfo PartFormTableControlInfo in TableControls)
				Result += PartFormTableControlInfo.GetScript();

			foreach (CPartFormButtonInfo PartFormButtonInfo in Buttons)
				Result += PartFormButtonInfo.GetScript();

			foreach (CPartFormChildFormInfo PartFormChildFormInfo in ChildForms)
				Result +=PartFormChildFormInfo.GetScript();

			Result += LayoutControlInfo.GetScript();

			return Result;
		}

		// IObjectConverter

		public override string InternalToString()
		{
			// With a part, the part's text is joined in front of the form's own text, so the form
			// gets a qualified name.
			if (PartInfo != null)
				return CProjectInfoHelper.JoinObjectNames(PartInfo.InternalToString(), base.InternalToString());
			else
				return base.InternalToString();
		}

		// IIdentifierMessageable

		public string GetIdentifierMessage()
		{
			return PartInfo.GetIdentifierMessage() + Environment.NewLine + "FormName = " + Name;
		}

		// ILoadableObject

		public void Load()
		{
			// The loader of UsedPartFields reads UsedFields, so UsedFields is loaded before it.
			TableControls.Load();
			ChildForms.Load();
			Buttons.Load();
			Images.Load();
			UsedTables.Load();
			UsedFields.Load();
			UsedPartFields.Load();
			AllTableControls.Load();
			Toolbars.Load();

			// Outside the Default project state, a saved layout size whose width differs from the
			// form width is taken as a manual edit and rejected.
			if ((ProjectInfo.Projects.State != CProjectInfoState.Default) && !LayoutControlSize.IsEmpty && (LayoutControlSize.Width != Size.Width))
				throw new CProjectException("Bölüm penceresinin boyutu ile layout nesnesinin boyutu aynı değil, bölüm penceresinin boyutu manuel değiştirilmiş olabilir, lütfen tasarımı açıp tekrar kaydedin !" + Environment.NewLine + GetIdentifierMessage());
		}

		// loaders

		protected void LoadUsedTables(object Sender, EventArgs e)
		{
			// Clears first so a reload starts empty; a table is added only when its control's grid
			// name, built from the control's prefix and name, is found among the layout's
			// NotInCustomizationFormItems. On an exception the list is cleared again, so no
			// partial result stays, and the exception is rethrown.
			try
			{
				ClearUsedTables();
				
				foreach (CPartFormTableControlInfo PartFormTableControlInfo in AllTableControls)
				{
					if (!UsedTables.Contains(PartFormTableControlInfo.PartTableInfo))
					{
						if (LayoutControlInfo.NotInCustomizationFormItems.GetByControlName(CProjectInfoHelper.GetPartFormGridName(PartFormTableControlInfo.GetPrefix(PartTableInfo), PartFormTableControlInfo.Name)) != null)
						{
							UsedTables.Add(PartFormTableControlInfo.PartTableInfo);
						}
					}
				}
			}
			catch (Exception Exception)
			{
				ClearUsedTables();
				throw Exception;
			}
		}

		/// <summary>
		/// Rebuilds the set of fields that have an editor placed in the layout, and clears it again
		/// on failure in the same way as LoadUsedTables.
		/// </summary>
		protected void LoadUsedFields(object Sender, EventArgs e)
		{
			try
			{
				ClearUsedFields();
				
				foreach (CPartFormTableControlInfo PartFormTableControlInfo in AllTableControls)
				{
					string Prefix = PartFormTableControlInfo.GetPrefix(PartTableInfo);
					foreach (CFieldInfo FieldInfo in PartFormTableControlInfo.Fields)
					{
						// Only fields that create an editor and are visible, or can become visible
						// through an expression, are checked against the layout; AddIfNotContains
						// adds a field reached through two controls once.
						if (FieldInfo.CreateEditor && (FieldInfo.Visible || FieldInfo.HasVisibleExpression))
						{
							if (LayoutControlInfo.NotInCustomizationFormItems.GetByControlName(CProjectInfoHelper.GetPartFormEditorName(Prefix, this, PartFormTableControlInfo, FieldInfo)) != null)
							{
								UsedFields.AddIfNotContains(FieldInfo);
							}
						}
					}
				}
			}
			catch (Exception Exception)
			{
				ClearUsedFields();
				throw Exception;
			}
		}

		/// <summary>
		/// Maps each used field to its part-table field: a control field is looked up by its No in
		/// its control's table, any other field is taken as it is, and each field is added once.
		/// </summary>
		protected void LoadUsedPartFields(object Sender, EventArgs e)
		{
			try
			{
				ClearUsedPartFields();
				
				foreach (CFieldInfo UsedFieldInfo in UsedFields)
				{
					if (UsedFieldInfo is CPartFormTableControlFieldInfo)
					{
						// A control field with No 7, for example, resolves to the field numbered 7
						// in its control's PartTableInfo; if there is none, a CProjectException
						// naming the control and the field is thrown.
						CFieldInfo PartTableFieldInfo = (UsedFieldInfo as CPartFormTableControlFieldInfo).ControlInfo.PartTableInfo.Fields.GetByNo((UsedFieldInfo as CPartFormTableControlFieldInfo).No);
						if (PartTableFieldInfo == null)
							throw new CProjectException("Bölüm pencere tablo kontrol alanı bulunamadı !" + Environment.NewLine + (UsedFieldInfo as CPartFormTableControlFieldInfo).ControlInfo.GetIdentifierMessage() + Environment.NewLine + "FieldName = " + UsedFieldInfo.Name);

						UsedPartFields.AddIfNotContains(PartTableFieldInfo);
					}
					else
						UsedPartFields.AddIfNotContains(UsedFieldInfo);
				}
			}
			catch (Exception Exception)
			{
				ClearUsedPartFields();
				throw Exception;
			}
		}

		/// <summary>
		/// Adds the root table's control unless OnlyNotStandardRelations is set, then walks the
		/// children. A child is added and descended into only if its control creates any control
		/// and, below the root, either its own relation is not OneToMany or the current table has a
		/// parent and a relation other than OneToMany. For a chain R to A to B with both links
		/// OneToMany, A is added at the root but B is skipped.
		/// </summary>
		protected void FillChildTableControls(CPartTableInfo TableInfo, bool OnlyNotStandardRelations)
		{
			if (!OnlyNotStandardRelations)
				AllTableControls.Add(TableInfo.ControlInfo);
			foreach (CPartTableInfo ChildTableInfo in TableInfo.ChildTables)
			{
				if ((!OnlyNotStandardRelations || (ChildTableInfo.ParentTableRelationType != CParentTableRelationType.OneToMany) || ((TableInfo.ParentTableInfo != null) && (TableInfo.ParentTableRelationType != CParentTableRelationType.OneToMany))) && ChildTableInfo.ControlInfo.CreateAnyControl)
				{
					AllTableControls.Add(ChildTableInfo.ControlInfo);
					FillChildTableControls(ChildTableInfo, true);
				}
			}
		}

		/// <summary>
		/// Gathers the controls of the table tree rooted at PartTableInfo, which must be set, then
		/// appends the form's own TableControls; a failure leaves the list empty before the
		/// exception is rethrown.
		/// </summary>
		protected void LoadAllTableControls(object Sender, EventArgs e)
		{
			try
			{
				ClearAllTableControls();

				FillChildTableControls(PartTableInfo, false);

				AllTableControls.AddRange(TableControls);
			}
			catch (Exception Exception)
			{
				ClearAllTableControls();
				throw Exception;
			}
		}

		// cleaners

		public override void Clear()
		{
			base.Clear();
			ClearButtons();
			ClearImages();
			ClearUsedTables();
			ClearUsedFields();
			ClearUsedPartFields();
			ClearChildForms();
			ClearAllTableControls();
			ClearTableControls();
		}

		public void ClearTableControls()
		{
			// Each control's fields are cleared while the controls are still in the list that
			// reaches them.
			ClearTableControlFields();
			if (FTableControls != null)
				FTableControls.Clear();
		}

		public void ClearTableControlFields()
		{
			if (FTableControls != null)
				foreach (CPartFormTableControlInfo PartFormTableControlInfo in FTableControls.List)
					PartFormTableControlInfo.ClearFields();
		}

		public void ClearChildForms()
		{
			if (FChildForms != null)
				FChildForms.Clear();
		}

		public void ClearButtons()
		{
			if (FButtons != null)
				FButtons.Clear();
		}

		public void ClearImages()
		{
			if (FImages != null)
				FImages.Clear();
		}

		public void ClearUsedTables()
		{
			if (FUsedTables != null)
				FUsedTables.Clear();
		}

		public void ClearUsedFields()
		{
			if (FUsedFields != null)
				FUsedFields.Clear();
		}

		public void ClearUsedPartFields()
		{
			if (FUsedPartFields != null)
				FUsedPartFields.Clear();
		}

		public void ClearAllTableControls()
		{
			if (FAllTableControls != null)
				FAllTableControls.Clear();
		}

		// GetAccessible

		public CObjectAccessible GetAccessible(CUserInfo UserInfo, CCompanyInfo CompanyInfo, CPeriodInfo PeriodInfo, bool ForUserAccess)
		{
			// Starts from the user's default access and refines it in up to three tiers: group
			// form access, rights on this part, then rights on this form. In each step
			// CompareAccessible decides, from authority priority and preferred flags, whether a
			// candidate replaces the current value.
			CObjectAccessible Accessible = UserInfo.DefaultObjectAccessible;
			bool IsFirstAccesibleChange = false;
			bool AccessiblePreviousPreferred = false;

			foreach (CUserGroupRightInfo UserGroupRightInfo in UserInfo.Groups)
			{
				if (CProjectInfoHelper.CompareAccessible(UserInfo.AuthorityPriority, UserGroupRightInfo.GroupInfo.PartFormsAccessible, Accessible, UserGroupRightInfo.Preferred, AccessiblePreviousPreferred, IsFirstAccesibleChange))
				{
					Accessible = UserGroupRightInfo.GroupInfo.PartFormsAccessible;
					if (UserGroupRightInfo.Preferred)
						AccessiblePreviousPreferred = UserGroupRightInfo.Preferred;
				}
				// Set after the first group whatever the comparison result, so a user with no
				// groups skips the next two tiers.
				IsFirstAccesibleChange = true;
			}
			
			// Tier two looks only at rights on this part that suit the given company and period.
			if (IsFirstAccesibleChange)
			{
				IsFirstAccesibleChange = false;
				AccessiblePreviousPreferred = false;
				foreach (CUserGroupRightInfo UserGroupRightInfo in UserInfo.Groups)
				{
					foreach (CPartRightInfo PartRightInfo in UserGroupRightInfo.GroupInfo.PartRights)
						if ((PartRightInfo.PartInfo == PartInfo) && PartRightInfo.IsSuitable(CompanyInfo, PeriodInfo))
						{
							if (CProjectInfoHelper.CompareAccessible(UserInfo.AuthorityPriority, PartRightInfo.FormsAccessible, Accessible, UserGroupRightInfo.Preferred, AccessiblePreviousPreferred, IsFirstAccesibleChange))
							{
								Accessible = PartRightInfo.FormsAccessible;
								if (UserGroupRightInfo.Preferred)
									AccessiblePreviousPreferred = UserGroupRightInfo.Preferred;
							}
							IsFirstAccesibleChange = true;
						}
				}
			}

			// Tier three runs only if tier two matched some part right, and it looks at that
			// right's form rights for this very form.
			if (IsFirstAccesibleChange)
			{
				IsFirstAccesibleChange = false;
				AccessiblePreviousPreferred = false;
				foreach (CUserGroupRightInfo UserGroupRightInfo in UserInfo.Groups)
				{
					foreach (CPartRightInfo PartRightInfo in UserGroupRightInfo.GroupInfo.PartRights)
						if ((PartRightInfo.PartInfo == PartInfo) && PartRightInfo.IsSuitable(CompanyInfo, PeriodInfo))
						{
							foreach (CPartFormRightInfo PartFormRightInfo in PartRightInfo.FormRights)
								if (PartFormRightInfo.FormInfo == this)
								{
									if (CProjectInfoHelper.CompareAccessible(UserInfo.AuthorityPriority, PartFormRightInfo.Accessible, Accessible, UserGroupRightInfo.Preferred, AccessiblePreviousPreferred, IsFirstAccesibleChange))
									{
										Accessible = PartFormRightInfo.Accessible;
										if (UserGroupRightInfo.Preferred)
											AccessiblePreviousPreferred = UserGroupRightInfo.Preferred;
									}
									IsFirstAccesibleChange = true;
								}
						}
				}
			}

			// A user whose groups have rights on this part but none naming this form, for example,
			// ends tier three with the flag false, so the project's right dependencies decide,
			// starting from the access found so far.
			if (!IsFirstAccesibleChange)
				Accessible = ProjectInfo.RightDependencies.GetAcessible(this, UserInfo, CompanyInfo, PeriodInfo, Accessible, ForUserAccess, ref IsFirstAccesibleChange);

			return Accessible;
		}
	}
}
