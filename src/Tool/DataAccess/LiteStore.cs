using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LiteDB;
using Tool.Common;
using Tool.Models;

namespace Tool.DataAccess
{
    /// <summary>
    /// LiteDB 存储的公共部分：按文件路径共用一个连接，路径在每次使用时取（每个站点一个目录），
    /// 换站点或删除库文件前由 CloseAll 释放
    /// </summary>
    internal class LiteStore
    {
        private static readonly Dictionary<string, LiteDatabase> Opened = new Dictionary<string, LiteDatabase>(StringComparer.OrdinalIgnoreCase);

        private readonly Func<string> _path;

        /// <summary>
        /// 解析页面时留在记录上的节点引用不存入库
        /// </summary>
        private static readonly BsonMapper Mapper = NewMapper();

        private static BsonMapper NewMapper()
        {
            var m = new BsonMapper();
            m.RegisterType<HtmlAgilityPack.HtmlAttribute>(a => BsonValue.Null, b => null);
            m.RegisterType<HtmlAgilityPack.HtmlNode>(a => BsonValue.Null, b => null);
            return m;
        }

        internal LiteStore(Func<string> path)
        {
            _path = path;
        }

        /// <summary>
        /// 每站临时目录下的库
        /// </summary>
        internal static Func<string> SiteFile(string name) => () => AppConfig.BaseDirectoryWithSlash + RuntimeState.TempSaveDir + name;

        /// <summary>
        /// 数据目录下的库
        /// </summary>
        internal static Func<string> DataFile(string name) => () => Path.Combine(AppConfig.D6 ?? AppConfig.BaseDirectory, name);

        protected LiteDatabase Db
        {
            get
            {
                lock (Opened)
                {
                    var p = Path.GetFullPath(_path());
                    if (!Opened.TryGetValue(p, out var db))
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(p));
                        db = new LiteDatabase(new ConnectionString { Filename = p, Connection = ConnectionType.Direct }, Mapper);
                        Opened[p] = db;
                    }
                    return db;
                }
            }
        }

        private static readonly HashSet<Type> Mapped = new HashSet<Type>();

        protected ILiteCollection<T> Col<T>()
        {
            // BsonMapper 首次映射一个类型时不是线程安全的（并行下载时会存入缺字段的记录），先在锁内映射
            lock (Mapped)
            {
                if (Mapped.Add(typeof(T)) && typeof(T).GetConstructor(Type.EmptyTypes) != null)
                {
                    Mapper.ToDocument(typeof(T), Activator.CreateInstance(typeof(T)));
                }
            }
            return Db.GetCollection<T>(typeof(T).Name);
        }

        internal static void CloseAll()
        {
            lock (Opened)
            {
                foreach (var db in Opened.Values) db.Dispose();
                Opened.Clear();
            }
        }

        public List<T> GetList<T>() => Col<T>().FindAll().ToList();

        public void Insert<T>(T item) => Col<T>().Insert(item);

        public void Add<T>(T item) => Col<T>().Upsert(item);

        public void InsertBulk<T>(List<T> list)
        {
            if (list != null && list.Count > 0) Col<T>().InsertBulk(list);
        }

        public void Update<T>(List<T> list)
        {
            if (list != null && list.Count > 0) Col<T>().Update(list);
        }

        public void Updates<T>(List<T> list) => Update(list);

        public void Upserts<T>(List<T> list)
        {
            if (list != null && list.Count > 0) Col<T>().Upsert(list);
        }

        public T FindById<T>(BsonValue id) => Col<T>().FindById(id);

        public void Upsert<T>(T item) => Col<T>().Upsert(item);

        public void Truncate<T>() => Col<T>().DeleteAll();

        public void Delete<T>(List<int> ids)
        {
            var col = Col<T>();
            ids?.ForEach(id => col.Delete(id));
        }

        public void DeleteBulk<T>(List<T> list)
        {
            var col = Col<T>();
            list?.ForEach(p => col.Delete(Mapper.ToDocument(p)["_id"]));
        }
    }

    /// <summary>
    /// 页面下载队列（每次下载重建）
    /// </summary>
    internal class FileDataAccess : LiteStore
    {
        internal FileDataAccess() : base(SiteFile(Tool.Handler.SiteFiles.FileDbName)) { }
    }

    /// <summary>
    /// 页面、链接、资源及其生成路径（每次下载重建）
    /// </summary>
    internal class DataRepository : LiteStore
    {
        internal DataRepository() : base(SiteFile(Tool.Handler.SiteFiles.DataDbName)) { }
    }

    /// <summary>
    /// 已下载的临时文件与下载失败的记录，保留到下次下载同一站点时复用
    /// </summary>
    internal class ErrorUrlRepository : LiteStore
    {
        internal const string FileName = "/temp.db";

        internal ErrorUrlRepository() : base(SiteFile(FileName)) { }

        internal List<TempFileRecord> GetListByTypeEnum(ResourceType typeEnum)
        {
            var t = (int)typeEnum;
            return GetList<TempFileRecord>().Where(p => p.TypeEnum == t).ToList();
        }
    }

    /// <summary>
    /// 系统设置（一条记录）
    /// </summary>
    internal class SettingsDataAccess<T> : LiteStore where T : new()
    {
        internal SettingsDataAccess() : base(DataFile("settings.db")) { }

        internal T Get()
        {
            var json = FindById<StoredSetting>(typeof(T).Name)?.Json;
            return json == null ? new T() : Newtonsoft.Json.JsonConvert.DeserializeObject<T>(json);
        }

        internal bool Save(T item)
        {
            try
            {
                Upsert(new StoredSetting { Id = typeof(T).Name, Json = Newtonsoft.Json.JsonConvert.SerializeObject(item) });
                return true;
            }
            catch (Exception e)
            {
                ErrorLog.Log(typeof(T).Name, e);
                return false;
            }
        }
    }

    /// <summary>
    /// 批量下载的结果，读出后删除
    /// </summary>
    internal class ResultDataAccess<T> : LiteStore
    {
        internal ResultDataAccess() : base(DataFile("result.db")) { }

        internal List<T> GetListAndDelete()
        {
            var list = GetList<T>();
            Truncate<T>();
            return list;
        }
    }

    /// <summary>
    /// 注册码
    /// </summary>
    internal class KaMiDa : LiteStore
    {
        internal KaMiDa() : base(DataFile("kami.db")) { }

        internal void AddKaMi(string k, string s)
        {
            Truncate<D23>();
            Insert(new D23 { K = k, S = s });
        }

        internal D23 GetKaMi() => GetList<D23>().FirstOrDefault();
    }
}
