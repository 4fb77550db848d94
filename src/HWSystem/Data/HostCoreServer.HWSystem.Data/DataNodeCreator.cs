/*
 * Creates INode objects, each pairing an IConsistentNode with a DataModelStorage built over that
 * same node.
 */
using torneTec.HostCoreServer.HWSystem.Frame;
using torneTec.HostCoreServer.HWSystem.Frame.Builder;

namespace torneTec.HostCoreServer.HWSystem.DataStorage
{
  [DataStorage("DataModel")]
  public class DataNodeCreator : INodeCreator
  {
    #region INodeCreator Members

    public INode CreateNode(string name)
    {
      IConsistentNode node = new ConsistentNode(name);
      // The storage is handed the same node instance that the Node wraps.
      return new Node(node, new DataModelStorage(node));
    }

    public INode CreateNode(IConsistentNode node)
    {
      return new Node(node, new DataModelStorage(node));
    }
    #endregion
  }
}
