// Written for this build: the table exporter that the filter controls (QuareTix, LanraVio) and
// TalveRel.ExcelExport call. The files are written by the ClosedXML package (Office Open XML
// workbook).
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using ClosedXML.Excel;

namespace CYSALIOExportUtility
{
    public class Export
    {
        public enum ExportFormat { Excel = 2 }

        /// <summary>
        /// pAppType names the caller's host ("Win" for the desktop tools); files go to disk.
        /// </summary>
        public Export(string pAppType)
        {
        }

        /// <summary>
        /// Writes the table, one header row of column names and one row per data row, to pFileName.
        /// </summary>
        public void ExportDetails(DataTable pTable, ExportFormat pFormat, string pFileName)
        {
            using (XLWorkbook workbook = new XLWorkbook())
            {
                IXLWorksheet sheet = workbook.Worksheets.Add("Sheet1");
                for (int c = 0; c < pTable.Columns.Count; c++)
                    sheet.Cell(1, c + 1).SetValue(pTable.Columns[c].ColumnName);
                for (int r = 0; r < pTable.Rows.Count; r++)
                    for (int c = 0; c < pTable.Columns.Count; c++)
                        sheet.Cell(r + 2, c + 1).SetValue(Convert.ToString(pTable.Rows[r][c]));
                // Saved through a stream, so the caller's file name (e.g. ".xls") is kept as given.
                using (FileStream fs = new FileStream(pFileName, FileMode.Create, FileAccess.Write))
                    workbook.SaveAs(fs);
            }
        }

        /// <summary>
        /// Writes pTable as an Excel workbook named pName.xlsx in pFolder.
        /// </summary>
        public void ExportDetails(DataTable pTable, string pFolder, string pName)
        {
            ExportDetails(pTable, ExportFormat.Excel, Path.Combine(pFolder.TrimEnd('\\', '/'), pName + ".xlsx"));
        }

        /// <summary>
        /// Exports the grid's visible columns (header texts) and rows as shown.
        /// </summary>
        public void ExportDetails(DataGridView pGrid, string pFolder, string pName)
        {
            DataTable table = new DataTable();
            foreach (DataGridViewColumn col in pGrid.Columns)
                if (col.Visible) table.Columns.Add(UniqueName(table, col.HeaderText));
            foreach (DataGridViewRow row in pGrid.Rows)
            {
                if (row.IsNewRow) continue;
                DataRow dr = table.NewRow();
                int i = 0;
                foreach (DataGridViewColumn col in pGrid.Columns)
                    if (col.Visible) dr[i++] = Convert.ToString(row.Cells[col.Index].Value);
                table.Rows.Add(dr);
            }
            ExportDetails(table, pFolder, pName);
        }

        /// <summary>
        /// Exports the list's columns (header texts) and the sub-item texts of every item.
        /// </summary>
        public void ExportDetails(ListView pList, string pFolder, string pName)
        {
            DataTable table = new DataTable();
            foreach (ColumnHeader col in pList.Columns)
                table.Columns.Add(UniqueName(table, col.Text));
            foreach (ListViewItem item in pList.Items)
            {
                DataRow dr = table.NewRow();
                for (int i = 0; i < table.Columns.Count && i < item.SubItems.Count; i++)
                    dr[i] = item.SubItems[i].Text;
                table.Rows.Add(dr);
            }
            ExportDetails(table, pFolder, pName);
        }

        private static string UniqueName(DataTable pTable, string pName)
        {
            string name = pName;
            for (int n = 2; pTable.Columns.Contains(name); n++) name = pName + n;
            return name;
        }
    }
}
