// Stand-in for the HostCoreServer framework, not the framework itself.

namespace torneTec.HostCoreServer.HWSystem.Frame
{
    /// <summary>
    ///     A receiver of changed values.
    /// </summary>
    public delegate void ValuesEventDelegate(ValuesModifiedEventArgs e);
}
