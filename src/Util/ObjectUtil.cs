/*
 * Copies, compares and edits the state of arbitrary objects using binary serialization and
 * reflection. The two Clone overloads make deep copies by writing an object graph to a memory
 * stream and reading it back. CopyPropertys, SetPropertyValue, Equals and PropertysUrlDecode work
 * property by property, looking each one up by name through GetType. GetValue reads one field out
 * of a Json.NET JObject and falls back to a default when the field is absent. The methods share no
 * state and can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Web;
using Newtonsoft.Json.Linq;

namespace PushPlatform.Common.Util
{
    /// <summary>
    /// 这是一个类的工具类
    /// </summary>
    public static class ObjectUtil
    {
        /// <summary>
        /// 对象拷贝(原始对象和复制对象的每个字段完全一样)
        /// </summary>
        public static object Clone(this object obj)
        {
            // BinaryFormatter only writes types marked serializable, so a graph holding any other
            // type makes Serialize throw rather than return a partial copy.
            MemoryStream memoryStream = new MemoryStream();
            BinaryFormatter binaryFormatter = new BinaryFormatter();
            binaryFormatter.Serialize(memoryStream, obj);
            // Serialize leaves the stream positioned at its end, so it must be rewound or
            // Deserialize would find nothing to read.
            memoryStream.Position = 0;
            return binaryFormatter.Deserialize(memoryStream);
        }

        /// <summary>
        /// 对象扩展新方法：用于实体类的深拷贝
        /// </summary>
        /// <typeparam name="T">扩展对象的类型</typeparam>
        /// <param name="obj">扩展对象</param>
        /// <returns>返回深拷贝后对象</returns>
        public static T Clone<T>(this T obj)
        {
            // A call whose receiver has static type object binds to the non-generic overload
            // above, because it wins the tie with this one. Any other receiver binds here with T
            // inferred, so the caller needs no cast.
            using (Stream objectStream = new MemoryStream())
            {
                IFormatter formatter = new BinaryFormatter();
                formatter.Serialize(objectStream, obj);
                objectStream.Seek(0, SeekOrigin.Begin);
                return (T)formatter.Deserialize(objectStream);
            }
        }

        /// <summary>
        /// 复制属性值到另外一个对象中
        /// </summary>
        /// <param name="source">属性的来源(原始)</param>
        /// <param name="target">属性的复制(需要赋值的)</param>
        public static void CopyPropertys(object source, object target)
        {
            // Properties are matched by exact, case-sensitive name. A source property with no
            // counterpart on the target, or whose counterpart has no setter, is skipped. A
            // same-named target property of an incompatible type makes SetValue throw.
            Type type = source.GetType();
            PropertyInfo[] propertys = type.GetProperties();

            foreach (PropertyInfo pf in propertys)
            {
                String pname = pf.Name;
                PropertyInfo pfinfo = target.GetType().GetProperty(pname);

                if (pfinfo != null && pfinfo.CanWrite)
                {
                    // The value is passed straight through with no copy made here, so
                    // reference-typed properties can end up pointing at the same object.
                    pfinfo.SetValue(target, pf.GetValue(source, null), null);
                }
            }
        }
        /// <summary>
        /// Convert类型并set值
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="propertyName"></param>
        /// <param name="value"></param>
        public static void SetPropertyValue(object obj, string propertyName, object value)
        {
            // An unknown property name is silently ignored, and the name match is case-sensitive.
            PropertyInfo property = obj.GetType().GetProperty(propertyName);
            if (property != null)
            {
                object convertValue = value;

                var t = property.PropertyType;
                // Each numeric branch converts through Convert, which parses strings and rounds
                // fractions to even. For an int property, "12" becomes 12 and 12.5 becomes 12. A
                // null value becomes 0 even when the property is nullable.
                if (t == typeof(decimal) || t == typeof(decimal?))
                {
                    convertValue = Convert.ToDecimal(convertValue);
                }
                else if (t == typeof(long) || t == typeof(long?))
                {
                    convertValue = Convert.ToInt64(convertValue);
                }
                else if (t == typeof(double) || t == typeof(double?))
                {
                    convertValue = Convert.ToDouble(convertValue);
                }
                else if (t == typeof(int) || t == typeof(int?))
                {
                    convertValue = Convert.ToInt32(convertValue);
                }
                else if (t == typeof(short) || t == typeof(short?))
                {
                    convertValue = Convert.ToInt16(convertValue);
                }

                else if (t == typeof(DateTime) || t == typeof(DateTime?))
                {
                    // Unparseable input leaves the property null instead of throwing. A null
                    // value, however, converts to DateTime.MinValue rather than null.
                    try
                    {
                        convertValue = Convert.ToDateTime(convertValue);
                    }
                    catch
                    {
                        convertValue = null;
                    }
                }

                // Values for types outside the branches above, such as string or bool, are set
                // unconverted, so a value of the wrong type makes SetValue throw.
                property.SetValue(obj, convertValue, null);

            }
        }

        /// <summary>
        /// 比较两个实体类是否完全相等
        /// </summary>
        /// <param name="obj1">实体类1</param>
        /// <param name="obj2">实体类2</param>
        /// <returns></returns>
        public static bool Equals(object obj1, object obj2)
        {
            //如果对象为null则返回false
            if (obj1 == null || obj2 == null)
            {
                // Unlike object.Equals, two nulls compare as unequal here.
                return false;
            }

            //类型不相等则直接返回false
            if (!obj1.GetType().Equals(obj2.GetType()))
            {
                return false;
            }
            //获取到实体类的所有属性
            PropertyInfo[] propertyInfos = obj1.GetType().GetProperties();

            //A1.所有支持的严格相等类型，里面有没有涵盖的可以自行添加（洁癖的小伙伴可以自行精确类型）
            List<Type> typeArray = new List<Type>();
            // Only properties whose declared type is in this list are compared. Enums, nested
            // objects and collections are ignored, so two objects that differ only in those
            // compare equal.
            typeArray.Add(typeof(long));
            typeArray.Add(typeof(long?));
            typeArray.Add(typeof(bool));
            typeArray.Add(typeof(bool?));
            typeArray.Add(typeof(string));
            typeArray.Add(typeof(DateTime));
            typeArray.Add(typeof(DateTime?));
            typeArray.Add(typeof(decimal));
            typeArray.Add(typeof(decimal?));
            typeArray.Add(typeof(double));
            typeArray.Add(typeof(double?));
            typeArray.Add(typeof(int));
            typeArray.Add(typeof(int?));
            typeArray.Add(typeof(float));
            typeArray.Add(typeof(float?));
            typeArray.Add(typeof(short));
            typeArray.Add(typeof(short?));
            typeArray.Add(typeof(Guid));
            typeArray.Add(typeof(Guid?));


            //A2.循环所有的属性(按上面数组的类型过滤，也可以自己指定几种类型，看不习惯可以写for循环)
            foreach (PropertyInfo pi in propertyInfos)
            {
                //类型相等的话
                if (typeArray.Any(x => x == pi.PropertyType))
                {

                    // 过滤掉自身的指定属性，如Id，ModifiedBy（修改人）、CreatedBy（创建人）、ModifiedDate（修改时间）、CreatedDate（创建时间）等等
                    // 根据需求来过滤
                    if (pi.Name.ToLower() == "CreateTime".ToLower() ||
                        pi.Name.ToLower() == "UpdateTime".ToLower() ||
                        pi.Name.ToLower() == "UpdateUser".ToLower() ||
                        pi.Name.ToLower() == "CreateUser".ToLower()
                        )
                        continue;


                    var value1 = pi.GetValue(obj1, null);
                    var value2 = obj2.GetType().GetProperty(pi.Name).GetValue(obj2, null);

                    //都为null返回true
                    if (value1 == null && value2 == null)
                    {
                        continue;
                    }
                    // Boxed values compare with their own Equals, so strings match ordinally and
                    // case-sensitively. When just one side is null, the branch below returns false
                    // because Equals(null) is false.
                    if (value1 != null)
                    {
                        //不相等返回false
                        if (!value1.Equals(value2))
                        {
                            return false;
                        }
                    }
                    else if (value2 != null)
                    {
                        //不相等返回false
                        if (!value2.Equals(value1))
                        {
                            return false;
                        }
                    }

                }
            }
            //A3.上面循环中都没有返回false 则对象相等
            return true;

        }
        /// <summary>
        /// 解码url
        /// </summary>
        /// <param name="obj"></param>
        public static void PropertysUrlDecode(object obj)
        {
            PropertyInfo[] propertys = obj.GetType().GetProperties();
            //解码
            foreach (PropertyInfo pf in propertys)
            {
                // Every public string property is read and written back decoded, so '+' becomes a
                // space and %-escapes are expanded. A get-only string property makes SetValue
                // throw. Calling this twice decodes twice, turning %2541 into A.
                if (pf.PropertyType == typeof(string))
                {
                    string temString = (string)pf.GetValue(obj, null);
                    pf.SetValue(obj, HttpUtility.UrlDecode(temString), null);
                }
            }
        }

        public static T GetValue<T>(this JObject jObject, string paramterName)
        {
            JToken jtoken = null;
            // The name must match exactly. An absent field yields default(T), so a missing number
            // and a stored 0 look the same to the caller.
            if (jObject.TryGetValue(paramterName, out jtoken))
            {
                return jtoken.Value<T>();
            }
            else
            {
                return default(T);
            }
        }

    }
}
