using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LanraVio;
using QuareTix;
using Xunit;

namespace Desktop.Tests
{
    // WinForms under xvfb: the filter bars act only while they are visible, so each test shows its form.
    public class AutoFilterTests
    {
        static readonly string[][] People =
        {
            new[] { "10", "Asha", "Pune" }, new[] { "9", "Ravi", "Mumbai" }, new[] { "100", "Meera", "pune" },
            new[] { "42", "John", "Delhi" }, new[] { "7", "Kiran", "Pune East" },
        };

        // The user's way to apply: the bar's options menu, "Apply Filter".
        static void ApplyFilter(Control bar)
        {
            ((ToolStripMenuItem)bar.GetType().GetField("applyFilterToolStripMenuItem", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(bar)).PerformClick();
        }

        // The user's way to see every row again: the bar's options menu, "Show All Records".
        static void ShowAll(Control bar)
        {
            ((ToolStripMenuItem)bar.GetType().GetField("showAllRecordsToolStripMenuItem", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(bar)).PerformClick();
        }

        static void SetBox(Control bar, int column, string text)
        {
            bar.Controls.Find(column.ToString(), false).Single().Text = text;
        }

        [Fact]
        public void GridFilterShowsMatchingRowsAndSurvivesDeletingTheLastEditedRow()
        {
            using (Form form = new Form { Width = 600, Height = 300 })
            {
                DataGridView grid = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false };
                grid.Columns.Add("Id", "Id");
                grid.Columns.Add("Name", "Name");
                grid.Columns.Add("City", "City");
                foreach (string[] p in People) grid.Rows.Add(p);
                DataGridViewAutoFilter bar = new DataGridViewAutoFilter { Dock = DockStyle.Top };
                form.Controls.Add(grid);
                form.Controls.Add(bar);
                form.Show();
                bar.SetFilterDataGridView(ref grid);

                SetBox(bar, 2, "pune");
                ApplyFilter(bar);
                Assert.Equal(new[] { "Asha", "Meera", "Kiran" }, grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[1].Value));

                // The first two shown rows are tracked as edited; deleting the last tracked one.
                bar.updatedIndex.Add(0);
                bar.updatedIndex.Add(1);
                grid.Rows.RemoveAt(1);
                bar.DeletingRowFromDataGridViewAutoFilters(ref grid, 1);
                Assert.Equal(4, bar.DataGridViewForAutoFilterAll.Rows.Count);

                SetBox(bar, 2, "");
                ApplyFilter(bar);
                Assert.Equal(new[] { "Asha", "Ravi", "John", "Kiran" }, grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[1].Value));

                // A row added to the shown grid is filtered with the others.
                grid.Rows.Add("11", "Nina", "Pune");
                bar.AddingRowToDataGridViewAutoFilters(ref grid);
                SetBox(bar, 2, "pune");
                ApplyFilter(bar);
                Assert.Equal(new[] { "Asha", "Kiran", "Nina" }, grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[1].Value));
            }
        }

        [Fact]
        public void GridShowAllThenFilterKeepsAnEditOnItsRow()
        {
            using (Form form = new Form { Width = 600, Height = 300 })
            {
                DataGridView grid = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false };
                grid.Columns.Add("Id", "Id");
                grid.Columns.Add("Name", "Name");
                grid.Columns.Add("City", "City");
                foreach (string[] p in People) grid.Rows.Add(p);
                DataGridViewAutoFilter bar = new DataGridViewAutoFilter { Dock = DockStyle.Top };
                form.Controls.Add(grid);
                form.Controls.Add(bar);
                form.Show();
                bar.SetFilterDataGridView(ref grid);

                SetBox(bar, 2, "pune");
                ApplyFilter(bar);
                ShowAll(bar);
                Assert.Equal(5, grid.Rows.Count);

                // Ravi is shown row 1 again; the edit is tracked by its shown position.
                grid.Rows[1].Cells[1].Value = "Ravi K";
                bar.updatedIndex.Add(1);
                ApplyFilter(bar);
                Assert.Equal(new[] { "Asha", "Ravi K", "Meera", "John", "Kiran" }, bar.DataGridViewForAutoFilterAll.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[1].Value));
            }
        }

        // On .NET Framework DataGridViewCell.Clone copies no Value; Mono's does. This cell clones as on .NET Framework.
        class FrameworkCloneCheckBoxCell : DataGridViewCheckBoxCell
        {
            public override object Clone()
            {
                DataGridViewCell cell = (DataGridViewCell)base.Clone();
                cell.Value = null;
                return cell;
            }
        }

        [Fact]
        public void GridFilterAndShowAllKeepATickInTheCheckboxColumn()
        {
            using (Form form = new Form { Width = 600, Height = 300 })
            {
                DataGridView grid = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false };
                grid.Columns.Add(new DataGridViewCheckBoxColumn { CellTemplate = new FrameworkCloneCheckBoxCell() });
                grid.Columns.Add("Id", "Id");
                grid.Columns.Add("Name", "Name");
                grid.Columns.Add("City", "City");
                foreach (string[] p in People) grid.Rows.Add(false, p[0], p[1], p[2]);
                DataGridViewAutoFilter bar = new DataGridViewAutoFilter { Dock = DockStyle.Top, IsCheckbox = true, strColumnsNos = "0," };
                form.Controls.Add(grid);
                form.Controls.Add(bar);
                form.Show();
                bar.SetFilterDataGridView(ref grid);

                // Meera is ticked, then shown as row 1 of the filter and row 2 of all records.
                grid.Rows[2].Cells[0].Value = true;
                SetBox(bar, 3, "pune");
                ApplyFilter(bar);
                Assert.Equal(true, grid.Rows[1].Cells[0].Value);
                ShowAll(bar);
                Assert.Equal(new object[] { false, false, true, false, false }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value));
            }
        }

        [Fact]
        public void ListShowAllThenFilterKeepsAnEditOnItsRow()
        {
            using (Form form = new Form { Width = 600, Height = 300 })
            {
                ListView list = new ListView { View = View.Details, Dock = DockStyle.Fill };
                list.Columns.Add("Id", 60);
                list.Columns.Add("Name", 100);
                list.Columns.Add("City", 100);
                foreach (string[] p in People) list.Items.Add(new ListViewItem(p));
                ListViewAutoFiler bar = new ListViewAutoFiler { Dock = DockStyle.Top };
                form.Controls.Add(list);
                form.Controls.Add(bar);
                form.Show();
                bar.SetFilterListView(ref list);

                SetBox(bar, 2, "pune");
                ApplyFilter(bar);
                ShowAll(bar);
                Assert.Equal(5, list.Items.Count);

                // Ravi is shown row 1 again; the edited row is selected and recorded by the helper.
                list.BeginUpdate();
                list.Items[1].SubItems[1].Text = "Ravi K";
                list.Items[1].Selected = true;
                ListViewFunctions.UpdatingListviewAutoFilter(ref list, ref bar);
                SetBox(bar, 2, "pune");
                ApplyFilter(bar);
                Assert.Equal(new[] { "Asha", "Ravi K", "Meera", "John", "Kiran" }, bar.ListViewForAutoFilterAll.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text));
            }
        }

        [Fact]
        public void ListFilterCountsDeletesAndSortsNumerically()
        {
            using (Form form = new Form { Width = 600, Height = 300 })
            {
                ListView list = new ListView { View = View.Details, Dock = DockStyle.Fill };
                list.Columns.Add("Id", 60);
                list.Columns.Add("Name", 100);
                list.Columns.Add("City", 100);
                foreach (string[] p in People) list.Items.Add(new ListViewItem(p));
                ListViewAutoFiler bar = new ListViewAutoFiler { Dock = DockStyle.Top };
                form.Controls.Add(list);
                form.Controls.Add(bar);
                form.Show();
                bar.SetFilterListView(ref list);

                SetBox(bar, 2, "!mumbai");
                ApplyFilter(bar);
                Assert.Equal(4, list.Items.Count);
                Assert.True(bar.IsDataFiltered);

                list.BeginUpdate();
                list.Items.RemoveAt(2);
                ListViewFunctions.DeletingRowFromListviewAutoFilter(ref list, ref bar, 2);
                Assert.Equal(4, bar.ListViewForAutoFilterAll.Items.Count);

                list.ListViewItemSorter = new ListViewComparer(0, SortOrder.Ascending);
                Assert.Equal(new[] { "7", "10", "100" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));

                SetBox(bar, 2, "");
                ApplyFilter(bar);
                Assert.Equal(new[] { "Asha", "Ravi", "Meera", "Kiran" }, bar.ListViewForAutoFilterAll.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text));
                Assert.Equal(4, list.Items.Count);
            }
        }
    }
}
