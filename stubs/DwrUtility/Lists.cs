// Stand-in for DwrUtility.Lists (not served by any package registry here): list helpers the program calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace DwrUtility.Lists
{
    public static class ListExtensions
    {
        /// <summary>
        /// 去重：equals 认为相同的只留第一个，顺序不变
        /// </summary>
        public static IEnumerable<T> ToDist<T>(this IEnumerable<T> source, Func<T, T, bool> equals)
        {
            var kept = new List<T>();
            foreach (var item in source)
            {
                if (kept.Exists(k => equals(k, item))) continue;
                kept.Add(item);
            }
            return kept;
        }

        /// <summary>
        /// 每 size 个一批依次处理；action 得到这一批与它在全表中的起止序号（从 1 起）
        /// </summary>
        public static void ForBatch<T>(this List<T> source, int size, Action<List<T>, int, int> action)
        {
            if (size <= 0) size = source.Count;
            for (var i = 0; i < source.Count; i += size)
            {
                var items = source.Skip(i).Take(size).ToList();
                action(items, i + 1, i + items.Count);
            }
        }

        /// <summary>
        /// 同时处理每一项，全部完成后返回
        /// </summary>
        public static void ForeachAsync<T>(this List<T> source, Action<T> action)
        {
            Task.WaitAll(source.Select(p => Task.Run(() => action(p))).ToArray());
        }

        /// <summary>
        /// 转为字典；键相同时 overwrite 为 true 取后一个，否则留第一个
        /// </summary>
        public static Dictionary<TKey, TValue> ToDict<T, TKey, TValue>(this IEnumerable<T> source, Func<T, TKey> key, Func<T, TValue> value, bool overwrite, IEqualityComparer<TKey> comparer = null)
        {
            var dict = new Dictionary<TKey, TValue>(comparer ?? EqualityComparer<TKey>.Default);
            foreach (var item in source)
            {
                var k = key(item);
                if (overwrite || !dict.ContainsKey(k))
                {
                    dict[k] = value(item);
                }
            }
            return dict;
        }
    }
}
