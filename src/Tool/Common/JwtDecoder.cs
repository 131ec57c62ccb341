using System.Collections.Generic;
using JWT;

namespace Tool.Common
{
    /// <summary>
    /// JWT 解码：同名类在 Tool.Common 中遮住了 JWT.JwtDecoder，这里把调用交给它
    /// </summary>
    internal class JwtDecoder : IJwtDecoder
    {
        private readonly JWT.JwtDecoder _decoder;

        internal JwtDecoder(IJsonSerializer serializer, IJwtValidator validator, IBase64UrlEncoder urlEncoder)
        {
            _decoder = new JWT.JwtDecoder(serializer, validator, urlEncoder);
        }

        internal JwtDecoder(IJsonSerializer serializer, IBase64UrlEncoder urlEncoder)
            : this(serializer, new JwtValidator(serializer, new UtcDateTimeProvider()), urlEncoder)
        {
        }

        /// <summary>
        /// 验证签名与有效期后取出内容；过期或签名不符时为 default
        /// </summary>
        internal T GetModel<T>(string token, string key)
        {
            try
            {
                return _decoder.DecodeToObject<T>(token, key, true);
            }
            catch (TokenExpiredException)
            {
                return default(T);
            }
            catch (SignatureVerificationException)
            {
                return default(T);
            }
        }

        public string Decode(string token, string key, bool verify) => _decoder.Decode(token, key, verify);
        public string Decode(string token, byte[] key, bool verify) => _decoder.Decode(token, key, verify);
        public IDictionary<string, object> DecodeToObject(string token, string key, bool verify) => _decoder.DecodeToObject(token, key, verify);
        public IDictionary<string, object> DecodeToObject(string token, byte[] key, bool verify) => _decoder.DecodeToObject(token, key, verify);
        public T DecodeToObject<T>(string token, string key, bool verify) => _decoder.DecodeToObject<T>(token, key, verify);
        public T DecodeToObject<T>(string token, byte[] key, bool verify) => _decoder.DecodeToObject<T>(token, key, verify);
    }

    /// <summary>
    /// JWT 的 Json.NET 序列化（遮住 JWT.Serializers.JsonNetSerializer，交给它做）
    /// </summary>
    internal class JsonNetSerializer : IJsonSerializer
    {
        private readonly JWT.Serializers.JsonNetSerializer _serializer = new JWT.Serializers.JsonNetSerializer();

        public string Serialize(object obj) => _serializer.Serialize(obj);
        public T Deserialize<T>(string json) => _serializer.Deserialize<T>(json);
    }
}
