/*
 * Finds comment nodes in an HTML tree and pulls script src and link href values out of tags
 * written inside those comments. GetComments does a recursive depth-first walk from the document
 * node. The two extraction methods match the comment text with static regexes built from HtmlNames
 * patterns, parse each match as a node and read one exact-case attribute. FileParseHelper calls
 * GetComments and then one of the extractors for each comment.
 */
namespace Tool.Parse
{
    using HtmlAgilityPack;
    using Common;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text.RegularExpressions;

    /// <summary>
    /// It holds static methods and two static regexes, and it has no instance state.
    /// </summary>
    internal class HtmlCommentParser
    {
        /// <summary>
        /// 获取注释
        /// </summary>
        internal static List<HtmlNode> GetComments(HtmlDocument doc)
        {
            // Filled in place by the recursive walk and returned in document order.
            List<HtmlNode> comments = new();
            // Starting at DocumentNode covers comments both outside and inside the html element.
            GetChildComments(doc.DocumentNode, ref comments);

            return comments;
        }
        private static void GetChildComments(HtmlNode node, ref List<HtmlNode> comments)
        {
            // A node is added before its children are visited, so the order is pre-order.
            if (node.NodeType == HtmlNodeType.Comment)
            {
                comments.Add(node);
            }

            // Recursion goes as deep as the tree, one frame per nesting level.
            foreach (HtmlNode childNode in node.ChildNodes)
            {
                GetChildComments(childNode, ref comments);
            }
        }

        //注释中的script
        private static readonly Regex RegexScript = new(HtmlNames.CommentScriptTag, ComparerOptions.IgnoreCaseSinglelineOptions);

        //注释中的script
        internal static List<string> GetCommentScriptSrc(string text)
        {
            List<string> scriptSrcs = new List<string>();

            // The static regex is case-insensitive and single-line, so a script tag inside a
            // comment may span several lines.
            var matches = RegexScript.Matches(text);

            foreach (Match item in matches)
            {
                try
                {
                    // Matches without the exact-case FormatNames.SrcAttribute attribute are skipped. Parsing errors
                    // are swallowed, so one malformed match does not stop the others.
                    HtmlAttribute att = HtmlNode.CreateNode(item.Value)?.Attributes?.FirstOrDefault(attr => attr.Name == FormatNames.SrcAttribute);

                    if (att != null)
                    {
                        // Values are added in match order, and duplicates are kept.
                        scriptSrcs.Add(att.Value);
                    }
                    else
                    {
                        continue;
                    }
                }
                catch (Exception)
                {
                }
            }

            // An empty list is returned when no match yields a src.
            return scriptSrcs;
        }

        //注释中的link
        private static readonly Regex RegexLink = new(HtmlNames.CommentLinkTag, ComparerOptions.IgnoreCaseSinglelineOptions);

        //注释中的link
        internal static List<string> GetCommentLinkHref(string text)
        {
            List<string> linkHrefs = new List<string>();

            // The pattern comes from HtmlNames.CommentLinkTag and uses the same case-insensitive,
            // single-line options as the script regex.
            var matches = RegexLink.Matches(text);

            foreach (Match item in matches)
            {
                try
                {
                    // Matches without the exact-case FormatNames.HrefAttribute attribute, or that fail to parse, are
                    // skipped without error.
                    HtmlAttribute att = HtmlNode.CreateNode(item.Value)?.Attributes?.FirstOrDefault(attr => attr.Name == FormatNames.HrefAttribute);

                    if (att != null)
                    {
                        linkHrefs.Add(att.Value);
                    }
                    else
                    {
                        continue;
                    }
                }
                catch (Exception)
                {
                }
            }

            // Hrefs come back in match order, duplicates included. The list is empty when nothing
            // matched.
            return linkHrefs;
        }
    }
}
