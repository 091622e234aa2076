/*
 * Drives the FrmSearch popup through its private controls and handlers using TestStore.Field and
 * TestStore.Call. Also checks that LocalDynamicCode creates and lists the DynamicCode folder under
 * the working directory, and that XmlParam round-trips ProgramParam records. Files and the working
 * directory changed here are restored afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Xunit;

namespace DevelopHelper.Tests
{
    public class SearchAndFilesTests
    {
        private static string[] Shown(FrmSearch form)
        {
            // The grid is bound to a DataView, so the rows shown are the view's rows after its
            // filter is applied.
            DataView view = (DataView)TestStore.Field<DataGridView>(form, "dgvComb").DataSource;
            return view.Cast<DataRowView>().Select(r => r["name"].ToString()).ToArray();
        }

        [Fact]
        public void SearchFiltersByPrefixAndReportsChoice()
        {
            DataTable names = new DataTable();
            names.Columns.Add("name");
            foreach (string n in new[] { "Apple", "apricot", "Banana", "grape[1]" }) names.Rows.Add(n);
            List<object> chosen = new List<object>();
            using (FrmSearch form = new FrmSearch(names))
            {
                form.SearchEnd += (sender, e) => chosen.Add(sender);
                form.Show();
                TestStore.Field<TextBox>(form, "txtSearch").Text = "ap";
                // Filtering is a case-insensitive prefix match: "ap" keeps Apple and apricot but
                // not grape.
                Assert.Equal(new[] { "Apple", "apricot" }, Shown(form));
                // Brackets have a meaning in filter expressions, so this checks that they are
                // matched as plain text.
                TestStore.Field<TextBox>(form, "txtSearch").Text = "grape[";
                Assert.Equal(new[] { "grape[1]" }, Shown(form));
                TestStore.Field<TextBox>(form, "txtSearch").Text = "ap";

                // Return raises SearchEnd with the first shown name as the sender, then hides the
                // form.
                TestStore.Call(form, "FrmSearch_KeyDown", form, new KeyEventArgs(Keys.Return));
                Assert.Equal(new object[] { "Apple" }, chosen);
                Assert.False(form.Visible);

                form.Show();
                // Escape and losing focus both hide the form without raising SearchEnd, so chosen
                // still holds one entry.
                TestStore.Call(form, "FrmSearch_KeyDown", form, new KeyEventArgs(Keys.Escape));
                Assert.False(form.Visible);
                form.Show();
                TestStore.Call(form, "FrmSearch_Deactivate", form, EventArgs.Empty);
                Assert.False(form.Visible);
                Assert.Single(chosen);

                form.Show();
                TestStore.Field<TextBox>(form, "txtSearch").Text = "B";
                // A double-click reports the single row left by the filter "B".
                TestStore.Call(form, "dgvComb_MouseDoubleClick", form, new MouseEventArgs(MouseButtons.Left, 2, 1, 1, 0));
                Assert.Equal(new object[] { "Apple", "Banana" }, chosen);
            }
        }

        [Fact]
        public void SearchWithoutTableReadsSearchTextBesideProgram()
        {
            string file = Path.Combine(Application.StartupPath, "SearchText.txt");
            // Any existing SearchText.txt is saved and written back afterwards, or the file is
            // deleted if there was none.
            string kept = File.Exists(file) ? File.ReadAllText(file) : null;
            File.WriteAllText(file, "Alpha\r\nBeta| |Gamma\r\n");
            try
            {
                using (FrmSearch form = new FrmSearch())
                {
                    // The text is split on line breaks and | characters, and blank pieces are
                    // dropped.
                    Assert.Equal(new[] { "Alpha", "Beta", "Gamma" }, Shown(form));
                }
            }
            finally
            {
                if (kept == null) File.Delete(file); else File.WriteAllText(file, kept);
            }
        }

        [Fact]
        public void LocalDynamicCodeCreatesFolderAndListsIt()
        {
            string work = TestStore.NewFolder();
            Environment.CurrentDirectory = work;
            try
            {
                // Constructing LocalDynamicCode creates the DynamicCode folder when absent, and an
                // empty folder lists no directories.
                Assert.Empty(new LocalDynamicCode().LocalDynamicCodeDirectories);
                Assert.True(Directory.Exists(Path.Combine(work, "DynamicCode")));
                Directory.CreateDirectory(Path.Combine(work, "DynamicCode", "Entity"));
                File.WriteAllText(Path.Combine(work, "DynamicCode", "Entity", "model.txt"), "x");

                LocalDynamicCode local = new LocalDynamicCode();
                // A new instance, built after the subfolder is added, lists it together with its
                // file.
                Assert.Equal(new[] { "Entity" }, local.LocalDynamicCodeDirectories.Select(d => d.Name));
                Assert.Equal(new[] { "model.txt" }, local.GetFilesByDirectory(local.LocalDynamicCodeDirectories[0]).Select(f => f.Name));
            }
            finally
            {
                // The working directory is process-wide, so it is put back for other tests.
                Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            }
        }

        private static ProgramParam Param(string no)
        {
            return new ProgramParam { ProgramNo = no, ProgramName = "name" + no, ProgramPath = "/bin/p" + no, ProgramDescription = "desc" + no };
        }

        [Fact]
        public void XmlParamStoresReadsAndRemovesPrograms()
        {
            string file = Path.Combine(TestStore.NewFolder(), "param.xml");
            XmlParam xml = new XmlParam(file);
            xml.CreateXmlFile("Param");
            xml.CreateXmlFile("Other");
            // The count argument sets how many array entries are written, and the second call adds
            // to the stored records.
            Assert.True(xml.ProgramParamToXml(new[] { Param("1"), Param("2") }, 2));
            Assert.True(xml.ProgramParamToXml(new[] { Param("3") }, 1));

            List<ProgramParam> list = new List<ProgramParam>();
            // Returns the number of records and fills the list in file order.
            Assert.Equal(3, xml.ReadProgramParam(ref list));
            Assert.Equal(new[] { "name1", "name2", "name3" }, list.Select(p => p.ProgramName));
            ProgramParam[] array = new ProgramParam[3];
            xml.ReadProgramParam(ref array);
            Assert.Equal(new[] { "3", "/bin/p3", "desc3" }, new[] { array[2].ProgramNo, array[2].ProgramPath, array[2].ProgramDescription });

            // Removal is keyed by ProgramName, not ProgramNo.
            Assert.True(xml.RemoveParamNode("name2"));
            xml.ReadProgramParam(ref list);
            Assert.Equal(new[] { "1", "3" }, list.Select(p => p.ProgramNo));

            // Rewrites the file with root Param holding an InstrumentParam node and one
            // ProgramParam node.
            Assert.True(xml.CreateNullFile());
            XmlDocument doc = new XmlDocument();
            doc.Load(file);
            Assert.Equal("Param", doc.DocumentElement.Name);
            Assert.NotNull(doc.DocumentElement.SelectSingleNode("InstrumentParam"));
            Assert.Equal(1, doc.DocumentElement.SelectNodes("ProgramParam").Count);
        }
    }
}
