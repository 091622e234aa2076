/*
 * Turns a three-part text template into generated source code. It builds a C# class around the
 * template, compiles it in memory and calls its OutPut method with the table data held in a
 * CodeBuilderEntity. The file overload splits a template file into Head, Middle and Tail and
 * passes them to the string overload. GenerateCode wraps each part with WrapCode, which turns
 * plain lines into CodeText.AppendLine calls and ${...} placeholders into string concatenation,
 * while @@ lines stay as raw C#. Head runs once, Middle once per row of ColumnList and Tail once
 * after the loop, all appending to one StringBuilder whose text is returned.
 */
using System;
using System.Text;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Data;
using System.Reflection;
using Microsoft.CSharp;
using HyLis.Common;

namespace DevelopHelper.CodeBuilder
{
    public class DynamicCodeBuilder
    {
        /// <summary>
        /// 根据配置文档生成动态代码
        /// </summary>
        /// <param name="model"></param>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public string GetDynamicCode(DevelopHelper.Model.CodeBuilderEntity model, string filePath)
        {
            // A missing file yields an empty string rather than an exception, the same result as a
            // file with too few sections.
            if (!FileHelper.IsExistFile(filePath)) return "";
            string filetext = FileHelper.FileToString(filePath);
            // Sections are separated by a line of ten dashes.
            string[] items = filetext.Split(new string[] { "\r\n----------\r\n" }, StringSplitOptions.None);
            // At least three separators are needed. The text before the first separator is skipped
            // and parts after the fourth are ignored, so notes, separator, H, separator, M,
            // separator, T gives Head H, Middle M and Tail T. A file saved with bare \n line
            // endings does not split and returns an empty string.
            if (items.Length > 3)
            {
                string Head = items[1];
                string Middle = items[2];
                string Tail = items[3];
                return GetDynamicCode(model, Head, Middle, Tail);
            }
            return "";
        }

        /// <summary>
        /// 动态创建代码文本
        /// </summary>
        /// <param name="model">代码生成参数</param>
        /// <param name="Head">头部代码:包括版权宣言、import语句</param>
        /// <param name="Middle">中间代码,将遍历所有列</param>
        /// <param name="Tail">尾部代码,包括类似array.length的语句</param>
        /// <returns></returns>
        public string GetDynamicCode(DevelopHelper.Model.CodeBuilderEntity model, string Head, string Middle, string Tail)
        {
            // System, System.Data and System.Xml are the only assemblies the generated class
            // references, so template code that calls into any other assembly fails to compile.
            CSharpCodeProvider objCSharpCodeProvider = new CSharpCodeProvider();
            CompilerParameters objCompilerParameters = new CompilerParameters();
            objCompilerParameters.ReferencedAssemblies.Add("System.dll");
            objCompilerParameters.ReferencedAssemblies.Add("System.Data.dll");
            objCompilerParameters.ReferencedAssemblies.Add("System.Xml.dll");
            objCompilerParameters.GenerateExecutable = false;
            // GenerateInMemory loads the compiled assembly into the current process, so
            // CompiledAssembly can be used below without writing a file.
            objCompilerParameters.GenerateInMemory = true;
            string code = GenerateCode(Head, Middle, Tail);
            CompilerResults cr = objCSharpCodeProvider.CompileAssemblyFromSource(objCompilerParameters,code);
            objCSharpCodeProvider.Dispose();

            string msg = "";
            // On compile errors the error texts are joined with no separator and returned in place
            // of generated code, so the caller gets a string either way.
            if (cr.Errors.HasErrors)
            {
                Console.WriteLine("编译错误：");
                foreach (CompilerError err in cr.Errors)
                {
                    msg+=err.ErrorText ;
                }
                return msg;
            }
            else
            {
                Assembly objAssembly = cr.CompiledAssembly;
                // This type name must match the namespace and class written by GenerateCode; if
                // either changes, CreateInstance returns null and the next line throws.
                object objInstance = objAssembly.CreateInstance("DevelopHelper.DynamicCodeBuilder");
                MethodInfo objMI = objInstance.GetType().GetMethod("OutPut");

                // Null tables are replaced with empty ones, so the generated loop runs zero times.
                // AcceptChanges on an existing table removes rows marked deleted, which would
                // otherwise throw when the generated loop reads their values.
                if (model.ColumnList == null) model.ColumnList = new DataTable();
                else model.ColumnList.AcceptChanges();
                if (model.PrimaryKeyList == null) model.PrimaryKeyList = new DataTable();
                else model.PrimaryKeyList.AcceptChanges();

                // The order of these ten values must match the OutPut parameter list written in
                // GenerateCode, since Invoke binds arguments by position.
                object[] arguments = new object[] { 
						model.ColumnList, 
						model.PrimaryKeyList, 
						model.Company, 
						model.Project, 
						model.Author, 
						model.YearCreated, 
						model.DateCreated, 
						model.ClassName, 		//大写开头的名称，用为类名
						model.TableName, 		//实际的表名
						model.TableDescription}; 
                return objMI.Invoke(objInstance, arguments).ToString();
            }
        }

        /// <summary>
        /// 动态创建代码文本
        /// </summary>
        /// <param name="Head">头部代码:包括版权宣言、import语句</param>
        /// <param name="Middle">中间代码,将遍历所有列</param>
        /// <param name="Tail">尾部代码,包括类似array.length的语句</param>
        /// <returns></returns>
        public string GenerateCode(string Head, string Middle, string Tail)
        {
            // Each part becomes C# statements before it is placed: Head goes before the row loop,
            // Middle inside it after the per-row variables, and Tail after it.
            Head = WrapCode(Head);
            Middle = WrapCode(Middle);
            Tail = WrapCode(Tail);
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("using System;");
            sb.AppendLine("using System.Text;");
            sb.AppendLine("using System.Data;");
            sb.AppendLine("namespace DevelopHelper");
            sb.AppendLine("{");
            sb.AppendLine("public class DynamicCodeBuilder");
            sb.AppendLine("{");
            sb.AppendLine("public string OutPut(DataTable ColumnList, DataTable PrimaryKeysList, String Company, String Project, String Author, String YearCreated, String DateCreated, String ClassName, String TableName, String TableDescription)");
            sb.AppendLine("{");
            // rowCount is the zero-based index of the current row inside Middle and equals
            // totalRowCount in Tail. A template can therefore test rowCount < totalRowCount - 1 to
            // leave a separator off the last column.
            sb.AppendLine("int rowCount = 0;");
            sb.AppendLine("int totalRowCount = ColumnList.Rows.Count;");
            sb.AppendLine("StringBuilder CodeText = new StringBuilder();");
            sb.AppendLine(Head);
            sb.AppendLine("foreach (DataRow dr in ColumnList.Rows)");
            sb.AppendLine("{");
            // These variables are what a Middle template can use. Every row must have the columns
            // ColumnID, ColumnName, DataType, Length, IsNull and Description, or the DataRow
            // indexer throws at run time; CodeBuilderSql2000.GetColumnsList returns columns with
            // exactly these names.
            sb.AppendLine("string ColumnID = dr[\"ColumnID\"].ToString();");
            sb.AppendLine("string ColumnName = dr[\"ColumnName\"].ToString();");
            sb.AppendLine("string DataType = dr[\"DataType\"].ToString();");
            sb.AppendLine("string Length = dr[\"Length\"].ToString();");
            sb.AppendLine("string IsNull = dr[\"IsNull\"].ToString();");
            sb.AppendLine("string Description = dr[\"Description\"].ToString();");
            sb.AppendLine("string PascalName = GetPascalFieldName(ColumnName);");
            // An empty Pascal name, as from an empty column name or one of only underscores, stays
            // empty.
            sb.AppendLine("string CamelName = PascalName == \"\" ? \"\" : PascalName.Substring(0, 1).ToLower() + PascalName.Substring(1);");
            sb.AppendLine("string CsDataType = DbTypeToCS(DataType);");
            sb.AppendLine(Middle);
            sb.AppendLine("rowCount++;");
            sb.AppendLine("}");
            sb.AppendLine(Tail);
            sb.AppendLine("return CodeText.ToString();"); 
            sb.AppendLine("}");
            // Template lines are compiled into this same class, so @@ lines can call
            // GetPascalFieldName and DbTypeToCS as well.
            sb.AppendLine("private String GetPascalFieldName(string columnName)");
            sb.AppendLine("{");
            sb.AppendLine("string[] parts = columnName.Split('_');");
            sb.AppendLine("string fieldName = \"\";");
            sb.AppendLine("for (int i = 0; i < parts.Length; i++)");
            sb.AppendLine("{");
            // Example: "user_first_name" becomes "UserFirstName"; an empty part, as from "a__b" or
            // a trailing underscore, is skipped.
            sb.AppendLine("if (parts[i] == \"\") continue;");
            // Each part keeps its first letter upper-cased and the rest lower-cased, so a name
            // without underscores such as UserName becomes Username.
            sb.AppendLine("parts[i] = parts[i].Substring(0, 1).ToUpper() + parts[i].Substring(1).ToLower();");
            sb.AppendLine("fieldName += parts[i];");
            sb.AppendLine("}");
            sb.AppendLine("return fieldName;");
            sb.AppendLine("}");

            // Maps a database type name to a C# type name, ignoring case and surrounding
            // whitespace: " NVarChar " becomes nvarchar and returns string. Case labels must stay
            // unique, or the whole generated class fails to compile and the error text is returned
            // instead.
            sb.AppendLine("public string DbTypeToCS(string dbtype)");
            sb.AppendLine("{");
            sb.AppendLine("#region switch"); 
            sb.AppendLine(""); 
            sb.AppendLine("switch (dbtype.ToLower().Trim())");
            sb.AppendLine("{");
            sb.AppendLine("case \"varchar\": return \"string\";"); 
            sb.AppendLine("case \"varchar2\": return \"string\";"); 
            sb.AppendLine("case \"nvarchar\": return \"string\";"); 
            sb.AppendLine("case \"nvarchar2\": return \"string\";"); 
            sb.AppendLine("case \"char\": return \"string\";");  
            sb.AppendLine("case \"nchar\": return \"string\";");
            sb.AppendLine("case \"text\": return \"string\";");
            sb.AppendLine("case \"longtext\": return \"string\";");
            sb.AppendLine("case \"ntext\": return \"string\";"); 
            sb.AppendLine("case \"string\": return \"string\";");
            sb.AppendLine("case \"date\": return \"DateTime\";");
            sb.AppendLine("case \"datetime\": return \"DateTime\";"); 
            sb.AppendLine("case \"smalldatetime\": return \"DateTime\";");
            sb.AppendLine("case \"smallint\": return \"int\";");
            sb.AppendLine("case \"single\": return \"Single\";");
            sb.AppendLine("case \"int\": return \"int\";"); 
            sb.AppendLine("case \"number\": return \"int\";");
            sb.AppendLine("case \"bigint\": return \"long\";");
            sb.AppendLine("case \"tinyint\": return \"int\";");
            sb.AppendLine("case \"float\": return \"decimal\";");
            sb.AppendLine("case \"numeric\": return \"decimal\";");
            sb.AppendLine("case \"decimal\": return \"decimal\";");
            sb.AppendLine("case \"money\": return \"decimal\";");
            sb.AppendLine("case \"smallmoney\": return \"decimal\";");
            sb.AppendLine("case \"real\": return \"decimal\";");
            sb.AppendLine("case \"bit\": return \"bool\";");
            sb.AppendLine("case \"binary\": return \"byte[]\";");
            sb.AppendLine("case \"varbinary\": return \"byte[]\";");
            sb.AppendLine("case \"image\": return \"byte[]\";"); 
            sb.AppendLine("case \"raw\": return \"byte[]\";");
            sb.AppendLine("case \"long\": return \"byte[]\";");
            sb.AppendLine("case \"long raw\": return \"byte[]\";"); 
            sb.AppendLine("case \"blob\": return \"byte[]\";"); 
            sb.AppendLine("case \"bfile\": return \"byte[]\";");
            sb.AppendLine("case \"uniqueidentifier\": return \"Guid\";");
            sb.AppendLine("case \"integer\": return \"int\";");
            sb.AppendLine("case \"double\": return \"Double\";");
            sb.AppendLine("case \"enum\": return \"Enum\";");
            sb.AppendLine("case \"timestamp\": return \"DateTime\";");
            sb.AppendLine("case \"variant\": return \"object\";");
            sb.AppendLine("case \"boolean\": return \"bool\";");
           
            sb.AppendLine("}");
            sb.AppendLine("");
            sb.AppendLine("#endregion"); 
            // Any type not listed, such as xml, falls through to string.
            sb.AppendLine("return \"string\";");
            sb.AppendLine("}");
            sb.AppendLine("}");
            sb.AppendLine("}");
            return sb.ToString();
        }

        /// <summary>
        /// Converts one template part into C# statements line by line; the result is pasted
        /// directly into the body of the OutPut method.
        /// </summary>
        private string WrapCode(string text)
        {
            if (text == "") return "";
            // Lines are split only on \r\n, the same line ending the file overload's separator
            // uses.
            string[] lines = text.Split(new string[] { "\r\n" }, StringSplitOptions.None);
            StringBuilder sb = new StringBuilder();
            foreach (string line in lines)
            {
                string statement = "";
                // A line that starts with @@ and has at least one more character is copied as raw
                // C#, for loops or conditions around output lines. A line that is exactly @@ is
                // not raw and is output as the text @@.
                if (line.Length > 2 && line.Substring(0, 2) == "@@")
                {
                    statement = line.Substring(2);
                    sb.AppendLine(statement);
                    continue;
                }
                else
                {
                    // Only double quotes are escaped, and a backslash in template text is kept as
                    // is, so the compiler reads it as an escape sequence inside the generated
                    // literal. An empty line becomes CodeText.AppendLine(""), which emits a blank
                    // line.
                    string escapedLine = line.Replace("\"", "\\\"");
                    statement = "CodeText.AppendLine(\"" + escapedLine + "\");";
                    while (true)
                    {
                        // Example: Name ${ClassName} becomes "Name "+ClassName+"" in the emitted
                        // string. The check is startIndex > 0 because position 0 is always 'C'
                        // of CodeText. A '$' that does not open a ${...} closed on the same line
                        // is kept as text.
                        int startIndex = statement.IndexOf("${");
                        int endIndex = startIndex > 0 ? statement.IndexOf('}', startIndex) : -1;
                        if (endIndex > 0)
                        {
                            // length spans ${, the name and }, so Substring(2, length - 3) keeps
                            // only the expression: ${TableName} has length 12 and yields
                            // TableName. The expression is compiled as C#, so
                            // ${ClassName.ToLower()} also works.
                            int length = endIndex - startIndex + 1;
                            string placeholder = statement.Substring(startIndex, length);
                            string concatenation = "\"+" + placeholder.Substring(2, length - 3) + "+\"";
                            // Replace rewrites every copy of the same placeholder on the line at
                            // once; the loop ends when no ${ followed by a later } remains.
                            statement = statement.Replace(placeholder, concatenation);
                        }
                        else
                        {
                            break;
                        }
                    }
                    sb.AppendLine(statement);
                    continue;
                }
            }
            return sb.ToString();
        }
    }
}
