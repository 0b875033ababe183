using System;
using System.Collections.Generic;

namespace Brimeto.ContractsProxy.Bridge
{
    /// <summary>
    /// Two-way map between contract values and driver values. Each map is one subclass whose Fill adds
    /// the pairs; Map is its single instance, filled on first use.
    /// </summary>
    public abstract class MappingTable<TMap, TKey, TValue> where TMap : MappingTable<TMap, TKey, TValue>, new()
    {
        private static readonly Lazy<TMap> sMap = new Lazy<TMap>(() =>
        {
            TMap map = new TMap();
            map.Fill();
            return map;
        });

        private readonly Dictionary<TKey, TValue> mKeyToValue = new Dictionary<TKey, TValue>();
        private readonly Dictionary<TValue, TKey> mValueToKey = new Dictionary<TValue, TKey>();

        public static TMap Map
        {
            get { return sMap.Value; }
        }

        protected abstract void Fill();

        protected void Add(TKey key, TValue value)
        {
            mKeyToValue.Add(key, value);
            mValueToKey.Add(value, key);
        }

        public bool HasValueForKey(TKey key)
        {
            return mKeyToValue.ContainsKey(key);
        }

        public bool HasKeyForValue(TValue value)
        {
            return mValueToKey.ContainsKey(value);
        }

        /// <summary>
        /// Throws ArgumentException for a key that has no pair.
        /// </summary>
        public TValue MapKeyToValue(TKey key)
        {
            TValue value;
            if (!mKeyToValue.TryGetValue(key, out value))
            {
                throw new ArgumentException(string.Format("{0} has no {1}", key, typeof(TValue).Name));
            }
            return value;
        }

        /// <summary>
        /// Throws ArgumentException for a value that has no pair.
        /// </summary>
        public TKey MapValueToKey(TValue value)
        {
            TKey key;
            if (!mValueToKey.TryGetValue(value, out key))
            {
                throw new ArgumentException(string.Format("{0} has no {1}", value, typeof(TKey).Name));
            }
            return key;
        }
    }
}
