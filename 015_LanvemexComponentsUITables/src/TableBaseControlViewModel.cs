/*
 * Keeps a table's front and rear global status in step with the drawing attributes held in the
 * shared IGlobalStatus store. Four commands write a default or delete marker into that store under
 * the table's front or rear attribute kind. When the store raises DrawingAttributesChanged for one
 * of this table's kinds, SyncGlobalStatusToItems reads the stored values back. It then either
 * hands table items to the derived class's abstract update methods or sets the four UI flags.
 * Derived classes supply the table kind and the reset and update behaviour, and can set
 * IgnoreGlobalStatusChange to stop the callback.
 */
namespace Lanvemex.Components.UI.Tables
{
	using System;
	using System.Collections.Generic;
	using System.Runtime.CompilerServices;
	using Lanvemex.Components.Business;
	using Lanvemex.Components.Data;
	using Lanvemex.Components.Data.PatternData.State;
	using Lanvemex.Components.Data.PatternData.Tables;
	using Lanvemex.Vision;
	/// <summary>
	/// base view for all tables
	/// </summary>
	/// <typeparam name="TDataTableItem">data table item</typeparam>
	public abstract class TableBaseControlViewModel<TDataTableItem> : ViewModelBase
		where TDataTableItem : ITableItemRefBase
	{

		#region Fields

		/// <summary>
		/// Bindable flags telling whether the front or rear attribute is a default or delete
		/// marker; SyncGlobalStatusToItems recomputes them on every sync.
		/// </summary>
		private bool isDefaultGlobalStateActive;
		private bool isDefaultGlobalStateRearActive;
		private bool isRemoveGlobalStatusActive;
		private bool isRemoveGlobalStatusRearActive;

		#endregion Fields
		#region Abstract Methods

		/// <summary>
		/// The front attribute kind comes from mapping this value through
		/// GlobalStatus.GetDrawingAttributeKind, and GetDrawingAttributeRearKind switches on it to
		/// choose the rear kind.
		/// </summary>
		internal abstract TableKind GetTableKind();

		protected abstract void ResetGlobalStatus();
		protected abstract void UpdateGlobalStatus(TDataTableItem globalStatusContentFront, TDataTableItem globalStatusContentRear);

		/// <summary>
		/// Called only when the front and rear kinds differ; the rear variant below is used the
		/// same way.
		/// </summary>
		protected abstract void UpdateGlobalStatusFront(TDataTableItem globalStatusContentFront);


		protected abstract void UpdateGlobalStatusRear(TDataTableItem globalStatusContentRear);

		/// <summary>
		/// Used when front and rear share one kind, for a single stored item; the list overload
		/// below takes a stored List of items.
		/// </summary>
		protected abstract void UpdateGlobalStatus(TDataTableItem globalStatusContentFront);

		protected abstract void UpdateGlobalStatus(IList<TDataTableItem> globalStatusContent);

		#endregion Abstract Methods


		#region Constructors

		protected TableBaseControlViewModel()
		{
			this.GlobalStateDefaultCommand = new ActionCommand(this.OnGlobalStateDefaultCommandExecute);
			this.GlobalStateRearDefaultCommand = new ActionCommand(this.OnGlobalStateRearDefaultCommandExecute);
			this.GlobalStateDeleteCommand = new ActionCommand(this.OnGlobalStateDeleteCommandExecute);
			this.GlobalStateRearDeleteCommand = new ActionCommand(this.OnGlobalStateRearDeleteCommandExecute);
			// GlobalStatus calls GetInstance on every read, so this subscribes to whatever
			// instance the container returns at construction.
			this.GlobalStatus.DrawingAttributesChanged += this.OnDrawingAttributesChanged;
		}

		#endregion Constructors

		#region Properties

		public ActionCommand GlobalStateDefaultCommand { get; }

		public ActionCommand GlobalStateDeleteCommand { get; }

		public ActionCommand GlobalStateRearDefaultCommand { get; }

		public ActionCommand GlobalStateRearDeleteCommand { get; }

		public bool IsDefaultGlobalStateActive
		{
			get
			{
				return this.isDefaultGlobalStateActive;
			}
			set
			{
				if (this.IsDefaultGlobalStateActive != value)
				{
					this.isDefaultGlobalStateActive = value;
					this.OnAutoPropertyChanged("IsDefaultGlobalStateActive");
				}
			}
		}

		public bool IsDefaultGlobalStateRearActive
		{
			get
			{
				return this.isDefaultGlobalStateRearActive;
			}
			set
			{
				if (this.IsDefaultGlobalStateRearActive != value)
				{
					this.isDefaultGlobalStateRearActive = value;
					this.OnAutoPropertyChanged("IsDefaultGlobalStateRearActive");
				}
			}
		}

		public bool IsRemoveGlobalStatusActive
		{
			get
			{
				return this.isRemoveGlobalStatusActive;
			}
			set
			{
				if (this.IsRemoveGlobalStatusActive != value)
				{
					this.isRemoveGlobalStatusActive = value;
					this.OnAutoPropertyChanged("IsRemoveGlobalStatusActive");
				}
			}
		}

		public bool IsRemoveGlobalStatusRearActive
		{
			get
			{
				return this.isRemoveGlobalStatusRearActive;
			}
			set
			{
				if (this.IsRemoveGlobalStatusRearActive != value)
				{
					this.isRemoveGlobalStatusRearActive = value;
					this.OnAutoPropertyChanged("IsRemoveGlobalStatusRearActive");
				}
			}
		}

		internal IGlobalStatus GlobalStatus => DependencyInjectionFactory.GetInstance<IGlobalStatus>();

		/// <summary>
		/// While true, store change events are ignored, so a derived class can write attributes
		/// without syncing back into itself.
		/// </summary>
		protected bool IgnoreGlobalStatusChange { get; set; }

		#endregion Properties

		/// <summary>
		/// syncs the global status to the items
		/// </summary>
		protected void SyncGlobalStatusToItems()
		{
			object globalStatusObjFrong;
			// The rear kind equals the front kind except for the three table kinds handled in
			// GetDrawingAttributeRearKind.
			DrawingAttributeKind frontKind = this.GlobalStatus.GetDrawingAttributeKind(this.GetTableKind());
			DrawingAttributeKind rearKind = this.GetDrawingAttributeRearKind();

			this.GlobalStatus.DrawingAttributes.TryGetValue(frontKind, out globalStatusObjFrong);

			if (frontKind != rearKind)
			{
				object globalStatusObjRear;
				this.GlobalStatus.DrawingAttributes.TryGetValue(rearKind, out globalStatusObjRear);

				// If either side holds no table item, everything is reset first; the side that
				// does hold an item is then reapplied on top.
				if (!(globalStatusObjFrong is TDataTableItem) || !(globalStatusObjRear is TDataTableItem))
				{
					this.ResetGlobalStatus();
				}

				if (globalStatusObjFrong is TDataTableItem)
				{
					this.UpdateGlobalStatusFront((TDataTableItem)globalStatusObjFrong);
				}
				else
				{
					// A non-item value sets the flags from its marker type. Control data whose
					// kind maps to this table's front kind overrides the remove flag with IsEmpty.
					// For example, an empty control-data value turns the remove flag on even
					// though it is no delete marker.
					this.IsDefaultGlobalStateActive = globalStatusObjFrong is IDrawingAttributeDefault;
					this.IsRemoveGlobalStatusActive = globalStatusObjFrong is IDrawingAttributeDelete;

					var globalStatusControlData = globalStatusObjFrong as IControlDataBase;
					if (globalStatusControlData != null && this.GlobalStatus.GetDrawingAttributeKind(globalStatusControlData.Kind) == frontKind)
					{
						this.IsRemoveGlobalStatusActive = globalStatusControlData.IsEmpty;
					}
				}

				if (globalStatusObjRear is TDataTableItem)
				{
					this.UpdateGlobalStatusRear((TDataTableItem)globalStatusObjRear);
				}
				else
				{
					this.IsDefaultGlobalStateRearActive = globalStatusObjRear is IDrawingAttributeDefault;
					this.IsRemoveGlobalStatusRearActive = globalStatusObjRear is IDrawingAttributeDelete;

					var globalStatusControlData = globalStatusObjRear as IControlDataBase;
					if (globalStatusControlData != null && this.GlobalStatus.GetDrawingAttributeKind(globalStatusControlData.Kind) == frontKind)
					{
						this.IsRemoveGlobalStatusRearActive = globalStatusControlData.IsEmpty;
					}
				}
			}
			else
			{
				if (globalStatusObjFrong is TDataTableItem)
				{
					this.UpdateGlobalStatus((TDataTableItem)globalStatusObjFrong);
				}
				else
				{
					// Only a List of items is recognised here; any other value, including null
					// when the key is absent, resets the status.
					var dataTableItems = globalStatusObjFrong as List<TDataTableItem>;
					if (dataTableItems != null)
					{
						this.UpdateGlobalStatus(dataTableItems);
					}
					else
					{
						this.ResetGlobalStatus();
					}
				}

				// The flags are set after the update in every branch, so a stored table item
				// clears both flags unless it also implements a marker interface.
				this.IsDefaultGlobalStateActive = globalStatusObjFrong is IDrawingAttributeDefault;
				this.IsRemoveGlobalStatusActive = globalStatusObjFrong is IDrawingAttributeDelete;

				var globalStatusControlData = globalStatusObjFrong as IControlDataBase;
				if (globalStatusControlData != null && this.GlobalStatus.GetDrawingAttributeKind(globalStatusControlData.Kind) == frontKind)
				{
					this.IsRemoveGlobalStatusActive = globalStatusControlData.IsEmpty;
				}
			}
		}

		#region Methods

		/// <summary>
		/// Starts from the front kind and replaces it only for StitchLength, StitchLengthSecond and
		/// Reclaiming; every other table uses one kind for both sides.
		/// </summary>
		private DrawingAttributeKind GetDrawingAttributeRearKind()
		{
			DrawingAttributeKind rearKind = this.GlobalStatus.GetDrawingAttributeKind(this.GetTableKind());

			switch (this.GetTableKind())
			{
				case TableKind.StitchLength:
					rearKind = DrawingAttributeKind.StitchLengthRear;
					break;

				case TableKind.StitchLengthSecond:
					rearKind = DrawingAttributeKind.StitchLengthSecondRear;
					break;

				case TableKind.Reclaiming:
					rearKind = DrawingAttributeKind.ReclaimingRear;
					break;
				}
			return rearKind;
		}

		#endregion Methods

		private void OnDrawingAttributesChanged(object sender, EventArgs<DrawingAttributeKind> e)
		{
			if (!this.IgnoreGlobalStatusChange)
			{
				DrawingAttributeKind frontKind = this.GlobalStatus.GetDrawingAttributeKind(this.GetTableKind());
				DrawingAttributeKind rearKind = this.GetDrawingAttributeRearKind();

				// Events for unrelated attribute kinds are skipped, so other tables' changes cost
				// no resync.
				if (frontKind == e.Argument || rearKind == e.Argument)
				{
					this.SyncGlobalStatusToItems();
				}
			}
		}

		private void OnGlobalStateDefaultCommandExecute()
		{
			// Stores a new default marker under the front kind; the flags follow once the store's
			// change event reaches SyncGlobalStatusToItems.
			DrawingAttributeKind attributeKind = this.GlobalStatus.GetDrawingAttributeKind(this.GetTableKind());
			this.GlobalStatus.DrawingAttributes.Add(attributeKind, DependencyInjectionFactory.GetInstance<IDrawingAttributeDefault>());
		}

		private void OnGlobalStateDeleteCommandExecute()
		{
			DrawingAttributeKind attributeKind = this.GlobalStatus.GetDrawingAttributeKind(this.GetTableKind());
			this.GlobalStatus.DrawingAttributes.Add(attributeKind, DependencyInjectionFactory.GetInstance<IDrawingAttributeDelete>());
		}

		private void OnGlobalStateRearDefaultCommandExecute()
		{
			// For tables without a dedicated rear kind this is the front kind, so the rear command
			// writes the same entry as the front one.
			DrawingAttributeKind attributeKind = this.GetDrawingAttributeRearKind();
			this.GlobalStatus.DrawingAttributes.Add(attributeKind, DependencyInjectionFactory.GetInstance<IDrawingAttributeDefault>());
		}

		private void OnGlobalStateRearDeleteCommandExecute()
		{
			DrawingAttributeKind attributeKind = this.GetDrawingAttributeRearKind();
			this.GlobalStatus.DrawingAttributes.Add(attributeKind, DependencyInjectionFactory.GetInstance<IDrawingAttributeDelete>());
		}
	}
}
