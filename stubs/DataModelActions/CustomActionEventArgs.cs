// Stand-in for the HostCoreServer framework, not the framework itself.

namespace torneTec.HostCoreServer.DataModelActions
{
    /// <summary>
    ///     The base of action events that a data storage defines.
    /// </summary>
    public class CustomActionEventArgs : ActionEventArgs
    {
    }
}
