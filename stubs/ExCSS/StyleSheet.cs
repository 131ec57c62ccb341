// Stand-in for the ExCSS 2.x object model (namespace ExCSS), which no served package provides:
// only the types and members the code calls. Parser (Parser.cs) fills it from ExCSS 4.3.2.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace ExCSS
{
    public enum RuleType
    {
        Style,
        Import,
        Media,
        FontFace
    }

    public enum UnitType
    {
        Unknown,
        Ident,
        String,
        Uri
    }

    /// <summary>样式表: 顶层样式规则与 @media、@font-face、@import 指令</summary>
    public class StyleSheet
    {
        public IList<StyleRule> StyleRules { get; } = new List<StyleRule>();

        public IList<MediaRule> MediaDirectives { get; } = new List<MediaRule>();

        public IList<FontFaceRule> FontFaceDirectives { get; } = new List<FontFaceRule>();

        public IList<ImportRule> ImportDirectives { get; } = new List<ImportRule>();
    }

    public abstract class RuleSet
    {
        protected RuleSet(RuleType ruleType)
        {
            RuleType = ruleType;
        }

        public RuleType RuleType { get; }
    }

    public class StyleRule : RuleSet
    {
        public StyleRule() : base(RuleType.Style) { }

        public StyleDeclaration Declarations { get; } = new StyleDeclaration();
    }

    public class MediaRule : RuleSet
    {
        public MediaRule() : base(RuleType.Media) { }

        /// <summary>@media 块内的规则 (样式规则与嵌套的 @media)</summary>
        public IList<RuleSet> RuleSets { get; } = new List<RuleSet>();
    }

    public class FontFaceRule : RuleSet
    {
        public FontFaceRule() : base(RuleType.FontFace) { }

        public StyleDeclaration Declarations { get; } = new StyleDeclaration();
    }

    public class ImportRule : RuleSet
    {
        public ImportRule() : base(RuleType.Import) { }

        public string Href { get; set; }
    }

    public class StyleDeclaration : List<Property>
    {
    }

    public class Property
    {
        public Term Term { get; set; }
    }

    public abstract class Term
    {
    }

    /// <summary>单个值; url() 的 PrimitiveType 为 UnitType.Uri, Value 为去掉引号的地址</summary>
    public class PrimitiveTerm : Term
    {
        public PrimitiveTerm(UnitType primitiveType, object value)
        {
            PrimitiveType = primitiveType;
            Value = value;
        }

        public UnitType PrimitiveType { get; }

        public object Value { get; }
    }

    /// <summary>以逗号或空格分隔的多个值</summary>
    public class TermList : Term, IEnumerable<Term>
    {
        private readonly List<Term> _terms;

        public TermList(IEnumerable<Term> terms)
        {
            _terms = terms.ToList();
        }

        public IEnumerator<Term> GetEnumerator() => _terms.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
