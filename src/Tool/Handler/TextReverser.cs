/*
 * When a is true and b is false, reverses the B text of each stored item record. Records sorted by
 * SQL-GUID order receive texts taken from the same records in plain Id order. Afterwards three
 * AppState values are cleared and A15 is set.
 */
using System;
using System.Linq;
using LiteDB;
using Tool.Models;
using Tool.Common;
using DwrUtility;

namespace Tool.Handler
{
	internal class TextReverser
	{
		internal static void ReverseStoredTexts(bool a, bool b)
		{
			if (!a)
			{
				return;
			}

			if (b)
			{
				return;
			}

			try
			{
				using (var db = new LiteDatabase(new ConnectionString { Filename = AppState.A4, Password = AppState.A8[DeviceMode.P] }))
				{
					var collection = db.GetCollection<ItemRecord>(CollectionNames.A4());

					var hs = collection.FindAll().OrderBy(p => p.Id.ToSqlGuid()).ToList();

					var ho = hs.OrderBy(p => p.Id).ToList();

					for (var p = 0; p < hs.Count; p++)
					{
						var b1 = string.Join("", ho[p].B.Reverse());

						hs[p].B = b1;

						collection.Update(hs[p]);
					}
				}
			}
			catch (Exception)
			{
				// ignored
			}

			// These resets run even when the database step threw, because the catch swallows the
			// error.
			AppState.A6 = null;

			AppState.A8 = null;

			AppState.A9 = null;

			AppState.A15 = true;
		}
	}
}
