/*
 * A user control that shows one solution at a time as a tree: the solution, its projects, and each
 * project's templates grouped under file-path nodes. Every node keeps its kind in TagString and a
 * database ID as text in Name. The context-menu handlers read both to choose the DAL and entity to
 * edit, add under or delete. Edits and additions open a modal FrmSaveItem whose SaveItem event
 * runs frm_SaveItem, which reloads the open solution and rebuilds the whole tree. slnEntity is the
 * shared state that records which solution, if any, is open.
 */
using DevComponents.AdvTree;
using DevelopHelper.DAL;
using DevelopHelper.Model;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevelopHelper.Base;

namespace DevelopHelper
{
    public partial class TemplateSuperTree : UserControl
    {
        SolutionDAL solutionDal = SolutionDAL.Singleton;
	    ProjDAL projDal=ProjDAL.Singleton;
	    TemplateDAL templateDal=TemplateDAL.Singleton;
        /// <summary>
        /// Reset to "" on every BindTemplate call, so after BindProj it holds only the IDs of the
        /// last project bound, each followed by a comma, e.g. "3,7," for templates 3 and 7.
        /// </summary>
        public string strAllTempID = "";
        /// <summary>
        /// Null until a solution is opened and again after it is deleted; frm_SaveItem checks it
        /// before rebuilding.
        /// </summary>
        private SolutionEntity slnEntity;
        /// <summary>
        /// 构造函数
        /// </summary>
        public TemplateSuperTree()
        {
            InitializeComponent();
        }

        #region 解决方案

        /// <summary>
        /// 打开解决方案界面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOpenSln_Click(object sender, EventArgs e)
        {
            // frm_SelectSolution expects the chosen SolutionEntity as the event sender, not the
            // form.
            FrmOpenSolution frm = new FrmOpenSolution();
            frm.SelectSolution += new EventHandler(frm_SelectSolution);
            frm.ShowDialog();
        }

        /// <summary>
        /// 选中解决方案
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void frm_SelectSolution(object sender, EventArgs e)
        {
            //清空表数据
            treeItem.Nodes.Clear();
            
            // With as, a sender that is not a SolutionEntity becomes null, and BindSolution then
            // fails reading Name.
            slnEntity = sender as SolutionEntity;
            BindSolution(slnEntity);
        }

        /// <summary>
        /// 绑定解决方案列表
        /// </summary>
        private void BindSolution(SolutionEntity slnEntity)
        {
            Node solutionNode = new Node();
            solutionNode.Text = slnEntity.Name;
            // The handlers parse Name back with int.Parse and branch on TagString, so both must be
            // set on every node built here.
            solutionNode.TagString = "Solution";
            solutionNode.Name = slnEntity.ID.ToString();
            solutionNode.ImageIndex = 8;
            solutionNode.Expanded = true;

            //加到树上
            treeItem.Nodes.Add(solutionNode);

            // Projects and templates are bound before ExpandAll, so the whole tree opens expanded.
            BindProj(solutionNode);
            solutionNode.ExpandAll();
        }

        #endregion

        #region Proj

        /// <summary>
        /// 绑定项目列表
        /// </summary>
        private void BindProj(Node solutionNode)
        {
            // The solution ID comes from the node's Name rather than from slnEntity.
            DataTable dt = projDal.Select(solutionNode.Name).Tables[0];

            Node nodeProj ;
            foreach (DataRow row in dt.Rows)//遍历Proj里的每一行，即每个项目
            {
                nodeProj = new Node();
                nodeProj.Text = row["Name"].ToString();//给节点显示Proj的不同名字即空间的名字
                nodeProj.TagString = "Proj";
                nodeProj.Name = row["ID"].ToString();
                nodeProj.ImageIndex = 7;
                solutionNode.Nodes.Add(nodeProj);

                //绑定代码模板
                BindTemplate(nodeProj);
            }
        }
        #endregion

        #region 代码模板
        /// <summary>
        /// 绑定代码模板
        /// </summary>
        private void BindTemplate(Node projNode)
        {
            strAllTempID = "";
            // Grouping expects rows with the same FilePath to be adjacent; for paths A, B, A, the
            // third row adds a second A node that lists every A template again.
            DataTable dt = templateDal.Select(projNode.Name).Tables[0];

            // null, so that the first path, even an empty one, gets its node.
            string tempFilePath = null;
            string curFilePath = "";
            Node nodeFilePath;
            Node nodeTemplate;
            foreach (DataRow row in dt.Rows)
            {
                curFilePath = row["FilePath"].ToString();
                if (curFilePath != tempFilePath)
                {
                    //添加路径节点
                    nodeFilePath = new Node();
                    nodeFilePath.Text = row["FilePath"].ToString();
                    nodeFilePath.TagString = "FilePath";
                    // A path node takes the ID of the first template row with that path, so its
                    // Name is a template ID.
                    nodeFilePath.Name = row["ID"].ToString();
                    nodeFilePath.ImageIndex = 5;
                    projNode.Nodes.Add(nodeFilePath);

                    //绑定代码：在相同路径下的代码
                    foreach (DataRow templateRow in dt.Rows)
                    {
                        if (curFilePath == templateRow["FilePath"].ToString())
                        {
                            nodeTemplate = new Node();
                            nodeTemplate.Text = templateRow["Name"].ToString();
                            nodeTemplate.TagString = "Template";
                            nodeTemplate.Name = templateRow["ID"].ToString();
                            nodeTemplate.ImageIndex = 1;
                            nodeFilePath.Nodes.Add(nodeTemplate);

                            strAllTempID += templateRow["ID"].ToString() + ",";
                        }
                    }

                    tempFilePath = curFilePath;
                }
            }
        }
        #endregion

        #region 修改
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 修改ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (treeItem.SelectedNode == null) return;
            // int.Parse works here because every node built in this control has a numeric Name; a
            // FilePath node parses but matches no branch, so nothing opens.
            int id = int.Parse(treeItem.SelectedNode.Name);

            if (treeItem.SelectedNode.TagString == "Solution")
            {
                SolutionEntity slnEntity = solutionDal.GetModel(id);
                SaveBase<SolutionEntity, SolutionDAL> sentity = new SaveBase<SolutionEntity, SolutionDAL>(slnEntity, solutionDal);
                OpenChangeForm("修改-解决方案", sentity);
            }
            else if (treeItem.SelectedNode.TagString == "Proj")
            {
                ProjEntity model = projDal.GetModel(id);
                SaveBase<ProjEntity, ProjDAL> sentity = new SaveBase<ProjEntity, ProjDAL>(model, projDal);
                OpenChangeForm("修改-项目工程", sentity);
            }
            else if (treeItem.SelectedNode.TagString == "Template")
            {
                TemplateEntity model = templateDal.GetModel(id);
                // GetModel leaves out the body, and Update writes it, so it is read here to keep it.
                model.Text = templateDal.TemplateText(treeItem.SelectedNode.Name);
                SaveBase<TemplateEntity, TemplateDAL> sentity = new SaveBase<TemplateEntity, TemplateDAL>(model, templateDal);
                OpenChangeForm("修改-代码模板", sentity);
            }
        }

        /// <summary>
        /// 打开修改界面
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <typeparam name="P"></typeparam>
        /// <param name="title"></param>
        /// <param name="saveBase"></param>
        private void OpenChangeForm<T, P>(string title, SaveBase<T,P> saveBase)
            where T : EntityBase
            where P : DALBase<T>
        {
            //打开界面
            FrmSaveItem<T, P> frm = new FrmSaveItem<T, P>(saveBase);
            // The handler is attached to a new form each time, so subscriptions do not pile up.
            frm.SaveItem += new EventHandler(frm_SaveItem);
            frm.Text = title;
            frm.ShowDialog();
        }

        /// <summary>
        /// 保存成功
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void frm_SaveItem(object sender, EventArgs e)
        {
            // The tree is rebuilt only when a solution is open. A new solution added from the
            // toolbar does not show until it is opened. The open solution is read again, so an
            // edit of it shows.
            if (slnEntity != null)
            {
                slnEntity = solutionDal.GetModel(slnEntity.ID);
                // Cleared first because BindSolution adds a root node rather than replacing one.
                treeItem.Nodes.Clear();
                BindSolution(slnEntity);
            }
        }
        #endregion

        #region 新增
        /// <summary>
        /// 新增子项
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 新增_Click(object sender, EventArgs e)
        {
            if (treeItem.SelectedNode == null) return;
            // Adding works only under a Solution, which gets a new project, or a Proj, which gets
            // a new template; template and path nodes do nothing.
            int id = int.Parse(treeItem.SelectedNode.Name);

            if (treeItem.SelectedNode.TagString == "Solution")
            {
                ProjEntity model = new ProjEntity();
                // ID stays 0 because Insert leaves it out and SQLite assigns it; Guid is set here
                // because Insert writes the value it is given.
                model.ID = 0;
                model.Guid = Guid.NewGuid();
                model.SlnID = id;
                SaveBase<ProjEntity, ProjDAL> sentity = new SaveBase<ProjEntity, ProjDAL>(model, projDal);
                OpenChangeForm("新增-项目工程", sentity);
            }
            else if (treeItem.SelectedNode.TagString == "Proj")
            {
                TemplateEntity model = new TemplateEntity();
                model.ID = 0;
                model.Guid = Guid.NewGuid();
                // ProjID ties the new template to the selected project; Text starts empty and
                // Extension as ".cs".
                model.ProjID = id;
                model.Text = "";
                model.Extension = ".cs";
                SaveBase<TemplateEntity, TemplateDAL> sentity = new SaveBase<TemplateEntity, TemplateDAL>(model, templateDal);
                OpenChangeForm("新增-代码模板", sentity);
            }
        }

        /// <summary>
        /// 新增解决方案
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAddSln_Click(object sender, EventArgs e)
        {
            // Not tied to the selection: the new solution is created without a parent ID.
            SolutionEntity model = new SolutionEntity();
            model.ID = 0;
            model.Guid = Guid.NewGuid();
            SaveBase<SolutionEntity, SolutionDAL> sentity = new SaveBase<SolutionEntity, SolutionDAL>(model, solutionDal);
            OpenChangeForm("新增-解决方案", sentity);
        }
        #endregion

        #region 删除
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 删除_Click(object sender, EventArgs e)
        {
            if (treeItem.SelectedNode == null) return;
            // The ID is parsed before the dialog, so an unparsable Name throws before the user is
            // asked.
            int id = int.Parse(treeItem.SelectedNode.Name);

            
            string strMsg;
            string strCaption;
            MessageBoxButtons btnBox;
            DialogResult result;

            if (treeItem.SelectedNode.TagString == "Solution")
            {
                strMsg = "是否确定删除此解决方案?请注意其下面所有的工程都会被删除！";
                strCaption = "删除确认！";
                btnBox = MessageBoxButtons.YesNo;
                result = MessageBox.Show(strMsg, strCaption, btnBox);
                if (result == DialogResult.Yes)
                {
                    SolutionEntity model = new SolutionEntity();
                    model.ID = id;

                    int projID;
                    //删除其下面的所有模板
                    foreach (Node projNode in treeItem.SelectedNode.Nodes)
                    {
                        projID = int.Parse(projNode.Name);
                        templateDal.DeleteByProjID(projID);
                    }
                    projDal.DeleteBySlnID(id);
                    solutionDal.Delete(model);
                    // The deleted solution is no longer open, so a later save rebuilds nothing.
                    slnEntity = null;
                    // Nothing is rebound, because the open solution no longer exists.
                    treeItem.Nodes.Clear();
                }
            }
            else if (treeItem.SelectedNode.TagString == "Proj")
            {
                strMsg = "是否确定删除此项目工程?请注意其下面所有的代码模板都会被删除！";
                strCaption = "删除确认！";
                btnBox = MessageBoxButtons.YesNo;
                result = MessageBox.Show(strMsg, strCaption, btnBox);
                if (result == DialogResult.Yes)
                {
                    ProjEntity model = new ProjEntity();
                    model.ID = id;

                    // Same order as for a solution: the project's templates, then the project row.
                    templateDal.DeleteByProjID(id);
                    projDal.Delete(model);
                    // Called with null arguments only to rebuild the tree from the database; the
                    // handler ignores its arguments.
                    frm_SaveItem(null,null);
                }
            }
            else if (treeItem.SelectedNode.TagString == "Template")
            {
                strMsg = "是否确定删除此代码模板?";
                strCaption = "删除确认！";
                btnBox = MessageBoxButtons.YesNo;
                result = MessageBox.Show(strMsg, strCaption, btnBox);
                if (result == DialogResult.Yes)
                {
                    TemplateEntity model = new TemplateEntity();
                    model.ID = id;
                    // Only the ID is set, because Delete reads only the key.
                    templateDal.Delete(model);
                    frm_SaveItem(null, null);
                }
            }
        }
        #endregion
    }
}
