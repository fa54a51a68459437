/*
 * Runs the first page of a wizard: the user enters a URL, a relative folder and a file name, and
 * each save adds or updates an entry in the process-wide list from Singleton.GetUrlList(). Saving,
 * the Enter key and the focus previews run some or all of CheckUrl, CheckDir and CheckFileName.
 * These report through ShowMsg into lb_msg and move focus to the box that failed. The Guid in
 * gv_list.Tag is the only edit-mode state: ChangeStatus sets or clears it, and the checks read it
 * to skip the entry being edited. GetDataBind rebinds the grid and writes the list to file after
 * every change, and bt_next_Click fills missing encodings before Step2 takes over the control.
 */
using DwrUtility;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Tool.Form
{
    /// <summary>
    /// First wizard step, hosted as a UserControl: collects URL, relative folder and file name into
    /// the list returned by Singleton.GetUrlList(), then swaps itself for Step2.
    /// </summary>
    public class Step1 : UserControl
    {
        /// <summary>
        /// Public field rather than a property, so any holder of the control can change it before
        /// bt_next_Click passes it on.
        /// </summary>
        public SiteType SiteType;

        /// <summary>
        /// SiteType is kept only to hand on to Step2 in bt_next_Click.
        /// </summary>
        public Step1(SiteType siteType)
        {
            SiteType = siteType;
            // Creates every child control; the grid and group box set up below are null until this
            // runs.
            InitializeComponent();
            // Only the four designer columns are shown; the hidden ID column binds to UrlId.
            gv_list.AutoGenerateColumns = false;
            groupBox1.Text = "第一步：添加网址";
        }

        /// <summary>
        /// Application.StartupPath has no trailing separator, which is why the previews below
        /// insert "/" before the host.
        /// </summary>
        private string root = Application.StartupPath;

        private void Step1_Load(object sender, EventArgs e)
        {
            // Must run before GetDataBind below, which reads Singleton.GetUrlList().
            Singleton.GetConfig(); //这句代码很关键
            // Load runs once, on first display, so these defaults are only set for the first
            // entry; later resets come from ChangeStatus.
            tb_dir.Text = "/"; //初始化相对目录
            tb_filename.Text = "index.html"; //初始化文件名称

            //Enter事件
            tb_url.KeyDown += tb_KeyDown;
            // Enter in any of the three boxes saves, the same as pressing bt_save.
            tb_dir.KeyDown += tb_KeyDown;
            tb_filename.KeyDown += tb_KeyDown;

            //光标事件
            tb_url.GotFocus += tb_url_Focus;
            // Each preview handler is wired to both GotFocus and LostFocus, so the target path is
            // refreshed on entering and on leaving a box.
            tb_dir.GotFocus += tb_dir_Focus;
            tb_filename.GotFocus += tb_filename_Focus;
            tb_url.LostFocus += tb_url_Focus;
            tb_dir.LostFocus += tb_dir_Focus;
            tb_filename.LostFocus += tb_filename_Focus;

            // The first bind also saves, so the list loaded from disk is written back as soon as
            // the step is shown.
            GetDataBind();
        }

        /// <summary>
        /// Rebinds the grid to the same list after every add, edit, delete or clear, so
        /// DataFile.SaveMemoryToFile also runs after each of them.
        /// </summary>
        private void GetDataBind()
        {
            // The same list object every time, so changes made anywhere through
            // Singleton.GetUrlList() show up on the next rebind.
            var list = Singleton.GetUrlList();
            // BindingList wraps the list without copying it, but edits made straight to the list
            // raise no change events, so a fresh wrapper is bound each time instead of relying on
            // notifications.
            gv_list.DataSource = new BindingList<UrlItem>(list);

            // With three entries the label reads 共“3”项.
            lb_datamsg.Text = "共“" + list.Count + "”项";
            // With an empty list there is nothing to clear or download, so both buttons are
            // hidden.
            bt_clear.Visible = bt_next.Visible = list.Count > 0; //如果为0则清空按钮和下一步按钮
            DataFile.SaveMemoryToFile();
        }

        /// <summary>
        /// 数据保存方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bt_save_Click(object sender, EventArgs e)
        {
            // gv_list.Tag holds the Guid of the entry being edited; null means a new entry is
            // being added. Only ChangeStatus sets it.
            var urlid = (Guid?)gv_list.Tag;
            // All three inputs are trimmed, so leading or trailing spaces never reach the checks
            // or the stored entry.
            var url = tb_url.Text.Trim();
            var dir = tb_dir.Text.Trim();
            var filename = tb_filename.Text.Trim();

            #region 验证

            // Checks run in this order and stop at the first failure; each one focuses the
            // offending box and shows its own red message.
            if (!CheckUrl(url, ShowMsg))
                return;
            if (!CheckDir(dir, ShowMsg))
                return;
            if (!CheckFileName(filename, ShowMsg))
                return;

            #endregion 验证

            // Holds the validated input: in edit mode only its three text fields are copied onto
            // the existing entry, and in add mode it becomes the new entry itself.
            var data = new UrlItem()
            {
                UrlHref = url,
                UrlFilePath = dir,
                UrlFileName = filename,
                UrlEncoding = ""
            };

            var rowindex = 0;

            // Entries are changed in place on this list; GetDataBind reads the same list again to
            // show the change.
            var allUrls = Singleton.GetUrlList();
            if (urlid != null)
            {
                var cur = allUrls.Find(m => m.Guid.Equals(urlid.Value));
                // An empty UrlEncoding marks the entry for
                // UrlEncodingUpdater.UpdateDcUrlListUrlEncoding; bt_next_Click calls it again for
                // any entry still empty.
                if (cur.UrlHref != data.UrlHref)
                {
                    //URL修改了，需要重启设置编码为空
                    cur.UrlEncoding = "";
                }
                else
                {
                    //URL未修改，保留旧的值
                    cur.UrlEncoding = cur.UrlEncoding;
                }
                // The existing object is updated in place, so its Guid and any kept encoding stay
                // attached to it.
                cur.UrlHref = data.UrlHref;
                cur.UrlFilePath = data.UrlFilePath;
                cur.UrlFileName = data.UrlFileName;
                // ChangeStatus clears gv_list.Tag, so urlid is read once at the top and not again.
                GetDataBind();
                // Returns to add mode: the Tag is cleared, the button reads 添加 again, and the URL
                // and file name boxes are emptied.
                ChangeStatus();
                this.ShowMsg("更新成功", true);
                if (cur.UrlEncoding == "")
                {
                    // The lookup runs after the rebind and reset, so the grid already shows the
                    // edited entry while its encoding is being fetched.
                    UrlEncodingUpdater.UpdateDcUrlListUrlEncoding(urlid.Value);
                }
            }
            else
            {
                // The new Guid is what edit, delete and the encoding lookup use to find this entry
                // later.
                data.Guid = Guid.NewGuid();
                allUrls.Add(data);
                GetDataBind();
                ChangeStatus();

                // Set directly in green instead of through ShowMsg, which would use blue.
                lb_msg.Text = "添加成功";
                lb_msg.ForeColor = Color.Green;
                // Looks up the encoding for the entry just added; an entry whose lookup leaves the
                // encoding empty is retried in bt_next_Click.
                UrlEncodingUpdater.UpdateDcUrlListUrlEncoding(data.Guid);
            }
            if (rowindex > 0)
            {
                //添加修改的行为选中状态
                foreach (DataGridViewRow dgvr in gv_list.Rows)
                {
                    if (int.Parse(dgvr.Cells["ID"].Value.ToString()) == rowindex)
                    {
                        dgvr.Selected = true;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// 清空网址数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bt_clear_Click(object sender, EventArgs e)
        {
            // Only OK clears; Cancel or closing the dialog leaves the list as it is.
            var dr = MessageBox.Show("确定清空所有数据吗？",
                                        "对话框",
                                         MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            if (dr == DialogResult.OK)
            {
                // The shared list is emptied in place, and the rebind then hides the clear and
                // next buttons.
                Singleton.GetUrlList().Clear();
                GetDataBind();
            }
        }

        /// <summary>
        /// 下一步事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bt_next_Click(object sender, EventArgs e)
        {
            // An empty list only shows a message; the step never changes without at least one
            // entry.
            var list = Singleton.GetUrlList();
            // Every entry must have a UrlEncoding before the next step, so any still empty are
            // filled here first.
            if (list != null && list.Count > 0)
            {
                foreach (var item in list)
                {
                    if (string.IsNullOrEmpty(item.UrlEncoding))
                    {
                        UrlEncodingUpdater.UpdateDcUrlListUrlEncoding(item.Guid);
                    }
                }
                // Removes and disposes groupBox1 and everything in it; this control stays as the
                // host of the next step.
                this.Controls.Clear();
                groupBox1.Dispose();
                // Step2 receives the same SiteType given to this step and fills the now-empty
                // control.
                this.Controls.Add(new Step2(SiteType));
            }
            else
            {
                MessageBox.Show("至少输入一个网址.");
            }
        }

        /// <summary>
        /// 文字框按下回车事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void tb_KeyDown(object sender, KeyEventArgs e)
        {
            // Keys.Return and Keys.Enter are the same value; the text box is passed on as sender,
            // and the save handler reads only the boxes.
            if (e.KeyCode == Keys.Return)
                bt_save_Click(sender, e);
        }

        /// <summary>
        /// 获取文字框的焦点事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void tb_url_Focus(object sender, EventArgs e)
        {
            // Previews the site folder as soon as the URL is valid, before a folder or file name
            // is known.
            var url = tb_url.Text.Trim();

            if (CheckUrl(url, ShowMsg))
            {
                var path = new Uri(url);
                var filepath = (this.root + "/" + path.Host).Replace("/", "\\");

                ShowMsg(filepath, true);
            }
        }

        /// <summary>
        /// 获取文字框的焦点事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void tb_dir_Focus(object sender, EventArgs e)
        {
            var url = tb_url.Text.Trim();
            var dir = tb_dir.Text.Trim();

            // Normalises the folder to start and end with "/": "css" becomes "/css/", and an empty
            // box becomes "/".
            if (!dir.StartsWith("/"))
                dir = "/" + dir;
            if (!dir.EndsWith("/"))
                dir = dir + "/";
            // The normalised folder is written back, so the box shows "/css/" after entering or
            // leaving it.
            tb_dir.Text = dir;

            if (CheckUrl(url, ShowMsg))
            {
                if (CheckDir(dir, ShowMsg))
                {
                    var path = new Uri(url);
                    var filepath = (this.root + "/" + path.Host + dir).Replace("/", "\\");

                    ShowMsg(filepath, true);
                }
            }
        }

        /// <summary>
        /// 获取文字框的焦点事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void tb_filename_Focus(object sender, EventArgs e)
        {
            var url = tb_url.Text.Trim();
            var dir = tb_dir.Text.Trim();
            var filename = tb_filename.Text.Trim();

            if (CheckUrl(url, ShowMsg))
            {
                if (CheckDir(dir, ShowMsg))
                {
                    if (CheckFileName(filename, ShowMsg))
                    {
                        var path = new Uri(url);
                        // The file name is appended after the slash swap. Example: dir "/css/",
                        // name "a.html" gives "C:\Tool\example.com\css\a.html".
                        var filepath = (this.root + "/" + path.Host + dir).Replace("/", "\\") + filename;

                        ShowMsg(filepath, true);
                    }
                }
            }
        }

        /// <summary>
        /// 获取文字框的失去焦点事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tb_url_Leave(object sender, EventArgs e)
        {
            var url = tb_url.Text.Trim();

            if (url != "")
            {
                //当URL地址不以http://开通的时候，自动加http://表头
                if ((!url.ToLower().StartsWith("http://") && !url.ToLower().StartsWith("https://")))
                {
                    tb_url.Text = "http://" + url;
                }

                //当地址文件名为空的时候启动默认命名,把URL最后字段当作文件名称
                if (tb_filename.Text == "")
                {
                    // Takes the last path segment when it has an extension. Example:
                    // ".../news/list.aspx" matches "list.aspx", and the split keeps "list", giving
                    // "list.html".
                    var pattern = @"(?<=/)([0-9a-zA-Z_-]+).(\w+)$";
                    var reg = new Regex(pattern);
                    var m = reg.Match(url);
                    // A failed match has Length 0, so this tests for success.
                    if (m.Length > 0)
                    {
                        tb_filename.Text = m.Value.Split('.')[0] + ".html";
                    }
                    else
                    {
                        // Fallback for a last segment that the first pattern did not match; a URL
                        // ending in "/" matches neither, leaving the box empty for the index
                        // naming below.
                        pattern = @"(?<=/)([0-9a-zA-Z_-]+)$";
                        reg = new Regex(pattern);
                        m = reg.Match(url);
                        if (m.Length > 0)
                        {
                            tb_filename.Text = m.Value + ".html";
                        }
                    }
                }

                //当文件名称为空的的时候
                if (tb_filename.Text.Trim() == "")
                {
                    var gv_url_list = Singleton.GetUrlList();

                    // Picks the first free name in this folder, compared without case: index.html,
                    // then index_1.html, index_2.html, and so on.
                    var dir = tb_dir.Text.Trim().ToLower();
                    var name = "index";
                    var ext = ".html";
                    int i = 0;
                    while (gv_url_list.Find(o => o.UrlFilePath.ToLower() == dir && o.UrlFileName.ToLower() == name.ToLower() + (i > 0 ? "_" + i : "") + ext) != null)
                    {
                        i++;
                    }
                    tb_filename.Text = name + (i > 0 ? "_" + i : "") + ext;
                }
            }
        }

        private void tb_filename_Leave(object sender, EventArgs e)
        {
            var filename = tb_filename.Text.Trim();
            // "page" and "page." both become "page.html"; "a.htm" becomes "a.htm.html".
            if (filename != "" && !filename.ToLower().EndsWith(".html"))
            {
                if (filename.ToLower().EndsWith("."))
                {
                    // The text is trimmed again, so surrounding spaces do not end up inside the
                    // new name.
                    tb_filename.Text = tb_filename.Text.Trim() + "html";
                }
                else
                {
                    tb_filename.Text = tb_filename.Text.Trim() + ".html";
                }
            }
        }

        void ShowMsg(string msg, bool isTrue)
        {
            // lb_msg is the single message line shared by all checks and previews, so each call
            // replaces the previous message.
            lb_msg.Text = msg;
            // Blue for info or success, red for errors.
            lb_msg.ForeColor = isTrue ? Color.Blue : Color.Red;
        }

        private bool CheckUrl(string url, Action<string, bool> msg)
        {
            // The list and the Tag are read on each call, so the duplicate test always sees the
            // current entries and mode.
            var list = Singleton.GetUrlList();
            // In edit mode the entry being edited is left out of the duplicate test, so saving it
            // with an unchanged URL passes.
            var urlid = (Guid?)gv_list.Tag;
            var success = false;
            if (url == "")
            {
                this.tb_url.Focus();
                msg("请输入网址", false);
            }
            else if (!url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) && !url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
            {
                this.tb_url.Focus();
                msg("网址必须以“http://”或“https://”开头", false);
            }
            else if (urlid != null && list.Exists(m => !m.Guid.Equals(urlid.Value) &&
                                                                 m.UrlHref.Equals(url)))
            {
                this.tb_url.Select();
                msg("网址已存在", false);
            }
            else if (urlid == null && list.Exists(m => m.UrlHref.Equals(url)))
            {
                this.tb_url.Select();
                msg("网址已存在", false);
            }
            else { success = true; }
            return success;
        }

        private bool CheckDir(string dir, Action<string, bool> msg)
        {
            var success = false;
            // Saving reads the raw box, so an empty folder is caught here even though the focus
            // handler would have turned it into "/".
            if (dir == "")
            {
                this.tb_dir.Focus();
                msg("请输入目录", false);
            }
            else if (!Utility.IsValidPath(dir))
            {
                // Utility.IsValidPath decides the accepted format; the message states the expected
                // "/" or "/DirName/" form.
                this.tb_dir.Select();
                msg("输入目录不正确,格式以“/”开头或结尾，如：“/”或“/DirName/”", false);
            }
            else { success = true; }
            return success;
        }

        /// <summary>
        /// Reads the folder from tb_dir itself rather than taking it as a parameter. The name needs
        /// at least one dot, must pass Utility.IsValidFileName, and must be unique within that
        /// folder.
        /// </summary>
        private bool CheckFileName(string filename, Action<string, bool> msg)
        {
            var success = false;

            var urlid = (Guid?)gv_list.Tag;
            var dir = tb_dir.Text.Trim();
            var list = Singleton.GetUrlList();

            if (filename == "")
            {
                this.tb_filename.Focus();
                msg("请输入文件名", false);
            }
            else if (new Regex(@"^.*\..*$").Match(filename).Length <= 0 || !Utility.IsValidFileName(filename))
            {
                // Select is used here, while an empty name calls Focus.
                this.tb_filename.Select();
                msg("输入文件名不正确,格式如：“FileName.html”", false);
            }
            else if (urlid != null && list.Exists(m => m.UrlFilePath.IsEquals(dir) && m.UrlFileName.IsEquals(filename) &&
                                                                !m.Guid.Equals(urlid.Value)))
            {
                // On a duplicate the box is cleared, so leaving the URL box next time will propose
                // a fresh name.
                this.tb_filename.Text = "";
                msg("文件名已存在", false);
                this.tb_filename.Focus();
            }
            else if (urlid == null && list.Exists(m => m.UrlFilePath.IsEquals(dir) && m.UrlFileName.IsEquals(filename)))
            {
                this.tb_filename.Text = "";
                msg("文件名已存在", false);
                this.tb_filename.Focus();
            }
            else { success = true; }
            return success;
        }

        private void tb_url_MouseHover(object sender, EventArgs e)
        {
            // Hover help only; none of the tooltip handlers changes any state.
            ToolTipHelper.Object.Show(sender, "网址必须以“http://”或“https://”开头");
        }

        private void tb_dir_MouseHover(object sender, EventArgs e)
        {
            ToolTipHelper.Object.Show(sender, "相对于根目录，格式以“/”开头或结尾，如：“/”或“/dirname/”" + Environment.NewLine + "备注：根目录位置为当前软件位置/下载网站域名");
        }

        private void tb_filename_MouseHover(object sender, EventArgs e)
        {
            ToolTipHelper.Object.Show(sender, "格式如：index.html");
        }

        private void gv_list_MouseHover(object sender, EventArgs e)
        {
            ToolTipHelper.Object.Show(sender, "1、支持批量下载，即可以添加多个网址到这表格。" + Environment.NewLine
                + "2、这里的文件目录是当前HTML存放目录，非HTML文件(js/css等等)存放目录在“系统设置”里面修改。" + Environment.NewLine
                + "备注：右键数据行以进行编辑或删除数据；双击数据行也可以编辑数据。");
        }

        private void gv_list_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                var ctl = new Control();
                Point p = new Point(e.X, e.Y);
                ctl.GetChildAtPoint(p);//转换坐标信息
                ctl.Dispose();
                //获取右键所在行

                if (gv_list.HitTest(e.X, e.Y).RowIndex >= 0 && gv_list.HitTest(e.X, e.Y).ColumnIndex >= 0)
                {
                    // Moving CurrentCell also selects that whole row (FullRowSelect, no
                    // MultiSelect), so Update_Click and Delete_Click read the right-clicked row
                    // from SelectedRows[0].
                    gv_list.CurrentCell = gv_list.Rows[gv_list.HitTest(e.X, e.Y).RowIndex].Cells[gv_list.HitTest(e.X, e.Y).ColumnIndex];
                    // A new menu is built on every right-click on a cell; its items are add,
                    // separator, edit, separator, delete.
                    ContextMenu contextMenu = new ContextMenu();

                    // A MenuItem with the text "-" shows as a separator line.
                    MenuItem menuItem1 = new MenuItem("-");
                    MenuItem menuItem2 = new MenuItem("添加");
                    MenuItem menuItem3 = new MenuItem("编辑");
                    MenuItem menuItem4 = new MenuItem("删除");
                    //添加事件 
                    menuItem2.Click += new EventHandler(Add_Click);

                    menuItem3.Click += new EventHandler(Update_Click);

                    menuItem4.Click += new EventHandler(Delete_Click);

                    contextMenu.MenuItems.Add(menuItem2);
                    contextMenu.MenuItems.Add(menuItem1);
                    contextMenu.MenuItems.Add(menuItem3);
                    contextMenu.MenuItems.Add("-");
                    contextMenu.MenuItems.Add(menuItem4);

                    // Shown here for this row only; a menu bound to the grid would show again on
                    // every right-click, rows or none.
                    contextMenu.Show(gv_list, new Point(e.X + 10, e.Y));//弹出并设置坐标
                }
            }
        }

        private void Add_Click(object sender, EventArgs e)
        {
            // Resets to add mode without touching the list.
            ChangeStatus();
        }
        private void Update_Click(object sender, EventArgs e)
        {
            var urls = Singleton.GetUrlList();
            // The row index is used directly as the list index; this holds because the grid is
            // bound, in order, to a BindingList over this same list.
            var index = gv_list.SelectedRows[0].Index;
            // The Guid rather than the row index is handed on, since indexes shift after deletes.
            Guid id = urls[index].Guid;

            ChangeStatus(id);
            // Puts the cursor in the URL box so the edit can start right away.
            this.tb_url.Focus();
        }
        private void Delete_Click(object sender, EventArgs e)
        {
            var dr = MessageBox.Show("确定删除选中行吗？",
                                     "对话框",
                                       MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            if (dr == DialogResult.OK)
            {
                var urls = Singleton.GetUrlList();
                var index = gv_list.SelectedRows[0].Index;
                Guid guid = urls[index].Guid;

                // The entry is found by Guid and removed by reference.
                var url = urls.Find(m => m.Guid.Equals(guid));
                urls.Remove(url);
                GetDataBind();
                // Always returns to add mode, so the Tag cannot keep the Guid of an entry that has
                // just been removed.
                ChangeStatus();
            }
        }

        private void gv_list_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Double-clicking a row opens it for editing, the same as the Edit menu item; the
            // header is no row.
            if (e.RowIndex >= 0)
                Update_Click(sender, e);
        }

        /// <summary>
        /// 改变状态
        /// </summary>
        /// <param name="id"></param>
        private void ChangeStatus(Guid? id = null)
        {
            // The Tag is what bt_save_Click, CheckUrl and CheckFileName read to tell editing from
            // adding.
            gv_list.Tag = id;
            if (id != null)
            {
                //修改状态
                gv_list.Tag = id;
                this.bt_save.Text = "更新";
                // Loads the chosen entry's values into the three boxes so they can be changed and
                // saved with the same button.
                var url = Singleton.GetUrlList().Find(m => m.Guid.Equals(id.Value));

                this.tb_url.Text = url.UrlHref;
                this.tb_dir.Text = url.UrlFilePath;
                this.tb_filename.Text = url.UrlFileName;
            }
            else
            {
                //重置状态
                gv_list.Tag = null;
                // The button caption is the only visible sign of the mode.
                this.bt_save.Text = "添加";
                // The folder is left as is, so several pages can be added to the same folder in a
                // row; the empty file name lets tb_url_Leave propose one.
                this.tb_url.Text = this.tb_filename.Text = "";
            }
        }

        /// <summary>
        /// 光标热键
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tb_url_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Ctrl with no other modifier selects all. tb_url also has tb_KeyDown from
            // Step1_Load, so both handlers run on each key.
            if (e.KeyCode == Keys.A && e.Modifiers == Keys.Control)
            {
                this.tb_url.SelectAll();
            }
        }

        private void tb_dir_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.A && e.Modifiers == Keys.Control)
            {
                this.tb_dir.SelectAll();
            }
        }

        private void tb_filename_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.A && e.Modifiers == Keys.Control)
            {
                this.tb_filename.SelectAll();
            }
        }

        #region 声明变量
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.GroupBox groupBox1;
        /// <summary>
        /// Bound to a BindingList over the shared list; its Tag doubles as the edit-mode Guid.
        /// </summary>
        private System.Windows.Forms.DataGridView gv_list;
        private System.Windows.Forms.Button bt_save;
        private System.Windows.Forms.TextBox tb_filename;
        private System.Windows.Forms.TextBox tb_dir;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tb_url;
        private System.Windows.Forms.Label label1;
        private Button bt_next;
        private Button bt_clear;
        /// <summary>
        /// Hidden column, so it never appears among the visible columns.
        /// </summary>
        private DataGridViewTextBoxColumn ID;
        private DataGridViewTextBoxColumn UrlHref;
        private DataGridViewTextBoxColumn UrlFilePath;
        private DataGridViewTextBoxColumn UrlFileName;
        private Label lb_msg;
        /// <summary>
        /// Shows the entry count written by GetDataBind.
        /// </summary>
        private Label lb_datamsg;
        #endregion

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never creates components, so it stays null here; the child
            // controls are disposed through base.Dispose instead.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lb_datamsg = new System.Windows.Forms.Label();
            this.lb_msg = new System.Windows.Forms.Label();
            this.bt_next = new System.Windows.Forms.Button();
            this.bt_clear = new System.Windows.Forms.Button();
            this.bt_save = new System.Windows.Forms.Button();
            this.tb_filename = new System.Windows.Forms.TextBox();
            this.tb_dir = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tb_url = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.gv_list = new System.Windows.Forms.DataGridView();
            this.ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.UrlHref = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.UrlFilePath = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.UrlFileName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gv_list)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lb_datamsg);
            this.groupBox1.Controls.Add(this.lb_msg);
            this.groupBox1.Controls.Add(this.bt_next);
            this.groupBox1.Controls.Add(this.bt_clear);
            this.groupBox1.Controls.Add(this.bt_save);
            this.groupBox1.Controls.Add(this.tb_filename);
            this.groupBox1.Controls.Add(this.tb_dir);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.tb_url);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.gv_list);
            this.groupBox1.Location = new System.Drawing.Point(20, 20);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(632, 400);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "第一步：添加网址";
            // 
            // lb_datamsg
            // 
            this.lb_datamsg.AutoSize = true;
            this.lb_datamsg.Location = new System.Drawing.Point(7, 340);
            this.lb_datamsg.Name = "lb_datamsg";
            this.lb_datamsg.Size = new System.Drawing.Size(0, 12);
            this.lb_datamsg.TabIndex = 8;
            // 
            // lb_msg
            // 
            this.lb_msg.AutoSize = true;
            this.lb_msg.ForeColor = System.Drawing.Color.Red;
            this.lb_msg.Location = new System.Drawing.Point(80, 88);
            this.lb_msg.Name = "lb_msg";
            this.lb_msg.Size = new System.Drawing.Size(0, 12);
            this.lb_msg.TabIndex = 7;
            // 
            // bt_next
            // 
            this.bt_next.Location = new System.Drawing.Point(468, 365);
            this.bt_next.Name = "bt_next";
            this.bt_next.Size = new System.Drawing.Size(140, 23);
            this.bt_next.TabIndex = 0;
            this.bt_next.Text = "转到下一步";
            this.bt_next.UseVisualStyleBackColor = true;
            this.bt_next.Click += new System.EventHandler(this.bt_next_Click);
            // 
            // bt_clear
            // 
            this.bt_clear.Location = new System.Drawing.Point(23, 365);
            this.bt_clear.Name = "bt_clear";
            this.bt_clear.Size = new System.Drawing.Size(140, 23);
            this.bt_clear.TabIndex = 0;
            this.bt_clear.Text = "清空网址";
            this.bt_clear.UseVisualStyleBackColor = true;
            this.bt_clear.Click += new System.EventHandler(this.bt_clear_Click);
            // 
            // bt_save
            // 
            this.bt_save.Location = new System.Drawing.Point(523, 60);
            this.bt_save.Name = "bt_save";
            this.bt_save.Size = new System.Drawing.Size(75, 23);
            this.bt_save.TabIndex = 4;
            this.bt_save.Text = "添加";
            this.bt_save.UseVisualStyleBackColor = true;
            this.bt_save.Click += new System.EventHandler(this.bt_save_Click);
            // 
            // tb_filename
            // 
            this.tb_filename.Location = new System.Drawing.Point(337, 60);
            this.tb_filename.Name = "tb_filename";
            this.tb_filename.Size = new System.Drawing.Size(180, 21);
            this.tb_filename.TabIndex = 3;
            this.tb_filename.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tb_filename_KeyDown);
            this.tb_filename.Leave += new System.EventHandler(this.tb_filename_Leave);
            this.tb_filename.MouseHover += new System.EventHandler(this.tb_filename_MouseHover);
            // 
            // tb_dir
            // 
            this.tb_dir.Location = new System.Drawing.Point(80, 60);
            this.tb_dir.Name = "tb_dir";
            this.tb_dir.Size = new System.Drawing.Size(180, 21);
            this.tb_dir.TabIndex = 2;
            this.tb_dir.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tb_dir_KeyDown);
            this.tb_dir.MouseHover += new System.EventHandler(this.tb_dir_MouseHover);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(266, 67);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 3;
            this.label3.Text = "文件名称：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(9, 67);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "相对路径：";
            // 
            // tb_url
            // 
            this.tb_url.Location = new System.Drawing.Point(80, 33);
            this.tb_url.Name = "tb_url";
            this.tb_url.Size = new System.Drawing.Size(518, 21);
            this.tb_url.TabIndex = 1;
            this.tb_url.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tb_url_KeyDown);
            this.tb_url.Leave += new System.EventHandler(this.tb_url_Leave);
            this.tb_url.MouseHover += new System.EventHandler(this.tb_url_MouseHover);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 36);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "输入网址：";
            // 
            // gv_list
            // 
            this.gv_list.AllowUserToAddRows = false;
            this.gv_list.BackgroundColor = System.Drawing.Color.White;
            this.gv_list.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gv_list.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.Raised;
            this.gv_list.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
            this.gv_list.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.gv_list.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ID,
            this.UrlHref,
            this.UrlFilePath,
            this.UrlFileName});
            this.gv_list.GridColor = System.Drawing.Color.Gray;
            this.gv_list.Location = new System.Drawing.Point(7, 111);
            this.gv_list.MultiSelect = false;
            this.gv_list.Name = "gv_list";
            this.gv_list.ReadOnly = true;
            this.gv_list.RowHeadersVisible = false;
            this.gv_list.RowTemplate.Height = 23;
            this.gv_list.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.gv_list.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gv_list.Size = new System.Drawing.Size(619, 222);
            this.gv_list.TabIndex = 0;
            this.gv_list.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gv_list_CellDoubleClick);
            this.gv_list.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gv_list_MouseDown);
            this.gv_list.MouseHover += new System.EventHandler(this.gv_list_MouseHover);
            // 
            // ID
            // 
            this.ID.DataPropertyName = "UrlId";
            this.ID.HeaderText = "ID";
            this.ID.Name = "ID";
            this.ID.ReadOnly = true;
            this.ID.Visible = false;
            // 
            // UrlHref
            // 
            this.UrlHref.DataPropertyName = "UrlHref";
            this.UrlHref.HeaderText = "网址";
            this.UrlHref.MinimumWidth = 100;
            this.UrlHref.Name = "UrlHref";
            this.UrlHref.ReadOnly = true;
            this.UrlHref.Width = 402;
            // 
            // UrlFilePath
            // 
            this.UrlFilePath.DataPropertyName = "UrlFilePath";
            this.UrlFilePath.HeaderText = "文件目录";
            this.UrlFilePath.Name = "UrlFilePath";
            this.UrlFilePath.ReadOnly = true;
            // 
            // UrlFileName
            // 
            this.UrlFileName.DataPropertyName = "UrlFileName";
            this.UrlFileName.HeaderText = "文件名称";
            this.UrlFileName.Name = "UrlFileName";
            this.UrlFileName.ReadOnly = true;
            // 
            // Step1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "Step1";
            this.Padding = new System.Windows.Forms.Padding(17);
            this.Size = new System.Drawing.Size(672, 440);
            this.Load += new System.EventHandler(this.Step1_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gv_list)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
