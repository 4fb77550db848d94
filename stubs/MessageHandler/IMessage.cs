// Stand-in for the HostCoreServer framework, not the framework itself.

namespace torneTec.Common.MessageHandler
{
    /// <summary>
    ///     A message for the user.
    /// </summary>
    public interface IMessage
    {
        /// <summary>
        ///     The text of the message.
        /// </summary>
        string Text { get; }
    }
}
