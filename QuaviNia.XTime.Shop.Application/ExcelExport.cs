/*
 * Builds an .xlsx download from any sequence of rows. MiniExcel writes the rows into an in-memory
 * stream, and that stream's bytes become a file result named after the given name.
 */
using Microsoft.AspNetCore.Mvc;
using MiniExcelLibs;

namespace QuaviNia.XTime.Shop;

/// <summary>
/// 导出：以 MiniExcel 一次写出 .xlsx 文件
/// </summary>
public static class ExcelExport
{
    public static IActionResult File<T>(IEnumerable<T> rows, string fileName)
    {
        var stream = new MemoryStream();
        stream.SaveAs(rows);
        return new FileContentResult(stream.ToArray(), "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet")
        {
            FileDownloadName = fileName + ".xlsx"
        };
    }
}
