/*
 * Checks a stored license token against this machine's data and, if it passes, sets A10 and A19.
 * The token's key is built from the last character of a range of A8 entries, followed by the last
 * character of each A9 item's B. A9 items are taken in Id order, compared as SqlGuid. The decoded
 * claims must match A7 and fit the A11 time window.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Linq;
using Tool.Models;
using static Tool.Common.IndexedNumbers;

namespace Tool.Common
{
    internal class LicenseGate
    {
        internal static void Validate()
        {
            if (GlobalValues.A8 == null || GlobalValues.A8.Length == 0 || GlobalValues.A9 == null || GlobalValues.A9.Count <= 0) return;
            var map = new List<string>();
            for (var i = NumberSlot2; i <= NumberSlot0 + NumberSlot3; i++) map.Add(GlobalValues.A8[i].Last().ToString());
            // SqlGuid compares bytes in SQL Server order, not Guid order. A different sort would
            // produce a different key, and the token would fail to verify.
            var sd = GlobalValues.A9.OrderBy(p => new SqlGuid(p.Id)).ToList();
            var id = new List<string>();
            foreach (var v in sd) id.Add(v.B.Last().ToString());
            var sc = string.Join("", map) + string.Join("", id);
            var dei = TokenDecoder2.DecodeToken<LicenseClaims>(GlobalValues.A8[NumberSlot7], sc);
            // If any of these checks fail, A10 and A19 are left unchanged. That happens when the
            // claims are null, McId differs from A7, End is not after A11, or A11 is not after the
            // trial start ticks.
            if (dei == null || GlobalValues.A7 != dei.McId || dei.End <= GlobalValues.A11 || GlobalValues.A11 <= TrialPeriod.StartDate.Ticks) return;
            GlobalValues.A10 = NumberSlot7;
            GlobalValues.A19 = true;
        }
    }
}
