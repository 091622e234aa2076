/*
 * Static helpers for code generation. One turns an underscore-separated column name into a
 * Pascal-case name. Two read an INI file to map a database type to a C# type and to tell whether a
 * C# type is a value type. The last builds the comment header placed at the top of a generated
 * file.
 */
using System;
using System.Text;
using System.IO;
using HyLis.Common;

namespace DevelopHelper.CodeBuilder
{
    public class BuilderBase
    {
        /// <summary>
        /// A relative path, so it is resolved against the process's current directory; both INI
        /// lookups fall back to defaults when the file is not there.
        /// </summary>
        static string datatypefile = ".\\datatype.ini";

        /// <summary>
        /// Returns "" for an empty or all-underscore name; a null name throws at Split.
        /// </summary>
        public static string GetPascalFieldName(string columnName)
        {
            string[] parts = columnName.Split('_');
            string fieldname = "";
            for (int i = 0; i < parts.Length; i++)
            {
                // Every part after the first letter is lowered, so "USER_ID" gives "UserId" and
                // "userName" gives "Username". An empty part, such as from a double or trailing
                // "_", is skipped.
                if (parts[i] == "") continue;
                // Substring(1) of a one-letter part is "", so "A_B" gives "AB".
                parts[i] = parts[i].Substring(0, 1).ToUpper() + parts[i].Substring(1).ToLower();
                fieldname += parts[i];
            }

            return fieldname;
        }

        /// <summary>
        /// Gives one of three results: "string" when the INI file is missing, the DbToCS entry for
        /// the lowered, trimmed name when one is found, or that lowered name itself when the lookup
        /// is empty, so "NVARCHAR " with no entry gives "nvarchar".
        /// </summary>
        public static string DbTypeToCS(string dbtype)
        {
            string result = "string";

            if (!File.Exists(datatypefile))
            {
                return result;
            }

            string csType=IniFileHelper.ReadIniStr("DbToCS", dbtype.ToLower().Trim(), datatypefile);
            if(csType=="")
            {
                return dbtype.ToLower().Trim();
            }
            return csType;
        }

        /// <summary>
        /// 是否是值类型
        /// </summary>
        /// <param name="cstype"></param>
        /// <returns></returns>
        public static bool isValueType(string cstype)
        {
            // Only the exact text "true" counts, so "True", "1" or a missing file all give false;
            // the key is trimmed but, unlike in DbTypeToCS, not lowered.
            bool result = false;

            if (File.Exists(datatypefile))
            {
                if (IniFileHelper.ReadIniStr("isValueType", cstype.Trim(), datatypefile) == "true")
                {
                    result = true;
                }
            }

            return result;
        }
        
        /// <summary>
        /// 获得代码文件头部的版权声明
        /// </summary>
        /// <returns></returns>
        public static string GetCopyright(string company, string project, string author,
            string yearCreated, string dateCreated, 
            string className, string tableName,string description)
        {
			// Arguments are joined as given, with no date formatting; a null argument just leaves
			// its label bare, as string concatenation treats null as empty.
			StringBuilder builder = new StringBuilder();
            builder.AppendLine("/*----------------------------------------------------------------");
            builder.AppendLine("// Copyright (C) " + yearCreated + " " + company);
            builder.AppendLine("// 文件名：" + className + ".cs");
            builder.AppendLine("// 作者：" + author);
            builder.AppendLine("// 日期：" + dateCreated);
            builder.AppendLine("// 文件功能描述：" + description);
            builder.AppendLine("//----------------------------------------------------------------");
            builder.AppendLine("// 创建标识：" + dateCreated + " 版本：1.0 " + author + "  创建代码。");
            builder.AppendLine("// 修改标识：");
            builder.AppendLine("//--------------------------------------------------------------*/");
            return builder.ToString();
        }
    }
}
