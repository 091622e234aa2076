/*
 * Starts the WinForms app. It points the SQLite helper at DevelopHelper.db beside the executable,
 * runs the schema script, and then shows a fixed-size window filled by a TemplateSuperTree.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using HyLis.DBUtility;

namespace DevelopHelper
{
    public static class Program
    {
        /// <summary>
        /// 应用程序的主入口点：打开程序目录下的本地库，显示模板树
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // The store is opened before any control is created, so the connection string is
            // already set when the tree is built.
            OpenStore(Path.Combine(Application.StartupPath, "DevelopHelper.db"));

            Form mainForm = new Form();
            mainForm.Text = "DevelopHelper";
            mainForm.ClientSize = new System.Drawing.Size(343, 480);
            TemplateSuperTree tree = new TemplateSuperTree();
            tree.Dock = DockStyle.Fill;
            mainForm.Controls.Add(tree);
            Application.Run(mainForm);
        }

        /// <summary>
        /// 将 DbHelperSQLite 指向本地库文件，缺少的表和视图按 Schema.sql 创建
        /// </summary>
        public static void OpenStore(string dbFile)
        {
            // Must be set first, because ExecuteSql below opens its connection from this string.
            DbHelperSQLite.connectionString = "Data Source=" + dbFile;
            string schema = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Schema.sql"));
            DbHelperSQLite.ExecuteSql(CommandType.Text, schema);
        }
    }
}
