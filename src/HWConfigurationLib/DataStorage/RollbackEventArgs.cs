using torneTec.HostCoreServer.DataModelActions;

namespace torneTec.HostCoreServer.HWSystem.DataStorage
{
    /// <summary>
    ///     Implements the standard <see cref="torneTec.HostCoreServer.DataModelActions.ActionEventArgs" /> class
    ///     adding no other features.
    /// </summary>
    public class RollbackEventArgs : CustomActionEventArgs
    {
    }
}
