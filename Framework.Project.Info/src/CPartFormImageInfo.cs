/*
 * Links an image to a part form, with a flag, true by default, for adding the image to an image
 * list.
 */
namespace Framework.Project.Info
{
	public class CPartFormImageInfo : CNamedObject
	{
		protected CPartFormInfo FFormInfo = null;
		protected CImageInfo FImageInfo = null;
		protected bool FAddToImageList = true;

		public CPartFormImageInfo() { }

		public CPartFormInfo FormInfo
		{
			get { return FFormInfo; }
			set { FFormInfo = value; }
		}

		public CImageInfo ImageInfo
		{
			get { return FImageInfo; }
			set { FImageInfo = value; }
		}

		public bool AddToImageList
		{
			get { return FAddToImageList; }
			set { FAddToImageList = value; }
		}

		public override string InternalToString()
		{
			// With a form set, the text joins the form's name with this image's own name through
			// the project helper.
			if (FormInfo != null)
				return CProjectInfoHelper.JoinObjectNames(FormInfo.InternalToString(), base.InternalToString());
			else
				return base.InternalToString();
		}
	}
}
