using System;
using System.Collections.Generic;
using System.Linq;
using DwrUtility;
using Tool.Common;
using Tool.Models;

namespace Tool.Handler
{
    internal class KeyDecoder
    {
        /// <summary>
        /// Builds a key from fixed slices of strs and decrypts one element with it into A21.
        /// </summary>
        internal static void LoadNumericKey(string[] strs)
        {
            if (strs == null) return;
            // Fewer than 15 entries leaves A21 untouched.
            if (strs.Length < 15) return;
            try
            {
                List<string> arr = new List<string>() {
                    strs[DeviceMode.I].ToMd5().Substring(DeviceMode.T,DeviceMode.I),
                    strs[DeviceMode.U].ToMd5().Substring(DeviceMode.R,DeviceMode.I),
                    strs[DeviceMode.P].ToMd5().Substring(DeviceMode.P,DeviceMode.I),
                    strs[DeviceMode.E+DeviceMode.T].Substring(DeviceMode.E,DeviceMode.I),
                    strs[DeviceMode.R].Substring(DeviceMode.O,DeviceMode.I),
                    strs[DeviceMode.Y].Substring(DeviceMode.U,DeviceMode.I),
                    strs[DeviceMode.E+DeviceMode.Q].Substring(DeviceMode.P,DeviceMode.I),
                    strs[DeviceMode.W].Substring(DeviceMode.O,DeviceMode.I)
                };
                // The key is the eight slices joined in this order, so changing any index or the
                // order gives a different key.
                string tagKey = string.Join("", arr);
                AppState.A21 = EncryptionHelper.DecryptDes(strs[DeviceMode.R + DeviceMode.W], tagKey).ToInt();
            }
            catch (Exception)
            {
            }
        }
    }
}
