/*
 * Keeps attributes in a dictionary keyed by attribute name, so each name appears once. Add inserts
 * a new name; for a name already present, it copies the incoming value into the stored object.
 * Update does the same copy from another set but never inserts. Merge folds another set into this
 * one, attribute by attribute, through ExplorerAttribute.Merge. Clone builds a fresh set by adding
 * a clone of each attribute.
 */
namespace Lanvemex.Components.UI.KnitExplorer
{
    using System.Collections;
    using System.Collections.Generic;

    public class BridgeAttributes : IEnumerable<IBridgeAttribute>
    {
        /// <summary>
        /// The key is always the attribute's own Name, because Add stores it that way.
        /// </summary>
        IDictionary<string, IBridgeAttribute> _attributes = new Dictionary<string, IBridgeAttribute>();

        public BridgeAttributes() { }

        public void Merge(BridgeAttributes other)
        {
            if (other == null)
                return;

            // An empty set stays empty, since attributes are never taken over from other here.
            if (_attributes.Count == 0)
                return;

            // A non-null attribute with no same-named partner in other is only flagged IsMerged.
            // One with a partner goes through ExplorerAttribute.Merge, which may set IsNull when
            // the values differ.
            foreach (ExplorerAttribute attribute in _attributes.Values)
            {
                if (!attribute.IsNull)
                {
                    if (other[attribute.Name] == null)
                        attribute.IsMerged = true;

                    else if (string.Compare(other[attribute.Name].Name, attribute.Name) == 0)
                        attribute.Merge(other[attribute.Name]);
                }
            }
        }

        /// <summary>
        /// Returns null for a missing name instead of throwing, which Merge and Update rely on to
        /// test presence.
        /// </summary>
        public IBridgeAttribute this[string attributeName]
        {
            get
            {
                IBridgeAttribute value;
                _attributes.TryGetValue(attributeName, out value);
                return value;
            }
        }

        public bool TryGetValue(string key, out IBridgeAttribute attribute)
        {
            return _attributes.TryGetValue(key, out attribute);
        }

        public void Add(IBridgeAttribute newAttribute)
        {
            if (newAttribute != null)
            {
                lock (_attributes)
                {
                    IBridgeAttribute ga;

                    // A duplicate name keeps the stored object and only takes the new value, so
                    // existing references to it see the change.
                    if (this.TryGetValue(newAttribute.Name, out ga))
                    {
                        (ga as ExplorerAttribute).Update(newAttribute);
                    }
                    else
                    {
                        _attributes.Add(newAttribute.Name, newAttribute);
                    }
                }
            }
        }

        /// <summary>
        /// Each attribute is copied through LanvemexClone, so the copy holds new attribute objects.
        /// </summary>
        public BridgeAttributes Clone()
        {
            BridgeAttributes other = new BridgeAttributes();

            foreach (IBridgeAttribute attribute in _attributes.Values)
                other.Add(attribute.LanvemexClone());

            return other;
        }

        public void Update(BridgeAttributes other)
        {
            if (other == null)
                return;

            // Only attributes already here are refreshed: names found only in other are ignored,
            // and so is everything when this set is empty.
            if (_attributes.Count == 0)
                return;

            foreach (ExplorerAttribute attribute in other)
            {
                if (attribute.Name != null)
                    if (!attribute.IsNull)
                        if (this[attribute.Name] != null)
                        {
                            (this[attribute.Name] as ExplorerAttribute).Update(attribute);
                            this[attribute.Name].IsMerged = false;
                        }
            }
        }

        public void Update(IBridgeAttribute attribute)
        {
            if (attribute != null)
                if (this[attribute.Name] is ExplorerAttribute)
                {
                    (this[attribute.Name] as ExplorerAttribute).Update(attribute);
                    this[attribute.Name].IsMerged = false;
                }
        }

        public IEnumerator<IBridgeAttribute> GetEnumerator()
        {
            // As an iterator, this takes the lock at the first MoveNext and holds it until the
            // loop ends or the enumerator is disposed, so an Add on another thread waits for the
            // whole enumeration.
            lock (_attributes)
            {
                // Every stored value is cast to ExplorerAttribute, so enumeration expects all
                // entries to be of that type.
                foreach (ExplorerAttribute attribute in _attributes.Values)
                    yield return attribute;
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            lock (_attributes)
            {
                foreach (ExplorerAttribute attribute in _attributes.Values)
                    yield return attribute;
            }
        }
    }
}
