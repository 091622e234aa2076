/*
 * Thin wrappers over System.IO for three file tasks: create a directory only when it is absent,
 * test whether a file exists, and read a whole file as text.
 */
using System.IO;

namespace HyLis.Common
{
    /// <summary>
    /// 文件和目录操作
    /// </summary>
    public static class FileHelper
    {
        /// <summary>
        /// 创建目录，已存在时不做任何操作
        /// </summary>
        public static void CreateDirectory(string directoryPath)
        {
            if (!Directory.Exists(directoryPath))
            {
                Directory.CreateDirectory(directoryPath);
            }
        }

        /// <summary>
        /// 文件是否存在
        /// </summary>
        public static bool IsExistFile(string filePath)
        {
            return File.Exists(filePath);
        }

        /// <summary>
        /// 读取整个文件的文本
        /// </summary>
        public static string FileToString(string filePath)
        {
            // Exceptions from File.ReadAllText, such as for a missing file, reach the caller
            // unchanged.
            return File.ReadAllText(filePath);
        }
    }
}
