using Tool.Models;
using Tool.Common;

namespace Tool.Handler
{
    /// <summary>
    /// Picks the base URL from the indexing state.
    /// </summary>
    internal class BaseUrlResolver
    {
        internal static bool TryGetBaseUrl(out string baseUrl)
        {
            SpecialTagSet cdConfig = RuntimeState.AppConfig;
            // No stored state counts the same as mode 0.
            if (cdConfig == null)
            {
                baseUrl = FunctionFactory.A2();
                return true;
            }
            switch (cdConfig.A9)
            {
                case 0:
                    baseUrl = FunctionFactory.A2();
                    return true;
                case 1:
                    baseUrl = "/";
                    return true;
                // Any mode other than 0 or 1 returns false with a null base URL.
                default:
                    baseUrl = null;
                    return false;
            }
        }
    }
}
