/*
 * Imports one workbook of each Excel format into Main's grid by invoking the private excel_import
 * through reflection, then checks the layout it builds. With a title row, data columns are named
 * like L1(姓名) and the title row is not counted as data; without one, they are plain L1 and every
 * sheet row is data. Column 0 holds a 1-based row number.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace AutoFillApp.Tests
{
    public class ExcelImportTests
    {
        // An .xlsx with a title row and an .xls without one land in the grid as
        // Main.excel_import puts them there.
        [Theory]
        [InlineData("j6.xlsx", true)]
        [InlineData("j6.xls", false)]
        public void excel_import_fills_the_grid(string p_file, bool p_is_first_title)
        {
            // The account is set as a member, because free accounts are capped at two rows in the
            // csv import.
            FormInfo.user_info.is_vip = true;
            using (Main main = new Main())
            {
                // Controls the method touches, made here while Main.Designer.cs lacks them.
                foreach (string name in new[] { "dataGridView1", "toolStripProgressBar1", "toolStripStatusLabel2", "btnImport1" })
                {
                    FieldInfo field = typeof(Main).GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                    // Only fields still null get a new control of their declared type, so controls
                    // the constructor made are kept.
                    if (field.GetValue(main) == null)
                        field.SetValue(main, Activator.CreateInstance(field.FieldType));
                }
                string path = Path.Combine(Path.GetDirectoryName(typeof(ExcelImportTests).Assembly.Location), "data", p_file);
                typeof(Main).GetMethod("excel_import", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(main, new object[] { path, p_is_first_title });

                DataGridView grid = main.dataGridView1;
                Assert.Equal(p_is_first_title ? "L1(姓名)" : "L1", grid.Columns[1].Name);
                Assert.Equal(4, grid.ColumnCount);
                // The row count leaves out the grid's blank new-row line when user additions are
                // allowed.
                int rows = grid.Rows.Count - (grid.AllowUserToAddRows ? 1 : 0);
                Assert.Equal(p_is_first_title ? 3 : 4, rows);
                int last = rows - 1;
                // The last row's number equals the count: 3 with a title row and 4 without.
                Assert.Equal(rows, Convert.ToInt32(grid.Rows[last].Cells[0].Value));
                Assert.Equal("王五", grid.Rows[last].Cells[1].Value.ToString());
                Assert.Equal("13800000003", grid.Rows[last].Cells[2].Value.ToString());
                Assert.Equal("100", grid.Rows[last].Cells[3].Value.ToString());
            }
        }
    }
}
