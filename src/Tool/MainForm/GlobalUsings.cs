// Other names of these classes, as the licence checks use them.
global using TagKind = Tool.Common.IndexedNumbers;
global using DecodedToken = Tool.Models.LicenseClaims;
global using JsonSerializerAdapterAlt = Tool.Common.JsonNetSerializer;
global using Base64UrlAdapterAlt = JWT.JwtBase64UrlEncoder;
