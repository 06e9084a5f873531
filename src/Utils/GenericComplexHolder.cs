using System;
using System.Collections.Generic;
using GUI.Client.Resources;

namespace GARVOLIX_VSS.Utils.Generics
{
    /// <summary>
    /// Трехуровневый холдер: по первому ключу словарь значений по второму ключу. Замена уже
    /// хранимого значения разрешается конструктором.
    /// </summary>
    public class GenericComplexHolder<T1, T2, T3>
    {
        protected readonly Dictionary<T1, Dictionary<T2, T3>> _collection = new Dictionary<T1, Dictionary<T2, T3>>();

        private readonly bool _canReplace;

        public GenericComplexHolder(bool canReplace)
        {
            _canReplace = canReplace;
        }

        public void SetValue(T1 key1, T2 key2, T3 value)
        {
            Dictionary<T2, T3> inner;
            if (!_collection.TryGetValue(key1, out inner))
                _collection[key1] = inner = new Dictionary<T2, T3>();

            if (!_canReplace && inner.ContainsKey(key2))
                throw new InvalidOperationException(string.Format(GuiClientResource.HolderCannotReplaceValue, GetType()));

            inner[key2] = value;
        }

        /// <summary>
        /// Словарь по первому ключу, null если ключа нет.
        /// </summary>
        public Dictionary<T2, T3> GetValue(T1 key1)
        {
            Dictionary<T2, T3> inner;
            return _collection.TryGetValue(key1, out inner) ? inner : null;
        }
    }
}
