/*
 * Bundles the colors and text options that style one layout item.
 */
using System.Drawing;

namespace Framework.Project.Info
{
  public class CLayoutItemAppearanceOptions
  {
    /// <summary>
    /// Created on first read, so callers never see null.
    /// </summary>
    protected CLayoutItemAppearanceTextOptions FTextOptions = null;
    public CLayoutItemAppearanceTextOptions TextOptions
    {
      get
      {
        if (FTextOptions == null)
          FTextOptions = new CLayoutItemAppearanceTextOptions();
        return FTextOptions;
      }
    }

    /// <summary>
    /// The three colors stay Color.Empty until assigned.
    /// </summary>
    protected Color FBackColor;
    public Color BackColor
    {
      get { return FBackColor; }
      set { FBackColor = value; }
    }

    protected Color FForeColor;
    public Color ForeColor
    {
      get { return FForeColor; }
      set { FForeColor = value; }
    }

    protected Color FBorderColor;
    public Color BorderColor
    {
      get { return FBorderColor; }
      set { FBorderColor = value; }
    }

  }
}
