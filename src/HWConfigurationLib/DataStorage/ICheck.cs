using torneTec.Common.MessageHandler;

namespace torneTec.HostCoreServer.HWSystem.DataStorage
{
    /// <summary>
    ///     A check that runs on each set of a value at or below the element holding it.
    /// </summary>
    public interface ICheck
    {
        /// <summary>
        ///     Checks the set in progress.
        /// </summary>
        CheckResultCode Check(IWorkingElement element);

        /// <summary>
        ///     Returns the message of the last refused check.
        /// </summary>
        IMessage LastCheckMessage { get; }
    }
}
