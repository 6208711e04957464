// Stands in for the PDF preview library's documents and reader; PDFsharp 6.2.4 does the PDF work behind them.
using System.Linq;

namespace TalroNix.ReportPreviewLibrary.Pdf
{
  public enum PdfPageLayout { SinglePage }

  public class PdfDocument
  {
    internal readonly PdfSharp.Pdf.PdfDocument Document;

    internal PdfDocument(PdfSharp.Pdf.PdfDocument document) => Document = document;
    public PdfDocument() : this(new PdfSharp.Pdf.PdfDocument()) { }
    /// <summary>A document written to the file when it is closed.</summary>
    public PdfDocument(string path) : this(new PdfSharp.Pdf.PdfDocument(path)) { }

    public PdfPageLayout PageLayout { set => Document.PageLayout = Sharp.To<PdfSharp.Pdf.PdfPageLayout>(value); }
    public PdfSharp.Pdf.PdfDocumentInformation Info => Document.Info;
    public int PageCount => Document.PageCount;
    public PdfPage[] Pages => Document.Pages.Cast<PdfSharp.Pdf.PdfPage>().Select(page => new PdfPage(page)).ToArray();

    public PdfPage AddPage() => new PdfPage(Document.AddPage());
    public PdfPage AddPage(PdfPage page) => new PdfPage(Document.AddPage(page.Page));
    public void Close() => Document.Close();
    public void Save(string path) => Document.Save(path);
  }

  public class PdfPage
  {
    internal readonly PdfSharp.Pdf.PdfPage Page;

    internal PdfPage(PdfSharp.Pdf.PdfPage page) => Page = page;

    public PageSize Size { set => Page.Size = Sharp.To<PdfSharp.PageSize>(value); }
    public PageOrientation Orientation { set => Page.Orientation = Sharp.To<PdfSharp.PageOrientation>(value); }
    public double Width => Page.Width.Point;
    public double Height => Page.Height.Point;
  }
}

namespace TalroNix.ReportPreviewLibrary.Pdf.IO
{
  public enum PdfDocumentOpenMode { Import }

  public static class PdfReader
  {
    public static PdfDocument Open(string path, PdfDocumentOpenMode openMode) =>
      new PdfDocument(PdfSharp.Pdf.IO.PdfReader.Open(path, Sharp.To<PdfSharp.Pdf.IO.PdfDocumentOpenMode>(openMode)));
  }
}
