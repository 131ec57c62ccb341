namespace DalsaVel.HtmlSheet
{
    /// <summary>
    /// A charset meta found in a page, with the HTML form it is written in.
    /// </summary>
    internal class EncodingModel
    {
        public string Meta { get; set; }

        public CodeTypeEnum CodeType { get; set; }
    }
}
