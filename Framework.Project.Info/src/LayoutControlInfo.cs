/*
 * Turns a saved layout XML document into an object model of the layout items on a part form.
 * LoadLayout clears Items and Root, reads the optional version and the item nodes under the
 * "Items" entry, and LoadLayoutItem creates one typed item per recognised node, filling its
 * properties by converting text through StringToObject. Once all items exist, LoadLayout links
 * children to groups, tab pages to tabbed groups and tabbed groups to their selected page, all by
 * name. It then sorts the items shown on the form into the expression lists and binds each
 * expression to a method on FormInfo.PartInfo, so FormInfo must be assigned before loading.
 * CLayoutItemTextOptions holds the group text options that SetOptionsItemTextProperties fills in.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using Framework;
using Framework.Data;
using Framework.Utils;
using Framework.Globalization;

namespace Framework.Project.Info
{
    /// <summary>
    /// Builds the in-memory model of a saved layout: a flat Items list in document order, linked
    /// afterwards into a parent/child tree, plus lists of the items whose caption, enabled, visible
    /// or caption-visible expressions are bound to methods.
    /// </summary>
    public class CLayoutControlInfo
    {
        /// <summary>
        /// Version string for the newest layout format. LoadLayout stores whatever version the XML
        /// gives in LayoutVersion and does not compare it with this constant.
        /// </summary>
        public const string LastLayoutVersion = "1.1";

        /// <summary>
        /// Form the layout belongs to. Its PartInfo receives the expression method bindings and its
        /// GetIdentifierMessage feeds the exception texts. It stays null until it is set by the
        /// constructor or the property.
        /// </summary>
        protected CPartFormInfo FFormInfo = null;
        /// <summary>
        /// Stays empty until a "#LayoutVersion" entry is read. LoadLayout never resets it, so a
        /// second load from XML without that entry keeps the version from the first load.
        /// </summary>
        protected string FLayoutVersion = "";
        /// <summary>
        /// Before any load, Root is this fresh, empty group. LoadLayout replaces it with null or
        /// with the first loaded item, so after a load it never refers to this initial instance.
        /// </summary>
        protected CLayoutGroupInfo FRoot = new CLayoutGroupInfo();
        /// <summary>
        /// Every recognised item node, in XML order, including items kept in the customization
        /// form. LoadLayout looks items up by name through this list's indexer when it resolves
        /// parents, tabbed groups and selected pages.
        /// </summary>
        protected CLayoutItemInfoList FItems = new CLayoutItemInfoList();
        /// <summary>
        /// Filled in the last pass of LoadLayout with every item whose
        /// InCustomizationFormWithParent is false, in the order of Items.
        /// </summary>
        protected CLayoutItemInfoList FNotInCustomizationFormItems = new CLayoutItemInfoList();
        /// <summary>
        /// This list and the three below are subsets of NotInCustomizationFormItems. One item can
        /// sit in several of them when it has several kinds of expression.
        /// </summary>
        protected CLayoutItemInfoList FCaptionExpressionItems = new CLayoutItemInfoList();
        protected CLayoutItemInfoList FEnabledExpressionItems = new CLayoutItemInfoList();
        protected CLayoutItemInfoList FVisibleExpressionItems = new CLayoutItemInfoList();
        protected CLayoutItemInfoList FCaptionVisibleExpressionItems = new CLayoutItemInfoList();
        
        /// <summary>
        /// Leaves FormInfo null. Assign it before calling LoadLayout, because loading dereferences
        /// it when it binds expressions and when it builds exception messages.
        /// </summary>
        public CLayoutControlInfo()
        {
        }

        /// <summary>
        /// The chained default constructor adds nothing, and the field initializers have already
        /// created the empty lists and the initial Root.
        /// </summary>
        public CLayoutControlInfo(CPartFormInfo FormInfo)
            : this()
        {
            this.FormInfo = FormInfo;
        }



        /// <summary>
        /// Can be set after construction, but it must be set before LoadLayout runs, for the
        /// reasons given at the default constructor.
        /// </summary>
        public CPartFormInfo FormInfo
        {
            get { return FFormInfo; }
            set { FFormInfo = value; }
        }

        /// <summary>
        /// Settable from outside, and also written by LoadLayout from the document's
        /// "#LayoutVersion" entry.
        /// </summary>
        public string LayoutVersion
        {
            get { return FLayoutVersion; }
            set { FLayoutVersion = value; }
        }

        /// <summary>
        /// After a load this is null when the document is empty or when its first item is not a
        /// group. Callers must check for null before walking the tree.
        /// </summary>
        public CLayoutGroupInfo Root
        {
            get { return FRoot; }
        }

        /// <summary>
        /// Returns the live list rather than a copy. Entries added from outside take part in
        /// GetScript and in any later name lookups.
        /// </summary>
        public CLayoutItemInfoList Items
        {
            get { return FItems; }
        }

        public CLayoutItemInfoList NotInCustomizationFormItems
        {
            get { return FNotInCustomizationFormItems; }
        }

        public CLayoutItemInfoList CaptionExpressionItems
        {
            get { return FCaptionExpressionItems; }
        }

        public CLayoutItemInfoList EnabledExpressionItems
        {
            get { return FEnabledExpressionItems; }
        }

        public CLayoutItemInfoList VisibleExpressionItems
        {
            get { return FVisibleExpressionItems; }
        }

        public CLayoutItemInfoList CaptionVisibleExpressionItems
        {
            get { return FCaptionVisibleExpressionItems; }
        }



        /// <summary>
        /// Builds the result by appending each item's own script in Items order. It returns an
        /// empty string when no layout has been loaded or the loaded layout had no recognised
        /// items.
        /// </summary>
        public string GetScript()
        {
            string Result = "";

            foreach (CLayoutItemInfo LayoutItemInfo in Items)
                Result += LayoutItemInfo.GetScript();

            return Result;
        }

        /// <summary>
        /// Parses the bytes as XML and hands the document to the other overload. Malformed XML
        /// makes Load throw before that overload runs, so the previous Items, Root and lists remain
        /// as they were.
        /// </summary>
        public void LoadLayout(byte[] Layout)
        {
            // The stream is disposed once Load returns. The parsed nodes live in XmlDocument, so
            // disposing the stream does not affect what is read later.
            XmlDocument XmlDocument = new XmlDocument();

            using (MemoryStream Stream = new MemoryStream(Layout))
                XmlDocument.Load(Stream);

            // All state changes happen in the XmlDocument overload, which runs three passes over
            // the items: create, link, then bind expressions.
            LoadLayout(XmlDocument);
        }

        /// <summary>
        /// Pass one reads the nodes into Items. Pass two links the tree by name. Pass three fills
        /// the form and expression lists. Each pass relies on the one before it having finished for
        /// every item.
        /// </summary>
        public void LoadLayout(XmlDocument Layout)
        {
            // Root is cleared first, so if the document is empty or its first item is not a group,
            // Root stays null after loading.
            FRoot = null;
            // Only Items is cleared here. The four expression lists and
            // NotInCustomizationFormItems keep their entries, so loading twice into one instance
            // adds the same kinds of items again.
            Items.Clear();

            // An empty document returns straight away, leaving Items empty and Root null.
            if (Layout.ChildNodes.Count == 0)
                return;

            // Holds the "name" attribute of each top-level child. It is null for nodes that have
            // none, such as comments or text, and those nodes match neither known entry.
            String Name;
            // Only the children of the first top-level node are read. A "#LayoutVersion" entry is
            // honoured only if it comes before "Items", because the loop stops once Items has been
            // read.
            foreach (XmlNode Node in Layout.ChildNodes[0].ChildNodes)
            {
                // Entries are identified only by their "name" attribute and never by their element
                // tag.
                Name = GetNodeNameAttributeValue(Node);

                if (CUtils.InvariantCompare(Name, "#LayoutVersion"))
                    LayoutVersion = Node.InnerText;
                else if (CUtils.InvariantCompare(Name, "Items"))
                {
                    // Only the direct children of the Items entry are treated as items. Nested
                    // nodes inside an item are read as that item's properties and never as
                    // separate items, so the tree is built from ParentName values and not from XML
                    // nesting.
                    foreach (XmlNode ItemNode in Node.ChildNodes)
                        LoadLayoutItem(ItemNode);

                    // Entries after Items are never read. Putting the version after Items leaves
                    // LayoutVersion unchanged.
                    break;
                }
            }

            // The root is taken to be the first item in document order, and only when that item is
            // a group.
            if ((Items.Count > 0) && (Items[0] is CLayoutGroupInfo))
            {
                // Any other group later in the list can still become a child of this root through
                // its ParentName.
                FRoot = Items[0] as CLayoutGroupInfo;
                // Gives the root a back-reference to this control info. No other item has Owner
                // set here.
                FRoot.Owner = this;
            }

            // Parents are resolved only after every item is loaded, so a child may appear in the
            // XML before its group. Children are added to the parent's Items in document order.
            foreach (CLayoutItemInfo Current in Items)
            {
                // Items with no ParentName get no parent. These include the root and items whose
                // parent was "Customization", because that value is stored as a flag and not as
                // ParentName.
                if (!String.IsNullOrEmpty(Current.ParentName))
                {
                    // The "as" cast turns a name that points to a non-group item into null, so
                    // that case raises the same exception as a missing group.
                    Current.Parent = Items[Current.ParentName] as CLayoutGroupInfo;

                    // The exception text carries the form identifier, the item name and the
                    // missing group name, so a bad reference can be found in the saved layout.
                    if (Current.Parent == null)
                        throw new CProjectException("Bölüm penceresinde LayoutItem'ın ait olduğu LayoutGroup bulunamadı !" + Environment.NewLine + FormInfo.GetIdentifierMessage() + Environment.NewLine + "LayoutItemName = " + Current.Name + Environment.NewLine + "LayoutGroupName = " + Current.ParentName);

                    // Children land in the parent's Items in the order of the flat list. For
                    // example, items B and C that both name group A appear in A.Items as B then C.
                    Current.Parent.Items.Add(Current);
                }

                // A group can have both a ParentName and a tabbed-group parent, and this check
                // runs after the ParentName handling above. Both links are set independently.
                if (Current is CLayoutGroupInfo)
                {
                    CLayoutGroupInfo LayoutGroupInfo = Current as CLayoutGroupInfo;
                    // A tab page whose tabbed group cannot be found is skipped without error. This
                    // differs from the ParentName check above, which throws.
                    if (!String.IsNullOrEmpty(LayoutGroupInfo.ParentTabbedGroupName))
                    {
                        // Tab pages are appended to TabPages in the order of Items, which sets the
                        // page order inside the tabbed group.
                        LayoutGroupInfo.ParentTabbedGroup = Items[LayoutGroupInfo.ParentTabbedGroupName] as CLayoutTabbedGroupInfo;
                        if (LayoutGroupInfo.ParentTabbedGroup != null)
                            LayoutGroupInfo.ParentTabbedGroup.TabPages.Add(LayoutGroupInfo);
                    }
                }
                else
                    if (Current is CLayoutTabbedGroupInfo)
                    {
                        // Resolved here and not while reading, because the selected page may
                        // appear later in the XML than its tabbed group.
                        CLayoutTabbedGroupInfo LayoutTabbedGroupInfo = Current as CLayoutTabbedGroupInfo;
                        // A selected page name that is missing or names a non-group leaves
                        // SelectedTabPage null without an error.
                        if (!String.IsNullOrEmpty(LayoutTabbedGroupInfo.SelectedTabPageName))
                            LayoutTabbedGroupInfo.SelectedTabPage = Items[LayoutTabbedGroupInfo.SelectedTabPageName] as CLayoutGroupInfo;
                    }
            }

            // Runs only after all parents are linked, because InCustomizationFormWithParent
            // depends on the parent chain. Items hidden in the customization form get no
            // expression binding.
            foreach (CLayoutItemInfo Current in Items)
                if (!Current.InCustomizationFormWithParent)
                {
                    // This runs for every item shown on the form, whether or not it has any
                    // expression.
                    NotInCustomizationFormItems.Add(Current);

                    // The four expression checks are independent. For example, an item with both a
                    // caption and a visible expression is added to CaptionExpressionItems and to
                    // VisibleExpressionItems, and it gets two bindings.
                    if (Current.Extension.HasCaptionExpression)
                    {
                        CaptionExpressionItems.Add(Current);
                        // Binds the expression to the method of this name on the form's part.
                        // FormInfo must be set before loading, or this line, and the error
                        // messages, fail with a null reference.
                        Current.Extension.CaptionExpression.SetMethod(FormInfo.PartInfo, Current.CaptionExpressionMethodName);
                    }
                    // Binds to the method named by EnabledExpressionMethodName on the same part
                    // that the caption binding uses.
                    if (Current.Extension.HasEnabledExpression)
                    {
                        EnabledExpressionItems.Add(Current);
                        Current.Extension.EnabledExpression.SetMethod(FormInfo.PartInfo, Current.EnabledExpressionMethodName);
                    }
                    // Visible expressions follow the same pattern, with the item's
                    // VisibleExpressionMethodName.
                    if (Current.Extension.HasVisibleExpression)
                    {
                        VisibleExpressionItems.Add(Current);
                        Current.Extension.VisibleExpression.SetMethod(FormInfo.PartInfo, Current.VisibleExpressionMethodName);
                    }
                    // Caption-visible expressions use their own method name, separate from the
                    // caption and visible ones.
                    if (Current.Extension.HasCaptionVisibleExpression)
                    {
                        CaptionVisibleExpressionItems.Add(Current);
                        Current.Extension.CaptionVisibleExpression.SetMethod(FormInfo.PartInfo, Current.CaptionVisibleExpressionMethodName);
                    }
                }
        }



        /// <summary>
        /// Maps the TypeName property to a model class. Both the short names and the full
        /// DevExpress names are accepted for plain items, groups and tabbed groups; the other four
        /// kinds accept only the short name. An unknown type, or a node with no TypeName, returns
        /// null.
        /// </summary>
        protected CLayoutItemInfo CreateLayoutItem(XmlNode Node)
        {
            // Scans the item's property nodes for the one named "TypeName". A TypeName with
            // unknown text falls through the chain and the scan continues, so a later TypeName
            // node can still decide the type. The first recognised value wins.
            foreach (XmlNode PropertyNode in Node.ChildNodes)
                if (CUtils.InvariantCompare(GetNodeNameAttributeValue(PropertyNode), "TypeName"))
                {
                    // Any item with a new control type needs a new branch here. Otherwise its node
                    // is dropped by LoadLayoutItem together with its children and references.
                    if (CUtils.InvariantCompare(PropertyNode.InnerText, "LayoutControlItem") || CUtils.InvariantCompare(PropertyNode.InnerText, "DevExpress.XtraLayout.LayoutControlItem"))
                        return new CLayoutControlItemInfo();
                    else
                        if (CUtils.InvariantCompare(PropertyNode.InnerText, "LayoutGroup") || CUtils.InvariantCompare(PropertyNode.InnerText, "DevExpress.XtraLayout.LayoutControlGroup"))
                            return new CLayoutGroupInfo();
                        else
                            if (CUtils.InvariantCompare(PropertyNode.InnerText, "TabbedGroup") || CUtils.InvariantCompare(PropertyNode.InnerText, "DevExpress.XtraLayout.TabbedControlGroup"))
                                return new CLayoutTabbedGroupInfo();
                            else
                                if (CUtils.InvariantCompare(PropertyNode.InnerText, "EmptySpaceItem"))
                                    return new CLayoutEmptySpaceItemInfo();
                                else
                                    if (CUtils.InvariantCompare(PropertyNode.InnerText, "SimpleLabelItem"))
                                        return new CLayoutLabelItemInfo();
                                    else
                                        if (CUtils.InvariantCompare(PropertyNode.InnerText, "SimpleSeparator"))
                                            return new CLayoutSeperatorItemInfo();
                                        else
                                            if (CUtils.InvariantCompare(PropertyNode.InnerText, "SplitterItem"))
                                                return new CLayoutSplitterItemInfo();
                }

            // The caller treats null as "skip this node". Any other item that names the skipped
            // one as its parent then fails the parent lookup in LoadLayout.
            return null;
        }

        /// <summary>
        /// Creates the item, appends it to Items and then sets one property per child node through
        /// a single else-if chain. The general properties are tested first, then the properties of
        /// the item's concrete class. Property names that are not recognised are ignored.
        /// </summary>
        protected void LoadLayoutItem(XmlNode Node)
        {
            // Nodes of unknown type are skipped entirely, together with all their properties.
            CLayoutItemInfo LayoutItemInfo = CreateLayoutItem(Node);
            if (LayoutItemInfo == null)
                return;

            // The item is added before its properties are read, so Items keeps the order of the
            // XML nodes.
            Items.Add(LayoutItemInfo);

            // Reused for each property. It holds the node's full InnerText, which for a nested
            // node joins the text of all its descendants.
            String ValueText;
            foreach (XmlNode PropertyNode in Node.ChildNodes)
            {
                // For nested entries such as AppearanceItemCaption, the text is empty only when
                // every descendant is empty, so a nested entry with no values never reaches its
                // Set...Properties helper.
                ValueText = PropertyNode.InnerText;
                // Empty values are skipped, so the property keeps its default and is never
                // converted from an empty string.
                if (String.IsNullOrEmpty(ValueText))
                    continue;

                // Matching is done on the "name" attribute, as in LoadLayout, so element tags do
                // not matter.
                String Name = GetNodeNameAttributeValue(PropertyNode);
                // Values are converted by StringToObject and then unboxed to the target type.
                // "Text" fills Caption, while "CustomizationFormText" goes to Extension.Value.
                // Because the general names are tested first, a general property such as "Name" is
                // never handled by the type-specific branches below.
                if (CUtils.InvariantCompare(Name, "Name"))
                    LayoutItemInfo.Name = ValueText;
                else
                    if (CUtils.InvariantCompare(Name, "ParentName"))
                    {
                        // The parent name "Customization" marks the item as stored in the
                        // customization form. In that case it is not a real parent and is never
                        // looked up.
                        if (CUtils.InvariantCompare(ValueText, "Customization"))
                            LayoutItemInfo.InCustomizationForm = true;
                        else
                            LayoutItemInfo.ParentName = ValueText;
                    }
                    else
                        if (CUtils.InvariantCompare(Name, "Text"))
                            LayoutItemInfo.Caption = ValueText;
                        else
                            if (CUtils.InvariantCompare(Name, "CustomizationFormText"))
                                LayoutItemInfo.Extension.Value = ValueText;
                            else
                                if (CUtils.InvariantCompare(Name, "Size"))
                                    LayoutItemInfo.Size = (Size)StringToObject(ValueText, typeof(Size));
                                else
                                    if (CUtils.InvariantCompare(Name, "MinSize"))
                                        LayoutItemInfo.MinSize = (Size)StringToObject(ValueText, typeof(Size));
                                    else
                                        if (CUtils.InvariantCompare(Name, "MaxSize"))
                                            LayoutItemInfo.MaxSize = (Size)StringToObject(ValueText, typeof(Size));
                                        else
                                            if (CUtils.InvariantCompare(Name, "TextSize"))
                                                LayoutItemInfo.TextSize = (Size)StringToObject(ValueText, typeof(Size));
                                            else
                                                if (CUtils.InvariantCompare(Name, "Location"))
                                                    LayoutItemInfo.Location = (Point)StringToObject(ValueText, typeof(Point));
                                                else
                                                    if (CUtils.InvariantCompare(Name, "Padding"))
                                                        LayoutItemInfo.Padding = (Padding)StringToObject(ValueText, typeof(Padding));
                                                    else
                                                        if (CUtils.InvariantCompare(Name, "Spacing"))
                                                            LayoutItemInfo.Spacing = (Padding)StringToObject(ValueText, typeof(Padding));
                                                        else
                                                            if (CUtils.InvariantCompare(Name, "TextVisible"))
                                                                LayoutItemInfo.TextVisible = (bool)StringToObject(ValueText, typeof(bool));
                                                            else
                                                                if (CUtils.InvariantCompare(Name, "ImageIndex"))
                                                                    LayoutItemInfo.ImageIndex = (int)StringToObject(ValueText, typeof(int));
                                                                else
                                                                    if (CUtils.InvariantCompare(Name, "TextToControlDistance"))
                                                                        LayoutItemInfo.TextToControlDistance = (int)StringToObject(ValueText, typeof(int));
                                                                    else
                                                                        if (CUtils.InvariantCompare(Name, "TextLocation"))
                                                                            LayoutItemInfo.TextLocation = (CLayoutTextLocation)StringToObject(ValueText, typeof(CLayoutTextLocation));
                                                                        else
                                                                            if (CUtils.InvariantCompare(Name, "SizeConstraintsType"))
                                                                                LayoutItemInfo.SizeConstraintsType = (CLayoutSizeConstraintsType)StringToObject(ValueText, typeof(CLayoutSizeConstraintsType));
                                                                            else
                                                                                if (CUtils.InvariantCompare(Name, "Visibility"))
                                                                                    LayoutItemInfo.Visibility = (CLayoutVisibility)StringToObject(ValueText, typeof(CLayoutVisibility));
                                                                                else
                                                                                    if (CUtils.InvariantCompare(Name, "AppearanceItemCaption"))
                                                                                        SetAppearanceItemCaptionProperties(PropertyNode, LayoutItemInfo.AppearanceItemCaption);
                                                                                    else
                                                                                        if (CUtils.InvariantCompare(Name, "OptionsToolTip"))
                                                                                            SetOptionsTooltipProperties(PropertyNode, LayoutItemInfo.OptionsToolTip);
                                                                                        else
                                                                                            if (LayoutItemInfo is CLayoutControlItemInfo)
                                                                                            {
                                                                                                // Reached only when the property name matched none
                                                                                                // of the general names. Any name that the branches
                                                                                                // below do not list is ignored.
                                                                                                CLayoutControlItemInfo LayoutControlItemInfo = LayoutItemInfo as CLayoutControlItemInfo;

                                                                                                // Only the control's name string is stored here.
                                                                                                // Nothing in this file resolves it to an actual
                                                                                                // control.
                                                                                                if (CUtils.InvariantCompare(Name, "ControlName"))
                                                                                                    LayoutControlItemInfo.ControlName = ValueText;
                                                                                                else
                                                                                                    if (CUtils.InvariantCompare(Name, "ImageToTextDistance"))
                                                                                                        LayoutControlItemInfo.ImageToTextDistance = (int)StringToObject(ValueText, typeof(int));
                                                                                                    else
                                                                                                        if (CUtils.InvariantCompare(Name, "ImageAlignment"))
                                                                                                            LayoutControlItemInfo.ImageAlignment = (ContentAlignment)StringToObject(ValueText, typeof(ContentAlignment));
                                                                                            }
                                                                                            else
                                                                                                if (LayoutItemInfo is CLayoutGroupInfo)
                                                                                                {
                                                                                                    // Group-only properties. TabbedGroupParentName is
                                                                                                    // stored as ParentTabbedGroupName, and LoadLayout
                                                                                                    // resolves it after all items are loaded.
                                                                                                    // OptionsItemText is read from nested nodes.
                                                                                                    CLayoutGroupInfo LayoutGroupInfo = LayoutItemInfo as CLayoutGroupInfo;

                                                                                                    // The flags below are converted to bool by
                                                                                                    // StringToObject, and DefaultLayoutType is converted
                                                                                                    // to CLayoutType.
                                                                                                    if (CUtils.InvariantCompare(Name, "ExpandButtonVisible"))
                                                                                                        LayoutGroupInfo.ExpandButtonVisible = (bool)StringToObject(ValueText, typeof(bool));
                                                                                                    else
                                                                                                        if (CUtils.InvariantCompare(Name, "Expanded"))
                                                                                                            LayoutGroupInfo.Expanded = (bool)StringToObject(ValueText, typeof(bool));
                                                                                                        else
                                                                                                            if (CUtils.InvariantCompare(Name, "ExpandOnDoubleClick"))
                                                                                                                LayoutGroupInfo.ExpandOnDoubleClick = (bool)StringToObject(ValueText, typeof(bool));
                                                                                                            else
                                                                                                                if (CUtils.InvariantCompare(Name, "ExpandOnDoubleClick"))
                                                                                                                    LayoutGroupInfo.ExpandOnDoubleClick = (bool)StringToObject(ValueText, typeof(bool));
                                                                                                                else
                                                                                                                    if (CUtils.InvariantCompare(Name, "CaptionImageIndex"))
                                                                                                                        LayoutGroupInfo.CaptionImageIndex = (int)StringToObject(ValueText, typeof(int));
                                                                                                                    else
                                                                                                                        if (CUtils.InvariantCompare(Name, "CaptionImageVisible"))
                                                                                                                            LayoutGroupInfo.CaptionImageVisible = (bool)StringToObject(ValueText, typeof(bool));
                                                                                                                        else
                                                                                                                            if (CUtils.InvariantCompare(Name, "GroupBordersVisible"))
                                                                                                                                LayoutGroupInfo.GroupBordersVisible = (bool)StringToObject(ValueText, typeof(bool));
                                                                                                                            else
                                                                                                                                if (CUtils.InvariantCompare(Name, "ShowTabPageCloseButton"))
                                                                                                                                    LayoutGroupInfo.ShowTabPageCloseButton = (bool)StringToObject(ValueText, typeof(bool));
                                                                                                                                else
                                                                                                                                    if (CUtils.InvariantCompare(Name, "DefaultLayoutType"))
                                                                                                                                        LayoutGroupInfo.DefaultLayoutType = (CLayoutType)StringToObject(ValueText, typeof(CLayoutType));
                                                                                                                                    else
                                                                                                                                        if (CUtils.InvariantCompare(Name, "TabbedGroupParentName"))
                                                                                                                                            LayoutGroupInfo.ParentTabbedGroupName = ValueText;
                                                                                                                                        else
                                                                                                                                            if (CUtils.InvariantCompare(Name, "OptionsItemText"))
                                                                                                                                                SetOptionsItemTextProperties(PropertyNode, LayoutGroupInfo.OptionsItemText);
                                                                                                }
                                                                                                else
                                                                                                    if (LayoutItemInfo is CLayoutTabbedGroupInfo)
                                                                                                    {
                                                                                                        // Tabbed-group properties. ShowTabHeader and
                                                                                                        // MultiLine are three-state CDefaultBoolean values.
                                                                                                        // SelectedTabPageName is kept as text until
                                                                                                        // LoadLayout links it to the page.
                                                                                                        CLayoutTabbedGroupInfo LayoutTabbedGroupInfo = LayoutItemInfo as CLayoutTabbedGroupInfo;

                                                                                                        // Reached only for items that are neither control
                                                                                                        // items nor groups, because those two class checks
                                                                                                        // come earlier in the chain.
                                                                                                        if (CUtils.InvariantCompare(Name, "ShowTabHeader"))
                                                                                                            LayoutTabbedGroupInfo.ShowTabHeader = (CDefaultBoolean)StringToObject(ValueText, typeof(CDefaultBoolean));
                                                                                                        else
                                                                                                            if (CUtils.InvariantCompare(Name, "MultiLine"))
                                                                                                                LayoutTabbedGroupInfo.MultiLine = (CDefaultBoolean)StringToObject(ValueText, typeof(CDefaultBoolean));
                                                                                                            else
                                                                                                                if (CUtils.InvariantCompare(Name, "SelectedTabPageName"))
                                                                                                                    LayoutTabbedGroupInfo.SelectedTabPageName = ValueText;
                                                                                                    }
            }

            // Only items shown on the form are checked, and any space anywhere in the name is
            // rejected, not only leading or trailing ones. For example, "Name Edit" fails as well
            // as " NameEdit".
            if (!LayoutItemInfo.InCustomizationFormWithParent)
                if (LayoutItemInfo.Name.Replace(" ", "") != LayoutItemInfo.Name)
                    throw new CProjectException("Bölüm penceresinde LayoutItem'ın adının başında yada sonunda boşluk olamaz !" + Environment.NewLine + FormInfo.GetIdentifierMessage() + Environment.NewLine + "LayoutItemName = " + LayoutItemInfo.Name);
        }

        /// <summary>
        /// Reads caption colours and the nested text options. Property names that are not
        /// recognised are ignored.
        /// </summary>
        protected void SetAppearanceItemCaptionProperties(XmlNode Node, CLayoutItemAppearanceOptions AppearanceItemCaption)
        {
            // Same pattern as LoadLayoutItem: each child node sets one property by its "name"
            // attribute, and empty values are skipped.
            String ValueText;
            foreach (XmlNode PropertyNode in Node.ChildNodes)
            {
                ValueText = PropertyNode.InnerText;
                if (String.IsNullOrEmpty(ValueText))
                    continue;

                String Name = GetNodeNameAttributeValue(PropertyNode);
                // The three colours are converted through StringToObject to Color. TextOptions is
                // read one level deeper by its own helper.
                if (CUtils.InvariantCompare(Name, "BackColor"))
                    AppearanceItemCaption.BackColor = (Color)StringToObject(ValueText, typeof(Color));
                else
                    if (CUtils.InvariantCompare(Name, "ForeColor"))
                        AppearanceItemCaption.ForeColor = (Color)StringToObject(ValueText, typeof(Color));
                    else
                        if (CUtils.InvariantCompare(Name, "BorderColor"))
                            AppearanceItemCaption.BorderColor = (Color)StringToObject(ValueText, typeof(Color));
                        else
                            if (CUtils.InvariantCompare(Name, "TextOptions"))
                                SetAppearanceItemCaptionTextOptionsProperties(PropertyNode, AppearanceItemCaption.TextOptions);
            }
        }

        /// <summary>
        /// Fills the caption text options from nested nodes. The alignment and wrap values are
        /// converted to the project's own C-prefixed enums, and names that are not recognised are
        /// ignored.
        /// </summary>
        protected void SetAppearanceItemCaptionTextOptionsProperties(XmlNode Node, CLayoutItemAppearanceTextOptions TextOptions)
        {
            String ValueText;
            foreach (XmlNode PropertyNode in Node.ChildNodes)
            {
                ValueText = PropertyNode.InnerText;
                if (String.IsNullOrEmpty(ValueText))
                    continue;

                String Name = GetNodeNameAttributeValue(PropertyNode);

                // Each value is converted only when its node is present and non-empty, so missing
                // options keep whatever defaults TextOptions already had.
                if (CUtils.InvariantCompare(Name, "HAlignment"))
                    TextOptions.HAlignment = (CHorzAlignment)StringToObject(ValueText, typeof(CHorzAlignment));
                else
                    if (CUtils.InvariantCompare(Name, "VAlignment"))
                        TextOptions.VAlignment = (CVertAlignment)StringToObject(ValueText, typeof(CVertAlignment));
                    else
                        if (CUtils.InvariantCompare(Name, "WordWrap"))
                            TextOptions.WordWrap = (CWordWrap)StringToObject(ValueText, typeof(CWordWrap));
            }
        }

        /// <summary>
        /// Fills tooltip options. Tooltip texts and titles are stored as plain strings, icon types
        /// are converted to CToolTipIconType, and EnableIconToolTip is converted to bool.
        /// </summary>
        protected void SetOptionsTooltipProperties(XmlNode Node, CLayoutItemTooltipOptions OptionsToolTip)
        {
            String ValueText;
            foreach (XmlNode PropertyNode in Node.ChildNodes)
            {
                ValueText = PropertyNode.InnerText;
                if (String.IsNullOrEmpty(ValueText))
                    continue;

                String Name = GetNodeNameAttributeValue(PropertyNode);

                // There are two parallel sets, the normal tooltip and the icon tooltip. Each has
                // its own text, title and icon type.
                if (CUtils.InvariantCompare(Name, "ToolTip"))
                    OptionsToolTip.ToolTip = ValueText;
                else
                    if (CUtils.InvariantCompare(Name, "ToolTipTitle"))
                        OptionsToolTip.ToolTipTitle = ValueText;
                    else
                        if (CUtils.InvariantCompare(Name, "ToolTipIconType"))
                            OptionsToolTip.ToolTipIconType = (CToolTipIconType)StringToObject(ValueText, typeof(CToolTipIconType));
                        else
                            if (CUtils.InvariantCompare(Name, "IconToolTip"))
                                OptionsToolTip.IconToolTip = ValueText;
                            else
                                if (CUtils.InvariantCompare(Name, "IconToolTipTitle"))
                                    OptionsToolTip.IconToolTipTitle = ValueText;
                                else
                                    if (CUtils.InvariantCompare(Name, "IconToolTipIconType"))
                                        OptionsToolTip.IconToolTipIconType = (CToolTipIconType)StringToObject(ValueText, typeof(CToolTipIconType));
                                    else
                                        if (CUtils.InvariantCompare(Name, "EnableIconToolTip"))
                                            OptionsToolTip.EnableIconToolTip = (bool)StringToObject(ValueText, typeof(bool));
            }
        }

        /// <summary>
        /// Reads the nested OptionsItemText of a group. Only the two properties below are
        /// recognised, so any others keep the defaults of CLayoutItemTextOptions.
        /// </summary>
        protected void SetOptionsItemTextProperties(XmlNode Node, CLayoutItemTextOptions OptionsItemText)
        {
            String ValueText;
            foreach (XmlNode PropertyNode in Node.ChildNodes)
            {
                ValueText = PropertyNode.InnerText;
                if (String.IsNullOrEmpty(ValueText))
                    continue;

                String Name = GetNodeNameAttributeValue(PropertyNode);
                // For example, a "TextToControlDistance" node with text "10" replaces the default
                // 5 with 10.
                if (CUtils.InvariantCompare(Name, "TextToControlDistance"))
                    OptionsItemText.TextToControlDistance = (int)StringToObject(ValueText, typeof(int));
                else
                    if (CUtils.InvariantCompare(Name, "TextAlignMode"))
                        OptionsItemText.TextAlignMode = (CTextAlignModeGroup)StringToObject(ValueText, typeof(CTextAlignModeGroup));
            }
        }

        /// <summary>
        /// Returns null when the node has no attributes, such as a text node, or lacks the named
        /// attribute. Such nodes match none of the property names.
        /// </summary>
        protected string GetNodeAttributeValue(XmlNode Node, string AttributeName)
        {
            if (Node.Attributes != null)
            {
                // Looks the attribute up by its exact name.
                XmlAttribute Attribute = Node.Attributes[AttributeName];
                if (Attribute != null)
                    return Attribute.Value;
            }

            return null;
        }

        /// <summary>
        /// Looks for a lowercase "name" attribute. Attribute names in XML are case-sensitive, so a
        /// node carrying "Name" instead yields null and matches no property.
        /// </summary>
        protected string GetNodeNameAttributeValue(XmlNode Node)
        {
            return GetNodeAttributeValue(Node, "name");
        }



        /// <summary>
        /// Every text-to-value conversion in the loader passes through here. Callers unbox the
        /// returned object to the expected type, so a result of another type would fail at that
        /// cast.
        /// </summary>
        protected object StringToObject(String Value, Type Type)
        {
            // Delegates to the shared ObjectConverter of the DevExpress serializer, the same
            // converter family whose names appear in the TypeName values.
            return DevExpress.Utils.Serializing.Helpers.ObjectConverter.Instance.StringToObject(Value, Type);
        }
    }

    /// <summary>
    /// Holds a group's item-text options. It starts from the defaults below and is overwritten only
    /// by the nodes that SetOptionsItemTextProperties recognises.
    /// </summary>
    public class CLayoutItemTextOptions
    {
        /// <summary>
        /// Read from the "TextToControlDistance" child of OptionsItemText and converted to int.
        /// </summary>
        public int TextToControlDistance
        {
            get { return FTextToControlDistance; }
            set { FTextToControlDistance = value; }
        }

        /// <summary>
        /// Read from the "TextAlignMode" child and converted to CTextAlignModeGroup.
        /// </summary>
        public CTextAlignModeGroup TextAlignMode
        {
            get { return FTextAlignMode; }
            set { FTextAlignMode = value; }
        }



        /// <summary>
        /// Defaults used when the XML has no OptionsItemText entry: a distance of 5 and alignment
        /// inherited from the parent.
        /// </summary>
        protected int FTextToControlDistance = 5;
        protected CTextAlignModeGroup FTextAlignMode = CTextAlignModeGroup.UseParentOptions;
    }
}
