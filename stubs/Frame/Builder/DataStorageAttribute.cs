// Stand-in for the HostCoreServer framework, not the framework itself.

using System;

namespace torneTec.HostCoreServer.HWSystem.Frame.Builder
{
    /// <summary>
    ///     Names the data storage that a node creator gives.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class DataStorageAttribute : Attribute
    {
        /// <summary>
        ///     Holds the name.
        /// </summary>
        public DataStorageAttribute(string name)
        {
            Name = name;
        }

        /// <summary>
        ///     The name of the data storage.
        /// </summary>
        public string Name { get; }
    }
}
