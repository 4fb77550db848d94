using System.Collections.Generic;

namespace torneTec.HostCoreServer.HWSystem.DataStorage
{
  /// <summary>
  /// The central iterator to iterate over a hierarchical structured consistent value tree.
  /// </summary>
  public class ConsistentValueIterator
  {
    /// <summary>
    /// Searches the values.
    /// </summary>
    /// <param name="original">The orginal.</param>
    /// <returns></returns>
    public IEnumerable<IConsistentValue> CopyDataModelValues(IConsistentNode original)
    {
      // Walks the tree depth first in its enumeration order. Elements that are neither a value nor
      // a node are skipped, and each level of nesting adds one nested iterator.
      foreach (IConsistentElement element in original)
      {
        if (element is IConsistentValue value)
        {
          yield return value;
        }
        else if (element is IConsistentNode node)
        {
          foreach (IConsistentValue consistentChildValue in CopyDataModelValues(node))
          {
            yield return consistentChildValue;
          }
        }
      }
    }
  }
}
