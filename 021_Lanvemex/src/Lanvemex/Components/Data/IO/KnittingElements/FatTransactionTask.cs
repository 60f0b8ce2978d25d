/*
 * A named, ordered list of transaction elements that becomes read-only once Close is called: after
 * that, setting Name or calling Add throws ReadOnlyException, and nothing reopens it.
 * CreateElement only builds an element, and the caller must Add it for it to be recorded.
 * FatTransaction keeps a closed task in its history only when HasTransactionElements is true,
 * meaning at least one element was added. Enumeration yields the elements in the order they were
 * added.
 */
using System.Collections.Generic;
using System.Data;

namespace Lanvemex.Components.Data.IO.KnittingElements
{
    internal sealed class FatTransactionTask : IFatTransactionTask, IEnumerable<IFatTransactionElement>
    {
        private List<IFatTransactionElement> _elements = new List<IFatTransactionElement>();
        private bool _closed;
        private string _name;

        public FatTransactionTask()
        {
        }

        public string Name
        {
            get
            {
                return (_name);
            }

            set
            {
                if (!_closed)
                {
                    _name = value;
                }
                else
                {
                    throw new ReadOnlyException("The transaction is already closed.");
                }
            }
        }

        /// <summary>
        /// Calling it again has no further effect.
        /// </summary>
        public void Close()
        {
            _closed = true;
        }

        public bool IsClosed
        {
            get
            {
                return (_closed);
            }
        }

        public bool HasTransactionElements
        {
            get
            {
                return _elements.Count >= 1;
            }
        }

        public void Add(IFatTransactionElement element)
        {
            if (!_closed)
            {
                this._elements.Add(element);
            }
            else
            {
                throw new ReadOnlyException("The transaction is already closed.");
            }
        }

        public IEnumerator<IFatTransactionElement> GetEnumerator()
        {
            return this._elements.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this._elements.GetEnumerator();
        }

        public IFatTransactionElement CreateElement()
        {
            return new FatTransactionElement();
        }
    }
}
