/*
 * Packs a value into a signed JWT, DES-encrypts it and frames it with a random number, then reads
 * it back. EncodeValue hashes the number with MD5 and slices a signing key and a DES key from the
 * hash, using offsets parsed from pipe-separated strings. DecodeValue checks the framing and reads
 * the number back from a fixed position. It then rebuilds the same keys and decrypts, and
 * PayloadSigner verifies the result.
 */
using DwrUtility;
using System;
using Tool.Models;
using System.Linq;
using static Tool.Common.BetaStrings;
using static Tool.Common.IndexedNumbers;


namespace Tool.Common
{
    internal class TextCipher
    {
        internal static string EncodeValue<T>(T m)
        {
            // Random.Next excludes its upper bound. The number is therefore at least the first
            // parsed value and below the second.
            var rn = new Random().Next(int.Parse(BetaText01), int.Parse(BetaText02));
            var rs = rn.ToString().ToMd5();
            var ls = BetaText06.Split('|').Select(int.Parse).ToList();
            // Both keys depend only on rn and fixed text. That is why rn is written in the clear
            // at the front of the result: the decoder needs it to rebuild them.
            var k = (BetaText03 + rs).Substring(ls[NumberSlot6], ls[NumberSlot7]);
            var v = rs.Substring(ls[NumberSlot8], ls[NumberSlot9]);
            var na = new PayloadSigner(k).Sign(m);
            var pn = na.EncryptDes(v);

            return $"{rn}{BetaText04}{pn}{BetaText05}";
        }

        internal static T DecodeValue<T>(string s)
        {
            // DecodeValue returns default(T) for every failure. Each guard does so, and the catch
            // handles parse, substring and DES errors the same way.
            var ll = BetaText07.Split('|').Select(int.Parse).ToArray();
            try
            {
                if (string.IsNullOrWhiteSpace(s)) return default(T);
                if (s.Length < ll[NumberSlot6]) return default(T);
                if (!s.IsContains(BetaText04)) return default(T);
                if (s.LastOrDefault().ToString().ToUpper() != BetaText05) return default(T);
                // The number is read from a fixed position and length. Decoding only succeeds when
                // the encoded number has the width these offsets expect.
                var n = s.Substring(ll[NumberSlot7], ll[NumberSlot8]).ToInt();
                if (n < ll[NumberSlot9] || n > ll[NumberSlot2]) return default(T);
                var l = BetaText08.Split('|').Select(int.Parse).ToArray();
                // The framing around the encrypted part is stripped using offsets from a separate
                // list, not the one used for the guards above.
                var x = s.Substring(l[NumberSlot6], s.Length - l[NumberSlot7]);
                var rs = n.ToString().ToMd5();
                var k = (BetaText03 + rs).Substring(l[NumberSlot8], l[NumberSlot9]);
                var v = rs.Substring(l[NumberSlot2], l[NumberSlot3]);
                var y = x.DecryptDes(v);
                // Verify also gives default(T) for an expired token or a signature made with
                // another key.
                return new PayloadSigner(k).Verify<T>(y);
            }
            catch (Exception)
            {
                return default(T);
            }
        }
    }
}

namespace Tool.Common
{
    using JWT;
    using JWT.Algorithms;
    using JWT.Serializers;
    using System;

    /// <summary>
    /// Signs and verifies JWTs with HMAC-SHA256 using the key given at construction.
    /// </summary>
    internal class PayloadSigner
    {
        private string Key { get; }

        internal PayloadSigner(string key)
        {
            Key = key;
        }

        internal string Sign(object payload)
        {
            IJwtAlgorithm algorithm = new HMACSHA256Algorithm();
            IJsonSerializer serializer = new JsonNetSerializer();
            IBase64UrlEncoder base64Url = new JwtBase64UrlEncoder();

            IJwtEncoder encoder = new JwtEncoder(algorithm, serializer, base64Url);
            return encoder.Encode(payload, Key);
        }

        internal T Verify<T>(string token)
        {
            try
            {
                IJsonSerializer serializer = new JsonNetSerializer();
                IDateTimeProvider provider = new UtcDateTimeProvider();
                IJwtValidator validator = new JwtValidator(serializer, provider);
                IBase64UrlEncoder base64Url = new JwtBase64UrlEncoder();

                IJwtDecoder decoder = new JwtDecoder(serializer, validator, base64Url);
                // Passing true turns on signature and time-claim checks against UTC now.
                // Exceptions other than the two caught here reach the caller.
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
