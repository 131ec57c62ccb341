using LiteDB;
using System;
using System.Collections.Generic;
using System.Linq;
using DwrUtility;
using Tool.Common;
using Tool.Models;
using System.Data.SqlTypes;

namespace Tool.Handler
{
    internal class KeyListStore
    {
        /// <summary>
        /// Returns records ordered by Id compared as a SqlGuid, which orders bytes differently from
        /// Guid.CompareTo.
        /// </summary>
        internal static List<ItemRecord> GetKl()
        {
            if (GlobalValues.A4.FileExists() == false) return null;
            try
            {
                // Uses an element of A8 as the password. A null or short A8 throws here, and the
                // catch turns that into null.
                using (LiteDatabase db = new LiteDatabase(new ConnectionString { Filename = AppState.A4, Password = AppState.A8[DeviceMode.P] }))
                {
                    var bfRecords = db.GetCollection<ItemRecord>(CollectionNames.A4()).FindAll();
                    return bfRecords.OrderBy(p => p.Id.ToSqlGuid()).ToList();
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
