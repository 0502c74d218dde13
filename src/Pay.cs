// Billing stand-in: nothing in this project marks an order paid, so the account stays a free one.
// Only a test's own call to MySqlHelper.update_user_order_proc may mark an order paid.
using System;
using System.Data;
using System.Windows.Forms;

namespace AutoFillApp
{
    /// <summary>
    /// 开通会员：选择会员类型，生成未支付订单并显示付款二维码
    /// </summary>
    public partial class Pay : Form
    {
        private DataTable vip_types;

        public Pay()
        {
            InitializeComponent();
        }

        private void Pay_Load(object sender, EventArgs e)
        {
            try
            {
                vip_types = MySqlHelper.get_vip_types();
                foreach (DataRow row in vip_types.Rows)
                {
                    listBox1.Items.Add(row["type_name"] + "  " + row["price"] + "元/" + row["days"] + "天  " + row["login_num"] + "人登录");
                }
            }
            catch (Exception ex)
            {
                Logger.Instance.WriteException(ex);
            }
        }

        //为选中的会员类型取得或创建未支付订单，显示付款二维码
        private void listBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listBox1.SelectedIndex == -1)
            {
                return;
            }
            DataRow row = vip_types.Rows[listBox1.SelectedIndex];
            string vip_type = Convert.ToString(row["vip_type"]);
            int price = Convert.ToInt32(row["price"]);
            string pay_url = MySqlHelper.get_pay_url(vip_type, price * 100);
            if (string.IsNullOrEmpty(pay_url))
            {
                string order_no = DateTime.Now.ToString("yyyyMMddHHmmss") + FormInfo.GuidTo16String();
                pay_url = MySqlHelper.get_setup("pay", "pay_url") + order_no;
                if (!MySqlHelper.create_user_order_proc(vip_type, order_no, "qrcode", price * 100, pay_url, Convert.ToInt32(row["login_num"]), Convert.ToString(row["type_name"])))
                {
                    FormInfo.open_message("订单创建失败，请稍后再试", "error");
                    return;
                }
            }
            pictureBox1.Image = FormInfo.get_qrcode(pay_url);
            lblPrice.Text = "请扫码支付 " + price + " 元";
            // Main.time_up re-reads the account until the server records the payment.
            FormInfo.is_refresh_user = true;
        }
    }
}
