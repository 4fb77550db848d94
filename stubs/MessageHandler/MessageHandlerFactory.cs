// Stand-in for the HostCoreServer framework, not the framework itself.

namespace torneTec.Common.MessageHandler
{
    /// <summary>
    ///     Gives message handlers.
    /// </summary>
    public static class MessageHandlerFactory
    {
        /// <summary>
        ///     Gives a handler that submits messages from the source.
        /// </summary>
        public static MessageHandler CreateMessageHandler(int category, int level, string source)
        {
            return new MessageHandler(source);
        }
    }
}
