using torneTec.HostCoreServer.HWSystem.Frame;

namespace torneTec.HostCoreServer.HWSystem.DataStorage.Tests
{
    /// <summary>
    ///     A hardware description to hand to values.
    /// </summary>
    internal class TestDescription : IHardwareDescription
    {
    }
}
