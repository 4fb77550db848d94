/*
 * Routes value-change notifications from hardware objects to subscribed delegates and collects
 * validators for checks. Init builds one SubEventBroker per hardware object taken from the
 * topology and passes this broker to each one. FireModifiedEvent takes a hardware object and its
 * changed values. Each subscription whose hardware-object constraint matches receives only the
 * values that pass its data-event constraint, and subscriptions are served in registration order.
 * CreateCheck shares the broker's validator list with every check it creates.
 */
using System;
using System.Collections.Generic;
using torneTec.HostCoreServer.HWSystem.Frame;

namespace torneTec.HostCoreServer.HWSystem.DataStorage
{
  /// <summary>
  /// Handles the value event subscriptions and notifications.
  /// </summary>
  public class EventBroker : IDataEventBroker
  {
    /// <summary>
    /// One subscription: a receiver together with its hardware-object filter and its data-event
    /// filter.
    /// </summary>
    private class ConstraintElement
    {
      public readonly ValuesEventDelegate Receiver;
      public readonly IDataEventConstraint DataEvent;
      public readonly IHardwareObjectConstraint HardwareObject;

      public ConstraintElement(ValuesEventDelegate del)
        : this(del, null)
      {
      }

      public ConstraintElement(ValuesEventDelegate del, IDataEventConstraint dataEvent)
        : this(del, dataEvent, null)
      {
      }

      /// <summary>
      /// Null filters become the default constraint instances, so FireModifiedEvent can call Match
      /// on both without null checks.
      /// </summary>
      public ConstraintElement(ValuesEventDelegate del, IDataEventConstraint dataEvent, IHardwareObjectConstraint hwObject)
      {
        Receiver = del;

        if (dataEvent == null)
          dataEvent = DefaultDataEventConstraint.Instance;

        DataEvent = dataEvent;

        if (hwObject == null)
          hwObject = DefaultHardwareObjectConstraint.Instance;

        HardwareObject = hwObject;
      }
    }

    private readonly ITopology topology;
    /// <summary>
    /// Subscriptions in registration order. The same delegate may appear several times, once per
    /// Register call.
    /// </summary>
    private List<ConstraintElement> events = new List<ConstraintElement>();
    private List<IDataModelNode> nodes = new List<IDataModelNode>();
    /// <summary>
    /// One SubEventBroker per hardware object, kept across repeated Init calls.
    /// </summary>
    private Dictionary<IHardwareObject, SubEventBroker> eventBrokers = new Dictionary<IHardwareObject, SubEventBroker>();
    private List<IValidator> validators = new List<IValidator>();

    /// <summary>
    /// Initializes a new instance of the <see cref="EventBroker"/> class.
    /// </summary>
    /// <param name="topology">The topology.</param>
    public EventBroker(ITopology topology)
    {
      this.topology = topology;
      Init();
    }

    /// <summary>
    /// Inits this instance.
    /// </summary>
    public void Init()
    {
      // Objects already known reuse their broker, and every broker, old or new, has Init called
      // again on each run.
      IEnumerable<IHardwareObject> hwObjects = topology.GetElements(null);

      foreach (IHardwareObject obj in hwObjects)
      {
        SubEventBroker broker;
        if (!eventBrokers.TryGetValue(obj, out broker))
        {
          broker = new SubEventBroker(obj, this);
          eventBrokers.Add(obj, broker);
        }
        broker.Init();
      }
    }

    /// <summary>
    /// Registers the specified receiver.
    /// </summary>
    /// <param name="receiver">The receiver.</param>
    public void Register(ValuesEventDelegate receiver)
    {
      Register(receiver, null);
    }

    /// <summary>
    /// Registers the specified receiver.
    /// </summary>
    /// <param name="receiver">The receiver.</param>
    public void Register(ValuesEventDelegate receiver, IDataEventConstraint constraint)
    {
      Register(receiver, constraint, null);
    }

    /// <summary>
    /// Registers the specified receiver.
    /// </summary>
    /// <param name="receiver">The receiver.</param>
    public void Register(ValuesEventDelegate receiver, IDataEventConstraint constraint, IHardwareObjectConstraint hwObject)
    {
      // A null receiver is ignored. Otherwise every call adds an entry, so registering the same
      // delegate twice delivers each event to it twice.
      if (receiver == null)
        return;

      events.Add(new ConstraintElement(receiver, constraint, hwObject));
    }

    /// <summary>
    /// Creates the check.
    /// </summary>
    internal ICheck CreateCheck(IConsistentElement element)
    {
      // The live validator list is passed, not a copy, so later Register or Unregister calls
      // change what existing checks run.
      return new DummyCheck(element, validators);
    }

    internal void FireModifiedEvent(IHardwareObject obj, ICollection<IValue> values)
    {
      // Receivers must not register or unregister while they are being called, because changing
      // the list during this foreach makes List throw InvalidOperationException.
      foreach (ConstraintElement callback in events)
      {
        ICollection<IValue> matches = null;

        // matches stays null when the hardware object does not match, and HasMatch treats null and
        // an empty list alike, so a receiver is only called with at least one value. Example: with
        // values A and B and a filter that accepts only B, the receiver gets a list holding just
        // B.
        if (callback.HardwareObject.Match(obj))
          matches = MatchValues(values, callback);

        if (HasMatch(matches))
          callback.Receiver(new ValuesModifiedEventArgs(matches));
      }
    }

    private static bool HasMatch(ICollection<IValue> matches)
    {
      return matches != null && matches.Count != 0;
    }

    private static List<IValue> MatchValues(ICollection<IValue> values, ConstraintElement callback)
    {
      List<IValue> matches = new List<IValue>();
      foreach (IValue value in values)
      {
        if (callback.DataEvent.Match(value))
          matches.Add(value);
      }
      return matches;
    }

    /// <summary>
    /// Unregisters the specified receiver.
    /// </summary>
    /// <param name="receiver">The receiver.</param>
    public void Unregister(ValuesEventDelegate receiver)
    {
      if (receiver == null)
        return;

      // Removes every entry with this delegate, whatever constraints it was registered with.
      events.RemoveAll(delegate(ConstraintElement element)
                         {
                           return element.Receiver == receiver;
                         });
    }

    /// <summary>
    /// Registers the specified validator.
    /// </summary>
    /// <param name="validator">The validator.</param>
    public void Register(IValidator validator)
    {
      // Duplicate validators are ignored, so the single Remove in Unregister takes a validator out
      // completely.
      if (!validators.Contains(validator))
        validators.Add(validator);
    }

    /// <summary>
    /// Unregisters the specified validator.
    /// </summary>
    /// <param name="validator">The validator.</param>
    public void Unregister(IValidator validator)
    {
      validators.Remove(validator);
    }
  }
}
