// Stand-in for the HostCoreServer framework, not the framework itself.

using torneTec.Common.MessageHandler;

namespace torneTec.HostCoreServer.HWSystem.Messages
{
    /// <summary>
    ///     A HWSystem message that a message handler can submit.
    /// </summary>
    public class DefaultBaseMessage : BaseMessage, IMessage
    {
        /// <summary>
        ///     Holds the text.
        /// </summary>
        public DefaultBaseMessage(string text)
            : base(text)
        {
        }

        /// <summary>
        ///     Converts a message, keeping its text.
        /// </summary>
        public static DefaultBaseMessage Convert(BaseMessage message)
        {
            return new DefaultBaseMessage(message.Text);
        }
    }
}
