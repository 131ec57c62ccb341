using System;
using System.Linq;
using Tool.Models;
using Tool.Common;
using LiteDB;
using Newtonsoft.Json;

namespace Tool.Handler
{
    internal class SeedStore
    {
        /// <summary>
        /// Returns null when the file is missing, when the store cannot be opened or read, or when
        /// the first record's S is blank.
        /// </summary>
        internal static string[] GetSp()
        {
            if (GlobalValues.A3.FileExists() == false) return null;
            try
            {
                using (LiteDatabase db = new LiteDatabase(new ConnectionString { Filename = GlobalValues.A3, Password = GlobalValues.A6 }))
                {
                    var bfStatists = db.GetCollection<SeedRecord>(CollectionNames.A3()).FindAll();
                    // Only the first record is used, and any others are ignored.
                    var bfStatist = bfStatists.FirstOrDefault();
                    if (string.IsNullOrWhiteSpace(bfStatist?.S)) return null;
                    // S holds a JSON string array.
                    var values = JsonConvert.DeserializeObject<string[]>(bfStatist.S);
                    return values;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
