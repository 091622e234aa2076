/*
 * Generates the source text of a serializable model class for one table. The text starts with the
 * header from BuilderBase.GetCopyright, then using directives, a namespace, a static TableName
 * constant and one static field per column. BuilderList drives SetCodeList, which appends
 * everything to the shared CodeText builder and takes the column lines from GetRow. The column
 * table must therefore be supplied through the full constructor before BuilderList is called.
 * DbTypeToCS is a separate lookup that maps database type names to C# type names.
 */
using System;
using System.Text;
using System.Data;
using HyLis.Common;

namespace DevelopHelper.CodeBuilder
{
    public class BuilderEntity
    {
        /// <summary>
        /// Column rows read by GetRow. Each row needs ColumnName and Description columns. This
        /// stays null after the parameterless constructor.
        /// </summary>
        private DataTable myColumnList = null;
        private DataTable myPrimaryKeysList = null;
        public string Company = string.Empty;
        public string Project = string.Empty;
        public string Author = string.Empty;
        public string YearCreated = string.Empty;
        public string DateCreated = string.Empty;
        public string ClassName = string.Empty;
        public string TableName = string.Empty;
        public string TableDescription = string.Empty;
        /// <summary>
        /// Output buffer. SetCodeList only appends to it and nothing here clears it, so each
        /// BuilderList call on one instance adds another full copy of the class text.
        /// </summary>
        public StringBuilder CodeText = new StringBuilder();

        public BuilderEntity()
        { 
        }

        public BuilderEntity(
            DataTable columnsList,
            DataTable primaryKeyList,
            string company,
            string project,
            string author,
            string yearCreated,
            string dateCreated,
            string className,
            string tableName,
            string description)
        {
            myColumnList = columnsList;
            myPrimaryKeysList = primaryKeyList;
            Company = company;
            Project = project;
            Author = author;
            YearCreated = yearCreated;
            DateCreated = dateCreated;
            ClassName = className;
            TableName = tableName;
            TableDescription = description;
        }

        /// <summary>
        /// Fills CodeText and returns its whole content, including anything appended by earlier
        /// calls.
        /// </summary>
        public string BuilderList()
        {
            SetCodeList();
            return this.CodeText.ToString();
        }

        private void SetCodeList()
        {
            CodeText.AppendLine(BuilderBase.GetCopyright(Company, Project, Author, YearCreated, DateCreated, ClassName, TableName, TableDescription));
            CodeText.AppendLine("using System;");
            CodeText.AppendLine("using System.Data;");
            CodeText.AppendLine("");
            // A non-empty Project gives a namespace of Project plus ".Model", so Project "Shop"
            // yields "namespace Shop.Model". An empty Project uses a fixed namespace name instead.
            if (Project != "")
            {
                CodeText.AppendLine("namespace " + Project + ".Model");
            }
            else
            {
                CodeText.AppendLine("namespace DralaTix.Model");
            }
            CodeText.AppendLine(" {");
            CodeText.AppendLine(" [Serializable]");
            CodeText.AppendLine(" public class " + ClassName);
            CodeText.AppendLine(" {");
            // Emits the table name as a string constant, with TableDescription placed after it as
            // a trailing line comment.
            CodeText.AppendLine(" public static String TableName = \"" + TableName + "\"; // " + TableDescription);
            // GetRow's text already ends in a newline, so AppendLine leaves one blank line before
            // the closing braces. A table with no columns gives just that blank line.
            CodeText.AppendLine(GetRow(myColumnList));
            CodeText.AppendLine(" }");
            CodeText.AppendLine("}");
        }

        /// <summary>
        /// Produces one line per column row, in table order. Each line declares a constant named
        /// Field plus the result of BuilderBase.GetPascalFieldName, holding the raw column name,
        /// with the description as a comment. A NULL description arrives as DBNull, whose ToString
        /// is empty, so that comment is left blank.
        /// </summary>
        private string GetRow(DataTable columnList)
        {
            StringBuilder strList = new StringBuilder();
            for (int i = 0; i < columnList.Rows.Count; i++)
            {
                string field = columnList.Rows[i]["ColumnName"].ToString();
                string fieldName = BuilderBase.GetPascalFieldName(field);
                string description = columnList.Rows[i]["Description"].ToString();
                strList.AppendLine(" public static String Field" + fieldName + " = \"" + field + "\"; // " + description);
            }
            return strList.ToString();
        }

        /// <summary>
        /// Maps a database type name to a C# type name after lowercasing and trimming, so "
        /// VarChar2 " gives "string". "long raw" matches as written, with its inner space. Any name
        /// not listed, including an empty one, falls back to "string", while a null dbtype throws
        /// on ToLower.
        /// </summary>
        public string DbTypeToCS(string dbtype)
        {
            switch (dbtype.ToLower().Trim())
            {
                case "varchar":
                    return "string";
                case "varchar2":
                    return "string";
                case "nvarchar":
                    return "string";
                case "nvarchar2":
                    return "string";
                case "char":
                    return "string";
                case "nchar":
                    return "string";
                case "text":
                    return "string";
                case "longtext":
                    return "string";
                case "ntext":
                    return "string";
                case "string":
                    return "string";
                case "date":
                    return "DateTime";
                case "datetime":
                    return "DateTime";
                case "smalldatetime":
                    return "DateTime";
                case "smallint":
                    return "int";
                case "single":
                    return "Single";
                case "int":
                    return "int";
                case "number":
                    return "int";
                case "bigint":
                    return "long";
                case "tinyint":
                    return "int";
                case "float":
                    return "decimal";
                case "numeric":
                    return "decimal";
                case "decimal":
                    return "decimal";
                case "money":
                    return "decimal";
                case "smallmoney":
                    return "decimal";
                case "real":
                    return "decimal";
                case "bit":
                    return "bool";
                case "binary":
                    return "byte[]";
                case "varbinary":
                    return "byte[]";
                case "image":
                    return "byte[]";
                case "raw":
                    return "byte[]";
                case "long":
                    return "byte[]";
                case "long raw":
                    return "byte[]";
                case "blob":
                    return "byte[]";
                case "bfile":
                    return "byte[]";
                case "uniqueidentifier":
                    return "Guid";
                case "integer":
                    return "int";
                case "double":
                    return "Double";
                case "enum":
                    return "Enum";
                case "timestamp":
                    return "DateTime";
                case "variant":
                    return "object";
                default:
                    return "string";
            }
        }
    }
}
