/*
 * Scales an allowance n down linearly as now moves from a start date towards an end date, and
 * never returns less than 1.
 */
using System;
using Tool.Models;

namespace Tool.Common
{
    internal class TrialPeriod
    {
        internal static DateTime StartDate { get; set; } = new DateTime(637212960000000000);

        internal static int ComputeAllowance(int n)
        {
            // Uses local DateTime.Now as the current time and A17 as the end date.
            return ComputeQuota(StartDate, GlobalValues.A17, DateTime.Now, n);
        }

        internal static int ComputeQuota(DateTime s, DateTime e, DateTime now, int n)
        {
            if (e < s) return 1;
            if (now < s || now > e) return 1;
            var r = (now - s).Days;
            var c = (e - s).Days;
            if (c == 0) return 1;
            if (r > c) return 1;
            // For example, with a 30-day span, 10 days in and n = 60, the result is (30-10)*60/30
            // = 40. Outside the span, or with a zero-day span, it is 1.
            var q = Convert.ToInt32((c - r) * 1.0 * n / c);
            return q > 0 ? q : 1;
        }
    }
}
