using System.Collections.Generic;

/// <summary>
/// Least recently used cache that may hold several values under one key (parked copies of one
/// asset). Get takes the newest value of a key out of the cache. Beyond the capacity the oldest
/// entries are dropped and handed to the remove callback; Clear hands every entry to it.
/// </summary>
public class LRUCache<K, V>
{
    public delegate void BeforRemoveDelegate(V value);

    private int capacity;
    private readonly BeforRemoveDelegate onRemove;
    private readonly LinkedList<LRUCacheItem<K, V>> list = new LinkedList<LRUCacheItem<K, V>>();
    private readonly Dictionary<K, List<LinkedListNode<LRUCacheItem<K, V>>>> map = new Dictionary<K, List<LinkedListNode<LRUCacheItem<K, V>>>>();

    public LRUCache(int capacity, BeforRemoveDelegate onRemove = null)
    {
        this.capacity = capacity;
        this.onRemove = onRemove;
    }

    public int CacheCount
    {
        get { return list.Count; }
    }

    public bool ContainsKey(K key)
    {
        return map.ContainsKey(key);
    }

    public V Get(K key)
    {
        List<LinkedListNode<LRUCacheItem<K, V>>> nodes;
        if (!map.TryGetValue(key, out nodes))
        {
            return default(V);
        }
        LinkedListNode<LRUCacheItem<K, V>> node = nodes[nodes.Count - 1];
        Forget(node);
        return node.Value.value;
    }

    public void Add(K key, V value)
    {
        List<LinkedListNode<LRUCacheItem<K, V>>> nodes;
        if (!map.TryGetValue(key, out nodes))
        {
            nodes = new List<LinkedListNode<LRUCacheItem<K, V>>>();
            map.Add(key, nodes);
        }
        nodes.Add(list.AddLast(new LRUCacheItem<K, V>(key, value)));
        Trim();
    }

    public void Resize(int size)
    {
        capacity = size;
        Trim();
    }

    public void Clear()
    {
        while (list.Count > 0)
        {
            RemoveFirst();
        }
    }

    /// <summary>
    /// Number of cached values per key.
    /// </summary>
    public Dictionary<K, int> Print()
    {
        Dictionary<K, int> counts = new Dictionary<K, int>();
        foreach (KeyValuePair<K, List<LinkedListNode<LRUCacheItem<K, V>>>> kv in map)
        {
            counts[kv.Key] = kv.Value.Count;
        }
        return counts;
    }

    private void Trim()
    {
        while (list.Count > capacity && list.Count > 0)
        {
            RemoveFirst();
        }
    }

    private void RemoveFirst()
    {
        LinkedListNode<LRUCacheItem<K, V>> node = list.First;
        Forget(node);
        if (onRemove != null)
        {
            onRemove(node.Value.value);
        }
    }

    private void Forget(LinkedListNode<LRUCacheItem<K, V>> node)
    {
        list.Remove(node);
        List<LinkedListNode<LRUCacheItem<K, V>>> nodes = map[node.Value.key];
        nodes.Remove(node);
        if (nodes.Count == 0)
        {
            map.Remove(node.Value.key);
        }
    }
}
