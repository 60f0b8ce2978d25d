/*
 * CamFunction describes a single cam slot, identified by a knitting system, needle bed and
 * carriage direction, together with the set of system functions assigned to that slot. The three
 * identifying fields pack into one integer Key. GetKey builds that key, and the Key setter splits
 * it back into the fields through the validating property setters. The assigned functions are
 * stored as flags in a BitArray indexed by SysFunction value. AddCamFunction, RemoveCamFunction
 * and FillFrom change these flags, while CamFunctions, Contains and CreateElement read them.
 * FillFrom only accepts schema version 3, which is the same version CreateElement writes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Lanvemex;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.Machine;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Infrastructure.Misc.Extensions;
using KnittingSystem = Lanvemex.Components.Data.PatternData.State.IControlDataEnums.KnittingSystem;
using NeedleBed = Lanvemex.Components.Data.PatternData.State.IControlDataEnums.NeedleBed;
using CarriageDirection = Lanvemex.Components.Data.PatternData.State.IControlDataEnums.CarriageDirection;

namespace Vision.Models.Configuration.Machine.Cams
{
    /// <summary>
    /// Callers can use Key as a compact identifier for a slot, because it is unique for every valid
    /// combination of system, bed and direction.
    /// </summary>
    sealed class CamFunction : IMcAttribCamFunctionItem,
                               ILanvemexCloneable<CamFunction>,
                               IStorableXml
    {
        #region Construction

        #region Public methods

        public CamFunction()
        { }

        #endregion

        #endregion

        #region Properties

        #region Public properties

        /// <summary>
        /// Key is computed on demand from the three fields and is never stored. Assigning it sets
        /// all three fields through their setters, so an undecodable part throws
        /// ArgumentOutOfRangeException and can leave the fields partly updated.
        /// </summary>
        public int Key
        {
            get { return GetKey(_systemNumber, _needleBed, _carriageDirection); }
            set
            {
                SystemNumber = ((KnittingSystem)(Byte)(value / KnittingSystemFactor));
                // Dividing by 6 and then taking the remainder by 4 (24 / 6) removes the system
                // part. For example, 54 decodes as system 54 / 24 = 2, bed (54 / 6) % 4 = 1 and
                // direction 54 % 3 = 0.
                NeedleBed = ((NeedleBed)(Byte)((value / NeedleBedFactor) % (KnittingSystemFactor / NeedleBedFactor)));
                CarriageDirection = ((CarriageDirection)(Byte)(value % CarriageDirectionFactor));
            }
        }

        public KnittingSystem SystemNumber
        {
            get { return _systemNumber; }
            set
            {
                // Only None and S1 through S5 are accepted, which is the same set GetKey accepts.
                // Any other value throws and leaves the stored system unchanged.
                if ((value == KnittingSystem.None) || (value == KnittingSystem.S1)
                    || (value == KnittingSystem.S2) || (value == KnittingSystem.S3)
                    || (value == KnittingSystem.S4) || (value == KnittingSystem.S5))
                {
                    _systemNumber = value;
                }
                else
                    throw new ArgumentOutOfRangeException("value", value, null);
            }
        }

        public NeedleBed NeedleBed
        {
            get { return _needleBed; }
            set
            {
                // The bed must be one of the four named beds. Any other value throws
                // ArgumentOutOfRangeException.
                if ((value == NeedleBed.Front) || (value == NeedleBed.Back)
                    || (value == NeedleBed.FrontTuck) || (value == NeedleBed.BackTuck))
                {
                    _needleBed = value;
                }
                else
                    throw new ArgumentOutOfRangeException("value", value, null);
            }
        }

        public CarriageDirection CarriageDirection
        {
            get { return _carriageDirection; }
            set
            {
                // Only an ordering check against RightToLeft; the accepted set depends on the enum's
                // numeric values.
                if (value <= CarriageDirection.RightToLeft)
                    _carriageDirection = value;
                else
                    throw new ArgumentOutOfRangeException("value", value, null);
            }
        }

        /// <summary>
        /// Adding returns false and changes nothing when the function is one of the excluded values
        /// or is already present. The return value is true only when a flag actually changed from
        /// clear to set.
        /// </summary>
        public bool AddCamFunction(SysFunction camFunction)
        {
            if (((camFunction == SysFunction.InvalidSystemFunction) || (camFunction == SysFunction.Stitch4)
                || (camFunction == SysFunction.Stitch5) || (camFunction == SysFunction.Stitch6)))
            {
                return false;
            }
            // The function's numeric value is used directly as the bit index, so the flag order
            // follows the SysFunction enum.
            if (_camFunctions[(Int32)camFunction])
                return false;

            _camFunctions[(Int32)camFunction] = true;
            return true;
        }

        /// <summary>
        /// Removing mirrors AddCamFunction: it returns false for the excluded values or a flag that
        /// is already clear, and true only when a set flag was cleared.
        /// </summary>
        public bool RemoveCamFunction(SysFunction camFunction)
        {
            if (((camFunction == SysFunction.InvalidSystemFunction) || (camFunction == SysFunction.Stitch4)
                || (camFunction == SysFunction.Stitch5) || (camFunction == SysFunction.Stitch6)))
            {
                return false;
            }
            if (!_camFunctions[(Int32)camFunction])
                return false;

            _camFunctions[(Int32)camFunction] = false;
            return true;
        }

        /// <summary>
        /// The length check makes values at or past the end of the BitArray report false instead of
        /// indexing outside it.
        /// </summary>
        public bool Contains(SysFunction camFunction)
        {
            return ((Int32)camFunction < _camFunctions.Length) && _camFunctions[(Int32)camFunction];
        }

        /// <summary>
        /// Each read builds a new list in ascending SysFunction order. Callers therefore get a
        /// snapshot that later Add or Remove calls do not change.
        /// </summary>
        public IEnumerable<SysFunction> CamFunctions
        {
            get
            {
                var camFunctions = new List<SysFunction>();
                for (var i = 0; i < _camFunctions.Length; i++)
                {
                    if (_camFunctions[i])
                        camFunctions.Add((SysFunction)i);
                }
                return camFunctions.AsEnumerable();
            }
        }

        #endregion

        #region ILanvemexCloneable
        /// <summary>
        /// MemberwiseClone copies the three enum fields by value but shares the BitArray reference.
        /// </summary>
        public CamFunction LanvemexClone()
        {
            var clonedCaFunction = (CamFunction)MemberwiseClone();
            // Replacing the shared BitArray with its own copy means that adding or removing
            // functions on the clone does not change the original.
            clonedCaFunction._camFunctions = (BitArray)_camFunctions.Clone();

            return clonedCaFunction;
        }

        #endregion

        #endregion

        #region Methods

        #region Public methods

        /// <summary>
        /// Each argument is checked against its accepted set before combining, so an invalid value
        /// throws instead of producing a key that collides with another slot.
        /// </summary>
        public static int GetKey(KnittingSystem knittingSystem, NeedleBed needleBed, CarriageDirection carriageDirection)
        {
            switch (knittingSystem)
            {
                case KnittingSystem.None:
                case KnittingSystem.S1:
                case KnittingSystem.S2:
                case KnittingSystem.S3:
                case KnittingSystem.S4:
                case KnittingSystem.S5:
                    break;
                default:
                    throw new ArgumentOutOfRangeException("knittingSystem", knittingSystem, null);
            }

            switch (needleBed)
            {
                case NeedleBed.Front:
                case NeedleBed.Back:
                case NeedleBed.FrontTuck:
                case NeedleBed.BackTuck:
                    break;
                default:
                    throw new ArgumentOutOfRangeException("needleBed", needleBed, null);
            }

            switch (carriageDirection)
            {
                case CarriageDirection.RightToLeft:
                case CarriageDirection.LeftToRight:
                    break;
                default:
                    throw new ArgumentOutOfRangeException("carriageDirection", carriageDirection, null);
            }

            // The key is system * 24 + bed * 6 + direction, with each part taken as its byte
            // value. For example, system 2, bed 1 and direction 0 give 48 + 6 + 0 = 54.
            return (Byte)knittingSystem * KnittingSystemFactor +
                   (Byte)needleBed * NeedleBedFactor +
                   (Byte)carriageDirection;
        }

        #endregion

        #region IStorageXml

        #region IStorableXml

        /// <summary>
        /// The data is written onto the given parent element rather than a new one. Schema version
        /// 0 writes nothing and returns null, version 3 writes the data, and any other version
        /// throws NotSupportedException.
        /// </summary>
        public XElement CreateElement(IStorageSchema schema, XElement parent)
        {
            switch (schema.GetVersion(global::A.UOV.Schema))
            {
                case 0:
                    return null;
                case 3:
                    parent.Attribute(FieldTag.Version, schema.GetVersion(global::A.UOV.Schema));
                    parent.Attribute(FieldTag.KnittingSystem, SystemNumber);
                    parent.Attribute(FieldTag.NeedleBed, NeedleBed);
                    parent.Attribute(FieldTag.CarriageDirection, CarriageDirection);

                    // A Functions element is always added, even when no function is set, and it
                    // gets one Function child per set flag in ascending order.
                    var functionsElem = new XElement(FieldTag.Functions.ToString());
                    foreach (var camFunction in CamFunctions)
                        functionsElem.Add(new XElement(FieldTag.Function.ToString(), camFunction));

                    parent.Add(functionsElem);
                    break;
                default:
                    throw new NotSupportedException(GetType().Name + " unsupported schema version " + schema.GetVersion(global::A.UOV.Schema));
            }

            // In version 3 the parent always has the Functions child at this point, so parent is
            // returned; null is returned only for version 0.
            return parent.IsEmpty || !parent.HasElements ? null : parent;
        }

        /// <summary>
        /// FillFrom returns false when the Version attribute is missing or is not 3. Otherwise it
        /// returns true, even if warnings or errors were reported along the way. Attributes are
        /// applied in document order, and any attribute that is absent keeps its previous value.
        /// </summary>
        public bool FillFrom(XElement value)
        {
            var version = value.GetXAttribute<Int32>(FieldTag.Version);
            if (version == null)
                return false;
            switch ((Int32)version)
            {
                case 3:
                    foreach (var attribute in value.Attributes())
                    {
                        FieldTag fieldTag;
                        // Names that do not match a FieldTag are reported as warnings and skipped,
                        // so newer files with extra attributes still load.
                        if (!Enum.TryParse(attribute.NameAsString(), out fieldTag))
                        {
                            FileReport.AddWarning(value.NameAsString(), attribute.NameAsString(), WarningType.ReadingUnknownVersionField);
                            continue;
                        }

                        switch (fieldTag)
                        {
                            case FieldTag.Version:
                                break;
                            case FieldTag.KnittingSystem:
                                KnittingSystem knittingSystem;
                                // Enum.TryParse also accepts numeric strings, including numbers
                                // outside the defined names. Such a value passes here, and the
                                // property setter then throws ArgumentOutOfRangeException.
                                if (!Enum.TryParse(attribute.Value, out knittingSystem))
                                {
                                    FileReport.AddError(value.NameAsString(), fieldTag.ToString(), ErrorType.ReadingValueInvalid, true);
                                    break;
                                }
                                SystemNumber = knittingSystem;
                                break;
                            case FieldTag.NeedleBed:
                                NeedleBed needleBed;
                                if (!Enum.TryParse(attribute.Value, out needleBed))
                                {
                                    FileReport.AddError(value.NameAsString(), fieldTag.ToString(), ErrorType.ReadingValueInvalid, true);
                                    break;
                                }
                                NeedleBed = needleBed;
                                break;
                            case FieldTag.CarriageDirection:
                                CarriageDirection carriageDirection;
                                if (!Enum.TryParse(attribute.Value, out carriageDirection))
                                {
                                    FileReport.AddError(value.NameAsString(), fieldTag.ToString(), ErrorType.ReadingValueInvalid, true);
                                    break;
                                }
                                CarriageDirection = carriageDirection;
                                break;
                            default:
                                FileReport.AddWarning(value.NameAsString(), attribute.NameAsString(), WarningType.ReadingUnknownVersionField);
                                break;
                        }
                    }

                    // The existing flags are cleared before reading, so the loaded functions
                    // replace the current set instead of merging with it. An element with no
                    // Functions child leaves the set empty.
                    _camFunctions.SetAll(false);
                    foreach (var childElement in value.Elements())
                    {
                        FieldTag fieldTag;
                        if (!Enum.TryParse(childElement.NameAsString(), out fieldTag))
                        {
                            FileReport.AddWarning(value.NameAsString(), childElement.NameAsString(), WarningType.ReadingUnknownVersionField);
                            continue;
                        }

                        switch (fieldTag)
                        {
                            case FieldTag.Functions:
                                foreach (var funcElem in childElement.Elements())
                                {
                                    FieldTag fieldTagFunction;
                                    if (!Enum.TryParse(funcElem.NameAsString(), out fieldTagFunction))
                                    {
                                        FileReport.AddWarning(value.NameAsString(), funcElem.NameAsString(), WarningType.ReadingUnknownVersionField);
                                        continue;
                                    }

                                    switch (fieldTagFunction)
                                    {
                                        case FieldTag.Function:

                                            SysFunction camFunction;
                                            if (!Enum.TryParse(funcElem.Value, out camFunction))
                                            {
                                                FileReport.AddWarning(value.NameAsString(), funcElem.NameAsString(), WarningType.ReadingUnknownVersionFieldValue);
                                                break;
                                            }
                                            // The result is ignored, so duplicates and excluded
                                            // functions from the file are dropped without any
                                            // report.
                                            AddCamFunction(camFunction);
                                            break;
                                        default:
                                            FileReport.AddWarning(value.NameAsString(), fieldTagFunction.ToString(), WarningType.ReadingUnknownVersionField);
                                            break;
                                    }
                                }
                                break;
                            default:
                                FileReport.AddWarning(value.NameAsString(), fieldTag.ToString(), WarningType.ReadingUnknownVersionField);
                                break;
                        }
                    }
                    break;
                default:
                    return false;
            }
            return true;
        }

        #endregion

        #endregion

        #endregion

        #region VariableAttributes
        KnittingSystem _systemNumber;
        NeedleBed _needleBed;
        CarriageDirection _carriageDirection;
        /// <summary>
        /// The BitArray's length is the numeric value of AssignNWayFeeder, so valid indices run
        /// from 0 up to one below that value.
        /// </summary>
        BitArray _camFunctions = new BitArray((Int32)SysFunction.AssignNWayFeeder);
        #endregion

        #region ConstantAttributes

        /// <summary>
        /// The factors nest as 24 = 4 beds * 6 and 6 = 2 * 3, so each part of the key occupies its
        /// own range.
        /// </summary>
        private const Int32 KnittingSystemFactor = 24;
        private const Int32 NeedleBedFactor = 6;
        private const Int32 CarriageDirectionFactor = 3;
        #endregion

        #region Enums

        #region FieldTag

        /// <summary>
        /// The member names serve as both the XML element and attribute names and the targets for
        /// Enum.TryParse. Renaming a member therefore changes the stored format and breaks reading
        /// of existing files.
        /// </summary>
        enum FieldTag
        {
            KnittingSystem,
            NeedleBed,
            CarriageDirection,
            Functions,
            Function,
            Version,
        }
        
        #endregion

        #endregion
    }
}
