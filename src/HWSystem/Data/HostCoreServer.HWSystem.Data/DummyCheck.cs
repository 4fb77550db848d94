/*
 * Turns the results of a set of validators into one check outcome. The constructor hands the
 * element to CheckBase with a null second argument and switches the element to default messages.
 * Check then runs every validator. If any result is invalid, it submits each error through the
 * message handler, stores the last submitted message as LastCheckMessage and returns Error;
 * otherwise it returns CheckOk. The element passed to Check is not used, because the validator
 * sequence given at construction decides the outcome.
 */
using System.Collections.Generic;
using torneTec.Common.MessageHandler;
using torneTec.HostCoreServer.HWSystem.Frame;
using torneTec.HostCoreServer.HWSystem.Messages;

namespace torneTec.HostCoreServer.HWSystem.DataStorage
{
  /// <summary>
  /// A check that runs all registered validators and reports their errors as check messages.
  /// </summary>
  internal class DummyCheck : CheckBase
  {
    /// <summary>
    /// Kept as the caller's sequence and enumerated again on every Check. EventBroker passes its
    /// live list, so validators added or removed later take part in existing checks.
    /// </summary>
    private IEnumerable<IValidator> validators;
    /// <summary>
    /// Shared instance put in place of a null validator result, so HasErrors and GetErrorMessage
    /// never meet a null entry.
    /// </summary>
    private static ValidationResult valid = new ValidationResult();

    /// <summary>
    /// Initializes a new instance of the <see cref="DummyCheck"/> class.
    /// </summary>
    internal DummyCheck(IConsistentElement element, IEnumerable<IValidator> validators)
      : base(element, null)
    {
      this.validators = validators;
      element.CheckMode = CheckMode.UseDefaultMessages;
    }

    /// <summary>
    /// Checks the specified element.
    /// </summary>
    /// <param name="element">The element.</param>
    /// <returns></returns>
    public override CheckResultCode Check(IWorkingElement element)
    {
      List<ValidationResult> results = RunChecks();
      if (HasErrors(results))
      {
        // LastCheckMessage is only written on failure, so a passing check leaves the previous
        // message in place.
        LastCheckMessage = GetErrorMessage(results);
      }

      return Convert(HasErrors(results));
    }

    private IMessage GetErrorMessage(IEnumerable<ValidationResult> results)
    {
      IMessage message = null;
      foreach (ValidationResult validationResult in results)
      {
        if (!validationResult.IsValid)
        {
          foreach (BaseMessage baseMessage in validationResult.Errors)
          {
            // Each error is submitted in turn, so all of them are reported, but only the value
            // returned for the last one is kept.
            message = MessageHandlerFactory.CreateMessageHandler(1, 1, "HWSystem").SubmitMessage(
              DefaultBaseMessage.Convert(baseMessage), null, null);
          }
        }
      }
      return message;
    }

    private List<ValidationResult> RunChecks()
    {
      List<ValidationResult> validationResults = new List<ValidationResult>();
      foreach (IValidator validator in validators)
      {
        ValidationResult result = validator.Check();
        if (result == null)
          result = valid;

        validationResults.Add(result);
      }
      return validationResults;
    }

    private static bool HasErrors(IEnumerable<ValidationResult> results)
    {
      bool error = false;
      foreach (ValidationResult validationResult in results)
      {
        if (!validationResult.IsValid)
          error = true;
      }
      return error;
    }

    private static CheckResultCode Convert(bool error)
    {
      CheckResultCode result = CheckResultCode.CheckOk;
      if (error)
        result = CheckResultCode.Error;
      return result;
    }
  }
}
