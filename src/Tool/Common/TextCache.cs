using System.Linq;
using System.Web;
using Tool.Models;

namespace Tool.Common
{
    /// <summary>
    /// Holds lazily decoded text values. Each TextNN property decodes its own sequence from
    /// CodePointSource on first read and stores the result in the matching _TextNN backing
    /// property. There is no shared state between entries, so adding one means a new backing
    /// property plus a getter that pairs one source method with its own offset and divisor.
    /// </summary>
    internal class TextCache
    {
        /// <summary>
        /// Stays null until the first read of Text01. Null is the only "not yet decoded" marker, so
        /// nothing else should assign null here unless a re-decode on the next read is wanted.
        /// </summary>
        private static string _Text01 { get; set; }

        internal static string Text01



        {

            get
            {
                // There is no lock around this check. Two threads reading for the first time at
                // once can both decode. The later assignment wins, and the callers may hold
                // different string instances with equal content only if the source returns the
                // same numbers each time.
                if (_Text01 == null)
                {
                    // Each number p becomes one char as (p - 24) / 9, using integer division. For
                    // example, p = 609 gives (609 - 24) / 9 = 65. Any remainder is dropped, so 610
                    // through 617 give the same char as 609. The offset and divisor must match the
                    // ones used to produce the stored numbers for Wj, or every char comes out
                    // shifted.
                    _Text01 = string.Join("", new CodePointSource().Wj().Select(p => (char)((p - 24) / 9)));
                }
                return _Text01;
            }
        }
        private static string _Text02 { get; set; }

        internal static string Text02



        {

            get
            {
                if (_Text02 == null)
                {
                    // Same scheme as Text01, but with offset 12 and divisor 5. For example, p =
                    // 337 gives (337 - 12) / 5 = 65. Each entry has its own pair, so the pair on
                    // one line cannot be copied to another.
                    _Text02 = string.Join("", new CodePointSource().Uq().Select(p => (char)((p - 12) / 5)));
                }
                return _Text02;
            }
        }
        private static string _Text03 { get; set; }

        internal static string Text03



        {

            get
            {
                if (_Text03 == null)
                {
                    // A divisor of 1 leaves only the offset, so each char is simply p - 8. For
                    // example, p = 73 gives 65.
                    _Text03 = string.Join("", new CodePointSource().Nd().Select(p => (char)((p - 8) / 1)));
                }
                return _Text03;
            }
        }
        private static string _Text04 { get; set; }

        internal static string Text04



        {

            get
            {
                if (_Text04 == null)
                {
                    _Text04 = string.Join("", new CodePointSource().Ej().Select(p => (char)((p - 12) / 13)));
                }
                return _Text04;
            }
        }
        private static string _Text05 { get; set; }

        internal static string Text05



        {

            get
            {
                if (_Text05 == null)
                {
                    _Text05 = string.Join("", new CodePointSource().Fi().Select(p => (char)((p - 19) / 11)));
                }
                return _Text05;
            }
        }
        private static string _Text06 { get; set; }

        internal static string Text06



        {

            get
            {
                if (_Text06 == null)
                {
                    // Text06 and Text14 use the same pair (5, 4) with different source methods (At
                    // and We). Changing one pair does not affect the other.
                    _Text06 = string.Join("", new CodePointSource().At().Select(p => (char)((p - 5) / 4)));
                }
                return _Text06;
            }
        }
        private static string _Text07 { get; set; }

        internal static string Text07



        {

            get
            {
                if (_Text07 == null)
                {
                    _Text07 = string.Join("", new CodePointSource().Gc().Select(p => (char)((p - 1) / 4)));
                }
                return _Text07;
            }
        }
        private static string _Text08 { get; set; }

        internal static string Text08



        {

            get
            {
                if (_Text08 == null)
                {
                    _Text08 = string.Join("", new CodePointSource().Mx().Select(p => (char)((p - 6) / 14)));
                }
                return _Text08;
            }
        }
        private static string _Text09 { get; set; }

        internal static string Text09



        {

            get
            {
                if (_Text09 == null)
                {
                    _Text09 = string.Join("", new CodePointSource().Vr().Select(p => (char)((p - 17) / 7)));
                }
                return _Text09;
            }
        }
        private static string _Text10 { get; set; }

        internal static string Text10



        {

            get
            {
                if (_Text10 == null)
                {
                    _Text10 = string.Join("", new CodePointSource().Jw().Select(p => (char)((p - 11) / 12)));
                }
                return _Text10;
            }
        }
        private static string _Text11 { get; set; }

        internal static string Text11



        {

            get
            {
                if (_Text11 == null)
                {
                    _Text11 = string.Join("", new CodePointSource().Si().Select(p => (char)((p - 15) / 22)));
                }
                return _Text11;
            }
        }
        private static string _Text12 { get; set; }

        internal static string Text12



        {

            get
            {
                if (_Text12 == null)
                {
                    _Text12 = string.Join("", new CodePointSource().Gl().Select(p => (char)((p - 15) / 4)));
                }
                return _Text12;
            }
        }
        private static string _Text13 { get; set; }

        internal static string Text13



        {

            get
            {
                if (_Text13 == null)
                {
                    _Text13 = string.Join("", new CodePointSource().Sw().Select(p => (char)((p - 23) / 15)));
                }
                return _Text13;
            }
        }
        private static string _Text14 { get; set; }

        internal static string Text14



        {

            get
            {
                if (_Text14 == null)
                {
                    _Text14 = string.Join("", new CodePointSource().We().Select(p => (char)((p - 5) / 4)));
                }
                return _Text14;
            }
        }
        private static string _Text15 { get; set; }

        internal static string Text15



        {

            get
            {
                if (_Text15 == null)
                {
                    _Text15 = string.Join("", new CodePointSource().Iv().Select(p => (char)((p - 9) / 5)));
                }
                return _Text15;
            }
        }
        private static string _Text16 { get; set; }

        internal static string Text16



        {

            get
            {
                if (_Text16 == null)
                {
                    _Text16 = string.Join("", new CodePointSource().Eb().Select(p => (char)((p - 11) / 8)));
                }
                return _Text16;
            }
        }
        private static string _Text17 { get; set; }

        internal static string Text17



        {

            get
            {
                if (_Text17 == null)
                {
                    _Text17 = string.Join("", new CodePointSource().Uf().Select(p => (char)((p - 12) / 14)));
                }
                return _Text17;
            }
        }
        private static string _Text18 { get; set; }

        internal static string Text18



        {

            get
            {
                if (_Text18 == null)
                {
                    _Text18 = string.Join("", new CodePointSource().Xy().Select(p => (char)((p - 7) / 18)));
                }
                return _Text18;
            }
        }
        private static string _Text19 { get; set; }

        internal static string Text19



        {

            get
            {
                if (_Text19 == null)
                {
                    _Text19 = string.Join("", new CodePointSource().Ou().Select(p => (char)((p - 4) / 20)));
                }
                return _Text19;
            }
        }
        private static string _Text20 { get; set; }

        internal static string Text20



        {

            get
            {
                if (_Text20 == null)
                {
                    _Text20 = string.Join("", new CodePointSource().Oa().Select(p => (char)((p - 11) / 24)));
                }
                return _Text20;
            }
        }
        private static string _Text21 { get; set; }

        internal static string Text21



        {

            get
            {
                if (_Text21 == null)
                {
                    _Text21 = string.Join("", new CodePointSource().Dj().Select(p => (char)((p - 3) / 22)));
                }
                return _Text21;
            }
        }
        private static string _Text22 { get; set; }

        internal static string Text22



        {

            get
            {
                if (_Text22 == null)
                {
                    // With divisor 2, adjacent odd and even numbers collapse to one char. For
                    // example, 154 and 155 both give (154 - 24) / 2 = 65.
                    _Text22 = string.Join("", new CodePointSource().Hq().Select(p => (char)((p - 24) / 2)));
                }
                return _Text22;
            }
        }
        private static string _Text23 { get; set; }

        internal static string Text23



        {

            get
            {
                if (_Text23 == null)
                {
                    // A divisor of 1 here too, so each char is p - 10.
                    _Text23 = string.Join("", new CodePointSource().Xi().Select(p => (char)((p - 10) / 1)));
                }
                return _Text23;
            }
        }
        private static string _Text24 { get; set; }

        internal static string Text24



        {

            get
            {
                if (_Text24 == null)
                {
                    _Text24 = string.Join("", new CodePointSource().Bq().Select(p => (char)((p - 18) / 9)));
                }
                return _Text24;
            }
        }
        private static string _Text25 { get; set; }

        internal static string Text25



        {

            get
            {
                if (_Text25 == null)
                {
                    _Text25 = string.Join("", new CodePointSource().Tt().Select(p => (char)((p - 7) / 8)));
                }
                return _Text25;
            }
        }
        private static string _Text26 { get; set; }

        internal static string Text26



        {

            get
            {
                if (_Text26 == null)
                {
                    _Text26 = string.Join("", new CodePointSource().Jb().Select(p => (char)((p - 24) / 10)));
                }
                return _Text26;
            }
        }
        private static string _Text27 { get; set; }

        internal static string Text27



        {

            get
            {
                if (_Text27 == null)
                {
                    _Text27 = string.Join("", new CodePointSource().Lj().Select(p => (char)((p - 20) / 21)));
                }
                return _Text27;
            }
        }
        private static string _Text28 { get; set; }

        internal static string Text28



        {

            get
            {
                if (_Text28 == null)
                {
                    _Text28 = string.Join("", new CodePointSource().Ji().Select(p => (char)((p - 23) / 5)));
                }
                return _Text28;
            }
        }
        private static string _Text29 { get; set; }

        internal static string Text29



        {

            get
            {
                if (_Text29 == null)
                {
                    _Text29 = string.Join("", new CodePointSource().Bf().Select(p => (char)((p - 9) / 15)));
                }
                return _Text29;
            }
        }
        private static string _Text30 { get; set; }

        internal static string Text30



        {

            get
            {
                if (_Text30 == null)
                {
                    _Text30 = string.Join("", new CodePointSource().Lr().Select(p => (char)((p - 15) / 15)));
                }
                return _Text30;
            }
        }
        private static string _Text31 { get; set; }

        internal static string Text31



        {

            get
            {
                if (_Text31 == null)
                {
                    _Text31 = string.Join("", new CodePointSource().Cs().Select(p => (char)((p - 14) / 17)));
                }
                return _Text31;
            }
        }
        private static string _Text32 { get; set; }

        internal static string Text32



        {

            get
            {
                if (_Text32 == null)
                {
                    _Text32 = string.Join("", new CodePointSource().Ke().Select(p => (char)((p - 18) / 10)));
                }
                return _Text32;
            }
        }
        private static string _Text33 { get; set; }

        internal static string Text33



        {

            get
            {
                if (_Text33 == null)
                {
                    _Text33 = string.Join("", new CodePointSource().Mh().Select(p => (char)((p - 1) / 23)));
                }
                return _Text33;
            }
        }
        private static string _Text34 { get; set; }

        internal static string Text34



        {

            get
            {
                if (_Text34 == null)
                {
                    _Text34 = string.Join("", new CodePointSource().Ah().Select(p => (char)((p - 16) / 2)));
                }
                return _Text34;
            }
        }
        private static string _Text35 { get; set; }

        internal static string Text35



        {

            get
            {
                if (_Text35 == null)
                {
                    _Text35 = string.Join("", new CodePointSource().Iu().Select(p => (char)((p - 14) / 15)));
                }
                return _Text35;
            }
        }
        private static string _Text36 { get; set; }

        internal static string Text36



        {

            get
            {
                if (_Text36 == null)
                {
                    _Text36 = string.Join("", new CodePointSource().Aa().Select(p => (char)((p - 16) / 14)));
                }
                return _Text36;
            }
        }
        private static string _Text37 { get; set; }

        internal static string Text37



        {

            get
            {
                if (_Text37 == null)
                {
                    _Text37 = string.Join("", new CodePointSource().Eh().Select(p => (char)((p - 18) / 6)));
                }
                return _Text37;
            }
        }
        private static string _Text38 { get; set; }

        internal static string Text38



        {

            get
            {
                if (_Text38 == null)
                {
                    _Text38 = string.Join("", new CodePointSource().Hd().Select(p => (char)((p - 22) / 19)));
                }
                return _Text38;
            }
        }
        private static string _Text39 { get; set; }

        internal static string Text39



        {

            get
            {
                if (_Text39 == null)
                {
                    _Text39 = string.Join("", new CodePointSource().Gy().Select(p => (char)((p - 2) / 13)));
                }
                return _Text39;
            }
        }
        private static string _Text40 { get; set; }

        internal static string Text40



        {

            get
            {
                if (_Text40 == null)
                {
                    _Text40 = string.Join("", new CodePointSource().Nl().Select(p => (char)((p - 21) / 24)));
                }
                return _Text40;
            }
        }
        private static string _Text41 { get; set; }

        internal static string Text41



        {

            get
            {
                if (_Text41 == null)
                {
                    _Text41 = string.Join("", new CodePointSource().Nm().Select(p => (char)((p - 21) / 11)));
                }
                return _Text41;
            }
        }
        private static string _Text42 { get; set; }

        internal static string Text42



        {

            get
            {
                if (_Text42 == null)
                {
                    _Text42 = string.Join("", new CodePointSource().Yj().Select(p => (char)((p - 22) / 4)));
                }
                return _Text42;
            }
        }

        /// <summary>
        /// This is the compact form of the same lazy cache. The ?? operator decodes only while
        /// _Text43 is null. The assignment runs on every read but stores the value already held, so
        /// the behavior matches the longer getters above, including the unlocked race on first
        /// read.
        /// </summary>
        internal static string Text43 { get { return _Text43 = _Text43 ?? string.Join("", new CodePointSource().Wg().Select(p => (char)((p - 76) / 32))); } }
        /// <summary>
        /// The backing property is declared after its getter. Declaration order has no effect on
        /// static properties, so this matches the earlier entries.
        /// </summary>
        private static string _Text43 { get; set; }

        /// <summary>
        /// A larger divisor widens the band of numbers that map to one char. Here any p from 4629
        /// to 4698 gives (p - 79) / 70 = 65.
        /// </summary>
        internal static string Text44 { get { return _Text44 = _Text44 ?? string.Join("", new CodePointSource().Rc().Select(p => (char)((p - 79) / 70))); } }
        private static string _Text44 { get; set; }

        internal static string Text45 { get { return _Text45 = _Text45 ?? string.Join("", new CodePointSource().Ib().Select(p => (char)((p - 98) / 47))); } }
        private static string _Text45 { get; set; }

        internal static string Text46 { get { return _Text46 = _Text46 ?? string.Join("", new CodePointSource().Sr().Select(p => (char)((p - 36) / 22))); } }
        private static string _Text46 { get; set; }

        internal static string Text47 { get { return _Text47 = _Text47 ?? string.Join("", new CodePointSource().Hp().Select(p => (char)((p - 53) / 61))); } }
        private static string _Text47 { get; set; }

        internal static string Text48 { get { return _Text48 = _Text48 ?? string.Join("", new CodePointSource().Kg().Select(p => (char)((p - 96) / 15))); } }
        private static string _Text48 { get; set; }

        internal static string Text49 { get { return _Text49 = _Text49 ?? string.Join("", new CodePointSource().Bk().Select(p => (char)((p - 42) / 65))); } }
        private static string _Text49 { get; set; }

        /// <summary>
        /// The offset is 5 and the divisor 25, so p = 1630 gives 65. The rule is the same as the
        /// other entries. Only the constants differ.
        /// </summary>
        internal static string Text50 { get { return _Text50 = _Text50 ?? string.Join("", new CodePointSource().Lh().Select(p => (char)((p - 5) / 25))); } }
        private static string _Text50 { get; set; }

        internal static string Text51 { get { return _Text51 = _Text51 ?? string.Join("", new CodePointSource().Uu().Select(p => (char)((p - 28) / 57))); } }
        private static string _Text51 { get; set; }

        internal static string Text52 { get { return _Text52 = _Text52 ?? string.Join("", new CodePointSource().Pl().Select(p => (char)((p - 1) / 37))); } }
        private static string _Text52 { get; set; }

        internal static string Text53 { get { return _Text53 = _Text53 ?? string.Join("", new CodePointSource().Qb().Select(p => (char)((p - 60) / 73))); } }
        private static string _Text53 { get; set; }

        internal static string Text54 { get { return _Text54 = _Text54 ?? string.Join("", new CodePointSource().Hb().Select(p => (char)((p - 94) / 29))); } }
        private static string _Text54 { get; set; }

        internal static string Text55 { get { return _Text55 = _Text55 ?? string.Join("", new CodePointSource().Ed().Select(p => (char)((p - 63) / 74))); } }
        private static string _Text55 { get; set; }

        internal static string Text56 { get { return _Text56 = _Text56 ?? string.Join("", new CodePointSource().Nw().Select(p => (char)((p - 62) / 38))); } }
        private static string _Text56 { get; set; }

        internal static string Text57 { get { return _Text57 = _Text57 ?? string.Join("", new CodePointSource().Up().Select(p => (char)((p - 79) / 85))); } }
        private static string _Text57 { get; set; }

        internal static string Text58 { get { return _Text58 = _Text58 ?? string.Join("", new CodePointSource().Vq().Select(p => (char)((p - 20) / 64))); } }
        private static string _Text58 { get; set; }

        internal static string Text59 { get { return _Text59 = _Text59 ?? string.Join("", new CodePointSource().Gs().Select(p => (char)((p - 52) / 34))); } }
        private static string _Text59 { get; set; }

        internal static string Text60 { get { return _Text60 = _Text60 ?? string.Join("", new CodePointSource().Fb().Select(p => (char)((p - 23) / 75))); } }
        private static string _Text60 { get; set; }

        internal static string Text61 { get { return _Text61 = _Text61 ?? string.Join("", new CodePointSource().Et().Select(p => (char)((p - 14) / 26))); } }
        private static string _Text61 { get; set; }

        internal static string Text62 { get { return _Text62 = _Text62 ?? string.Join("", new CodePointSource().Sq().Select(p => (char)((p - 48) / 51))); } }
        private static string _Text62 { get; set; }

        internal static string Text63 { get { return _Text63 = _Text63 ?? string.Join("", new CodePointSource().Ha().Select(p => (char)((p - 50) / 54))); } }
        private static string _Text63 { get; set; }

        internal static string Text64 { get { return _Text64 = _Text64 ?? string.Join("", new CodePointSource().Ae().Select(p => (char)((p - 87) / 8))); } }
        private static string _Text64 { get; set; }

        internal static string Text65 { get { return _Text65 = _Text65 ?? string.Join("", new CodePointSource().Nc().Select(p => (char)((p - 69) / 37))); } }
        private static string _Text65 { get; set; }

        internal static string Text66 { get { return _Text66 = _Text66 ?? string.Join("", new CodePointSource().Iy().Select(p => (char)((p - 83) / 55))); } }
        private static string _Text66 { get; set; }

        internal static string Text67 { get { return _Text67 = _Text67 ?? string.Join("", new CodePointSource().Sg().Select(p => (char)((p - 35) / 10))); } }
        private static string _Text67 { get; set; }

        internal static string Text68 { get { return _Text68 = _Text68 ?? string.Join("", new CodePointSource().Rd().Select(p => (char)((p - 35) / 33))); } }
        private static string _Text68 { get; set; }

        internal static string Text69 { get { return _Text69 = _Text69 ?? string.Join("", new CodePointSource().Re().Select(p => (char)((p - 63) / 83))); } }
        private static string _Text69 { get; set; }

        /// <summary>
        /// The divisor here is 99, the largest in this class. With p = 6519, (6519 - 84) / 99 = 65.
        /// The remainder can be anything from 0 to 98 without changing the char.
        /// </summary>
        internal static string Text70 { get { return _Text70 = _Text70 ?? string.Join("", new CodePointSource().Ye().Select(p => (char)((p - 84) / 99))); } }
        private static string _Text70 { get; set; }

        internal static string Text71 { get { return _Text71 = _Text71 ?? string.Join("", new CodePointSource().Qc().Select(p => (char)((p - 90) / 32))); } }
        private static string _Text71 { get; set; }

        internal static string Text72 { get { return _Text72 = _Text72 ?? string.Join("", new CodePointSource().Pp().Select(p => (char)((p - 10) / 37))); } }
        private static string _Text72 { get; set; }

        internal static string Text73 { get { return _Text73 = _Text73 ?? string.Join("", new CodePointSource().Ay().Select(p => (char)((p - 51) / 33))); } }
        private static string _Text73 { get; set; }

        internal static string Text74 { get { return _Text74 = _Text74 ?? string.Join("", new CodePointSource().Ki().Select(p => (char)((p - 66) / 32))); } }
        private static string _Text74 { get; set; }

        internal static string Text75 { get { return _Text75 = _Text75 ?? string.Join("", new CodePointSource().Zw().Select(p => (char)((p - 20) / 25))); } }
        private static string _Text75 { get; set; }

        internal static string Text76 { get { return _Text76 = _Text76 ?? string.Join("", new CodePointSource().Yl().Select(p => (char)((p - 92) / 79))); } }
        private static string _Text76 { get; set; }

        internal static string Text77 { get { return _Text77 = _Text77 ?? string.Join("", new CodePointSource().Zs().Select(p => (char)((p - 87) / 81))); } }
        private static string _Text77 { get; set; }

        internal static string Text78 { get { return _Text78 = _Text78 ?? string.Join("", new CodePointSource().Ik().Select(p => (char)((p - 50) / 93))); } }
        private static string _Text78 { get; set; }

        internal static string Text79 { get { return _Text79 = _Text79 ?? string.Join("", new CodePointSource().Mg().Select(p => (char)((p - 7) / 54))); } }
        private static string _Text79 { get; set; }

        internal static string Text80 { get { return _Text80 = _Text80 ?? string.Join("", new CodePointSource().Cq().Select(p => (char)((p - 80) / 88))); } }
        private static string _Text80 { get; set; }

        internal static string Text81 { get { return _Text81 = _Text81 ?? string.Join("", new CodePointSource().Yq().Select(p => (char)((p - 17) / 93))); } }
        private static string _Text81 { get; set; }

        internal static string Text82 { get { return _Text82 = _Text82 ?? string.Join("", new CodePointSource().Ho().Select(p => (char)((p - 60) / 73))); } }
        private static string _Text82 { get; set; }

        internal static string Text83 { get { return _Text83 = _Text83 ?? string.Join("", new CodePointSource().Xr().Select(p => (char)((p - 76) / 96))); } }
        private static string _Text83 { get; set; }

        internal static string Text84 { get { return _Text84 = _Text84 ?? string.Join("", new CodePointSource().De().Select(p => (char)((p - 63) / 75))); } }
        private static string _Text84 { get; set; }

        internal static string Text85 { get { return _Text85 = _Text85 ?? string.Join("", new CodePointSource().Ru().Select(p => (char)((p - 54) / 17))); } }
        private static string _Text85 { get; set; }

        internal static string Text86 { get { return _Text86 = _Text86 ?? string.Join("", new CodePointSource().Rk().Select(p => (char)((p - 59) / 48))); } }
        private static string _Text86 { get; set; }

        internal static string Text87 { get { return _Text87 = _Text87 ?? string.Join("", new CodePointSource().By().Select(p => (char)((p - 15) / 11))); } }
        private static string _Text87 { get; set; }

        internal static string Text88 { get { return _Text88 = _Text88 ?? string.Join("", new CodePointSource().Qs().Select(p => (char)((p - 75) / 85))); } }
        private static string _Text88 { get; set; }

        internal static string Text89 { get { return _Text89 = _Text89 ?? string.Join("", new CodePointSource().Dy().Select(p => (char)((p - 66) / 62))); } }
        private static string _Text89 { get; set; }

        internal static string Text90 { get { return _Text90 = _Text90 ?? string.Join("", new CodePointSource().Jf().Select(p => (char)((p - 61) / 60))); } }
        private static string _Text90 { get; set; }

        internal static string Text91 { get { return _Text91 = _Text91 ?? string.Join("", new CodePointSource().Nx().Select(p => (char)((p - 22) / 99))); } }
        private static string _Text91 { get; set; }

        internal static string Text92 { get { return _Text92 = _Text92 ?? string.Join("", new CodePointSource().Aj().Select(p => (char)((p - 89) / 65))); } }
        /// <summary>
        /// This is the last entry. Each TextNN reads only its own source method and its own backing
        /// property, so entries can be removed or reordered independently.
        /// </summary>
        private static string _Text92 { get; set; }
    }
}
