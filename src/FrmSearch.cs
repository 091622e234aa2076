/*
 * A borderless popup that filters a one-column list of names as the user types and reports the
 * chosen name through the SearchEnd event. The list comes from the lines of SearchText.txt in the
 * startup folder or from a table the caller passes in. Each keystroke rebuilds a DataView with a
 * prefix LIKE filter and binds it to the grid. Keys reach the form first: arrows move focus to the
 * grid, Enter picks the current row, and Escape or losing focus hides the form.
 */
namespace DevelopHelper
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;
    using DevComponents.DotNetBar.Controls;
    using HyLis.Common;

    public class FrmSearch : Form
    {
        private IContainer components = null;
        private DataTable dtCombMain;
        private DataView dvCombMain;
        private DataGridViewX dgvComb;
        private Panel pnlMiddle;
        private Panel pnlTop;
        private string searchType;
        private TextBoxX txtSearch;

        public FrmSearch()
        {
            this.InitializeComponent();

            DataTable table = new DataTable();
            table.Columns.Add("name");
            foreach (string line in GetSearchText())
            {
                if (string.IsNullOrEmpty(line.Trim()))
                {
                    continue;
                }

                DataRow row = table.NewRow();
                row["name"] = line.Trim();
                table.Rows.Add(row);
            }
            this.dtCombMain = table;
            this.dvCombMain = new DataView(this.dtCombMain);
            this.dgvComb.DataSource = this.dvCombMain;
        }

        /// <summary>
        /// The filter refers to a column called name, so the supplied table needs one.
        /// </summary>
        public FrmSearch(DataTable dt)
        {
            this.InitializeComponent();
            this.dtCombMain = dt;
            this.dvCombMain = new DataView(this.dtCombMain);
            this.dgvComb.DataSource = this.dvCombMain;
        }
         /// <summary>
         /// A missing file gives an empty string, whose split yields one empty entry that the
         /// constructor skips. Each CRLF becomes '|' before the split, so a '|' inside a line also
         /// breaks that line in two.
         /// </summary>
         private string[] GetSearchText()
        {
            string searchTextFile = Application.StartupPath + @"\SearchText.txt";
            string searchText = "";
            if (File.Exists(searchTextFile))
            {
                searchText = FileHelper.FileToString(searchTextFile);
            }
            searchText = searchText.Replace("\r\n", "|");
            return searchText.Split(new char[] { '|' });
        }

        private void txtSearch_TextChanged(object sender, EventArgs e)
        {
            dvCombMain = new DataView(this.dtCombMain);
            // The typed text is upper-cased, each single quote doubled so it stays inside the
            // quoted LIKE pattern, and each *, %, [ and ] bracketed so it matches as itself; the
            // trailing % makes this a prefix match, and an empty box matches every row.
            dvCombMain.RowFilter = " name like '" + Regex.Replace(txtSearch.Text.Trim().ToUpper().Replace("'", "''"), @"[*%\[\]]", "[$0]") + "%'";
            dgvComb.DataSource = this.dvCombMain;
                }
 
        /// <summary>
        /// Starts with an empty handler so raising it needs no null check; the sender argument
        /// carries the selected name.
        /// </summary>
        public event EventHandler SearchEnd = delegate {};

        /// <summary>
        /// With no current row an empty string is still sent, and the form hides in either case.
        /// </summary>
        private void SelectItem()
        {
            string strName = "";
            if (dgvComb.CurrentRow != null)
            strName = dgvComb.CurrentRow.Cells[0].Value.ToString();
            SearchEnd(strName, null);
            Visible = false;
            Hide();
        }

        private void FrmSearch_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                // Moving focus to the grid lets the arrow keys step through its rows.
                case Keys.Up:
                case Keys.Down:
                    if (!dgvComb.Focused )
                    {
                        ActiveControl = dgvComb;
                        dgvComb.Focus();
                    }
                    return;

                case Keys.Return:
                    SelectItem();
                    break;

                // Escape hides the form without raising SearchEnd.
                case Keys.Escape:
                    Visible = false;
                    Hide();
                    return;

                // Any other key sends focus back to the box with the caret at the end, so typing
                // while the grid has focus keeps extending the filter.
                default:
                    txtSearch.SelectionStart = txtSearch.Text.Length;
                    ActiveControl = txtSearch;
                    txtSearch.Focus();
                    break;
            }
        }

        private void FrmSearch_Deactivate(object sender, EventArgs e)
        {
            Visible = false;
            Hide();
        }

        private void FrmSearch_Activated(object sender, EventArgs e)
        {
            // Clearing the box fires TextChanged, which resets the filter to match every row.
            txtSearch.Text = "";
            ActiveControl = txtSearch;
            txtSearch.Focus();
        }

        private void dgvComb_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            SelectItem();
        }


        /// <summary>
        /// Only stored; nothing in this form reads it.
        /// </summary>
        public string SearchType
        {
            get
            {
                return this.searchType;
            }
            set
            {
                this.searchType = value;
            }
        }
        private void InitializeComponent()
        {
            DataGridViewCellStyle style = new DataGridViewCellStyle();
            this.pnlTop = new Panel();
            this.txtSearch = new TextBoxX();
            this.pnlMiddle = new Panel();
            this.dgvComb = new DataGridViewX();
            this.pnlTop.SuspendLayout();
            this.pnlMiddle.SuspendLayout();
            ((ISupportInitialize) this.dgvComb).BeginInit();
            this.SuspendLayout();
            this.pnlTop.Controls.Add(this.txtSearch);
            this.pnlTop.Dock = DockStyle.Top;
            this.pnlTop.Location = new Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new Size(245, 26);
            this.pnlTop.TabIndex = 0;
            this.txtSearch.Border.Class = "TextBoxBorder";
            this.txtSearch.Dock = DockStyle.Fill;
            this.txtSearch.Font = new Font("宋体", 10f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.txtSearch.Location = new Point(0, 0);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new Size(245, 23);
            this.txtSearch.TabIndex = 0;
            this.txtSearch.TextChanged += new EventHandler(this.txtSearch_TextChanged);
            this.pnlMiddle.Controls.Add(this.dgvComb);
            this.pnlMiddle.Dock = DockStyle.Fill;
            this.pnlMiddle.Location = new Point(0, 26);
            this.pnlMiddle.Name = "pnlMiddle";
            this.pnlMiddle.Size = new Size(245, 237);
            this.pnlMiddle.TabIndex = 1;
            this.dgvComb.AllowUserToAddRows = false;
            this.dgvComb.AllowUserToDeleteRows = false;
            this.dgvComb.AllowUserToResizeColumns = false;
            this.dgvComb.AllowUserToResizeRows = false;
            this.dgvComb.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvComb.BackgroundColor = Color.FromArgb(194, 217, 247);
            this.dgvComb.BorderStyle = BorderStyle.Fixed3D;
            this.dgvComb.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvComb.ColumnHeadersVisible = false;
            style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            style.BackColor = SystemColors.Window;
            style.Font = new Font("宋体", 10f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            style.ForeColor = SystemColors.ControlText;
            style.SelectionBackColor = SystemColors.Highlight;
            style.SelectionForeColor = SystemColors.ControlText;
            style.WrapMode = DataGridViewTriState.False;
            this.dgvComb.DefaultCellStyle = style;
            this.dgvComb.Dock = DockStyle.Fill;
            this.dgvComb.GridColor = Color.FromArgb(208, 215, 229);
            this.dgvComb.Location = new Point(0, 0);
            this.dgvComb.MultiSelect = false;
            this.dgvComb.Name = "dgvComb";
            this.dgvComb.ReadOnly = true;
            this.dgvComb.RowHeadersVisible = false;
            this.dgvComb.RowTemplate.Height = 23;
            this.dgvComb.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvComb.Size = new Size(245, 237);
            this.dgvComb.TabIndex = 8;
            this.dgvComb.MouseDoubleClick += new MouseEventHandler(this.dgvComb_MouseDoubleClick);
            this.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(245, 263);
            this.Controls.Add(this.pnlMiddle);
            this.Controls.Add(this.pnlTop);
            this.FormBorderStyle = FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "FrmSearch";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "FrmSearch";
            this.Deactivate += new EventHandler(this.FrmSearch_Deactivate);
            this.Activated += new EventHandler(this.FrmSearch_Activated);
            this.KeyDown += new KeyEventHandler(this.FrmSearch_KeyDown);
            this.pnlTop.ResumeLayout(false);
            this.pnlMiddle.ResumeLayout(false);
            ((ISupportInitialize) this.dgvComb).EndInit();
            this.ResumeLayout(false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
