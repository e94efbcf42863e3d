/*
 * Reflection and serialization helpers for copying, setting, reading and URL-encoding the public
 * properties of arbitrary objects. Clone makes a deep copy through a binary serialization round
 * trip in memory. CopyProperties and SetPropertyValue write properties by name; SetPropertyValue
 * first converts the value to the property's numeric, date or boolean type. GetCoreType reduces
 * Nullable<T> to T, using IsNullable to decide.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Reflection;
using System.Web;

namespace PushPlatform.Common.Util
{
    public static class ObjectHelper
    {
        /// <summary>
        /// Every object in the graph must be serializable by BinaryFormatter, or Serialize throws;
        /// deserializing builds new objects, so the copy does not share them with the original.
        /// </summary>
        public static object Clone(this object obj) {
            //1、序列化 
            MemoryStream stream = new MemoryStream();
            BinaryFormatter formatter = new BinaryFormatter();
            formatter.Serialize(stream, obj);
            //最好把stream的位置设置一下，不然 反序列化的时候会抛出 试图加载格式不正确的程序 的相关异常 
            stream.Position = 0;
            //2、反序列化 
            return formatter.Deserialize(stream);
        }

        /// <summary>
        /// 实体相同名称的属性值的拷贝
        /// </summary>
        /// <param name="sourceObj"></param>
        /// <param name="targetObj"></param>
        public static void CopyProperties(object sourceObj, object targetObj,List<string> excludeProperties = null)
        {
            // Only public instance properties of the source are read. Each is matched by name to a
            // target property, and the value is assigned without conversion, so the two property
            // types must be compatible or SetValue throws.
            var fromProperties = sourceObj.GetType().GetProperties();
            if (fromProperties != null && fromProperties.Length > 0)
            {
                foreach (var oprop in fromProperties)
                {
                    var propname = oprop.Name;
                    // Exclusion uses List.Contains, so names must match exactly, including case.
                    if (excludeProperties != null && excludeProperties.Contains(propname))
                    {
                        continue;
                    }
                    PropertyInfo targetProp = targetObj.GetType().GetProperty(propname);
                    if (targetProp != null && targetProp.CanWrite)//表示可写
                    {
                        targetProp.SetValue(targetObj, oprop.GetValue(sourceObj, null), null);
                    }
                }
            }
        }

        /// <summary>
        /// 设置对象属性值，放弃异常处理
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="propertyName">属性名</param>
        /// <param name="value">属性值</param>
        public static void SetPropertyValue(object obj, string propertyName, object value)
        {
            var property = obj.GetType().GetProperty(propertyName);
            if (property != null && property.CanWrite)
            {
                // A null value leaves the property untouched rather than clearing it.
                if (value != null)
                {
                    object _value = value;
                    var propType = property.PropertyType;
                    // Each branch converts through Convert, so a value of another type or a
                    // numeric string fits the property; for example, "12" set on an int property
                    // becomes 12. A value that cannot be converted throws, because only the date
                    // and boolean branches catch.
                    if (propType == typeof(decimal?) || propType == typeof(decimal))
                    {
                        _value = Convert.ToDecimal(_value);
                    }
                    else if (propType == typeof(long?) || propType == typeof(long))
                    {
                        _value = Convert.ToInt64(_value);
                    }
                    else if (propType == typeof(double?) || propType == typeof(double))
                    {
                        _value = Convert.ToDouble(_value);
                    }
                    else if (propType == typeof(int?) || propType == typeof(int))
                    {
                        _value = Convert.ToInt32(_value);
                    }
                    else if (propType == typeof(short?) || propType == typeof(short))
                    {
                        _value = Convert.ToInt16(_value);
                    }
                    else if (propType == typeof(DateTime?) || propType == typeof(DateTime))
                    {
                        try
                        {
                            _value = Convert.ToDateTime(_value);
                        }
                        catch
                        {
                            // An unparsable date becomes null, which clears a DateTime? property.
                            _value = null;
                        }
                    }
                    else if (propType == typeof(bool?) || propType == typeof(bool))
                    {
                        try
                        {
                            _value = Convert.ToBoolean(_value);
                        }
                        catch
                        {
                            _value = null;
                        }
                    }
                    // Types not listed, such as string, are assigned as given.
                    property.SetValue(obj, _value, null);
                }
            }
        }

        public static void PropertiesUrlEncode(object obj) {
            PropertyInfo[] properties = obj.GetType().GetProperties();
            foreach (var v in properties) {
                if (v.PropertyType == typeof(string))
                {
                    string value = (string)v.GetValue(obj, null);
                    // UrlEncode turns spaces into + and other reserved characters into %XX of
                    // their UTF-8 bytes; for example, "a b&c" becomes "a+b%26c". Calling this
                    // twice encodes the % signs again.
                    v.SetValue(obj, System.Web.HttpUtility.UrlEncode(value,Encoding.UTF8), null);
                }
            }
        }

        public static void PropertiesUrlDecode(object obj) {
            PropertyInfo[] properties = obj.GetType().GetProperties();
            foreach (var v in properties)
            {
                if (v.PropertyType == typeof(string))
                {
                    string value = (string)v.GetValue(obj, null);
                    // Decoding reverses the encoding above, turning + back into a space and %XX
                    // sequences into UTF-8 characters.
                    v.SetValue(obj, System.Web.HttpUtility.UrlDecode(value, Encoding.UTF8), null);
                }
            }
        }

        //判断是否为可空类型
        private static bool IsNullable(Type t)
        {
            // True for any reference type and for Nullable<T>; false for plain value types such as
            // int.
            return !t.IsValueType || (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(Nullable<>));
        }

        //获取核心类型 
        public static Type GetCoreType(Type t)
        {
            // Examples: int? gives int, string gives string, int is returned unchanged, and null
            // passes through as null.
            if (t != null && IsNullable(t))
            {
                if (!t.IsValueType)
                {
                    return t;
                }
                else
                {
                    return Nullable.GetUnderlyingType(t);
                }
            }
            else
            {
                return t;
            }
        }

        /// <summary>
        /// 获取对象属性值
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        public static string GetPropertyValue(object obj, string propertyName)
        {
            var property = obj.GetType().GetProperty(propertyName);
            // A missing property and a null value both give an empty string. When the value is not
            // null, the getter runs twice.
            if (property != null && property.GetValue(obj) != null) { 
                return property.GetValue(obj).ToString();
            }
            return "";

        }
    }
}
