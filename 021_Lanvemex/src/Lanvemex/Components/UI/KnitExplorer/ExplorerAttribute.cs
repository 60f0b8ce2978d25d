/*
 * Holds one named value with two flags, IsNull and IsMerged, that record how merging with a
 * same-named attribute went. A merge sets IsMerged, and it turns IsNull on when the two values
 * differ or cannot be compared. An attribute with IsNull set ignores later merges. The generic
 * subclass keeps a typed copy of the value next to the base object copy, and its Update writes
 * both.
 */
namespace Lanvemex.Components.UI.KnitExplorer
{
    using System;

    public class ExplorerAttribute : IBridgeAttribute, ILanvemexCloneable<IBridgeAttribute>
    {
        public ExplorerAttribute(string name, object att)
        {
            _name = name;
            _value = att;
        }

        private string _name; 
        public string Name { get { return _name; } }

        protected bool _isNull;
        public bool IsNull { get { return _isNull; } set { _isNull = value; } }

        private object _value;
        public virtual object Value 
        {
            get
            {
                return _value;
            }
        }

        private bool _isMerged;
        public bool IsMerged
        {
            get
            {
                return _isMerged;
            }
            set
            {
                _isMerged = value;
            }
        }

        public void Merge(IBridgeAttribute other)
        {
            MergeCore(other);
        }

        public IBridgeAttribute LanvemexClone()
        {
            return this.Convert();
        }

        public virtual void Update(IBridgeAttribute attribute)
        {
            this._value = attribute.Value;
        }

        protected virtual void MergeCore(IBridgeAttribute other)
        {            
            if (other == null)
                return;

            if (this.IsNull)
                return;

            // A name mismatch returns before IsMerged is set, so only same-named pairs count as
            // merged.
            if (string.Compare(other.Name, this.Name) != 0)
                return;

            _isMerged = true;

            // For example, 5 merged with 5 leaves IsNull false, and 5 merged with 7 sets it. A
            // null value on either side is not IComparable, so it sets IsNull too.
            if (this.Value is IComparable)
            {
                if (other.Value is IComparable)
                {
                    if ((this.Value as IComparable).CompareTo(other.Value as IComparable) != 0)
                        _isNull = true;
                }
                else
                {
                    _isNull = true;
                }           
            }
            else
            {
                _isNull = true;
            }
        }

        /// <summary>
        /// The copy is a plain ExplorerAttribute even for an ExplorerAttribute&lt;T&gt;. It shares
        /// the same Value object and starts with IsNull and IsMerged false.
        /// </summary>
        private IBridgeAttribute Convert()
        {
            return new ExplorerAttribute(this.Name, this.Value);
        }
    }

    public class ExplorerAttribute<T> : ExplorerAttribute
    {
        public ExplorerAttribute(string name, T value)
            : base(name, value)
        {
            _value = value;
        }

        /// <summary>
        /// These new members hide the base ones only when called through an
        /// ExplorerAttribute&lt;T&gt; reference; through IBridgeAttribute or ExplorerAttribute, the
        /// base members answer.
        /// </summary>
        public new string Name { get { return base.Name; } }

        public new bool IsNull { get { return base.IsNull; } }

        private T _value;
        public new T Value
        {
            get
            {
                return _value;
            }
        }

        public override void Update(IBridgeAttribute attribute)
        {
            // The typed field is written before base.Update. A value that is not a T throws at the
            // cast before either copy changes.
            _value = (T)attribute.Value;
            base.Update(attribute);
        }

        protected override void MergeCore(IBridgeAttribute other)
        {
            // Only an attribute of exactly this T gets the extra rule that its own IsNull stops
            // the merge; any other attribute falls back to the base rules.
            if (other is ExplorerAttribute<T>)
            {
                if (((ExplorerAttribute<T>)other).IsNull)
                    return;

                if (this.IsNull)
                    return;

                if (string.Compare(other.Name, this.Name) != 0)
                    return;

                base.IsMerged = true;

                if (this.Value is IComparable)
                {
                    if (other.Value is IComparable)
                    {
                        if ((this.Value as IComparable).CompareTo(other.Value as IComparable) != 0)
                            base.IsNull = true;
                    }
                    else
                    {
                        base.IsNull = true;
                    }
                }
                else
                {
                    base.IsNull = true;
                }
            }
            else
            {
                base.MergeCore(other);
            }
        }
    }
}
