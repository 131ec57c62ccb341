// Stand-in for DwrUtility.Randoms (not served by any package registry here): shared random numbers.
using System;

namespace DwrUtility.Randoms
{
    public static class RandomHelper
    {
        private static readonly Random Rd = new Random();

        /// <summary>
        /// min 到 max 之间的随机数（不含 max）
        /// </summary>
        public static int New(int min, int max)
        {
            lock (Rd) return Rd.Next(min, max);
        }
    }
}
