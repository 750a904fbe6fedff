/*
 * Moves data between Excel workbooks and DataTables with NPOI. ReadExcelToDataTable turns one
 * sheet into a table of cell text named by its header row, and SaveTablesToFile writes two tables
 * as the two sheets of a new workbook. Every value passes as text, so a round trip keeps what a
 * cell shows, not its type.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace SolriVo.Utils
{
    public static class ExcelHelper
    {
        /// <summary>
        /// Reads one sheet of an .xls or .xlsx file. The first row gives the column names; each later
        /// non-empty row becomes a DataRow of the cells' text.
        /// </summary>
        public static DataTable ReadExcelToDataTable(string path, int sheetIndex)
        {
            DataTable dt = new DataTable();
            DataFormatter formatter = new DataFormatter();
            using (FileStream stream = File.OpenRead(path))
            {
                // WorkbookFactory chooses HSSF or XSSF from the stream's content, not from the
                // file extension.
                ISheet sheet = WorkbookFactory.Create(stream).GetSheetAt(sheetIndex);
                IRow header = sheet.GetRow(sheet.FirstRowNum);
                // A sheet with no rows gives a table with no columns and no rows.
                if (header == null)
                {
                    return dt;
                }
                foreach (ICell cell in header)
                {
                    dt.Columns.Add(formatter.FormatCellValue(cell));
                }
                // Rows that are absent or whose cells all format to blank are skipped, so the
                // table holds only data rows.
                for (int i = sheet.FirstRowNum + 1; i <= sheet.LastRowNum; i++)
                {
                    IRow row = sheet.GetRow(i);
                    if (row == null || row.Cells.All(c => formatter.FormatCellValue(c).Trim() == ""))
                    {
                        continue;
                    }
                    DataRow dr = dt.NewRow();
                    for (int j = 0; j < dt.Columns.Count; j++)
                    {
                        // Cells are read from the header's first column onward, and cells beyond
                        // the header's width are dropped.
                        dr[j] = formatter.FormatCellValue(row.GetCell(header.FirstCellNum + j));
                    }
                    dt.Rows.Add(dr);
                }
            }
            return dt;
        }

        /// <summary>Saves main and detail as the two sheets of one workbook, .xls or else .xlsx by the path.</summary>
        public static void SaveTablesToFile(DataTable main, DataTable detail, string path)
        {
            // Any path that does not end in .xls gets the .xlsx format, whatever its extension.
            IWorkbook workbook = path.EndsWith(".xls", StringComparison.OrdinalIgnoreCase) ? (IWorkbook)new HSSFWorkbook() : new XSSFWorkbook();
            foreach (DataTable table in new[] { main, detail })
            {
                // The main table becomes the first sheet and detail the second, each with its
                // header in row 0 and its data from row 1.
                ISheet sheet = workbook.CreateSheet();
                IRow header = sheet.CreateRow(0);
                for (int j = 0; j < table.Columns.Count; j++)
                {
                    header.CreateCell(j).SetCellValue(table.Columns[j].ColumnName);
                }
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    IRow row = sheet.CreateRow(i + 1);
                    for (int j = 0; j < table.Columns.Count; j++)
                    {
                        // Convert.ToString turns DBNull into an empty string, so every cell is
                        // written as text.
                        row.CreateCell(j).SetCellValue(Convert.ToString(table.Rows[i][j]));
                    }
                }
            }
            // File.Create overwrites a file that already exists at the path.
            using (FileStream stream = File.Create(path))
            {
                workbook.Write(stream);
            }
        }
    }
}
