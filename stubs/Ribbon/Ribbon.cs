// Stands in for the WinForms ribbon control the print preview is laid out with: a bar showing its tabs' panels' buttons.
using System.Collections.Generic;
using System.Drawing;

namespace System.Windows.Forms
{
  public enum RibbonOrbStyle { Office_2013 }

  public enum RibbonTheme { Office2013 }

  public class Ribbon : FlowLayoutPanel
  {
    public Ribbon()
    {
      Dock = DockStyle.Top;
      WrapContents = false;
    }

    public bool CaptionBarVisible { get; set; }
    public bool HideSingleTabIfTextEmpty { get; set; }
    public bool Minimized { get; set; }
    public RibbonOrbDropDown OrbDropDown { get; } = new RibbonOrbDropDown();
    public RibbonOrbStyle OrbStyle { get; set; }
    public bool OrbVisible { get; set; }
    public Font RibbonTabFont { get; set; }
    public List<RibbonTab> Tabs { get; } = new List<RibbonTab>();
    public int TabSpacing { get; set; }
    public RibbonTheme ThemeColor { get; set; }

    /// <summary>Lays out each panel as a titled box of its items, once the form has filled the tabs.</summary>
    protected override void OnCreateControl()
    {
      // This stub shows every tab's panels side by side, whereas the ribbon shows only the active
      // tab's panels.
      foreach (RibbonTab tab in Tabs)
        foreach (RibbonPanel panel in tab.Panels)
        {
          var items = new FlowLayoutPanel { AutoSize = true, Location = new Point(3, 16), WrapContents = false };
          foreach (RibbonItem item in panel.Items) items.Controls.Add(item.Control);
          var box = new GroupBox { AutoSize = true, Text = panel.Text };
          box.Controls.Add(items);
          Controls.Add(box);
        }
      base.OnCreateControl();
    }
  }

  public class RibbonOrbDropDown : Control
  {
    public int BorderRoundness { get; set; }
  }

  public class RibbonTab
  {
    public string Name { get; set; }
    public string Text { get; set; }
    public List<RibbonPanel> Panels { get; } = new List<RibbonPanel>();
  }

  public class RibbonPanel
  {
    public string Name { get; set; }
    public string Text { get; set; }
    public bool ButtonMoreEnabled { get; set; }
    public bool ButtonMoreVisible { get; set; }
    public List<RibbonItem> Items { get; } = new List<RibbonItem>();
  }

  public abstract class RibbonItem
  {
    internal abstract Control Control { get; }

    public string Name { get => Control.Name; set => Control.Name = value; }
    public bool Visible { get => Control.Visible; set => Control.Visible = value; }
  }

  public class RibbonButton : RibbonItem
  {
    private readonly Button _button = new Button { AutoSize = true, TextImageRelation = TextImageRelation.ImageAboveText };

    internal override Control Control => _button;

    public string Text { get => _button.Text; set => _button.Text = value; }
    public Image Image { get => _button.Image; set => _button.Image = value; }
    /// <summary>
    /// This stub keeps these images but never draws them, and only Image shows on the button.
    /// </summary>
    public Image LargeImage { get; set; }
    public Image SmallImage { get; set; }
    public Size MinimumSize { get => _button.MinimumSize; set => _button.MinimumSize = value; }
    public event EventHandler Click { add => _button.Click += value; remove => _button.Click -= value; }
  }

  public class RibbonSeparator : RibbonItem
  {
    private readonly Label _line = new Label { BorderStyle = BorderStyle.Fixed3D, Width = 2, Height = 60 };

    internal override Control Control => _line;
  }
}
