namespace PushPlatform.Common.Util
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;

    // 自定义函数，按类型里的某个属性去重
    public class ComparintUtil<T> : IEqualityComparer<T> where T : class, new()
    {
        private string[] comparintFiledName = new string[] { };

        public ComparintUtil() { }

        public ComparintUtil(params string[] comparintFiledName)
        {
            this.comparintFiledName = comparintFiledName;
        }

        bool IEqualityComparer<T>.Equals(T x, T y)
        {
            if (x == null || y == null)
            {
                return x == y;
            }
            if (comparintFiledName.Length == 0)
            {
                return x.Equals(y);
            }
            else
            {
                var eq = true;

                Type xt = x.GetType();

                Type yt = y.GetType();

                foreach (string filedName in comparintFiledName)
                {
                    var xgett = xt.GetProperties()
                        .Where(p => p.Name.Equals(filedName))
                        .FirstOrDefault();

                    var ygett = yt.GetProperties()
                        .Where(p => p.Name.Equals(filedName))
                        .FirstOrDefault();

                    eq = eq && xgett != null
                        && ygett != null
                        && Convert.ToString(xgett.GetValue(x, null))
                        .Equals(Convert.ToString(ygett.GetValue(y, null)));
                }
                return eq;
            }
        }

        int IEqualityComparer<T>.GetHashCode(T obj)
        {
            return obj.ToString().GetHashCode();
        }
    }
}
