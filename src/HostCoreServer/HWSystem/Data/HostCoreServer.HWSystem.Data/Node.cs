/*
 * Presents a consistent node as a data-model node, creating and finding child nodes and values by
 * backslash-separated paths. Each Node wraps one IConsistentNode and registers itself with a
 * shared DataModelStorage. Child wrappers are looked up through that storage, so the same element
 * maps to the same wrapper. Adding a value or node writes to the consistent tree first and then to
 * the storage, and value names that contain backslashes create any missing parent nodes on the
 * way. Clone copies the tree into a new node from DataNodeCreator, values before child nodes,
 * recursing down the tree.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using torneTec.HostCoreServer.HWSystem.Frame;

namespace torneTec.HostCoreServer.HWSystem.DataStorage
{
  /// <summary>
  /// A data node.
  /// </summary>
  public class Node : IDataModelNode, INode, ICloneable
  {
    private const char delimiter = '\\';
    private readonly IConsistentNode node;
    private readonly DataModelStorage storage;

    /// <summary>
    /// Registering here is what lets storage.GetNode return this instance for the wrapped node
    /// later.
    /// </summary>
    internal Node(IConsistentNode node, DataModelStorage storage)
    {
      this.node = node;
      this.storage = storage;
      storage.Add(this);
    }

    public IConsistentNode ConsistentNode
    {
      get { return node; }
    }

    #region INode Members

    /// <summary>
    /// Gets the name of the <see cref="Node"/>.
    /// </summary>
    /// <value>The name.</value>
    public string Name
    {
      get { return node.Name; }
    }

    /// <summary>
    /// Gets all subnodes relative to this node.
    /// </summary>
    /// <value>All subnodes.</value>
    public ICollection<INode> Nodes
    {
      get
      {
        // Builds a fresh read-only snapshot on each access, so later additions do not show in a
        // list already returned.
        List<INode> result = new List<INode>();
        foreach (IConsistentElement element in node)
        {
          IConsistentNode cNode = element as IConsistentNode;
          if (cNode != null)
          {
            result.Add(storage.GetNode(cNode));
          }
        }
        return result.AsReadOnly();
      }
    }

    /// <summary>
    /// Gets all subvalues.
    /// </summary>
    /// <value>All subvalues.</value>
    public ICollection<IValue> Values
    {
      get
      {
        List<IValue> result = new List<IValue>();
        foreach (IConsistentElement element in node)
        {
          IConsistentValue cValue = element as IConsistentValue;

          if (cValue != null)
          {
            result.Add(storage.GetValue(cValue));
          }
        }
        return result.AsReadOnly();
      }
    }

    /// <summary>
    /// Only DataValue instances are accepted, and any other IValue is silently ignored; the INode
    /// overload below does the same for arguments that are not Node.
    /// </summary>
    public void Add(IValue value)
    {
      DataValue dataValue = value as DataValue;
      if (dataValue != null)
      {
        node.Add(dataValue.ConsistentValue);
        storage.Add(dataValue);
      }
    }

    public void Add(INode node)
    {
      Node dataNode = node as Node;
      if (dataNode != null)
      {
        this.node.Add(dataNode.ConsistentNode);
        // Looks the node up in this storage, which creates and registers a wrapper if the node
        // came from another storage. The Add that follows then finds the key present and only
        // marks the index stale.
        storage.Add(storage.GetNode(dataNode.ConsistentNode));
      }
    }

    public INode AddNode(string path)
    {
      Node result = null;
      IConsistentNode parentNode = node;

      // Each segment is found or created in turn under the previous one. Example: with child A
      // present, the path A\B reuses A, creates B under it and returns B's wrapper. An empty path
      // gives a single empty segment.
      string[] nodeNames = path.Split(delimiter);
      foreach (string nodeName in nodeNames)
      {
        IConsistentNode child = null;
        if (!parentNode.TryGetNode(nodeName, out child))
        {
          child = new ConsistentNode(nodeName);
          // The Node constructor already registers the wrapper, so the storage.Add below only
          // marks the index stale again.
          result = new Node(child, storage);
          parentNode.Add(child);
          storage.Add(result);
          parentNode = result.ConsistentNode;
        }
        else
        {
          parentNode = child;
          result = storage.GetNode(child);
        }
      }
      return result;
    }

    public IValue AddOrUpdateValue(string name, object value, bool readOnly)
    {
      IValue result;
      IConsistentValue cValue;
      // For an existing value only its content changes, through IConsistentValueInternal, and the
      // unit and read-only flag keep their old settings. The cast throws InvalidCastException if
      // the value does not implement that interface.
      if (node.TryGetValue(name, out cValue))
      {
        ((IConsistentValueInternal) cValue).SetValue(value);
        result = storage.GetValue(cValue);
      }
      else
      {
        result = AddValue(name, value, readOnly);
      }
      return result;
    }

    public IValue AddOrUpdateValue(string name, object value, string unit, bool readOnly)
    {
      IValue result;
      IConsistentValue cValue;
      if (node.TryGetValue(name, out cValue))
      {
        ((IConsistentValueInternal) cValue).SetValue(value);
        result = storage.GetValue(cValue);
      }
      else
      {
        result = AddValue(name, value, unit, readOnly);
      }
      return result;
    }

    public IValue AddOrUpdateValue(string name, object value, string unit)
    {
      IValue result;
      IConsistentValue cValue;
      if (node.TryGetValue(name, out cValue))
      {
        ((IConsistentValueInternal) cValue).SetValue(value);
        result = storage.GetValue(cValue);
      }
      else
      {
        result = AddValue(name, value, unit);
      }
      return result;
    }

    public IValue AddOrUpdateValue(string name, object value)
    {
      IValue result;
      IConsistentValue cValue;
      if (node.TryGetValue(name, out cValue))
      {
        ((IConsistentValueInternal) cValue).SetValue(value);
        result = storage.GetValue(cValue);
      }
      else
      {
        result = AddValue(name, value);
      }
      return result;
    }


    /// <summary>
    /// No check for an existing name is made here; AddOrUpdateValue is the path that reuses an
    /// existing value. Overloads without a readOnly argument build a ReadOnlyValue, and the others
    /// build a ConsistentValue.
    /// </summary>
    public IValue AddValue(string name, object value)
    {
      IConsistentValue consistentValue = new ReadOnlyValue(GetLeafName(name), string.Empty, true, value);
      DataValue dataValue = new DataValue(consistentValue);
      // GetParentNode creates any missing intermediate nodes, so the name Motor\Speed puts Speed
      // under a Motor node made on demand.
      GetParentNode(name).ConsistentNode.Add(consistentValue);
      storage.Add(dataValue);
      return dataValue;
    }

    public IValue AddValue(string name, object value, string unit)
    {
      IConsistentValue consistentValue = new ReadOnlyValue(GetLeafName(name), unit, value);
      DataValue dataValue = new DataValue(consistentValue);
      GetParentNode(name).ConsistentNode.Add(consistentValue);
      storage.Add(dataValue);
      return dataValue;
    }

    public IValue AddValue(string name, object value, string unit, bool readOnly)
    {
      IConsistentValue consistentValue = new ConsistentValue(GetLeafName(name), unit, true, readOnly, value, null);
      DataValue dataValue = new DataValue(consistentValue);
      GetParentNode(name).ConsistentNode.Add(consistentValue);
      storage.Add(dataValue);
      return dataValue;
    }

    public IValue AddValue(string name, object value, bool readOnly)
    {
      IConsistentValue consistentValue = new ConsistentValue(GetLeafName(name), string.Empty, true, readOnly, value, null);
      DataValue dataValue = new DataValue(consistentValue);
      GetParentNode(name).ConsistentNode.Add(consistentValue);
      storage.Add(dataValue);
      return dataValue;
    }

    /// <summary>
    /// Unlike AddValue, the name is used as given and is not split into a path.
    /// </summary>
    public INode AddVersionNode(string name, int version, string migrater)
    {
      IConsistentNode consistentNode = new ConsistentVersionNode(name, version, migrater);
      Node node = new Node(consistentNode, storage);
      this.node.Add(consistentNode);
      storage.Add(node);
      return node;
    }

    /// <summary>
    /// Clones this instance.
    /// </summary>
    /// <returns></returns>
    public object Clone()
    {
      // Returns null when the wrapped node is not cloneable. Otherwise the copy is a new node
      // built from scratch, not a copy of this wrapper.
      if (node is ICloneable)
      {
        INode clone = new DataNodeCreator().CreateNode(Name);
        Clone(clone, this);
        return clone;
      }

      return null;
    }

    private static void Clone(INode node, INode original)
    {
      CloneValues(node, original);
      CloneNodes(node, original);
    }

    private static void CloneNodes(INode node, INode original)
    {
      foreach (INode childNode in original.Nodes)
      {
        Clone(node.AddNode(childNode.Name), childNode);
      }
    }

    private static void CloneValues(INode node, INode original)
    {
      foreach (IDataModelValue value in original.Values)
      {
        IDataModelValue newValue;
        // Values backed by ReadOnlyValue are copied with the unit overload, which builds another
        // ReadOnlyValue. All others keep their ReadOnly flag through the four-argument overload.
        if (value.ConsistentValue is ReadOnlyValue)
        {
          newValue =
            node.AddValue(value.Name, value.Value, value.Unit) as IDataModelValue;
        }
        else
        {
          newValue =
            node.AddValue(value.Name, value.Value, value.Unit, value.ConsistentValue.ReadOnly) as IDataModelValue;
        }

        // Range and hardware description are not AddValue arguments, so they are set afterwards.
        // This relies on the new node's AddValue returning an IDataModelValue.
        newValue.ConsistentValue.Range = value.ConsistentValue.Range;
        newValue.HardwareDescription = value.HardwareDescription;
      }
    }

    public bool Contains(string path)
    {
      return node.Contains(path);
    }

    public INode GetNode(string name)
    {
      // Null, empty and unknown names all throw KeyNotFoundException here, while TryGetNode and
      // TryGetValue return false for an unknown name.
      if (string.IsNullOrEmpty(name))
      {
        throw new KeyNotFoundException(string.Format("Key {0} was not found.", name));
      }

      Node dataNode = GetInternalNode(name);
      if (dataNode == null)
      {
        throw new KeyNotFoundException(string.Format("Key {0} was not found.", name));
      }

      return dataNode;
    }

    public IValue GetValue(string name)
    {
      if (string.IsNullOrEmpty(name))
      {
        throw new KeyNotFoundException(string.Format("Key {0} was not found.", name));
      }

      IDataModelValue dataValue = GetInternalValue(name);
      if (dataValue == null)
      {
        throw new KeyNotFoundException(string.Format("Key {0} was not found.", name));
      }

      return dataValue;
    }

    public IList<IValue> GetValues(string path)
    {
      // Searches the whole storage from its root, not only below this node.
      return storage.GetValues(path);
    }

    public bool TryGetNode(string path, out INode node)
    {
      node = GetInternalNode(path);
      if (node == null)
        return false;

      return true;
    }

    public bool TryGetValue(string path, out IValue value)
    {
      value = GetInternalValue(path);
      if (value == null)
        return false;

      return true;
    }

    private Node GetInternalNode(string name)
    {
      IConsistentNode consistentNode;
      node.TryGetNode(name, out consistentNode);
      // storage.GetNode returns null for a null node, so a lookup that leaves consistentNode null
      // ends as null rather than as a new wrapper.
      return storage.GetNode(consistentNode);
    }

    private IDataModelValue GetInternalValue(string name)
    {
      IConsistentValue consistentValue;
      node.TryGetValue(name, out consistentValue);
      return storage.GetValue(consistentValue);
    }

    private string GetLeafName(string path)
    {
      string leafName;
      if (!path.Contains(delimiter.ToString()))
      {
        leafName = path;
      }
      else
      {
        // Example: A\B\C has its last backslash at index 3, so Substring(4, 5 - 3 - 1) gives C. A
        // path ending in a backslash gives an empty leaf.
        leafName = path.Substring(path.LastIndexOf(delimiter) + 1, path.Length - path.LastIndexOf(delimiter) - 1);
      }
      return leafName;
    }

    private Node GetParentNode(string path)
    {
      if (!path.Contains(delimiter.ToString()))
      {
        return this;
      }

      // Example: Motor\Speed gives Motor, which AddNode finds or creates, so the parent exists
      // before the value is added to it.
      string parentPath = path.Substring(0, path.LastIndexOf(delimiter));
      return AddNode(parentPath) as Node;
    }

    #endregion
  }
}
