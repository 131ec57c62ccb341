/*
 * Applies a report result in three steps. It writes the result's timestamp into the first seed
 * record of a password-protected LiteDB store, passes the snapshot's and the result's flags to
 * TextReverser, and returns the result's D flag.
 */
using LiteDB;
using Tool.Models;
using Tool.Common;
using Tool.DataAccess;
using Newtonsoft.Json;
using System;
using System.Linq;
using DwrUtility;

namespace Tool.Handler
{
	internal static class StateSaveExtensions
	{
		internal static bool ApplyState(this ReportResult e, StatusSnapshot m)
		{
			SaveTimestamp(e.A);

			TextReverser.ReverseStoredTexts(m.B, e.B);

			return e.D;
		}

		/// <summary>
		/// Does nothing when the file is missing, the first record has no S, or any step throws. S
		/// holds a JSON string array, and its element at DeviceMode.O is replaced with the
		/// timestamp.
		/// </summary>
		private static void SaveTimestamp(long t)
		{
			if (!GlobalValues.A3.FileExists())
			{
				return;
			}

			try
			{
				using (var db = new LiteDatabase(new ConnectionString { Filename = AppState.A3, Password = AppState.A6 }))
				{
					var collection = db.GetCollection<SeedRecord>(CollectionNames.A3());

					var h = collection.FindAll().FirstOrDefault();

					var id = h?.S;

					if (string.IsNullOrWhiteSpace(id))
					{
						return;
					}

					var it = JsonConvert.DeserializeObject<string[]>(id);

					it[DeviceMode.O] = t.ToString();

					h.S = JsonConvert.SerializeObject(it);

					Re.Update(db, h);
				}
			}
			catch (Exception)
			{
				// ignored
			}
		}
	}
}
