/*
 * Tests for creating a root node, building nodes and values on backslash paths, and looking them
 * up again. CreateRoot is the shared entry point: ValueTests and EventBrokerTests also get their
 * roots from it. Each test builds its own root, so no state carries over between tests. The build
 * test shows which AddValue form gives which value kind: forms with a bool give a ConsistentValue,
 * forms without one give a ReadOnlyValue.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using torneTec.HostCoreServer.HWSystem.Frame;
using torneTec.HostCoreServer.HWSystem.Frame.Builder;
using Xunit;

namespace torneTec.HostCoreServer.HWSystem.DataStorage.Tests
{
    /// <summary>
    ///     Creating, building and looking up nodes and values.
    /// </summary>
    public class NodeTests
    {
        /// <summary>
        ///     Creates a root node as the host does: through the creator found by its DataModel attribute.
        /// </summary>
        internal static INode CreateRoot(string name)
        {
            // Single requires exactly one type in the loaded assembly to carry a
            // DataStorageAttribute named "DataModel"; finding none or two throws
            // InvalidOperationException. Types without the attribute give null through ?. and are
            // skipped.
            var creatorType = Assembly.Load("HostCoreServer.HWSystem.Data").GetTypes()
                .Single(type => type.GetCustomAttribute<DataStorageAttribute>()?.Name == "DataModel");
            // Activator.CreateInstance needs a public parameterless constructor on the found type,
            // and the cast fails unless the type implements INodeCreator.
            return ((INodeCreator) Activator.CreateInstance(creatorType)).CreateNode(name);
        }

        /// <summary>
        ///     The creator gives a named root node and wraps an existing consistent tree.
        /// </summary>
        [Fact]
        public void Create_GivesNamedRootAndWrapsConsistentTree()
        {
            // A fresh root has its name and nothing under it.
            var root = CreateRoot("Drive");
            Assert.Equal("Drive", root.Name);
            Assert.Empty(root.Nodes);
            Assert.Empty(root.Values);

            // This tree is built from consistent nodes and values directly, without going through
            // a data node.
            var tree = new ConsistentNode("Drive");
            var motor = new ConsistentNode("Motor");
            tree.Add(motor);
            motor.Add(new ConsistentValue("Speed", "rpm", true, false, 1500, null));
            // This CreateNode overload takes the consistent tree itself, and Assert.Same below
            // shows the wrapper keeps that same instance rather than a copy.
            var wrapped = (Node) new DataNodeCreator().CreateNode(tree);
            Assert.Same(tree, wrapped.ConsistentNode);
            Assert.Equal(1500, wrapped.GetValue(@"Motor\Speed").Value);
        }

        /// <summary>
        ///     Nodes on paths, the four AddValue forms, version nodes, and adding values and nodes.
        /// </summary>
        [Fact]
        public void Build_AddsNodesValuesAndVersionNodes()
        {
            var root = CreateRoot("Drive");
            // The intermediate node Gear is created on the way to Stage.
            var stage = root.AddNode(@"Gear\Stage");
            Assert.Equal("Stage", stage.Name);
            // Adding an existing path returns the node already there instead of a second one.
            Assert.Same(stage, root.AddNode(@"Gear\Stage"));

            // Without a unit the value's Unit is string.Empty, not null.
            var temperature = (IDataModelValue) root.AddValue(@"Motor\Temperature", 40.0);
            var current = (IDataModelValue) root.AddValue(@"Motor\Current", 2.5, "A");
            // The bool becomes ReadOnly on the ConsistentValue: true here and false for Mode.
            var speed = (IDataModelValue) root.AddValue(@"Motor\Speed", 1500, "rpm", true);
            var mode = (IDataModelValue) root.AddValue("Mode", "auto", false);
            Assert.IsType<ReadOnlyValue>(temperature.ConsistentValue);
            Assert.Equal(string.Empty, temperature.Unit);
            Assert.IsType<ReadOnlyValue>(current.ConsistentValue);
            Assert.Equal("A", current.Unit);
            Assert.IsType<ConsistentValue>(speed.ConsistentValue);
            Assert.True(speed.ConsistentValue.ReadOnly);
            Assert.Equal("rpm", speed.Unit);
            Assert.IsType<ConsistentValue>(mode.ConsistentValue);
            Assert.False(mode.ConsistentValue.ReadOnly);
            // Values under a node keep the order they were added in.
            Assert.Equal(new[] {"Temperature", "Current", "Speed"}, root.GetNode("Motor").Values.Select(v => v.Name));

            // The version number and the migrater name are stored on a ConsistentVersionNode.
            var firmware = (Node) root.AddVersionNode("Firmware", 3, "FirmwareMigrater");
            var versionNode = Assert.IsType<ConsistentVersionNode>(firmware.ConsistentNode);
            Assert.Equal(3, versionNode.Version);
            Assert.Equal("FirmwareMigrater", versionNode.Migrater);

            // Values and nodes built under another root can be attached here.
            var other = CreateRoot("Pump");
            var voltage = other.AddValue("Voltage", 24.0, "V");
            root.Add(voltage);
            root.Add(other.AddNode("Sensors"));
            Assert.Same(voltage, root.GetValue("Voltage"));
            // Firmware and Sensors follow the path-created nodes in insertion order; Voltage,
            // being a value, is not among the Nodes.
            Assert.Equal(new[] {"Gear", "Motor", "Firmware", "Sensors"}, root.Nodes.Select(n => n.Name));
        }

        /// <summary>
        ///     Nodes and values found by path, with their properties.
        /// </summary>
        [Fact]
        public void LookUp_FindsNodesAndValuesByPath()
        {
            var root = CreateRoot("Drive");
            var speed = root.AddValue(@"Motor\Speed", 1500, "rpm", false);
            var description = new TestDescription();
            speed.HardwareDescription = description;

            // Motor exists only because AddValue created it from the path.
            var motor = Assert.Single(root.Nodes);
            Assert.Same(motor, root.GetNode("Motor"));
            Assert.Same(speed, Assert.Single(motor.Values));
            var found = (DataValue) root.GetValue(@"Motor\Speed");
            // Path is relative to the root: it omits the root's own name "Drive".
            Assert.Equal(("Speed", "rpm", 1500, @"Motor\Speed"), (found.Name, found.Unit, found.Value, found.Path));
            Assert.Same(description, found.HardwareDescription);
            Assert.True(root.TryGetNode("Motor", out var node));
            Assert.Same(motor, node);
            Assert.True(root.TryGetValue(@"Motor\Speed", out var value));
            Assert.Same(speed, value);
            Assert.True(root.Contains(@"Motor\Speed"));
        }

        /// <summary>
        ///     A missing, empty or wrong-kind name throws on Get, and gives false and null on TryGet and Contains.
        /// </summary>
        [Fact]
        public void LookUp_MissingOrEmptyNameIsNotFound()
        {
            var root = CreateRoot("Drive");
            root.AddValue(@"Motor\Speed", 1500, "rpm", false);

            Assert.Throws<KeyNotFoundException>(() => root.GetNode("Gear"));
            Assert.Throws<KeyNotFoundException>(() => root.GetNode(string.Empty));
            Assert.Throws<KeyNotFoundException>(() => root.GetValue(@"Motor\Torque"));
            // "Motor" names a node, so GetValue treats it as not found.
            Assert.Throws<KeyNotFoundException>(() => root.GetValue("Motor"));
            // A null name throws KeyNotFoundException, the same as a missing name.
            Assert.Throws<KeyNotFoundException>(() => root.GetValue(null));
            // A path that ends at a value is not a node, so the out variable is null.
            Assert.False(root.TryGetNode(@"Motor\Speed", out var node));
            Assert.Null(node);
            Assert.False(root.TryGetValue(@"Gear\Speed", out var value));
            Assert.Null(value);
            // A path that continues past a value matches nothing.
            Assert.False(root.Contains(@"Motor\Speed\Unit"));
        }
    }
}
