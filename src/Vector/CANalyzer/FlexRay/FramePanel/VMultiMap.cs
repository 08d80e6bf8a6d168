using System.Collections;
using System.Collections.Generic;

namespace Vector.CANalyzer.FlexRay.FramePanel
{
    /// <summary>
    /// A map from each key to the list of values added under it, in the order they were added.
    /// </summary>
    public class VMultiMap<K, V> : IEnumerable<KeyValuePair<K, IList<V>>>
    {
        private Dictionary<K, IList<V>> mMap = new Dictionary<K, IList<V>>();

        /// <summary>
        /// Appends value to the key's list, creating the list for a new key.
        /// </summary>
        public void Add(K key, V value)
        {
            IList<V> values;
            if (!mMap.TryGetValue(key, out values))
            {
                values = new List<V>();
                mMap.Add(key, values);
            }
            values.Add(value);
        }

        public bool ContainsKey(K key)
        {
            return mMap.ContainsKey(key);
        }

        /// <summary>
        /// The values of the key; throws KeyNotFoundException for a key that was never added.
        /// </summary>
        public IList<V> this[K key]
        {
            get
            {
                return mMap[key];
            }
        }

        /// <summary>
        /// Removes the key with all its values.
        /// </summary>
        public bool Remove(K key)
        {
            return mMap.Remove(key);
        }

        public IEnumerator<KeyValuePair<K, IList<V>>> GetEnumerator()
        {
            return mMap.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
