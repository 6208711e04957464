// Stands in for the PDF preview library's page sizes; PDFsharp 6.2.4 does the PDF work behind it.
using System;
using TalroNix.ReportPreviewLibrary.Drawing;

namespace TalroNix.ReportPreviewLibrary
{
  public enum PageSize { A4 }

  public enum PageOrientation { Landscape }

  public static class PageSizeConverter
  {
    public static XSize ToSize(PageSize value)
    {
      PdfSharp.Drawing.XSize size = PdfSharp.PageSizeConverter.ToSize(Sharp.To<PdfSharp.PageSize>(value));
      return new XSize(size.Width, size.Height);
    }
  }

  /// <summary>Hands a value of these enums on to PDFsharp's enum of the same member name.</summary>
  internal static class Sharp
  {
    internal static T To<T>(Enum value) => (T)Enum.Parse(typeof(T), value.ToString());
  }
}
