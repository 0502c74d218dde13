using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using ExcelDataReader;

namespace System.Data.OleDb
{
    /// <summary>
    /// Stand-in for the ACE/Jet Excel provider, which Mono lacks: the workbook named by "Data
    /// Source" is read with ExcelDataReader; HDR=YES in Extended Properties takes the column names
    /// from the first row, otherwise they are F1, F2, ... Sheets are tables named "Sheet$".
    /// </summary>
    public class OleDbConnection : IDisposable
    {
        private readonly string _file;
        private readonly bool _hdr;

        public OleDbConnection(string connectionString)
        {
            _file = Regex.Match(connectionString, "Data Source=([^;]*)", RegexOptions.IgnoreCase).Groups[1].Value.Trim();
            _hdr = Regex.IsMatch(connectionString, "HDR=YES", RegexOptions.IgnoreCase);
        }

        public void Open()
        {
            if (!File.Exists(_file))
                throw new FileNotFoundException("找不到文件", _file);
        }

        public void Close() { }

        public void Dispose() { }

        /// <summary>
        /// Lists the sheets in TABLE_NAME, sorted by name as the provider does.
        /// </summary>
        public DataTable GetOleDbSchemaTable(Guid schema, object[] restrictions)
        {
            DataTable table = new DataTable();
            table.Columns.Add("TABLE_NAME");
            read(reader =>
            {
                do
                    table.Rows.Add(reader.Name + "$");
                while (reader.NextResult());
            });
            table.DefaultView.Sort = "TABLE_NAME";
            return table.DefaultView.ToTable();
        }

        internal DataTable read_sheet(string p_sheet)
        {
            DataTable table = new DataTable("Table");
            read(reader =>
            {
                while (reader.Name != p_sheet)
                    if (!reader.NextResult())
                        throw new InvalidOperationException("找不到工作表 " + p_sheet);
                bool is_title = _hdr;
                for (int i = 0; !_hdr && i < reader.FieldCount; i++)
                    table.Columns.Add("F" + (i + 1), typeof(object));
                while (reader.Read())
                {
                    object[] values = new object[reader.FieldCount];
                    for (int i = 0; i < values.Length; i++)
                        values[i] = reader.GetValue(i) ?? DBNull.Value;
                    if (is_title)
                    {
                        for (int i = 0; i < values.Length; i++)
                        {
                            string name = Convert.ToString(values[i]).Trim();
                            table.Columns.Add(name == "" || table.Columns.Contains(name) ? "F" + (i + 1) : name, typeof(object));
                        }
                        is_title = false;
                    }
                    else
                        table.Rows.Add(values);
                }
            });
            return table;
        }

        private void read(Action<IExcelDataReader> p_action)
        {
            // .xls files carry text in code pages that need the provider on Mono.
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            using (FileStream stream = File.OpenRead(_file))
            using (IExcelDataReader reader = ExcelReaderFactory.CreateReader(stream))
                p_action(reader);
        }
    }

    public static class OleDbSchemaGuid
    {
        public static readonly Guid Tables = new Guid("c8b52229-5cf3-11ce-ade5-00aa0044773d");
    }

    /// <summary>
    /// Takes "SELECT * FROM [Sheet$]" and fills the whole sheet into one table.
    /// </summary>
    public class OleDbDataAdapter : IDisposable
    {
        private readonly OleDbConnection _connection;
        private readonly string _sheet;

        public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection)
        {
            _connection = selectConnection;
            _sheet = Regex.Match(selectCommandText, @"\[(.*?)\$?\]").Groups[1].Value;
        }

        public int Fill(DataSet dataSet)
        {
            DataTable table = _connection.read_sheet(_sheet);
            dataSet.Tables.Add(table);
            return table.Rows.Count;
        }

        public void Dispose() { }
    }
}
