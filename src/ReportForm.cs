using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Tool.Form
{
    /// <summary>
    /// The download report: the failed files of the last download (DataDownFailFile), its log and
    /// its dead links.
    /// </summary>
    public class ReportForm : System.Windows.Forms.Form
    {
        public ReportForm()
        {
            var tabs = new TabControl { Dock = DockStyle.Fill };
            AddPage(tabs, "下载失败", new DataDownFailFile());
            AddPage(tabs, "运行日志", Grid(Singleton.GetLog(), "LogCategoryName", "分类", "LogMessage", "内容"));
            AddPage(tabs, "失效链接", Grid(Singleton.GetNoExistsFile(), "NoExistsUrl", "网址", "NoExistsPath", "保存路径"));
            Controls.Add(tabs);
            ClientSize = new Size(560, 360);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            KeyPreview = true;
            MaximizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "下载报告";
        }

        private static void AddPage(TabControl tabs, string text, Control content)
        {
            var page = new TabPage(text);
            content.Dock = DockStyle.Fill;
            page.Controls.Add(content);
            tabs.TabPages.Add(page);
        }

        private static DataGridView Grid(IList data, string first, string firstHeader, string second, string secondHeader)
        {
            var grid = new DataGridView
            {
                AllowUserToAddRows = false,
                AutoGenerateColumns = false,
                BackgroundColor = Color.White,
                ReadOnly = true,
                RowHeadersVisible = false
            };
            grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = first, HeaderText = firstHeader, Width = 160 });
            grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = second, HeaderText = secondHeader, AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });
            grid.DataSource = data;
            return grid;
        }
    }
}
