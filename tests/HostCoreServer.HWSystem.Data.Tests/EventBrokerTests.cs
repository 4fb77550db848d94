using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using torneTec.HostCoreServer.HWSystem.Frame;
using Xunit;

namespace torneTec.HostCoreServer.HWSystem.DataStorage.Tests
{
    /// <summary>
    ///     Notifying receivers and running validators through the EventBroker.
    /// </summary>
    public class EventBrokerTests
    {
        /// <summary>
        /// Roots come from the registered creator, so the casts to DataValue and Node below see the
        /// data storage's own types.
        /// </summary>
        private readonly INode drive = NodeTests.CreateRoot("Drive");
        private readonly INode pump = NodeTests.CreateRoot("Pump");
        private readonly EventBroker broker;
        private readonly List<string> told = new List<string>();

        /// <summary>
        ///     A topology of a drive and a pump, each with a configured speed and a measured temperature.
        /// </summary>
        public EventBrokerTests()
        {
            var topology = new Topology();
            foreach (var node in new[] {drive, pump})
            {
                // Speed is configured (readOnly false) and Temperature is measured; only the
                // configured one reaches the validator in the rollback test.
                node.AddValue(@"Motor\Speed", 1500, "rpm", false);
                node.AddValue(@"Motor\Temperature", 40.0, "degC");
                topology.Add(new HardwareObject(node));
            }

            broker = new EventBroker(topology);
        }

        /// <summary>
        ///     A receiver is told once per set with the changed value, until it is unregistered.
        /// </summary>
        [Fact]
        public void Notify_TellsReceiverOncePerSetUntilUnregistered()
        {
            broker.Register(Receiver);

            drive.GetValue(@"Motor\Speed").SetValue(2000);
            drive.GetValue(@"Motor\Temperature").SetValue(45.5);
            // One entry per SetValue: each set tells the receiver about just the value it changed.
            Assert.Equal(new[] {@"Motor\Speed=2000", @"Motor\Temperature=45.5"}, told);

            broker.Unregister(Receiver);
            drive.GetValue(@"Motor\Speed").SetValue(2500);
            // Still 2: the set to 2500 after Unregister adds nothing.
            Assert.Equal(2, told.Count);
        }

        /// <summary>
        ///     A measured value set to an equal value tells nobody; set to null it tells.
        /// </summary>
        [Fact]
        public void Notify_EqualMeasuredValueTellsNobody()
        {
            broker.Register(Receiver);

            // 40.0 equals the stored 40.0, so nothing is told; null differs and prints as an empty
            // string after "=".
            drive.GetValue(@"Motor\Temperature").SetValue(40.0);
            Assert.Empty(told);
            drive.GetValue(@"Motor\Temperature").SetValue(null);
            Assert.Equal(new[] {@"Motor\Temperature="}, told);
        }

        /// <summary>
        ///     A value constraint and a hardware-object constraint each limit what their receiver is told.
        /// </summary>
        [Fact]
        public void Notify_ConstraintsLimitWhatIsTold()
        {
            var speeds = new List<string>();
            var ofPump = new List<string>();
            broker.Register(e => speeds.AddRange(Describe(e)), new TestConstraint(value => ((IValue) value).Name == "Speed"));
            // A null value constraint limits nothing here; only the hardware object decides.
            broker.Register(e => ofPump.AddRange(Describe(e)), null, new TestConstraint(hw => ((IHardwareObject) hw).Properties == pump));

            drive.GetValue(@"Motor\Speed").SetValue(2000);
            drive.GetValue(@"Motor\Temperature").SetValue(45.5);
            pump.GetValue(@"Motor\Speed").SetValue(1000);
            pump.GetValue(@"Motor\Temperature").SetValue(30.0);

            Assert.Equal(new[] {@"Motor\Speed=2000", @"Motor\Speed=1000"}, speeds);
            // The double 30.0 prints as "30".
            Assert.Equal(new[] {@"Motor\Speed=1000", @"Motor\Temperature=30"}, ofPump);
        }

        /// <summary>
        ///     A refused set puts the old value back, tells nobody and leaves the submitted error as the
        ///     check's message; the next good set is told once; an unregistered validator no longer runs.
        /// </summary>
        [Fact]
        public void Validate_RefusedSetRollsBackUntilValidatorUnregistered()
        {
            var speed = drive.GetValue(@"Motor\Speed");
            // The set of 5000 must be refused and the set of 2000 accepted.
            var validator = new TestValidator(() => Convert.ToInt32(speed.Value) > 3000);
            broker.Register(validator);
            broker.Register(Receiver);

            var error = new StringWriter();
            var standardError = Console.Error;
            // The stub handler writes "source: text" to standard error, so the refusal is read
            // from this writer.
            Console.SetError(error);
            try
            {
                speed.SetValue(5000);
            }
            finally
            {
                // Restored in finally so a throwing set cannot leave other tests writing into this
                // writer.
                Console.SetError(standardError);
            }

            Assert.Equal(1500, speed.Value);
            Assert.Empty(told);
            Assert.Equal("HWSystem: refused", error.ToString().Trim());
            // The broker placed exactly one check on the drive's root; Single fails if there are
            // none or several.
            Assert.Equal("refused", ((Node) drive).ConsistentNode.Checks.Single().LastCheckMessage.Text);

            speed.SetValue(2000);
            drive.GetValue(@"Motor\Temperature").SetValue(45.5);
            Assert.Equal(new[] {@"Motor\Speed=2000", @"Motor\Temperature=45.5"}, told);
            // 2 runs: 5000 and 2000; the measured Temperature set does not run the validator.
            Assert.Equal(2, validator.Runs);

            broker.Unregister(validator);
            speed.SetValue(5000);
            Assert.Equal(5000, speed.Value);
            // Once unregistered, the validator is not run, so 5000 stays and Runs stays 2.
            Assert.Equal(2, validator.Runs);
        }

        private void Receiver(ValuesModifiedEventArgs e)
        {
            told.AddRange(Describe(e));
        }

        private static IEnumerable<string> Describe(ValuesModifiedEventArgs e)
        {
            // Path is relative to the root, e.g. "Motor\Speed" without "Drive".
            return e.Values.Select(value => ((DataValue) value).Path + "=" + value.Value);
        }
    }
}
