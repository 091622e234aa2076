/*
 * Generates the source text of a serializable model class that holds a table name constant and one
 * static field name constant per column. It can be built from separate values or copied from a
 * Model.CodeBuilderEntity. BuilderList calls SetCodeList, which writes the header from
 * BuilderBase.GetCopyright and the class body into CodeText, taking the column lines from GetRow.
 */
using System;
using System.Text;
using System.Data;
using HyLis.Common;

namespace DevelopHelper.CodeBuilder
{
    public class BuilderTable
    {
        /// <summary>
        /// Column rows read by GetRow, which need ColumnName and Description columns. This stays
        /// null after the parameterless constructor.
        /// </summary>
        private DataTable ColumnList = null;
        private DataTable PrimaryKeyList = null;
        public string Company = string.Empty;
        public string Project = string.Empty;
        public string Author = string.Empty;
        public string YearCreated = string.Empty;
        public string DateCreated = string.Empty;
        public string ClassName = string.Empty;
        public string TableName = string.Empty;
        public string TableDescription = string.Empty;
        /// <summary>
        /// Only ever appended to, so repeated BuilderList calls on one instance return the class
        /// text repeated.
        /// </summary>
        public StringBuilder CodeText = new StringBuilder();

        public BuilderTable()
        { 
        }

        /// <summary>
        /// Copies each value from the model. Later reassignments of the model's fields do not reach
        /// this builder, but the two DataTables are shared references.
        /// </summary>
        public BuilderTable(Model.CodeBuilderEntity model)
        {
            this.ColumnList = model.ColumnList;
            this.PrimaryKeyList = model.PrimaryKeyList;
            this.Company = model.Company;
            this.Project = model.Project;
            this.Author = model.Author;
            this.YearCreated = model.YearCreated;
            this.DateCreated = model.DateCreated;
            this.ClassName = model.ClassName;
            this.TableName = model.TableName;
            this.TableDescription = model.TableDescription;
        }

        public BuilderTable(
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
            this.ColumnList = columnsList;
            this.PrimaryKeyList = primaryKeyList;
            this.Company = company;
            this.Project = project;
            this.Author = author;
            this.YearCreated = yearCreated;
            this.DateCreated = dateCreated;
            this.ClassName = className;
            this.TableName = tableName;
            this.TableDescription = description;
        }

        public string BuilderList()
        {
            SetCodeList();
            return this.CodeText.ToString();
        }

        private void SetCodeList()
        {
            CodeText.AppendLine(BuilderBase.GetCopyright(Company, Project, Author, YearCreated, DateCreated, ClassName,TableName,TableDescription));
            // The generated body needs only System, for String and the Serializable attribute.
            CodeText.AppendLine("using System;");
            CodeText.AppendLine("");
            // An empty Project falls back to the DralaTix.Model namespace.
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
            CodeText.AppendLine(" public static String TableName = \""+ TableName +"\"; // " + TableDescription);
            // GetRow ends each line with a newline, so AppendLine adds a blank line after the last
            // field. A table with no columns produces a lone blank line.
            CodeText.AppendLine(GetRow(ColumnList));
            CodeText.AppendLine(" }");
            CodeText.AppendLine("}");
        }

        /// <summary>
        /// Emits, for each column row in order, a static String named Field plus
        /// BuilderBase.GetPascalFieldName of the column. It is set to the raw column name and
        /// followed by the description as a comment. A DBNull description prints as empty.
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
    }
}
