/*
 * Checks the reflection helpers in ObjectHelper and ObjectUtil against Patient. The helpers make
 * deep clones, copy properties with exclusions, set properties from loosely typed values with
 * conversion, and read properties back as strings. They also compare objects by their simple
 * properties and URL-encode or decode every string property in place. Several tests run both
 * classes to pin down where their conversions differ, such as a null set into a nullable int.
 */
namespace PushPlatform.Common.Tests
{
    using System;
    using System.Collections.Generic;
    using PushPlatform.Common.Util;
    using Xunit;

    public class ObjectTests
    {
        [Fact]
        public void CloneCopiesTheWholeGraph()
        {
            var patient = new Patient { Name = "Li", Home = new Address { City = "Beijing" } };
            var copy = (Patient)ObjectHelper.Clone(patient);
            var typed = ObjectUtil.Clone<Patient>(patient);
            var untyped = (Patient)ObjectUtil.Clone((object)patient);
            // Each of the three clones must hold its own Address, so the nested object was copied
            // rather than shared.
            foreach (var c in new[] { copy, typed, untyped })
            {
                Assert.Equal("Beijing", c.Home.City);
                Assert.NotSame(patient.Home, c.Home);
            }
        }

        [Fact]
        public void CopyPropertiesSkipsExclusions()
        {
            var target = new Patient { Name = "old", Weight = 1 };
            // Name is in the exclusion list, so it keeps "old" while Weight is overwritten with
            // 70.
            ObjectHelper.CopyProperties(new Patient { Name = "Li", Weight = 70 }, target, new List<string> { "Name" });
            Assert.Equal("old", target.Name);
            Assert.Equal(70, target.Weight);

            var copy = new Patient();
            ObjectUtil.CopyPropertys(new Patient { Name = "Li", Age = 40 }, copy);
            Assert.Equal("Li", copy.Name);
            Assert.Equal(40, copy.Age);
        }

        [Fact]
        public void ObjectHelperSetPropertyValueConverts()
        {
            var p = new Patient { Name = "Li" };
            ObjectHelper.SetPropertyValue(p, "Age", "41");
            ObjectHelper.SetPropertyValue(p, "Fee", 2.5);
            // The double 70.5 ends up as 70 in the int? Weight, so the value is converted to the
            // underlying int rather than rejected.
            ObjectHelper.SetPropertyValue(p, "Weight", 70.5);
            ObjectHelper.SetPropertyValue(p, "Birthday", "2020-01-02");
            ObjectHelper.SetPropertyValue(p, "Active", "true");
            // Setting null leaves Name at "Li", so ObjectHelper ignores a null value instead of
            // assigning it.
            ObjectHelper.SetPropertyValue(p, "Name", null);
            // An unknown property name is skipped without an exception.
            ObjectHelper.SetPropertyValue(p, "Missing", 1);
            Assert.Equal(41, p.Age);
            Assert.Equal(2.5m, p.Fee);
            Assert.Equal(70, p.Weight);
            Assert.Equal(new DateTime(2020, 1, 2), p.Birthday);
            Assert.True(p.Active);
            Assert.Equal("Li", p.Name);

            // An unparsable date clears Birthday to null and "1" is not read as true, yet an
            // unparsable int throws FormatException, so failure handling depends on the target
            // type.
            ObjectHelper.SetPropertyValue(p, "Birthday", "abc");
            ObjectHelper.SetPropertyValue(p, "Active", "1");
            Assert.Null(p.Birthday);
            Assert.False(p.Active);
            Assert.Throws<FormatException>(() => ObjectHelper.SetPropertyValue(p, "Age", "x"));
        }

        [Fact]
        public void ObjectUtilSetPropertyValueConverts()
        {
            var p = new Patient { Birthday = DateTime.Now };
            ObjectUtil.SetPropertyValue(p, "Age", "41");
            // Weight starts null and becomes 0, so ObjectUtil turns a null into the underlying
            // type's default for a nullable int.
            ObjectUtil.SetPropertyValue(p, "Weight", null);
            ObjectUtil.SetPropertyValue(p, "Birthday", "abc");
            Assert.Equal(41, p.Age);
            Assert.Equal(0, p.Weight);
            Assert.Null(p.Birthday);
            Assert.Equal("41", ObjectHelper.GetPropertyValue(p, "Age"));
            // GetPropertyValue returns strings: a null property and an unknown name both read as
            // "".
            Assert.Equal("", ObjectHelper.GetPropertyValue(p, "Birthday"));
            Assert.Equal("", ObjectHelper.GetPropertyValue(p, "Missing"));
            // GetCoreType unwraps Nullable<T> to T and returns other types unchanged.
            Assert.Equal(typeof(int), ObjectHelper.GetCoreType(typeof(int?)));
            Assert.Equal(typeof(string), ObjectHelper.GetCoreType(typeof(string)));
        }

        [Fact]
        public void EqualsComparesSimplePropertiesOnly()
        {
            var a = new Patient { Name = "Li", Age = 40, CreateTime = "1", Home = new Address() };
            // The two objects differ in CreateTime and Home yet compare equal, so those properties
            // are left out of the comparison while Age is not.
            Assert.True(ObjectUtil.Equals(a, new Patient { Name = "Li", Age = 40, CreateTime = "2" }));
            Assert.False(ObjectUtil.Equals(a, new Patient { Name = "Li", Age = 41 }));
            Assert.False(ObjectUtil.Equals(a, new PatientView { Name = "Li" }));
            // Two nulls do not count as equal here.
            Assert.False(ObjectUtil.Equals(null, null));
        }

        [Fact]
        public void UrlEncodeAndDecodeEveryStringProperty()
        {
            var p = new Patient { Name = "a b&c", CreateTime = "甲" };
            // Encoding writes spaces as + and non-ASCII text as lower-case percent escapes of its
            // UTF-8 bytes, as the 甲 result shows.
            ObjectHelper.PropertiesUrlEncode(p);
            Assert.Equal("a+b%26c", p.Name);
            Assert.Equal("%e7%94%b2", p.CreateTime);
            ObjectHelper.PropertiesUrlDecode(p);
            Assert.Equal("a b&c", p.Name);
            // Encoding again and decoding through ObjectUtil's method shows that both decoders
            // restore the original text.
            ObjectHelper.PropertiesUrlEncode(p);
            ObjectUtil.PropertysUrlDecode(p);
            Assert.Equal("甲", p.CreateTime);
        }
    }
}
