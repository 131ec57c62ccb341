/*
 * Signs and reads JWTs with HMAC-SHA256, using the MD5 of the device id as the key. A token made
 * here only verifies where the device id is the same. GetToken gives null for null input or any
 * encoding error. GetModel gives default(T) for blank, expired or badly signed tokens.
 */
using System;
using DwrUtility;
using JWT.Algorithms;
using JWT.Serializers;
using JWT;
using Tool.Models;

namespace Tool.Common
{
    internal class TokenService
    {
        /// <summary>
        /// Computed once, on first use of the class, and shared by every token in the process.
        /// </summary>
        private static readonly string Key = UrlHelper.DeviceId.ToMd5();

        internal static string GetToken(object model)
        {
            if (model == null) return null;
            try
            {
                IJwtAlgorithm algorithm = new HMACSHA256Algorithm();
                IJsonSerializer serializer = new JsonNetSerializer();
                IBase64UrlEncoder base64Url = new JwtBase64UrlEncoder();
                IJwtEncoder encoder = new JwtEncoder(algorithm, serializer, base64Url);
                return encoder.Encode(model, Key);
            }
            catch (Exception)
            {
                return null;
            }
        }

        internal static T GetModel<T>(string token)
        {
            if (string.IsNullOrWhiteSpace(token)) return default(T);
            try
            {
                var serializer = new JsonNetSerializer();
                IDateTimeProvider provider = new UtcDateTimeProvider();
                IJwtValidator validator = new JwtValidator(serializer, provider);
                IBase64UrlEncoder base64Url = new JwtBase64UrlEncoder();
                IJwtDecoder decoder = new JwtDecoder(serializer, validator, base64Url);
                // Only expiry and signature failures are caught. A malformed token throws out of
                // this method, unlike GetToken, which catches every exception.
                return decoder.DecodeToObject<T>(token, Key, true);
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
