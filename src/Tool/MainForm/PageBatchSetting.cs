/*
 * Batch page-download settings panel: it shows the URLs passed in, restores and saves the user's
 * options, and runs the download on a BackgroundWorker. When AppState.A19 is set, the constructor
 * checks a decoded token before it fills the URL box. The URL box then gets every URL when A19 is
 * set, and only the first two otherwise. The start click checks the folder, encoding and timeout,
 * then builds a DownloadSetting through GetSetting and hands it to Bgw. The worker downloads one
 * URL batch at a time and stores a Res per batch in the shared DaRes store. The completion handler
 * drains DaRes into a summary, and a timer shows elapsed time.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DwrUi.Forms;
using DwrUtility;
using WK.Libraries.BetterFolderBrowserNS;
using Tool.Common;
using Tool.DataAccess;
using Tool.Handler;
using Tool.MainForm.Entity;
using Tool.Models;
using ConcurrencyHandler = Tool.Handler.ConcurrencyHandler;
using Control = System.Windows.Forms.Control;
using JwtDecoder = Tool.Common.JwtDecoder;

namespace Tool.MainForm
{
    internal class PageBatchSetting : UserControl
    {
        /// <summary>
        /// Static, so every instance shares one store. Records are added per batch by the worker
        /// and removed in bulk by Bgw_RunWorkerCompleted.
        /// </summary>
        private static readonly ResultDataAccess<Res> DaRes = new ResultDataAccess<Res>();
        private List<string> Url { get; set; }
        // ReSharper disable once SuggestBaseTypeForParameter
        internal PageBatchSetting(List<string> urls)
        {
            InitializeComponent();

            // Default save folder. LoadSetting below overwrites it with the saved DirPath when a
            // saved setting exists.
            txtPath.Text = ReportUtils.GetOutputPath();
            // Index 1 is the default encoding choice; a saved Encoding text replaces it in
            // LoadSetting.
            this.cbEncoding.SelectedIndex = 1;
            ComboBoxExtensions.SetCb(this.cbSimulation, this.tbUserAgent);
            ComboBoxExtensions.SetCds(this.cbCds);
            ComboBoxExtensions.SetSt(this.cbSt);
            ComboBoxExtensions.SetTo(this.cbTo);
            ComboBoxExtensions.SetPc(this.cbPc);
            ComboBoxExtensions.SetBat(this.cbxBatch);
            // Binds the listed combo and check boxes through ControlBinder.AllowDigitsOnly before
            // saved values are loaded into them.
            ControlBinder.AllowDigitsOnly(new BoundControls { C = this.cbCds, D = this.cbSt, E = this.cbEncoding, F = this.cbTo, G = this.cbToOutSite, H = this.cbIsDownFile });
            // Runs after the combo boxes are filled by the SetXxx helpers, so the saved
            // SelectedIndex and Text values have items to match.
            LoadSetting(SharedConfig.PageBatchKey);
            if (AppState.A19)
            {
                if (AppState.A15)
                {
                    // With A15 also set, the error is logged and the constructor stops here, so
                    // Url stays null and the URL box stays empty.
                    ErrorLog.Log(LogMessages.Wt);
                    return;
                }
                var cClient = new LicenseTicket
                {
                    McId = AppState.A7,
                    Ticks = AppState.A11
                };
                var cServer = GlobalValues.A8;
                // Sorting by Id.ToSqlGuid gives a fixed order, so the TagKind.T and TagKind.O
                // indexes pick the same entries whatever order A9 holds.
                var clients = GlobalValues.A9.OrderBy(p => p.Id.ToSqlGuid()).ToList();
                var userName = clients[TagKind.T].A;
                // The key is the concatenation of a server value looked up by TagKind.Y +
                // TagKind.P and the B field of one client entry.
                var userKeyValue = cServer[TagKind.Y + TagKind.P] + clients[TagKind.O].B;
                var cResult = new JwtDecoder(new JsonNetSerializer(), new Base64UrlEncoder())
                    .GetModel<DecodedToken>(userName,
                        userKeyValue);
                // The token must carry the same McId as this client and an End later than
                // AppState.A11. On any mismatch the error is logged and the URL box is left empty.
                if (cResult.McId != cClient.McId || cResult.End <= cClient.Ticks)
                {
                    ErrorLog.Log(LogMessages.Hg);
                    return;
                }
            }
            if (AppState.A19)
            {
                Url = urls;
                this.tbUrl.Text = string.Join("\r\n", Url);
                return;
            }
            // Without A19 only the first two URLs are kept; for example, five URLs passed in
            // become a list of two.
            Url = urls.Take(2).ToList();
            this.tbUrl.Text = string.Join("\r\n", Url);
        }
        private void LoadSetting(string key)
        {
            // A null result means nothing was saved under this key, so the constructor defaults
            // stay.
            var set = SettingStore.Load<PanelSetting>(key);
            if (set == null) return;
            // The booleans map to index 1 for true and 0 for false. GetSetting turns them back by
            // comparing the chosen text with SiteCrawler.Same.
            this.cbCds.SelectedIndex = set.Cds ? 1 : 0;
            this.cbSt.SelectedIndex = set.St ? 1 : 0;
            this.tbCookie.Text = set.Cookie;
            this.cbSimulation.Text = set.UserAgentSelected;
            this.tbUserAgent.Text = set.UserAgent;
            this.cbEncoding.Text = set.Encoding;
            this.cbToOutSite.Checked = set.ToOutSite;
            this.cbIsDownFile.Checked = set.IsDf;
            this.cbTo.Text = set.To.ToString();
            this.cbxBatch.Text = set.Bat;
            this.txtPath.Text = set.DirPath;
        }
        /// <summary>
        /// Disposing a child removes it from Controls, so the loop ends once all children are gone.
        /// A new PageBatch is then hosted inside this same control.
        /// </summary>
        private void bntBack_Click(object sender, EventArgs e)
        {
            while (Controls.Count > 0) Controls[0].Dispose();
            Controls.Add(new PageBatch());
        }

        /// <summary>
        /// The button both starts and stops a run, and its text decides which. The folder checks
        /// run on both paths, so stopping also needs a usable folder.
        /// </summary>
        private void btnDownload_Click(object sender, EventArgs e)
        {
            var path = this.txtPath.Text.Trim();
            if (path.IsWhiteSpace())
            {
                Toast.MakeText(this.ParentForm, Alerts.ChooseSaveDir, 1000).ShowDialog();
                this.txtPath.Focus();
                return;
            }
            // A missing folder is created here; if that fails, Alerts.SaveDirNotCreated is shown and nothing starts.
            if (!Directory.Exists(path))
            {
                try
                {
                    Directory.CreateDirectory(path);
                }
                catch (Exception)
                {
                    Toast.MakeText(this.ParentForm, Alerts.SaveDirNotCreated, 1000).ShowDialog();
                    this.txtPath.Focus();
                    return;
                }
                
            }
            if (this.btnDownload.Text == StringLiterals.StartDownload)
            {
                try
                {
                    // Encoding.GetEncoding throws for an unknown name, which is the only thing
                    // this call is used for. The SameAsSite choice skips the check.
                    if (cbEncoding.Text != StringLiterals.SameAsSite) Encoding.GetEncoding(cbEncoding.Text);
                }
                catch (Exception)
                {
                    cbEncoding.Focus();
                    return;
                }
                try
                {
                    // The timeout must parse as an int. Otherwise it is reset to SharedConfig.DefaultTimeout and the run is
                    // not started.
                    int.Parse(cbTo.Text);
                }

                catch (Exception)
                {
                    cbTo.Text = SharedConfig.DefaultTimeout;
                    cbTo.Focus();
                    return;
                }

                var setting = GetSetting();
                // These two globals are set before RunWorkerAsync, so they are in place when the
                // worker thread starts.
                GlobalValues.A13 = setting.A9;
                GlobalValues.A14 = setting.A11;
                Bgw.RunWorkerAsync(setting);
                btnDownload.Text = StringLiterals.StopDownload;
                btnDownload.Font = new Font(FontFamily.GenericSansSerif, 10.5f);
                bntBack.Enabled = false;
                // The start time is stored in Tag; timers_Tick subtracts it every 200 ms to show
                // elapsed time.
                _timer = new Timer { Tag = DateTime.Now, Interval = 200 };
                _timer.Tick += timers_Tick;
                _timer.Enabled = true;
                new UpdateChecker().A3(string.Join(";", setting.A1), 2);
                return;
            }
            // The stop path sets the shared AppConfig.E1 flag and disables the button so it can't
            // be clicked again.
            AppConfig.E1 = true;
            btnDownload.Enabled = false;
        }

        private void Bgw_DoWork(object sender, DoWorkEventArgs e)
        {
            // DownloadBatches runs on the worker thread through RunState.Run. It must not touch
            // controls directly, which is why it talks to the UI only through ReportProgress.
            RunState.Run(DownloadBatches, e, SiteKind.Batch);
            return;
            void DownloadBatches(DoWorkEventArgs p)
            {
                var setting = (DownloadSetting) p.Argument;
                // The URLs are grouped into batches using setting.A34; each batch's Bu is what
                // Crawler.DownloadSite receives.
                var split = ReportUtils.GetUrlBatches(setting.A1, setting.A34);
                for (var i = 0; i < split.Count; i++)
                {
                    // The setting is applied again before every batch, not once before the loop.
                    ConcurrencyHandler.ApplySetting(setting);

                    // Each batch adds exactly one Res record, whether it succeeds, fails or
                    // throws. An exception is recorded with Hints.DownloadError and swallowed, so later batches
                    // still run.
                    try
                    {
                        var success = Crawler.DownloadSite(split[i].Bu, ReportStep);
                        if (success)
                        {
                            DaRes.Add(new Res{SiteUrls = split[i].Bu, Dir = UrlHelper.GetSaveDirPath(), IsSuccess = true, Reason = null, CreateDate = DateTime.Now});
                        }
                        else
                        {
                            DaRes.Add(new Res{SiteUrls = split[i].Bu, Dir = null, IsSuccess = false, Reason = Hints.DownloadFailed, CreateDate = DateTime.Now});
                        }
                    }
                    catch (Exception)
                    {
                        DaRes.Add(new Res{SiteUrls = split[i].Bu, Dir = null, IsSuccess = false, Reason = Hints.DownloadError, CreateDate = DateTime.Now});
                    }
                
                    // Overall progress is counted in finished batches; for example, the second of
                    // four batches gives GetPercent(2, 4).
                    var percent = ReportUtils.GetPercent(i + 1, split.Count);
                    // Type 2 marks an overall report, which goes to progressBar2.
                    Bgw.ReportProgress(percent, new ProgressReport{Type = 2});
                }
                // Called once after the last batch, including when some batches failed.
                Crawler.AfterAllSites();

                return;
                // Per-page steps are reported as Type 1, with the step number in the percentage
                // slot and the status text in Msg.
                void ReportStep(StatusMessage msg, int step)
                {
                    Bgw.ReportProgress(step, new ProgressReport { Type = 1, Msg = msg.Message });
                }
            }
        }

        private void Bgw_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            var progress = (ProgressReport) e.UserState;
            if (progress.Type == 1)
            {
                var value = e.ProgressPercentage;
                // The step becomes a bar value as step*20-10, so step 1 shows 10, step 3 shows 50
                // and step 5 shows 90. Step 0 stays 0.
                this.progressBar1.Value = value == 0 ? 0 : value * 20 - 10;
                this.txtMsg.Text = progress.Msg;
                // From step 2 onward the stop button is disabled, so a run can only be interrupted
                // early in a page; the next page's first steps offer it again.
                btnDownload.Enabled = value < 2;
            }
            else
            {
                // Type 2 reports already carry a percentage and are shown as is.
                this.progressBar2.Value = e.ProgressPercentage;
            }
        }

        /// <summary>
        /// A new timer is created for every start; the completion handler only disables it.
        /// </summary>
        private Timer _timer;

        private void Bgw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.btnDownload.Enabled = false;
            this.bntBack.Enabled = true;
            this.progressBar1.Value = 100;
            _timer.Enabled = false;
            this.progressBar2.Value = 100;
            // GetListAndDelete empties the shared store. Sorting by CreateDate lists the results
            // in the order the batches finished.
            var resList = DaRes.GetListAndDelete().OrderBy(p => p.CreateDate).ToList();
            this.txtMsg.Text = ReportUtils.ShowResultMessage(Hints.PageBatchResult, resList);
            Cleanup.AfterRun();

        }

        private void timers_Tick(object sender, EventArgs e)
        {
            // Elapsed time is the current time minus the start time stored in the timer's Tag.
            var time = DateTime.Now - (DateTime)((Timer)sender).Tag;
            // The span's ticks build a DateTime so the time can be formatted; for example, 65
            // seconds shows as 00:01:05 if ElapsedTimeFormat is hours:minutes:seconds.
            this.lbTime.Text = new DateTime((long)(time.TotalMilliseconds * TimeSpan.TicksPerMillisecond)).ToString(FormatNames.ElapsedTimeFormat);
        }

        /// <summary>
        /// Reads the form into a PanelSetting, saves it for LoadSetting to restore next time, and
        /// returns the DownloadSetting that SiteCrawler builds from it.
        /// </summary>
        private DownloadSetting GetSetting()
        {
            var pc = this.cbPc.Text.Trim();
            var fpc = false;
            var fpcSec = 0;
            // Any choice other than ComboBoxStrings.Concurrent turns the strategy on and takes its seconds from the text.
            if (pc != ComboBoxStrings.Concurrent)
            {
                fpc = true;
                try
                {
                    // The digits found by ComboBoxStrings.SecondsPattern are seconds; FpcSec stores milliseconds, so 3 becomes
                    // 3000. A parse error is logged and rethrown, which aborts the click.
                    fpcSec = new Regex(ComboBoxStrings.SecondsPattern).Match(pc).Value.ToInt();
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                    throw;
                }
            }
            // tbUrl.Lines is taken as shown, so the list has one entry per line of the box.
            PanelSetting set = new PanelSetting
            {
                Url = tbUrl.Lines.ToList(),
                Encoding = string.IsNullOrWhiteSpace(cbEncoding.Text) ? FormatNames.DefaultEncoding : cbEncoding.Text.Trim(),
                Cookie = this.tbCookie.Text.Trim(),
                UserAgent = this.tbUserAgent.Text.Trim(),
                UserAgentSelected = this.cbSimulation.Text,
                ToOutSite = this.cbToOutSite.Checked,
                Cds = this.cbCds.Text.Trim() != SiteCrawler.Same,
                St = this.cbSt.Text.Trim() != SiteCrawler.Same,
                IsDf = this.cbIsDownFile.Checked,
                To = cbTo.Text.Trim().ToInt(),
                Fpc = fpc,
                FpcSec = fpcSec * 1000,
                Bat = this.cbxBatch.Text,
                DirPath = this.txtPath.Text
            };
            // Saved before the conversion below, so the choices are stored even if GetSetting
            // later fails.
            SettingStore.Save(set, SharedConfig.PageBatchKey);
            return SiteCrawler.GetSetting(set, SiteKind.Batch);
        }
        private void cbSimulation_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            // The cast needs every item in cbSimulation to be a ComboxItem.
            var item = (ComboxItem)((ComboBox)sender).SelectedItem;
            this.tbUserAgent.Text = item.RealValue;
            // An item with a blank RealValue leaves the user agent box empty and puts focus there
            // so a value can be typed.
            if (string.IsNullOrWhiteSpace(item.RealValue))
            {
                this.tbUserAgent.Focus();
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
            // The URL tip is shown only when AppState.A10 differs from TagKind.I.
            if (AppState.A10 != TagKind.I)
            {
                ToolTips.Object.Show(sender, SharedConfig.Vj);
            }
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
            ToolTips.Object.Show(sender, ComboBoxStrings.KeepOutsideLinksTip + "\r\n"+ ComboBoxStrings.DropOutsideLinksTip);
        }

        private void cbCds_MouseHover(object sender, EventArgs e)
        {
            ToolTips.Object.Show(sender, ComboBoxStrings.PageStructureTip);
        }

        private void cbxBatch_MouseHover(object sender, EventArgs e)
        {
            // BatchPlanTip keeps its lines separated by '|'; they are turned into separate lines
            // here.
            ToolTips.Object.Show(sender, string.Join("\r\n", FolderNames.BatchPlanTip.Split('|')));
        }

        private void cbxIndex_MouseHover(object sender, EventArgs e)
        {
            ToolTips.Object.Show(sender, FolderNames.HomePageNameTip);
        }

        private void cbSt_MouseHover(object sender, EventArgs e)
        {
            // Split on ';' with empty parts dropped, so a trailing ';' adds no blank line.
            ToolTips.Object.Show(sender, string.Join("\r\n", ComboBoxStrings.FileStructureTip.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)));
        }

        private void cbPc_MouseHover(object sender, EventArgs e)
        {
            ToolTips.Object.Show(sender, ComboBoxStrings.StrategyTip);
        }

        private void btnCu_Click(object sender, EventArgs e)
        {
            // The browser opens on the first URL line, trimmed, or on an empty string when the box
            // has no lines.
            var browser = new CustomBrowser(this.tbUrl.Lines.FirstOrDefault()?.Trim() ?? "", FillFromBrowser);
            ControlExtensions.SetControlLocation(this, browser);
            // Shown modally, owned by the grandparent control, and disposed as soon as it closes.
            browser.ShowDialog(Parent.Parent);
            browser.Dispose();
            return;
            // Callback from the browser: it switches the agent choice to the custom entry and
            // fills the cookie and user agent boxes.
            void FillFromBrowser(string cookie, string ua)
            {
                this.cbSimulation.Text = FolderNames.CustomUserAgent;
                tbCookie.Text = cookie;
                this.tbUserAgent.Text = ua;
            }
        }

        private void btnFoeld_Click(object sender, EventArgs e)
        {
            // The dialog starts at the current path, or at the application base directory when the
            // box is blank.
            var defaultPath = string.IsNullOrWhiteSpace(this.txtPath.Text.Trim()) ? AppConfig.BaseDirectoryWithSlash : this.txtPath.Text.Trim();
            var folder = new BetterFolderBrowser {Title = FolderNames.SelectSaveDir, Multiselect = false, RootFolder = defaultPath};
            if (folder.ShowDialog() == DialogResult.OK)
            {
                var folders = folder.SelectedFolders;
                // Only the first selected folder is used; an empty selection leaves the path
                // unchanged.
                if (folders.Length != 0) this.txtPath.Text = folders[0].Trim();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private IContainer components;
        private GroupBox groupBox1;
        private Label label3;
        private TextBox tbCookie;
        private CheckBox cbIsDownFile;
        private Label label5;
        private TextBox tbUserAgent;
        private Button btnDownload;
        /// <summary>
        /// Worker for the download. Its three handlers and progress reporting are set up in
        /// InitializeComponent.
        /// </summary>
        private BackgroundWorker Bgw;
        private TextBox txtMsg;
        private GroupBox 下载;
        private Button bntBack;
        private ComboBox cbSimulation;
        private TextBox tbUrl;
        private ComboBox cbEncoding;
        private Label label7;
        private ProgressBar progressBar1;
        private Label lbTime;
        private CheckBox cbToOutSite;
        private Label label10;
        private ComboBox cbCds;
        private Label label11;
        private ComboBox cbSt;
        private GroupBox groupBox2;
        private ComboBox cbTo;
        private Label label1;
        private Label label2;
        private ComboBox cbPc;
        private Label label14;
        private Button btnCu;
        private GroupBox gbxSet;
        private Label label4;
        private ComboBox cbxBatch;
        private Label label8;
        private ProgressBar progressBar2;
        private Label label6;
        private TextBox txtPath;
        private Label label9;
        private Button btnFoeld;

        /// <summary>
        /// Builds the three group boxes (URL list and options, cookie and user agent, progress and
        /// buttons). It also wires the click, hover and worker events used above.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new GroupBox();
            this.btnFoeld = new Button();
            this.txtPath = new TextBox();
            this.gbxSet = new GroupBox();
            this.label4 = new Label();
            this.cbxBatch = new ComboBox();
            this.label10 = new Label();
            this.label2 = new Label();
            this.cbIsDownFile = new CheckBox();
            this.cbTo = new ComboBox();
            this.label7 = new Label();
            this.label1 = new Label();
            this.cbEncoding = new ComboBox();
            this.label11 = new Label();
            this.cbToOutSite = new CheckBox();
            this.cbSt = new ComboBox();
            this.cbCds = new ComboBox();
            this.label9 = new Label();
            this.tbUrl = new TextBox();
            this.cbSimulation = new ComboBox();
            this.label5 = new Label();
            this.tbUserAgent = new TextBox();
            this.label3 = new Label();
            this.tbCookie = new TextBox();
            this.btnDownload = new Button();
            this.Bgw = new BackgroundWorker();
            this.txtMsg = new TextBox();
            this.下载 = new GroupBox();
            this.label8 = new Label();
            this.progressBar2 = new ProgressBar();
            this.label6 = new Label();
            this.lbTime = new Label();
            this.progressBar1 = new ProgressBar();
            this.bntBack = new Button();
            this.groupBox2 = new GroupBox();
            this.btnCu = new Button();
            this.cbPc = new ComboBox();
            this.label14 = new Label();
            this.groupBox1.SuspendLayout();
            this.gbxSet.SuspendLayout();
            this.下载.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnFoeld);
            this.groupBox1.Controls.Add(this.txtPath);
            this.groupBox1.Controls.Add(this.gbxSet);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.tbUrl);
            this.groupBox1.Location = new Point(4, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(768, 246);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "网页批量下载";
            // 
            // btnFoeld
            // 
            this.btnFoeld.Font = new Font("宋体", 9F);
            this.btnFoeld.Location = new Point(494, 211);
            this.btnFoeld.Name = "btnFoeld";
            this.btnFoeld.Size = new Size(40, 25);
            this.btnFoeld.TabIndex = 20;
            this.btnFoeld.Text = "选择";
            this.btnFoeld.UseVisualStyleBackColor = true;
            this.btnFoeld.Click += new EventHandler(this.btnFoeld_Click);
            // 
            // txtPath
            // 
            this.txtPath.Location = new Point(91, 213);
            this.txtPath.Name = "txtPath";
            this.txtPath.Size = new Size(397, 21);
            this.txtPath.TabIndex = 10;
            // 
            // gbxSet
            // 
            this.gbxSet.Controls.Add(this.label4);
            this.gbxSet.Controls.Add(this.cbxBatch);
            this.gbxSet.Controls.Add(this.label10);
            this.gbxSet.Controls.Add(this.label2);
            this.gbxSet.Controls.Add(this.cbIsDownFile);
            this.gbxSet.Controls.Add(this.cbTo);
            this.gbxSet.Controls.Add(this.label7);
            this.gbxSet.Controls.Add(this.label1);
            this.gbxSet.Controls.Add(this.cbEncoding);
            this.gbxSet.Controls.Add(this.label11);
            this.gbxSet.Controls.Add(this.cbToOutSite);
            this.gbxSet.Controls.Add(this.cbSt);
            this.gbxSet.Controls.Add(this.cbCds);
            this.gbxSet.Location = new Point(540, 13);
            this.gbxSet.Name = "gbxSet";
            this.gbxSet.Size = new Size(201, 221);
            this.gbxSet.TabIndex = 122;
            this.gbxSet.TabStop = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(16, 28);
            this.label4.Name = "label4";
            this.label4.Size = new Size(53, 12);
            this.label4.TabIndex = 123;
            this.label4.Text = "分批方案";
            // 
            // cbxBatch
            // 
            this.cbxBatch.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbxBatch.FormattingEnabled = true;
            this.cbxBatch.Location = new Point(75, 24);
            this.cbxBatch.Name = "cbxBatch";
            this.cbxBatch.Size = new Size(110, 20);
            this.cbxBatch.TabIndex = 30;
            this.cbxBatch.MouseHover += new EventHandler(this.cbxBatch_MouseHover);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new Point(16, 55);
            this.label10.Name = "label10";
            this.label10.Size = new Size(53, 12);
            this.label10.TabIndex = 96;
            this.label10.Text = "页面结构";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(168, 136);
            this.label2.Name = "label2";
            this.label2.Size = new Size(17, 12);
            this.label2.TabIndex = 121;
            this.label2.Text = "秒";
            // 
            // cbIsDownFile
            // 
            this.cbIsDownFile.AutoSize = true;
            this.cbIsDownFile.Location = new Point(20, 187);
            this.cbIsDownFile.Name = "cbIsDownFile";
            this.cbIsDownFile.Size = new Size(108, 16);
            this.cbIsDownFile.TabIndex = 100;
            this.cbIsDownFile.Text = "下载超链接附件";
            this.cbIsDownFile.UseVisualStyleBackColor = true;
            this.cbIsDownFile.MouseHover += new EventHandler(this.cbIsDownFile_MouseHover);
            // 
            // cbTo
            // 
            this.cbTo.FormattingEnabled = true;
            this.cbTo.Location = new Point(75, 132);
            this.cbTo.Name = "cbTo";
            this.cbTo.Size = new Size(87, 20);
            this.cbTo.TabIndex = 70;
            this.cbTo.MouseHover += new EventHandler(this.cbTo_MouseHover);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new Point(16, 109);
            this.label7.Name = "label7";
            this.label7.Size = new Size(53, 12);
            this.label7.TabIndex = 15;
            this.label7.Text = "编码改成";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(16, 136);
            this.label1.Name = "label1";
            this.label1.Size = new Size(53, 12);
            this.label1.TabIndex = 99;
            this.label1.Text = "下载超时";
            // 
            // cbEncoding
            // 
            this.cbEncoding.FormattingEnabled = true;
            this.cbEncoding.Items.AddRange(new object[] {
            "与原站一致",
            "utf-8",
            "gb2312",
            "gbk"});
            this.cbEncoding.Location = new Point(75, 105);
            this.cbEncoding.Name = "cbEncoding";
            this.cbEncoding.Size = new Size(110, 20);
            this.cbEncoding.TabIndex = 60;
            this.cbEncoding.MouseHover += new EventHandler(this.cbEncoding_MouseHover);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new Point(16, 81);
            this.label11.Name = "label11";
            this.label11.Size = new Size(53, 12);
            this.label11.TabIndex = 98;
            this.label11.Text = "文件结构";
            // 
            // cbToOutSite
            // 
            this.cbToOutSite.AutoSize = true;
            this.cbToOutSite.Location = new Point(20, 163);
            this.cbToOutSite.Name = "cbToOutSite";
            this.cbToOutSite.Size = new Size(108, 16);
            this.cbToOutSite.TabIndex = 90;
            this.cbToOutSite.Text = "保留站外超链接";
            this.cbToOutSite.UseVisualStyleBackColor = true;
            this.cbToOutSite.MouseHover += new EventHandler(this.cbToOutSite_MouseHover);
            // 
            // cbSt
            // 
            this.cbSt.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbSt.FormattingEnabled = true;
            this.cbSt.Location = new Point(75, 78);
            this.cbSt.Name = "cbSt";
            this.cbSt.Size = new Size(110, 20);
            this.cbSt.TabIndex = 50;
            this.cbSt.MouseHover += new EventHandler(this.cbSt_MouseHover);
            // 
            // cbCds
            // 
            this.cbCds.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbCds.FormattingEnabled = true;
            this.cbCds.Location = new Point(75, 51);
            this.cbCds.Name = "cbCds";
            this.cbCds.Size = new Size(110, 20);
            this.cbCds.TabIndex = 40;
            this.cbCds.MouseHover += new EventHandler(this.cbCds_MouseHover);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new Point(26, 218);
            this.label9.Name = "label9";
            this.label9.Size = new Size(53, 12);
            this.label9.TabIndex = 154;
            this.label9.Text = "保存地址";
            // 
            // tbUrl
            // 
            this.tbUrl.Location = new Point(28, 20);
            this.tbUrl.Multiline = true;
            this.tbUrl.Name = "tbUrl";
            this.tbUrl.ReadOnly = true;
            this.tbUrl.ScrollBars = ScrollBars.Both;
            this.tbUrl.Size = new Size(506, 187);
            this.tbUrl.TabIndex = 0;
            this.tbUrl.WordWrap = false;
            this.tbUrl.MouseHover += new EventHandler(this.tbUrl_MouseHover);
            // 
            // cbSimulation
            // 
            this.cbSimulation.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbSimulation.FormattingEnabled = true;
            this.cbSimulation.Items.AddRange(new object[] {
            "电脑Chrome",
            "手机Chrome",
            "手机微信",
            "手机QQ",
            "自定义UserAgent"});
            this.cbSimulation.Location = new Point(96, 75);
            this.cbSimulation.Name = "cbSimulation";
            this.cbSimulation.Size = new Size(93, 20);
            this.cbSimulation.TabIndex = 140;
            this.cbSimulation.SelectedIndexChanged += new EventHandler(this.cbSimulation_SelectedIndexChanged_1);
            this.cbSimulation.MouseHover += new EventHandler(this.cbSimulation_MouseHover);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(25, 78);
            this.label5.Name = "label5";
            this.label5.Size = new Size(59, 12);
            this.label5.TabIndex = 10;
            this.label5.Text = "UserAgent";
            // 
            // tbUserAgent
            // 
            this.tbUserAgent.Location = new Point(195, 75);
            this.tbUserAgent.Name = "tbUserAgent";
            this.tbUserAgent.Size = new Size(546, 21);
            this.tbUserAgent.TabIndex = 150;
            this.tbUserAgent.MouseHover += new EventHandler(this.tbUserAgent_MouseHover);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(26, 47);
            this.label3.Name = "label3";
            this.label3.Size = new Size(41, 12);
            this.label3.TabIndex = 5;
            this.label3.Text = "Cookie";
            // 
            // tbCookie
            // 
            this.tbCookie.Location = new Point(96, 44);
            this.tbCookie.Name = "tbCookie";
            this.tbCookie.Size = new Size(645, 21);
            this.tbCookie.TabIndex = 130;
            this.tbCookie.MouseHover += new EventHandler(this.tbCookie_MouseHover);
            // 
            // btnDownload
            // 
            this.btnDownload.Font = new Font("宋体", 15.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.btnDownload.Location = new Point(591, 17);
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.Size = new Size(150, 30);
            this.btnDownload.TabIndex = 170;
            this.btnDownload.Text = "开始下载";
            this.btnDownload.UseVisualStyleBackColor = true;
            this.btnDownload.Click += new EventHandler(this.btnDownload_Click);
            // 
            // Bgw
            // 
            this.Bgw.WorkerReportsProgress = true;
            this.Bgw.DoWork += new DoWorkEventHandler(this.Bgw_DoWork);
            this.Bgw.ProgressChanged += new ProgressChangedEventHandler(this.Bgw_ProgressChanged);
            this.Bgw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.Bgw_RunWorkerCompleted);
            // 
            // txtMsg
            // 
            this.txtMsg.Location = new Point(28, 50);
            this.txtMsg.Multiline = true;
            this.txtMsg.Name = "txtMsg";
            this.txtMsg.ReadOnly = true;
            this.txtMsg.Size = new Size(714, 45);
            this.txtMsg.TabIndex = 1;
            // 
            // 下载
            // 
            this.下载.Controls.Add(this.label8);
            this.下载.Controls.Add(this.progressBar2);
            this.下载.Controls.Add(this.label6);
            this.下载.Controls.Add(this.lbTime);
            this.下载.Controls.Add(this.progressBar1);
            this.下载.Controls.Add(this.bntBack);
            this.下载.Controls.Add(this.btnDownload);
            this.下载.Controls.Add(this.txtMsg);
            this.下载.Location = new Point(4, 367);
            this.下载.Name = "下载";
            this.下载.Size = new Size(768, 149);
            this.下载.TabIndex = 2;
            this.下载.TabStop = false;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new Point(31, 125);
            this.label8.Name = "label8";
            this.label8.Size = new Size(53, 12);
            this.label8.TabIndex = 173;
            this.label8.Text = "整体进度";
            // 
            // progressBar2
            // 
            this.progressBar2.Location = new Point(96, 124);
            this.progressBar2.Name = "progressBar2";
            this.progressBar2.Size = new Size(646, 15);
            this.progressBar2.TabIndex = 172;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(31, 102);
            this.label6.Name = "label6";
            this.label6.Size = new Size(53, 12);
            this.label6.TabIndex = 171;
            this.label6.Text = "当前进度";
            // 
            // lbTime
            // 
            this.lbTime.AutoSize = true;
            this.lbTime.Location = new Point(360, 30);
            this.lbTime.Name = "lbTime";
            this.lbTime.Size = new Size(53, 12);
            this.lbTime.TabIndex = 4;
            this.lbTime.Text = "00:00:00";
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new Point(96, 101);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new Size(646, 15);
            this.progressBar1.TabIndex = 3;
            // 
            // bntBack
            // 
            this.bntBack.Font = new Font("宋体", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.bntBack.Location = new Point(27, 17);
            this.bntBack.Name = "bntBack";
            this.bntBack.Size = new Size(150, 30);
            this.bntBack.TabIndex = 160;
            this.bntBack.Text = "返回上一步";
            this.bntBack.UseVisualStyleBackColor = true;
            this.bntBack.Click += new EventHandler(this.bntBack_Click);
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
            this.groupBox2.Location = new Point(4, 256);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(768, 108);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            // 
            // btnCu
            // 
            this.btnCu.Location = new Point(527, 16);
            this.btnCu.Name = "btnCu";
            this.btnCu.Size = new Size(214, 25);
            this.btnCu.TabIndex = 120;
            this.btnCu.Text = "从浏览器中获取Cookie和UserAgent";
            this.btnCu.UseVisualStyleBackColor = true;
            this.btnCu.Click += new EventHandler(this.btnCu_Click);
            // 
            // cbPc
            // 
            this.cbPc.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbPc.FormattingEnabled = true;
            this.cbPc.Location = new Point(96, 16);
            this.cbPc.Name = "cbPc";
            this.cbPc.Size = new Size(93, 20);
            this.cbPc.TabIndex = 110;
            this.cbPc.MouseHover += new EventHandler(this.cbPc_MouseHover);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new Point(25, 19);
            this.label14.Name = "label14";
            this.label14.Size = new Size(53, 12);
            this.label14.TabIndex = 151;
            this.label14.Text = "下载策略";
            // 
            // PageBatchSetting
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.下载);
            this.Controls.Add(this.groupBox1);
            this.Name = "PageBatchSetting";
            this.Size = new Size(776, 520);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.gbxSet.ResumeLayout(false);
            this.gbxSet.PerformLayout();
            this.下载.ResumeLayout(false);
            this.下载.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
