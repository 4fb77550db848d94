namespace torneTec.HostCoreServer.HWSystem.DataStorage
{
    /// <summary>
    ///     A node that records the version of its subtree and the migrater that upgrades it.
    /// </summary>
    public class ConsistentVersionNode : ConsistentNode
    {
        /// <summary>
        ///     Initializes an empty node of the given version.
        /// </summary>
        public ConsistentVersionNode(string name, int version, string migrater)
            : base(name)
        {
            Version = version;
            Migrater = migrater;
        }

        /// <summary>
        ///     Returns the version of the subtree.
        /// </summary>
        public int Version { get; }

        /// <summary>
        ///     Returns the migrater that upgrades the subtree.
        /// </summary>
        public string Migrater { get; }
    }
}
