using System;
using System.Runtime.Caching;

namespace Reporting.Helpers {
    /// <summary>
    /// Central point to manage memory caching
    /// </summary>
    public static class CacheManager {
        /// <summary>
        /// This method tries to find a cached object. If the object doesn't exist in cache then the given delegate is performed 
        /// and the result is added to cache.
        /// </summary>
        /// <typeparam name="T">Type of objet to get</typeparam>
        /// <param name="cacheKey">key of the cache entry</param>
        /// <param name="getItemCallback">delagate method in case the item doesn't exist</param>
        /// <returns>The object requested</returns>
        public static T GetOrSet<T>(string cacheKey, Func<T> getItemCallback) where T : class {
            // The "as T" cast turns an entry of another type into null, so it is treated as a miss
            // and the callback runs again.
            T item = MemoryCache.Default.Get(cacheKey) as T;
            if (item == null) {
                item = getItemCallback();
                // Null results are never cached, so a callback that returns null runs on every
                // call.
                if (item != null) {
                    // Expiry is absolute, 30 minutes after insertion, and reads do not extend it.
                    // Add does not overwrite an existing key, so if two callers miss at once, both
                    // run the callback and the first entry stays.
                    MemoryCache.Default.Add(cacheKey, item, DateTime.Now.AddMinutes(30));
                }
            }
            return item;
        }

        /// <summary>
        /// Remove cache entry
        /// </summary>
        /// <param name="cacheKey">key of the cache entry to remove</param>
        public static void ClearCache(string cacheKey) {
            MemoryCache.Default.Remove(cacheKey);
        }
    }
}
