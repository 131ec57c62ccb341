/*
 * Validates a DES-encrypted registration key against this device and stores it re-encrypted, so
 * GetRegCode can decrypt it again later. AddReg decrypts the key with a slice of the device id,
 * parses a TokenModel and rejects it unless its Id equals the device id; any exception yields
 * false.
 */
using Tool.Models;
using Tool.Common;
using Tool.DataAccess;
using DwrUtility;
using System;
using System.Linq;

namespace Tool.Handler
{
	internal class RegistrationManager
	{
		private static readonly KaMiDa Da = new KaMiDa();

		public bool AddReg(string key)
		{
			try
			{
				var de = EncryptionHelper.DecryptDes(key, EnKey);

				var howToken = Toh.GetModel<TokenModel>(de);

				if (howToken == null || howToken.Id != DeviceInfo.DeviceId)
				{
					return false;
				}

				AddRegCode(de);

				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		private static string EnKey => DeviceInfo.DeviceId.Substring(DeviceMode.R, DeviceMode.R);

		private static void AddRegCode(string code)
		{
			var hs = Xf.Ge.Split(new[] { '|' }).Select(int.Parse).ToArray();

			var yz = Xf.Id.Split(new[] { '|' }).Select(int.Parse).ToArray();

			// The random number is stored in plain form as S, and a substring of its MD5 is the
			// encryption key. GetRegCode hashes S again to rebuild that key, so K cannot be read
			// without S.
			var dn = new Random().Next(yz[DeviceMode.P], yz[DeviceMode.E]).ToString();

			var md5 = dn.ToMd5().Substring(hs[DeviceMode.O], hs[DeviceMode.P]);

			var model = new D23
			{
				S = dn,

				K = EncryptionHelper.EncryptDes(code, md5)
			};

			Da.AddKaMi(model.K, model.S);
		}

		internal string GetRegCode()
		{
			var kaMi = Da.GetKaMi();

			if (kaMi == null)
			{
				return null;
			}

			var hs = Xf.Ge.Split(new[] { '|' }).Select(int.Parse).ToArray();

			var md5 = kaMi.S.ToMd5().Substring(hs[DeviceMode.O], hs[DeviceMode.T]);

			try
			{
				// A wrong key or a damaged record makes decryption throw, and that is reported as
				// null instead of being passed on.
				return EncryptionHelper.DecryptDes(kaMi.K, md5);
			}
			catch (Exception)
			{
				return null;
			}
		}
	}
}
