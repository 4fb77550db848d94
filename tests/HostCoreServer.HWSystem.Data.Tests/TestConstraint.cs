using System;
using torneTec.HostCoreServer.HWSystem.Frame;

namespace torneTec.HostCoreServer.HWSystem.DataStorage.Tests
{
    /// <summary>
    ///     A value or hardware-object constraint that selects what its predicate selects.
    /// </summary>
    internal class TestConstraint : IDataEventConstraint, IHardwareObjectConstraint
    {
        private readonly Func<object, bool> select;

        /// <summary>
        ///     Selects what <paramref name="select" /> selects.
        /// </summary>
        internal TestConstraint(Func<object, bool> select)
        {
            this.select = select;
        }

        /// <summary>
        ///     Tells whether the constraint is this one.
        /// </summary>
        public bool Match(IDataEventConstraint constraint)
        {
            // Equals is not overridden here, so a constraint matches only itself, never another
            // instance built from the same predicate.
            return Equals(constraint);
        }

        /// <summary>
        ///     Tells whether the value is selected.
        /// </summary>
        public bool Match(IValue value)
        {
            // One instance serves both interfaces, so the predicate gets values and hardware
            // objects alike as object.
            return select(value);
        }

        /// <summary>
        ///     Tells whether the constraint is this one.
        /// </summary>
        public bool Match(IHardwareObjectConstraint constraint)
        {
            return Equals(constraint);
        }

        /// <summary>
        ///     Tells whether the hardware object is selected.
        /// </summary>
        public bool Match(IHardwareObject value)
        {
            return select(value);
        }
    }
}
