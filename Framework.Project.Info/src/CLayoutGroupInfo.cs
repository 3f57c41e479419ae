/*
 * Describes a layout group: an item container with its own items, caption image, borders, expand
 * behaviour and text options, which can sit in a parent group or in a tabbed group. Owner is not
 * held per group but is fetched from the top of the nesting chain. The lookup steps through
 * Parent, or through the parent tabbed group's Parent when there is no Parent, and only a group
 * with neither stores the owner in its own field.
 */
using System.ComponentModel.Design.Serialization;
using System.Data.SqlClient;
using System.Xml.Serialization;
using Framework.Drawing;
using Framework.Serialization;
using Framework.Data;
using Framework.Data.Sql;
using Framework.Globalization;

namespace Framework.Project.Info
{
    public class CLayoutGroupInfo : CLayoutItemContainerInfo
    {
        public CLayoutGroupInfo()
            : base()
        {
        }

        /// <summary>
        /// Only read or written when this group is the top of its chain.
        /// </summary>
        protected CLayoutControlInfo FOwner = null;
        public CLayoutControlInfo Owner
        {
            get
            {
                // Example: group G sits in tabbed group T whose Parent is group P, and P has no
                // Parent and no tabbed group; reading G.Owner goes to T.Parent.Owner and returns
                // P's stored field. If T has no Parent, the getter returns null and the setter
                // below drops the value.
                if (Parent == null)
                {
                    if (ParentTabbedGroup == null)
                        return FOwner;
                    else if (ParentTabbedGroup.Parent != null)
                        return ParentTabbedGroup.Parent.Owner;
                    else
                        return null;
                }
                else
                    return Parent.Owner;
            }
            set
            {
                if (Parent == null)
                {
                    if (ParentTabbedGroup == null)
                        FOwner = value;
                    else if (ParentTabbedGroup.Parent != null)
                        ParentTabbedGroup.Parent.Owner = value;
                }
                else
                    Parent.Owner = value;
            }
        }

        /// <summary>
        /// Name of the tabbed group, kept apart from the ParentTabbedGroup reference; nothing here
        /// links the two.
        /// </summary>
        protected string FParentTabbedGroupName = "";
        public string ParentTabbedGroupName
        {
            get { return FParentTabbedGroupName; }
            set { FParentTabbedGroupName = value; }
        }


        protected CLayoutTabbedGroupInfo FParentTabbedGroup = null;
        public CLayoutTabbedGroupInfo ParentTabbedGroup
        {
            get { return FParentTabbedGroup; }
            set { FParentTabbedGroup = value; }
        }

        protected bool FExpandButtonVisible = false;
        public bool ExpandButtonVisible
        {
            get { return FExpandButtonVisible; }
            set { FExpandButtonVisible = value; }
        }

        protected bool FExpanded = true;
        public bool Expanded
        {
            get { return FExpanded; }
            set { FExpanded = value; }
        }

        protected bool FExpandOnDoubleClick = false;
        public bool ExpandOnDoubleClick
        {
            get { return FExpandOnDoubleClick; }
            set { FExpandOnDoubleClick = value; }
        }

        protected int FCaptionImageIndex = -1;
        public int CaptionImageIndex
        {
            get { return FCaptionImageIndex; }
            set { FCaptionImageIndex = value; }
        }

        protected bool FCaptionImageVisible = true;
        public bool CaptionImageVisible
        {
            get { return FCaptionImageVisible; }
            set { FCaptionImageVisible = value; }
        }

        protected bool FGroupBordersVisible = true;
        public bool GroupBordersVisible
        {
            get { return FGroupBordersVisible; }
            set { FGroupBordersVisible = value; }
        }

        protected bool FShowTabPageCloseButton = false;
        public bool ShowTabPageCloseButton
        {
            get { return FShowTabPageCloseButton; }
            set { FShowTabPageCloseButton = value; }
        }

        protected CLayoutType FDefaultLayoutType = CLayoutType.Horizontal;
        public CLayoutType DefaultLayoutType
        {
            get { return FDefaultLayoutType; }
            set { FDefaultLayoutType = value; }
        }

        protected CLayoutItemTextOptions FOptionsItemText = new CLayoutItemTextOptions();
        public CLayoutItemTextOptions OptionsItemText
        {
            get { return FOptionsItemText; }
        }

        /// <summary>
        /// Created with the group and has no setter, so callers add and remove items in place.
        /// </summary>
        protected CLayoutItemInfoList FItems = new CLayoutItemInfoList();
        public CLayoutItemInfoList Items
        {
            get { return FItems; }
        }

        /// <summary>
        /// True if the base rule says so or the parent tabbed group reports true, so a group inside
        /// a tabbed group follows that tabbed group; without a tabbed group only the base rule
        /// counts.
        /// </summary>
        public override bool InCustomizationFormWithParent
        {
            get
            {
                return base.InCustomizationFormWithParent || (ParentTabbedGroup != null ? ParentTabbedGroup.InCustomizationFormWithParent : false);
            }
        }
    }
}
