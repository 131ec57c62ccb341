/*
 * Configures and runs a whole-site image download for one URL. The constructor fills in defaults
 * and restores any PanelSetting saved for that URL through Rs. It then either unlocks the depth,
 * page-count and width/height/size fields or forces them to fixed defaults, depending on
 * AppState.A19 and a token check. A click on btnDownload checks the inputs, builds a
 * DownloadSetting through GetSetting (which also saves the panel) and hands it to the Bgw worker,
 * while a UI Timer shows the elapsed time. Worker step numbers drive the progress bar, and the
 * completion handler stops the timer and reports success from the static Flag.
 */
using DwrUi.Forms;
using DwrUtility;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Tool.Common;
using Tool.Handler;
using Tool.MainForm.Entity;
using Tool.Models;
using WK.Libraries.BetterFolderBrowserNS;

namespace Tool.MainForm
{
    internal partial class SiteImageSetting : UserControl
    {
        /// <summary>
        /// Created anew on each start click and stopped in Bgw_RunWorkerCompleted; it stays null
        /// until the first start.
        /// </summary>
        private Timer _timer;
        /// <summary>
        /// Static, so every instance shares it: the worker thread writes it and the completion
        /// handler reads it on the UI thread.
        /// </summary>
        private static bool Flag { get; set; }

        internal SiteImageSetting(string url)
        {
            InitializeComponent();
            // Reset for each new control, before any download can set it.
            Flag = false;

            // Default save path; Rs replaces it when a saved setting exists for this URL.
            txtPath.Text = ReportUtils.GetOutputPath();
            // Locked first; the fields are unlocked only if the constructor reaches the final A19
            // branch.
            tbDepth.ReadOnly = true;
            tbPn.ReadOnly = true;

            Url = url;
            tbUrl.Text = url;
            //绑定域名
            tbDomain.Text = ReportUtils.GetSiteDomain(url);
            //绑定下载完整UA
            Entity.ComboBoxExtensions.SetCb(cbSimulation, tbUserAgent);
            // The timeout and strategy lists are filled before Rs assigns their Text from a saved
            // setting.
            Entity.ComboBoxExtensions.SetTo(cbTo);
            Entity.ComboBoxExtensions.SetPc(cbPc);

            //整站图下载绑定数据
            ControlBinder.AllowDigitsOnly(new BoundControls()
            {
                A = tbDepth,
                B = tbPn,
                F = cbTo
            });

            // Rs runs before the A19 branch, so in the else branch the saved depth, page count and
            // filter values are overwritten by fixed defaults.
            Rs(url);

            //验证授权
            if (AppState.A19)
            {
                // When A15 is set, the constructor logs and returns early, leaving the limit
                // fields read-only with whatever Rs loaded.
                if (AppState.A15)
                {
                    ErrorLog.Log(LogMessages.Pg, null);
                    return;
                }

                // Local values from AppState that the decoded token must match.
                var cfy = new LicenseTicket()
                {
                    McId = AppState.A7,
                    Ticks = AppState.A11
                };

                var list = GlobalValues.A9;
                var tokes = GlobalValues.A8;
                // Sorting by the SQL Guid order of Id makes the TagKind indexes independent of the
                // order in which GlobalValues.A9 was filled.
                var licenceList = list.OrderBy(p => p.Id.ToSqlGuid()).ToList();
                var header = licenceList[TagKind.T].A;
                var body = tokes[TagKind.Y + TagKind.P] + licenceList[TagKind.O].B;
                var model = new JwtDecoder(new JsonNetSerializer(), new Base64UrlEncoder()).GetModel<DecodedToken>(header, body);

                // The token's McId must equal the local one and its End must be later than Ticks;
                // otherwise the constructor logs and returns with the fields still locked.
                if (!(model.McId == cfy.McId && model.End > cfy.Ticks))
                {
                    ErrorLog.Log(LogMessages.Gc, null);
                    return;
                }
            }

            // Reached only when A19 is off, or when the token check passed.
            if (AppState.A19)
            {
                tbDepth.ReadOnly = false;
                tbPn.ReadOnly = false;
                tbxWf.ReadOnly = false;
                tbxWt.ReadOnly = false;
                tbxHf.ReadOnly = false;
                tbxHt.ReadOnly = false;
                tbxSf.ReadOnly = false;
                tbxSt.ReadOnly = false;
            }
            else
            {
                // The two '|'-separated parts of StringLiterals.Nk become the depth and page
                // count, in that order; empty parts are dropped before indexing.
                var pDepthAndPn = StringLiterals.Nk.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                tbDepth.Text = pDepthAndPn[0];
                tbPn.Text = pDepthAndPn[1];
                tbDepth.ReadOnly = true;
                tbPn.ReadOnly = true;
                tbxWf.ReadOnly = true;
                tbxWt.ReadOnly = true;
                tbxHf.ReadOnly = true;
                tbxHt.ReadOnly = true;
                tbxSf.ReadOnly = true;
                tbxSt.ReadOnly = true;

                // Fixed filter bounds, shown in read-only boxes.
                tbxWf.Text = Alerts.Ql;
                tbxWt.Text = Alerts.Aw;
                tbxHf.Text = Alerts.Ql;
                tbxHt.Text = Alerts.Aw;
                tbxSf.Text = Alerts.Ql;
                tbxSt.Text = Alerts.Jc;
            }
        }

        private string Url { get; }


        private void Rs(string url)
        {
            // Null means nothing was saved for this URL, so the constructor defaults stay.
            var mod = Handler.SettingStore.Load<PanelSetting>(url);
            if (mod != null)
            {
                this.tbDomain.Text = mod.Domain;
                this.tbInclude.Text = mod.IncludeUrl;
                this.tbExpUrl.Text = mod.ExpUrl;
                this.tbDepth.Text = mod.Depth.ToString();
                this.tbPn.Text = mod.Pn.ToString();
                this.tbCookie.Text = mod.Cookie;
                // On a DropDownList, setting Text selects the matching item and raises
                // SelectedIndexChanged, which overwrites tbUserAgent; the next line restores the
                // saved string.
                this.cbSimulation.Text = mod.UserAgentSelected;
                this.tbUserAgent.Text = mod.UserAgent;
                this.cbTo.Text = mod.To.ToString();
                this.txtPath.Text = mod.DirPath;
                this.tbxWf.Text = mod.WidthFrom.ToString();
                // An upper bound of zero or below is shown as the default Alerts.Aw instead of 0;
                // lower bounds are shown as stored.
                this.tbxWt.Text = mod.WidthTo <= 0 ? Alerts.Aw : mod.WidthTo.ToString();
                this.tbxHf.Text = mod.HeightFrom.ToString();
                this.tbxHt.Text = mod.HeightTo <= 0 ? Alerts.Aw : mod.HeightTo.ToString();
                this.tbxSf.Text = mod.SizeFrom.ToString();
                this.tbxSt.Text = mod.SizeTo <= 0 ? Alerts.Jc : mod.SizeTo.ToString();
                this.cbxDownBg.Checked = mod.Dbg;
            }
        }

        /// <summary>
        /// Disposing a child removes it from Controls, so the loop ends once the collection is
        /// empty; SiteImage then becomes this control's only child.
        /// </summary>
        private void bntBack_Click(object sender, EventArgs e)
        {
            while (Controls.Count > 0) Controls[0].Dispose();
            Controls.Add(new SiteImage());
        }

        private void btnDownload_Click(object sender, EventArgs e)
        {
            //文本框为空提示
            var dir = txtPath.Text.Trim();
            // This check runs before the start/stop branch, so it applies to stop clicks as well.
            if (dir.IsWhiteSpace())
            {
                DwrUi.Forms.Toast.MakeText(this.ParentForm, Alerts.ChooseSaveDir, 1000).ShowDialog();
                txtPath.Focus();
                return;
            }

            //创建不存在文件夹
            if (!Directory.Exists(dir))
            {
                // If the folder cannot be created, a toast is shown and the click ends before any
                // download starts.
                try
                {
                    Directory.CreateDirectory(dir);
                }
                catch (Exception)
                {
                    DwrUi.Forms.Toast.MakeText(ParentForm, Alerts.SaveDirNotCreated, 1000).ShowDialog();
                    txtPath.Focus();
                    return;
                }
            }

            // The button text doubles as state: the start label begins a run, and any other text
            // is a stop request.
            if (btnDownload.Text == StringLiterals.StartDownload)
            {

                // A blank domain is filled from the URL host and the click ends, so the user has
                // to click again to start.
                if (string.IsNullOrWhiteSpace(tbDomain.Text))
                {
                    tbDomain.Text = new Uri(tbUrl.Text.Trim()).Host;
                    tbDomain.Focus();
                    return;
                }

                try
                {
                    // Depth must parse to a positive integer; text that fails to parse and values
                    // of zero or below both just focus the box.
                    if (int.Parse(tbDepth.Text.Trim()) <= 0)
                    {
                        tbDepth.Focus();
                        return;
                    }
                }
                catch (Exception)
                {
                    tbDepth.Focus();
                    return;
                }

                try
                {
                    if (int.Parse(tbPn.Text.Trim()) <= 0)
                    {
                        tbPn.Focus();
                        return;
                    }
                }
                catch (Exception)
                {
                    tbPn.Focus();
                    return;
                }

                try
                {
                    // Only parseability is checked, not a range; bad text is reset to SharedConfig.DefaultTimeout.
                    int.Parse(cbTo.Text);
                }
                catch (Exception)
                {
                    cbTo.Text = SharedConfig.DefaultTimeout;
                    cbTo.Focus();
                    return;
                }

                // Besides building the setting, GetSetting saves the panel values. A9 and A11 are
                // copied to globals before the worker starts.
                var setting = GetSetting();
                GlobalValues.A13 = setting.A9;
                GlobalValues.A14 = setting.A11;
                // The DownloadSetting becomes the worker argument that Bgw_DoWork reads back.
                Bgw.RunWorkerAsync(setting);
                btnDownload.Text = StringLiterals.StopDownload;
                btnDownload.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 10.5f);
                bntBack.Enabled = false;

                // Tag keeps the start time, which timers_Tick subtracts from the current time
                // every 200 ms.
                _timer = new Timer();
                _timer.Tick += timers_Tick;
                _timer.Tag = DateTime.Now; //开始时间存储到Tag里面
                _timer.Interval = 200; //计时器间隔设置为200ms
                _timer.Enabled = true; //开启计时

                new UpdateChecker().A3(setting.A1.FirstOrDefault(), 4);
            }
            else
            {
                // A stop request only raises AppConfig.E1 and disables the button; the run ends
                // when the worker returns, and Bgw_RunWorkerCompleted then re-enables bntBack.
                AppConfig.E1 = true;
                btnDownload.Enabled = false;
            }
        }

        /// <summary>
        ///     获取设置对象
        /// </summary>
        /// <returns></returns>
        private DownloadSetting GetSetting()
        {
            // The starting values mean concurrent crawling with no delay.
            var url = tbUrl.Text.Trim();
            var pc = cbPc.Text.Trim();
            var fpc = false;
            var sec = 0;

            // ComboBoxStrings.Concurrent means no pacing; any other option takes its seconds from the first ComboBoxStrings.SecondsPattern match, e.g.
            // 3 gives FpcSec 3000 ms.
            if (pc != ComboBoxStrings.Concurrent)
            {
                fpc = true;
                try
                {
                    // ToInt is applied to the matched text. Any exception is written to the
                    // console and rethrown, which aborts the click before the worker starts.
                    sec = new Regex(ComboBoxStrings.SecondsPattern).Match(pc).Value.ToInt();
                }
                catch (Exception e)
                {
                    Console.WriteLine(e);
                    throw;
                }
            }

            // Mirrors the form. The filter boxes are converted with ToInt without trimming.
            var setting = new PanelSetting()
            {
                Url = new List<string>() { url },
                Domain = string.IsNullOrWhiteSpace(tbDomain.Text) ? ReportUtils.GetSiteDomain(url) : tbDomain.Text.Trim(),
                Cookie = tbCookie.Text.Trim(),
                ExpUrl = tbExpUrl.Text.Trim(),
                UserAgent = tbUserAgent.Text.Trim(),
                UserAgentSelected = cbSimulation.Text,
                Depth = tbDepth.Text.Trim().ToInt(),
                Pn = tbPn.Text.Trim().ToInt(),
                IncludeUrl = tbInclude.Text.Trim(),
                To = cbTo.Text.Trim().ToInt(),
                Encoding = FormatNames.DefaultEncoding,
                IsDf = false,
                Fpc = fpc,
                FpcSec = sec * 1000,
                DirPath = txtPath.Text,
                WidthFrom = tbxWf.Text.ToInt(),
                WidthTo = tbxWt.Text.ToInt(),
                HeightFrom = tbxHf.Text.ToInt(),
                HeightTo = tbxHt.Text.ToInt(),
                SizeFrom = tbxSf.Text.ToInt(),
                SizeTo = tbxSt.Text.ToInt(),
                Dbg = cbxDownBg.Checked

            };
            // The panel is saved under the URL before conversion, so Rs restores these values the
            // next time a control is built for this URL, whatever the run's outcome.
            SettingStore.Save(setting, url);

            // Converts the panel values into the DownloadSetting for SiteKind.A.
            return SiteCrawler.GetSetting(setting, SiteKind.A);
        }

        private void cbSimulation_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            // Each item is treated as a ComboxItem; its RealValue, not the shown text, becomes the
            // user agent.
            var item = (ComboxItem)((ComboBox)sender).SelectedItem;
            tbUserAgent.Text = item.RealValue;

            //["自定义"] 获取焦点
            if (string.IsNullOrWhiteSpace(item.RealValue))
            {
                // An empty RealValue marks the custom choice, so focus moves to the box for
                // typing.
                tbUserAgent.Focus();
            }
        }

        #region 鼠标浮动事件

        private void tbDomain_MouseHover(object sender, EventArgs e)
        {
            ToolTips.Object.Show(sender, SharedConfig.IncludeUrlTip);
        }

        private void tbInclude_MouseHover(object sender, EventArgs e)
        {
            ToolTips.Object.Show(sender, SharedConfig.IncludeUrlTip);
        }

        private void tbExpUrl_MouseHover(object sender, EventArgs e)
        {
            ToolTips.Object.Show(sender, SharedConfig.IncludeUrlTip);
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

        private void tbDepth_MouseHover(object sender, EventArgs e)
        {
            // The tooltip depends on AppState.A19, the same flag that decides whether this box can
            // be edited.
            ToolTips.Object.Show(sender, AppState.A19 ? SharedConfig.Ir : SharedConfig.Vc);
        }

        private void tbPn_MouseHover(object sender, EventArgs e)
        {
            ToolTips.Object.Show(sender, AppState.A19 ? SharedConfig.Ms : SharedConfig.Nm);
        }

        private void cbTo_MouseHover(object sender, EventArgs e)
        {
            ToolTips.Object.Show(sender, ComboBoxStrings.TimeoutTip);
        }

        private void cbPc_MouseHover(object sender, EventArgs e)
        {
            ToolTips.Object.Show(sender, ComboBoxStrings.StrategyTip);
        }
        #endregion

        #region 下载事件

        private void Bgw_DoWork(object sender, DoWorkEventArgs e)
        {
            // RunState.Run gets the DoWorkEventArgs and SiteKind.A; p.Argument is the
            // DownloadSetting passed to RunWorkerAsync.
            RunState.Run(p =>
            {
                var model = (DownloadSetting)p.Argument;
                // Applied before crawling starts.
                ConcurrencyHandler.ApplySetting(model);
                try
                {
                    // Flag takes DownloadSite's result. The callback forwards the step as
                    // ProgressPercentage and the message as UserState, and BackgroundWorker raises
                    // the event on the UI thread.
                    Flag = Crawler.DownloadSite(model.A1, (msg, step) =>
                    {
                        Bgw.ReportProgress(step, msg.Message);
                    });
                }
                catch (Exception ex)
                {
                    // The exception is logged and not rethrown, so AfterAllSites still runs and
                    // the completion handler sees no error.
                    ErrorLog.Log(LogMessages.Wb, ex);
                }
                Crawler.AfterAllSites();
            }, e, SiteKind.A);
        }

        private void Bgw_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            var step = e.ProgressPercentage;
            // Each step maps to the middle of a 20-wide band: step 1 gives 10, step 3 gives 50,
            // step 5 gives 90; step 0 gives 0.
            progressBar1.Value = step == 0 ? 0 : step * 20 - 10;
            txtMsg.Text = e.UserState.ToString();

            // From step 2 onward, the stop button is disabled.
            if (step >= 2)
            {
                btnDownload.Enabled = false;
            }
        }

        private void Bgw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The download button stays disabled after any run; this handler restores neither its
            // Enabled state nor its start label.
            btnDownload.Enabled = false;
            bntBack.Enabled = true;
            progressBar1.Value = 100;
            _timer.Enabled = false;
            if (Flag)
            {
                // The first two '|'-separated parts of DoneAndSavedAt are a headline and the text
                // placed before the directory.
                var msgs = StringLiterals.DoneAndSavedAt.Split('|');
                var dir = UrlHelper.GetSaveDirPath();
                txtMsg.Text = msgs[0] + Environment.NewLine + msgs[1] + dir;
                if (Directory.Exists(dir))
                {
                    // The folder is opened only if it exists.
                    Shell.Open(dir);
                }
            }
            else
            {
                txtMsg.Text = Alerts.DownloadFailedSeeLog;
            }

            // Runs after either outcome.
            Cleanup.AfterRun();
        }

        /// <summary>
        ///     时间秒表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timers_Tick(object sender, EventArgs e)
        {
            //获取当前时间和病开始时间的差值
            var span = DateTime.Now - (DateTime)((Timer)sender).Tag;
            //展示下载时长
            lbTime.Text = new DateTime(Convert.ToInt64(span.TotalMilliseconds * TimeSpan.TicksPerMillisecond)).ToString(FormatNames.ElapsedTimeFormat);
        }

        #endregion

        /// <summary>
        ///     打开网站自身的浏览器
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCu_Click(object sender, EventArgs e)
        {
            // The callback copies the browser's cookie and user agent into the form and switches
            // the agent choice to the custom label.
            var browser = new CustomBrowser(tbUrl.Text.Trim(), (cookie, ua) =>
            {
                cbSimulation.Text = Alerts.CustomUserAgent;
                tbCookie.Text = cookie;
                tbUserAgent.Text = ua;
            });
            ControlExtensions.SetControlLocation(this, browser);
            // Shown modally, owned by the grandparent control; ShowDialog does not dispose the
            // form, so it is disposed explicitly.
            browser.ShowDialog(Parent.Parent);
            browser.Dispose();
        }

        /// <summary>
        ///     选择文件目录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnFoeld_Click(object sender, EventArgs e)
        {
            // Falls back to the application base directory when the path is blank.
            var currentFolder = string.IsNullOrWhiteSpace(txtPath.Text.Trim()) ? AppConfig.BaseDirectoryWithSlash : txtPath.Text.Trim();
            var fbd = new BetterFolderBrowser
            {
                Title = Alerts.SelectSaveDir,
                RootFolder = currentFolder,
                Multiselect = false
            };
            if (fbd.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            // Cancelling leaves the path unchanged; otherwise the first selected folder is used.
            if (fbd.SelectedFolders.Length > 0)
            {
                txtPath.Text = fbd.SelectedFolders[0].Trim();
            }
        }

        #region 自定义图片控制

        private void tbxWf_MouseHover(object sender, EventArgs e)
        {
            ImgShow(sender);
        }

        private void tbxWt_MouseHover(object sender, EventArgs e)
        {
            ImgShow(sender);
        }

        private void tbxHf_MouseHover(object sender, EventArgs e)
        {
            ImgShow(sender);
        }

        private void tbxHt_MouseHover(object sender, EventArgs e)
        {
            ImgShow(sender);
        }

        private void tbxSf_MouseHover(object sender, EventArgs e)
        {
            ImgShow(sender);
        }

        private void tbxSt_MouseHover(object sender, EventArgs e)
        {
            ImgShow(sender);
        }

        private void ImgShow(object sender)
        {
            // Shared by all six size-filter boxes, so they show the same Alerts.Tg hint.
            ToolTips.Object.ShowIfReadOnly(sender, Alerts.Tg);
        }
        #endregion
    }
}
