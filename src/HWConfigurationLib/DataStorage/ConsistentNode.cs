using System;
using System.Collections;
using System.Collections.Generic;

namespace torneTec.HostCoreServer.HWSystem.DataStorage
{
    /// <summary>
    ///     A node of the consistent data model, holding nodes and values in the order added.
    /// </summary>
    public class ConsistentNode : ConsistentElement, IConsistentNode, ICloneable
    {
        private List<IConsistentElement> children = new List<IConsistentElement>();

        /// <summary>
        ///     Initializes an empty node.
        /// </summary>
        public ConsistentNode(string name)
            : base(name)
        {
        }

        /// <summary>
        ///     Appends a child and makes this node its parent.
        /// </summary>
        public void Add(IConsistentElement element)
        {
            ((ConsistentElement) element).Parent = this;
            children.Add(element);
        }

        /// <summary>
        ///     Gets the node at the path; false and null when there is none.
        /// </summary>
        public bool TryGetNode(string path, out IConsistentNode node)
        {
            node = Find(path) as IConsistentNode;
            return !(node is null);
        }

        /// <summary>
        ///     Gets the value at the path; false and null when there is none.
        /// </summary>
        public bool TryGetValue(string path, out IConsistentValue value)
        {
            value = Find(path) as IConsistentValue;
            return !(value is null);
        }

        /// <summary>
        ///     Tells whether a node or value stands at the path.
        /// </summary>
        public bool Contains(string path)
        {
            return !(Find(path) is null);
        }

        /// <summary>
        ///     Returns a deep copy of the node without parent, handlers or checks.
        /// </summary>
        public object Clone()
        {
            return CloneElement();
        }

        /// <summary>
        ///     Enumerates the direct children in the order added.
        /// </summary>
        public IEnumerator<IConsistentElement> GetEnumerator()
        {
            return children.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        internal override ConsistentElement CloneElement()
        {
            var clone = (ConsistentNode) base.CloneElement();
            clone.children = new List<IConsistentElement>();
            foreach (ConsistentElement child in children)
            {
                clone.Add(child.CloneElement());
            }

            return clone;
        }

        private IConsistentElement Find(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return null;
            }

            IConsistentElement element = this;
            foreach (var name in path.Split('\\'))
            {
                element = (element as ConsistentNode)?.children.Find(child => child.Name == name);
            }

            return element;
        }
    }
}
