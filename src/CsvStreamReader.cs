using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;

namespace AutoFillApp
{
    /// <summary>
    /// 读取CSV文件：构造时读入整个文件，索引器按行列范围取出DataTable
    /// </summary>
    public class CsvStreamReader
    {
        private List<List<string>> rows = new List<List<string>>();
        private int col_count = 0;

        public CsvStreamReader(string fileName, Encoding encoding)
        {
            string text = File.ReadAllText(fileName, encoding);
            List<string> row = new List<string>();
            StringBuilder field = new StringBuilder();
            bool in_quote = false;
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (in_quote)
                {
                    // 引号内 "" 为一个引号，单个引号结束引用
                    if (c == '"' && i + 1 < text.Length && text[i + 1] == '"') { field.Append('"'); i++; }
                    else if (c == '"') { in_quote = false; }
                    else { field.Append(c); }
                }
                else if (c == '"') { in_quote = true; }
                else if (c == ',') { row.Add(field.ToString()); field.Clear(); }
                else if (c == '\r' || c == '\n')
                {
                    if (c == '\r' && i + 1 < text.Length && text[i + 1] == '\n') { i++; }
                    row.Add(field.ToString());
                    field.Clear();
                    add_row(row);
                    row = new List<string>();
                }
                else { field.Append(c); }
            }
            // 文件末尾没有换行时的最后一行
            if (field.Length > 0 || row.Count > 0)
            {
                row.Add(field.ToString());
                add_row(row);
            }
        }

        private void add_row(List<string> p_row)
        {
            rows.Add(p_row);
            if (p_row.Count > col_count)
            {
                col_count = p_row.Count;
            }
        }

        /// <summary>
        /// 行列从1开始，-1表示到最后一行/列
        /// </summary>
        public DataTable this[int startRow, int endRow, int startCol, int endCol]
        {
            get
            {
                if (endRow == -1 || endRow > rows.Count) { endRow = rows.Count; }
                if (endCol == -1 || endCol > col_count) { endCol = col_count; }
                DataTable table = new DataTable();
                for (int j = startCol; j <= endCol; j++)
                {
                    table.Columns.Add(j.ToString(), typeof(string));
                }
                for (int i = startRow; i <= endRow; i++)
                {
                    DataRow dr = table.NewRow();
                    for (int j = startCol; j <= endCol; j++)
                    {
                        dr[j - startCol] = j <= rows[i - 1].Count ? rows[i - 1][j - 1] : "";
                    }
                    table.Rows.Add(dr);
                }
                return table;
            }
        }
    }
}
