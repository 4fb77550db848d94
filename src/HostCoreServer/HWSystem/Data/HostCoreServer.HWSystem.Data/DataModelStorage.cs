/*
 * Keeps one wrapper object per node and per value of a consistent tree, plus a path index for
 * pattern lookups. Node and DataValue wrappers are cached by the element they wrap, so repeated
 * lookups can return the same wrapper. Any Add marks the path index stale, and GetValues rebuilds
 * it from the root before matching. Paths start with the root's name and join names with
 * backslashes.
 */
using System.Collections.Generic;
using torneTec.HostCoreServer.HWSystem.Frame;

namespace torneTec.HostCoreServer.HWSystem.DataStorage
{
  internal class DataModelStorage
  {
    private readonly Dictionary<IConsistentNode, Node> nodes = new Dictionary<IConsistentNode, Node>();
    private readonly Dictionary<IConsistentValue, IDataModelValue> values = new Dictionary<IConsistentValue, IDataModelValue>();
    /// <summary>
    /// Set to false by any Add; GetValues rebuilds the path index whenever it is false.
    /// </summary>
    private bool initialized;
    private Dictionary<string, IConsistentNode> nodePaths;
    private readonly IConsistentNode root;
    private Dictionary<string, IConsistentValue> valuePaths;

    internal DataModelStorage(IConsistentNode root)
    {
      this.root = root;
    }

    /// <summary>
    /// Adds the specified node.
    /// </summary>
    /// <param name="node">The node.</param>
    internal void Add(Node node)
    {
      // The first wrapper stored for a node wins. A later one for the same node is not stored, yet
      // the index is still marked stale.
      if (!nodes.ContainsKey(node.ConsistentNode))
      {
        nodes.Add(node.ConsistentNode, node);
      }
      initialized = false;
    }

    /// <summary>
    /// Adds the specified value.
    /// </summary>
    /// <param name="value">The value.</param>
    internal void Add(IDataModelValue value)
    {
      if (!values.ContainsKey(value.ConsistentValue))
      {
        values.Add(value.ConsistentValue, value);
      }
      initialized = false;
    }

    /// <summary>
    /// Gets the node.
    /// </summary>
    /// <param name="node">The node.</param>
    /// <returns></returns>
    internal Node GetNode(IConsistentNode node)
    {
      if (node == null)
        return null;

      Node result;
      if (!nodes.TryGetValue(node, out result))
      {
        // A new Node registers itself with this storage in its constructor, so the next call for
        // the same node finds it.
        result = new Node(node, this);
      }

      return result;
    }

    /// <summary>
    /// Gets the value.
    /// </summary>
    /// <param name="value">The value.</param>
    /// <returns></returns>
    internal IDataModelValue GetValue(IConsistentValue value)
    {
      if (value == null)
        return null;

      IDataModelValue result;
      if (!values.TryGetValue(value, out result))
      {
        // The new DataValue is not put into the cache here, so until something calls Add, each
        // call may return a different wrapper.
        result = new DataValue(value);
      }
      return result;
    }

    /// <summary>
    /// Gets the values.
    /// </summary>
    /// <value>The values.</value>
    internal IList<IValue> GetValues(string path)
    {
      if (!initialized)
      {
        Init();
      }

      List<IValue> result = new List<IValue>();
      // The pattern is matched against full paths starting at the root, whatever node the caller
      // started from.
      string pattern = PathMatcher.CreateSearchPattern(path);
      foreach (string valuePath in valuePaths.Keys)
      {
        if (PathMatcher.Match(valuePath, pattern))
        {
          result.Add(GetValue(valuePaths[valuePath]));
        }
      }
      return result;
    }

    private void Init()
    {
      nodePaths = new Dictionary<string, IConsistentNode>();
      valuePaths = new Dictionary<string, IConsistentValue>();
      // Example: a root named Root with node Axis holding value Speed indexes the path
      // Root\Axis\Speed.
      InitSubElements(root, root.Name);
      initialized = true;
    }

    private void InitSubElements(IConsistentNode parent, string path)
    {
      foreach (IConsistentElement item in parent)
      {
        IConsistentNode consistentNode = item as IConsistentNode;
        if (consistentNode != null)
        {
          InitSubElements(consistentNode, string.Join("\\", path, consistentNode.Name));
        }
        else
        {
          IConsistentValue consistentValue = item as IConsistentValue;
          if (consistentValue != null)
          {
            // Dictionary.Add throws if two values produce the same path.
            valuePaths.Add(string.Join("\\", path, consistentValue.Name), consistentValue);
          }
        }
      }
    }
  }
}
