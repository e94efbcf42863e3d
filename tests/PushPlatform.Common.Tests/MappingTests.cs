/*
 * Exercises DataBindCommon's mapping between the test models. Same-named properties are copied and
 * converted to the target's type, null sources give null results, and lists are mapped item by
 * item. PopulateEntityNull replaces null string properties with empty strings.
 */
namespace PushPlatform.Common.Tests
{
    using System.Collections.Generic;
    using LANTALIA.Common;
    using PushPlatform.Common.Enumerate;
    using Xunit;

    public class MappingTests
    {
        private readonly DataBindCommon bind = new DataBindCommon();

        [Fact]
        public void PopulateEntityFromOtherConvertsSameNamedProperties()
        {
            var view = bind.PopulateEntityFromOther<PatientView, Patient>(new Patient { Name = "Li", Age = 40, Weight = 70 });
            Assert.Equal("Li", view.Name);
            // Age is an int on Patient but a string on PatientView, so 40 arrives as "40"; Note
            // has no counterpart yet ends up empty rather than null.
            Assert.Equal("40", view.Age);
            Assert.Equal(70, view.Weight);
            Assert.Equal("", view.Note);
            Assert.Null(bind.PopulateEntityFromOther<PatientView, Patient>(null));

            // Weight is null on the source and an int on PatientPush, so it becomes 0; the int 2
            // is turned into the enum value PushTarget.患者.
            var push = bind.PopulateEntityFromOther<PatientPush, Patient>(new Patient { Target = 2 });
            Assert.Equal(0, push.Weight);
            Assert.Equal(PushTarget.患者, push.Target);
        }

        [Fact]
        public void PopulateListFromOtherMapsEachItem()
        {
            var views = bind.PopulateListFromOther<PatientView, Patient>(new List<Patient> { new Patient { Name = "Li" }, new Patient { Name = "Wang" } });
            Assert.Equal(new[] { "Li", "Wang" }, views.ConvertAll(v => v.Name));
            Assert.Null(bind.PopulateListFromOther<PatientView, Patient>(null));
        }

        [Fact]
        public void PopulateEntityNullFillsEmptyStrings()
        {
            var view = bind.PopulateEntityNull(new PatientView { Name = "Li" });
            Assert.Equal("Li", view.Name);
            Assert.Equal("", view.Age);
            // Only string properties are filled; the nullable int Weight stays null.
            Assert.Null(view.Weight);
        }
    }
}
