using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TalroNix.Common.FEAccess.SQLFunction;
using TalroNix.Common.GraphicsData;

namespace TalroNix.Tests.Support
{
    /// <summary>
    /// A new project file in its own folder, with the statics set as the host sets them.
    /// </summary>
    internal sealed class TestProject : IDisposable
    {
        public string Folder { get; }
        public string SaveLocation { get; }
        public string ErrorLocation { get; }

        public TestProject(string feaUse = "ETABS")
        {
            Folder = Path.Combine(Path.GetTempPath(), "talronix-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            SaveLocation = Path.Combine(Folder, "project.sqlite");
            ErrorLocation = Path.Combine(Folder, "error.log");
            GlobalVariable.SaveLocation = SaveLocation;
            GlobalVariable.ErrorLocation = ErrorLocation;
            GraphicsStoredData.FEA_Use = feaUse;
            new SQLCommandLibrary().CreateTempTable(SaveLocation, ErrorLocation);
        }

        public string ErrorLog => File.Exists(ErrorLocation) ? File.ReadAllText(ErrorLocation) : "";

        public DataTable Query(string sql)
        {
            using (var connection = new SQLiteConnection($"Data Source={SaveLocation};Version=3;"))
            using (var adapter = new SQLiteDataAdapter(sql, connection))
            {
                var table = new DataTable();
                adapter.Fill(table);
                return table;
            }
        }

        /// <summary>
        /// The query's rows as text: fields joined by commas, rows by spaces.
        /// </summary>
        public string Rows(string sql) => string.Join(" ", Query(sql).Rows.Cast<DataRow>()
            .Select(r => string.Join(",", r.ItemArray.Select(v => Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture)))));

        public void Execute(string sql)
        {
            using (var connection = new SQLiteConnection($"Data Source={SaveLocation};Version=3;"))
            {
                connection.Open();
                using (var command = new SQLiteCommand(sql, connection)) command.ExecuteNonQuery();
            }
        }

        public void Dispose()
        {
            SQLiteConnection.ClearAllPools();
            try { Directory.Delete(Folder, true); } catch (IOException) { }
        }
    }

    /// <summary>
    /// Answers the message boxes a call shows, as a user would: each is closed when it opens, or its
    /// button whose text is <paramref name="answer"/> ("Yes", "OK") is clicked; a file dialog is
    /// accepted with the given file name. Returns the captions of the boxes answered.
    /// </summary>
    internal static class Dialogs
    {
        public static List<string> CloseMessageBoxes(Action action, string fileName = null, string answer = null)
        {
            var captions = new List<string>();
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                    {
                        captions.Add(box.Text);
                        var button = box.Controls.OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == answer);
                        if (button != null) button.PerformClick(); else box.Close();
                    }
                    foreach (var dialog in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "DialogForm").ToList())
                    {
                        Control name = Descendants(dialog).OfType<ComboBox>().First(c => c.Text == "" || c.Text == fileName);
                        name.Text = fileName;
                        ((Button)dialog.AcceptButton).PerformClick();
                    }
                };
                timer.Start();
                // Mono's file dialogs open in the last folder used, kept in ~/.mono/mwf_config; one that is
                // gone opens a virtual Desktop where a full path is refused, so each dialog starts here.
                typeof(Form).Assembly.GetType("System.Windows.Forms.MWFConfig")?.GetMethod("SetValue")
                    .Invoke(null, new object[] { "FileDialog", "LastFolder", Environment.CurrentDirectory });
                action();
                timer.Stop();
            }
            return captions;
        }

        public static IEnumerable<Control> Descendants(Control control)
        {
            return control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c)));
        }
    }
}
