namespace PushPlatform.Common.Tests
{
    using System;
    using System.Collections;
    using System.Linq;
    using System.Threading;
    using System.Web;
    using PushPlatform.Common.Util;
    using Xunit;

    public class CacheTests
    {
        private static bool Holds(string key)
        {
            return HttpRuntime.Cache.Cast<DictionaryEntry>().Any(e => (string)e.Key == key);
        }

        [Fact]
        public void CacheSetsGetsExpiresAndRemoves()
        {
            CacheHelper.SetCache("plain", "v1");
            CacheHelper.SetCache("sliding", "v2", TimeSpan.FromSeconds(1));
            CacheHelper.SetCache("other", "v4");
            Assert.Equal("v1", CacheHelper.GetCache("plain"));
            // Mono renews a sliding item on every read, so its presence is checked without one.
            Assert.True(Holds("sliding"));

            CacheHelper.RemoveAllCache("plain");
            Assert.Null(CacheHelper.GetCache("plain"));
            Assert.Equal("v4", CacheHelper.GetCache("other"));

            Thread.Sleep(1500);
            // Mono's expiry timer can stop when it fires a moment before an item is due; the next
            // timed item restarts it.
            CacheHelper.SetCache("absolute", "v3", DateTime.Now.AddMilliseconds(300), System.Web.Caching.Cache.NoSlidingExpiration);
            Assert.Equal("v3", CacheHelper.GetCache("absolute"));
            Thread.Sleep(500);
            // Expiry runs on that timer, which a busy thread pool can delay.
            for (int i = 0; i < 50 && Holds("sliding"); i++) Thread.Sleep(200);
            Assert.Null(CacheHelper.GetCache("sliding"));
            Assert.Null(CacheHelper.GetCache("absolute"));

            CacheHelper.RemoveAllCache();
            Assert.Null(CacheHelper.GetCache("other"));
        }
    }
}
