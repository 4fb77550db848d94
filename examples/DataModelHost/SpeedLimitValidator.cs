using System;
using torneTec.HostCoreServer.HWSystem.Frame;
using torneTec.HostCoreServer.HWSystem.Messages;

namespace DataModelHost
{
    /// <summary>
    ///     Refuses a motor speed over 3000 rpm.
    /// </summary>
    internal class SpeedLimitValidator : IValidator
    {
        private readonly INode properties;

        /// <summary>
        ///     Validates the speed under <paramref name="properties" />.
        /// </summary>
        internal SpeedLimitValidator(INode properties)
        {
            this.properties = properties;
        }

        /// <summary>
        ///     Gives an error when the speed is over 3000 rpm.
        /// </summary>
        public ValidationResult Check()
        {
            var result = new ValidationResult();
            var speed = Convert.ToInt32(properties.GetValue(@"Motor\Speed").Value);
            if (speed > 3000)
            {
                result.Errors.Add(new BaseMessage("speed " + speed + " rpm is over 3000 rpm"));
            }

            return result;
        }
    }
}
