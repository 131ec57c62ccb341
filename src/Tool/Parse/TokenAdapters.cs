using JWT;
using Tool.Common;

namespace Tool.Parse
{
    /// <summary>
    /// 令牌的 Json 序列化 (构造参数不参与解码)
    /// </summary>
    internal class Fg : JsonNetSerializer
    {
        internal Fg(int n)
        {
        }
    }

    /// <summary>
    /// 令牌的 Base64Url 编码 (构造参数不参与解码), 交给 JwtBase64UrlEncoder
    /// </summary>
    internal class B2 : IBase64UrlEncoder
    {
        private readonly JwtBase64UrlEncoder _encoder = new JwtBase64UrlEncoder();

        internal B2(char c)
        {
        }

        public string Encode(byte[] input) => _encoder.Encode(input);

        public byte[] Decode(string input) => _encoder.Decode(input);
    }
}
