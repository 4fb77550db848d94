// Stand-in for the HostCoreServer framework, not the framework itself.

namespace torneTec.HostCoreServer.HWSystem.Messages
{
    /// <summary>
    ///     A message of the HWSystem.
    /// </summary>
    public class BaseMessage
    {
        /// <summary>
        ///     Holds the text.
        /// </summary>
        public BaseMessage(string text)
        {
            Text = text;
        }

        /// <summary>
        ///     The text of the message.
        /// </summary>
        public string Text { get; }
    }
}
