/*
 * Prepares a crawl from one start URL and builds download settings from panel input. TryStartCrawl
 * chooses the temp and final save directories from the host and clears the temp stores. It then
 * fetches the start page and goes on only when the page is HTML. After that it fills RuntimeState
 * with request settings, the sorted host list, stored temp and error records, and the filter,
 * selection and replacement rules. A longer row of dots is reported after each stage. GetSetting
 * copies panel values into a DownloadSetting and, in one device mode, may add tag selectors from
 * AppConfig2 after a token check.
 */
using Tool.Models;
using Tool.Service;
using RestSharp;
using Tool.Common;
using Tool.DataAccess;
using System;
using System.Collections.Generic;
using System.Linq;
using MassTransit;
using DwrUtility.TaskExt;
using DalsaVel;
using DalsaVel.HtmlSheet;
using DwrUtility;
using System.IO;
using System.Threading.Tasks;
using System.Text;

namespace Tool.Handler
{

	internal class SiteCrawler
	{
		internal static readonly string Same = SiteFiles.SameAsSite;

		private static readonly ErrorUrlRepository DaTemp = new ErrorUrlRepository();

		/// <summary>
		/// Returns false only when the start page cannot be fetched or is not HTML. By that point
		/// the temp directory has already been created and the old stores deleted. The counter i
		/// sets how many dots are shown, so each stage shows one more dot than the last.
		/// </summary>
		internal static bool TryStartCrawl(string url, Action<StatusMessage> report)
		{
			int i = 0;

			ReportProgress(report, i++);

			SystemSettingsLoader.ConfigFilter();

			// For kind F, when UrlMatcher rewrites the URL, the directories are named after the
			// rewritten URL's host instead of the host of the URL passed in.
			if (AppConfig.TaskKind == SiteKind.F && UrlMatcher.TryGetAfterMatch(url, out string dsUrl))
			{
				string host = CommonUtil.ToUri(dsUrl).Host;

				RuntimeState.TempSaveDir = DirectoryNamer.BuildTempDirName(host);

				RuntimeState.SaveDir = DirectoryNamer.FindAvailableDirName(host);
			}
			else
			{
				string folderName = DirectoryNamer.BuildDomainFolderName(CommonUtil.ToUri(url).Host);

				RuntimeState.TempSaveDir = DirectoryNamer.BuildTempDirName(folderName);

				RuntimeState.SaveDir = DirectoryNamer.FindAvailableDirName(folderName);
			}

			ReportProgress(report, i++);

			CommonUtil.CreateDirectory(AppConfig.BaseDirectoryWithSlash + RuntimeState.TempSaveDir);

			CommonUtil.CreateDirectory(AppConfig.BaseDirectoryWithSlash + RuntimeState.TempSaveDir + SiteFiles.LinkCacheDir);

			FileHelper.DeleteFiles(new[]
			{
				AppConfig.BaseDirectoryWithSlash + RuntimeState.TempSaveDir + SiteFiles.FileDbName,
				AppConfig.BaseDirectoryWithSlash + RuntimeState.TempSaveDir + SiteFiles.DataDbName,
				// LiteDB 5 keeps unmerged writes beside each store; left behind, they bring the last run's records back
				AppConfig.BaseDirectoryWithSlash + RuntimeState.TempSaveDir + SiteFiles.FileDbName.Replace(".db", "-log.db"),
				AppConfig.BaseDirectoryWithSlash + RuntimeState.TempSaveDir + SiteFiles.DataDbName.Replace(".db", "-log.db")
			});

			ReportProgress(report, i++);

			// TaskStatus is given 1000 and a callback that adds a dot each time it fires.
			// task.Result then blocks until the response is available.
			Task<IRestResponse> task = Task.Run(() => HttpService.GetPage(url, AppConfig.C3, AppConfig.B2, 0));

			task.TaskStatus(1000, () =>
			{
				ReportProgress(report, i++);
			});

			IRestResponse resp = task.Result;

			if (resp == null || resp.GetFileType() != FileTypeEnum.Html)
			{
				return false;
			}

			ReportProgress(report, i++);

			var detectEncoding = resp.GetResponseEncodingThenGuess();

			// A configured encoding equal to SiteFiles.SameAsSite means the encoding detected from
			// the response is used. The default encoding name maps to UTF-8 without a byte-order
			// mark.
			var encodingType = CommonUtil.IsEqual(AppConfig.B1, SiteFiles.SameAsSite) ? detectEncoding : AppConfig.B1;

			RuntimeState.RequestModel = new RequestSettings
			{
				FileEncoding = CommonUtil.IsEqual(encodingType, FormatNames.DefaultEncoding) ? new UTF8Encoding(false) : Encoding.GetEncoding(encodingType),

				FileEncodingName = encodingType,

				ByteEncodingString = detectEncoding,

				Cookies = AppConfig.B2,

				UserAgent = AppConfig.C3
			};

			ReportProgress(report, i++);

			// Configured hosts take precedence. The start URL's domain is added only when none are
			// configured, and sorting gives a stable order.
			var hosts = new List<string>();

			hosts.AddRange(AppConfig.A5);

			if (AppConfig.A5.Count == 0)
			{
				hosts.Add(ReportUtils.GetSiteDomain(url));
			}

			RuntimeState.Hosts = hosts.OrderBy(p => p).ToList();

			// Runs before the error list is loaded below, so ReadWriteModel sees only the error
			// records whose status is in FailureStatusCodes.
			DeleteErrorRecord();

			ReportProgress(report, i++);

			// The bulk delegates are bound to DaTemp, so later stages write to the same store
			// these lists were read from.
			RuntimeState.ReadWriteModel = new ReadWriteSettings
			{
				TempUrlPathNameModels = DaTemp.GetList<TempFileRecord>(),
				ErrorUrlModels = DaTemp.GetList<ErrorUrlRecord>().OrderByDescending(p => p.CreateDate).ToList(),
				InsertBulk = DaTemp.InsertBulk<TempFileRecord>,
				DeleteBulk = DaTemp.DeleteBulk<TempFileRecord>,
				InsertBulkError = DaTemp.InsertBulk
			};
			
			SpecialTagSet md = RuntimeState.AppConfig;

			ExcludeFilter.LoadExcludes(md.J2);

			ConfigureReplacement(md);

			RandomSelector.LoadSelection(md);

			ReplacementRules.LoadReplacements(md);

			RegexFilter.LoadRules(md);

			ReportProgress(report, i);

			return true;
		}

		/// <summary>
		/// For i = 3, the message is the initializing text followed by three dots.
		/// </summary>
		private static void ReportProgress(Action<StatusMessage> report, int i)
		{
			var dots = new StringBuilder();

			for (int n = 0; n < i; n++)
			{
				dots.Append(".");
			}

			CommonUtil.Msg(report, $"{InitMessages.Initializing}{dots}");
		}

		/// <summary>
		/// Masking is set up only when A19 is on, both paths are non-blank and exist, D3 is
		/// positive, both files have lines and the two state checks pass. If any condition fails,
		/// TextMasker.MaskConfig is left unchanged.
		/// </summary>
		private static void ConfigureReplacement(SpecialTagSet md)
		{
			if (!AppState.A19)
			{
				return;
			}

			if (md.D1.IsWhiteSpace() || md.D2.IsWhiteSpace() || md.D3 <= 0)
			{
				return;
			}

			if (!File.Exists(md.D1))
			{
				return;
			}

			if (!File.Exists(md.D2))
			{
				return;
			}

			var ha1 = FileTextReader.ReadLines(md.D1);

			var ha2 = FileTextReader.ReadLines(md.D2);

			if (ha1.Count == 0)
			{
				return;
			}

			if (ha2.Count == 0)
			{
				return;
			}

			if (AppState.A15)
			{
				ErrorLog.Log(Sg.Pl);

				return;
			}

			if (!AppState.A9.OrderBy(p => p.Id.ToSqlGuid()).ToList()[DeviceMode.T].Id.ToNewId().Timestamp.Ticks.ToString().IsContains(Gs.GetGs[DeviceMode.T]))
			{
				ErrorLog.Log(Sg.Ys);

				return;
			}

			// Each line of the first file gets its own placeholder: a fresh GUID in N format
			// between the start and end marks. Placeholders therefore differ per line and per run.
			TextMasker.MaskConfig = new MaskSettings
			{
				A = true,
				B = ha1.Select(p => new KeyValue { Key = p, Value = $"{PlaceholderMarks.Start}{Guid.NewGuid():N}{PlaceholderMarks.End}" }).ToList(),
				C = ha2,
				D = md.D3,
			};
		}

		/// <summary>
		/// Error records whose HTTP status is not in FailureStatusCodes are deleted. Only the
		/// listed failure statuses carry over into this run.
		/// </summary>
		private static void DeleteErrorRecord()
		{
			var list = DaTemp.GetList<ErrorUrlRecord>();

			var ids = new List<int>();

			list.ForEach(p =>
			{
				if (!AppConfig.FailureStatusCodes.Contains(p.HttpStatusCode))
				{
					ids.Add(p._id);
				}
			});

			DaTemp.Delete<ErrorUrlRecord>(ids);
		}

		/// <summary>
		/// A blank DirPath becomes an empty string; any other DirPath is turned into an absolute
		/// path.
		/// </summary>
		internal static DownloadSetting GetSetting(PanelSetting pv, SiteKind pl)
		{
			var s = new DownloadSetting
			{
				A1 = pv.Url,

				A2 = pv.Domain,

				A4 = pv.Encoding,

				A5 = pv.Cookie,

				A3 = pv.ExpUrl,

				A6 = pv.UserAgent,

				A7 = pv.ToOutSite,

				A9 = pv.Depth,

				A11 = pv.Pn,

				A17 = pv.Cds,

				A16 = pv.St,

				A10 = pv.IncludeUrl,

				A29 = pv.IsDf,

				A30 = pl,

				A31 = pv.To,

				A32 = pv.Fpc,

				A33 = pv.FpcSec,

				A34 = pv.Bat,

				A19 = pv.DirPath.IsWhiteSpace() ? "" : Path.GetFullPath(pv.DirPath),

				A36 = pv.WidthFrom,

				A37 = pv.WidthTo,

				A38 = pv.HeightFrom,

				A39 = pv.HeightTo,

				A40 = pv.SizeFrom,

				A41 = pv.SizeTo,

				A42 = pv.Dbg
			};

			// Extra selectors are added only in this mode, when A15 is not set, and when the
			// decoded token's McId matches and its End is later than the stored ticks. On each
			// failure path the method returns s with only the copied fields.
			if (AppState.A10 == DeviceMode.I)
			{
				if (AppState.A15)
				{
					ErrorLog.Log(Sg.Bn);

					return s;
				}

				var cks = new Ckx
				{
					McId = AppState.A7,

					Ticks = AppState.A11
				};

				var ids = GlobalValues.A8;

				var hse = GlobalValues.A9.OrderBy(p => p.Id.ToSqlGuid()).ToList();

				var idk = hse[DeviceMode.R].A;

				var idv = ids[DeviceMode.W] + hse[DeviceMode.R].B;

				var jie = new JwtDecoder(new It(), new C1());
				
				var idh = jie.GetModel<TokenPayload>(idk, idv);

				var idm = idh.McId == cks.McId && idh.End > cks.Ticks;

				if (!idm)
				{
					ErrorLog.Log(Sg.Dr);

					return s;
				}

				var kie = AppConfig2.AppConfig?.C1;

				// Entries are grouped by C2 into three selector lists: A12, A13 and A15.
				if (kie is { Count: > 0 })
				{
					var hie = kie.Where(p => p.C2 == DeviceMode.I).ToList();

					var sn = kie.Where(p => p.C2 == DeviceMode.O).ToList();

					var pn = kie.Where(p => p.C2 == DeviceMode.P).ToList();

					if (hie.Count > 0)
					{
						var page = hie.Select(p => p.C3).ToList();

						SetSelector(s.A12, page);
					}

					if (sn.Count > 0)
					{
						var page = sn.Select(p => p.C3).ToList();

						SetSelector(s.A13, page);
					}

					if (pn.Count > 0)
					{
						var page = pn.Select(p => p.C3).ToList();

						SetSelector(s.A15, page);
					}
				}
			}

			return s;
		}

		/// <summary>
		/// Entries are split on colons, with empty parts dropped. Only entries whose part count
		/// equals DeviceMode.O are used, the first part as the element and the second as the
		/// attribute. If accepted, img:src gives the Selector img[src] and the Attribute src.
		/// </summary>
		private static void SetSelector(List<TagSelector> list, List<string> page)
		{
			if (page.Count <= 0)
			{
				return;
			}

			foreach (var p in page)
			{
				var ps = p.Split(new[] { ':' }, StringSplitOptions.RemoveEmptyEntries);

				if (ps.Length == DeviceMode.O)
				{
					var d4 = new TagSelector
					{
						Selector = ps[0] + "[" + ps[1] + "]",

						Attribute = ps[1],

						Regex = ""
					};

					// An entry is not added when one with the same selector, attribute and regex
					// already exists, so repeated calls do not create duplicates.
					var ied = false;

					foreach (var f4 in list)
					{
						if (!f4.Selector.IsEquals(d4.Selector))
						{
							continue;
						}

						if (!f4.Attribute.IsEquals(d4.Attribute))
						{
							continue;
						}

						if (!f4.Regex.IsEquals(d4.Regex))
						{
							continue;
						}

						ied = true;

						break;
					}

					if (!ied)
					{
						list.Add(d4);
					}
				}
			}
		}
	}
}
