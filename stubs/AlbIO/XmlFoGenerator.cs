// Stand-in for the maker's AlbIO library (XML and document I/O), which can't be had: written from its
// callers (004's ReportTemplate, MeasurmentData, ShapeData). It writes XSL-FO table fragments; the callers
// nest them and join them with <fo:block/>. Nothing in the code asks for a whole FO document or a PDF.
namespace AlbIO
{
    using System.Collections.Generic;
    using System.Globalization;
    using System.Text;

    public static class XmlFoGenerator
    {
        /// <summary>
        /// An fo:table fragment (prefix fo, the namespace is declared by the document it goes into).
        /// colWidth: one width per column, in millimetres (the callers' full width is 190).
        /// headers: header cells in bold; an empty array gives no header.
        /// data: one array per row; a cell's text is XSL-FO content and goes in as it is, so a cell can
        /// hold a nested table, an external graphic or &lt;fo:block/&gt; line breaks.
        /// padding: per row, per cell, the cell padding in points (2 for text, 0 for a nested table,
        /// 7 around a 185 mm table in a 190 mm cell); a missing entry counts as 0.
        /// border: width in points of the lines around the table and its cells; 0 draws none.
        /// </summary>
        public static string table(string[] headers, int[] colWidth, List<string[]> data, List<int[]> padding, int border)
        {
            string line = border > 0 ? string.Format(CultureInfo.InvariantCulture, " border=\"{0}pt solid black\"", border) : string.Empty;
            int width = 0;
            foreach (int w in colWidth)
            {
                width += w;
            }
            StringBuilder fo = new StringBuilder();
            fo.AppendFormat(CultureInfo.InvariantCulture,
                "<fo:table table-layout=\"fixed\" width=\"{0}mm\" border-collapse=\"collapse\"{1}>", width, line);
            foreach (int w in colWidth)
            {
                fo.AppendFormat(CultureInfo.InvariantCulture, "<fo:table-column column-width=\"{0}mm\"/>", w);
            }
            if (headers.Length > 0)
            {
                fo.Append("<fo:table-header><fo:table-row>");
                foreach (string header in headers)
                {
                    fo.Append("<fo:table-cell padding=\"2pt\"").Append(line).Append("><fo:block font-weight=\"bold\">")
                        .Append(header).Append("</fo:block></fo:table-cell>");
                }
                fo.Append("</fo:table-row></fo:table-header>");
            }
            fo.Append("<fo:table-body>");
            for (int r = 0; r < data.Count; r++)
            {
                fo.Append("<fo:table-row>");
                int[] rowPadding = r < padding.Count ? padding[r] : null;
                for (int c = 0; c < data[r].Length; c++)
                {
                    int pad = rowPadding != null && c < rowPadding.Length ? rowPadding[c] : 0;
                    fo.AppendFormat(CultureInfo.InvariantCulture, "<fo:table-cell padding=\"{0}pt\"{1}><fo:block>", pad, line)
                        .Append(data[r][c]).Append("</fo:block></fo:table-cell>");
                }
                fo.Append("</fo:table-row>");
            }
            fo.Append("</fo:table-body></fo:table>");
            return fo.ToString();
        }
    }
}
