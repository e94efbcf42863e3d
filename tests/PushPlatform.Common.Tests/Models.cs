/*
 * Plain models for the mapping, object and JSON tests. Patient mixes value, nullable, string, int
 * and nested reference properties, so conversions and deep copies can be checked. PatientView and
 * PatientPush reuse some of its property names with different types.
 */
namespace PushPlatform.Common.Tests
{
    using System;
    using PushPlatform.Common.Enumerate;

    [Serializable]
    public class Patient
    {
        public string Name { get; set; }
        public int Age { get; set; }
        public int? Weight { get; set; }
        public DateTime? Birthday { get; set; }
        public bool Active { get; set; }
        public decimal Fee { get; set; }
        public string CreateTime { get; set; }
        public Address Home { get; set; }
        public int Target { get; set; }
    }

    [Serializable]
    public class Address
    {
        public string City { get; set; }
    }

    public class PatientView
    {
        public string Name { get; set; }
        public string Age { get; set; }
        public int? Weight { get; set; }
        public string Note { get; set; }
    }

    public class PatientPush
    {
        public int Weight { get; set; }
        public PushTarget Target { get; set; }
    }
}
