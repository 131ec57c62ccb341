/*
 * Builds the directory names used when saving output. Each name is derived from a cleaned text,
 * the current task kind, or what already exists on disk. StripInvalidChars removes every match of
 * a shared pattern. BuildDomainFolderName adds a kind-specific prefix. FindAvailableDirName adds a
 * numeric suffix until the folder under the save directory is unused. BuildTempDirName either
 * returns a fixed path, probes for a free numbered path, or falls back to a random GUID, depending
 * on the kind.
 */
using DwrUtility;
using System;
using System.IO;
using System.Text.RegularExpressions;
using Tool.Models;

namespace Tool.Common
{
    /// <summary>
    /// 文录名相关方法
    /// </summary>
    internal class DirectoryNamer
    {
        /// <summary>
        /// The pattern comes from TextCache.Text07 and is compiled once. It is then shared by every
        /// StripInvalidChars call, which deletes every match instead of substituting a character.
        /// </summary>
        static readonly Regex InvalidCharsRegex = new Regex(TextCache.Text07, ComparerOptions.IgnoreCaseSinglelineOptions);
        /// <summary>
        /// 清除文件非法字符
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        internal static string StripInvalidChars(string text)
        {
            // Blank input short-circuits to an empty string, so callers never get the input back
            // unchanged.
            if (text.IsWhiteSpace())
            {
                return "";
            }
            // Only spaces, carriage returns and line feeds are trimmed after the matches are
            // removed, so leading or trailing tabs survive.
            return InvalidCharsRegex.Replace(text, "").Trim(' ', '\r', '\n');
        }

        /// <summary>
        /// 获取域名
        /// </summary>
        /// <param name="domain"></param>
        /// <returns></returns>
        internal static string BuildDomainFolderName(string domain)
        {
            string prefix;
            // Kinds without their own case, including any added later, fall to the default prefix.
            switch (AppConfig.TaskKind)
            {
                case SiteKind.C:
                    prefix =SecondaryStrings.SecondaryText08;
                    break;

                case SiteKind.Py:
                    prefix = SecondaryStrings.SecondaryText09;
                    break;

                case SiteKind.Dn: prefix = StringTable.DecodedText07; break;
                case SiteKind.Df: prefix = StringTable.DecodedText08; break;
                default:
                    prefix = SecondaryStrings.SecondaryText10;
                    break;
            }
            // The result is always the prefix, an underscore, then the domain cleaned by
            // ToExcludeInvalidCharacters.
            return prefix + "_" + domain.ToExcludeInvalidCharacters();
        }
        internal static string FindAvailableDirName(string dir)
        {
            var index = 1;
            // Example: for dir "site" where SaveDirectory\site and site_2 exist but site_3 does
            // not, the loop tries site_2, then site_3, and returns "site_3".
            var sourcePath = AppConfig.SaveDirectory.TrimTrailingSlash() + "\\" + dir;
            while (Directory.Exists(sourcePath))
            {
                index++;
                sourcePath = string.Format("{0}\\{1}_{2}", AppConfig.SaveDirectory.TrimTrailingSlash(), dir, index);
            }
            // Index 1 means the plain name was free. Because the first retry already uses 2, a
            // "_1" suffix is never produced here.
            if (index != 1)
            {
                return string.Format("{0}_{1}", dir, index);
            }
            return dir;
        }

        internal static string BuildTempDirName(string dir)
        {
            string result;
            // The second decoded part and dir are joined with no separator between them.
            var sourcePath = StringTable.DecodedText24 + "\\" + TextDecoderE.DecodedFpText + dir;

            switch (AppConfig.TaskKind)
            {
                case SiteKind.C:
                case SiteKind.Dn:
                case SiteKind.Df:
                    // These kinds return the base path as is, without checking whether it already
                    // exists.
                    result = sourcePath;
                    break;

                case SiteKind.Py:
                    var index = 1;
                    // Existence is probed with BaseDirectoryWithSlash in front, but the returned
                    // value leaves that prefix off. The suffix is always present, starting at
                    // "_1". Example: if base+path_1 exists and base+path_2 does not, the result is
                    // path_2.
                    var newSourcePath = string.Format("{0}{1}_{2}", AppConfig.BaseDirectoryWithSlash, sourcePath, index);
                    while (Directory.Exists(newSourcePath))
                    {
                        index++;
                        newSourcePath = string.Format("{0}{1}_{2}", AppConfig.BaseDirectoryWithSlash, sourcePath, index);
                    }
                    result = string.Format("{0}_{1}", sourcePath, index);
                    break;

                default:
                    // The "N" format yields 32 hex digits with no hyphens, so the name is unique
                    // but unrelated to dir.
                    result = Guid.NewGuid().ToString("N");
                    break;
            }
            return result;
        }
    }
}
