/*
 * Tests the database layer end to end. CodeBuilderContext picks a strategy by server type name and
 * reads table structure and rows from a SQLite file. The server types build connection strings and
 * point the matching static DbHelper at them. The DAL singletons and DynamicAccess round-trip rows
 * in the local store opened by TestStore.Open. The server cases aim at a closed local port, so
 * they check only string building and failure paths.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using DevelopHelper.CodeBuilder;
using DevelopHelper.DAL;
using DevelopHelper.Model;
using HyLis.DBUtility;
using Xunit;

namespace DevelopHelper.Tests
{
    public class DatabaseTests
    {
        private static string[] Column(DataSet ds, string column)
        {
            // Reads one column of the first table as strings in row order, so assertions can
            // compare whole arrays.
            return ds.Tables[0].Rows.Cast<DataRow>().Select(r => r[column].ToString()).ToArray();
        }

        [Fact]
        public void SqliteContextReadsStructureAndRowsOfFile()
        {
            string path = Path.Combine(TestStore.NewFolder(), "shop.db");
            CodeBuilderContext context = new CodeBuilderContext("SQLite");
            // For SQLite the server argument is the file path and the user and password are
            // ignored; FailIfMissing=false lets ConnectionTest create the new file.
            string connectionString = context.BuildConnectionString(path, "", "");
            Assert.Equal("Data Source=" + path + ";Pooling=true;FailIfMissing=false", connectionString);
            Assert.True(context.ConnectionTest(connectionString));
            // Must come before the direct DbHelperSQLite calls, which use the connection string
            // this sets.
            context.SetConnectionString(connectionString);
            DbHelperSQLite.ExecuteSql(CommandType.Text, "CREATE TABLE Orders(order_id INTEGER PRIMARY KEY, customer VARCHAR(40) NOT NULL, note TEXT);"
                + "CREATE TABLE Lines(order_id INT, line_no INT, qty INT, PRIMARY KEY(order_id, line_no));"
                + "INSERT INTO Orders VALUES(7, 'Li', NULL)");

            // A SQLite file reports a single database named SQLite, and the later calls pass that
            // name as the database argument.
            Assert.Equal(new[] { "SQLite" }, Column(context.GetDataBaseList(path), "name"));
            Assert.Equal(new[] { "Lines", "Orders" }, Column(context.GetUserTableList("SQLite"), "TableName"));

            // Traced for Orders: ids run 1 to 3 in declared order, VARCHAR(40) gives type varchar
            // with length 40, NOT NULL and the INTEGER PRIMARY KEY give IsNull FALSE, and only
            // order_id is a key.
            DataSet columns = context.GetColumnsList("SQLite", "Orders");
            Assert.Equal(new[] { "1", "2", "3" }, Column(columns, "ColumnID"));
            Assert.Equal(new[] { "order_id", "customer", "note" }, Column(columns, "ColumnName"));
            Assert.Equal("varchar", Column(columns, "DataType")[1]);
            Assert.Equal("40", Column(columns, "Length")[1]);
            Assert.Equal(new[] { "FALSE", "FALSE", "TRUE" }, Column(columns, "IsNull"));
            Assert.Equal(new[] { "TRUE", "FALSE", "FALSE" }, Column(columns, "IsPrimaryKey"));

            // The composite key lists both columns, order_id first.
            DataSet keys = context.GetPrimaryKeysList("SQLite", "Lines");
            Assert.Equal(new[] { "order_id", "line_no" }, Column(keys, "ColumnName"));
            Assert.Equal(new[] { "1", "2" }, Column(keys, "ColumnID"));

            // An unknown table gives an empty string; a known one gives each bracketed column on
            // its own line, then FROM.
            Assert.Equal("", context.GetSelectString("SQLite", "Nothing"));
            Assert.Equal("SELECT\n[order_id],\n[customer],\n[note]\nFROM [Orders]\n", context.GetSelectString("SQLite", "Orders").Replace("\r\n", "\n"));
            Assert.Equal(new[] { "Li" }, Column(context.Query("SELECT customer FROM Orders WHERE order_id=7"), "customer"));
            // SQLite cannot take column descriptions, unlike SQL Server2005 below.
            Assert.False(context.CanSetDescription());
        }

        [Fact]
        public void ServerStrategiesBuildStringsJoinHelpersAndFailOnClosedLocalPort()
        {
            TestStore.Open();
            // The two SQL Server names and an unknown name all produce the same server/uid/pwd
            // string and set DbHelperSQL's connection string.
            foreach (string name in new[] { "SQL Server2005", "SQL Server2000", "unknown" })
            {
                CodeBuilderContext context = new CodeBuilderContext(name);
                // Port 1 on the loopback address is used to make connecting fail, and Connect
                // Timeout=1 keeps each attempt short.
                string connectionString = context.BuildConnectionString("127.0.0.1,1", "sa", "pw");
                Assert.Equal("server=127.0.0.1,1;uid=sa;pwd=pw", connectionString);
                Assert.False(context.ConnectionTest(connectionString + ";Connect Timeout=1;Application Name=" + name));
                // A string that is not key=value pairs also gives false, not an exception.
                Assert.False(context.ConnectionTest("malformed"));
                context.SetConnectionString(connectionString);
                Assert.Equal(connectionString, DbHelperSQL.connectionString);
                context.SetConnectionString(connectionString + ";Connect Timeout=1");
                // Query lets the SqlException through, unlike ConnectionTest.
                Assert.Throws<System.Data.SqlClient.SqlException>(() => context.Query("SELECT 1"));
            }
            Assert.True(new CodeBuilderContext("SQL Server2005").CanSetDescription());

            CodeBuilderContext oracle = new CodeBuilderContext("Oracle");
            // Oracle uses the Data Source, user id and password keys and sets DbHelperOra's
            // string; its ConnectionTest also fails quietly.
            string oracleString = oracle.BuildConnectionString("127.0.0.1:1/XE", "scott", "tiger");
            Assert.Equal("Data Source=127.0.0.1:1/XE;user id=scott;password=tiger", oracleString);
            Assert.False(oracle.ConnectionTest(oracleString));
            oracle.SetConnectionString(oracleString);
            Assert.Equal(oracleString, DbHelperOra.connectionString);
        }

        [Fact]
        public void OfflineCopyOfServersDatabasesAndTablesRoundTrips()
        {
            TestStore.Open();
            // Every field has a non-default value, so the read-back below shows that each column
            // is stored.
            DataServerEntity server = new DataServerEntity { SlnID = 3, Name = "shop", UserName = "sa", UserPass = "pw", ServerName = "db1", IsFirstConnection = true, Guid = Guid.NewGuid() };
            // Insert returns the new row id, which the later calls pass back.
            server.ID = DataServerDAL.Singleton.Insert(server);
            DataServerEntity readServer = DataServerDAL.Singleton.GetModel(server.ID);
            Assert.Equal(new object[] { 3, "shop", "sa", "pw", "db1", true, server.Guid }, new object[] { readServer.SlnID, readServer.Name, readServer.UserName, readServer.UserPass, readServer.ServerName, readServer.IsFirstConnection, readServer.Guid });
            server.ServerName = "db2";
            Assert.True(DataServerDAL.Singleton.Update(server));
            // Exactly one row is expected, so the store opened for this test holds no other
            // server.
            Assert.Equal(new[] { "db2" }, Column(DataServerDAL.Singleton.Select(), "ServerName"));

            int db1 = DataBaseDAL.Singleton.Insert(new DataBaseEntity { ServerID = server.ID, Name = "Sales", Guid = Guid.NewGuid() });
            int db2 = DataBaseDAL.Singleton.Insert(new DataBaseEntity { ServerID = server.ID, Name = "Stock", Guid = Guid.NewGuid() });
            Assert.NotEqual(db1, db2);
            // Takes the server id as text and returns that server's databases in insert order.
            Assert.Equal(new[] { "Sales", "Stock" }, Column(DataBaseDAL.Singleton.Select(server.ID.ToString()), "Name"));
            DataBaseEntity database = DataBaseDAL.Singleton.GetModel(db2);
            database.Nickname = "stock";
            Assert.True(DataBaseDAL.Singleton.Update(database));
            Assert.Equal("stock", DataBaseDAL.Singleton.GetModel(db2).Nickname);

            int table = DataTableDAL.Singleton.Insert(new DataTableEntity { DBID = db1, Name = "Orders", Nickname = "订单", Guid = Guid.NewGuid() });
            Assert.Equal(new[] { "Orders" }, Column(DataTableDAL.Singleton.Select(db1.ToString()), "Name"));
            // SelectTable exposes Nickname as alias and the row id as ID.
            DataSet tables = DataTableDAL.Singleton.SelectTable(db1.ToString());
            Assert.Equal(new[] { "订单" }, Column(tables, "alias"));
            Assert.Equal(new[] { table.ToString() }, Column(tables, "ID"));
            DataTableEntity readTable = DataTableDAL.Singleton.GetModel(table);
            readTable.IsIncluded = true;
            Assert.True(DataTableDAL.Singleton.Update(readTable));
            Assert.True(DataTableDAL.Singleton.GetModel(table).IsIncluded);

            Assert.True(DataTableDAL.Singleton.Delete(table));
            Assert.True(DataBaseDAL.Singleton.Delete(db1));
            Assert.True(DataServerDAL.Singleton.Delete(server));
            Assert.Equal(0, DataTableDAL.Singleton.Select().Tables[0].Rows.Count);
            // Deleting the server leaves its remaining database, Stock, in place.
            Assert.Equal(new[] { "Stock" }, Column(DataBaseDAL.Singleton.Select(), "Name"));
            Assert.Equal(0, DataServerDAL.Singleton.Select().Tables[0].Rows.Count);
        }

        [Fact]
        public void OfflineFieldsFeedCodeGeneration()
        {
            TestStore.Open();
            DataFieldDAL fields = DataFieldDAL.Singleton;
            // Two fields belong to table 9 and one to table 10, so Select("9") shows the filter by
            // table id.
            int id = fields.Insert(new DataFieldEntity { DBID = 1, TBID = 9, Name = "order_id", FieldIndex = 1, FieldType = "int", FieldLen = 4, IsPrimaryKey = true, Guid = Guid.NewGuid() });
            int customer = fields.Insert(new DataFieldEntity { DBID = 1, TBID = 9, Name = "customer", FieldIndex = 2, FieldType = "varchar", FieldLen = 40, FieldNullable = true, FieldRemark = "客户", Guid = Guid.NewGuid() });
            fields.Insert(new DataFieldEntity { DBID = 1, TBID = 10, Name = "other", FieldIndex = 1, FieldType = "int", Guid = Guid.NewGuid() });
            Assert.NotEqual(id, customer);

            Assert.Equal(new[] { "order_id", "customer" }, Column(fields.Select("9"), "Name"));
            // This overload changes only the name and remark by field id; length, nullability and
            // the key flag keep their inserted values.
            Assert.True(fields.Update("client", "买家", customer.ToString()));
            DataFieldEntity read = fields.GetModel(customer);
            Assert.Equal(new object[] { "client", "买家", 40, true, false }, new object[] { read.Name, read.FieldRemark, read.FieldLen, read.FieldNullable, read.IsPrimaryKey });
            read.FieldLen = 60;
            Assert.True(fields.Update(read));

            // Reshapes stored fields into the column layout the generators read: FieldIndex as
            // ColumnID, flags as TRUE/FALSE text, and the updated length of 60.
            DataSet columns = fields.SelectForCodeBuilder("9");
            Assert.Equal(new[] { "1", "2" }, Column(columns, "ColumnID"));
            Assert.Equal(new[] { "FALSE", "TRUE" }, Column(columns, "IsNull"));
            Assert.Equal(new[] { "TRUE", "FALSE" }, Column(columns, "IsPrimaryKey"));
            Assert.Equal(new[] { "4", "60" }, Column(columns, "Length"));
            Assert.Equal(new[] { "order_id" }, Column(fields.SelectPkForCodeBuilder("9"), "ColumnName"));

            // The renamed field drives the constant: client becomes FieldClient, with its remark
            // as the comment.
            string code = new BuilderTable(columns.Tables[0], null, "", "Shop", "", "", "", "Order", "Orders", "").BuilderList();
            Assert.Contains(" public static String FieldClient = \"client\"; // 买家", code);

            Assert.True(fields.Delete(id));
            // Deleting by id leaves only the other field of table 9.
            Assert.Equal(new[] { "client" }, Column(fields.Select("9"), "Name"));
        }

        [Fact]
        public void DynamicSnippetsStoreAndListBySeqNo()
        {
            TestStore.Open();
            DynamicAccess access = new DynamicAccess();
            // Insert returns the new id; ParentID left unset reads back as 0 and SeqNo as 1.
            int parent = access.Insert(new DynamicEntity { Name = "root", BeginText = "b", MiddleText = "m", EndText = "e" });
            int other = access.Insert(new DynamicEntity { Name = "other" });
            Assert.NotEqual(parent, other);
            DynamicEntity root = access.GetModel(parent.ToString());
            Assert.Equal(new object[] { "root", "b", "m", "e", 0, 1 }, new object[] { root.Name, root.BeginText, root.MiddleText, root.EndText, root.ParentID, root.SeqNo });
            // An id with no row gives null, not an exception.
            Assert.Null(access.GetModel("999"));

            // The children are added out of order to show that GetModelList sorts by SeqNo.
            access.Add(new DynamicEntity { Name = "second", ParentID = parent, SeqNo = 2 });
            access.Add(new DynamicEntity { Name = "first", ParentID = parent, SeqNo = 1 });
            Assert.Equal(new[] { "first", "second" }, access.GetModelList("ParentID=" + parent).Select(d => d.Name));

            root.Description = "snippet";
            root.SeqNo = 5;
            access.Update(root);
            Assert.Equal(new object[] { "snippet", 5 }, new object[] { access.GetModel(parent.ToString()).Description, access.GetModel(parent.ToString()).SeqNo });
            // With its SeqNo raised to 5, root is listed last by GetList.
            Assert.Equal("root", Column(access.GetList(""), "Name").Last());

            // Removes the rows whose parent is root, leaving root itself; Delete then removes the
            // unrelated row.
            access.DeleteChild(parent.ToString());
            access.Delete(other.ToString());
            Assert.Equal(new[] { "root" }, access.GetModelList("").Select(d => d.Name));
        }

        [Fact]
        public void TemplateTextAndDetailOfListedTemplates()
        {
            TestStore.Open();
            int sln = SolutionDAL.Singleton.Insert(new SolutionEntity { Name = "Shop", Guid = Guid.NewGuid() });
            int proj = ProjDAL.Singleton.Insert(new ProjEntity { SlnID = sln, Name = "Core", Guid = Guid.NewGuid() });
            int a = TemplateDAL.Singleton.Insert(new TemplateEntity { ProjID = proj, Name = "A", Text = "class A", Guid = Guid.NewGuid() });
            int b = TemplateDAL.Singleton.Insert(new TemplateEntity { ProjID = proj, Name = "B", Text = "class B", Guid = Guid.NewGuid() });
            TemplateDAL.Singleton.Insert(new TemplateEntity { ProjID = proj, Name = "C", Text = "class C", Guid = Guid.NewGuid() });

            // TemplateText reads the body, which GetModel leaves empty; Update(text, id) replaces
            // only the body, and an unknown id gives an empty string.
            Assert.Equal("class A", TemplateDAL.Singleton.TemplateText(a.ToString()));
            Assert.True(TemplateDAL.Singleton.Update("class A2", a.ToString()));
            Assert.Equal("class A2", TemplateDAL.Singleton.TemplateText(a.ToString()));
            Assert.Equal("", TemplateDAL.Singleton.GetModel(a).Text);
            Assert.Equal("", TemplateDAL.Singleton.TemplateText("999"));

            // Takes a comma-separated id list with a trailing comma, returns only the listed
            // templates (C is left out), and joins each to its project name.
            DataSet detail = TemplateDAL.Singleton.SelectBySlnID(a + "," + b + ",");
            Assert.Equal(new[] { a.ToString(), b.ToString() }, Column(detail, "TempID"));
            Assert.Equal(new[] { "Core", "Core" }, Column(detail, "ProjName"));
            Assert.Equal("class A2", Column(detail, "Text")[0]);
        }
    }
}
