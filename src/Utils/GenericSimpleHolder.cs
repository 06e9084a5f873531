using System;
using System.Collections.Generic;
using GUI.Client.Resources;

namespace GARVOLIX_VSS.Utils.Generics
{
    /// <summary>
    /// Холдер значений по ключу. Замена уже хранимого значения разрешается конструктором.
    /// </summary>
    public class GenericSimpleHolder<TKey, TValue>
    {
        protected readonly Dictionary<TKey, TValue> _collection = new Dictionary<TKey, TValue>();

        private readonly bool _canReplace;

        public GenericSimpleHolder(bool canReplace)
        {
            _canReplace = canReplace;
        }

        public void SetValue(TKey key, TValue value)
        {
            if (!_canReplace && _collection.ContainsKey(key))
                throw new InvalidOperationException(string.Format(GuiClientResource.HolderCannotReplaceValue, GetType()));

            _collection[key] = value;
        }

        /// <summary>
        /// Значение по ключу, default если ключа нет.
        /// </summary>
        public TValue GetValue(TKey key)
        {
            TValue value;
            return _collection.TryGetValue(key, out value) ? value : default(TValue);
        }
    }
}
