/*
 * Static helpers for fitting and drawing images in a rectangle, moving images and raw bytes to and
 * from files and memory, making a grayscale copy, and mapping an image's RawFormat to a named
 * ImageFormat. There is no shared state, so the methods can be called in any order. The file and
 * byte methods catch exceptions, show the message in a box titled with Application.ProductName,
 * and return false or null instead of throwing.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace Framework.Drawing
{
  /// <summary>
  /// Provides static methods for working with Images and graphics.
  /// </summary>
  public class CGraphicHelper
  {
    /// <summary>
    /// Converts the pixel size to inches using the image's DPI, then multiplies both sides by the
    /// smaller of the two ratios, so the result fits inside Size and keeps the aspect ratio.
    /// Example: 200x100 px at 100 dpi is 2x1 inches; for Size 4x4 the scale is min(2, 4) = 2,
    /// giving 4x2.
    /// </summary>
    public static SizeF GetIsotrophicImageSize(Image Image, SizeF Size)
    {
      SizeF _ImageSize = new SizeF(Image.Width / Image.HorizontalResolution, Image.Height / Image.VerticalResolution);
      float _Scale = Math.Min(Size.Width / _ImageSize.Width, Size.Height / _ImageSize.Height);
      _ImageSize.Width *= _Scale;
      _ImageSize.Height *= _Scale;
      return _ImageSize;
    }

    public static SizeF GetIsotrophicImageSize(Image Image, RectangleF Rect)
    {
      return GetIsotrophicImageSize(Image, Rect.Size);
    }

    public static void PaintImage(Graphics Graph, Image Image, RectangleF Rect, bool ScaleImage, bool TileImage)
    {
      // Without scaling, the image and its tiles keep its pixel size.
      SizeF ImageSize = Image.Size;
      if (ScaleImage)
        ImageSize = GetIsotrophicImageSize(Image, Rect);
      // An untiled image is drawn centred in Rect; scaled, it leaves equal margins on the short axis.
      if (!TileImage)
        Graph.DrawImage(Image, Rect.X + (Rect.Width - ImageSize.Width) / 2.0F, Rect.Y + (Rect.Height - ImageSize.Height) / 2.0F, ImageSize.Width, ImageSize.Height);
      else
      {
        // Tiles start at (1,1) in the Graphics' own coordinates, not at Rect.X/Rect.Y; Rect only
        // limits how far the tiling goes. A tile that starts inside the width or height is drawn
        // at full size, so the last row or column can run past Rect.
        float _X = 1.0F;
        while (_X < Rect.Width)
        {
          float _Y = 1.0F;
          while (_Y < Rect.Height)
          {
            Graph.DrawImage(Image, _X, _Y, ImageSize.Width, ImageSize.Height);
            _Y += ImageSize.Height;
          }
          _X += ImageSize.Width;
        }
      }
    }

    public static bool LoadPicture(String FileName, ref Image Image)
    {
      // Image is cleared first, so every false return leaves the caller with null.
      Image = null;
      // A missing or zero-length file fails silently; only load exceptions are shown to the user.
      if (!File.Exists(FileName))
        return false;
      FileInfo _File = new FileInfo(FileName);
      if (_File.Length == 0)
        return false;
      try
      {
        Image = System.Drawing.Image.FromFile(FileName);
        return true;
      }
      catch (Exception E)
      {
        MessageBox.Show(E.Message, Application.ProductName);
        return false;
      }
    }

    public static bool LoadPictureData(String FileName, ref byte[] Buffer)
    {
      Buffer = null;
      if (!File.Exists(FileName))
        return false;
      FileInfo _File = new FileInfo(FileName);
      if (_File.Length == 0)
        return false;
      try
      {
        using (FileStream _Stream = new FileStream(FileName, FileMode.Open, FileAccess.Read))
        {
          // The buffer is sized to the whole file and filled with a single Read call.
          Buffer = new byte[_Stream.Length];
          _Stream.Read(Buffer, 0, Buffer.Length);
        }
        return true;
      }
      catch (Exception E)
      {
        MessageBox.Show(E.Message, Application.ProductName);
        return false;
      }
    }

    public static bool SavePicture(String FileName, Image Image)
    {
      // A missing parent directory is created outside the try block, so a failure there propagates
      // to the caller.
      String _Dir = Path.GetDirectoryName(FileName);
      if (!String.IsNullOrEmpty(_Dir) && !Directory.Exists(_Dir))
        Directory.CreateDirectory(_Dir);
      if (Image != null)
      {
        try
        {
          // Any existing file is deleted before saving. Image.Save(string) takes no format
          // argument, so the file's extension does not choose the encoding.
          if (File.Exists(FileName))
            File.Delete(FileName);
          Image.Save(FileName);
          return true;
        }
        catch (Exception E)
        {
          MessageBox.Show(E.Message, Application.ProductName);
          return false;
        }
      }
      else
        return false;
    }

    /// <summary>
    /// The bytes are written unchanged to FileName. FileName's directory is created if it is
    /// missing, and an existing file is replaced.
    /// </summary>
    public static bool SavePictureData(String PicturesFolderName, String FileName, byte[] Buffer)
    {
      string _Dir = Path.GetDirectoryName(FileName);
      if (!String.IsNullOrEmpty(_Dir) && !Directory.Exists(_Dir))
        Directory.CreateDirectory(_Dir);
      if (Buffer != null)
      {
        try
        {
          if (File.Exists(FileName))
            File.Delete(FileName);
          using (FileStream _Stream = new FileStream(FileName, FileMode.Create))
          {
            _Stream.Write(Buffer, 0, Buffer.Length);
          }
          return true;
        }
        catch (Exception E)
        {
          MessageBox.Show(E.Message, Application.ProductName);
          return false;
        }
      }
      else
        return false;
    }

    /// <summary>
    /// Returns null for a null buffer or for data GDI+ cannot decode. The MemoryStream is not
    /// disposed because an Image created by FromStream needs its stream to stay open while the
    /// image is in use.
    /// </summary>
    public static Image RawDataToImage(byte[] Buffer)
    {
      if (Buffer != null)
        try
        {
          System.IO.MemoryStream _Stream = new System.IO.MemoryStream(Buffer);
          return Image.FromStream(_Stream);
        }
        catch (Exception E)
        {
          MessageBox.Show(E.Message, Application.ProductName);
          return null;
        }
      return null;
    }

    /// <summary>
    /// Saves in the image's RawFormat, so the bytes keep the original encoding and can be read back
    /// with RawDataToImage. Returns null for a null image or when saving fails.
    /// </summary>
    public static byte[] ImageToRawData(Image Image)
    {
      if (Image != null)
        try
        {
          using (System.IO.MemoryStream _Stream = new System.IO.MemoryStream())
          {
            Image.Save(_Stream, Image.RawFormat);
            return _Stream.ToArray();
          }
        }
        catch (Exception E)
        {
          MessageBox.Show(E.Message, Application.ProductName);
          return null;
        }
      return null;
    }

    public static Bitmap ConvertToGrayscale(Image Image)
    {
      // Returns a new Bitmap of the same pixel size, owned by the caller.
      Bitmap _Result = new Bitmap(Image.Width, Image.Height);
      using (Graphics g = Graphics.FromImage(_Result))
      {
        // Each output R, G and B is 0.5×(R+G+B) of the source pixel. Example: (100,100,100)
        // becomes (150,150,150), while (200,200,200) sums to 300 and clamps to 255. The alpha row
        // is the identity, so transparency is kept.
        ColorMatrix _ColorMatrix = new ColorMatrix(new float[][]
        { 
           new float[] {0.5F, 0.5F, 0.5F, 0, 0}, 
           new float[] {0.5F, 0.5F, 0.5F, 0, 0}, 
           new float[] {0.5F, 0.5F, 0.5F, 0, 0}, 
           new float[] {000F, 000F, 000F, 1, 0, 0}, 
           new float[] {000F, 000F, 000F, 0, 1, 0}, 
           new float[] {000F, 000F, 000F, 0, 0, 1} 
        });
        ImageAttributes _Attribs = new ImageAttributes();
        _Attribs.SetColorMatrix(_ColorMatrix);
        g.DrawImage(Image, new Rectangle(0, 0, Image.Width, Image.Height), 0, 0, Image.Width, Image.Height, GraphicsUnit.Pixel, _Attribs);
      }
      return _Result;
    }

    /// <summary>
    /// A RawFormat read from a loaded image can be a separate ImageFormat object. Matching its Guid
    /// returns the matching static ImageFormat instance, and any unknown Guid is returned
    /// unchanged.
    /// </summary>
    public static ImageFormat GetNamedImageFormat(ImageFormat RawFormat)
    {
      if (RawFormat.Guid == ImageFormat.Bmp.Guid)
        return ImageFormat.Bmp;
      else
        if (RawFormat.Guid == ImageFormat.Emf.Guid)
          return ImageFormat.Emf;
        else
          if (RawFormat.Guid == ImageFormat.Exif.Guid)
            return ImageFormat.Exif;
          else
            if (RawFormat.Guid == ImageFormat.Gif.Guid)
              return ImageFormat.Gif;
            else
              if (RawFormat.Guid == ImageFormat.Icon.Guid)
                return ImageFormat.Icon;
              else
                if (RawFormat.Guid == ImageFormat.Jpeg.Guid)
                  return ImageFormat.Jpeg;
                else
                  if (RawFormat.Guid == ImageFormat.MemoryBmp.Guid)
                    return ImageFormat.MemoryBmp;
                  else
                    if (RawFormat.Guid == ImageFormat.Png.Guid)
                      return ImageFormat.Png;
                    else
                      if (RawFormat.Guid == ImageFormat.Tiff.Guid)
                        return ImageFormat.Tiff;
                      else
                        if (RawFormat.Guid == ImageFormat.Wmf.Guid)
                          return ImageFormat.Wmf;
                        else
                          return RawFormat;
    }
  }

}
