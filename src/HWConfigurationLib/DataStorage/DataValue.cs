#region Using directives

using torneTec.HostCoreServer.HWSystem.Frame;

#endregion

namespace torneTec.HostCoreServer.HWSystem.DataStorage
{
    /// <summary>
    ///     Implements the <see cref="torneTec.HostCoreServer.HWSystem.Frame.IValue" /> interface.
    ///     Represents a decorated version of a working value.
    /// </summary>
    public class DataValue : IDataModelValue
    {
        #region Private Members

        private IHardwareDescription hardwareDescription;
        private readonly IConsistentValue value;

        #endregion

        #region Constructors

        /// <summary>
        ///     Internal constructor.
        /// </summary>
        internal DataValue(IConsistentValue value)
        {
            this.value = value;
        }

        #endregion

        #region IDataModelValue members

        /// <summary>
        ///     Returns the <see cref="IConsistentValue" /> object contained in this instance.
        /// </summary>
        public IConsistentValue ConsistentValue
        {
            get { return value; }
        }

        #endregion

        #region IValue Members

        /// <summary>
        ///     Returns the corresponding
        ///     <see cref="torneTec.HostCoreServer.HWSystem.Frame.IHardwareDescription" />
        ///     interface.
        /// </summary>
        public IHardwareDescription HardwareDescription
        {
            get { return hardwareDescription; }
            set { hardwareDescription = value; }
        }

        /// <summary>
        ///     Returns the name of the value.
        /// </summary>
        public string Name
        {
            get { return value.Name; }
        }

        /// <summary>
        ///     Returns the unit of the value.
        /// </summary>
        public string Unit
        {
            get { return value.Unit; }
        }

        /// <summary>
        ///     Returns the value content of the value.
        /// </summary>
        public object Value
        {
            get { return value.Value; }
        }

        /// <summary>
        ///     Sets the value content of the value.
        /// </summary>
        /// <param name="o">value content</param>
        public void SetValue(object o)
        {
            ((IConsistentValueInternal) value).SetValue(o);
        }

        #endregion

        public string Path
        {
            get
            {
                return ConsistentValue.GetPath(ConsistentValue.Root);
            }
        }
    }
}
