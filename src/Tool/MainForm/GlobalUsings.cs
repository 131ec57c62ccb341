// Names that part 002 uses for classes held under another name (ALIASES.md).
global using MachineInfo = Tool.Common.UrlHelper;
global using SettingFactory = Tool.Handler.SiteCrawler;
global using Inh = Tool.Handler.SiteCrawler;
global using Eu = Tool.MainForm.ComboBoxStrings;
global using AppEnvironment = Tool.Common.AppSettings2;
global using TagKind = Tool.Common.IndexedNumbers;
global using ProgressMessage = Tool.Models.StatusMessage;
global using DecodedToken = Tool.Models.LicenseClaims;
global using PanelKind = Tool.Models.SiteKind;
global using TextComparers = Tool.Common.ComparerOptions;
global using JsonSerializerAdapterAlt = Tool.Common.JsonNetSerializer;
global using Base64UrlAdapterAlt = JWT.JwtBase64UrlEncoder;
