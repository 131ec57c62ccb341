using System.Security.Cryptography;
using DeviceId;
using DeviceId.Encoders;
using DeviceId.Formatters;
using DwrUtility;


namespace Tool.Common
{
    internal class MachineIdentity
    {
        //---------------------------
        private static string CachedKey { get; set; }
        //---------------------------
        internal static string MachineKey
        {
            // The key is built once and cached; a blank cache forces a rebuild on the next read.
            get
            {
                if (!string.IsNullOrWhiteSpace(CachedKey))
                {
                    return CachedKey;
                }
                var d = DeviceHash;
                if (string.IsNullOrWhiteSpace(d))
                {
                    // When no hardware hash is available, a fixed fallback keeps the key
                    // non-empty.
                    d = TextDecoder.DecodeRepeatedChar();
                }
                CachedKey = TextDecoder.DecodeGamma() + d + TextDecoder.DecodeFirstChar();
                return CachedKey;
            }
        }
        //---------------------------
        internal static string DeviceHash
        {
            get
            {
                // Processor id and motherboard serial are hashed with SHA-256, Base64Url encoded,
                // then passed through ToMd5.
                var formatter = new HashDeviceIdFormatter(
                    SHA256.Create,
                    new Base64UrlByteArrayEncoder()
                );
                return new DeviceIdBuilder()
                    .AddProcessorId()
                    .AddMotherboardSerialNumber()
                    .UseFormatter(formatter).ToString().ToMd5();
            }
        }
    }
   
}
