// Stands in for the PDF preview library's page preview control: draws the render callback's page with System.Drawing.
using System;
using System.Drawing;
using System.Windows.Forms;
using TalroNix.ReportPreviewLibrary.Drawing;

namespace TalroNix.ReportPreviewLibrary.Forms
{
  /// <summary>How the page is scaled: by ZoomPercent, to the window's width, or whole in the window.</summary>
  public enum Zoom { Percent, BestFit, FullPage }

  /// <summary>Shows one page, drawn in points by the render callback; at 100% one point is one pixel.</summary>
  public class PagePreview : ScrollableControl
  {
    public delegate void RenderEvent(XGraphics gfx);

    private const int Gap = 12;
    private RenderEvent _render;
    private XSize _pageSize = PageSizeConverter.ToSize(ReportPreviewLibrary.PageSize.A4);
    private Zoom _zoom = Zoom.BestFit;
    private int _zoomPercent = 100;

    public PagePreview()
    {
      AutoScroll = true;
      DoubleBuffered = true;
    }

    public Color DesktopColor { get => BackColor; set => BackColor = value; }
    public Color PageColor { get; set; } = Color.White;
    public XGraphicsUnit PageGraphicsUnit { get; set; }
    public XGraphicsUnit PageUnit { get; set; }
    public XSize PageSize { get => _pageSize; set { _pageSize = value; Changed(); } }
    public SizeF PageSizeF { get => new SizeF((float)_pageSize.Width, (float)_pageSize.Height); set => PageSize = new XSize(value.Width, value.Height); }
    public Zoom Zoom { get => _zoom; set { _zoom = value; Changed(); } }
    public int ZoomPercent { get => (int)Math.Round(Scale() * 100); set { _zoomPercent = value; Zoom = Zoom.Percent; } }

    public void SetRenderEvent(RenderEvent render)
    {
      _render = render;
      Invalidate();
    }

    private float Scale()
    {
      float fitWidth = (ClientSize.Width - 2 * Gap) / (float)_pageSize.Width;
      if (_zoom == Zoom.BestFit) return Math.Max(0.01f, fitWidth);
      if (_zoom == Zoom.FullPage) return Math.Max(0.01f, Math.Min(fitWidth, (ClientSize.Height - 2 * Gap) / (float)_pageSize.Height));
      return _zoomPercent / 100f;
    }

    private SizeF PageOnScreen() => new SizeF((float)_pageSize.Width * Scale(), (float)_pageSize.Height * Scale());

    private void Changed()
    {
      AutoScrollMinSize = Size.Ceiling(PageOnScreen()) + new Size(2 * Gap, 2 * Gap);
      Invalidate();
    }

    protected override void OnResize(EventArgs e)
    {
      base.OnResize(e);
      Changed();
    }

    protected override void OnPaint(PaintEventArgs e)
    {
      SizeF page = PageOnScreen();
      e.Graphics.TranslateTransform(AutoScrollPosition.X + Math.Max(Gap, (ClientSize.Width - page.Width) / 2), AutoScrollPosition.Y + Gap);
      using (var brush = new SolidBrush(PageColor)) e.Graphics.FillRectangle(brush, 0, 0, page.Width, page.Height);
      e.Graphics.SetClip(new RectangleF(PointF.Empty, page));
      e.Graphics.ScaleTransform(Scale(), Scale());
      _render?.Invoke(XGraphics.FromGraphics(e.Graphics, _pageSize));
    }
  }
}
