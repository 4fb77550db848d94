/*
 * Provides one shared data event constraint that lets every value through, and Match against
 * another constraint holds only for that same instance, since Equals is not overridden.
 */
using torneTec.HostCoreServer.HWSystem.Frame;

namespace torneTec.HostCoreServer.HWSystem.DataStorage
{
  internal class DefaultDataEventConstraint : IDataEventConstraint
  {
    /// <summary>
    /// Private, so Instance stays the only object of this type.
    /// </summary>
    private DefaultDataEventConstraint()
    {
    }

    static DefaultDataEventConstraint()
    {
      instance = new DefaultDataEventConstraint();
    }

    #region IDataEventConstraint Members

    public bool Match(IDataEventConstraint constraint)
    {
      return Equals(constraint);
    }

    public bool Match(IValue value)
    {
      return true;
    }

    internal static IDataEventConstraint Instance
    {
      get { return instance; }
    }

    #endregion

    private static IDataEventConstraint instance;
  }
}
