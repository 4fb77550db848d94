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
      foreach (IConsistentElement element in original)
      {
        if (element is IConsistentValue)
        {
          yield return element as IConsistentValue;
        }
        else if ((element as IConsistentNode) != null)
        {
          foreach (IConsistentValue consistentChildValue in CopyDataModelValues(element as IConsistentNode))
          {
            yield return consistentChildValue;
          }
        }
      }
      yield break;
    }
  }
}
