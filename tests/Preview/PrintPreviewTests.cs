using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PdfSharp.Pdf.IO;
using TalroNix.ReportPreviewLibrary.Forms;
using TalroNix.Tests.Support;
using TalroNix.Utilities.Library.FormLibrary.Print_Preview;
using Xunit;

namespace TalroNix.Tests.Preview
{
    public class PrintPreviewTests
    {
        private static readonly string Dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "preview-tests")).FullName;

#pragma warning disable CS0612
        private static PrintPreview Open(List<string> drawn = null)
        {
            var form = new PrintPreview { RenderEvent = g => { drawn?.Add("line"); g.DrawLine(Pens.Black, 50, 50, 545, 792); } };
#pragma warning restore CS0612
            form.Show();
            return form;
        }

        private static void Click(Form form, string text) =>
            Dialogs.Descendants(form).OfType<Button>().First(b => b.Text == text).PerformClick();

        private static string NewPdf(string name, int pages)
        {
            string path = Path.Combine(Dir, name);
            var document = new PdfSharp.Pdf.PdfDocument();
            for (int i = 0; i < pages; i++) document.AddPage();
            document.Save(path);
            return path;
        }

        [Fact]
        public void Preview_PaintsWhatTheRenderCallbackDraws()
        {
            var drawn = new List<string>();
            using (PrintPreview form = Open(drawn))
            {
                form.Refresh();
                Application.DoEvents();
                Assert.NotEmpty(drawn);
            }
        }

        [Fact]
        public void SavePdf_WritesTheRenderedA4Page_BeforeOpeningIt()
        {
            string path = Path.Combine(Dir, "report.pdf");
            File.Delete(path);
            using (PrintPreview form = Open())
            {
                // No PDF viewer here: starting one fails after the file is written.
                Assert.Throws<Win32Exception>(() => Dialogs.CloseMessageBoxes(() => Click(form, "Print PDF"), path));
            }
            var pdf = PdfReader.Open(path, PdfDocumentOpenMode.Import);
            Assert.Equal(1, pdf.PageCount);
            Assert.Equal((595, 842), ((int)pdf.Pages[0].Width.Point, (int)pdf.Pages[0].Height.Point));
        }

        [Fact]
        public void CombinedPDF_PutsPagesInPairsOnLandscapeSheets_OddPageAlone()
        {
            string path = NewPdf("three.pdf", 3);
            using (PrintPreview form = Open())
            {
                Assert.Throws<Win32Exception>(() => Dialogs.CloseMessageBoxes(form.CombinedPDF, path));
            }
            var pdf = PdfReader.Open(path.Replace(".pdf", "_Combined.pdf"), PdfDocumentOpenMode.Import);
            Assert.Equal(2, pdf.PageCount);
            Assert.All(pdf.Pages.Cast<PdfSharp.Pdf.PdfPage>(), p => Assert.True(p.Width.Point > p.Height.Point));
        }

        [Fact]
        public void MergePDF_AppendsTheRenderedPageToTheChosenFile()
        {
            string path = NewPdf("two.pdf", 2);
            using (PrintPreview form = Open())
            {
                Dialogs.CloseMessageBoxes(form.MergePDF, path);
            }
            Assert.Equal(3, PdfReader.Open(path, PdfDocumentOpenMode.Import).PageCount);
        }

        [Fact]
        public void Zoom_StepsToTheNextLevelStrictlyAboveOrBelow()
        {
            using (PrintPreview form = Open())
            {
                PagePreview preview = Dialogs.Descendants(form).OfType<PagePreview>().Single();
                Assert.Equal(102, preview.ZoomPercent);
                Click(form, "Zoom In");
                Assert.Equal(120, preview.ZoomPercent);
                Click(form, "Zoom out");
                Click(form, "Zoom out");
                Assert.Equal(90, preview.ZoomPercent);
            }
        }
    }
}
