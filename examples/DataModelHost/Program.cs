/*
 * Finds the type in the HostCoreServer.HWSystem.Data assembly whose DataStorageAttribute is named
 * "DataModel" and creates it as the node creator. It builds a "Drive" node with two motor values,
 * places it in a topology, and registers a console printer and a speed validator with an event
 * broker over that topology. It then sets the values and lists those matching a path pattern.
 */
using System;
using System.Linq;
using System.Reflection;
using torneTec.HostCoreServer.HWSystem.DataStorage;
using torneTec.HostCoreServer.HWSystem.Frame;
using torneTec.HostCoreServer.HWSystem.Frame.Builder;

namespace DataModelHost
{
    /// <summary>
    ///     Does the host's part: loads the DataModel storage, builds a drive's properties and watches them.
    /// </summary>
    internal static class Program
    {
        private static void Main()
        {
            // First throws when no loaded type carries the attribute name "DataModel".
            var creatorType = Assembly.Load("HostCoreServer.HWSystem.Data").GetTypes()
                .First(type => type.GetCustomAttribute<DataStorageAttribute>()?.Name == "DataModel");
            // The found type needs a public parameterless constructor and must implement
            // INodeCreator, or the cast fails.
            var creator = (INodeCreator) Activator.CreateInstance(creatorType);

            var drive = creator.CreateNode("Drive");
            drive.AddValue(@"Motor\Speed", 1500, "rpm", false);
            drive.AddValue(@"Motor\Temperature", 40.0, "degC");

            var topology = new Topology();
            topology.Add(new HardwareObject(drive));
            var broker = new EventBroker(topology);
            broker.Register(e =>
            {
                foreach (var value in e.Values)
                {
                    Console.WriteLine("changed: {0} = {1} {2}", ((DataValue) value).Path, value.Value, value.Unit);
                }
            });
            broker.Register(new SpeedLimitValidator(drive));

            var speed = drive.GetValue(@"Motor\Speed");
            // 2000 stays within the 3000 rpm limit of SpeedLimitValidator; 5000 exceeds it.
            speed.SetValue(2000);
            speed.SetValue(5000);
            Console.WriteLine("speed after the refused set: {0} {1}", speed.Value, speed.Unit);
            drive.GetValue(@"Motor\Temperature").SetValue(45.5);

            foreach (var value in drive.GetValues(@"Drive\Motor\*"))
            {
                Console.WriteLine("found: {0} = {1} {2}", ((DataValue) value).Path, value.Value, value.Unit);
            }
        }
    }
}
