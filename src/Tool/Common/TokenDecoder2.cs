/*
 * Decodes and verifies an HMAC-signed JWT into T with a key supplied by the caller. It returns
 * default(T) when the token is expired or its signature does not match that key.
 */
using JWT;
using JWT.Serializers;
using Tool.Models;

namespace Tool.Common
{
    internal class TokenDecoder2
    {
        public static T DecodeToken<T>(string token, string key)
        {
            try
            {
                var serializer = new JsonNetSerializer();
                IDateTimeProvider provider = new UtcDateTimeProvider();
                IJwtValidator validator = new JwtValidator(serializer, provider);
                IBase64UrlEncoder base64Url = new JwtBase64UrlEncoder();
                IJwtDecoder decoder = new JwtDecoder(serializer, validator, base64Url);
                // With verification on, both the signature and time claims are checked against UTC
                // now. Other errors, such as a malformed token, are not caught here and reach the
                // caller, including LicenseGate.Validate.
                return decoder.DecodeToObject<T>(token, key, true);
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
    }
}
