/*
 * Shows a report in a preview control and lets the user zoom, print, export it to PDF and combine
 * PDF files. The drawing comes from the RenderEvent callback the caller assigns. That one callback
 * is handed to the preview control, invoked on printer graphics in PrintPage, and invoked on a PDF
 * page in MakePdf and MergePDF, so the same routine produces screen, paper and file output. Ribbon
 * button handlers route to these methods. The multi-page fields switch printing and saving between
 * a single A4 page and a tall drawing sliced into A4-high pages.
 */
#region Using directives
using System;
using System.Drawing;
using System.Windows.Forms;
using TalroNix.ReportPreviewLibrary;
using TalroNix.ReportPreviewLibrary.Forms;
using TalroNix.ReportPreviewLibrary.Pdf;
using TalroNix.ReportPreviewLibrary.Drawing;
using TalroNix.ReportPreviewLibrary.Pdf.IO; 
using System.Drawing.Printing;
using System.IO;
using System.Windows;
using System.Diagnostics;

#endregion

namespace TalroNix.Utilities.Library.FormLibrary.Print_Preview
{
/// <summary>
/// Preview form for rendered report pages with zoom, print, PDF export and merge functions.
/// </summary>
public class PrintPreview : Form
  {
    /// <summary>
    /// Set true by DetailedReport and false by SummaryReport.
    /// </summary>
    bool Detailed;  
    private TalroNix.ReportPreviewLibrary.Forms.PagePreview pagePreview;
    private System.Windows.Forms.RibbonPanel ribbonPanel4;
    private System.Windows.Forms.RibbonButton rBExit;
    private System.Windows.Forms.RibbonButton rBMergePages;
    private System.Windows.Forms.RibbonSeparator ribbonSeparator3;
    private System.Windows.Forms.RibbonButton reMergePDF;
    private System.Windows.Forms.RibbonPanel ribbonPanel3;
    private System.Windows.Forms.RibbonButton rBZoomOut;
    private System.Windows.Forms.RibbonButton rBZoomIn;
    private System.Windows.Forms.RibbonSeparator ribbonSeparator2;
    private System.Windows.Forms.RibbonButton rBFullPage;
    private System.Windows.Forms.RibbonPanel ribbonPanel2;
    private System.Windows.Forms.RibbonButton ribbonButton1;
    private System.Windows.Forms.RibbonButton rBPrintCalculation;
    private System.Windows.Forms.RibbonSeparator ribbonSeparator1;
    private System.Windows.Forms.RibbonButton rBSavePdf;
    private System.Windows.Forms.RibbonPanel ribbonPanel1;
    private System.Windows.Forms.RibbonTab ribbonTab2;
    /// <summary>
    /// When true, PrintPage slices the drawing into _pageCount pages, and MakePdf leaves the
    /// writing to _saveAll if that is set.
    /// </summary>
    private bool _multiPage;
    /// <summary>
    /// Number of A4-high slices printed in multi-page mode; starts at 1.
    /// </summary>
    private int _pageCount = 1;
    /// <summary>
    /// Receives the chosen PDF path and writes the whole multi-page report to it.
    /// </summary>
    private Action<string> _saveAll;
    /// <summary>
    /// Zero-based index of the next slice to print; reset before each print job and after the last
    /// page.
    /// </summary>
    private int _printPageIdx;
    /// <summary>
    /// A4 height in points; the width used throughout is 595 points.
    /// </summary>
    private const int A4H = 842;
    private PagePreview.RenderEvent _renderEvent;

    /// <summary>The container for components of the form. </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>Initializes the form. Add custom initialization below the InitializeComponent method.</summary>
    [Obsolete]
    public PrintPreview()
    {
      // Required for Windows Form Designer support.
      this.InitializeComponent();

      // Replaces the Font scaling set by the designer, so the form is not rescaled automatically.
      this.AutoScaleMode = AutoScaleMode.None;
      // This is a static setting, so it turns off the cross-thread call check for every control in
      // the process, not just this form.
      Control.CheckForIllegalCrossThreadCalls = false;
    }
    /// <summary>
    /// The setter stores the callback and passes it to the preview control in one step, so screen,
    /// print and PDF output share the same routine.
    /// </summary>
    public PagePreview.RenderEvent RenderEvent { get => _renderEvent; set => pagePreview.SetRenderEvent(_renderEvent = value); }

    public void UpdateDrawing()
    {
      pagePreview.Invalidate();
    }
    public void NewPreviewSize(int Height)
    {
      // Keeps the 595-point A4 width and sets a custom height, e.g. 1684 for a drawing two pages
      // tall.
      pagePreview.PageSize = (XSize)new System.Drawing.Size(595, Height);
    }
    /// <summary>
    /// Zooms so a 595-point page fills the control width minus a 24-pixel margin, clamped to 15–200
    /// percent. A 620-pixel control gives 596 / 595 * 100 = 100 percent. Below 120 usable pixels,
    /// or on any exception, it falls back to best fit.
    /// </summary>
    private void FitWidth()
    {
      try
      {
        int client = pagePreview.ClientSize.Width - 24;
        if (client < 120) { pagePreview.Zoom = TalroNix.ReportPreviewLibrary.Forms.Zoom.BestFit; return; }
        int zoom = (int)((client / 595.0) * 100.0);
        pagePreview.ZoomPercent = Math.Max(15, Math.Min(200, zoom));
      }
      catch
      {
        pagePreview.Zoom = TalroNix.ReportPreviewLibrary.Forms.Zoom.BestFit;
      }
    }

    private void LblClose_Click(object sender, System.EventArgs e)
    {
      Close();

    }
    // Prints PreviewControl graphics

    // Handles PrintPage event, prints the preview graphics by invoking 
    // the render callback on the printer graphics.
    private void PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs ev)
    {
      Graphics g = ev.Graphics;
      // Point units make one drawing unit equal one point, matching the A4 size given to the
      // XGraphics wrapper.
      g.PageUnit = GraphicsUnit.Point;

      XGraphics xg = XGraphics.FromGraphics(g, PageSizeConverter.ToSize(PageSize.A4));

      if (_multiPage)
      {
        // Shifts the drawing up by whole pages so each sheet shows its own 842-point band; page
        // index 2 gets an offset of -1684.
        xg.TranslateTransform(0, -(_printPageIdx * A4H));
        _renderEvent?.Invoke(xg);
        _printPageIdx++;

        // Requesting more pages makes the printer raise PrintPage again with the next index; after
        // the last page the index returns to 0.
        if (_printPageIdx < _pageCount)
          ev.HasMorePages = true;
        else
        {
          ev.HasMorePages = false;
          _printPageIdx = 0;
        }
      }
      else
      {
        _renderEvent?.Invoke(xg);
        ev.HasMorePages = false;
      }
    }

    /// <summary>
    /// Asks for a target file, writes the report there and opens it with the shell. In multi-page
    /// mode with a _saveAll callback, the callback writes the file; otherwise one A4 page is drawn
    /// by the on-screen render callback.
    /// </summary>
    private void MakePdf()
    {
      var dlg = new SaveFileDialog { Filter = "Analysis Report|*.pdf", FilterIndex = 1, RestoreDirectory = true };
      if (dlg.ShowDialog() == DialogResult.OK)
      {
        string fileName = dlg.FileName;

        if (_multiPage && _saveAll != null)
        {
          _saveAll(fileName);
          System.Diagnostics.Process.Start(fileName);
        }
        else
        {
          PdfDocument document = new PdfDocument(fileName);
          document.Info.Creator = "Report Analysis";

          PdfPage page = document.AddPage();
          page.Size = PageSize.A4;

          XGraphics gfx = XGraphics.FromPdfPage(page);

          _renderEvent?.Invoke(gfx);

          // The file is opened only after Close has finished the document created with this file
          // name.
          document.Close();
          System.Diagnostics.Process.Start(fileName);
        }
      }
    }
    #region Newly Added


    /// <summary>
    /// Places pages of a chosen PDF two per landscape sheet, with odd pages on the left and even
    /// pages on the right, then saves and opens the result. Five pages give the sheets 1|2, 3|4 and
    /// 5 alone on the left half.
    /// </summary>
    public void CombinedPDF()
    {
      System.Windows.Forms.OpenFileDialog openFile = new System.Windows.Forms.OpenFileDialog();
      openFile.Filter = "Analysis Report|*.pdf";
      openFile.FilterIndex = 1;
      openFile.RestoreDirectory = true;
      string path = "";
      if (openFile.ShowDialog() == DialogResult.OK)
      {
        path = openFile.FileName; ;
      }
      PdfDocument newdoc = new PdfDocument
      {
        PageLayout = PdfPageLayout.SinglePage,
      };
      XPdfForm inputform = XPdfForm.FromFile(path);

      // Add a new page to the document.
      XRect rectTarget;
      XGraphics gfx;
      for (int i = 0; i < inputform.PageCount; i += 2)
      {
        PdfPage page = newdoc.AddPage();
        page.Orientation = TalroNix.ReportPreviewLibrary.PageOrientation.Landscape;
        double width = page.Width;
        double height = page.Height;
        // Get an XGraphics object for drawing.
        gfx = XGraphics.FromPdfPage(page);

        // PageNumber is one-based, so loop index i selects page i + 1.
        inputform.PageNumber = i + 1;
        rectTarget = new XRect(0, 0, width / 2, height);
        gfx.DrawImage(inputform, rectTarget);

        // With an odd page count, the right half of the last sheet stays empty.
        if (i + 1 < inputform.PageCount)
        {
          inputform.PageNumber = i + 2;
          rectTarget = new XRect(width / 2, 0, width / 2, height);
          gfx.DrawImage(inputform, rectTarget);
        }
      }
      // Save the resulting document.
      string combinedPath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(path), System.IO.Path.GetFileNameWithoutExtension(path) + "_Combined.pdf");
      // Saved beside the source file with _Combined added before the extension, so report.pdf
      // becomes report_Combined.pdf.
      newdoc.Save(combinedPath);

      // Start "The" viewer.
      System.Diagnostics.Process.Start(combinedPath);
    }

    /// <summary>
    /// Renders the current report to a one-page temporary PDF and asks for an existing PDF. It
    /// builds a document of that file's pages followed by the report page, then deletes the chosen
    /// file and saves the merged document under its name.
    /// </summary>
    public void MergePDF()
    {
      string temppath = System.IO.Path.GetTempPath() + @"\tmp.pdf";//Create temporary file
      string path = "";
      PdfDocument document = new PdfDocument(temppath);//produce with temp
      document.Info.Creator = "Report Analysis";
      PdfPage page = document.AddPage();
      page.Size = PageSize.A4;
      XGraphics gfx = XGraphics.FromPdfPage(page);//Use camera(print) as graphics
      _renderEvent?.Invoke(gfx); // Take print (render graphics)
      document.Close();//print close (done but not saved)
      System.Windows.Forms.OpenFileDialog openFile = new System.Windows.Forms.OpenFileDialog();
      openFile.Filter = "Analysis Report|*.pdf";//selected file that need merge
      openFile.FilterIndex = 1;
      openFile.RestoreDirectory = true;
      if (openFile.ShowDialog() == DialogResult.OK)
      {
        path = openFile.FileName; ;
      }
      // Array order sets page order: the chosen file's pages first, then the rendered report page.
      string[] files = new string[2] { path, temppath };
      PdfDocument outputDocument0 = new PdfDocument();
      foreach (string file in files)
      {
        PdfDocument inputDocument0 = TalroNix.ReportPreviewLibrary.Pdf.IO.PdfReader.Open(file, PdfDocumentOpenMode.Import);


        int count = System.Convert.ToInt32(inputDocument0.PageCount);
        for (int idx = 0; idx < count; idx++)
        {
          PdfPage page1 = inputDocument0.Pages[idx];
          outputDocument0.AddPage(page1);
        }
      }
      // An exception here or while saving reaches ReMergePDF_Click, which shows a warning.
      File.Delete(@path.ToString());//Delete original file
      outputDocument0.Save(path);//Save merged file in original file path

    }

    /// <summary>
    /// Steps to the next larger or smaller entry in a fixed list from 10 to 800 percent, so values
    /// between entries land on a list value. From 102, zooming in gives 120 and zooming out gives
    /// 100. Requests beyond either end return that end.
    /// </summary>
    private static int GetNewZoom(int currentZoom, bool larger)
    {
      int[] zooms = new int[] { 10, 20, 30, 40, 50, 60, 70, 80, 90, 100, 120, 140, 160, 180, 200, 250, 300, 350, 400, 450, 500, 600, 700, 800 };
      if (currentZoom <= 10 && !larger) return 10;
      if (currentZoom >= 800 & larger) return 800;

      if (larger)
      {
        for (int i = 0; i < zooms.Length; i++)
        {
          if (currentZoom < zooms[i])
            return zooms[i];
        }
      }
      else
      {
        for (int i = zooms.Length - 1; i >= 0; i--)
        {
          if (currentZoom > zooms[i])
            return zooms[i];
        }
      }
      return 100;
    }
    #endregion

    /// <summary>
    /// In multi-page mode the zoom is refitted to the new width before redrawing; otherwise the
    /// current zoom is kept.
    /// </summary>
    private void PrintPreview_Resize(object sender, EventArgs e)
    {
      if (_multiPage) FitWidth();
      UpdateDrawing();
    }

    private void RBMergePages_Click(object sender, EventArgs e)
    {
      // Any exception from combining ends in a warning box instead of propagating.
      try
      {
        CombinedPDF();
      }
      catch
      {
        System.Windows.Forms.MessageBox.Show("Maybe the No Document is selected , Please select first", "Warning", System.Windows.Forms.MessageBoxButtons.OK);
      }
    }

    private void ReMergePDF_Click(object sender, EventArgs e)
    {
      try
      {
        MergePDF();
        // The success message appears only if MergePDF returned without throwing.
        System.Windows.Forms.MessageBox.Show("Merge Done", "Report", System.Windows.Forms.MessageBoxButtons.OK);
      }
      catch
      {
        System.Windows.Forms.MessageBox.Show("Maybe the Document is Open, Please close first", "Warning", System.Windows.Forms.MessageBoxButtons.OK);
      }


    }

    private void RBZoomOut_Click(object sender, EventArgs e)
    {
      // Zoom out moves to the next smaller entry in GetNewZoom's list.
      pagePreview.ZoomPercent = GetNewZoom(pagePreview.ZoomPercent, false);
    }

    private void RBZoomIn_Click(object sender, EventArgs e)
    {
      pagePreview.ZoomPercent = GetNewZoom(pagePreview.ZoomPercent, true);
    }

    private void RBBestFit_Click(object sender, EventArgs e)
    {
      BestFit();
    }
    public void BestFit()
    {
      pagePreview.Zoom = TalroNix.ReportPreviewLibrary.Forms.Zoom.BestFit;
    }

    private void RBFullPage_Click(object sender, EventArgs e)
    {
      pagePreview.Zoom = TalroNix.ReportPreviewLibrary.Forms.Zoom.FullPage;
    }

    private void RBPrintCalculation_Click(object sender, EventArgs e)
    {
      // Resetting the index makes a new job start at the first slice even if an earlier job
      // stopped midway. PrintDocument prints to the default printer without a dialog.
      _printPageIdx = 0;
      // Construct a simple print document and add printing proc.
      PrintDocument pd = new PrintDocument();
      pd.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(PrintPage);
      pd.Print();
    }

    private void RBSavePdf_Click(object sender, EventArgs e)
    {
      MakePdf();
    }

    public void DetailedReport()
    {

      // Hides the Print and Merge Pages buttons for detailed reports; SummaryReport shows them
      // again.
      rBPrintCalculation.Visible = false;
      reMergePDF.Visible = false;
      Detailed = true;
    }

    public void SummaryReport()
    {
      rBPrintCalculation.Visible = true;
      reMergePDF.Visible = true;
      Detailed = false;
    }

    /// <summary>Clean up any resources being used.</summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.Windows.Forms.Ribbon ribbon1;
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrintPreview));
      this.ribbonTab2 = new System.Windows.Forms.RibbonTab();
      this.ribbonPanel1 = new System.Windows.Forms.RibbonPanel();
      this.rBSavePdf = new System.Windows.Forms.RibbonButton();
      this.ribbonSeparator1 = new System.Windows.Forms.RibbonSeparator();
      this.rBPrintCalculation = new System.Windows.Forms.RibbonButton();
      this.ribbonPanel2 = new System.Windows.Forms.RibbonPanel();
      this.rBFullPage = new System.Windows.Forms.RibbonButton();
      this.ribbonButton1 = new System.Windows.Forms.RibbonButton();
      this.ribbonSeparator2 = new System.Windows.Forms.RibbonSeparator();
      this.rBZoomIn = new System.Windows.Forms.RibbonButton();
      this.rBZoomOut = new System.Windows.Forms.RibbonButton();
      this.ribbonPanel3 = new System.Windows.Forms.RibbonPanel();
      this.reMergePDF = new System.Windows.Forms.RibbonButton();
      this.ribbonSeparator3 = new System.Windows.Forms.RibbonSeparator();
      this.rBMergePages = new System.Windows.Forms.RibbonButton();
      this.ribbonPanel4 = new System.Windows.Forms.RibbonPanel();
      this.rBExit = new System.Windows.Forms.RibbonButton();
      this.pagePreview = new TalroNix.ReportPreviewLibrary.Forms.PagePreview();
      ribbon1 = new System.Windows.Forms.Ribbon();
      this.SuspendLayout();
      // 
      // ribbon1
      // 
      ribbon1.CaptionBarVisible = false;
      ribbon1.CausesValidation = false;
      ribbon1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      ribbon1.HideSingleTabIfTextEmpty = false;
      ribbon1.Location = new System.Drawing.Point(0, 0);
      ribbon1.Minimized = false;
      ribbon1.Name = "ribbon1";
      // 
      // 
      // 
      ribbon1.OrbDropDown.BorderRoundness = 2;
      ribbon1.OrbDropDown.Location = new System.Drawing.Point(0, 0);
      ribbon1.OrbDropDown.Name = "";
      ribbon1.OrbDropDown.Size = new System.Drawing.Size(527, 447);
      ribbon1.OrbDropDown.TabIndex = 0;
      ribbon1.OrbStyle = System.Windows.Forms.RibbonOrbStyle.Office_2013;
      ribbon1.OrbVisible = false;
      ribbon1.RibbonTabFont = new System.Drawing.Font("Trebuchet MS", 9F);
      ribbon1.Size = new System.Drawing.Size(843, 106);
      ribbon1.TabIndex = 4;
      ribbon1.Tabs.Add(this.ribbonTab2);
      ribbon1.TabSpacing = 4;
      ribbon1.Text = "ribbon1";
      ribbon1.ThemeColor = System.Windows.Forms.RibbonTheme.Office2013;
      // 
      // ribbonTab2
      // 
      this.ribbonTab2.Name = "ribbonTab2";
      this.ribbonTab2.Panels.Add(this.ribbonPanel1);
      this.ribbonTab2.Panels.Add(this.ribbonPanel2);
      this.ribbonTab2.Panels.Add(this.ribbonPanel3);
      this.ribbonTab2.Panels.Add(this.ribbonPanel4);
      this.ribbonTab2.Text = "Preview";
      // 
      // ribbonPanel1
      // 
      this.ribbonPanel1.ButtonMoreEnabled = false;
      this.ribbonPanel1.ButtonMoreVisible = false;
      this.ribbonPanel1.Items.Add(this.rBSavePdf);
      this.ribbonPanel1.Items.Add(this.ribbonSeparator1);
      this.ribbonPanel1.Items.Add(this.rBPrintCalculation);
      this.ribbonPanel1.Name = "ribbonPanel1";
      this.ribbonPanel1.Text = "Create PDF/Print";
      // 
      // rBSavePdf
      // 
      this.rBSavePdf.Image = ((System.Drawing.Image)(resources.GetObject("rBSavePdf.Image")));
      this.rBSavePdf.LargeImage = ((System.Drawing.Image)(resources.GetObject("rBSavePdf.LargeImage")));
      this.rBSavePdf.MinimumSize = new System.Drawing.Size(65, 0);
      this.rBSavePdf.Name = "rBSavePdf";
      this.rBSavePdf.SmallImage = ((System.Drawing.Image)(resources.GetObject("rBSavePdf.SmallImage")));
      this.rBSavePdf.Text = "Print PDF";
      this.rBSavePdf.Click += new System.EventHandler(this.RBSavePdf_Click);
      // 
      // ribbonSeparator1
      // 
      this.ribbonSeparator1.Name = "ribbonSeparator1";
      // 
      // rBPrintCalculation
      // 
      this.rBPrintCalculation.Image = ((System.Drawing.Image)(resources.GetObject("rBPrintCalculation.Image")));
      this.rBPrintCalculation.LargeImage = ((System.Drawing.Image)(resources.GetObject("rBPrintCalculation.LargeImage")));
      this.rBPrintCalculation.MinimumSize = new System.Drawing.Size(65, 0);
      this.rBPrintCalculation.Name = "rBPrintCalculation";
      this.rBPrintCalculation.SmallImage = ((System.Drawing.Image)(resources.GetObject("rBPrintCalculation.SmallImage")));
      this.rBPrintCalculation.Text = "Print";
      this.rBPrintCalculation.Click += new System.EventHandler(this.RBPrintCalculation_Click);
      // 
      // ribbonPanel2
      // 
      this.ribbonPanel2.ButtonMoreEnabled = false;
      this.ribbonPanel2.ButtonMoreVisible = false;
      this.ribbonPanel2.Items.Add(this.rBFullPage);
      this.ribbonPanel2.Items.Add(this.ribbonButton1);
      this.ribbonPanel2.Items.Add(this.ribbonSeparator2);
      this.ribbonPanel2.Items.Add(this.rBZoomIn);
      this.ribbonPanel2.Items.Add(this.rBZoomOut);
      this.ribbonPanel2.Name = "ribbonPanel2";
      this.ribbonPanel2.Text = "Zoom";
      // 
      // rBFullPage
      // 
      this.rBFullPage.Image = ((System.Drawing.Image)(resources.GetObject("rBFullPage.Image")));
      this.rBFullPage.LargeImage = ((System.Drawing.Image)(resources.GetObject("rBFullPage.LargeImage")));
      this.rBFullPage.MinimumSize = new System.Drawing.Size(60, 0);
      this.rBFullPage.Name = "rBFullPage";
      this.rBFullPage.SmallImage = ((System.Drawing.Image)(resources.GetObject("rBFullPage.SmallImage")));
      this.rBFullPage.Text = "Full Page";
      this.rBFullPage.Click += new System.EventHandler(this.RBFullPage_Click);
      // 
      // ribbonButton1
      // 
      this.ribbonButton1.Image = ((System.Drawing.Image)(resources.GetObject("ribbonButton1.Image")));
      this.ribbonButton1.LargeImage = ((System.Drawing.Image)(resources.GetObject("ribbonButton1.LargeImage")));
      this.ribbonButton1.MinimumSize = new System.Drawing.Size(60, 0);
      this.ribbonButton1.Name = "ribbonButton1";
      this.ribbonButton1.SmallImage = ((System.Drawing.Image)(resources.GetObject("ribbonButton1.SmallImage")));
      this.ribbonButton1.Text = "Best Fit";
      this.ribbonButton1.Click += new System.EventHandler(this.RBBestFit_Click);
      // 
      // ribbonSeparator2
      // 
      this.ribbonSeparator2.Name = "ribbonSeparator2";
      // 
      // rBZoomIn
      // 
      this.rBZoomIn.Image = ((System.Drawing.Image)(resources.GetObject("rBZoomIn.Image")));
      this.rBZoomIn.LargeImage = ((System.Drawing.Image)(resources.GetObject("rBZoomIn.LargeImage")));
      this.rBZoomIn.MinimumSize = new System.Drawing.Size(60, 0);
      this.rBZoomIn.Name = "rBZoomIn";
      this.rBZoomIn.SmallImage = ((System.Drawing.Image)(resources.GetObject("rBZoomIn.SmallImage")));
      this.rBZoomIn.Text = "Zoom In";
      this.rBZoomIn.Click += new System.EventHandler(this.RBZoomIn_Click);
      // 
      // rBZoomOut
      // 
      this.rBZoomOut.Image = ((System.Drawing.Image)(resources.GetObject("rBZoomOut.Image")));
      this.rBZoomOut.LargeImage = ((System.Drawing.Image)(resources.GetObject("rBZoomOut.LargeImage")));
      this.rBZoomOut.MinimumSize = new System.Drawing.Size(60, 0);
      this.rBZoomOut.Name = "rBZoomOut";
      this.rBZoomOut.SmallImage = ((System.Drawing.Image)(resources.GetObject("rBZoomOut.SmallImage")));
      this.rBZoomOut.Text = "Zoom out";
      this.rBZoomOut.Click += new System.EventHandler(this.RBZoomOut_Click);
      // 
      // ribbonPanel3
      // 
      this.ribbonPanel3.ButtonMoreEnabled = false;
      this.ribbonPanel3.ButtonMoreVisible = false;
      this.ribbonPanel3.Items.Add(this.reMergePDF);
      this.ribbonPanel3.Items.Add(this.ribbonSeparator3);
      this.ribbonPanel3.Items.Add(this.rBMergePages);
      this.ribbonPanel3.Name = "ribbonPanel3";
      this.ribbonPanel3.Text = "Merge";
      // 
      // reMergePDF
      // 
      this.reMergePDF.Image = ((System.Drawing.Image)(resources.GetObject("reMergePDF.Image")));
      this.reMergePDF.LargeImage = ((System.Drawing.Image)(resources.GetObject("reMergePDF.LargeImage")));
      this.reMergePDF.MinimumSize = new System.Drawing.Size(50, 0);
      this.reMergePDF.Name = "reMergePDF";
      this.reMergePDF.SmallImage = ((System.Drawing.Image)(resources.GetObject("reMergePDF.SmallImage")));
      this.reMergePDF.Text = "Merge Pages";
      this.reMergePDF.Click += new System.EventHandler(this.ReMergePDF_Click);
      // 
      // ribbonSeparator3
      // 
      this.ribbonSeparator3.Name = "ribbonSeparator3";
      // 
      // rBMergePages
      // 
      this.rBMergePages.Image = ((System.Drawing.Image)(resources.GetObject("rBMergePages.Image")));
      this.rBMergePages.LargeImage = ((System.Drawing.Image)(resources.GetObject("rBMergePages.LargeImage")));
      this.rBMergePages.MinimumSize = new System.Drawing.Size(50, 0);
      this.rBMergePages.Name = "rBMergePages";
      this.rBMergePages.SmallImage = ((System.Drawing.Image)(resources.GetObject("rBMergePages.SmallImage")));
      this.rBMergePages.Text = "Pages";
      this.rBMergePages.Click += new System.EventHandler(this.RBMergePages_Click);
      // 
      // ribbonPanel4
      // 
      this.ribbonPanel4.ButtonMoreEnabled = false;
      this.ribbonPanel4.ButtonMoreVisible = false;
      this.ribbonPanel4.Items.Add(this.rBExit);
      this.ribbonPanel4.Name = "ribbonPanel4";
      this.ribbonPanel4.Text = "Exit";
      // 
      // rBExit
      // 
      this.rBExit.Image = ((System.Drawing.Image)(resources.GetObject("rBExit.Image")));
      this.rBExit.LargeImage = ((System.Drawing.Image)(resources.GetObject("rBExit.LargeImage")));
      this.rBExit.MinimumSize = new System.Drawing.Size(50, 0);
      this.rBExit.Name = "rBExit";
      this.rBExit.SmallImage = ((System.Drawing.Image)(resources.GetObject("rBExit.SmallImage")));
      this.rBExit.Click += new System.EventHandler(this.LblClose_Click);
      // 
      // pagePreview
      // 
      this.pagePreview.DesktopColor = System.Drawing.SystemColors.ControlDark;
      this.pagePreview.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pagePreview.Location = new System.Drawing.Point(0, 106);
      this.pagePreview.Name = "pagePreview";
      this.pagePreview.PageColor = System.Drawing.Color.White;
      this.pagePreview.PageGraphicsUnit = TalroNix.ReportPreviewLibrary.Drawing.XGraphicsUnit.Point;
      this.pagePreview.PageSize = ((TalroNix.ReportPreviewLibrary.Drawing.XSize)(resources.GetObject("pagePreview.PageSize")));
      this.pagePreview.PageSizeF = new System.Drawing.Size(595, A4H);
      this.pagePreview.PageUnit = TalroNix.ReportPreviewLibrary.Drawing.XGraphicsUnit.Point;
      this.pagePreview.Size = new System.Drawing.Size(843, 520);
      this.pagePreview.TabIndex = 5;
      this.pagePreview.Zoom = TalroNix.ReportPreviewLibrary.Forms.Zoom.BestFit;
      this.pagePreview.ZoomPercent = 102;
      // 
      // PrintPreview
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(843, 626);
      this.Controls.Add(this.pagePreview);
      this.Controls.Add(ribbon1);
      this.KeyPreview = true;
      this.Name = "PrintPreview";
      this.Text = "PrintPreview";
      this.ResumeLayout(false);

    }
    #endregion


  }
}
