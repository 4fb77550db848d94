// Stand-in for the HostCoreServer framework, not the framework itself.

namespace torneTec.HostCoreServer.HWSystem.Frame
{
    /// <summary>
    ///     Describes the hardware behind a value.
    /// </summary>
    public interface IHardwareDescription
    {
    }
}
