/*
 * Pairs each ImageFormat with a file extension in a fixed table of nine entries. Formats are
 * looked up by extension or file name without regard to case, and the caller chooses the fallback
 * when nothing matches.
 */
using System;
using System.Drawing.Imaging;
using System.IO;

namespace Framework.Drawing
{
  public class CImageFormatFileExtension
  {
    public String Extension;
    public ImageFormat Format;

    public CImageFormatFileExtension(ImageFormat Format, string Extension)
    {
      this.Format = Format;
      this.Extension = Extension;
    }

    public static CImageFormatFileExtension FromFileExtension(string Extension, CImageFormatFileExtension IfNotFound)
    {
      // This is a linear scan in FormatExtensions order that returns the first match. The
      // comparison includes the leading dot, so "JPG" or ".jpeg" find nothing, while ".JPG"
      // matches Jpeg.
      foreach (CImageFormatFileExtension V in FormatExtensions)
      {
        if (String.Compare(Extension, V.Extension, StringComparison.InvariantCultureIgnoreCase) == 0)
          return V;
      }
      return IfNotFound;
    }

    public static CImageFormatFileExtension FromFileExtension(string Extension)
    {
      return FromFileExtension(Extension, null);
    }

    public static CImageFormatFileExtension FromFileName(string FileName, CImageFormatFileExtension IfNotFound)
    {
      // Path.GetExtension keeps the dot, and a name with no extension yields an empty string,
      // which falls through to IfNotFound.
      return FromFileExtension(Path.GetExtension(FileName), IfNotFound);
    }

    public static CImageFormatFileExtension FromFileName(string FileName)
    {
      return FromFileName(FileName, null);
    }

    #region Format Identifier Classes
    /// <summary>
    /// These instances and their fields are public and mutable, and they are shared by every
    /// lookup.
    /// </summary>
    public static CImageFormatFileExtension Bmp = new CImageFormatFileExtension(ImageFormat.Bmp, ".bmp");
    public static CImageFormatFileExtension Gif = new CImageFormatFileExtension(ImageFormat.Gif, ".gif");
    public static CImageFormatFileExtension Jpeg = new CImageFormatFileExtension(ImageFormat.Jpeg, ".jpg");
    public static CImageFormatFileExtension Png = new CImageFormatFileExtension(ImageFormat.Png, ".png");
    public static CImageFormatFileExtension Tiff = new CImageFormatFileExtension(ImageFormat.Tiff, ".tiff");
    public static CImageFormatFileExtension Icon = new CImageFormatFileExtension(ImageFormat.Icon, ".ico");
    public static CImageFormatFileExtension Wmf = new CImageFormatFileExtension(ImageFormat.Wmf, ".wmf");
    public static CImageFormatFileExtension Emf = new CImageFormatFileExtension(ImageFormat.Emf, ".emf");
    public static CImageFormatFileExtension Exif = new CImageFormatFileExtension(ImageFormat.Exif, ".exf");
    #endregion

    /// <summary>
    /// Static field initializers run in textual order, so this array must stay below the nine
    /// entries; declared above them, it would hold nulls.
    /// </summary>
    public static CImageFormatFileExtension[] FormatExtensions = new CImageFormatFileExtension[] { Bmp, Gif, Jpeg, Png, Tiff, Icon, Wmf, Emf, Exif };
  }
}
