namespace Tool.Models
{
    /// <summary>
    /// 本机的机器码与时间, 与令牌中的值比较
    /// </summary>
    internal class LicenseTicket
    {
        public string McId { get; set; }
        public long Ticks { get; set; }
    }
}
