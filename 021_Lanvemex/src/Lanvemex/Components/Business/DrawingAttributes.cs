using System;
using System.Diagnostics;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.Data.PatternData.PatternElement;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.Business
{

    /// <summary>
    /// Implementation of the interface <see cref="IDrawingAttributePatternElement"/>.
    /// </summary>
    sealed class DrawingAttributePatternElement : IDrawingAttributePatternElement
    {

        /// <summary>
        /// initialises a new instance of the <see cref="DrawingAttributePatternElement"/> class.
        /// </summary>
        public DrawingAttributePatternElement()
        {
            // Insert mode is off for all three data kinds until the caller turns it on explicitly.
            this.IsInsertModeColors = false;
            this.IsInsertModeControlData = false;
            this.IsInsertModeNeedleActions = false;
        }


        #region IDrawingAttributePatternElement Members
        /// <summary>
        /// Gets or sets the pattern element data.
        /// </summary>
        /// <value>The pattern element data.</value>
        public IPatternElementData PatternElementData { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether this instance is insert mode colors.
        /// </summary>
        /// <value><c>true</c> if this instance is insert mode colors; otherwise, <c>false</c>.</value>
        public bool IsInsertModeColors { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether this instance is insert mode control data.
        /// </summary>
        /// <value><c>true</c> if this instance is insert mode control data; otherwise, <c>false</c>.</value>
        public bool IsInsertModeControlData { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether this instance is insert mode needle actions.
        /// </summary>
        /// <value><c>true</c> if this instance is insert mode needle actions; otherwise, <c>false</c>.</value>
        public bool IsInsertModeNeedleActions { get; set; }
        #endregion IDrawingAttributePatternElement Members
    }
    /// <summary>
    /// Generic implementation of the interface IDrawingAttributeKnittingElement.
    /// </summary>
    class DrawingAttributeKnittingElement : IDrawingAttributeKnittingElement
    {
        /// <summary>
        /// initialises a new instance of the <see cref="DrawingAttributeKnittingElement"/> class.
        /// </summary>
        public DrawingAttributeKnittingElement()
        {
            // Insert mode starts off for colors, control data and needle actions; derived jacquard
            // and shape attributes inherit this default.
            this.IsInsertModeColors = false;
            this.IsInsertModeControlData = false;
            this.IsInsertModeNeedleActions = false;
        }


        #region IDrawingAttributeKnittingElement Members
        /// <summary>
        /// Gets or sets the knitting element host.
        /// </summary>
        public IKnittingElementHost KnittingElementHost { get; set; }


        /// <summary>
        /// Gets or sets the knitting element host with repetitions.
        /// </summary>
        public IKnittingElementHost KnittingElementHostWithRepetitions { get; set; }


        /// <summary>
        /// Gets or sets the regionized knitting element with repetitions.
        /// </summary>
        public IRegionizedKnittingElementData RegionizedKnittingElementWithRepetitions { get; set; }

        /// <summary>
        /// Gets or sets the knitting data inserted in place of the element's own.
        /// </summary>
        public IRegionizedKnittingElementData ReplacementKnittingElementData { get; set; }

        /// <summary>
        /// Gets or sets whether the insert writes the element's source offsets.
        /// </summary>
        public bool WriteXYSrcOffsetDataActive { get; set; }

        /// <summary>
        /// The element's own knitting data: that of the selected region of its host.
        /// </summary>
        public IRegionizedKnittingElementData ToKnittingData()
        {
            return GetRegionizedKnittingElementOfSelectedRegion();
        }


        /// <summary>
        /// Gets or sets the guid of the selected region.
        /// </summary>
        /// <value>The guid of the selected region.</value>
        public Guid GuidOfSelectedRegion { get; set; }

        /// <summary>
        /// Gets the regionized knitting element of KnittingElementHost[GuidOfSelectedRegion].
        /// </summary>
        public IRegionizedKnittingElementData GetRegionizedKnittingElementOfSelectedRegion()
        {
            // The host is read once into a local so the null check and the call use the same
            // instance even if the property is reassigned meanwhile.
            var tmp = KnittingElementHost;
            if (tmp == null)
            {
                // With no host there is nothing to resolve the selected region against, so callers
                // must handle a null result.
                return null;
            }
            return tmp.GetRegionizedKnittingElement(GuidOfSelectedRegion);
        }
        /// <summary>
        /// Gets or sets a value indicating whether this instance is insert mode colors.
        /// </summary>
        /// <value><c>true</c> if this instance is insert mode colors; otherwise, <c>false</c>.</value>
        public bool IsInsertModeColors { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is insert mode control data.
        /// </summary>
        /// <value><c>true</c> if this instance is insert mode control data; otherwise, <c>false</c>.</value>
        public bool IsInsertModeControlData { get; set; }

        /// <summary>
        /// Whether needle actions are drawn in insert mode, alongside the color and control data
        /// flags.
        /// </summary>
        public bool IsInsertModeNeedleActions { get; set; }
        #endregion IDrawingAttributeKnittingElement Members
    }
    /// <summary>
    /// Implementation of the interface <see cref="IDrawingAttributeCdOptions"/>.
    /// </summary>
    sealed class DrawingAttributeCdOptions : IDrawingAttributeCdOptions
    {

        /// <summary>
        /// Initialises a new instance of the <see cref="DrawingAttributeCdOptions"/> class.
        /// </summary>
        public DrawingAttributeCdOptions()
        {
        }


        #region IDrawingAttributeCdOptions Members
        /// <summary>
        /// Gets or sets the control data.
        /// </summary>
        /// <value>The control data.</value>
        public IControlDataBaseRw ControlData { get; set; }
        /// <summary>
        /// Gets or sets the knitting element host.
        /// </summary>
        /// <value>The knitting element host.</value>
        public IKnittingElementHost KnittingElementHost { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether values are changed by incrementing.
        /// </summary>
        public bool? ChangeValueByIncrementing { get; set; }
        #endregion
    }
    /// <summary>
    /// Holds the drawing attribute for a jacquard element.
    /// </summary>
    [DebuggerDisplay("JacquardAttribute = [PictureSide={PictureSide}")]
    sealed class DrawingAttributeJacquard : DrawingAttributeKnittingElement, IDrawingAttributeJacquard
    {
        #region IDrawingAttributeJacquard Members
        /// <summary>
        /// Gets or sets the picture side.
        /// </summary>
        /// <value>The picture side.</value>
        public JacquardPictureSide PictureSide { get; set; }
        #endregion IDrawingAttributeJacquard Members
        #region Cloning
        /// <summary>
        /// Clones this instance.
        /// </summary>
        /// <returns></returns>
        public object Clone() => MemberwiseClone();
        #endregion
    }
    /// <summary>
    /// Holds the drawing attribute for shape needle data.
    /// </summary>
    [DebuggerDisplay("ShapeAttribute = [FormModuleKey={FormModuleKey.Key}, FormModuleKeyL1={FormModuleKeyL1.Key}, ShapeFlags={ShapeFlags}, ShapeFlagsL1={ShapeFlagsL1}, OutOfShape={OutOfShape}, Delete={Delete}]")]
    sealed class DrawingAttributeShapeNeedleData : DrawingAttributeKnittingElement, IDrawingAttributeShapeNeedleData
    {
        #region IDrawingAttributeShapeNeedleData Members
        /// <summary>
        /// Gets or sets the form module key.
        /// </summary>
        /// <value>The formmodulekey.</value>
        public FKey16 FormModuleKey { get; set; }

        /// <summary>
        /// Gets or sets the form module key of level 1.
        /// </summary>
        /// <value>The formmodulekeyl1.</value>
        public FKey16 FormModuleKeyL1 { get; set; }

        /// <summary>
        /// Gets the shape flags.
        /// </summary>
        /// <value>The shapeflags.</value>
        public ShapeFlags ShapeFlags { get; private set; }
        /// <summary>
        /// Every change of the shape flags goes through here so the host is told about it; setting
        /// ShapeFlags directly would skip that notification.
        /// </summary>
        void SetShapeFlags(ShapeFlags newShapeFlags)
        {
            this.ShapeFlags = newShapeFlags;
            if (this.KnittingElementHost != null)
            {
                // The host is notified with the selected region and this attribute; without a host
                // the flags are still stored but nobody is informed.
                this.KnittingElementHost.RegionizedKnittingElementChanged((Guid?)GuidOfSelectedRegion, this);
            }
        }

        /// <summary>
        /// Gets or sets the shape flags of level 1.
        /// </summary>
        /// <value>The shapeflagsl1.</value>
        public ShapeFlags ShapeFlagsL1 { get; set; }

        /// <summary>
        /// Gets or sets the number of needles the shape element spans.
        /// </summary>
        public int NeedleCount { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this element is to be deleted.
        /// </summary>
        /// <value><c>true</c> if [do delete]; otherwise, <c>false</c>.</value>
        public bool DoDelete { get; set; }
        #endregion IDrawingAttributeShapeNeedleData Members
        #region Public methods
        /// <summary>
        /// Checks the argument and sets the shape flags.
        /// </summary>
        /// <param name="newShapeFlags">new shapeflags.</param>
        public void CheckAndSetShapeFlags(ShapeFlags newShapeFlags)
        {
            // NCell is the fallback type when there is no host, which leaves the flags unadjusted
            // because only StandardJacquard and BasicStructure are treated specially.
            KnittingElementTypes ketype = KnittingElementTypes.Needle;
            if (this.KnittingElementHost != null)
            {
                // KnittingElement is read without a null check, so a host must always carry a
                // knitting element here.
                ketype = this.KnittingElementHost.KnittingElement.KnittingElementType;
            }
            CheckAndSetShapeFlags(newShapeFlags, ketype);
        }
        /// <summary>
        /// Checks the argument and sets the shape flags.
        /// </summary>
        /// <param name="newShapeFlags">new shapeflags.</param>
        /// <param name="ketype">The knitting element type.</param>
        public void CheckAndSetShapeFlags(ShapeFlags newShapeFlags, KnittingElementTypes ketype)
        {
            // For StandardJacquard a narrowing overlap of No is raised to Normal; any other
            // narrowing value is kept as given.
            if (ketype == KnittingElementTypes.JacquardElement)
            {
                if (newShapeFlags.GetNarrowingOverlapWidth() == ShapeOverlapWidthNarrowing.No)
                {
                    newShapeFlags = newShapeFlags.SetNarrowingOverlapWidth(ShapeOverlapWidthNarrowing.Automatic);
                }
            }
            else if (ketype == KnittingElementTypes.StitchPattern)
            {
                // For BasicStructure only the widening overlap is corrected, from No to Normal;
                // narrowing is left untouched.
                if (newShapeFlags.GetWideningOverlapWidth() == ShapeOverlapWidthWidening.Off)
                {
                    newShapeFlags = newShapeFlags.SetWideningOverlapWidth(ShapeOverlapWidthWidening.Automatic);
                }
            }
            // The possibly adjusted flags are stored and the host notified even when nothing
            // changed.
            SetShapeFlags(newShapeFlags);
        }
        #endregion

        #region ICloneable Members
        /// <summary>
        /// Clones this instance.
        /// </summary>
        /// <returns></returns>
        public object Clone() => MemberwiseClone();
        #endregion

        #region Equality members

        /// <summary>
        /// Determines whether [is equal to] [the specified value].
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>
        ///   <c>true</c> if [is equal to] [the specified value]; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object value)
        {
            // Equality compares only the five shape values, not the host, the region or the insert
            // mode flags inherited from the base.
            if (value == null)
            {
                return false;
            }
            if (this == value)
            {
                return true;
            }
            // An exact type match is required, so an instance of any other type never counts as
            // equal even when its values match.
            if (value.GetType() != typeof(DrawingAttributeShapeNeedleData))
            {
                return false;
            }
            return this.Equals((DrawingAttributeShapeNeedleData)value);
        }

        /// <summary>
        /// Determines whether [is equal to] [the specified value].
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>
        ///   <c>true</c> if [is equal to] [the specified value]; otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(DrawingAttributeShapeNeedleData value)
        {
            if (value == null)
            {
                return false;
            }
            if (this == value)
            {
                return true;
            }
            // Must stay in step with GetHashCode: each field compared here has to be hashed there,
            // and the other way round.
            return
                this.FormModuleKey.Equals(value.FormModuleKey) &&
                this.FormModuleKeyL1.Equals(value.FormModuleKeyL1) &&
                this.ShapeFlags == value.ShapeFlags &&
                this.ShapeFlagsL1 == value.ShapeFlagsL1 &&
                this.DoDelete == value.DoDelete;
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="T:System.Object"/>.
        /// </returns>
        public override int GetHashCode()
        {
            // Multiplying by 397 or 139 before each XOR spreads the fields apart so swapped values
            // seldom collide; the hash changes whenever a mutable field changes, so these objects
            // must not be changed while they are keys in a hash table.
            return (
                (((FormModuleKey.GetHashCode() * 397 ^ FormModuleKeyL1.GetHashCode()) * 397
                  ^ ShapeFlags.GetHashCode()) * 139 ^ ShapeFlagsL1.GetHashCode()) * 139
                 ^ DoDelete.GetHashCode());
        }
        #endregion
    }
}
