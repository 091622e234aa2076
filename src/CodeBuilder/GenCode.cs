/*
 * Compiles a C# template given as text into an in-memory assembly, then calls a fixed entry point
 * in it with a table's column list, primary key list and descriptive fields, and returns the text
 * that call produces. An empty template, compiler errors or a missing entry point each give an
 * empty result with a message in errorsMsg rather than an exception.
 */
using System;
using System.CodeDom.Compiler;
using System.Data;
using System.Reflection;

namespace DevelopHelper.CodeBuilder {
    public class GenCode {
        /// <summary>
        /// errorsMsg is empty on success, so callers should check it: an empty return can mean
        /// failure or a template that produced nothing.
        /// </summary>
        public static String GetGenCode(Model.CodeBuilderEntity model, string templateText, out string errorsMsg) {
            errorsMsg = "";
            if (templateText.Trim() == "") {
                errorsMsg = "空文件无法编译！";
                return "";
            }

            string generatedCode = "";
            Microsoft.CSharp.CSharpCodeProvider csp = new Microsoft.CSharp.CSharpCodeProvider();
            System.CodeDom.Compiler.CompilerParameters cp = new CompilerParameters();

            // Only these three framework assemblies are referenced, so the template can use
            // System, System.Data and System.Xml types but not types from this program.
            cp.ReferencedAssemblies.Add("System.dll");
            cp.ReferencedAssemblies.Add("System.Data.dll");
            cp.ReferencedAssemblies.Add("System.Xml.dll");
            cp.GenerateExecutable = false;
            cp.GenerateInMemory = true;

            CompilerResults cr = csp.CompileAssemblyFromSource(cp, new string[] { templateText });
            csp.Dispose();
            if (cr.Errors.HasErrors) {
                errorsMsg = "编译错误：";
                foreach (CompilerError ce in cr.Errors) {
                    // Error texts are appended with no separator between them.
                    errorsMsg += ce.ErrorText;
                }
            } else {
                System.Reflection.Assembly objAssembly = cr.CompiledAssembly;
                // The template must define DevelopHelper.DynamicCodeBuilder with a parameterless
                // constructor and a public OutPut method taking these ten arguments in this order;
                // without them the result is empty and errorsMsg says so.
                object objInstance = objAssembly.CreateInstance("DevelopHelper.DynamicCodeBuilder");
                MethodInfo objMI = objInstance == null ? null : objInstance.GetType().GetMethod("OutPut");
                if (objMI == null) {
                    errorsMsg = "模板中没有 DevelopHelper.DynamicCodeBuilder.OutPut 方法！";
                    return "";
                }

                // Null tables become empty ones so the template always gets a DataTable;
                // AcceptChanges drops rows marked deleted and commits pending edits before the
                // template reads them.
                if (model.ColumnList == null) model.ColumnList = new DataTable(); else model.ColumnList.AcceptChanges();
                if (model.PrimaryKeyList == null) model.PrimaryKeyList = new DataTable(); else model.PrimaryKeyList.AcceptChanges();

                generatedCode = objMI.Invoke(objInstance, new object[] {
                    model.ColumnList, model.PrimaryKeyList, model.Company, model.Project, model.Author,
                    model.YearCreated, model.DateCreated, model.ClassName, model.TableName, model.TableDescription
                }).ToString();
            }

            return generatedCode;
        }
    }
}
