/*
 * Compares objects for operations such as Distinct, using the string form of the named properties,
 * or plain Equals when no names are given.
 */
namespace PushPlatform.Common.Util
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;

    // 自定义函数，按类型里的某个属性去重
    public class ComparintUtil<T> : IEqualityComparer<T> where T : class, new()
    {
        private string[] compareFieldNames = new string[] { };

        public ComparintUtil() { }

        public ComparintUtil(params string[] compareFieldNames)
        {
            this.compareFieldNames = compareFieldNames;
        }

        bool IEqualityComparer<T>.Equals(T x, T y)
        {
            if (x == null || y == null)
            {
                // Two nulls are equal; a null and a non-null are not.
                return x == y;
            }
            if (compareFieldNames.Length == 0)
            {
                return x.Equals(y);
            }
            else
            {
                var eq = true;

                Type xt = x.GetType();

                Type yt = y.GetType();

                foreach (string fieldName in compareFieldNames)
                {
                    // Properties are looked up on each object's runtime type on every call. If a
                    // name is missing on either object, the result is false, so a misspelled name
                    // makes no two objects equal.
                    var xProperty = xt.GetProperties()
                        .Where(p => p.Name.Equals(fieldName))
                        .FirstOrDefault();

                    var yProperty = yt.GetProperties()
                        .Where(p => p.Name.Equals(fieldName))
                        .FirstOrDefault();

                    // Comparing through Convert.ToString makes int 1 equal string "1", and makes a
                    // null value equal "".
                    eq = eq && xProperty != null
                        && yProperty != null
                        && Convert.ToString(xProperty.GetValue(x, null))
                        .Equals(Convert.ToString(yProperty.GetValue(y, null)));
                }
                return eq;
            }
        }

        int IEqualityComparer<T>.GetHashCode(T obj)
        {
            // The hash comes from ToString, not from the compared properties. If ToString differs
            // between objects that match on those properties, hash-based operations such as
            // Distinct will not merge them.
            return obj.ToString().GetHashCode();
        }
    }
}
