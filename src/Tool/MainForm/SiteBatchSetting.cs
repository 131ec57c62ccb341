/*
 * Provides the settings-and-run panel for crawling a batch of sites. The constructor fills the
 * option boxes, restores the last saved PanelSetting, and decides how many of the passed URLs are
 * shown and whether the depth and page limits can be edited. Clicking start checks the save
 * directory, encoding and timeout, then builds a DownloadSetting through GetSetting, which also
 * saves the panel state, and hands it to the BackgroundWorker. Bgw_DoWork crawls the sites one at
 * a time and records one Res per site in DaRes. It reports two kinds of progress, which
 * Bgw_ProgressChanged routes to the two bars. Bgw_RunWorkerCompleted stops the elapsed-time timer,
 * drains DaRes and shows the summary.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using DwrUi.Forms;
using DwrUtility;
using Tool.Common;
using Tool.DataAccess;
using Tool.Handler;
using Tool.MainForm.Entity;
using Tool.Models;
using Toast = DwrUi.Forms.Toast;
using UserControl = System.Windows.Forms.UserControl;
using WK.Libraries.BetterFolderBrowserNS;

namespace Tool.MainForm
{
    /// <summary>
    /// 站点批量下载用户控件
    /// </summary>
    internal partial class SiteBatchSetting : UserControl
    {
        /// <summary>
        /// Created anew on each start and stopped in Bgw_RunWorkerCompleted; its Tag holds the
        /// start time that timers_Tick subtracts from the current time.
        /// </summary>
        private System.Windows.Forms.Timer _timer;

        internal SiteBatchSetting(List<string> urls)
        {
            InitializeComponent();
            txtPath.Text = ReportUtils.GetOutputPath();
            // Index 1 is "utf-8" in the designer's item list; RestoreSettings below may overwrite
            // it with the saved encoding name.
            cbEncoding.SelectedIndex = 1;
            //初始化模拟项
            ComboBoxExtensions.SetCb(cbSimulation, tbUserAgent);
            ComboBoxExtensions.SetCds(cbCds);
            ComboBoxExtensions.SetSt(cbSt);
            ComboBoxExtensions.SetTo(cbTo);
            ComboBoxExtensions.SetPc(cbPc);

            ControlBinder.AllowDigitsOnly(new BoundControls
            {
                A = tbxDepth,
                B = tbxPage,
                C = cbCds,
                D = cbSt,
                E = cbEncoding,
                F = cbTo,
                G = cbToOutSite,
                H = cbIsDownFile
            });
            // Runs after the Set* calls and the encoding default, so any saved values overwrite
            // those defaults.
            RestoreSettings(FolderNames.SiteBatchKey);

            // When AppState.A19 is set, a token and key are read from GlobalValues and decoded. A
            // McId that differs, or an End not later than AppState.A11, logs and returns before
            // Url is assigned, which leaves Url null and tbUrl empty.
            if (AppState.A19)
            {
                // Returning here also skips the Url assignment below.
                if (AppState.A15)
                {
                    ErrorLog.Log(LogMessages.Wt);
                    return;
                }
                var ane = new LicenseTicket { McId = AppState.A7, Ticks = AppState.A11 };
                var ds1 = GlobalValues.A8;
                // The sort by Id.ToSqlGuid() fixes which element each TagKind index picks, so
                // changing it changes the token and key that are read.
                var ds3 = GlobalValues.A9.OrderBy(p => p.Id.ToSqlGuid()).ToList();
                var ds = ds3[TagKind.T].A;
                var ds2 = ds1[TagKind.Y + TagKind.P] + ds3[TagKind.O].B;
                var dr = new JwtDecoder(new JsonNetSerializer(), new Base64UrlEncoder()).GetModel<DecodedToken>(ds, ds2);
                if (dr.McId != ane.McId || dr.End <= ane.Ticks)
                {
                    ErrorLog.Log(LogMessages.Hg);
                    return;
                }
            }
            // Unlocks the depth and page boxes. Only when A21 equals TagKind.Y are all passed URLs
            // kept; otherwise only the first one is kept.
            if (AppState.A19)
            {
                tbxPage.ReadOnly = false;
                tbxDepth.ReadOnly = false;
                if (AppState.A21 == TagKind.Y)
                {
                    Url = urls;
                    tbUrl.Text = string.Join("\r\n", Url);
                }
                else
                {
                    Url = urls.Take(1).ToList();
                    tbUrl.Text = string.Join("\r\n", Url);
                }
            }
            else
            {
                // The depth and page limits come from StringLiterals.Nk split on '|': the first
                // entry is the depth and the second the page count, so at least two entries are
                // required. These overwrite any values restored by RestoreSettings.
                var syn = StringLiterals.Nk.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                tbxDepth.Text = syn[0];
                tbxPage.Text = syn[1];
                tbxPage.ReadOnly = true;
                tbxDepth.ReadOnly = true;
                Url = urls.Take(1).ToList();
                tbUrl.Text = string.Join("\r\n", Url);
            }
        }

        /// <summary>
        /// Holds the URLs shown in tbUrl; GetSetting reads tbUrl.Lines, not this list.
        /// </summary>
        private List<string> Url { get; set; }

        /// <summary>
        /// 初始化上次设置
        /// </summary>
        /// <param name="key"></param>
        private void RestoreSettings(string key)
        {
            //初始化上次设置
            var history = SettingStore.Load<PanelSetting>(key);
            // A null result means nothing was saved under the key, so the defaults set earlier
            // stay in place.
            if (history != null)
            {
                // A true flag selects index 1 and false selects index 0. GetSetting stores true
                // whenever the chosen text differs from SiteCrawler.Same.
                cbCds.SelectedIndex = history.Cds ? 1 : 0;
                cbSt.SelectedIndex = history.St ? 1 : 0;
                tbCookie.Text = history.Cookie;
                cbSimulation.Text = history.UserAgentSelected;
                // Set after cbSimulation.Text, so the saved UserAgent wins over the value a
                // selection change may copy into tbUserAgent.
                tbUserAgent.Text = history.UserAgent;
                cbEncoding.Text = history.Encoding;
                cbToOutSite.Checked = history.ToOutSite;
                cbIsDownFile.Checked = history.IsDf;
                // The saved timeout is an int shown as text; GetSetting parses it back with ToInt.
                cbTo.Text = history.To.ToString();
                txtPath.Text = history.DirPath;
                tbxDepth.Text = history.Depth.ToString();
                tbxPage.Text = history.Pn.ToString();
            }
        }

        /// <summary>
        /// 返回上一步
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bntBack_Click(object sender, EventArgs e)
        {
            while (Controls.Count > 0) Controls[0].Dispose();
            // Disposing a child removes it from Controls, so the loop above ends once this control
            // is empty; a new SiteBatch then fills it.
            Controls.Add(new SiteBatch());
        }

        /// <summary>
        /// 开始或取消下载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDownload_Click(object sender, EventArgs e)
        {
            // The trimmed path is used only for these checks; GetSetting stores the untrimmed
            // txtPath.Text as DirPath.
            var p = txtPath.Text.Trim();
            if (p.IsWhiteSpace())
            {
                Toast.MakeText(ParentForm, Alerts.ChooseSaveDir, 1000).ShowDialog();
                txtPath.Focus();
                return;
            }
            // A missing directory is created; any failure shows a toast and nothing starts.
            if (!Directory.Exists(p))
            {
                try
                {
                    Directory.CreateDirectory(p);
                }
                catch (Exception)
                {
                    Toast.MakeText(ParentForm, Alerts.SaveDirNotCreated, 1000).ShowDialog();
                    txtPath.Focus();
                    return;
                }
            }

            // The button text also serves as the run state: StartDownload begins a run, and any
            // other text requests a stop.
            if (btnDownload.Text == StringLiterals.StartDownload)
            {
                try
                {
                    if (cbEncoding.Text != StringLiterals.SameAsSite)
                    {
                        // The call is made only to validate the name, since an unknown encoding
                        // throws. StringLiterals.SameAsSite is exempt from the check.
                        Encoding.GetEncoding(cbEncoding.Text);
                    }
                }
                catch (Exception)
                {
                    cbEncoding.Focus();
                    return;
                }
                try
                {
                    // Parsing is done only as a check. On failure the box is reset to
                    // SharedConfig.DefaultTimeout and nothing starts.
                    int.Parse(cbTo.Text);
                }
                catch (Exception)
                {
                    cbTo.Text = SharedConfig.DefaultTimeout;
                    cbTo.Focus();
                    return;
                }

                // GetSetting saves the panel settings under SiteBatchKey before the worker starts.
                var s = GetSetting();
                // Copied into globals before RunWorkerAsync so the values are in place when the
                // worker begins.
                GlobalValues.A13 = s.A9;
                GlobalValues.A14 = s.A11;
                Bgw.RunWorkerAsync(s);
                btnDownload.Text = StringLiterals.StopDownload;
                btnDownload.Font = new Font(FontFamily.GenericSansSerif, 10.5f);
                bntBack.Enabled = false;
                _timer = new System.Windows.Forms.Timer();
                _timer.Tick += timers_Tick;
                _timer.Tag = DateTime.Now;
                // A 200 ms interval refreshes lbTime five times a second.
                _timer.Interval = 200;
                _timer.Enabled = true;
                new UpdateChecker().A3(string.Join(";", s.A1), 3);
            }
            else
            {
                // Stopping only sets the AppConfig.E1 flag and disables the button; the
                // BackgroundWorker is not cancelled here.
                AppConfig.E1 = true;
                btnDownload.Enabled = false;
            }
        }

        /// <summary>
        /// Static, so the list is shared by every instance of this panel. The worker adds to it,
        /// and completion empties it with GetListAndDelete.
        /// </summary>
        private static readonly ResultDataAccess<Res> DaRes = new ResultDataAccess<Res>();

        private void Bgw_DoWork(object sender, DoWorkEventArgs e1)
        {
            // The local DownloadSites runs inside RunState.Run together with the event args and
            // SiteKind.SiteBatch.
            RunState.Run(DownloadSites, e1, SiteKind.SiteBatch);

            void DownloadSites(DoWorkEventArgs g)
            {
                var mod = (DownloadSetting)g.Argument;
                var list = mod.A1;
                // With A19 set and a decoded Smt other than TagKind.Y, only the first URL is
                // crawled. Without A19, at most TagKind.I URLs are crawled. An A15 flag logs and
                // returns with nothing crawled.
                if (AppState.A19)
                {
                    if (AppState.A15)
                    {
                        ErrorLog.Log(FolderNames.Cl);
                        return;
                    }
                    var ds1 = GlobalValues.A8;
                    var ds3 = GlobalValues.A9.OrderBy(p => p.Id.ToSqlGuid()).ToList();
                    var ds = ds3[TagKind.P].A;
                    var ds2 = ds1[TagKind.Y] + ds3[TagKind.E].B;
                    var dr = new JwtDecoder(new JsonSerializerAdapterAlt(), new Base64UrlAdapterAlt()).GetModel<DecodedToken>(ds, ds2);
                    if (dr.Smt != TagKind.Y)
                    {
                        list = list.Take(1).ToList();
                        ErrorLog.Log(FolderNames.St);
                    }
                }
                else
                {
                    list = list.Take(TagKind.I).ToList();
                }
                for (var i = 0; i < list.Count; i++)
                {
                    // Holds the 1-based index of the site in progress.
                    GlobalValues.A22 = i + 1;
                    // If no host root is found, mod.A10 keeps the value from the previous site,
                    // because mod is reused across iterations.
                    if (UrlMatcher.TryGetHostRoot(list[i], out var hostRoot))
                    {
                        mod.A10 = hostRoot;
                    }
                    // Applied again for each site, since mod.A10 may have changed.
                    ConcurrencyHandler.ApplySetting(mod);

                    // Failure records therefore carry a null Dir.
                    const string path = null;
                    try
                    {
                        // Each call crawls a single URL; the callback passes its step number as
                        // ProgressPercentage with Type 1.
                        var success = Crawler.DownloadSite(new List<string> { list[i] },
                            (msg, step) => { Bgw.ReportProgress(step, new ProgressReport { Type = 1, Msg = msg.Message }); });
                        if (success)
                        {
                            // GetSaveDirPath is read right after that site finishes, so it records
                            // where that site went.
                            DaRes.Add(new Res { SiteUrls = new List<string> { list[i] }, Dir = UrlHelper.GetSaveDirPath(), IsSuccess = true, Reason = null, CreateDate = DateTime.Now });
                        }
                        else
                        {
                            DaRes.Add(new Res { SiteUrls = new List<string> { list[i] }, Dir = path, IsSuccess = false, Reason = Hints.DownloadFailed, CreateDate = DateTime.Now });
                        }
                    }
                    catch (Exception)
                    {
                        // An exception is recorded as DownloadError, and the loop moves on to the
                        // next site.
                        DaRes.Add(new Res { SiteUrls = new List<string> { list[i] }, Dir = path, IsSuccess = false, Reason = Hints.DownloadError, CreateDate = DateTime.Now });
                    }
                    // The overall share after each site is reported as Type 2.
                    var percent = ReportUtils.GetPercent(i + 1, list.Count);
                    Bgw.ReportProgress(percent, new ProgressReport { Type = 2 });
                }
                Crawler.AfterAllSites();
            }
        }


        /// <summary>
        /// Work process callback
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Bgw_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            var model = (ProgressReport)e.UserState;
            if (model.Type == 1)
            {
                var step = e.ProgressPercentage;
                // Steps map to 0, 10, 30, 50, 70 and 90 for steps 0 through 5. Values stay within
                // 0 to 100 only for that range.
                progressBar1.Value = step == 0 ? 0 : step * 20 - 10;
                txtMsg.Text = model.Msg;
                // From step 2 onward, stopping is no longer offered until the next site starts.
                btnDownload.Enabled = step < 2;
            }
            else
            {
                // Type 2 carries the overall percentage computed in DownloadSites.
                progressBar2.Value = e.ProgressPercentage;
            }
        }

        /// <summary>
        /// Work completion callback
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Bgw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            btnDownload.Enabled = false;
            bntBack.Enabled = true;
            // Both bars are forced to 100 whatever the outcome, and the stopped timer leaves
            // lbTime showing the total time.
            progressBar1.Value = 100;
            _timer.Enabled = false;
            progressBar2.Value = 100;
            // Results are ordered by CreateDate, which follows the order in which the sites
            // finished.
            var resList = DaRes.GetListAndDelete().OrderBy(p => p.CreateDate).ToList();
            txtMsg.Text = ReportUtils.ShowResultMessage(Hints.SiteBatchResult, resList);
            Cleanup.AfterRun();
        }

        private void timers_Tick(object sender, EventArgs e)
        {
            var p = DateTime.Now - (DateTime)((System.Windows.Forms.Timer)sender).Tag;
            // The elapsed ticks become a DateTime so they can be formatted; for example, 65.5
            // seconds gives a time of day of 00:01:05.5.
            lbTime.Text = new DateTime((long)(p.TotalMilliseconds * TimeSpan.TicksPerMillisecond)).ToString(FormatNames.ElapsedTimeFormat);
        }

        private DownloadSetting GetSetting()
        {
            var pc = cbPc.Text.Trim();
            bool fpc;
            int fpcSec;
            // Any strategy other than ComboBoxStrings.Concurrent turns Fpc on and reads its
            // seconds with SecondsPattern. FpcSec is stored in milliseconds, so 3 becomes 3000.
            if (pc != ComboBoxStrings.Concurrent)
            {
                fpc = true;
                try
                {
                    fpcSec = new Regex(ComboBoxStrings.SecondsPattern).Match(pc).Value.ToInt();
                }
                catch (Exception e)
                {
                    // The error is written to the console and rethrown. It leaves
                    // btnDownload_Click before the worker starts.
                    Console.WriteLine(e);
                    throw;
                }
            }
            else
            {
                fpc = false;
                fpcSec = 0;
            }

            var setting = new PanelSetting
            {
                Url = tbUrl.Lines.ToList(),
                Encoding = string.IsNullOrWhiteSpace(cbEncoding.Text) ? FormatNames.DefaultEncoding : cbEncoding.Text.Trim(),
                Cookie = tbCookie.Text.Trim(),
                UserAgent = tbUserAgent.Text.Trim(),
                UserAgentSelected = cbSimulation.Text,
                ToOutSite = cbToOutSite.Checked,
                Cds = cbCds.Text.Trim() != SiteCrawler.Same,
                St = cbSt.Text.Trim() != SiteCrawler.Same,
                IsDf = cbIsDownFile.Checked,
                To = cbTo.Text.Trim().ToInt(),
                Fpc = fpc,
                FpcSec = fpcSec * 1000,
                DirPath = txtPath.Text,
                Depth = tbxDepth.Text.ToInt(),
                Pn = tbxPage.Text.ToInt()
            };
            // Saved before conversion, so RestoreSettings gets back exactly these panel values.
            SettingStore.Save(setting, FolderNames.SiteBatchKey);
            return SiteCrawler.GetSetting(setting, SiteKind.SiteBatch);
        }

        private void cbSimulation_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            // Each simulation item carries its UserAgent in RealValue. An empty value puts focus
            // in tbUserAgent so one can be typed.
            var item = (ComboxItem)cbSimulation.SelectedItem;
            tbUserAgent.Text = item.RealValue;
            if (string.IsNullOrWhiteSpace(item.RealValue))
            {
                tbUserAgent.Focus();
            }
        }

        private void tbCookie_MouseHover(object sender, EventArgs e)
        {
            ToolTips.Object.Show(sender, SharedConfig.CookieTip);
        }

        private void cbSimulation_MouseHover(object sender, EventArgs e)
        {
            ToolTips.Object.Show(sender, SharedConfig.BrowserTip);
        }

        private void tbUserAgent_MouseHover(object sender, EventArgs e)
        {
            ToolTips.Object.Show(sender, SharedConfig.UserAgentTip);
        }

        private void cbEncoding_MouseHover(object sender, EventArgs e)
        {
            ToolTips.Object.Show(sender, SharedConfig.EncodingTip);
        }

        private void tbUrl_MouseHover(object sender, EventArgs e)
        {
            // No tooltip is shown when A10 equals TagKind.I and A21 is at least TagKind.Y.
            // Otherwise two Show calls follow in sequence.
            if (AppState.A10 == TagKind.I && AppState.A21 >= TagKind.Y)
            {
                return;
            }
            ToolTips.Object.Show(sender, Alerts.Wx);
            ToolTips.Object.Show(sender, FolderNames.Pp);
        }

        private void cbTo_MouseHover(object sender, EventArgs e)
        {
            ToolTips.Object.Show(sender, ComboBoxStrings.TimeoutTip);
        }

        private void cbIsDownFile_MouseHover(object sender, EventArgs e)
        {
            ToolTips.Object.Show(sender, ComboBoxStrings.AttachmentsTip);
        }

        private void cbToOutSite_MouseHover(object sender, EventArgs e)
        {
            ToolTips.Object.Show(sender, ComboBoxStrings.KeepOutsideLinksTip + "\r\n" + ComboBoxStrings.DropOutsideLinksTip);
        }

        private void cbCds_MouseHover(object sender, EventArgs e)
        {
            ToolTips.Object.Show(sender, ComboBoxStrings.PageStructureTip);
        }

        private void cbSt_MouseHover(object sender, EventArgs e)
        {
            // Each non-empty ';'-separated part of the tip is shown on its own line.
            ToolTips.Object.Show(sender, string.Join("\r\n", ComboBoxStrings.FileStructureTip.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)));
        }

        private void cbPc_MouseHover(object sender, EventArgs e)
        {
            ToolTips.Object.Show(sender, ComboBoxStrings.StrategyTip);
        }

        private void btnCu_Click(object sender, EventArgs e)
        {
            // Uses the first URL line trimmed, or an empty string when tbUrl has no lines.
            var customBrowser = new CustomBrowser(tbUrl.Lines.FirstOrDefault()?.Trim() ?? "",
                (cookie, ua) =>
                {
                    // The simulation text is set first, so any UserAgent copied by a selection
                    // change is then replaced by the browser's value.
                    cbSimulation.Text = FolderNames.CustomUserAgent;
                    tbCookie.Text = cookie;
                    tbUserAgent.Text = ua;
                });
            this.SetControlLocation(customBrowser);
            // Shown modally, owned by the grandparent control, and disposed once closed.
            customBrowser.ShowDialog(Parent.Parent);
            customBrowser.Dispose();
        }

        /// <summary>
        /// 选择保存目录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnFoeld_Click(object sender, EventArgs e)
        {
            // A blank path falls back to AppConfig.BaseDirectoryWithSlash as the starting folder.
            var oldDirPath = string.IsNullOrWhiteSpace(txtPath.Text.Trim()) ? AppConfig.BaseDirectoryWithSlash : txtPath.Text.Trim();
            var fbd = new BetterFolderBrowser
            {
                Title = FolderNames.SelectSaveDir,
                RootFolder = oldDirPath,
                Multiselect = false,
            };
            // Only the first selected folder is used.
            if (fbd.ShowDialog() == DialogResult.OK)
            {
                var s = fbd.SelectedFolders;
                if (s.Length > 0)
                {
                    txtPath.Text = s[0].Trim();
                }
            }
        }

        private void tbxDepth_MouseHover(object sender, EventArgs e)
        {
            // The tip depends on A19, which also decides whether this box is editable.
            ToolTips.Object.Show(sender, AppState.A19 ? SharedConfig.Ir : SharedConfig.Vc);
        }

        private void tbxPage_MouseHover(object sender, EventArgs e)
        {
            ToolTips.Object.Show(sender, AppState.A19 ? SharedConfig.Ms : SharedConfig.Nm);
        }
    }
}
