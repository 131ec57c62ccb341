using System;
using System.Linq;
using DwrUtility;
using Tool.Common;
using Tool.Models;

namespace Tool.Handler
{
    internal class AppStateInitializer
    {
        /// <summary>
        /// The order matters. A3 and A4 depend on A5, A6 must exist before SeedStore opens A3, and
        /// KeyListStore reads a key out of A8.
        /// </summary>
        internal static void Initialize()
        {
            GlobalValues.A5 = AppConfig.D6;
            GlobalValues.A3 = GlobalValues.A5 + "/" + CollectionNames.A1();
            GlobalValues.A4 = GlobalValues.A5 + "/" + CollectionNames.A2();
            GlobalValues.A7 = UrlHelper.DeviceId;
            // Takes 7 hex characters from index 12 of the device hash and reverses them to form
            // the password for the A3 store.
            var visitKey = EncryptionHelper.Md5(GlobalValues.A7).Substring(12, 7);
            GlobalValues.A6 = string.Join("", visitKey.Reverse());
            GlobalValues.A8 = SeedStore.GetSp();
            GlobalValues.A9 = KeyListStore.GetKl();
            KeyDecoder.LoadNumericKey(AppState.A8);
            // Raises A11 only when the stored value is larger, so A11 never goes down here.
            var total = AppState.A8 != null && AppState.A8.Length > DeviceMode.O ? AppState.A8[DeviceMode.O].ToLong() : 0;
            if (AppState.A8 != null && AppState.A8.Length > DeviceMode.O && total > AppState.A11)
            {
                GlobalValues.A11 = total;
            }
        }
    }
}
