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
            AppState.A5 = AppConfig.D6;
            AppState.A3 = AppState.A5 + "/" + CollectionNames.A1();
            AppState.A4 = AppState.A5 + "/" + CollectionNames.A2();
            AppState.A7 = DeviceInfo.DeviceId;
            // Takes 7 hex characters from index 12 of the device hash and reverses them to form
            // the password for the A3 store.
            var visitKey = EncryptionHelper.Md5(AppState.A7).Substring(12, 7);
            AppState.A6 = string.Join("", visitKey.Reverse());
            AppState.A8 = SeedStore.GetSp();
            AppState.A9 = KeyListStore.GetKl();
            KeyDecoder.LoadNumericKey(AppState.A8);
            // Raises A11 only when the stored value is larger, so A11 never goes down here.
            var total = AppState.A8 != null && AppState.A8.Length > DeviceMode.O ? AppState.A8[DeviceMode.O].ToLong() : 0;
            if (AppState.A8 != null && AppState.A8.Length > DeviceMode.O && total > AppState.A11)
            {
                AppState.A11 = total;
            }
        }
    }
}
