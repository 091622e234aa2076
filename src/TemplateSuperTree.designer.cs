namespace DevelopHelper
{
    partial class TemplateSuperTree
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TemplateSuperTree));
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.treeItem = new DevComponents.AdvTree.AdvTree();
            this.treeMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.修改ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.新增 = new System.Windows.Forms.ToolStripMenuItem();
            this.删除 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.刷新 = new System.Windows.Forms.ToolStripMenuItem();
            this.tstringImage = new System.Windows.Forms.ImageList(this.components);
            this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnRefresh = new System.Windows.Forms.ToolStripButton();
            this.btnOpenSln = new System.Windows.Forms.ToolStripButton();
            this.btnAddSln = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            ((System.ComponentModel.ISupportInitialize)(this.treeItem)).BeginInit();
            this.treeMenu.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // treeItem
            // 
            this.treeItem.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.treeItem.AllowDrop = true;
            this.treeItem.BackColor = System.Drawing.SystemColors.Window;
            // 
            // 
            // 
            this.treeItem.BackgroundStyle.Class = "TreeBorderKey";
            this.treeItem.ContextMenuStrip = this.treeMenu;
            this.treeItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeItem.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.treeItem.ImageList = this.tstringImage;
            this.treeItem.Location = new System.Drawing.Point(0, 25);
            this.treeItem.Name = "treeItem";
            this.treeItem.NodesConnector = this.nodeConnector1;
            this.treeItem.NodeStyle = this.elementStyle1;
            this.treeItem.PathSeparator = ";";
            this.treeItem.Size = new System.Drawing.Size(343, 373);
            this.treeItem.Styles.Add(this.elementStyle1);
            this.treeItem.TabIndex = 7;
            this.treeItem.Text = "advTree1";
            // 
            // treeMenu
            // 
            this.treeMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.修改ToolStripMenuItem,
            this.新增,
            this.删除,
            this.toolStripSeparator4,
            this.刷新});
            this.treeMenu.Name = "tstringStandard";
            this.treeMenu.Size = new System.Drawing.Size(101, 98);
            // 
            // 修改ToolStripMenuItem
            // 
            this.修改ToolStripMenuItem.Name = "修改ToolStripMenuItem";
            this.修改ToolStripMenuItem.Size = new System.Drawing.Size(100, 22);
            this.修改ToolStripMenuItem.Text = "修改";
            this.修改ToolStripMenuItem.Click += new System.EventHandler(this.修改ToolStripMenuItem_Click);
            // 
            // 新增
            // 
            this.新增.Image = ((System.Drawing.Image)(resources.GetObject("新增.Image")));
            this.新增.Name = "新增";
            this.新增.Size = new System.Drawing.Size(100, 22);
            this.新增.Text = "添加";
            this.新增.Click += new System.EventHandler(this.新增_Click);
            // 
            // 删除
            // 
            this.删除.Image = ((System.Drawing.Image)(resources.GetObject("删除.Image")));
            this.删除.Name = "删除";
            this.删除.Size = new System.Drawing.Size(100, 22);
            this.删除.Text = "删除";
            this.删除.Click += new System.EventHandler(this.删除_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(97, 6);
            // 
            // 刷新
            // 
            this.刷新.Image = ((System.Drawing.Image)(resources.GetObject("刷新.Image")));
            this.刷新.Name = "刷新";
            this.刷新.Size = new System.Drawing.Size(100, 22);
            this.刷新.Text = "刷新";
            // 
            // tstringImage
            // 
            this.tstringImage.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("tstringImage.ImageStream")));
            this.tstringImage.TransparentColor = System.Drawing.Color.Transparent;
            this.tstringImage.Images.SetKeyName(0, "ts_9");
            this.tstringImage.Images.SetKeyName(1, "ts_8");
            this.tstringImage.Images.SetKeyName(2, "ts_7");
            this.tstringImage.Images.SetKeyName(3, "ts_6");
            this.tstringImage.Images.SetKeyName(4, "ts_5");
            this.tstringImage.Images.SetKeyName(5, "ts_4");
            this.tstringImage.Images.SetKeyName(6, "ts_3");
            this.tstringImage.Images.SetKeyName(7, "ts_2");
            this.tstringImage.Images.SetKeyName(8, "ts_1");
            this.tstringImage.Images.SetKeyName(9, "ts_10");
            this.tstringImage.Images.SetKeyName(10, "template_sln");
            // 
            // nodeConnector1
            // 
            this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyle1
            // 
            this.elementStyle1.Name = "elementStyle1";
            this.elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnRefresh,
            this.toolStripSeparator1,
            this.btnOpenSln,
            this.toolStripSeparator2,
            this.btnAddSln});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(343, 25);
            this.toolStrip1.TabIndex = 6;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btnRefresh
            // 
            this.btnRefresh.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnRefresh.Image = ((System.Drawing.Image)(resources.GetObject("btnRefresh.Image")));
            this.btnRefresh.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(23, 22);
            this.btnRefresh.Text = "刷新";
            // 
            // btnOpenSln
            // 
            this.btnOpenSln.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnOpenSln.Image = global::DevelopHelper.Properties.Resources.template_solutio_6;
            this.btnOpenSln.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnOpenSln.Name = "btnOpenSln";
            this.btnOpenSln.Size = new System.Drawing.Size(23, 22);
            this.btnOpenSln.Text = "打开解决方案";
            this.btnOpenSln.ToolTipText = "打开解决方案";
            this.btnOpenSln.Click += new System.EventHandler(this.btnOpenSln_Click);
            // 
            // btnAddSln
            // 
            this.btnAddSln.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnAddSln.Image = global::DevelopHelper.Properties.Resources.template_solutio_1;
            this.btnAddSln.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAddSln.Name = "btnAddSln";
            this.btnAddSln.Size = new System.Drawing.Size(23, 22);
            this.btnAddSln.Text = "新增解决方案";
            this.btnAddSln.Click += new System.EventHandler(this.btnAddSln_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // TemplateSuperTree
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.treeItem);
            this.Controls.Add(this.toolStrip1);
            this.Name = "TemplateSuperTree";
            this.Size = new System.Drawing.Size(343, 398);
            ((System.ComponentModel.ISupportInitialize)(this.treeItem)).EndInit();
            this.treeMenu.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStripButton btnOpenSln;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton btnRefresh;
        public DevComponents.AdvTree.AdvTree treeItem;
        private System.Windows.Forms.ContextMenuStrip treeMenu;
        private System.Windows.Forms.ToolStripMenuItem 新增;
        private System.Windows.Forms.ToolStripMenuItem 删除;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem 刷新;
        private DevComponents.AdvTree.NodeConnector nodeConnector1;
        private DevComponents.DotNetBar.ElementStyle elementStyle1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ImageList tstringImage;
        private System.Windows.Forms.ToolStripMenuItem 修改ToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton btnAddSln;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;


    }
}
