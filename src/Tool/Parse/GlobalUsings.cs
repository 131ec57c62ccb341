// Other names of these classes, as the licence checks use them.
global using D4 = Tool.Models.TagSelector;
global using Ckx = Tool.Models.LicenseTicket;
global using Rif = Tool.Models.LicenseClaims;
global using Gv = Tool.Common.GlobalValues;
global using Ns = Tool.Common.IndexedNumbers;
global using E = Tool.Common.AppConfig;
global using Dej = Tool.Common.JwtDecoder;
global using En = Tool.Common.JsonNetSerializer;
global using Uk = Tool.Common.JsonNetSerializer;
global using C3 = JWT.JwtBase64UrlEncoder;
global using F6 = JWT.JwtBase64UrlEncoder;
