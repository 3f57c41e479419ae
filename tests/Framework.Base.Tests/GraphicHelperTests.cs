/*
 * Checks CGraphicHelper's image conversions: PNG bytes to an Image and back, saving picture bytes
 * to a file, centred painting, fitting a size while keeping its ratio, and grayscale, all on small
 * in-memory bitmaps compared against PngOf's encoding.
 */
using System.Drawing;
using System.Drawing.Imaging;
using Framework.Drawing;
using Xunit;

namespace Framework.Base.Tests
{
	public class GraphicHelperTests
	{
		[Fact]
		public void PngRoundTripKeepsFormatAndPixels()
		{
			Bitmap Source = new Bitmap(4, 2);
			Source.SetPixel(1, 1, Color.FromArgb(255, 100, 50, 30));
			byte[] Png = PngOf(Source);
			Image Loaded = CGraphicHelper.RawDataToImage(Png);
			Assert.Equal(ImageFormat.Png, CGraphicHelper.GetNamedImageFormat(Loaded.RawFormat));
			Image Again = CGraphicHelper.RawDataToImage(CGraphicHelper.ImageToRawData(Loaded));
			Assert.Equal(new Size(4, 2), Again.Size);
			// ToArgb compares packed values only, since Color equality also looks at how each
			// colour was made.
			Assert.Equal(Color.FromArgb(255, 100, 50, 30).ToArgb(), ((Bitmap)Again).GetPixel(1, 1).ToArgb());
		}

		[Fact]
		public void RawDataHoldsOnlyTheSavedImage()
		{
			Image Loaded = CGraphicHelper.RawDataToImage(PngOf(new Bitmap(4, 2)));
			// The raw data must match a fresh PNG encoding byte for byte, so nothing beyond the
			// saved image is added.
			Assert.Equal(PngOf(Loaded), CGraphicHelper.ImageToRawData(Loaded));
		}

		[Fact]
		public void PictureDataSavesUnderABareFileName()
		{
			byte[] Png = PngOf(new Bitmap(4, 2));
			// The "N" format gives 32 hex digits, a new name per run; with no folder the file
			// lands in the current directory, and finally deletes it even when an assertion fails.
			string FileName = "picture-" + System.Guid.NewGuid().ToString("N") + ".png";
			try
			{
				Assert.True(CGraphicHelper.SavePictureData(null, FileName, Png));
				Assert.Equal(Png, System.IO.File.ReadAllBytes(FileName));
			}
			finally
			{
				System.IO.File.Delete(FileName);
			}
		}

		private static byte[] PngOf(Image Source)
		{
			using (System.IO.MemoryStream Stream = new System.IO.MemoryStream())
			{
				Source.Save(Stream, ImageFormat.Png);
				return Stream.ToArray();
			}
		}

		[Fact]
		public void PaintImageDrawsAnUnscaledUntiledImageCentred()
		{
			Bitmap Image = new Bitmap(4, 4);
			using (Graphics Graph = Graphics.FromImage(Image))
				Graph.Clear(Color.Red);
			Bitmap Target = new Bitmap(10, 10);
			using (Graphics Graph = Graphics.FromImage(Target))
				CGraphicHelper.PaintImage(Graph, Image, new RectangleF(0, 0, 10, 10), false, false);
			// A 4x4 image centred in 10x10 covers pixels 3 to 6, so (5,5) is red while (1,1) stays
			// transparent zero.
			Assert.Equal(Color.Red.ToArgb(), Target.GetPixel(5, 5).ToArgb());
			Assert.Equal(0, Target.GetPixel(1, 1).ToArgb());
		}

		[Fact]
		public void IsotrophicSizeAndGrayscale()
		{
			Bitmap Image = new Bitmap(600, 300);
			Image.SetResolution(100, 100);
			// 600x300 keeps its 2:1 ratio when fitted into 3x3: width 3, height 1.5.
			Assert.Equal(new SizeF(3, 1.5F), CGraphicHelper.GetIsotrophicImageSize(Image, new SizeF(3, 3)));

			Image.SetPixel(0, 0, Color.FromArgb(255, 100, 50, 30));
			Color Gray = CGraphicHelper.ConvertToGrayscale(Image).GetPixel(0, 0);
			Assert.InRange(Gray.R, 89, 91);
			Assert.Equal(Gray.R, Gray.G);
			Assert.Equal(Gray.R, Gray.B);
		}
	}
}
