// Stand-in for the HostCoreServer framework, not the framework itself.

using System.Collections.Generic;
using torneTec.HostCoreServer.HWSystem.Messages;

namespace torneTec.HostCoreServer.HWSystem.Frame
{
    /// <summary>
    ///     The errors a validator found.
    /// </summary>
    public class ValidationResult
    {
        /// <summary>
        ///     The errors; a validator adds to them.
        /// </summary>
        public List<BaseMessage> Errors { get; } = new List<BaseMessage>();

        /// <summary>
        ///     True when there are no errors.
        /// </summary>
        public bool IsValid
        {
            get { return Errors.Count == 0; }
        }
    }
}
