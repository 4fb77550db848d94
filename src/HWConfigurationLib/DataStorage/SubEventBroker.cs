/*
 * Groups value-change notifications for one hardware object and passes them to the parent
 * EventBroker. Init registers a check from the parent on the object's properties node and
 * subscribes to the action events of each consistent value under it and of the node itself. A set
 * on a value is tracked from start to finish, and the finished values are reported together once
 * no set is still pending. A plain value change is reported on its own straight away. A rollback
 * drops the pending sets.
 */
using System.Collections.Generic;
using torneTec.HostCoreServer.DataModelActions;
using torneTec.HostCoreServer.HWSystem.Frame;
using IValue = torneTec.HostCoreServer.HWSystem.Frame.IValue;

namespace torneTec.HostCoreServer.HWSystem.DataStorage
{
    internal class SubEventBroker
    {
        private readonly IHardwareObject hwObject;
        private readonly EventBroker parent;
        /// <summary>
        /// Senders whose set has started but not yet finished or aborted; each sender is held once.
        /// </summary>
        private readonly List<object> pendingValues = new List<object>();
        /// <summary>
        /// Values whose set has finished, kept until the pending list is empty so they are reported
        /// as one batch.
        /// </summary>
        private readonly List<IValue> finishedValues = new List<IValue>();
        private ICheck check;

        internal SubEventBroker(IHardwareObject hwObject, EventBroker parent)
        {
            this.hwObject = hwObject;
            this.parent = parent;
        }

        [Action(ActionTarget.ValueChanged)]
        [Action(ActionTarget.ValueSetFinish)]
        [Action(ActionTarget.ValueSetAbort)]
        [Action(ActionTarget.ValueSetStart)]
        private void ConsistentValue_ActionEvent(object sender, ActionEventArgs e)
        {
            switch (e.Target)
            {
                case ActionTarget.ValueSetStart:
                    if (!pendingValues.Contains(sender))
                    {
                        pendingValues.Add(sender);
                    }

                    break;
                case ActionTarget.ValueSetAbort:
                    pendingValues.Remove(sender);
                    break;
                // Example: A and B start, so pending is [A, B]; A finishes, giving finished [A]
                // with B still pending; B finishes and one event fires with [A, B]. A finish from
                // a sender that never started is ignored.
                case ActionTarget.ValueSetFinish:
                    if (pendingValues.Contains(sender))
                    {
                        pendingValues.Remove(sender);
                        var value = GetValue((sender as IWorkingElement).ConsistentElement);
                        // A value that cannot be resolved is dropped and does not trigger the
                        // batch event, even if nothing is left pending.
                        if (!(value is null))
                        {
                            finishedValues.Add(value);

                            if (pendingValues.Count == 0)
                            {
                                parent.FireModifiedEvent(hwObject, finishedValues.AsReadOnly());
                                finishedValues.Clear();
                            }
                        }
                    }

                    break;
                case ActionTarget.ValueChanged:
                    var valueSetActionEventArgs = (ValueSetActionEventArgs) e;
                    var changed = false;
                    // The value counts as changed if it went from null to non-null, from non-null
                    // to null, or between two values that are not Equal; null to null is no
                    // change.
                    if (valueSetActionEventArgs.OldValue is null && !(valueSetActionEventArgs.NewValue is null))
                    {
                        changed = true;
                    }

                    if (!(valueSetActionEventArgs.OldValue is null) && valueSetActionEventArgs.NewValue is null)
                    {
                        changed = true;
                    }

                    if (!(valueSetActionEventArgs.OldValue is null) && !(valueSetActionEventArgs.NewValue is null) &&
                        !valueSetActionEventArgs.OldValue.Equals(valueSetActionEventArgs.NewValue))
                    {
                        changed = true;
                    }

                    if (!changed)
                    {
                        return;
                    }

                    if (!(sender is IConsistentElement ce))
                    {
                        return;
                    }

                    // A direct change is reported right away as a single value, apart from the
                    // start/finish batching.
                    parent.FireModifiedEvent(hwObject, new[] {GetValue(ce)});
                    break;
            }
        }

        [Action(ActionTarget.RolledBack)]
        private void RolledBack(object sender, ActionEventArgs e)
        {
            // Only a rollback event clears the pending sets; values that have already finished
            // stay queued.
            if (e is RollbackEventArgs)
            {
                pendingValues.Clear();
            }
        }

        /// <summary>
        /// Returns null when the object's properties are not a Node; otherwise looks up the value
        /// by its path relative to that node.
        /// </summary>
        private IValue GetValue(IConsistentElement consistent)
        {
            IValue value = null;
            if (hwObject.Properties is Node node)
            {
                var path = consistent.GetPath(node.ConsistentNode);
                value = node.GetValue(path);
            }

            return value;
        }

        internal void Init()
        {
            var node = (IDataModelNode) hwObject.Properties;
            // The check is created and added at most once for each broker, so calling Init again
            // only re-attaches the events.
            if (check is null && !node.ConsistentNode.Checks.Contains(check))
            {
                check = parent.CreateCheck(node.ConsistentNode);
                node.ConsistentNode.AddCheck(check);
            }

            AttachEvents(node);
        }

        private void AttachEvents(IDataModelNode node)
        {
            var values = IteratorFactory.CreateConsistentValueIterator(node.ConsistentNode);

            foreach (var consistentValue in values)
            {
                // Removing the handler before adding it keeps a repeated Init from subscribing the
                // same handler twice.
                consistentValue.ActionEvent -= ConsistentValue_ActionEvent;
                consistentValue.ActionEvent += ConsistentValue_ActionEvent;
            }

            node.ConsistentNode.ActionEvent -= RolledBack;
            node.ConsistentNode.ActionEvent += RolledBack;
        }
    }
}
