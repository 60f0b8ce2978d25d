/*
 * Exposes the four settings of a gore data object to the UI. Each setter writes through a
 * ChangeShapeLine transaction and raises no notification itself. The notification comes back when
 * the data object raises Changed, and OnGoreChanged then raises the matching property and
 * republishes the same arguments through ItemChanged. Call Cleanup to detach from the data object.
 */
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.UI;
using System;

namespace Lanvemex.Components.ViewModelFactory
{
    /// <summary>
    ///     Represents the view model of a gore data ref.
    /// </summary>
    public class GoreDataRefViewModel : BindingBase, IGoreDataRefViewModel
    {
        #region Fields

        /// <summary>
        /// Keeps the ItemChanged subscribers; OnGoreChanged fires it.
        /// </summary>
        private readonly UiWeakEvent itemChangedUiWeakEvent = new UiWeakEvent();

        #endregion

        #region Constructors

        public GoreDataRefViewModel([JetBrains.Annotations.NotNull] IGoreDataRef goreDataRef)
        {
            this.GoreData = goreDataRef;
            // This subscription is the only path by which edits, whether from these setters or
            // elsewhere, become property notifications here.
            this.GoreData.Changed += this.OnGoreChanged;
        }

        #endregion

        #region Properties

        /// <inheritdoc />
        public IGoreDataRef GoreData { get; }

        /// <inheritdoc />
        public Boolean IsAlignNumberOfRows
        {
            get
            {
                return this.GoreData.IsAlignNumberOfRows;
            }

            set
            {
                // An unchanged value opens no transaction; this pattern repeats in every setter
                // below.
                if (this.IsAlignNumberOfRows != value)
                {
                    Lanvemex.Components.Data.TransactionManagerHelper.UseTransaction(TransactionId.ChangeShapeLine, () => this.GoreData.IsAlignNumberOfRows = value);
                }
            }
        }

        /// <inheritdoc />
        public Boolean IsBindOff
        {
            get
            {
                return this.GoreData.IsBindOff;
            }

            set
            {
                if (this.IsBindOff != value)
                {
                    Lanvemex.Components.Data.TransactionManagerHelper.UseTransaction(TransactionId.ChangeShapeLine, () => this.GoreData.IsBindOff = value);
                }
            }
        }

        /// <inheritdoc />
        public Int16 NumberOfRowsAdditional
        {
            get
            {
                return this.GoreData.NumberOfRowsAdditional;
            }

            set
            {
                if (this.NumberOfRowsAdditional != value)
                {
                    Lanvemex.Components.Data.TransactionManagerHelper.UseTransaction(TransactionId.ChangeShapeLine, () => this.GoreData.NumberOfRowsAdditional = value);
                }
            }
        }

        /// <inheritdoc />
        public Int16 NumberOfRowsInGore
        {
            get
            {
                return this.GoreData.NumberOfRowsInGore;
            }

            set
            {
                if (this.NumberOfRowsInGore != value)
                {
                    Lanvemex.Components.Data.TransactionManagerHelper.UseTransaction(TransactionId.ChangeShapeLine, () => this.GoreData.NumberOfRowsInGore = value);
                }
            }
        }

        #endregion

        #region Events

        /// <inheritdoc />
        public event EventHandler<EventArgs<GoreDataRefProperties>> ItemChanged
        {
            add
            {
                this.itemChangedUiWeakEvent.Add(value);
            }

            remove
            {
                this.itemChangedUiWeakEvent.Remove(value);
            }
        }

        #endregion

        #region Methods

        /// <inheritdoc />
        public void Cleanup()
        {
            // Removes the only subscription this class makes; there is no base cleanup to call.
            this.GoreData.Changed -= this.OnGoreChanged;
        }

        /// <inheritdoc />
        public void OnLanguageChanged()
        {
            // Raising a change for Translation makes bindings re-read that member after the
            // language switch.
            this.OnPropertyChanged(() => this.Translation);
        }

        private void OnGoreChanged(Object sender, EventArgs<GoreDataRefProperties> e)
        {
            // An argument that matches no case raises no property notification but is still
            // republished below.
            switch (e.Argument)
            {
                case GoreDataRefProperties.IsBindOff:
                    this.OnPropertyChanged(() => this.IsBindOff);
                    break;
                case GoreDataRefProperties.IsAlignNumberOfRows:
                    this.OnPropertyChanged(() => this.IsAlignNumberOfRows);
                    break;
                case GoreDataRefProperties.NumberOfRowsInGore:
                    this.OnPropertyChanged(() => this.NumberOfRowsInGore);
                    break;
                case GoreDataRefProperties.NumberOfRowsAdditional:
                    this.OnPropertyChanged(() => this.NumberOfRowsAdditional);
                    break;
            }

            // Republishes the data object's original arguments, so subscribers see the same
            // property identifiers.
            this.itemChangedUiWeakEvent.FireEvent(this, e);
        }

        #endregion
    }
}
