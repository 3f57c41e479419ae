/*
 * Subclasses AxHost to expose its protected static helpers that convert between Image and OLE
 * IPictureDisp. The constructor's CLSID only satisfies AxHost's constructor.
 */
using System.Windows.Forms;
using System.Drawing;

namespace Framework.Drawing
{
  public class COlePictureConverter : AxHost
  {
    public COlePictureConverter() : base("59EE46BA-677D-4d20-BF10-8D8067CB8B33")
    {
    }

    public static stdole.IPictureDisp ImageToIPicture(Image Image)
    {
      return AxHost.GetIPictureFromPicture(Image) as stdole.IPictureDisp;
    }

    public static Image IPictureToImage(stdole.IPictureDisp Image)
    {
      return AxHost.GetPictureFromIPicture(Image);
    }
  }
}
