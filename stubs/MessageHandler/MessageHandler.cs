// Stand-in for the HostCoreServer framework, not the framework itself.

using System;

namespace torneTec.Common.MessageHandler
{
    /// <summary>
    ///     Submits the messages of a source by writing them to standard error.
    /// </summary>
    public class MessageHandler
    {
        private readonly string source;

        /// <summary>
        ///     Holds the source.
        /// </summary>
        public MessageHandler(string source)
        {
            this.source = source;
        }

        /// <summary>
        ///     Writes "source: text" to standard error and returns the message.
        /// </summary>
        public IMessage SubmitMessage(IMessage message, object sender, object context)
        {
            Console.Error.WriteLine(source + ": " + message.Text);
            return message;
        }
    }
}
