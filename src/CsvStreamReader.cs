using System.Data;
using System.Text;
namespace AutoFillApp
{
    public class CsvStreamReader
    {
        public CsvStreamReader(string fileName, Encoding encoding) { }
        public DataTable this[int startRow, int endRow, int startCol, int endCol] { get { return new DataTable(); } }
    }
}
