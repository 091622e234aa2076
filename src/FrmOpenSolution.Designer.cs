namespace DevelopHelper
{
    partial class FrmOpenSolution
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.lsbSolution = new System.Windows.Forms.ListBox();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lsbSolution);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(264, 328);
            this.panel1.TabIndex = 0;
            // 
            // lsbSolution
            // 
            this.lsbSolution.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lsbSolution.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lsbSolution.FormattingEnabled = true;
            this.lsbSolution.ItemHeight = 15;
            this.lsbSolution.Location = new System.Drawing.Point(0, 0);
            this.lsbSolution.Name = "lsbSolution";
            this.lsbSolution.Size = new System.Drawing.Size(264, 319);
            this.lsbSolution.TabIndex = 0;
            this.lsbSolution.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lsbSolution_MouseDoubleClick);
            // 
            // FrmOpenSolution
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(264, 328);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FrmOpenSolution";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "打开解决方案";
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ListBox lsbSolution;
    }
}
