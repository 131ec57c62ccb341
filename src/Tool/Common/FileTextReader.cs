/*
 * Reads text files. ReadCss and ReadHtml both return the whole file decoded with the given
 * encoding. ReadLines returns the non-blank lines of a file, each trimmed.
 */
using DwrUtility;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Tool.Common
{
    /// <summary>
    ///  文件帮助类
    /// </summary>
    internal class FileTextReader
    {
      /// <summary>
      /// 读取CSS,HTML
      /// </summary>
      /// <param name="path"></param>
      /// <param name="defaultEncoding"></param>
      /// <returns></returns>
        internal static string ReadCss(string path, Encoding defaultEncoding)
        {
            return File.ReadAllText(path, defaultEncoding);
        }

        internal static string ReadHtml(string path, Encoding defaultEncoding)
        {
           return File.ReadAllText(path, defaultEncoding);
        }

        internal static List<string> ReadLines(string path)
        { 
            // Splitting on both CR and LF with RemoveEmptyEntries handles any newline style.
            // Whitespace-only lines are then dropped and the rest trimmed. Example: "a\r\n  b
            // \r\n\r\n" gives ["a", "b"].
            return FileHelper.ReadText(path).Split(new[] { '\r', '\n' }, System.StringSplitOptions.RemoveEmptyEntries).Where(p => !p.IsWhiteSpace())
              .Select(p => p.Trim())
              .ToList();
        }
    }
}
