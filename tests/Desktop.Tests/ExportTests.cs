using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ClosedXML.Excel;
using CYSALIOExportUtility;
using QuareTix;
using Xunit;

namespace Desktop.Tests
{
    public class ExportTests
    {
        static string[][] ReadSheet(string path)
        {
            using (FileStream fs = File.OpenRead(path))
            using (XLWorkbook book = new XLWorkbook(fs))
                return book.Worksheet(1).RowsUsed().Select(r => r.Cells(1, r.LastCellUsed().Address.ColumnNumber).Select(c => c.GetString()).ToArray()).ToArray();
        }

        [Fact]
        public void TableExportedAsExcelReadsBackWithItsRows()
        {
            DataTable table = new DataTable();
            table.Columns.Add("UserID");
            table.Columns.Add("UserName");
            table.Rows.Add("1", "asha");
            table.Rows.Add("2", "ravi, k");
            string path = Path.Combine(Path.GetTempPath(), "h16export-" + Path.GetRandomFileName() + ".xls");
            try
            {
                new Export("Win").ExportDetails(table, Export.ExportFormat.Excel, path);

                Assert.Equal(new[] { new[] { "UserID", "UserName" }, new[] { "1", "asha" }, new[] { "2", "ravi, k" } }, ReadSheet(path));
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void FilterBarExportsOnlyTheFilteredRowsBesideTheProgram()
        {
            string path = Path.Combine(Application.StartupPath, "ARCONPAM.xlsx");
            using (Form form = new Form())
            {
                DataGridView grid = new DataGridView { AllowUserToAddRows = false };
                grid.Columns.Add("Name", "Name");
                grid.Columns.Add("City", "City");
                grid.Rows.Add("Asha", "Pune");
                grid.Rows.Add("Ravi", "Mumbai");
                DataGridViewAutoFilter bar = new DataGridViewAutoFilter();
                form.Controls.Add(grid);
                form.Controls.Add(bar);
                form.Show();
                bar.SetFilterDataGridView(ref grid);
                bar.Controls.Find("1", false).Single().Text = "mum";
                try
                {
                    foreach (string item in new[] { "applyFilterToolStripMenuItem", "exportCurrentDataToolStripMenuItem" })
                        ((ToolStripMenuItem)typeof(DataGridViewAutoFilter).GetField(item, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(bar)).PerformClick();

                    Assert.Equal(new[] { new[] { "Name", "City" }, new[] { "Ravi", "Mumbai" } }, ReadSheet(path));
                }
                finally
                {
                    File.Delete(path);
                }
            }
        }
    }
}
