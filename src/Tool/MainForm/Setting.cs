/*
 * Provides the settings panel for one site download: it fills its fields from defaults and from
 * settings saved for the start URL, checks the user's input, and runs the download on a
 * BackgroundWorker. Clicking the download button validates the fields, builds a PanelSetting
 * through GetSetting (which also saves it) and passes the converted DownloadSetting to Bgw. The
 * worker records its result in the static Flag. ProgressChanged and RunWorkerCompleted update the
 * progress bar, message box and buttons, while a 200 ms timer shows elapsed time. The same button
 * stops a running download, and the back button swaps the panel for Main.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DwrUi.Forms;
using DwrUtility;
using Tool.Common;
using Tool.Handler;
using Tool.MainForm.Entity;
using Tool.Models;
using WK.Libraries.BetterFolderBrowserNS;

namespace Tool.MainForm
{
    /// <inheritdoc />
    internal class Setting : UserControl
    {
        /// <summary>
        /// Created fresh on each start in btnDownload_Click and disabled in Bgw_RunWorkerCompleted;
        /// its Tag holds the start time that timers_Tick subtracts from.
        /// </summary>
        private Timer _timer;

        private string Url { get; }

        /// <inheritdoc />
        /// <param name="url">[初始网址]</param>
        internal Setting(string url)
        {
            InitializeComponent();

            // Flag is static and shared by every Setting instance, so it is reset here before a
            // new panel can start a run.
            Flag = false;

            // Defaults set here are only starting values: Rs below overwrites them when settings
            // were saved for this URL.
            txtPath.Text = ReportUtils.GetOutputPath();
            tbDepth.ReadOnly = true;
            tbPn.ReadOnly = true;
            cbEncoding.SelectedIndex = 0;
            Url = url;
            tbUrl.Text = url;
            tbDomain.Text = ReportUtils.GetSiteDomain(url);
            ComboBoxExtensions.SetCb(cbSimulation, tbUserAgent);
            ComboBoxExtensions.SetCds(cbCds);
            ComboBoxExtensions.SetSt(cbSt);
            ComboBoxExtensions.SetTo(cbTo);
            ComboBoxExtensions.SetPc(cbPc);
            // Limits input on the listed controls to digits.
            ControlBinder.AllowDigitsOnly(new BoundControls { A = tbDepth, B = tbPn, C = cbCds, D = cbSt, E = cbEncoding, F = cbTo, G = cbToOutSite, H = cbIsDownFile });

            // Restoring saved settings comes before the branch below, so the fixed values in the
            // else branch replace any saved depth and page count.
            Rs(url);

            // When either check fails, the constructor logs and returns early, leaving depth and
            // page count read-only with whatever text they already hold.
            if (AppState.A19)
            {
                if (AppState.A15)
                {
                    ErrorLog.Log(LogMessages.Pg, null);
                    return;
                }
                // The decoded token must carry the same McId as AppState.A7 and an End greater
                // than AppState.A11. Otherwise Gc is logged and setup stops.
                var re = new LicenseTicket { McId = AppState.A7, Ticks = AppState.A11 };
                var to = GlobalValues.A8;
                var ls = GlobalValues.A9.OrderBy(p => p.Id.ToSqlGuid()).ToList();
                var qq = ls[TagKind.T].A;
                var pp = to[TagKind.Y + TagKind.P] + ls[TagKind.O].B;
                var wl = new JwtDecoder(new JsonNetSerializer(), new Base64UrlEncoder()).GetModel<DecodedToken>(qq, pp);
                if (!(wl.McId == re.McId && wl.End > re.Ticks))
                {
                    ErrorLog.Log(LogMessages.Gc, null);
                    return;
                }
            }

            if (AppState.A19)
            {
                tbDepth.ReadOnly = false;
                tbPn.ReadOnly = false;
            }
            else
            {
                // Splits on '|' with empty parts removed, so the first two remaining parts become
                // depth and page count. At least two parts must exist, or indexing throws.
                var v = StringLiterals.Nk.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                tbDepth.Text = v[0];
                tbPn.Text = v[1];
                tbDepth.ReadOnly = true;
                tbPn.ReadOnly = true;
            }
        }

        /// <summary>
        /// Looks up a PanelSetting saved under this URL. When none exists, it returns and leaves
        /// the constructor's defaults untouched.
        /// </summary>
        private void Rs(string url)
        {
            var o = SettingStore.Load<PanelSetting>(url);
            if (o == null) return;

            tbDomain.Text = o.Domain;
            tbInclude.Text = o.IncludeUrl;
            tbExpUrl.Text = o.ExpUrl;
            tbDepth.Text = o.Depth.ToString();
            tbPn.Text = o.Pn.ToString();
            // Saved booleans map to combo indexes: true selects item 1 and false selects item 0.
            cbCds.SelectedIndex = o.Cds ? 1 : 0;
            cbSt.SelectedIndex = o.St ? 1 : 0;
            tbCookie.Text = o.Cookie;
            cbSimulation.Text = o.UserAgentSelected;
            tbUserAgent.Text = o.UserAgent;
            cbEncoding.Text = o.Encoding;
            cbToOutSite.Checked = o.ToOutSite;
            cbIsDownFile.Checked = o.IsDf;
            cbTo.Text = o.To.ToString();
            txtPath.Text = o.DirPath;
        }

        /// <summary>
        /// Disposing a child removes it from Controls, so the loop always disposes index 0 until
        /// the collection is empty. Then it shows Main in place of this panel.
        /// </summary>
        private void bntBack_Click(object sender, EventArgs e)
        {
            while (Controls.Count > 0) Controls[0].Dispose();
            Controls.Add(new Main());
        }

        /// <summary>
        /// One button serves as both start and stop, and its text decides which. Each failed check
        /// focuses the offending field and returns without starting anything.
        /// </summary>
        private void btnDownload_Click(object sender, EventArgs e)
        {
            var s = txtPath.Text.Trim();
            if (s.IsWhiteSpace())
            {
                Toast.MakeText(ParentForm, Alerts.ChooseSaveDir, 1000).ShowDialog();
                txtPath.Focus();
                return;
            }

            // A missing folder is created now. If creation throws, the user gets a toast and the
            // download does not start.
            if (!Directory.Exists(s))
            {
                try
                {
                    Directory.CreateDirectory(s);
                }
                catch (Exception)
                {
                    Toast.MakeText(ParentForm, Alerts.SaveDirNotCreated, 1000).ShowDialog();
                    txtPath.Focus();
                    return;
                }
            }

            if (btnDownload.Text == StringLiterals.StartDownload)
            {
                // Any entry other than the "same as site" choice must be a name
                // Encoding.GetEncoding accepts, for example utf-8 or gbk.
                if (cbEncoding.Text != StringLiterals.SameAsSite)
                {
                    try
                    {
                        Encoding.GetEncoding(cbEncoding.Text);
                    }
                    catch (Exception)
                    {
                        cbEncoding.Focus();
                        return;
                    }
                }
                // An empty domain is filled with the host of the URL and the click ends there, so
                // the user sees the value and must click again to start.
                if (string.IsNullOrWhiteSpace(tbDomain.Text))
                {
                    tbDomain.Text = new Uri(tbUrl.Text.Trim()).Host;
                    tbDomain.Focus();
                    return;
                }

                try
                {
                    // Depth and page count must parse as integers greater than zero. Text that
                    // does not parse is handled the same way as zero or a negative value.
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
                catch (Exception e1)
                {
                    tbPn.Focus();
                    return;
                }

                try
                {
                    // A timeout that does not parse is replaced with SharedConfig.DefaultTimeout,
                    // and the user has to click again.
                    int.Parse(cbTo.Text);
                }
                catch (Exception)
                {
                    cbTo.Text = SharedConfig.DefaultTimeout;
                    cbTo.Focus();
                    return;
                }

                // GetSetting also saves the panel values, so settings are stored even if the
                // worker later fails.
                var setting = GetSetting();

                // These globals are set before RunWorkerAsync, so they hold this run's values when
                // the worker starts.
                GlobalValues.A13 = setting.A9;
                GlobalValues.A14 = setting.A11;

                Bgw.RunWorkerAsync(setting);
                btnDownload.Text = StringLiterals.StopDownload;
                btnDownload.Font = new Font(FontFamily.GenericSansSerif, 10.5f);
                bntBack.Enabled = false;

                // The start time is kept in Tag, and timers_Tick recomputes the elapsed time from
                // it on every 200 ms tick.
                _timer = new Timer();
                _timer.Tick += timers_Tick;
                _timer.Tag = DateTime.Now;
                _timer.Interval = 200;
                _timer.Enabled = true;

                // Called after the worker is started, with the first URL of the setting, or null
                // when the list is empty, and 1.
                new UpdateChecker().A3(setting.A1.FirstOrDefault(), 1);
            }
            else
            {
                // Stopping sets AppConfig.E1 and disables the button. The button stays disabled
                // after RunWorkerCompleted, and only the back button becomes usable again.
                AppConfig.E1 = true;
                btnDownload.Enabled = false;
            }
        }

        /// <summary>
        /// Written on the worker thread in Bgw_DoWork and read on the UI thread in
        /// Bgw_RunWorkerCompleted, which runs after the worker finishes.
        /// </summary>
        private static bool Flag
        {
            get;

            set;
        }



        private void Bgw_DoWork(object sender, DoWorkEventArgs e)
        {
            // RunState.Run receives the worker's event args and SiteKind.Setting. The lambda gets
            // the DownloadSetting passed to RunWorkerAsync through p.Argument.
            RunState.Run(p =>
            {
                var setting = (DownloadSetting)p.Argument;

                ConcurrencyHandler.ApplySetting(setting);
                try
                {
                    // The callback forwards each step number and message to ReportProgress. That
                    // raises Bgw_ProgressChanged on the UI thread, since Bgw has
                    // WorkerReportsProgress set.
                    Flag = Crawler.DownloadSite(setting.A1, (msg, step) =>
                    {
                        Bgw.ReportProgress(step, msg.Message);
                    });
                }
                catch (Exception e1)
                {
                    // After an exception, Flag keeps the value it had before this run.
                    ErrorLog.Log(LogMessages.Wb, e1);
                }

                // Runs whether or not DownloadSite threw.
                Crawler.AfterAllSites();
            }, e, SiteKind.Setting);
        }

        private void Bgw_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            //进度
            var step = e.ProgressPercentage;
            // Maps the step to a percentage: 0 gives 0, 1 gives 10, 3 gives 50 and 5 gives 90.
            // RunWorkerCompleted then sets the bar to 100.
            progressBar1.Value = step == 0 ? 0 : step * 20 - 10;
            //文本输出
            txtMsg.Text = e.UserState.ToString();
            // From step 2 on, the stop button is disabled.
            if (step >= 2)
                btnDownload.Enabled = false;
        }

        private void Bgw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            btnDownload.Enabled = false;
            bntBack.Enabled = true;

            progressBar1.Value = 100;
            _timer.Enabled = false;
            if (Flag)
            {
                // The text is split on '|' into two parts, and the save folder path is appended
                // after the second. The folder is opened only if it exists.
                var msg = StringLiterals.DoneAndSavedAt.Split('|');
                var dir = UrlHelper.GetSaveDirPath();
                txtMsg.Text = msg[0] + Environment.NewLine + msg[1] + dir;
                if (Directory.Exists(dir))
                {
                    Shell.Open(dir);
                }
            }
            else
            {
                txtMsg.Text = Alerts.DownloadFailedSeeLog;
            }
            // Runs after both success and failure.
            Cleanup.AfterRun();
        }

        private void timers_Tick(object sender, EventArgs e)
        {
            // The elapsed TimeSpan becomes a DateTime that many ticks past DateTime.MinValue, so
            // formatting its time of day shows elapsed time. For example, 65 s gives 00:01:05.
            var s = DateTime.Now - (DateTime)((Timer)sender).Tag;
            lbTime.Text = new DateTime((long)(s.TotalMilliseconds * TimeSpan.TicksPerMillisecond)).ToString(FormatNames.ElapsedTimeFormat);
        }

        /// <summary>
        /// Reads every field into a PanelSetting, saves it under the URL so Rs can restore it next
        /// time, and returns the form SiteCrawler.GetSetting builds for SiteKind.Setting.
        /// </summary>
        private DownloadSetting GetSetting()
        {
            var url = tbUrl.Text.Trim();
            var pc = cbPc.Text.Trim();
            var fpc = false;
            var fpcSec = 0;
            // Any choice other than ComboBoxStrings.Concurrent turns the pause on. The seconds come from the first regex
            // match and are multiplied by 1000 below, so 3 becomes 3000 ms.
            if (pc != ComboBoxStrings.Concurrent)
            {
                fpc = true;
                try
                {
                    // Regex errors are written to the console and rethrown, so btnDownload_Click
                    // does not start the worker.
                    fpcSec = (new Regex(ComboBoxStrings.SecondsPattern).Match(pc).Value).ToInt();
                }
                catch (Exception e)
                {
                    Console.WriteLine(e);
                    throw;
                }
            }

            // Depth, Pn and To use ToInt on text that btnDownload_Click has already checked. Cds
            // and St are true whenever the combo text differs from SiteCrawler.Same.
            var setting = new PanelSetting
            {
                Url = new List<string> { url },
                Domain = string.IsNullOrWhiteSpace(tbDomain.Text) ? ReportUtils.GetSiteDomain(url) : tbDomain.Text.Trim(),
                Encoding = string.IsNullOrWhiteSpace(cbEncoding.Text) ? FormatNames.DefaultEncoding : cbEncoding.Text.Trim(),
                Cookie = tbCookie.Text.Trim(),
                ExpUrl = tbExpUrl.Text.Trim(),
                UserAgent = tbUserAgent.Text.Trim(),
                UserAgentSelected = cbSimulation.Text,
                ToOutSite = cbToOutSite.Checked,
                Depth = tbDepth.Text.Trim().ToInt(),
                Pn = tbPn.Text.Trim().ToInt(),
                Cds = cbCds.Text.Trim() != SiteCrawler.Same,
                St = cbSt.Text.Trim() != SiteCrawler.Same,
                IncludeUrl = tbInclude.Text.Trim(),
                IsDf = cbIsDownFile.Checked,
                To = cbTo.Text.Trim().ToInt(),
                Fpc = fpc,
                FpcSec = fpcSec * 1000,
                DirPath = txtPath.Text
            };


            SettingStore.Save(setting, url);

            return SiteCrawler.GetSetting(setting, SiteKind.Setting);
        }

        private void cbSimulation_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            // Each item carries its user-agent string in RealValue. An empty value, as for a
            // custom entry, moves focus to the text box for typing.
            var item = (ComboxItem)((ComboBox)sender).SelectedItem;
            tbUserAgent.Text = item.RealValue;
            if (string.IsNullOrWhiteSpace(item.RealValue))
            {
                tbUserAgent.Focus();
            }
        }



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
            // Depth and page-count tooltips change with AppState.A19, the same flag that decides
            // whether those fields are editable.
            ToolTips.Object.Show(sender, AppState.A19 ? SharedConfig.Ir : SharedConfig.Vc);
        }

        private void tbPn_MouseHover(object sender, EventArgs e)
        {
            ToolTips.Object.Show(sender, AppState.A19 ? SharedConfig.Ms : SharedConfig.Nm);
        }


        private void cbEncoding_MouseHover(object sender, EventArgs e)
        {
            ToolTips.Object.Show(sender, SharedConfig.EncodingTip);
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
            // The stored tip is split on ';', empty parts are dropped, and the parts are joined
            // with line breaks.
            ToolTips.Object.Show(sender, string.Join("\r\n", ComboBoxStrings.FileStructureTip.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)));
        }

        private void cbPc_MouseHover(object sender, EventArgs e)
        {
            ToolTips.Object.Show(sender, ComboBoxStrings.StrategyTip);
        }

        private void btnCu_Click(object sender, EventArgs e)
        {
            // The callback fills the cookie and user agent captured by the embedded browser.
            var browser = new CustomBrowser(tbUrl.Text.Trim(), (cookie, ua) =>
            {
                // Cookie and user agent taken from the browser mark the selection as Alerts.CustomUserAgent.
                cbSimulation.Text = Alerts.CustomUserAgent;
                tbCookie.Text = cookie;
                tbUserAgent.Text = ua;
            });
            ControlExtensions.SetControlLocation(this, browser);
            // Shown modally with the grandparent control as owner, so the code below runs only
            // after the browser closes. The browser is then disposed.
            browser.ShowDialog(Parent.Parent);
            browser.Dispose();
        }

        private void btnFoeld_Click(object sender, EventArgs e)
        {
            // An empty path starts the folder dialog at the application base directory.
            var path = string.IsNullOrWhiteSpace(txtPath.Text.Trim()) ? AppConfig.BaseDirectoryWithSlash : txtPath.Text.Trim();

            var fbd = new BetterFolderBrowser
            {
                Title = Alerts.SelectSaveDir,
                RootFolder = path,
                Multiselect = false
            };
            if (fbd.ShowDialog() == DialogResult.OK)
            {
                var selectedFolders = fbd.SelectedFolders;
                // Multiselect is off, so only the first selected folder is used.
                if (selectedFolders.Length > 0)
                {
                    txtPath.Text = selectedFolders[0].Trim();
                }
            }
        }

        /// <summary>
        /// Disposes the components container, when one exists, along with the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Designer-built layout. The constructor runs after it, so its defaults, such as depth 3
        /// and page count 500, are overwritten by the constructor, Rs and the setup branch.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnFoeld = new System.Windows.Forms.Button();
            this.label15 = new System.Windows.Forms.Label();
            this.txtPath = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.cbSt = new System.Windows.Forms.ComboBox();
            this.cbTo = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.cbCds = new System.Windows.Forms.ComboBox();
            this.label13 = new System.Windows.Forms.Label();
            this.tbPn = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.tbDepth = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.cbEncoding = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tbInclude = new System.Windows.Forms.TextBox();
            this.cbToOutSite = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.tbUrl = new System.Windows.Forms.TextBox();
            this.cbIsDownFile = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tbExpUrl = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tbDomain = new System.Windows.Forms.TextBox();
            this.cbSimulation = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.tbUserAgent = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tbCookie = new System.Windows.Forms.TextBox();
            this.btnDownload = new System.Windows.Forms.Button();
            this.Bgw = new System.ComponentModel.BackgroundWorker();
            this.txtMsg = new System.Windows.Forms.TextBox();
            this.下载 = new System.Windows.Forms.GroupBox();
            this.lbTime = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.bntBack = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnCu = new System.Windows.Forms.Button();
            this.cbPc = new System.Windows.Forms.ComboBox();
            this.label14 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.下载.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnFoeld);
            this.groupBox1.Controls.Add(this.label15);
            this.groupBox1.Controls.Add(this.txtPath);
            this.groupBox1.Controls.Add(this.label12);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.cbSt);
            this.groupBox1.Controls.Add(this.cbTo);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.cbCds);
            this.groupBox1.Controls.Add(this.label13);
            this.groupBox1.Controls.Add(this.tbPn);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.tbDepth);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.cbEncoding);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.tbInclude);
            this.groupBox1.Controls.Add(this.cbToOutSite);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.tbUrl);
            this.groupBox1.Controls.Add(this.cbIsDownFile);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.tbExpUrl);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.tbDomain);
            this.groupBox1.Location = new System.Drawing.Point(4, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(769, 221);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "整站下载";
            // 
            // btnFoeld
            // 
            this.btnFoeld.Font = new System.Drawing.Font("宋体", 9F);
            this.btnFoeld.Location = new System.Drawing.Point(704, 131);
            this.btnFoeld.Name = "btnFoeld";
            this.btnFoeld.Size = new System.Drawing.Size(40, 25);
            this.btnFoeld.TabIndex = 50;
            this.btnFoeld.Text = "选择";
            this.btnFoeld.UseVisualStyleBackColor = true;
            this.btnFoeld.Click += new System.EventHandler(this.btnFoeld_Click);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(25, 137);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(53, 12);
            this.label15.TabIndex = 125;
            this.label15.Text = "保存地址";
            // 
            // txtPath
            // 
            this.txtPath.Location = new System.Drawing.Point(84, 134);
            this.txtPath.Name = "txtPath";
            this.txtPath.Size = new System.Drawing.Size(614, 21);
            this.txtPath.TabIndex = 40;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(559, 193);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(17, 12);
            this.label12.TabIndex = 124;
            this.label12.Text = "秒";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(166, 194);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(53, 12);
            this.label11.TabIndex = 98;
            this.label11.Text = "文件结构";
            // 
            // cbSt
            // 
            this.cbSt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSt.FormattingEnabled = true;
            this.cbSt.Location = new System.Drawing.Point(225, 190);
            this.cbSt.Name = "cbSt";
            this.cbSt.Size = new System.Drawing.Size(130, 20);
            this.cbSt.TabIndex = 90;
            this.cbSt.MouseHover += new System.EventHandler(this.cbSt_MouseHover);
            // 
            // cbTo
            // 
            this.cbTo.FormattingEnabled = true;
            this.cbTo.Location = new System.Drawing.Point(483, 189);
            this.cbTo.Name = "cbTo";
            this.cbTo.Size = new System.Drawing.Size(70, 20);
            this.cbTo.TabIndex = 110;
            this.cbTo.MouseHover += new System.EventHandler(this.cbTo_MouseHover);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(166, 166);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(53, 12);
            this.label10.TabIndex = 96;
            this.label10.Text = "页面结构";
            // 
            // cbCds
            // 
            this.cbCds.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCds.FormattingEnabled = true;
            this.cbCds.Location = new System.Drawing.Point(225, 162);
            this.cbCds.Name = "cbCds";
            this.cbCds.Size = new System.Drawing.Size(130, 20);
            this.cbCds.TabIndex = 80;
            this.cbCds.MouseHover += new System.EventHandler(this.cbCds_MouseHover);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(424, 193);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(53, 12);
            this.label13.TabIndex = 122;
            this.label13.Text = "下载超时";
            // 
            // tbPn
            // 
            this.tbPn.Location = new System.Drawing.Point(84, 190);
            this.tbPn.Name = "tbPn";
            this.tbPn.ReadOnly = true;
            this.tbPn.Size = new System.Drawing.Size(45, 21);
            this.tbPn.TabIndex = 70;
            this.tbPn.Text = "500";
            this.tbPn.MouseHover += new System.EventHandler(this.tbPn_MouseHover);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(25, 194);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(53, 12);
            this.label9.TabIndex = 93;
            this.label9.Text = "最多页面";
            // 
            // tbDepth
            // 
            this.tbDepth.Location = new System.Drawing.Point(84, 162);
            this.tbDepth.Name = "tbDepth";
            this.tbDepth.ReadOnly = true;
            this.tbDepth.Size = new System.Drawing.Size(45, 21);
            this.tbDepth.TabIndex = 60;
            this.tbDepth.Text = "3";
            this.tbDepth.MouseHover += new System.EventHandler(this.tbDepth_MouseHover);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(25, 166);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(53, 12);
            this.label8.TabIndex = 91;
            this.label8.Text = "最大深度";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(424, 165);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(53, 12);
            this.label7.TabIndex = 15;
            this.label7.Text = "编码改成";
            // 
            // cbEncoding
            // 
            this.cbEncoding.FormattingEnabled = true;
            this.cbEncoding.Items.AddRange(new object[] {
            "与原站一致",
            "utf-8",
            "gb2312",
            "gbk"});
            this.cbEncoding.Location = new System.Drawing.Point(483, 161);
            this.cbEncoding.Name = "cbEncoding";
            this.cbEncoding.Size = new System.Drawing.Size(93, 20);
            this.cbEncoding.TabIndex = 100;
            this.cbEncoding.MouseHover += new System.EventHandler(this.cbEncoding_MouseHover);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(25, 82);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 19;
            this.label4.Text = "链接包含";
            // 
            // tbInclude
            // 
            this.tbInclude.Location = new System.Drawing.Point(84, 79);
            this.tbInclude.Name = "tbInclude";
            this.tbInclude.Size = new System.Drawing.Size(660, 21);
            this.tbInclude.TabIndex = 20;
            this.tbInclude.MouseHover += new System.EventHandler(this.tbInclude_MouseHover);
            // 
            // cbToOutSite
            // 
            this.cbToOutSite.AutoSize = true;
            this.cbToOutSite.Location = new System.Drawing.Point(636, 163);
            this.cbToOutSite.Name = "cbToOutSite";
            this.cbToOutSite.Size = new System.Drawing.Size(108, 16);
            this.cbToOutSite.TabIndex = 120;
            this.cbToOutSite.Text = "保留站外超链接";
            this.cbToOutSite.UseVisualStyleBackColor = true;
            this.cbToOutSite.MouseHover += new System.EventHandler(this.cbToOutSite_MouseHover);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(25, 26);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 12);
            this.label6.TabIndex = 13;
            this.label6.Text = "下载网站";
            // 
            // tbUrl
            // 
            this.tbUrl.Location = new System.Drawing.Point(84, 23);
            this.tbUrl.Name = "tbUrl";
            this.tbUrl.ReadOnly = true;
            this.tbUrl.Size = new System.Drawing.Size(660, 21);
            this.tbUrl.TabIndex = 0;
            // 
            // cbIsDownFile
            // 
            this.cbIsDownFile.AutoSize = true;
            this.cbIsDownFile.Location = new System.Drawing.Point(636, 191);
            this.cbIsDownFile.Name = "cbIsDownFile";
            this.cbIsDownFile.Size = new System.Drawing.Size(108, 16);
            this.cbIsDownFile.TabIndex = 130;
            this.cbIsDownFile.Text = "下载超链接附件";
            this.cbIsDownFile.UseVisualStyleBackColor = true;
            this.cbIsDownFile.MouseHover += new System.EventHandler(this.cbIsDownFile_MouseHover);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(25, 110);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "排除目录";
            // 
            // tbExpUrl
            // 
            this.tbExpUrl.Location = new System.Drawing.Point(84, 107);
            this.tbExpUrl.Name = "tbExpUrl";
            this.tbExpUrl.Size = new System.Drawing.Size(660, 21);
            this.tbExpUrl.TabIndex = 30;
            this.tbExpUrl.MouseHover += new System.EventHandler(this.tbExpUrl_MouseHover);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(25, 53);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "域内下载";
            // 
            // tbDomain
            // 
            this.tbDomain.Location = new System.Drawing.Point(84, 50);
            this.tbDomain.Name = "tbDomain";
            this.tbDomain.Size = new System.Drawing.Size(660, 21);
            this.tbDomain.TabIndex = 10;
            this.tbDomain.MouseHover += new System.EventHandler(this.tbDomain_MouseHover);
            // 
            // cbSimulation
            // 
            this.cbSimulation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSimulation.FormattingEnabled = true;
            this.cbSimulation.Items.AddRange(new object[] {
            "电脑Chrome",
            "手机Chrome",
            "手机微信",
            "手机QQ",
            "自定义UserAgent"});
            this.cbSimulation.Location = new System.Drawing.Point(103, 88);
            this.cbSimulation.Name = "cbSimulation";
            this.cbSimulation.Size = new System.Drawing.Size(111, 20);
            this.cbSimulation.TabIndex = 170;
            this.cbSimulation.SelectedIndexChanged += new System.EventHandler(this.cbSimulation_SelectedIndexChanged_1);
            this.cbSimulation.MouseHover += new System.EventHandler(this.cbSimulation_MouseHover);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(25, 91);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(59, 12);
            this.label5.TabIndex = 10;
            this.label5.Text = "UserAgent";
            // 
            // tbUserAgent
            // 
            this.tbUserAgent.Location = new System.Drawing.Point(220, 88);
            this.tbUserAgent.Name = "tbUserAgent";
            this.tbUserAgent.Size = new System.Drawing.Size(523, 21);
            this.tbUserAgent.TabIndex = 180;
            this.tbUserAgent.MouseHover += new System.EventHandler(this.tbUserAgent_MouseHover);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(25, 60);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(41, 12);
            this.label3.TabIndex = 5;
            this.label3.Text = "Cookie";
            // 
            // tbCookie
            // 
            this.tbCookie.Location = new System.Drawing.Point(103, 56);
            this.tbCookie.Name = "tbCookie";
            this.tbCookie.Size = new System.Drawing.Size(640, 21);
            this.tbCookie.TabIndex = 160;
            this.tbCookie.MouseHover += new System.EventHandler(this.tbCookie_MouseHover);
            // 
            // btnDownload
            // 
            this.btnDownload.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDownload.Location = new System.Drawing.Point(593, 20);
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.Size = new System.Drawing.Size(150, 30);
            this.btnDownload.TabIndex = 200;
            this.btnDownload.Text = "开始下载";
            this.btnDownload.UseVisualStyleBackColor = true;
            this.btnDownload.Click += new System.EventHandler(this.btnDownload_Click);
            // 
            // Bgw
            // 
            this.Bgw.WorkerReportsProgress = true;
            this.Bgw.DoWork += new System.ComponentModel.DoWorkEventHandler(this.Bgw_DoWork);
            this.Bgw.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.Bgw_ProgressChanged);
            this.Bgw.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.Bgw_RunWorkerCompleted);
            // 
            // txtMsg
            // 
            this.txtMsg.Location = new System.Drawing.Point(27, 77);
            this.txtMsg.Multiline = true;
            this.txtMsg.Name = "txtMsg";
            this.txtMsg.ReadOnly = true;
            this.txtMsg.Size = new System.Drawing.Size(716, 56);
            this.txtMsg.TabIndex = 1;
            // 
            // 下载
            // 
            this.下载.Controls.Add(this.lbTime);
            this.下载.Controls.Add(this.progressBar1);
            this.下载.Controls.Add(this.bntBack);
            this.下载.Controls.Add(this.btnDownload);
            this.下载.Controls.Add(this.txtMsg);
            this.下载.Location = new System.Drawing.Point(5, 368);
            this.下载.Name = "下载";
            this.下载.Size = new System.Drawing.Size(768, 149);
            this.下载.TabIndex = 2;
            this.下载.TabStop = false;
            // 
            // lbTime
            // 
            this.lbTime.AutoSize = true;
            this.lbTime.Location = new System.Drawing.Point(360, 38);
            this.lbTime.Name = "lbTime";
            this.lbTime.Size = new System.Drawing.Size(53, 12);
            this.lbTime.TabIndex = 4;
            this.lbTime.Text = "00:00:00";
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(27, 56);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(716, 15);
            this.progressBar1.TabIndex = 3;
            // 
            // bntBack
            // 
            this.bntBack.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bntBack.Location = new System.Drawing.Point(27, 20);
            this.bntBack.Name = "bntBack";
            this.bntBack.Size = new System.Drawing.Size(150, 30);
            this.bntBack.TabIndex = 190;
            this.bntBack.Text = "返回上一步";
            this.bntBack.UseVisualStyleBackColor = true;
            this.bntBack.Click += new System.EventHandler(this.bntBack_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btnCu);
            this.groupBox2.Controls.Add(this.cbPc);
            this.groupBox2.Controls.Add(this.label14);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.tbCookie);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.tbUserAgent);
            this.groupBox2.Controls.Add(this.cbSimulation);
            this.groupBox2.Location = new System.Drawing.Point(5, 231);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(768, 131);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            // 
            // btnCu
            // 
            this.btnCu.Location = new System.Drawing.Point(529, 20);
            this.btnCu.Name = "btnCu";
            this.btnCu.Size = new System.Drawing.Size(214, 26);
            this.btnCu.TabIndex = 150;
            this.btnCu.Text = "从浏览器中获取Cookie和UserAgent";
            this.btnCu.UseVisualStyleBackColor = true;
            this.btnCu.Click += new System.EventHandler(this.btnCu_Click);
            // 
            // cbPc
            // 
            this.cbPc.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPc.FormattingEnabled = true;
            this.cbPc.Location = new System.Drawing.Point(103, 22);
            this.cbPc.Name = "cbPc";
            this.cbPc.Size = new System.Drawing.Size(111, 20);
            this.cbPc.TabIndex = 140;
            this.cbPc.MouseHover += new System.EventHandler(this.cbPc_MouseHover);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(24, 26);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(53, 12);
            this.label14.TabIndex = 61;
            this.label14.Text = "下载策略";
            // 
            // Setting
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.下载);
            this.Controls.Add(this.groupBox1);
            this.Name = "Setting";
            this.Size = new System.Drawing.Size(776, 520);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.下载.ResumeLayout(false);
            this.下载.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Container that Dispose releases. InitializeComponent never assigns it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbDomain;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbExpUrl;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox tbCookie;
        private System.Windows.Forms.CheckBox cbIsDownFile;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox tbUserAgent;
        private System.Windows.Forms.Button btnDownload;
        /// <summary>
        /// Worker wired in InitializeComponent to DoWork, ProgressChanged and RunWorkerCompleted,
        /// with progress reporting turned on.
        /// </summary>
        private System.ComponentModel.BackgroundWorker Bgw;
        private System.Windows.Forms.TextBox txtMsg;
        private System.Windows.Forms.GroupBox 下载;
        private System.Windows.Forms.Button bntBack;
        private System.Windows.Forms.ComboBox cbSimulation;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox tbUrl;
        private System.Windows.Forms.ComboBox cbEncoding;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Label lbTime;
        private System.Windows.Forms.CheckBox cbToOutSite;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox tbInclude;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox tbDepth;
        private System.Windows.Forms.TextBox tbPn;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ComboBox cbCds;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.ComboBox cbSt;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.ComboBox cbTo;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.ComboBox cbPc;
        private System.Windows.Forms.Button btnCu;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox txtPath;
        private System.Windows.Forms.Button btnFoeld;
    }
}
