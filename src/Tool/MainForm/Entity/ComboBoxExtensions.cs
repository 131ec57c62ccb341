/*
 * Fills WinForms combo boxes with fixed option lists. Each public extension builds a dictionary
 * from display text to value and hands it, with a start index, to a private Set overload. Every
 * overload ends in the two-argument Set, which wraps each pair in a ComboxItem and binds the list
 * through DisplayText and RealValue. The selection is applied only after binding, so the index
 * refers to the new list. Start indices assume the dictionary enumerates entries in the order they
 * are written.
 */
using Tool.Common;
using Tool.Handler;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Tool.MainForm.Entity
{
    internal static class ComboBoxExtensions
    {
        /// <summary>
        /// Used as both display and value in SetCds and SetSt, so those boxes carry exactly the
        /// SiteCrawler.Same string.
        /// </summary>
        private static string Same => SiteCrawler.Same;

        /// <summary>
        /// Selects by value rather than by position; the index is looked up before binding and
        /// applied after.
        /// </summary>
        private static void Set(ComboBox cb, Dictionary<string, string> dict, string text)
        {
            // The search and the binding both walk the same dictionary, so the found index matches
            // the bound list; no match yields -1.
            var find = dict.ToList().FindIndex(p => p.Value.IsEqual(text));
            Set(cb, dict);
            // An index of -1 leaves the box with nothing selected.
            cb.SelectedIndex = find;

        }

        /// <summary>
        /// An index outside the bound list makes the SelectedIndex assignment throw, so callers
        /// must pass one below the entry count.
        /// </summary>
        private static void Set(ComboBox cb, Dictionary<string, string> dict, int selectedIndex)
        {
            Set(cb, dict);
            cb.SelectedIndex = selectedIndex;
        }

        private static void Set(ComboBox cb, Dictionary<string, string> dict)
        {
            ArrayList items = new ArrayList();
            foreach (var pair in dict)
            {
                items.Add(new ComboxItem(pair.Key, pair.Value));
            }
            // These strings must match ComboxItem's property names, because binding looks the
            // properties up by name.
            cb.DisplayMember = "DisplayText";
            cb.ValueMember = "RealValue";
            // The members are set before DataSource, so the list binds with the right properties
            // when it is assigned.
            cb.DataSource = items;
        }

        /// <summary>
        /// Writes the first preset into tb and selects index 0, so the box and the text box start
        /// out matching; tb is written only this once here.
        /// </summary>
        internal static void SetCb(this ComboBox cb, TextBox tb)
        {
            // Kept in one variable so the text box default and the first dictionary entry are the
            // same string.
            string def = "Mozilla/5.0 (Windows NT 6.1; Win64; x64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/81.0.4044.113 Safari/537.36";
            tb.Text = def;
            var dict = new Dictionary<string, string>
            {
                {"电脑Chrome",def },
                {"手机Chrome","Mozilla/5.0 (iPhone; CPU iPhone OS 11_0 like Mac OS X) AppleWebKit/604.1.38 (KHTML, like Gecko) Version/11.0 Mobile/15A372 Safari/604.1" },
                {"手机微信","Mozilla/5.0 (linux; android 7.1.1; mi 6 build/nmf26x; wv) applewebkit/537.36 (khtml, like gecko) version/4.0 chrome/53.0.2785.49 mobile mqqbrowser/6.2 tbs/043632 safari/537.36 micromessenger/6.6.1200(0x26060031) nettype/wifi language/zh_cn" },
                {"手机QQ","Mozilla/5.0 (Linux; Android 5.1; OPPO R9tm Build/LMY47I; wv) AppleWebKit/537.36 (KHTML, like Gecko) Version/4.0 Chrome/53.0.2785.49 Mobile MQQBrowser/6.2 TBS/043128 Safari/537.36 V1_AND_SQ_7.0.0_676_YYB_D PA QQ/7.0.0.3135 NetType/4G WebP/0.3.0 Pixel/1080" },
                {"百度蜘蛛电脑","Mozilla/5.0 (compatible; Baiduspider/2.0;+http://www.baidu.com/search/spider.html)" },
                {"百度蜘蛛手机","Mozilla/5.0 (Linux;u;Android 4.2.2;zh-cn;) AppleWebKit/534.46 (KHTML,likeGecko) Version/5.1 Mobile Safari/10600.6.3 (compatible; Baiduspider/2.0;+http://www.baidu.com/search/spider.html)" },
                {"手机支付宝","Mozilla/5.0 (linux; u; android 6.0.1; zh-cn; mi 5 build/mxb48t) applewebkit/537.36 (khtml, like gecko) version/4.0 chrome/40.0.2214.89 ucbrowser/11.6.4.950 uws/2.11.0.39 mobile safari/537.36 ucbs/2.11.0.39 nebula nebulasdk/1.7.0 alipaydefined(nt:wifi,ws:360|0|3.0) aliapp(ap/10.1.10.1226101) alipayclient/10.1.10.1226101 language/zh-hans usestatusbar/true" },
                { "自定义UserAgent","" },
            };
            // The last entry carries an empty value.
            Set(cb, dict, 0);
        }


        /// <summary>
        /// Two entries whose display and value are the same; selection starts on the second, not on
        /// Same.
        /// </summary>
        internal static void SetCds(this ComboBox cb)
        {
            var dict = new Dictionary<string, string>
            {
                { Same, Same },
                {"保存到根目录","保存到根目录" }
            };
            Set(cb, dict, 1);
        }

        /// <summary>
        /// Values are the strings "0" and "1", equal to each entry's position.
        /// </summary>
        internal static void SetP(this ComboBox cb)
        {
            var dict = new Dictionary<string, string>
            {
                {"相对路径","0" },
                {"绝对路径","1" }
            };
            Set(cb, dict, 0);
        }


        internal static void SetNum(this ComboBox cb)
        {
            // Each value equals its position, but the last is a range entry: selecting index 5
            // gives RealValue "5", not a count.
            var dict = new Dictionary<string, string>
            {
                {"-","0" },
                {"1个","1" },
                {"2个","2" },
                {"3个","3" },
                {"4个","4" },
                {"2-4个","5" }
            };
            Set(cb, dict, 0);
        }

        internal static void SetFy(this ComboBox cb)
        {

            // Each value equals its position, so SelectedIndex 2 and the parsed value "2" agree.
            var dict = new Dictionary<string, string>
            {
                {"-","0" },
                {"标准版[免费]（每秒翻译1个）","1" },
                {"高级版（每秒翻译10个）","2" },
                {"尊享版（每秒翻译100个）","3" }
            };
            Set(cb, dict, 0);
        }

        internal static void SetU(this ComboBox cb)
        {

            // Value "1" marks case-sensitive matching; the default is index 0.
            var dict = new Dictionary<string, string>
            {
                {"网址不区分大小写","0" },
                {"网址区分大小写","1" }
            };
            Set(cb, dict, 0);
        }

        internal static void SetFc(this ComboBox cb)
        {

            // Five choices, with values "0" to "4" matching their positions; index 0 leaves the
            // text unchanged.
            var dict = new Dictionary<string, string>
            {
                {"默认(不改动)","0" },
                {"首页简体转繁体","1" },
                {"整站简体转繁体","2" },
                {"首页繁体转简体","3" },
                {"整站繁体转简体","4" }
            };
            Set(cb, dict, 0);
        }

        internal static void SetImg(this ComboBox cb)
        {

            // Values "0" to "3" match their positions; index 0 keeps all downloads.
            var dict = new Dictionary<string, string>
            {
                {"默认下载","0" },
                {"首页图片不下载","1" },
                {"内页图片不下载","2" },
                {"整站图片不下载","3" }
            };
            Set(cb, dict, 0);
        }

        internal static void SetNl(this ComboBox cb)
        {

            // Three link-fill choices, with values "0" to "2" matching their positions.
            var dict = new Dictionary<string, string>
            {
                {"填充【javascript:;】","0" },
                {"填充【/】","1" },
                {"与原站一致(链接不变)","2" }
            };
            Set(cb, dict, 0);
        }

        /// <summary>
        /// Display text and value are the same BatchPlans strings, so callers compare the selected value
        /// against those constants.
        /// </summary>
        internal static void SetBat(this ComboBox cb)
        {

            // The dictionary initializer throws on a duplicate key, so the three BatchPlans
            // constants must all differ.
            var dict = new Dictionary<string, string>
            {
                {BatchPlans.Bat0,BatchPlans.Bat0 },
                {BatchPlans.Bat1,BatchPlans.Bat1 },
                {BatchPlans.Bat2,BatchPlans.Bat2 }
            };
            Set(cb, dict, 0);
        }
        internal static void SetSt(this ComboBox cb)
        {
            // Mirrors SetCds and also starts on the second entry rather than Same.
            var dict = new Dictionary<string, string>
            {
                { Same, Same },
                {"保存到static目录","保存到static目录" }
            };
            Set(cb, dict, 1);
        }


        /// <summary>
        /// Seconds are stored as text, so callers parse the value. The start index comes from
        /// SharedConfig.DefaultTimeout and must lie within 0 to 9.
        /// </summary>
        internal static void SetTo(this ComboBox cb)
        {
            // Ten entries, indices 0 to 9: DefaultTimeout 2 selects "20", and 9 selects "600".
            var dict = new Dictionary<string, string>
            {
                { "5", "5" },
                { "10", "10" },
                { "20", "20" },
                { "30", "30" },
                { "60", "60" },
                { "90", "90" },
                { "120", "120" },
                { "180", "180" },
                { "300", "300" },
                { "600", "600" },
            };
            Set(cb, dict, SharedConfig.DefaultTimeout);
        }

        /// <summary>
        /// The first entry is ComboBoxStrings.Concurrent; the delays that follow cover 0 to 7 seconds.
        /// </summary>
        internal static void SetPc(this ComboBox cb)
        {
            // From index 1 on, position n holds a delay of n−1 seconds; for example, index 3 is
            // the 2-second entry.
            var dict = new Dictionary<string, string>
            {
                { ComboBoxStrings.Concurrent, ComboBoxStrings.Concurrent },
                { "延迟0秒","延迟0秒" },
                { "延迟1秒","延迟1秒" },
                { "延迟2秒","延迟2秒" },
                { "延迟3秒","延迟3秒" },
                { "延迟4秒","延迟4秒" },
                { "延迟5秒","延迟5秒" },
                { "延迟6秒","延迟6秒" },
                { "延迟7秒","延迟7秒" }
            };
            Set(cb, dict, 0);
        }
    }
}
