// Stands in for CommonLang's collection helpers (HashMap, ListObjectPool, TimeExpire, CUtils).
using System;
using System.Collections.Generic;

namespace CommonLang
{
    public class HashMap<K, V> : Dictionary<K, V>
    {
        public HashMap() { }
        public HashMap(IDictionary<K, V> m) : base(m) { }
        public HashMap(IEqualityComparer<K> e) : base(e) { }
        public HashMap(int capacity) : base(capacity) { }
        public HashMap(IDictionary<K, V> m, IEqualityComparer<K> e) : base(m, e) { }
        public HashMap(int capacity, IEqualityComparer<K> e) : base(capacity, e) { }

        public V Get(K key)
        {
            V v;
            return key != null && TryGetValue(key, out v) ? v : default(V);
        }

        public void Put(K key, V value) { this[key] = value; }

        public V RemoveByKey(K key)
        {
            V v;
            if (key != null && Remove(key, out v)) return v;
            return default(V);
        }

        public void PutAll(IDictionary<K, V> data)
        {
            if (data == null) return;
            foreach (var kv in data) this[kv.Key] = kv.Value;
        }
    }

    public static class ListObjectPool<T>
    {
        private static readonly Stack<AutoReleaseList> s_pool = new Stack<AutoReleaseList>();

        public class AutoReleaseList : List<T>, IDisposable
        {
            public void Dispose()
            {
                Clear();
                lock (s_pool) s_pool.Push(this);
            }
        }

        public static AutoReleaseList AllocAutoRelease()
        {
            lock (s_pool) return s_pool.Count > 0 ? s_pool.Pop() : new AutoReleaseList();
        }
    }

    /// <summary>A countdown in milliseconds that carries a tag.</summary>
    public class TimeExpire<T>
    {
        public T Tag { get; set; }
        public int TotalTimeMS { get; private set; }
        public int PassTimeMS { get; private set; }
        public bool IsEnd { get { return PassTimeMS >= TotalTimeMS; } }
        public float Percent { get { return TotalTimeMS <= 0 ? 1f : Math.Min(1f, (float)PassTimeMS / TotalTimeMS); } }

        public TimeExpire(int timeMS) { Reset(timeMS); }
        public TimeExpire(T tag, int timeMS) { Tag = tag; Reset(timeMS); }

        public void Reset(int timeMS)
        {
            TotalTimeMS = timeMS;
            PassTimeMS = 0;
        }

        /// <summary>Advances by intervalMS and returns true once the time is up.</summary>
        public bool Update(int intervalMS)
        {
            PassTimeMS += intervalMS;
            return IsEnd;
        }
    }

    public static class CUtils
    {
        public static T TryClone<T>(T src)
        {
            if (src is ICloneable c) return (T)c.Clone();
            return src;
        }
    }
}
