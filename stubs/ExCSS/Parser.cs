// Stand-in for the ExCSS 2.x Parser (namespace ExCSS), which no served package provides. The parsing is
// done by the served ExCSS 4.3.2 package (extern alias ExCSS4); its rules are mapped into the 2.x shape.
extern alias ExCSS4;

using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Css4 = ExCSS4::ExCSS;

namespace ExCSS
{
    public class Parser
    {
        private static readonly Regex UrlTerm = new Regex(@"^url\(\s*(.*?)\s*\)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);

        private static readonly Regex AtKeyword = new Regex(@"^\s*@[-\w]+");

        public StyleSheet Parse(string css)
        {
            // Unknown properties and invalid values and selectors are kept, as 2.x kept every declaration.
            var parser = new Css4.StylesheetParser(includeUnknownDeclarations: true, tolerateInvalidSelectors: true,
                tolerateInvalidValues: true, preserveDuplicateProperties: true);
            var sheet = new StyleSheet();
            foreach (var rule in parser.Parse(css ?? string.Empty).Children.OfType<Css4.IRule>())
            {
                switch (Map(rule, parser))
                {
                    case StyleRule styleRule: sheet.StyleRules.Add(styleRule); break;
                    case MediaRule mediaRule: sheet.MediaDirectives.Add(mediaRule); break;
                    case FontFaceRule fontFaceRule: sheet.FontFaceDirectives.Add(fontFaceRule); break;
                    case ImportRule importRule: sheet.ImportDirectives.Add(importRule); break;
                }
            }
            return sheet;
        }

        private static RuleSet Map(Css4.IRule rule, Css4.StylesheetParser parser)
        {
            switch (rule)
            {
                case Css4.IStyleRule styleRule:
                    var style = new StyleRule();
                    AddProperties(style.Declarations, styleRule.Style.Declarations);
                    return style;
                case Css4.IMediaRule mediaRule:
                    var media = new MediaRule();
                    foreach (var inner in mediaRule.Rules.Select(r => Map(r, parser)).Where(r => r != null))
                    {
                        media.RuleSets.Add(inner);
                    }
                    return media;
                case Css4.IFontFaceRule fontFaceRule:
                    // ExCSS 4 keeps one value per @font-face descriptor; the block is parsed again as a style
                    // rule so that repeated src descriptors (the .eot fallback) all stay.
                    var fontFace = new FontFaceRule();
                    var text = fontFaceRule.StylesheetText?.Text;
                    var asStyle = text == null ? null : parser.Parse(AtKeyword.Replace(text, "x")).StyleRules.FirstOrDefault();
                    AddProperties(fontFace.Declarations, asStyle?.Style.Declarations ?? fontFaceRule.Cast<Css4.IProperty>());
                    return fontFace;
                case Css4.IImportRule importRule:
                    return new ImportRule { Href = importRule.Href };
                default:
                    return null;
            }
        }

        private static void AddProperties(StyleDeclaration declarations, IEnumerable<Css4.IProperty> properties)
        {
            foreach (var property in properties)
            {
                var terms = ToTerms(property.Value ?? string.Empty);
                declarations.Add(new Property { Term = terms.Count == 1 ? terms[0] : new TermList(terms) });
            }
        }

        /// <summary>按顶层的空格与逗号拆分属性值 (括号与引号内的不拆)</summary>
        private static List<Term> ToTerms(string value)
        {
            var terms = new List<Term>();
            var token = new StringBuilder();
            char quote = '\0';
            int depth = 0;
            for (int i = 0; i <= value.Length; i++)
            {
                char c = i < value.Length ? value[i] : ' ';
                if (quote != '\0')
                {
                    if (c == '\\' && i + 1 < value.Length)
                    {
                        token.Append(c).Append(value[++i]);
                        continue;
                    }
                    if (c == quote)
                    {
                        quote = '\0';
                    }
                }
                else if (c == '"' || c == '\'')
                {
                    quote = c;
                }
                else if (c == '(' || c == ')')
                {
                    depth += c == '(' ? 1 : -1;
                }
                else if (depth <= 0 && (char.IsWhiteSpace(c) || c == ','))
                {
                    if (token.Length > 0)
                    {
                        terms.Add(ToTerm(token.ToString()));
                        token.Clear();
                    }
                    continue;
                }
                token.Append(c);
            }
            return terms;
        }

        private static PrimitiveTerm ToTerm(string token)
        {
            var url = UrlTerm.Match(token);
            if (url.Success)
            {
                return new PrimitiveTerm(UnitType.Uri, Unquote(url.Groups[1].Value));
            }
            return token[0] == '"' || token[0] == '\''
                ? new PrimitiveTerm(UnitType.String, Unquote(token))
                : new PrimitiveTerm(UnitType.Ident, token);
        }

        private static string Unquote(string s)
        {
            if (s.Length >= 2 && (s[0] == '"' || s[0] == '\'') && s[s.Length - 1] == s[0])
            {
                s = Regex.Replace(s.Substring(1, s.Length - 2), @"\\(.)", "$1");
            }
            return s;
        }
    }
}
