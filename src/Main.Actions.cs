/*
 * Handles the main window's buttons, menus and grid for a tool that replays recorded steps against
 * another window. Data rows are held in dataGridView1, which is filled from Excel or CSV imports.
 * The step script is in listBox1 and the transfer script is in listBox2. These three are saved to
 * and restored from .auto files under FormInfo.user_path, and scripts can also be stored remotely
 * through MySqlHelper. do_execute checks them, copies the chosen rows and steps into datatable,
 * list_step and list_transfer, sets the run counters on FormInfo, and then starts
 * execute_by_step_thread. The remaining handlers toggle panels, skins, user details and dialogs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace AutoFillApp
{
	public partial class Main : System.Windows.Forms.Form
	{
		/// <summary>
		/// After a file is picked, the Yes/No answer tells excel_import whether to treat the first
		/// row as column titles. The import button is disabled before the import and is not
		/// re-enabled here.
		/// </summary>
		private void btnImport1_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.Filter = "Excel文件(*.xls,*.xlsx)|*.xls;*.xlsx";
			openFileDialog.Multiselect = false;
			if (openFileDialog.ShowDialog() == DialogResult.Cancel)
			{
				return;
			}
			bool first_line_is_title = false;
			if (FormInfo.open_message("首行是否为标题？", "question", "YN") == DialogResult.Yes)
			{
				first_line_is_title = true;
			}
			btnImport1.Enabled = false;
			excel_import(openFileDialog.FileName, first_line_is_title);
			dataGridView1.Visible = true;
			lblData.Visible = false;
		}

		/// <summary>
		/// Releases both hotkeys that were registered under HOTKEYID_1 and HOTKEYID_2 against this
		/// window's handle.
		/// </summary>
		private void Main_Leave(object sender, System.EventArgs e)
		{
			FormInfo.UnregisterHotKey(base.Handle, HOTKEYID_1);
			FormInfo.UnregisterHotKey(base.Handle, HOTKEYID_2);
		}

		/// <summary>
		/// The transfer button copies the load-step button's new visibility only when
		/// FormInfo.is_show_transfer is set; otherwise it is left as it was.
		/// </summary>
		private void button15_Click(object sender, System.EventArgs e)
		{
			btnLoadStep.Visible = !btnLoadStep.Visible;
			if (FormInfo.is_show_transfer)
			{
				btnLoadTransfer.Visible =btnLoadStep.Visible;
			}
		}

		private void button18_Click(object sender, System.EventArgs e)
		{
			base.WindowState = FormWindowState.Minimized;
		}

		private void button19_Click(object sender, System.EventArgs e)
		{
			btnConfig.Visible = !btnConfig.Visible;
		}

		/// <summary>
		/// Copies the steps, and the transfer lines when there are any, into the keyboard editor,
		/// then hides this window while the editor is modal. The editor's listBox2 is cleared only
		/// when this window has transfer lines, so an empty local list leaves the editor's earlier
		/// contents in place.
		/// </summary>
		private void btnUpdateStep_Click(object sender, System.EventArgs e)
		{
			if (listBox1.Items.Count == 0)
			{
				FormInfo.open_message("没有数据", "info");
				return;
			}
			fmKeyboard.listBox1.Items.Clear();
			fmKeyboard.listBox1.Items.AddRange(listBox1.Items);
			if (listBox2.Items.Count > 0)
			{
				fmKeyboard.listBox2.Items.Clear();
				fmKeyboard.listBox2.Items.AddRange(listBox2.Items);
			}
			base.Hide();
			// The data tab shows groupBox7 and opens the editor on its first tab; any other tab
			// hides it and opens the second tab.
			if (tabControl1.SelectedTab == tabPage1)
			{
				fmKeyboard.groupBox7.Visible = true;
				fmKeyboard.tabControl1.SelectedTab = fmKeyboard.tabPage1;
			}
			else
			{
				fmKeyboard.groupBox7.Visible = false;
				fmKeyboard.tabControl1.SelectedTab = fmKeyboard.tabPage2;
			}
			fmKeyboard.ShowDialog();
			base.Show();
		}

		/// <summary>
		/// Checks the step list of whichever tab is selected: listBox1 on tabPage1, otherwise
		/// listBox3. The main window is hidden while the MouseShow dialog is open and is shown
		/// again before the dialog is disposed.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			ListBox listbox = tabControl1.SelectedTab == tabPage1 ? listBox1 : listBox3;
			if (check_mouse_list(listbox))
			{
				base.Hide();
				MouseShow fmMouseShow = new MouseShow(this);
				fmMouseShow.ShowDialog();
				base.Show();
				fmMouseShow.Dispose();
			}
		}

		/// <summary>
		/// Returns true only when the list is non-empty and at least one item has '&lt;' within its
		/// first five characters (index 0 to 4). For example, "ab&lt;x" counts because '&lt;' is at
		/// index 2, but "abcdef&lt;" does not because it is at index 6. Each item is read as a
		/// string.
		/// </summary>
		public bool check_mouse_list(ListBox p_listbox)
		{
			if (p_listbox.Items.Count == 0)
			{
				FormInfo.open_message("步骤为空", "info");
				return false;
			}
			int mouse_steps = 0;
			foreach (string item in p_listbox.Items)
			{
				int index = item.IndexOf('<');
				if (index >= 0 && index < 5)
				{
					mouse_steps++;
				}
			}
			if (mouse_steps == 0)
			{
				FormInfo.open_message("没有检查到鼠标动作", "info");
				return false;
			}
			return true;
		}

		/// <summary>
		/// The config button hides itself before the modal config dialog opens.
		/// </summary>
		private void btnConfig_Click(object sender, System.EventArgs e)
		{
			(sender as Button).Visible = false;
			fmConfig.ShowDialog();
		}

		private void button3_Click(object sender, System.EventArgs e)
		{
			button4.Visible = !button4.Visible;
		}

		/// <summary>
		/// Same flow as the Excel import, but for CSV files; this button hides itself once
		/// csv_import returns.
		/// </summary>
		private void button4_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.Filter = "CSV文件（*.csv）|*.csv";
			openFileDialog.Multiselect = false;
			if (openFileDialog.ShowDialog() == DialogResult.Cancel)
			{
				return;
			}
			bool first_line_is_title = false;
			if (FormInfo.open_message("首行是否为标题？", "question", "YN") == DialogResult.Yes)
			{
				first_line_is_title = true;
			}
			csv_import(openFileDialog.FileName, first_line_is_title);
			(sender as Button).Visible = false;
			dataGridView1.Visible = true;
			lblData.Visible = false;
		}
		
		/// <summary>
		/// Writes the grid as quoted CSV to a file the user picks. Nothing happens when the grid
		/// has no rows. Errors are logged, and the progress bar is hidden in every case.
		/// </summary>
		private void csv_export()
		{
			try
			{
				string str = "";
				string row_text = "";
				if (dataGridView1.RowCount <= 0)
				{
					return;
				}
				SaveFileDialog sfd = new SaveFileDialog();
				sfd.Filter = " EXCEL文件(*.CSV)|*.CSV";
				sfd.FilterIndex = 0;
				sfd.RestoreDirectory = true;
				sfd.Title = "保存填单脚本";
				if (sfd.ShowDialog() == DialogResult.Cancel)
				{
					return;
				}
				Stream stream = sfd.OpenFile();
				Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
				StreamWriter file2 = new StreamWriter(stream, Encoding.GetEncoding("utf-8"));
				for (int j = 0; j < dataGridView1.ColumnCount; j++)
				{
					// Every column name is quoted and followed by a comma; the Substring below
					// removes the final comma. With zero columns, that Substring gets a length of
					// -1 and throws, and the catch logs the exception.
					row_text = row_text + "\"" + dataGridView1.Columns[j].Name + "\",";
				}
				str = row_text.Substring(0, row_text.Length - 1);
				file2.WriteLine(str);
				toolStripProgressBar1.Visible = true;
				toolStripProgressBar1.Value = 0;
				// The maximum is the row count, and the bar goes up by one per row written.
				toolStripProgressBar1.Maximum = dataGridView1.RowCount;
				toolStripProgressBar1.Minimum = 0;
				for (int i = 0; i < dataGridView1.RowCount; i++)
				{
					row_text = "";
					for (int k = 0; k < dataGridView1.ColumnCount; k++)
					{
						str = Convert.ToString(dataGridView1.Rows[i].Cells[k].Value);
						// Empty or whitespace-only cells become an empty field, so whitespace-only
						// values are not kept. Other values are quoted with inner quotes doubled,
						// so He said "hi" becomes "He said ""hi""".
						if (string.IsNullOrWhiteSpace(str))
						{
							row_text += ",";
						}
						else
						{
							row_text = row_text + "\"" + str.Replace("\"", "\"\"") + "\",";
						}
					}
					str = row_text.Substring(0, row_text.Length - 1);
					file2.WriteLine(str);
					toolStripProgressBar1.Value++;
				}
				file2.Close();
				file2.Dispose();
				toolStripStatusLabel2.Text = "已导出";
			}
			catch (Exception ex)
			{
				Logger.Instance.WriteException(ex);
			}
			finally
			{
				toolStripProgressBar1.Visible = false;
			}
		}

		private void auto_save()
		{
			try
			{
				string str = "";
				string row_text = "";
				if (dataGridView1.RowCount > 0)
				{
					using (StreamWriter file2 = new StreamWriter(FormInfo.user_path + "todo.auto", append: false))
					{
						for (int k = 0; k < dataGridView1.ColumnCount; k++)
						{
							row_text = row_text + "\"" + dataGridView1.Columns[k].Name + "\",";
						}
						str = row_text.Substring(0, row_text.Length - 1);
						file2.WriteLine(str);
						for (int j = 0; j < dataGridView1.RowCount; j++)
						{
							row_text = "";
							for (int l = 0; l < dataGridView1.ColumnCount; l++)
							{
								str = Convert.ToString(dataGridView1.Rows[j].Cells[l].Value);
								if (string.IsNullOrWhiteSpace(str))
								{
									row_text += ",";
								}
								else
								{
									row_text = row_text + "\"" + str.Replace("\"", "\"\"") + "\",";
								}
							}
							str = row_text.Substring(0, row_text.Length - 1);
							file2.WriteLine(str);
						}
					}
				}
				if (listBox1.Items.Count > 0)
				{
					using (StreamWriter file3 = new StreamWriter(FormInfo.user_path + "runstep.auto", append: false))
					{
						foreach (string item in listBox1.Items)
						{
							file3.WriteLine(item);
						}
					}
				}
				if (listBox2.Items.Count > 0)
				{
					using (StreamWriter file4 = new StreamWriter(FormInfo.user_path + "transfer.auto", append: false))
					{
						foreach (string item2 in listBox2.Items)
						{
							file4.WriteLine(item2);
						}
					}
				}
				toolStripStatusLabel1.Text = "已保存数据和脚本";
			}
			catch (Exception ex)
			{
				Logger.Instance.WriteException(ex);
			}
		}

		/// <summary>
		/// Does the same as the script half of auto_save, with the same rule that an empty list
		/// leaves its earlier file untouched.
		/// </summary>
		public void auto_save_step()
		{
			try
			{
				if (listBox1.Items.Count > 0)
				{
					using (StreamWriter file = new StreamWriter(FormInfo.user_path + "runstep.auto", append: false))
					{
						foreach (string item in listBox1.Items)
						{
							file.WriteLine(item);
						}
					}
				}
				if (listBox2.Items.Count > 0)
				{
					using (StreamWriter file2 = new StreamWriter(FormInfo.user_path + "transfer.auto", append: false))
					{
						foreach (string item2 in listBox2.Items)
						{
							file2.WriteLine(item2);
						}
					}
				}
				toolStripStatusLabel1.Text = "已保存脚本";
			}
			catch (Exception ex)
			{
				Logger.Instance.WriteException(ex);
			}
		}

		/// <summary>
		/// Restores the grid and both step lists from the .auto files written by auto_save.
		/// set_user_path runs first so the paths point at the current user's folder. Everything is
		/// cleared before reading, so a missing file leaves that part empty, and an exception
		/// part-way through leaves whatever was already loaded.
		/// </summary>
		public void auto_load()
		{
			try
			{
				FormInfo.set_user_path();
				dataGridView1.Rows.Clear();
				listBox1.Items.Clear();
				listBox2.Items.Clear();
				Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
				string str;
				string path = FormInfo.user_path + "todo.auto";
				if (File.Exists(path))
				{
					// Column names come from the first row of title_table, and data rows come from
					// table. The file is the quoted CSV written by auto_save.
					CsvStreamReader reader = new CsvStreamReader(path, EncodingType.GetType(path));
					DataTable table = reader[2, -1, 1, -1];
					DataTable title_table = reader[1, 1, 1, -1];
					// Nothing is added, not even column headers, when the file has no data rows.
					if (table.Rows.Count > 0)
					{
						int col_count = title_table.Columns.Count;
						sign_column(dataGridView1, col_count);
						for (int k = 0; k < col_count; k++)
						{
							dataGridView1.Columns[k].Name = Convert.ToString(title_table.Rows[0][k]);
						}
						int i = 0;
						for (int j = 0; j < table.Rows.Count; j++)
						{
							object[] values = new object[table.Columns.Count];
							for (int l = 0; l < table.Columns.Count; l++)
							{
								values[l] = table.Rows[j][l];
							}
							dataGridView1.Rows.Add(values);
							i++;
							// Without VIP the loop stops after the second row, so a file with 5
							// data rows loads only 2.
							if (i == 2 && !FormInfo.user_info.is_vip)
							{
								break;
							}
						}
					}
				}
				path = FormInfo.user_path + "runstep.auto";
				if (File.Exists(path))
				{
					using StreamReader file = new StreamReader(path, EncodingType.GetType(path), detectEncodingFromByteOrderMarks: true);
					while ((str = file.ReadLine()) != null)
					{
						listBox1.Items.Add(str);
					}
				}
				path = FormInfo.user_path + "transfer.auto";
				if (File.Exists(path))
				{
					using StreamReader file2 = new StreamReader(path, EncodingType.GetType(path), detectEncodingFromByteOrderMarks: true);
					while ((str = file2.ReadLine()) != null)
					{
						listBox2.Items.Add(str);
					}
				}
				// set_clear_form runs only after all three files have been read without an
				// exception.
				set_clear_form();
			}
			catch (Exception ex)
			{
				Logger.Instance.WriteException(ex);
			}
		}

		/// <summary>
		/// Loads the remote "AFF" script saved under the fixed unnamed title, one step per
		/// CRLF-separated line. listBox1 is cleared before load_script runs, whatever the result.
		/// script_name_aff is recorded only when the load reports success.
		/// </summary>
		public void auto_load2cloud()
		{
			string script_name_aff = "【未命名】";
			string[] arr_val_aff = MySqlHelper.get_script_content("AFF", script_name_aff).Split(new string[] { "\r\n" }, StringSplitOptions.None);
			listBox1.Items.Clear();
			if (FormInfo.load_script(arr_val_aff, listBox1))
			{
				FormInfo.script_name_aff = script_name_aff;
			}
		}

		/// <summary>
		/// Stores the list remotely under the fixed unnamed title. An empty list stores nothing.
		/// The existence check runs outside the try, so its exceptions reach the caller.
		/// </summary>
		private void auto_save2cloud(ListBox p_listbox, string p_script_type)
		{
			if (p_listbox.Items.Count == 0)
			{
				return;
			}
			string script_name = "【未命名】";
			string now_script = MySqlHelper.check_user_script(p_script_type, script_name) ? "update" : "add";
			int height = Screen.PrimaryScreen.Bounds.Height;
			int width = Screen.PrimaryScreen.Bounds.Width;
			// The content begins with the primary screen size, for example "[screen=1920*1080]" on
			// a 1920 by 1080 screen. Each item follows on its own line, ending with CRLF.
			string str = "[screen=" + width.ToString() + "*" + height.ToString() + "]\r\n";
			try
			{
				for (int j = 0; j < p_listbox.Items.Count; j++)
				{
					str = str + p_listbox.Items[j].ToString() + "\r\n";
				}
				if (now_script == "add")
				{
					MySqlHelper.add_user_script(p_script_type, script_name, str);
				}
				if (now_script == "update")
				{
					MySqlHelper.update_user_script(p_script_type, script_name, str);
				}
			}
			catch (Exception e)
			{
				Logger.Instance.WriteException(e);
			}
		}

		/// <summary>
		/// Enter writes the box's text into the grid's current cell and hides the box. Enter on
		/// empty text does nothing, so the box stays open and the cell keeps its value.
		/// </summary>
		private void txtEdit_KeyPress(object sender, KeyPressEventArgs e)
		{
			TextBox text = sender as TextBox;
			if (e.KeyChar == '\r' && !string.IsNullOrEmpty(text.Text))
			{
				dataGridView1.CurrentCell.Value = text.Text;
				text.Visible = false;
			}
		}

		/// <summary>
		/// Scrolling hides the overlay so it does not stay over a cell that has moved. Any text
		/// that was typed but not confirmed with Enter is dropped.
		/// </summary>
		private void dataGridView1_Scroll(object sender, ScrollEventArgs e)
		{
			txtEdit.Visible = false;
		}

		private void txtEdit_Leave(object sender, System.EventArgs e)
		{
			txtEdit.Visible = false;
		}

		/// <summary>
		/// Column 0 cannot be edited; it is the column do_execute compares with "OK" to skip
		/// finished rows. The cell rectangle is relative to the grid, so the grid's Left and Top
		/// are added to place the box in form coordinates. The box is three times the cell's width
		/// and height, and cutOverflow false gives the full rectangle even when the cell is partly
		/// scrolled out.
		/// </summary>
		private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			if (e.RowIndex >= 0 && e.ColumnIndex >= 1)
			{
				txtEdit.Visible = true;
				txtEdit.Focus();
				txtEdit.Text = Convert.ToString( dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
				txtEdit.Left = dataGridView1.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, cutOverflow: false).Left + dataGridView1.Left;
				txtEdit.Top = dataGridView1.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, cutOverflow: false).Top + dataGridView1.Top;
				txtEdit.Width = dataGridView1.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, cutOverflow: false).Width * 3;
				txtEdit.Height = dataGridView1.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, cutOverflow: false).Height * 3;
			}
		}

		private void button5_Click(object sender, System.EventArgs e)
		{
			Close();
			btnExcute.Focus();
		}

		private void button6_Click(object sender, System.EventArgs e)
		{
			base.WindowState = FormWindowState.Minimized;
			btnExcute.Focus();
		}

		/// <summary>
		/// Redraws a 1-pixel olive border on every paint.
		/// </summary>
		private void Main_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			FormInfo.set_border(this, e.Graphics, 1, Color.Olive);
		}

		private void btnUserInfo_MouseHover(object sender, System.EventArgs e)
		{
			pnlUserInfo.Visible = true;
		}

		/// <summary>
		/// The menu opens at the picture's own Left at a fixed y of 26.
		/// </summary>
		private void picMenu_Click(object sender, System.EventArgs e)
		{
			int x = (sender as PictureBox).Left;
			contextMenuStrip3.Show(this, new Point(x, 26));
		}

		private void button7_Click(object sender, System.EventArgs e)
		{
			// The button's Left is relative to pnlHead, so pnlHead.Left is added to get a position
			// on the form.
			int x = (sender as Button).Left +pnlHead.Left;
			contextMenuStrip3.Show(this, new Point(x, 27));
		}

		private void Main_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		}

		/// <summary>
		/// Collapses the header, hides this window and pauses the timer work. It then zeroes
		/// admin_id, clears the stored user info and opens Login modally. The window comes back and
		/// the timer resumes only after the login dialog closes.
		/// </summary>
		private void llbLogout_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			pnlUserInfo.Visible = false;
			pnlHead.Height = _pnlHead_Height;
			base.Hide();
			FormInfo.timer_pause = true;
			FormInfo.user_info.admin_id = 0;
			MySqlHelper.clear_user_info();
			Login login = new Login(this);
			login.ShowDialog();
			login.Dispose();
			base.Show();
			FormInfo.timer_pause = false;
		}

		private void btnUserInfo_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			pnlUserInfo.Visible = !pnlUserInfo.Visible;
		}

		/// <summary>
		/// Without VIP, a run is refused only once finish_count is above _execute_count_limit. With
		/// a limit of 10, a count of 10 still runs and 11 is refused. do_execute starts the mouse
		/// hook before its checks, so a false result must be followed by stop_mouseHook.
		/// </summary>
		private void btnExcute_Click(object sender, System.EventArgs e)
		{
			if (!FormInfo.user_info.is_vip&&FormInfo.user_info.finish_count>this._execute_count_limit)
			{
				FormInfo.open_message("您的使用次数已超过限制，请购买会员再运行，感谢您的支持！", "info");
				return;
			}
			if (!do_execute())
			{
				stop_mouseHook();
			}
		}

		/// <summary>
		/// Checks the script, the target window and the data, then starts the run thread and
		/// returns true. Returns false on the first failed check, after showing a message.
		/// </summary>
		private bool do_execute()
		{
			FormInfo.get_config();
			FormInfo.is_pause_show = true;
			// Execution starts at the selected step, or at step 0 when nothing is selected (index
			// -1).
			FormInfo.list_index = ((listBox1.SelectedIndex == -1) ? 0 : listBox1.SelectedIndex);
			start_mouseHook();
			if (listBox1.Items.Count == 0)
			{
				FormInfo.open_message("请加载或创建执行脚本\n", "stop");
				return false;
			}
			if (FormInfo.window_handle == 0)
			{
				FormInfo.open_message("请选择执行窗口\n", "stop");
				return false;
			}
			if (!FormInfo.activate_window_ex(FormInfo.window_handle))
			{
				FormInfo.open_message("未找到指定窗口，请检查窗口是否已关闭\n", "stop");
				return false;
			}
			// A step whose first character is "[" needs data, so an empty grid stops the run here,
			// before the run mode is checked.
			foreach (string item in listBox1.Items)
			{
				if (item.Substring(0, 1) == "[" && dataGridView1.Rows.Count == 0)
				{
					FormInfo.open_message("步骤中有数据行，请导入需要执行的数据", "stop");
					return false;
				}
			}
			if (!rbtn4.Checked)
			{
				if (dataGridView1.RowCount == 0)
				{
					FormInfo.open_message("无数据行，请导入需要执行的数据", "stop");
					return false;
				}
				int do_count;
				int do_row;
				// rbtn1 runs the current row only, rbtn2 runs nudRowNum rows starting at the
				// current row, and any other choice runs every row from row 0.
				if (rbtn1.Checked)
				{
					do_count = 1;
					do_row = dataGridView1.CurrentRow.Index;
				}
				else if (rbtn2.Checked)
				{
					do_count =Convert.ToInt32(nudRowNum.Value);
					do_row = dataGridView1.CurrentRow.Index;
				}
				else
				{
					do_count = dataGridView1.RowCount;
					do_row = 0;
				}
				datatable.Clear();
				datatable.Columns.Clear();
				for (int j = 0; j < dataGridView1.ColumnCount; j++)
				{
					DataColumn column = new DataColumn(dataGridView1.Columns[j].Name);
					datatable.Columns.Add(column);
				}
				int actual_count = 0;
				// Rows whose column 0 is "OK" are skipped, and the loop stops at the grid's last
				// row. For example, with 10 rows, current row 7 and a count of 5, rows 7, 8 and 9
				// are read. If row 8 is "OK", actual_count is 2.
				for (int i = do_row; i < do_row + do_count; i++)
				{
					if (Convert.ToString(dataGridView1.Rows[i].Cells[0].Value) != "OK")
					{
						DataRow row = datatable.NewRow();
						for (int k = 0; k < dataGridView1.ColumnCount; k++)
						{
							row[k] = Convert.ToString(dataGridView1.Rows[i].Cells[k].Value);
						}
						datatable.Rows.Add(row);
						actual_count++;
					}
					if (dataGridView1.RowCount == i + 1)
					{
						break;
					}
				}
				if (actual_count == 0)
				{
					FormInfo.open_message("无可执行的行", "stop");
					return false;
				}
				// row_count keeps the requested count (5 in that example), while do_count gets the
				// rows actually copied (2).
				FormInfo.row_count = do_count;
				FormInfo.row_num = do_row;
				FormInfo.do_count = actual_count;
				FormInfo.finish_count = 0;
				FormInfo.run_no_data = false;
				// list_step is a new list holding the current steps, which the run thread reads.
				list_step = new List<string>();
				foreach (string item in listBox1.Items)
				{
					list_step.Add(item);
				}
				_exists_transfer = false;
				foreach (string item in listBox1.Items)
				{
					// Any step containing "[转换" marks a transfer step; the transfer script must
					// then be loaded, and it is copied into list_transfer.
					if (item.IndexOf("[转换") >= 0)
					{
						_exists_transfer = true;
						break;
					}
				}
				if (_exists_transfer)
				{
					if (listBox2.Items.Count == 0)
					{
						FormInfo.open_message("有转换数据行，请先加载转换脚本", "warn");
						return false;
					}
					list_transfer = new List<string>();
					foreach (string item in listBox2.Items)
					{
						list_transfer.Add(item);
					}
				}
			}
			else
			{
				// A no-data run rejects any step with "[" anywhere in it, which is a stricter test
				// than the first-character check above. The repeat count comes from nudRunNum, and
				// list_transfer is not rebuilt in this mode.
				foreach (string item in listBox1.Items)
				{
					if (item.IndexOf("[") >= 0)
					{
						FormInfo.open_message("脚本中有数据行，不能无数据运行", "warn");
						return false;
					}
				}
				FormInfo.do_count =Convert.ToInt32(nudRunNum.Value);
				FormInfo.finish_count = 0;
				FormInfo.run_no_data = true;
				list_step = new List<string>();
				foreach (string item in listBox1.Items)
				{
					list_step.Add(item);
				}
			}
			// The steps run on their own single-threaded-apartment thread, and this method returns
			// true as soon as that thread has started.
			run_thread = new Thread(execute_by_step_thread);
			run_thread.SetApartmentState(ApartmentState.STA);
			run_thread.Start();
			return true;
		}

		private void linkLabel2_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
		}

		private void lblTitle_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{

			// The window can only be dragged in the Normal state, not when maximized.
			if (this.WindowState == FormWindowState.Normal)
			{
				FormInfo.move_control(this, e);
			}
		}

		private void llbVIP_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			fmPay = new Pay();
			fmPay.ShowDialog();
			fmPay.Dispose();
		}

		/// <summary>
		/// Hides the load and transfer buttons and the placeholder label, fills listBox1 through
		/// the keyboard form's load_step, and then shows the tabs on the step page.
		/// </summary>
		private void btnLoadStep_Click(object sender, System.EventArgs e)
		{
			(sender as Button).Visible = false;
			btnLoadTransfer.Visible = false;
			lblStep.Visible = false;
			fmKeyboard.load_step(listBox1);
			tabControl1.Visible = true;
			tabControl1.SelectedTab = tabPage1;
		}

		private void linkLabel4_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
		}

		private void dataGridView1_MouseClick(object sender, MouseEventArgs e)
		{
			try
			{
				// Shows the current row as a 1-based number, so index 0 is shown as row 1. When
				// there is no current row, the NullReferenceException is caught and logged.
				if (dataGridView1.CurrentRow.Index >= 0)
				{
					toolStripStatusLabel2.Text = "当前第" + (dataGridView1.CurrentRow.Index + 1).ToString() + "行";
				}
			}
			catch (NullReferenceException ex)
			{
				Logger.Instance.WriteException(ex);
			}
		}

		/// <summary>
		/// timer3 is switched off whenever the window loses activation.
		/// </summary>
		private void Main_Deactivate(object sender, System.EventArgs e)
		{
			timer3.Enabled = false;
		}

		/// <summary>
		/// Toggles the header between its base height and base plus pnlUserInfo's height. Opening
		/// it shows the skin panel just below the base header and hides the user-info panel.
		/// </summary>
		private void btnSkin_Click(object sender, System.EventArgs e)
		{
			btnUserInfo.BackgroundImage = Properties.Resources.arrow1_down;
			pnlSkin.Top = _pnlHead_Height;
			if (pnlHead.Height == _pnlHead_Height)
			{
				pnlHead.Height = pnlUserInfo.Height + _pnlHead_Height;
				pnlSkin.Visible = true;
				pnlUserInfo.Visible = false;
			}
			else
			{
				pnlHead.Height = _pnlHead_Height;
			}
		}

		/// <summary>
		/// Uses the clicked picture as the form background and places the check mark 1 pixel inside
		/// it. When p_config is true, it stores the picture's Tag as the "background" value in the
		/// "common" section. Tag must not be null. The header is collapsed afterwards.
		/// </summary>
		private void set_bg(PictureBox p_pic, bool p_config, Color p_status_color)
		{
			this.BackgroundImage = p_pic.Image;
			picCheck.Location = new System.Drawing.Point(p_pic.Left + 1, p_pic.Top + 1);
			picCheck.BringToFront();
			string tag = p_pic.Tag.ToString();
			if (p_config)
			{
				FormInfo.write_user_config("common", "background", tag);
			}
			statusStrip1.ForeColor = p_status_color;
			pnlHead.Height = _pnlHead_Height;
		}

		/// <summary>
		/// Same display change as the other overload, but nothing is saved, the skin panel is
		/// hidden and the header height is left alone.
		/// </summary>
		private void set_bg(PictureBox p_pic, Color p_status_color)
		{
			this.BackgroundImage = p_pic.Image;
			pnlSkin.Visible = false;
			picCheck.Location = new System.Drawing.Point(p_pic.Left + 1, p_pic.Top + 1);
			statusStrip1.ForeColor = p_status_color;
		}

		private void tsmiConn_Click(object sender, System.EventArgs e)
		{
			// The reply holds the database password, so only whether it came is shown.
			MessageBox.Show(HttpHelper.GetHtml("https://www.vendor-site.example/index.php/Home/Index/conn_string.html") != "" ? "服务器连接正常" : "服务器连接失败");
		}

		/// <summary>
		/// Each thumbnail handler saves its choice. picBg6 sets white status text, and the other
		/// thumbnails set black.
		/// </summary>
		private void picBg1_Click(object sender, System.EventArgs e)
		{
			set_bg(sender as PictureBox, p_config: true, Color.Black);
		}

		private void picBg2_Click(object sender, System.EventArgs e)
		{
			set_bg(sender as PictureBox, p_config: true, Color.Black);
		}

		private void picBg3_Click(object sender, System.EventArgs e)
		{
			set_bg(sender as PictureBox, p_config: true, Color.Black);
		}

		private void picBg4_Click(object sender, System.EventArgs e)
		{
			set_bg(sender as PictureBox, p_config: true, Color.Black);
		}

		private void tsmiSuggestion_Click(object sender, System.EventArgs e)
		{
			open_suggestion();
		}

		private void open_suggestion()
		{
			Suggestion fmSuggestion = new Suggestion();
			fmSuggestion.ShowDialog();
			fmSuggestion.Dispose();
		}

		private void llbPassword_LinkClicked(object sender, System.EventArgs e)
		{
			// Reuses the find-password form as a change-password dialog. It hides the picture and
			// hint label, moves the panel to the top-left, and fixes the account box to the
			// signed-in account.
			fmFind = new FindPassword();
			fmFind.pictureBox1.Visible = false;
			fmFind.label4.Visible = false;
			fmFind.panel1.Location = new Point(12, 12);
			fmFind.Size = new Size(350, 310);
			fmFind.Text = "修改密码";
			fmFind.label1.Text = "";
			fmFind.txtAccount.Text = FormInfo.user_info.account;
			fmFind.txtAccount.Enabled = false;
			fmFind.btnCode.Enabled = true;
			fmFind.ShowDialog();
		}

		private void picBg5_Click(object sender, System.EventArgs e)
		{
			set_bg(sender as PictureBox, p_config: true, Color.Black);
		}

		private void picBg6_Click(object sender, System.EventArgs e)
		{
			set_bg(sender as PictureBox, p_config: true, Color.White);
		}

		private void llbName_LinkClicked(object sender, System.EventArgs e)
		{
			// The edit box is placed over the name label and made 5 pixels wider.
			txtUserName.Location = lblUserName.Location;
			txtUserName.Width = lblUserName.Width + 5;
			// The label's name goes into the box when it opens; hiding it saves the typed name.
			if (!txtUserName.Visible)
			{
				txtUserName.Text = lblUserName.Text;
			}
			txtUserName.Visible = !txtUserName.Visible;
			if (!txtUserName.Visible)
			{
				update_username();
			}
		}

		private void txtUserName_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == '\r')
			{
				update_username();
			}
		}

		private void update_username()
		{
			// The trimmed name is sent to the server only when it differs from the current one.
			// The label is updated and the box hidden only when update_admin_name returns true. An
			// unchanged name does nothing, so pressing Enter then leaves the box open.
			string name = txtUserName.Text.Trim();
			if (name != FormInfo.user_info.name && MySqlHelper.update_admin_name(name
				))
			{
				FormInfo.user_info.name = name;
				lblUserName.Text = name;
				txtUserName.Visible = false;
			}
		}

		private void Main_SizeChanged(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Acts only when the window is minimized. It restores the window, brings it to the front
		/// and shows it in the taskbar again.
		/// </summary>
		private void show_normal()
		{
			if (this.WindowState == FormWindowState.Minimized)
			{
				this.WindowState = FormWindowState.Normal;
				this.Activate();
				this.BringToFront();
				this.ShowInTaskbar = true;
			}
		}
	}
}
