// Stand-in for the maker's AlbIO library (XML and document I/O), which can't be had: written from its
// caller (001's ExcelEntriesDefinitionForm, "use template"). The workbook is filled through ClosedXML.
namespace AlbIO
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using ClosedXML.Excel;

    public static class MSExcelIO
    {
        /// <summary>
        /// Fills the first sheet of the .xlsx workbook processTmpFile in place and saves it.
        /// headerLabels and tableData: values {column letters, row number, text}, written into that
        /// cell. headerPictures: cell address ("B3") and size in pixels; each gets the picture file
        /// pictureLabel (an empty size keeps the picture's own), or pictureLabel as text when no such
        /// file exists. The rows after tableBeginRow up to tableEndRow (exclusive) take the style of
        /// row tableBeginRow. Returns false when the workbook can't be read or written.
        /// </summary>
        public static bool ProduceDocument(SortedList<string, string[]> headerLabels, SortedList<string, string[]> tableData,
            string pictureLabel, SortedList<string, Size> headerPictures, int tableBeginRow, string processTmpFile, int tableEndRow)
        {
            try
            {
                using (XLWorkbook workbook = new XLWorkbook(processTmpFile))
                {
                    IXLWorksheet sheet = workbook.Worksheet(1);
                    for (int row = tableBeginRow + 1; row < tableEndRow; row++)
                    {
                        sheet.Row(row).Style = sheet.Row(tableBeginRow).Style;
                    }
                    foreach (string[] cell in headerLabels.Values)
                    {
                        sheet.Cell(int.Parse(cell[1]), cell[0]).Value = cell[2];
                    }
                    foreach (string[] cell in tableData.Values)
                    {
                        sheet.Cell(int.Parse(cell[1]), cell[0]).Value = cell[2];
                    }
                    foreach (KeyValuePair<string, Size> picture in headerPictures)
                    {
                        if (!File.Exists(pictureLabel))
                        {
                            sheet.Cell(picture.Key).Value = pictureLabel;
                            continue;
                        }
                        ClosedXML.Excel.Drawings.IXLPicture image = sheet.AddPicture(pictureLabel).MoveTo(sheet.Cell(picture.Key));
                        if (!picture.Value.IsEmpty)
                        {
                            image.WithSize(picture.Value.Width, picture.Value.Height);
                        }
                    }
                    workbook.Save();
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
