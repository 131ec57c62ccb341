// 003 用的名字与同一个类的对应（ALIASES.md）；ConfigModel 在各文件中单独对应到 SpecialTagSet
global using DirectoryKind = Tool.Models.SiteKind;
