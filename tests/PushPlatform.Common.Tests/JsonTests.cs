/*
 * Checks the JSON helpers: the ToJson and ToObject extensions round-trip an Address,
 * ToAnonymousObject fills the shape of a template object, JsonUtil writes DateTime values with a
 * default or a given pattern, and GetValue<T> reads a JObject key converted to T, falling back to
 * the default.
 */
namespace PushPlatform.Common.Tests
{
    using System;
    using Newtonsoft.Json.Linq;
    using PushPlatform.Common.Util;
    using Xunit;

    public class JsonTests
    {
        [Fact]
        public void JsonHelperRoundTrips()
        {
            string json = new Address { City = "Beijing" }.ToJson();
            Assert.Equal("{\"City\":\"Beijing\"}", json);
            Assert.Equal("Beijing", json.ToObject<Address>().City);
            // The anonymous object only supplies the type to deserialize into; its n = 0 is
            // replaced by the 3 from the JSON.
            Assert.Equal(3, "{\"n\":3}".ToAnonymousObject(new { n = 0 }).n);
        }

        [Fact]
        public void JsonUtilFormatsDates()
        {
            var visit = new { Day = new DateTime(2024, 3, 5, 14, 7, 9) };
            Assert.Equal("{\"Day\":\"2024-03-05 14:07:09\"}", JsonUtil.ConvertToJsonEx(visit));
            Assert.Equal("{\"Day\":\"2024/03/05\"}", JsonUtil.ConvertToJsonEx(visit, "yyyy/MM/dd"));
            Assert.Equal("Beijing", JsonUtil.ConvertToObject<Address>(JsonUtil.ConvertToJson(new Address { City = "Beijing" })).City);
        }

        [Fact]
        public void GetValueReadsAJObjectKeyOrDefault()
        {
            JObject obj = JObject.Parse("{\"age\":\"40\",\"name\":\"Li\"}");
            // age is stored as the string "40" but comes back as the int 40, so GetValue converts
            // the token rather than casting it.
            Assert.Equal(40, obj.GetValue<int>("age"));
            Assert.Equal("Li", obj.GetValue<string>("name"));
            // A missing key yields default(int), 0, instead of throwing.
            Assert.Equal(0, obj.GetValue<int>("missing"));
        }
    }
}
