using System.Drawing;
using System.Windows.Forms;
using Tool.Common;
using Tool.Handler;

namespace Tool.MainForm
{
    /// <summary>
    /// 注册：显示本机机器码，收下注册码交给 RegistrationManager 校验并保存
    /// </summary>
    internal class Registration : Form
    {
        internal readonly TextBox TxtCode = new TextBox { ReadOnly = true, Location = new Point(90, 16), Width = 340 };
        internal readonly TextBox TxtKey = new TextBox { Multiline = true, Location = new Point(90, 50), Size = new Size(340, 90) };
        internal readonly Button BtnReg = new Button { Text = "注册", Location = new Point(355, 150), Size = new Size(75, 26) };
        internal readonly Label LblState = new Label { Location = new Point(16, 155), Size = new Size(330, 20) };

        public Registration()
        {
            Text = "注册";
            AutoScaleMode = AutoScaleMode.None;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(446, 190);

            TxtCode.Text = UrlHelper.DeviceId;
            LblState.Text = AppState.A19 ? "已注册" : "未注册";
            BtnReg.Click += (s, e) => LblState.Text = Register(TxtKey.Text);

            Controls.Add(new Label { Text = "机器码", Location = new Point(16, 19), AutoSize = true });
            Controls.Add(new Label { Text = "注册码", Location = new Point(16, 53), AutoSize = true });
            Controls.AddRange(new Control[] { TxtCode, TxtKey, BtnReg, LblState });
            AcceptButton = BtnReg;
        }

        /// <summary>
        /// 空注册码或不属于本机的注册码都不收，收下的只存入 KaMiDa
        /// </summary>
        internal static string Register(string key)
        {
            if (string.IsNullOrWhiteSpace(key))
            {
                return "请输入注册码";
            }
            return new RegistrationManager().AddReg(key.Trim()) ? "注册码已接受" : "注册码无效";
        }
    }
}
