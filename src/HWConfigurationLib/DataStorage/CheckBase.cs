using torneTec.Common.MessageHandler;

namespace torneTec.HostCoreServer.HWSystem.DataStorage
{
    /// <summary>
    ///     The base of the checks held by an element of the consistent data model.
    /// </summary>
    public abstract class CheckBase : ICheck
    {
        /// <summary>
        ///     Initializes a check of <paramref name="element" /> whose message starts as <paramref name="message" />.
        /// </summary>
        protected CheckBase(IConsistentElement element, IMessage message)
        {
            Element = element;
            LastCheckMessage = message;
        }

        /// <summary>
        ///     Returns the element holding the check.
        /// </summary>
        public IConsistentElement Element { get; }

        /// <summary>
        ///     Returns the message of the last refused check.
        /// </summary>
        public IMessage LastCheckMessage { get; protected set; }

        /// <summary>
        ///     Checks the set in progress.
        /// </summary>
        public abstract CheckResultCode Check(IWorkingElement element);
    }
}
