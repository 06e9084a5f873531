/*
 * Base for tree item data with type-aware equality. Two items match only when both are null, or
 * when they share a runtime type and EqualsTo accepts them. The nested comparer applies this rule
 * together with GetHashCodeDict for dictionaries. By default all instances of one type are equal
 * and hash by that type, so subclasses holding distinguishing data override both methods together.
 */
using System;
using System.Collections.Generic;

namespace GUI.Client
{
    public abstract class ItemData : IEquatable<ItemData>
    {
        public class EqualityComparer : IEqualityComparer<ItemData>
        {
            public bool Equals(ItemData x, ItemData y)
            {
                return CheckEquality(x, y);
            }


            public int GetHashCode(ItemData obj)
            {
                return obj.GetHashCodeDict();
            }
        }


        public static bool CheckEquality(ItemData n1, ItemData n2)
        {
            if (n1 == null)
                return n2 == null;

            if (n2 == null)
                return false;

            if (n1.GetType() != n2.GetType())
                return false;

            return n1.EqualsTo(n2);
        }


        public virtual bool EqualsTo(ItemData obj)
        {
            return true;
        }


        public virtual int GetHashCodeDict()
        {
            return GetType().GetHashCode();
        }


        public static EqualityComparer GetComparer()
        {
            return new EqualityComparer();
        }

        #region IEquatable<T>

        /// <summary>
        /// This is an explicit implementation, reachable only through an IEquatable&lt;ItemData&gt;
        /// reference; object.Equals is not overridden.
        /// </summary>
        bool IEquatable<ItemData>.Equals(ItemData other)
        {
            if (other == null)
                return false;

            if (GetType() != other.GetType())
                return false;

            return EqualsTo(other);
        }

        #endregion
    }
}
