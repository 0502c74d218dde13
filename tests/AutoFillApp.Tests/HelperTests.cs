/*
 * Checks small helpers against files written to temp paths. CsvStreamReader is checked for reading
 * ranges of a CSV into a DataTable of strings, and EncodingType for guessing a file's encoding;
 * the other helpers checked are the auth-code mail, FormInfo.process_bmp and EmailHelper.IsEmail.
 * cells turns a DataTable into nested string arrays so that a whole table can be compared in one
 * Assert.Equal.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using Xunit;

namespace AutoFillApp.Tests
{
    public class HelperTests
    {
        private static string write_file(byte[] p_bytes)
        {
            // GetTempFileName creates a new empty file with a unique name on each call, which is
            // then overwritten with the bytes.
            string path = Path.GetTempFileName();
            File.WriteAllBytes(path, p_bytes);
            return path;
        }

        private static string[][] cells(DataTable p_table)
        {
            string[][] result = new string[p_table.Rows.Count][];
            for (int i = 0; i < p_table.Rows.Count; i++)
            {
                result[i] = new string[p_table.Columns.Count];
                for (int j = 0; j < p_table.Columns.Count; j++)
                {
                    // The cast needs every cell to be a string, so an empty field must come back
                    // as "" and not DBNull.
                    result[i][j] = (string)p_table.Rows[i][j];
                }
            }
            return result;
        }

        // A CSV as csv_export writes it, read the way csv_import reads it
        [Fact]
        public void csv_import_reads_quoted_fields_line_breaks_and_empty_fields()
        {
            // Row 2 has doubled quotes, a comma and a CRLF inside quoted fields. Row 3 begins and
            // ends with empty fields. Row 4 is unquoted and one field short, and its third cell is
            // expected to come back as "".
            string text = "\"姓名\",\"备注\",\"电话\"\r\n"
                + "\"张三\",\"说\"\"好\"\", 行\r\n二\",\"13800000000\"\r\n"
                + ",\"a,b\",\r\n"
                + "plain,x\r\n";
            string path = write_file(new UTF8Encoding(true).GetBytes(text));
            CsvStreamReader reader = new CsvStreamReader(path, EncodingType.GetType(path));
            // The indexer takes first row, last row, first column and last column, counted from 1,
            // with -1 meaning through the end.
            Assert.Equal(new[] { new[] { "张三", "说\"好\", 行\r\n二", "13800000000" }, new[] { "", "a,b", "" }, new[] { "plain", "x", "" } },
                cells(reader[2, -1, 1, -1]));
            Assert.Equal(new[] { new[] { "姓名", "备注", "电话" } }, cells(reader[1, 1, 1, -1]));
        }

        [Fact]
        public void csv_reader_takes_row_and_column_ranges()
        {
            string path = write_file(Encoding.UTF8.GetBytes("a,b,c\nd,e,f\ng,h,i"));
            CsvStreamReader reader = new CsvStreamReader(path, Encoding.UTF8);
            // Rows 2 to the end and columns 2 to the end give e,f and h,i, while rows and columns
            // 1–2 give a,b and d,e.
            Assert.Equal(new[] { new[] { "e", "f" }, new[] { "h", "i" } }, cells(reader[2, -1, 2, -1]));
            Assert.Equal(new[] { new[] { "a", "b" }, new[] { "d", "e" } }, cells(reader[1, 2, 1, 2]));
        }

        // BOM, UTF-8 without BOM and GBK files are detected and read back
        [Theory]
        [InlineData("utf-8-bom", 65001)]
        [InlineData("utf-16", 1200)]
        [InlineData("utf-16BE", 1201)]
        [InlineData("utf-8", 65001)]
        [InlineData("gbk", 936)]
        public void encoding_type_detects_the_file_encoding(string p_name, int p_code_page)
        {
            // Registering the code pages provider makes GBK (936) available, since .NET Core
            // builds in only the Unicode encodings.
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            // GetEncoding("utf-8") would write a BOM, so UTF8Encoding(false) is used to make a
            // file without one.
            Encoding encoding = p_name == "utf-8-bom" ? new UTF8Encoding(true) : p_name == "utf-8" ? new UTF8Encoding(false) : Encoding.GetEncoding(p_name);
            byte[] preamble = encoding.GetPreamble();
            // Chinese text and a quoted comma mean the guessed encoding must also decode correctly
            // for the parse to match.
            byte[] body = encoding.GetBytes("姓名,电话\r\n张三,\"1,2\"\r\n");
            byte[] bytes = new byte[preamble.Length + body.Length];
            preamble.CopyTo(bytes, 0);
            body.CopyTo(bytes, preamble.Length);
            string path = write_file(bytes);
            Encoding found = EncodingType.GetType(path);
            // 65001 is UTF-8, 1200 is UTF-16 little-endian, 1201 is UTF-16 big-endian and 936 is
            // GBK.
            Assert.Equal(p_code_page, found.CodePage);
            Assert.Equal(new[] { new[] { "姓名", "电话" }, new[] { "张三", "1,2" } }, cells(new CsvStreamReader(path, found)[1, -1, 1, -1]));
        }

        // The auth code mail reaches the SMTP stand-in (needs stubs/start.sh)
        [Fact]
        public void get_auth_code_proc_mails_the_code()
        {
            FormInfo.is_network = true;
            string account = "m" + DateTime.Now.Ticks + "@test.example";
            // Files already in the directory are noted, so only a mail written by this call and
            // addressed to the account is counted.
            string[] before = Directory.GetFiles("/tmp/autofill-mail");
            Assert.True(MySqlHelper.get_auth_code_proc(account));
            string code = Convert.ToString(TestDb.scalar("SELECT auth_code FROM af_auth_code WHERE email=@p0", account));
            string[] mails = Array.FindAll(Directory.GetFiles("/tmp/autofill-mail"), f => Array.IndexOf(before, f) < 0 && File.ReadAllText(f).Contains("To: " + account));
            string mail = File.ReadAllText(Assert.Single(mails));
            // The body after the first blank line (CRLF CRLF) is base64-decoded as UTF-8 before
            // the code is looked for.
            string body = Encoding.UTF8.GetString(Convert.FromBase64String(mail.Substring(mail.IndexOf("\r\n\r\n") + 4).Trim()));
            Assert.Contains(code, body);
        }

        [Fact]
        public void process_bmp_gives_a_black_and_white_bitmap_whose_bits_can_be_read()
        {
            using Bitmap bmp = new Bitmap(10, 1);
            // A new Bitmap is zero-filled, so only pixel 1 of ten is light. In the 1bpp result,
            // pixels are packed most significant bit first, so the first byte 0x40 (0100 0000)
            // means pixel 1 is set and the others are clear.
            bmp.SetPixel(1, 0, Color.White);
            using Bitmap result = FormInfo.process_bmp(bmp);
            BitmapData data = result.LockBits(new Rectangle(0, 0, 10, 1), ImageLockMode.ReadOnly, PixelFormat.Format1bppIndexed);
            Assert.Equal(0x40, Marshal.ReadByte(data.Scan0));
            result.UnlockBits(data);
        }

        [Fact]
        public void is_email_checks_the_format()
        {
            // Refused in turn are an address without @, a domain without a dot, and one with a
            // space.
            Assert.True(EmailHelper.IsEmail("someone.x@test.example"));
            Assert.False(EmailHelper.IsEmail("someone"));
            Assert.False(EmailHelper.IsEmail("someone@test"));
            Assert.False(EmailHelper.IsEmail("some one@test.example"));
        }
    }
}
