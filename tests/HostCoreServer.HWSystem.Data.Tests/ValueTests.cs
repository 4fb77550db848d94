/*
 * Tests for updating, searching, cloning and iterating values, each run against the Drive tree
 * built in the constructor. xUnit creates a new instance per test, so every test starts from only
 * Motor\Speed (a ConsistentValue, from the bool form) and Motor\Temperature (a ReadOnlyValue).
 * Search patterns start with the root's name, but the Paths helper reports paths without it.
 */
using System.Collections.Generic;
using System.Linq;
using torneTec.HostCoreServer.HWSystem.Frame;
using Xunit;

namespace torneTec.HostCoreServer.HWSystem.DataStorage.Tests
{
    /// <summary>
    ///     Updating, searching, cloning and iterating values.
    /// </summary>
    public class ValueTests
    {
        /// <summary>
        /// The field initializer runs before the constructor body, so the root exists when the
        /// constructor adds values.
        /// </summary>
        private readonly INode root = NodeTests.CreateRoot("Drive");

        /// <summary>
        ///     A tree with a configured speed and a measured temperature under Motor.
        /// </summary>
        public ValueTests()
        {
            root.AddValue(@"Motor\Speed", 1500, "rpm", false);
            root.AddValue(@"Motor\Temperature", 40.0, "degC");
        }

        /// <summary>
        ///     The four AddOrUpdateValue forms change an existing value; SetValue changes it too.
        /// </summary>
        [Fact]
        public void Update_ChangesExistingValues()
        {
            var speed = root.GetValue(@"Motor\Speed");
            // An existing value is changed in place and the same instance is returned, so the
            // speed variable already reads 1800.
            Assert.Same(speed, root.AddOrUpdateValue(@"Motor\Speed", 1800, "rpm", false));
            Assert.Equal(1800, speed.Value);
            root.AddOrUpdateValue(@"Motor\Speed", 1900, false);
            Assert.Equal(1900, speed.Value);
            root.AddOrUpdateValue(@"Motor\Temperature", 41.0, "degC");
            // The form without a unit still updates a measured value.
            root.AddOrUpdateValue(@"Motor\Temperature", 42.0);
            Assert.Equal(42.0, root.GetValue(@"Motor\Temperature").Value);

            speed.SetValue(2000);
            Assert.Equal(2000, root.GetValue(@"Motor\Speed").Value);
        }

        /// <summary>
        ///     A missing value is added by each AddOrUpdateValue form, of the kind the form gives.
        /// </summary>
        [Fact]
        public void Update_AddsMissingValues()
        {
            // Each form creates the value and the Gear node on a path that does not exist yet.
            root.AddOrUpdateValue(@"Gear\Ratio", 3, true);
            root.AddOrUpdateValue(@"Gear\Torque", 12.0, "Nm", false);
            root.AddOrUpdateValue(@"Gear\Load", 0.5, "%");
            root.AddOrUpdateValue(@"Gear\Wear", 1);

            var values = root.GetNode("Gear").Values.Cast<IDataModelValue>().ToList();
            Assert.Equal(new[] {"Ratio", "Torque", "Load", "Wear"}, values.Select(v => v.Name));
            // The boxed values are compared with their types, so 3 stays an int and 12.0 stays a
            // double.
            Assert.Equal(new object[] {3, 12.0, 0.5, 1}, values.Select(v => v.Value));
            // Only the forms without a bool give a ReadOnlyValue; the value passed in the bool
            // forms does not change this.
            Assert.Equal(new[] {false, false, true, true}, values.Select(v => v.ConsistentValue is ReadOnlyValue));
        }

        /// <summary>
        ///     Wildcards over the paths from the root's name; null or empty finds all; later values are found too.
        /// </summary>
        [Fact]
        public void Search_MatchesWildcardsFromRootName()
        {
            root.AddValue(@"Gear\Ratio", 3, false);

            // * matches any value name under Drive\Motor.
            Assert.Equal(new[] {@"Motor\Speed", @"Motor\Temperature"}, Paths(root.GetValues(@"Drive\Motor\*")));
            Assert.Equal(new[] {@"Motor\Speed"}, Paths(root.GetValues(@"Drive\Motor\Spee?")));
            // ? stands for exactly one character and the whole name must match, so "Spe?" cannot
            // match the five-letter "Speed".
            Assert.Empty(root.GetValues(@"Drive\Motor\Spe?"));
            // Without the leading root name, the pattern matches nothing.
            Assert.Empty(root.GetValues(@"Motor\*"));
            // null finds every value in the tree: Speed, Temperature and Ratio.
            Assert.Equal(3, root.GetValues(null).Count);
            Assert.Equal(3, root.GetNode("Gear").GetValues(string.Empty).Count);

            var brake = NodeTests.CreateRoot("Brake");
            brake.AddValue("Pressure", 2.0, "bar");
            root.Add(brake);
            // *a* matches the node names Gear and Brake but not Motor; the attached root appears
            // under its own name.
            Assert.Equal(new[] {@"Gear\Ratio", @"Brake\Pressure"}, Paths(root.GetValues(@"Drive\*a*\*")));
            root.AddValue(@"Gear\Torque", 12.0, "Nm");
            // Torque is listed after Ratio and before Brake's value, so results follow the tree's
            // order, not the order in which values were added.
            Assert.Equal(new[] {@"Gear\Ratio", @"Gear\Torque", @"Brake\Pressure"}, Paths(root.GetValues(@"Drive\*a*\*")));
        }

        /// <summary>
        ///     The clone holds the same values with their properties and is independent of the original.
        /// </summary>
        [Fact]
        public void Clone_CopiesTreeIndependently()
        {
            var speed = (IDataModelValue) root.AddValue(@"Motor\Limit", 3000, "rpm", true);
            speed.ConsistentValue.Range = "0..3000";
            var description = new TestDescription();
            speed.HardwareDescription = description;

            // Clone is called on the concrete Node and returns object, hence the cast back to
            // INode.
            var clone = (INode) ((Node) root).Clone();
            var clonedLimit = (IDataModelValue) clone.GetValue(@"Motor\Limit");
            Assert.NotSame(speed, clonedLimit);
            Assert.IsType<ConsistentValue>(clonedLimit.ConsistentValue);
            Assert.Equal((3000, "rpm", true, "0..3000"),
                (clonedLimit.Value, clonedLimit.Unit, clonedLimit.ConsistentValue.ReadOnly, clonedLimit.ConsistentValue.Range));
            // The value objects are new, but the clone holds the same description instance.
            Assert.Same(description, clonedLimit.HardwareDescription);
            var clonedTemperature = (IDataModelValue) clone.GetValue(@"Motor\Temperature");
            // The kind of each value is kept: the measured temperature is still a ReadOnlyValue.
            Assert.IsType<ReadOnlyValue>(clonedTemperature.ConsistentValue);
            Assert.Equal((40.0, "degC"), (clonedTemperature.Value, clonedTemperature.Unit));

            clone.GetValue(@"Motor\Speed").SetValue(1000);
            clone.AddValue(@"Gear\Ratio", 3, false);
            // Setting a value and adding a node on the clone leave the original unchanged.
            Assert.Equal(1500, root.GetValue(@"Motor\Speed").Value);
            Assert.False(root.Contains("Gear"));
        }

        /// <summary>
        ///     Every value under a consistent node, at any depth.
        /// </summary>
        [Fact]
        public void Iterate_GivesValuesAtAnyDepth()
        {
            root.AddValue(@"Motor\Winding\Resistance", 0.4, "Ohm");
            root.AddValue("Mode", "auto", false);

            var values = new ConsistentValueIterator().CopyDataModelValues(((Node) root).ConsistentNode);
            // Resistance, two levels down under Winding, follows Motor's own values, and Mode at
            // the root comes last.
            Assert.Equal(new[] {"Speed", "Temperature", "Resistance", "Mode"}, values.Select(v => v.Name));
        }

        private static IEnumerable<string> Paths(IEnumerable<IValue> values)
        {
            // The cast is needed because Path is on DataValue, not on IValue.
            return values.Select(value => ((DataValue) value).Path);
        }
    }
}
