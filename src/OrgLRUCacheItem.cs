/// <summary>
/// Pairs one key with one value in two public mutable fields.
/// </summary>
internal class OrgLRUCacheItem<K, V>
{
    public OrgLRUCacheItem(K k, V v)
    {
        this.key = k;
        this.value = v;
    }

    public K key;
    public V value;
}
