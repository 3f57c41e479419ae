/*
 * Describes a named, captioned group that can nest under a parent group and show an image from the
 * project's images. LoadFromRow reads a data row. LoadFromRowWithImage also resolves the image
 * through Owner, so Owner must be set first. CopyTo rebinds a group to a new owner and group list.
 */
using System;
using System.Drawing;
using Framework.Utils;

namespace Framework.Project.Info
{
    public class CGroupInfo : CExplanationedObject, IImagedObject
    {
        protected CGroupInfoList FGroups = null;
        protected IProjectContainer FOwner = null;
        protected CImageInfo FImageInfo = null;
        protected int FParentGroupNo = 0;
        protected CGroupInfo FParentGroupInfo = null;

        public CGroupInfo()
		{
        }

        public CGroupInfo(IProjectContainer Owner)
			: this()
		{
			this.Owner = Owner;
		}

        public IProjectContainer Owner
        {
            get { return FOwner; }
            set { FOwner = value; }
        }

        public CGroupInfoList Groups
        {
            get { return FGroups; }
            set { FGroups = value; }
        }

        public CImageInfo ImageInfo
        {
            get { return FImageInfo; }
            set { FImageInfo = value; }
        }

        public Image Image
        {
            get
            {
                if(ImageInfo != null)
                    return ImageInfo.Image;
                else
                    return null;
            }
        }

        public int ParentGroupNo
        {
            get { return FParentGroupNo; }
            set { FParentGroupNo = value; }
        }

        public CGroupInfo ParentGroupInfo
        {
            get { return FParentGroupInfo; }
            set { FParentGroupInfo = value; }
        }

        /// <summary>
        /// Copies the base data, then binds the copy to the given owner and list; the image is
        /// shared by reference. The parent is looked up by number in the target Groups list, not
        /// taken from this group's ParentGroupInfo. A ParentGroupNo of 0 means no parent and leaves
        /// ParentGroupInfo untouched.
        /// </summary>
        public CGroupInfo CopyTo(IProjectContainer Owner, CGroupInfoList Groups, CGroupInfo Value)
        {
            CopyTo((CExplanationedObject)Value);

            Value.Owner = Owner;
            Value.Groups = Groups;
            Value.ImageInfo = ImageInfo;
            Value.ParentGroupNo = ParentGroupNo;
            if(ParentGroupNo != 0)
                Value.ParentGroupInfo = Groups.GetByNo(ParentGroupNo);

            return Value;
        }

        public CGroupInfo Copy(IProjectContainer Owner, CGroupInfoList Groups)
        {
            return CopyTo(Owner, Groups, new CGroupInfo());
        }

        /// <summary>
        /// Each column is cast directly, so a missing column or a DBNull value raises an exception
        /// instead of leaving a default.
        /// </summary>
        public override void LoadFromRow(System.Data.DataRowView RowView)
        {
            base.LoadFromRow(RowView);

            No = (int)RowView["GroupNo"];
            Name = (string)RowView["GroupName"];
            CulturalCaptions.Value = (string)RowView["Caption"];
            CulturalExplanations.Value = (string)RowView["Explanation"];
            ParentGroupNo = (int)RowView["ParentGroupNo"];
        }

        /// <summary>
        /// An ImageNo of 0 means no image; any other number must exist in the project's Images,
        /// otherwise a CProjectException reports the project, caption and image number.
        /// </summary>
        public void LoadFromRowWithImage(System.Data.DataRowView RowView)
        {
            LoadFromRow(RowView);
            
            if((int)RowView["ImageNo"] != 0)
            {
                ImageInfo = Owner.ProjectInfo.Images.GetByNo((int)RowView["ImageNo"]);
                if(ImageInfo == null)
                    throw new CProjectException("Alan grubuna ait resim bulunamadı !" + Environment.NewLine +
                        Owner.ProjectInfo.GetIdentifierMessage() + Environment.NewLine +
                        "Caption = " + Caption + Environment.NewLine +
                        "ImageNo = " + RowView["ImageNo"]);
            }
        }
    }
}
