/*
 * Provides one shared hardware object constraint that accepts every hardware object, and Match
 * against another constraint is reference equality, true only for the same singleton.
 */
using torneTec.HostCoreServer.HWSystem.Frame;

namespace torneTec.HostCoreServer.HWSystem.DataStorage
{
  internal class DefaultHardwareObjectConstraint : IHardwareObjectConstraint
  {
    private DefaultHardwareObjectConstraint()
    {
    }

    static DefaultHardwareObjectConstraint()
    {
      instance = new DefaultHardwareObjectConstraint();
    }

    #region IHardwareObjectConstraint Members

    public bool Match(IHardwareObjectConstraint constraint)
    {
      return Equals(constraint);
    }

    public bool Match(IHardwareObject value)
    {
      // No test is applied, so even a null object is accepted.
      return true;
    }

    internal static IHardwareObjectConstraint Instance
    {
      get { return instance; }
    }

    #endregion

    private static IHardwareObjectConstraint instance;
  }
}
