using System;
using System.Windows.Forms;
using DevelopHelper.Base;

namespace DevelopHelper
{
    /// <summary>
    /// Shows an entity in a property grid and saves it through its SaveBase.
    /// </summary>
    public class FrmSaveItem<T, P> : Form
        where T : EntityBase
        where P : DALBase<T>
    {
        private readonly SaveBase<T, P> saveBase;
        private readonly PropertyGrid pgdItem = new PropertyGrid();
        private readonly Button btnSave = new Button();

        /// <summary>
        /// Raised after a successful save, with the saved entity as sender.
        /// </summary>
        public event EventHandler SaveItem = delegate { };

        public FrmSaveItem(SaveBase<T, P> saveBase)
        {
            this.saveBase = saveBase;
            pgdItem.Dock = DockStyle.Fill;
            pgdItem.SelectedObject = saveBase.Entity;
            btnSave.Text = "保存";
            btnSave.Dock = DockStyle.Bottom;
            btnSave.Click += new EventHandler(btnSave_Click);
            Controls.Add(pgdItem);
            Controls.Add(btnSave);
            ClientSize = new System.Drawing.Size(320, 360);
            StartPosition = FormStartPosition.CenterParent;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (!saveBase.Save())
            {
                MessageBox.Show("保存失败！", Text);
                return;
            }
            SaveItem(saveBase.Entity, EventArgs.Empty);
            Close();
        }
    }
}
