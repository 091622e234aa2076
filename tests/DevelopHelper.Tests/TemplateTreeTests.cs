/*
 * Drives TemplateSuperTree inside a shown host form and checks both the tree's nodes and the rows
 * the DAL singletons read back. Each test first registers a WhenShown answer and only then invokes
 * the handler that opens the dialog, so the answer is in place once the dialog shows. Handlers are
 * invoked by name through TestStore.Call, with the target node selected beforehand, because the
 * handlers act on tree.treeItem.SelectedNode.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevelopHelper.DAL;
using DevelopHelper.Model;
using Xunit;

namespace DevelopHelper.Tests
{
    /// <summary>
    /// The template tree's jobs, driven as a user does: toolbar and menu handlers, with the dialogs
    /// answered while they are open.
    /// </summary>
    public class TemplateTreeTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so TestStore.Open runs once per test, and its
        /// return value is kept for Program.OpenStore later.
        /// </summary>
        private readonly string storeFile = TestStore.Open();
        private readonly Form host = new Form();
        private readonly TemplateSuperTree tree = new TemplateSuperTree();

        public TemplateTreeTests()
        {
            tree.Dock = DockStyle.Fill;
            host.Controls.Add(tree);
            // Showing the host gives the tree a live window, and the right-click test reads node
            // Bounds from it.
            host.Show();
        }

        public void Dispose()
        {
            // Disposing the form also disposes the tree added to its Controls.
            host.Dispose();
        }

        /// <summary>
        /// Fills the next save dialog's entity through its property grid and clicks 保存.
        /// </summary>
        private static void AnswerSaveDialog(string name)
        {
            // The form is matched by type-name prefix, and Name is set through reflection on
            // whatever entity the grid shows. This lets one helper answer the solution, project
            // and template save dialogs.
            TestStore.WhenShown(f => f.GetType().Name.StartsWith("FrmSaveItem"), f =>
            {
                object entity = f.Controls.OfType<PropertyGrid>().Single().SelectedObject;
                entity.GetType().GetProperty("Name").SetValue(entity, name);
                TestStore.ClickButton(f, "保存");
            });
        }

        private static void AnswerYes()
        {
            // Either caption is accepted, so the click works whichever text the message box shows.
            TestStore.WhenShown(f => f.GetType().Name == "MessageBoxForm", f => TestStore.ClickButton(f, "Yes", "是"));
        }

        private void Menu(string handler, Node node)
        {
            // The handlers read the selected node to decide what to act on, so selection is set
            // before the call, with a null sender.
            tree.treeItem.SelectedNode = node;
            TestStore.Call(tree, handler, null, EventArgs.Empty);
        }

        private Node SolutionNode
        {
            // An opened solution is the single root, so index 0 is always the solution node here.
            get { return (Node)tree.treeItem.Nodes[0]; }
        }

        /// <summary>
        /// A solution with projects P1 (templates A in src, B in src, C in doc) and P2 (template D),
        /// opened in the tree.
        /// </summary>
        private SolutionEntity OpenSample()
        {
            SolutionEntity sln = new SolutionEntity { Name = "Shop", Guid = Guid.NewGuid() };
            sln.ID = SolutionDAL.Singleton.Insert(sln);
            int p1 = ProjDAL.Singleton.Insert(new ProjEntity { SlnID = sln.ID, Name = "P1", Guid = Guid.NewGuid() });
            int p2 = ProjDAL.Singleton.Insert(new ProjEntity { SlnID = sln.ID, Name = "P2", Guid = Guid.NewGuid() });
            // The templates are inserted as A, C, B so the tree must sort them: P1 shows group doc
            // before src, and A before B within src.
            foreach (string[] t in new[] { new[] { "A", "src" }, new[] { "C", "doc" }, new[] { "B", "src" } })
            {
                TemplateDAL.Singleton.Insert(new TemplateEntity { ProjID = p1, Name = t[0], FilePath = t[1], Text = "", Extension = ".cs", Guid = Guid.NewGuid() });
            }
            TemplateDAL.Singleton.Insert(new TemplateEntity { ProjID = p2, Name = "D", FilePath = "src", Text = "", Extension = ".cs", Guid = Guid.NewGuid() });
            // Passing the entity straight to the tree's selection callback opens the solution
            // without going through the open dialog.
            TestStore.Call(tree, "frm_SelectSolution", sln, EventArgs.Empty);
            return sln;
        }

        [Fact]
        public void AddSolutionFromToolbarStoresItAcrossRestart()
        {
            AnswerSaveDialog("NewSln");
            TestStore.Call(tree, "btnAddSln_Click", null, EventArgs.Empty);

            // Reopening from the same file shows that the row was written to the store.
            Program.OpenStore(storeFile);
            DataRow row = SolutionDAL.Singleton.Select().Tables[0].Rows.Cast<DataRow>().Single();
            Assert.Equal("NewSln", row["Name"]);
            // The dialog set only Name, so a non-empty Guid shows the save path filled it in.
            Assert.NotEqual(Guid.Empty, SolutionDAL.Singleton.GetModel(Convert.ToInt32(row["ID"])).Guid);
        }

        [Fact]
        public void OpenSolutionFillsTreeWithProjectsAndTemplatesGroupedByPath()
        {
            SolutionEntity sln = new SolutionEntity { Name = "Shop", Guid = Guid.NewGuid() };
            sln.ID = SolutionDAL.Singleton.Insert(sln);
            // A second solution checks that only the chosen one is loaded into the tree.
            SolutionDAL.Singleton.Insert(new SolutionEntity { Name = "Other", Guid = Guid.NewGuid() });
            int p1 = ProjDAL.Singleton.Insert(new ProjEntity { SlnID = sln.ID, Name = "P1", Guid = Guid.NewGuid() });
            TemplateDAL.Singleton.Insert(new TemplateEntity { ProjID = p1, Name = "A", FilePath = "src", Text = "", Guid = Guid.NewGuid() });
            TemplateDAL.Singleton.Insert(new TemplateEntity { ProjID = p1, Name = "C", FilePath = "doc", Text = "", Guid = Guid.NewGuid() });
            TemplateDAL.Singleton.Insert(new TemplateEntity { ProjID = p1, Name = "B", FilePath = "src", Text = "", Guid = Guid.NewGuid() });

            TestStore.WhenShown(f => f is FrmOpenSolution, f =>
            {
                ListBox list = TestStore.Field<ListBox>(f, "lsbSolution");
                // The list items are DataRowViews, so the index of the row named Shop is selected
                // before the double-click.
                list.SelectedIndex = list.Items.Cast<DataRowView>().ToList().FindIndex(r => r["Name"].Equals("Shop"));
                TestStore.Call(f, "lsbSolution_MouseDoubleClick", list, new MouseEventArgs(MouseButtons.Left, 2, 5, 5, 0));
            });
            TestStore.Call(tree, "btnOpenSln_Click", null, EventArgs.Empty);

            Node slnNode = SolutionNode;
            Assert.Equal(1, tree.treeItem.Nodes.Count);
            // The node's Name holds the database ID as a string. The image indexes are 8 for a
            // solution, 7 for a project and 1 for a template.
            Assert.Equal(new object[] { "Shop", "Solution", sln.ID.ToString(), 8 }, new object[] { slnNode.Text, slnNode.TagString, slnNode.Name, slnNode.ImageIndex });
            Node proj = (Node)slnNode.Nodes[0];
            Assert.Equal(new object[] { "P1", "Proj", 7 }, new object[] { proj.Text, proj.TagString, proj.ImageIndex });
            Assert.Equal(new[] { "doc", "src" }, proj.Nodes.Cast<Node>().Select(n => n.Text));
            Node src = (Node)proj.Nodes[1];
            Assert.Equal("FilePath", src.TagString);
            Assert.Equal(new[] { "A", "B" }, src.Nodes.Cast<Node>().Select(n => n.Text));
            Assert.All(src.Nodes.Cast<Node>(), n => Assert.Equal(new object[] { "Template", 1 }, new object[] { n.TagString, n.ImageIndex }));
            Assert.NotNull(tree.treeItem.ImageList.Images[8]);
        }

        [Fact]
        public void AddChildOnRightClickedNodesAddsProjectThenTemplate()
        {
            SolutionEntity sln = OpenSample();
            // The selection is cleared so only the right-click can make the solution node
            // selected.
            tree.treeItem.SelectedNode = null;
            System.Drawing.Rectangle b = SolutionNode.Bounds;
            // The point lies 2 px inside the node's left edge at half its height.
            TestStore.Call(tree.treeItem, "OnMouseDown", new MouseEventArgs(MouseButtons.Right, 1, b.X + 2, b.Y + b.Height / 2, 0));
            Assert.Same(SolutionNode, tree.treeItem.SelectedNode);

            AnswerSaveDialog("P3");
            // Adding on a solution node creates a project whose SlnID is the solution's ID.
            TestStore.Call(tree, "新增_Click", null, EventArgs.Empty);
            Node p3 = SolutionNode.Nodes.Cast<Node>().Single(n => n.Text == "P3");
            Assert.Equal(sln.ID, ProjDAL.Singleton.GetModel(int.Parse(p3.Name)).SlnID);

            AnswerSaveDialog("T1");
            Menu("新增_Click", p3);
            // The template sits one level down, under a path group node: P3 → group → T1. Its
            // Extension is ".cs" although the dialog set only Name.
            Node t1 = (Node)SolutionNode.Nodes.Cast<Node>().Single(n => n.Text == "P3").Nodes[0].Nodes[0];
            TemplateEntity saved = TemplateDAL.Singleton.GetModel(int.Parse(t1.Name));
            Assert.Equal(new object[] { "T1", int.Parse(p3.Name), ".cs" }, new object[] { saved.Name, saved.ProjID, saved.Extension });
        }

        [Fact]
        public void EditUpdatesSolutionProjectAndTemplateAndTreeShowsIt()
        {
            OpenSample();
            AnswerSaveDialog("Shop2");
            Menu("修改ToolStripMenuItem_Click", SolutionNode);
            Assert.Equal("Shop2", SolutionNode.Text);

            AnswerSaveDialog("P1b");
            Menu("修改ToolStripMenuItem_Click", (Node)SolutionNode.Nodes[0]);
            Assert.Equal("P1b", SolutionNode.Nodes[0].Text);

            // The first group under P1 is doc, so this node is template C.
            Node template = (Node)SolutionNode.Nodes[0].Nodes[0].Nodes[0];
            // Text is written directly so the test can check that the edit keeps the body and
            // FilePath.
            TemplateDAL.Singleton.Update("body", template.Name);
            AnswerSaveDialog("Z");
            Menu("修改ToolStripMenuItem_Click", template);
            Assert.Equal("Z", TemplateDAL.Singleton.GetModel(int.Parse(template.Name)).Name);
            Assert.Equal("Z", SolutionNode.Nodes[0].Nodes[0].Nodes[0].Text);
            Assert.Equal("doc", TemplateDAL.Singleton.GetModel(int.Parse(template.Name)).FilePath);
            Assert.Equal("body", TemplateDAL.Singleton.TemplateText(template.Name));
        }

        [Fact]
        public void DeleteTakesChildrenWithIt()
        {
            SolutionEntity sln = OpenSample();
            int p1 = int.Parse(SolutionNode.Nodes[0].Name);
            int p2 = int.Parse(SolutionNode.Nodes[1].Name);
            // This node is C in the doc group, so deleting it leaves A and B, which gives 2 rows.
            Node template = (Node)SolutionNode.Nodes[0].Nodes[0].Nodes[0];

            AnswerYes();
            Menu("删除_Click", template);
            Assert.Equal(2, TemplateDAL.Singleton.Select(p1.ToString()).Tables[0].Rows.Count);

            AnswerYes();
            // Deleting P1 removes its templates while P2 and its template D remain.
            Menu("删除_Click", (Node)SolutionNode.Nodes[0]);
            Assert.Equal(0, TemplateDAL.Singleton.Select(p1.ToString()).Tables[0].Rows.Count);
            Assert.Equal(1, TemplateDAL.Singleton.Select(p2.ToString()).Tables[0].Rows.Count);
            Assert.Equal(new[] { "P2" }, SolutionNode.Nodes.Cast<Node>().Select(n => n.Text));

            AnswerYes();
            // Deleting the solution cascades through P2 down to template D.
            Menu("删除_Click", SolutionNode);
            Assert.Equal(0, tree.treeItem.Nodes.Count);
            Assert.Equal(0, SolutionDAL.Singleton.Select().Tables[0].Rows.Count);
            Assert.Equal(0, ProjDAL.Singleton.Select(sln.ID.ToString()).Tables[0].Rows.Count);
            Assert.Equal(0, TemplateDAL.Singleton.Select(p2.ToString()).Tables[0].Rows.Count);

            AnswerSaveDialog("Next");
            TestStore.Call(tree, "btnAddSln_Click", null, EventArgs.Empty);
            // With no solution open, adding a solution leaves the tree empty.
            Assert.Equal(0, tree.treeItem.Nodes.Count);
        }
    }
}
