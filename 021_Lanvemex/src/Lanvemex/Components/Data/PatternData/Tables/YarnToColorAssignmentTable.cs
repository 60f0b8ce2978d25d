/*
 * Holds a yarn-to-color assignment as a table item: a yarn key and a shade step count on top of
 * the shared item base. The two property setters mark the item dirty only when the value changes,
 * while CopyTo and Load write the fields directly. Save and Load mirror one XML layout whose
 * attribute and child names come from the Vx member names. Only table version t0 is written or
 * read, with the base data nested in a separate child element.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Linq;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    using Lanvemex.Components.Data.PatternData.Properties;
    using static Lanvemex.Components.Data.PatternData.FileReport;

    sealed partial class YarnToColorAssignmentTable : Table, ITableItemYarnToColorAssignmentRw
    {
        /// <summary>
        /// Member names double as XML names: t0 holds the version number, t1 the yarn key, t2 the
        /// shade steps, b the item-base child and v the child version attribute.
        /// </summary>
        enum Vx
        {
            t0,
            t1,
            t2,
            b,
            v
        }

        private Key16 yarnKey;

        /// <summary>
        /// Starts at 1 for a new item; it is exposed through ThreadCount and written as the t2
        /// attribute.
        /// </summary>
        ushort shadeSteps = 1;

        public YarnToColorAssignmentTable()
        { }



        public override TableKind Kind
        {
            get { return TableKind.YarnToColorAssignment; }
        }

        /// <summary>
        /// Gets or sets the yarn key.
        /// </summary>
        /// <value>The yarn key.</value>
        public Key16 YarnKey
        {
            get => yarnKey;
            set
            {
                // Compares only the Key part, so assigning a value with an equal key is ignored
                // and leaves the dirty flag untouched.
                if (!yarnKey.Key.Equals(value.Key))
                {
                    yarnKey = value; SetDirty(true);
                }
            }
        }

        public ushort ThreadCount
        {
            get => shadeSteps;
            set
            {
                if (shadeSteps != value)
                {
                    shadeSteps = value;
                    SetDirty(true);
                }
            }
        }

        #region ITableItemYarnToColorAssignmentRw Members

        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")]
        public ITableItemYarnToColorAssignmentRw GetWriteable()
        {
            return Writeable();
        }

        #endregion

        public override void CopyTo(ITableItemBaseRw item)
        {
            // Throws when the target is null or another table type; the two fields are then
            // assigned directly, so the setters' change checks and dirty marking are skipped for
            // them.
            YarnToColorAssignmentTable i = item as YarnToColorAssignmentTable;
            if (i == null)
                throw new InvalidOperationException(Resources.YarnToColorAssignmentTableShouldNotBeNullHere);

            base.CopyTo(i);
            i.yarnKey = yarnKey;
            i.shadeSteps = shadeSteps;

        }

        public override XElement Save(IStorageSchema schema, XElement targetNode)
        {
            Table.Version version = schema.GetVersionFor(TableVersion);

            // With Version.None nothing is added to the node and null is returned instead of the
            // node.
            if (version != Table.Version.None)
            {
                targetNode.Add(new XAttribute(Vx.t0.ToString(), (int)version));

                // Any version other than t0 throws, after the t0 version attribute has already
                // been added to the node.
                if (version == Version.t0)
                {
                    targetNode.Add(new XAttribute(Vx.t1.ToString(), yarnKey));
                    targetNode.Add(new XAttribute(Vx.t2.ToString(), shadeSteps));
                }
                else
                    throw new PatternDataException(Resources.InvalidVersionInTable(GetType().Name, version));

                targetNode.Add(AttributeIO.SerializeChildVersion(this, schema, Vx.v.ToString()));
                // The item base (key, description, flags) goes into a "b" child, which Load hands back.
                targetNode.Add(base.Save(schema, new XElement(Vx.b.ToString())));
                return targetNode;
            }
            return null;
        }

        public override bool Load(XElement node)
        {
            // A null version skips all parsing and the method still reports success.
            Table.Version? version = GetChildTableVersionFor(node);

            if (version.HasValue)
            {
                switch (version.Value)
                {
                    case Version.t0:

                        // Attributes are matched by name against Vx; t0 and v carry version data
                        // rather than item data, so they are skipped.
                        foreach (XAttribute attrib in node.Attributes())
                        {
                            Vx att;
                            if (!Enum.TryParse(attrib.Name.ToString(), out att))
                                node.Report(WarningType.UnexpectedValue_IO_YarnTable, attrib.Name.ToString());
                            else
                            {
                                switch (att)
                                {
                                    case Vx.t0:
                                    case Vx.v:
                                        break;
                                    case Vx.t1:
                                        if (!Key16.TryParse(attrib.Value, out yarnKey))
                                            node.Report(WarningType.UnexpectedValue_IO_YarnTable, attrib.Name.ToString());
                                        break;
                                    case Vx.t2:
                                        // On a failed parse UInt16.TryParse sets shadeSteps to 0,
                                        // not its default of 1, and only a warning is raised.
                                        if (!UInt16.TryParse(attrib.Value, out shadeSteps))
                                            node.Report(WarningType.UnexpectedValue_IO_YarnTable, attrib.Name.ToString());
                                        break;
                                    // Reached for a name that parses as Vx but is not handled as
                                    // an attribute here, such as b.
                                    default:
                                        node.Report(WarningType.UnknownAttribute_IO, att.ToString());
                                        break;
                                }
                            }
                        }

                        foreach (XElement childNode in node.Descendants())
                        {
                            Vx child;
                            if (!Enum.TryParse(childNode.Name.ToString(), out child))
                                node.Report(WarningType.UnknownTable_IO, childNode.Name.ToString());
                            else
                            {
                                switch (child)
                                {
                                    case Vx.b:
                                        // An item base part that the base refuses aborts the whole
                                        // load with false, unlike the other problems, which only
                                        // warn.
                                        if (!base.Load(childNode))
                                            return false;
                                        break;
                                    default:
                                        node.Report(WarningType.UnknownTable_IO, child.ToString());
                                        break;
                                }
                            }
                        }

                        break;
                    default:
                        // An unsupported version is reported but none of the node is parsed;
                        // execution falls through to return true.
                        node.ReportError(IOHelper.VersionUnsupported($"{GetType().Name} {IOHelper.GetPathFor(this)}", version.Value), false);
                        break;
                }
            }

            return true;
        }
    }
}
