/*
 * Writes a one-row DataTable to an .xls file as a sheet named "仓库检查", then adds a log summary
 * sheet to the same file. It reads the file back with NPOI to check three things: the summary sits
 * before the detail sheet, the summary holds the log rows, and only the entry that names a log
 * file gets a link.
 */
using System.Data;
using System.Linq;
using System.IO;
using Kingdee.VALDEZA.Solution;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Xunit;

namespace Tests
{
    public class LogTests
    {
        [Fact]
        public void DetailSheetThenSummarySheetWithLink()
        {
            string file = Path.Combine(Path.GetTempPath(), "log.xls");
            // Removes the file left by an earlier run, so the workbook holds only the two sheets
            // written here.
            File.Delete(file);
            DataTable dt = new DataTable();
            dt.Columns.Add("FNumber");
            dt.Columns.Add("FName");
            dt.Rows.Add("01", "仓库");
            LogExcel.ExportExcel(file, "仓库检查", dt);
            LogInfoCollection logs = new LogInfoCollection();
            LogInfo info = new LogInfo();
            info.TableName = "t_Stock";
            info.Description = "存在问题";
            info.LogFile = "仓库检查";
            logs.Add(info);
            logs.Add(new LogInfo());
            LogExcel.ExportLogExcel(file, "日志", logs);

            HSSFWorkbook book;
            using (FileStream stream = File.OpenRead(file))
                book = new HSSFWorkbook(stream);
            // The summary is written second but is expected at index 0, ahead of the detail sheet.
            Assert.Equal(2, book.NumberOfSheets);
            ISheet summary = book.GetSheetAt(0);
            Assert.Equal("日志", summary.SheetName);
            Assert.Equal("t_Stock", summary.GetRow(1).GetCell(0).StringCellValue);
            // The link target is built from LogFile: the sheet name in quotes, followed by cell
            // A1.
            Assert.Equal("'仓库检查'!A1", summary.GetRow(1).GetCell(3).Hyperlink.Address);
            Assert.Null(summary.GetRow(2).GetCell(3).Hyperlink);
            ISheet detail = book.GetSheetAt(1);
            Assert.Equal("FName", detail.GetRow(0).GetCell(1).StringCellValue);
            Assert.Equal("仓库", detail.GetRow(1).GetCell(1).StringCellValue);
        }

    }
}
