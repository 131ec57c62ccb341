// Other names of these classes, as the licence checks use them.
global using DeviceInfo = Tool.Common.UrlHelper;
global using GuidMetadata = Tool.Common.MachineIdentity;
global using Toh = Tool.Common.TokenService;
global using AppConfig2 = Tool.Common.RuntimeState;
global using AppState = Tool.Common.GlobalValues;
global using DeviceMode = Tool.Common.IndexedNumbers;
global using TokenPayload = Tool.Models.LicenseClaims;
global using It = Tool.Common.JsonNetSerializer;
global using JsonSerializerAdapter = Tool.Common.JsonNetSerializer;
global using C1 = JWT.JwtBase64UrlEncoder;
global using Base64UrlEncoder = JWT.JwtBase64UrlEncoder;
