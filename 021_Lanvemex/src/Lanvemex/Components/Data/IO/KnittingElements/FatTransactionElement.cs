/*
 * One recorded change inside a transaction task, made of its modification type, the object it
 * refers to and an ordered list of parameters. Parameters exposes the list itself, so later
 * AddParameter calls show up in it.
 */
using System;
using System.Collections.Generic;

namespace Lanvemex.Components.Data.IO.KnittingElements
{
    internal sealed class FatTransactionElement : IFatTransactionElement
    {
        private List<object> _parameter = new List<object>();

        public FatTransactionElement()
        {
        }

        public FatTransactionModification Type { get; set; }

        public object Reference { get; set; }

        public IEnumerable<object> Parameters
        {
            get
            {
                return _parameter;
            }
        }

        public void AddParameter(object newParameter)
        {
            _parameter.Add(newParameter);
        }
    }
}
