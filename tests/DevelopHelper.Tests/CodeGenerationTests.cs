/*
 * Tests the code generators on an in-memory two-column Users table. DynamicCodeBuilder expands
 * begin, middle and end templates, and GenCode compiles a C# template and calls its OutPut method.
 * BuilderTable and BuilderEntity write constants classes, and BuilderBase supplies the naming,
 * header and type helpers.
 */
using System;
using System.Data;
using System.IO;
using DevelopHelper.CodeBuilder;
using DevelopHelper.Model;
using Xunit;

namespace DevelopHelper.Tests
{
    public class CodeGenerationTests
    {
        /// <summary>
        /// The project name is a parameter so that the error-path tests can pass an empty one.
        /// </summary>
        private static CodeBuilderEntity Users(string project)
        {
            DataTable columns = new DataTable();
            foreach (string c in new[] { "ColumnID", "ColumnName", "DataType", "Length", "IsNull", "Description" })
                columns.Columns.Add(c);
            columns.Rows.Add("1", "user_id", "int", "4", "FALSE", "编号");
            columns.Rows.Add("2", "USER_NAME", "nvarchar", "50", "TRUE", "名称");
            return new CodeBuilderEntity
            {
                ColumnList = columns,
                Company = "Acme",
                Project = project,
                Author = "Li",
                YearCreated = "2026",
                DateCreated = "2026-12-14",
                ClassName = "User",
                TableName = "Users",
                TableDescription = "用户"
            };
        }

        private static string[] Lines(string text)
        {
            // Normalises line endings and drops trailing blank lines, so assertions compare whole
            // lines.
            return text.Replace("\r\n", "\n").TrimEnd('\n').Split('\n');
        }

        [Fact]
        public void DynamicCodeFromTemplateFileRepeatsMiddlePerColumn()
        {
            string file = Path.Combine(TestStore.NewFolder(), "entity.txt");
            // The file holds a title line and three dash-separated sections: begin, a middle
            // repeated for each column, and end. The @@ line is code whose variable sep becomes a
            // placeholder.
            File.WriteAllText(file, string.Join("\r\n", new[] {
                "model class",
                "----------",
                "class ${ClassName} // ${TableName} ${TableDescription}",
                "@@string sep = totalRowCount > 1 || false ? \",\" : \";\";",
                "----------",
                "${CsDataType} ${PascalName} ${CamelName} ${ColumnID} ${DataType} ${Length} ${IsNull} ${Description} | $",
                "----------",
                "end ${totalRowCount}${sep}" }));

            string code = new DynamicCodeBuilder().GetDynamicCode(Users("Shop"), file);

            // Traced: totalRowCount is 2, so sep is "," and the end line reads "end 2,". The title
            // and @@ lines emit nothing, a lone $ stays literal, and user_id and USER_NAME become
            // UserId/userId and UserName/userName.
            Assert.Equal(new[] {
                "class User // Users 用户",
                "int UserId userId 1 int 4 FALSE 编号 | $",
                "string UserName userName 2 nvarchar 50 TRUE 名称 | $",
                "end 2," }, Lines(code));
        }

        [Fact]
        public void DynamicCodeErrorPaths()
        {
            DynamicCodeBuilder builder = new DynamicCodeBuilder();
            // A missing template file yields an empty string rather than an exception.
            Assert.Equal("", builder.GetDynamicCode(Users(""), Path.Combine(TestStore.NewFolder(), "missing.txt")));

            // When the @@ code fails to compile, the text overload returns the compiler messages
            // instead of code, so no column is expanded.
            string messages = builder.GetDynamicCode(Users(""), "@@int x = undefinedName;", "${ColumnName}", "");
            Assert.Contains("undefinedName", messages);
            Assert.DoesNotContain("user_id", messages);
        }

        /// <summary>
        /// The smallest source GenCode accepts: a class named DynamicCodeBuilder with an OutPut
        /// method taking the column table, the key table and eight strings.
        /// </summary>
        private const string FullTemplate = @"using System;
using System.Data;
using System.Text;
namespace DevelopHelper
{
    public class DynamicCodeBuilder
    {
        public string OutPut(DataTable ColumnList, DataTable PrimaryKeysList, string Company, string Project, string Author,
            string YearCreated, string DateCreated, string ClassName, string TableName, string TableDescription)
        {
            StringBuilder sb = new StringBuilder(Project + "". "" + ClassName + "":"" + TableName);
            foreach (DataRow r in ColumnList.Rows) sb.Append("" "" + r[""ColumnName""]);
            return sb.Append("" keys "" + PrimaryKeysList.Rows.Count).ToString();
        }
    }
}";

        [Fact]
        public void GenCodeCompilesAndRunsFullTemplate()
        {
            string errors;
            string code = GenCode.GetGenCode(Users("Shop"), FullTemplate, out errors);
            Assert.Equal("", errors);
            // Traced: the project, ". ", class and table names, both column names, then 0 key
            // rows, even though Users sets no key list; errors stays empty.
            Assert.Equal("Shop. User:Users user_id USER_NAME keys 0", code);
        }

        [Fact]
        public void GenCodeErrorPaths()
        {
            string errors;
            // Whitespace-only source counts as empty and returns a fixed message.
            Assert.Equal("", GenCode.GetGenCode(Users(""), "  \r\n ", out errors));
            Assert.Equal("空文件无法编译！", errors);

            Assert.Equal("", GenCode.GetGenCode(Users(""), FullTemplate.Replace("sb.Append", "sb.Apend"), out errors));
            Assert.StartsWith("编译错误：", errors);
            Assert.Contains("Apend", errors);

            // Compilation succeeds, but without the expected class OutPut cannot be found, and the
            // message names it.
            Assert.Equal("", GenCode.GetGenCode(Users(""), FullTemplate.Replace("class DynamicCodeBuilder", "class Builder"), out errors));
            Assert.Contains("OutPut", errors);
        }

        [Fact]
        public void BuilderListWritesConstantsClassInProjectNamespace()
        {
            CodeBuilderEntity m = Users("Shop");
            // BuilderTable writes namespace Project.Model, a class named ClassName, a TableName
            // constant, and one Field constant per column named in Pascal form with its
            // description as the comment.
            string table = new BuilderTable(m).BuilderList();
            Assert.Contains("namespace Shop.Model", table);
            Assert.Contains(" public class User", table);
            Assert.Contains(" public static String TableName = \"Users\"; // 用户", table);
            Assert.Contains(" public static String FieldUserId = \"user_id\"; // 编号", table);
            Assert.Contains(" public static String FieldUserName = \"USER_NAME\"; // 名称", table);

            // With an empty project name, BuilderEntity uses a fixed namespace and adds a
            // System.Data using.
            string entity = new BuilderEntity(m.ColumnList, null, "Acme", "", "Li", "2026", "2026-12-14", "User", "Users", "用户").BuilderList();
            Assert.Contains("namespace DralaTix.Model", entity);
            Assert.Contains("using System.Data;", entity);
            Assert.Contains(" public static String FieldUserId = \"user_id\"; // 编号", entity);
        }

        [Fact]
        public void BuilderBaseNamesCopyrightAndTypesFromDatatypeIni()
        {
            // The working directory is reset to the test binaries folder, because the type lookup
            // reads datatype.ini from it.
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            // The name is split on underscores and each piece is capitalised and lower-cased after
            // its first letter.
            Assert.Equal("UserFirstName", BuilderBase.GetPascalFieldName("USER_first_name"));
            string copyright = BuilderBase.GetCopyright("Acme", "Shop", "Li", "2026", "2026-12-14", "User", "Users", "用户");
            Assert.Contains("// Copyright (C) 2026 Acme", copyright);
            Assert.Contains("// 文件名：User.cs", copyright);
            Assert.Contains("// 文件功能描述：用户", copyright);

            // The lookup trims and ignores case; an unmapped type such as Geometry comes back
            // trimmed and lower-cased.
            Assert.Equal("string", BuilderBase.DbTypeToCS("NVARCHAR "));
            Assert.Equal("long", BuilderBase.DbTypeToCS("bigint"));
            Assert.Equal("geometry", BuilderBase.DbTypeToCS(" Geometry"));
            Assert.True(BuilderBase.isValueType("DateTime"));
            Assert.False(BuilderBase.isValueType("string"));
        }
    }
}
