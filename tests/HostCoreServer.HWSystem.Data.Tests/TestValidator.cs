using System;
using torneTec.HostCoreServer.HWSystem.Frame;
using torneTec.HostCoreServer.HWSystem.Messages;

namespace torneTec.HostCoreServer.HWSystem.DataStorage.Tests
{
    /// <summary>
    ///     A validator that refuses with a message while its predicate holds, and counts its runs.
    /// </summary>
    internal class TestValidator : IValidator
    {
        private readonly Func<bool> refuse;

        /// <summary>
        ///     Refuses while <paramref name="refuse" /> holds.
        /// </summary>
        internal TestValidator(Func<bool> refuse)
        {
            this.refuse = refuse;
        }

        /// <summary>
        ///     How often the validator ran.
        /// </summary>
        internal int Runs { get; private set; }

        /// <summary>
        ///     Gives the error "refused" while the predicate holds.
        /// </summary>
        public ValidationResult Check()
        {
            // Counted before the predicate runs, so passing runs are counted too and a test can
            // tell whether validation ran at all.
            Runs++;
            var result = new ValidationResult();
            // The predicate is read on every check, so one validator can refuse and later pass.
            if (refuse())
            {
                result.Errors.Add(new BaseMessage("refused"));
            }

            // An empty error list means the check passed.
            return result;
        }
    }
}
