/*
 * Thin static wrappers over HttpRuntime.Cache, the single cache shared by the whole application
 * domain.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.Caching;

namespace PushPlatform.Common.Util
{
    public class CacheHelper
    {
        #region 获取
        /// <summary>
        /// Returns null for a key that is missing or has expired; callers must cast the result.
        /// </summary>
        public static object GetCache(string CacheKey)
        {
            System.Web.Caching.Cache objCache = HttpRuntime.Cache;

            return objCache[CacheKey];
        }

        #endregion

        #region 设置


        public static void SetCache(string CacheKey, object objObject)
        {
            System.Web.Caching.Cache objCache = HttpRuntime.Cache;
            // Insert replaces any entry with the same key, and this overload sets no expiration.
            objCache.Insert(CacheKey, objObject);
        }

        public static void SetCache(string CacheKey, object objObject, TimeSpan Timeout)
        {
            System.Web.Caching.Cache objCache = HttpRuntime.Cache;
            // Only the sliding timeout expires this entry. NotRemovable stops eviction under
            // memory pressure but not this expiry.
            objCache.Insert(CacheKey, objObject, null,
            System.DateTime.MaxValue, Timeout, System.Web.Caching.CacheItemPriority.NotRemovable, null);

        }

        public static void SetCache(string CacheKey, object objObject, DateTime absoluteExpiration, TimeSpan slidingExpiration)
        {
            System.Web.Caching.Cache objCache = HttpRuntime.Cache;
            // ASP.NET rejects an absolute and a sliding expiration used together, so one of them
            // must be Cache.NoAbsoluteExpiration or Cache.NoSlidingExpiration.
            objCache.Insert(CacheKey, objObject, null, absoluteExpiration, slidingExpiration);
        }


        #endregion


        #region 移除

        /// <summary>
        /// 移除指定数据缓存
        /// </summary>
        public static void RemoveAllCache(string CacheKey)
        {
            // Despite the name, this overload removes only the one given key.
            System.Web.Caching.Cache _cache = HttpRuntime.Cache;
            _cache.Remove(CacheKey);
        }

        /// <summary>
        /// 移除全部缓存
        /// </summary>
        public static void RemoveAllCache()
        {
            System.Web.Caching.Cache _cache = HttpRuntime.Cache;
            IDictionaryEnumerator CacheEnum = _cache.GetEnumerator();
            // Removes every entry, including entries stored by other parts of the application.
            while (CacheEnum.MoveNext())
            {
                _cache.Remove(CacheEnum.Key.ToString());
            }
        }

        #endregion
    }
}
