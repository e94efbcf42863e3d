/*
 * Builds or updates objects through reflection over public properties. PopulateEntityFromOther
 * creates a new T and copies in each source property whose name matches one on T, converting where
 * needed. PopulateListFromOther runs that method once per list element. PopulateEntityNull changes
 * the passed object itself, setting its null string properties to empty strings.
 */
namespace LANTALIA.Common
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;

    public class DataBindCommon
    {
        /// <summary>
        /// 给予目标T类对象合并另外一个类型的对象中相同名称的属性
        /// </summary>
        /// <typeparam name="T">目标类对象</typeparam>
        /// <typeparam name="C">临时类对象</typeparam>
        /// <param name="source">数据源影响（影响临时类对象 C)</param>
        /// <returns></returns>
        public T PopulateEntityFromOther<T, C>(C source)
            where T : new()
        {
            if (null == source)
            {
                // For a reference type T, default(T) is null, so callers get null back rather than
                // an empty object.
                return default(T);
            }

            T entity = new T();

            Type entityType = typeof(T);

            Type sourceType = typeof(C);

            PropertyInfo[] entityProperties = entityType.GetProperties();

            PropertyInfo[] sourceProperties = sourceType.GetProperties();

            // For each target property, the inner loop looks for the first source property with
            // exactly the same name; the match is case-sensitive. The work grows as target count
            // times source count.
            foreach (PropertyInfo te in entityProperties)
            {
                foreach (PropertyInfo pp in sourceProperties)
                {
                    if (pp.Name == te.Name)
                    {
                        object value = pp.GetValue(source, null);
                        // The CLR name of a nullable value type is "Nullable`1", so such
                        // properties get the raw source value, including null, without conversion.
                        if (te.PropertyType.Name.Contains("Nullable"))
                        {
                            te.SetValue(entity, value);
                        }
                        else if (value != null)
                        {
                            // An enum target needs an integral or enum value for Enum.ToObject.
                            // Other types use Convert.ChangeType, which throws if it cannot
                            // convert, e.g. "abc" into an int property. A null value is skipped,
                            // so the property keeps its default.
                            te.SetValue(
                                entity,
                                te.PropertyType.IsEnum
                                    ? Enum.ToObject(te.PropertyType, value)
                                    : Convert.ChangeType(value, te.PropertyType),
                                null);
                        }
                        // Only the first name match is used.
                        break;
                    }
                }

                //给属性为空的值赋值
                if (te.GetValue(entity) == null)
                {
                    // This runs even when no source property matched. A lowercased type name
                    // containing "string" (System.String) turns null into "".
                    if (te.PropertyType.Name.ToLower().Contains("string"))
                    {
                        te.SetValue(entity, "");
                    }
                }
            }
            return entity;
        }

        /// <summary>
        /// 给予目标泛型集合T合并另外一个泛型集合中相同名称的属性
        /// </summary>
        /// <typeparam name="T">目标泛型集合类型</typeparam>
        /// <typeparam name="C">源泛型集合类型</typeparam>
        /// <param name="sourceList"></param>
        /// <returns></returns>
        public List<T> PopulateListFromOther<T, C>(List<C> sourceList)
            where T : new()
        {
            if (null == sourceList)
            {
                // A null list gives null, not an empty list. A null element gives a default(T)
                // entry, so the output count always equals the input count.
                return null;
            }

            List<T> targetList = new List<T>();
            foreach (var item in sourceList)
            {
                targetList.Add(PopulateEntityFromOther<T, C>(item));
            }
            return targetList;
        }

        public T PopulateEntityNull<T>(T source)
            where T : new()
        {
            if (null == source)
            {
                return default(T);
            }
         
            Type entityType = typeof(T);

            PropertyInfo[] entityProperties = entityType.GetProperties();

            //给属性为空的值赋值
            foreach (PropertyInfo te in entityProperties)
            {
                if (te.GetValue(source) == null)
                {
                    if (te.PropertyType.Name.ToLower().Contains("string"))
                    {
                        te.SetValue(source, "");
                    }
                }
            }
            // This is the same reference that was passed in, now with its null string properties
            // set to "".
            return source;
        }
    }
}
