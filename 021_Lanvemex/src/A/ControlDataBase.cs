using System;
using System.Linq;
using System.Xml.Linq;
using Lanvemex;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.State;

namespace A 
{
    /// <summary>
    /// Abstract base class for storing a simple control data.
    /// </summary>
    internal abstract class ControlDataBase : IControlDataBase, IDataContract, IControlDataBaseRw, ILanvemexCloneable<IControlDataBase>, ILanvemexCloneable<IControlDataBaseRw>, IStateDataBaseRel
    {   
        private bool _isEmpty;
        /// <summary>
        /// True, if rw instance, false if ro instance.
        /// </summary>
        private bool _writeable;

        /// <summary>
        /// Parse control data from string.
        /// </summary>
        /// <param name="text">Text to be parsed</param>
        /// <returns>Success of operation</returns>
        public abstract bool Parse(string text);

        /// <summary>
        /// Returns true, if the int value of the control data is equal to the passed value.
        /// </summary>
        /// <param name="value">Value to compare with</param>
        /// <returns>Result of the compare operation</returns>
        public abstract bool EqualsValue(int value);

        /// <summary>
        /// Gets the kind of control data.
        /// </summary>
        public abstract ControlDataKind Kind { get; }

        public abstract bool Load(System.Xml.Linq.XElement node);

        public abstract System.Xml.Linq.XElement Save(IStorageSchema schema, System.Xml.Linq.XElement targetNode);

        /// <summary>
        /// Starts as non-empty and read-only.
        /// </summary>
        protected ControlDataBase()
        {
            _isEmpty = false;
            _writeable = false;
        }

        protected ControlDataBase(bool isEmpty)
        {
            _isEmpty = isEmpty;
            _writeable = false;
        }

        /// <summary>
        /// Clones the current object of the control data.
        /// </summary>
        /// <returns></returns>
        public virtual IControlDataBaseRw LanvemexClone()
        {
            // MemberwiseClone is shallow, so reference-typed fields in derived classes stay shared
            // between the original and the copy.
            return (IControlDataBaseRw)this.MemberwiseClone();
        }

        IControlDataBase ILanvemexCloneable<IControlDataBase>.LanvemexClone()
        {
            return this.LanvemexClone();
        }

        /// <summary>
        /// Returns true, if the uint value of the control data is equal to the passed value.
        /// </summary>
        /// <param name="value">Value to compare with</param>
        /// <returns>Result of the compare operation</returns>
        public bool EqualsValue(uint value)
        {
            // Casts unchecked by default, so values above int.MaxValue wrap to negative numbers.
            // For example, 4294967295 compares as -1.
            return EqualsValue((int)value);
        }

        /// <summary>
        /// Gets a writeable copy of the control data
        /// </summary>
        /// <returns></returns>
        public IControlDataBaseRw GetWriteable()
        {
            return this.IsWriteable ? this.LanvemexClone() : this;
        }

        /// <summary>
        /// Gets if the current control data is empty
        /// </summary>
        public virtual bool IsEmpty
        {
            get
            {
                return this._isEmpty;
            }

            set
            {
                this._isEmpty = value;
            }
        }

        /// <summary>
        /// Gets or sets whether changes of the control data are recorded for undo (set by its state).
        /// </summary>
        public bool IsUndoAble { get; set; } = true;

        /// <summary>
        /// Gets or sets whether the control data is shown (kept as set; the state's ResetRow shows
        /// the selected control data of a row again).
        /// </summary>
        public bool ShouldShow { get; set; }

        /// <summary>
        /// Gets an empty description.
        /// </summary>
        public string Description
        {
            get
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Writes the template and empty attributes into the control data node
        /// if a template version is given.
        /// </summary>
        /// <param name="templ"></param>
        /// <param name="targetNode"></param>
        public void SaveTemplateAttributes(int templ, XElement targetNode)
        {
            // Template attributes are written only for template versions above zero. For zero or
            // below the node is left untouched.
            if (templ > 0)
            {
                // save new attributes
                targetNode.SetAttributeValue(TransactionClient.TemplateAttribute, templ);
                targetNode.SetAttributeValue(TransactionClient.EmptyAttribute, this._isEmpty);
            }
        }

        /// <summary>
        /// Reads the empty attribute of the node if a template version is given
        /// and reports a missing or invalid attribute.
        /// </summary>
        /// <param name="templ">templ attribute number</param>
        /// <param name="node">current node</param>
        public void LoadTemplateAttributes(int templ, XElement node)
        {
            if (templ > 0)
            {
                XAttribute readval = node.Attribute(TransactionClient.EmptyAttribute);
                if (readval != null)
                {
                    // TryParse writes false to _isEmpty even when parsing fails, so a malformed
                    // attribute leaves the data marked as non-empty.
                    if (!bool.TryParse(readval.Value, out _isEmpty))
                    {
                        // Format problems are reported, not thrown, so loading continues.
                        FileReport.AddError(node.Name.LocalName, readval.Name.LocalName, ErrorType.XML_AttributeNotBool, false);
                    }
                }
                else
                {
                    FileReport.AddError(node.Name.LocalName, TransactionClient.EmptyAttribute, ErrorType.XML_AttributeMissing, false);
                }
            }
        }

        /// <summary>
        /// Gets or sets if the instance is writeable
        /// </summary>
        public virtual bool IsWriteable 
        {
            get 
            {
                return _writeable;
            }
            set
            {
                _writeable = value;
            }
        }
        /// <summary>
        /// The empty flag under the name the control data kinds of Vision/Data give it (the Yci,
        /// Yc combine and transfer surrounding kinds): set by their constructor,
        /// compared by their equality, skipping their values on save and load.
        /// </summary>
        protected bool ReadOnly
        {
            get { return this._isEmpty; }
        }

        /// <summary>
        /// A copy of the control data (<see cref="LanvemexClone"/>), as those kinds name it.
        /// </summary>
        protected IControlDataBaseRw Clone()
        {
            return this.LanvemexClone();
        }

        /// <summary>
        /// A value was set: the control data is no longer empty, as a setter of the control data
        /// kinds marks it.
        /// </summary>
        protected void NotifyModify()
        {
            this._isEmpty = false;
        }

        /// <summary>
        /// The empty flag under the name the key bag, hold down, intarsia binding and jacquard
        /// number kinds (KeyBag.cs) give it: their value is left unsaved and unloaded while it is set.
        /// </summary>
        protected bool IsDefaultValue
        {
            get { return this._isEmpty; }
        }

        /// <summary>
        /// Their setters' mark that a value was set (<see cref="NotifyModify"/>).
        /// </summary>
        protected void wr(bool modified)
        {
            if (modified)
                this.NotifyModify();
        }

        /// <summary>
        /// The stem of the key bag's key attributes, each followed by its number from 1.
        /// </summary>
        public const string KeyVarStem = "Key";

        /// <summary>
        /// Those kinds report every error of a node and load on: no error they meet is fatal.
        /// </summary>
        protected static bool CheckAllErrorThenStop
        {
            get { return true; }
        }

        /// <summary>
        /// The attributes the Vision control data kinds skip without a warning when they load: the
        /// template attributes that <see cref="SaveTemplateAttributes"/> writes.
        /// </summary>
        protected static readonly string[] IGNORED_ATTRIBUTES = { TransactionClient.TemplateAttribute, TransactionClient.EmptyAttribute };

        /// <summary>
        /// The string pool id of the version attribute's name, under which those kinds report a
        /// node without a version (<see cref="ObscuredString.Get"/>).
        /// </summary>
        protected static readonly int outStringID_version;

        /// <summary>
        /// Writes the base attributes of those kinds: the version index V, which their Load reads
        /// first, and the empty flag ROnly.
        /// </summary>
        protected void Save(int version, XElement targetNode)
        {
            targetNode.SetAttributeValue("V", version);
            targetNode.SetAttributeValue("ROnly", this._isEmpty);
        }

        /// <summary>
        /// Reads back the base attributes that <see cref="Save(int, XElement)"/> wrote for the
        /// version: the empty flag.
        /// </summary>
        protected void RecordVersion(int version, XElement node)
        {
            XAttribute readOnly = node.Attribute("ROnly");
            if (readOnly != null && !bool.TryParse(readOnly.Value, out this._isEmpty))
            {
                FileReport.AddError(node.Name.LocalName, readOnly.Name.LocalName, ErrorType.XML_AttributeNotBool, false);
            }
        }

        /// <summary>
        /// The exception a Save throws for a schema version it doesn't know, as the readable kinds
        /// throw it (ControlDataComb).
        /// </summary>
        protected static Exception UnknownSchemaExceptionFor(int version)
        {
            return new NotSupportedException(string.Format("Unknown schema \"{0}\".", version));
        }

        XElement IDataContract.Save(IStorageSchema schema, XElement targetNode)
        {
            return Save(schema, targetNode);
        }
    }
}
