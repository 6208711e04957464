// Stands in for the PDF preview library's drawing types: PDFsharp 6.2.4 draws on PDF pages, System.Drawing on the preview and the printer.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using TalroNix.ReportPreviewLibrary.Pdf;

namespace TalroNix.ReportPreviewLibrary.Drawing
{
  public enum XGraphicsUnit { Point }

  [TypeConverter(typeof(XSizeConverter))]
  public struct XSize
  {
    public XSize(double width, double height) { Width = width; Height = height; }

    public double Width { get; }
    public double Height { get; }

    public static explicit operator XSize(Size size) => new XSize(size.Width, size.Height);
  }

  /// <summary>Reads an XSize written "width, height", as the form's resources hold it.</summary>
  public class XSizeConverter : SizeFConverter
  {
    public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
    {
      SizeF size = (SizeF)base.ConvertFrom(context, culture, value);
      return new XSize(size.Width, size.Height);
    }
  }

  public struct XRect
  {
    public XRect(double x, double y, double width, double height) => Rect = new PdfSharp.Drawing.XRect(x, y, width, height);

    internal PdfSharp.Drawing.XRect Rect { get; }
  }

  public class XPdfForm
  {
    internal PdfSharp.Drawing.XPdfForm Form;

    public static XPdfForm FromFile(string path) => new XPdfForm { Form = PdfSharp.Drawing.XPdfForm.FromFile(path) };

    public int PageCount => Form.PageCount;
    public int PageNumber { get => Form.PageNumber; set => Form.PageNumber = value; }
  }

  /// <summary>Draws in points on a PDF page or on a System.Drawing surface (the preview, the printer).</summary>
  public class XGraphics
  {
    private PdfSharp.Drawing.XGraphics _pdf;
    private Graphics _gdi;

    public static XGraphics FromGraphics(Graphics graphics, XSize size) => new XGraphics { _gdi = graphics };
    public static XGraphics FromPdfPage(PdfPage page) => new XGraphics { _pdf = PdfSharp.Drawing.XGraphics.FromPdfPage(page.Page) };

    public void TranslateTransform(double dx, double dy)
    {
      if (_pdf != null) _pdf.TranslateTransform(dx, dy);
      else _gdi.TranslateTransform((float)dx, (float)dy);
    }

    public void DrawImage(XPdfForm form, XRect rect) => _pdf.DrawImage(form.Form, rect.Rect);

    /// <summary>The drawing call a host's render callback makes for a line.</summary>
    public void DrawLine(Pen pen, double x1, double y1, double x2, double y2)
    {
      if (_pdf != null) _pdf.DrawLine(new PdfSharp.Drawing.XPen(PdfSharp.Drawing.XColor.FromArgb(pen.Color.ToArgb()), pen.Width), x1, y1, x2, y2);
      else _gdi.DrawLine(pen, (float)x1, (float)y1, (float)x2, (float)y2);
    }
  }
}
