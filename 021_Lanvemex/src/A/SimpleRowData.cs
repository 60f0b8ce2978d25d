/*
 * Answers a row's needle and control data lookups: each kind is read first from the row's own
 * dictionary or vector list, and only when the row holds none of that kind from the owning state's
 * default needle or control data. The IsDefault and Used members report only the row's own
 * entries, and the Fields properties let callers replace the row's collections whole.
 */
using System.Collections.Generic;
using System.Linq;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using static Lanvemex.Components.Data.PatternData.FileReport;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Data.PatternData.State;
using VisionApp.UserLibraries;

namespace A
{
    /// <summary>
    /// Row data of a state that falls back to the default data of the state.
    /// </summary>
    internal sealed class SimpleRowData : ISimpleRowData
    {
        /// <summary>
        /// The state whose DefaultNeedleData and DefaultControlData answer every kind the row does
        /// not hold itself.
        /// </summary>
        private readonly StateDataBase _state;
        private Dictionary<NeedleDataKind, NeedleDataBase> _needleData = new Dictionary<NeedleDataKind, NeedleDataBase>();
        private VectorList<ControlDataBase> _controlData = new VectorList<ControlDataBase>();

        public SimpleRowData(StateDataBase state)
        {
            _state = state;
        }

		public T GetOrDefault<T>(NeedleDataKind requestId) where T : INeedleDataBase
		{
		NeedleDataBase found;
			// The cast through object lets a stored NeedleDataBase be handed out as T; a stored
			// entry that is not a T throws InvalidCastException.
			if (_needleData.TryGetValue(requestId, out found)) 
				return (T)(object)found;
			return _state.DefaultNeedleData.Get<T>(requestId);
		}

		public T GetOrDefault<T>(ControlDataKind kind) where T : IControlDataBase
		{
		ControlDataBase result;
			if (_controlData.TryGetValue(kind, out result))
				return (T)(object)result;
			if (_state.DefaultControlData.Get(kind) != null)
				return (T)(object)_state.DefaultControlData.Get(kind);
			// Neither the row nor the state holds the kind, so a reference type T gets null.
			return default(T);
		}

		public INeedleDataBase GetOrDefault(NeedleDataKind requestId)
		{
		NeedleDataBase found;
			if (_needleData.TryGetValue(requestId, out found))
				return found;
			return _state.DefaultNeedleData.Get(requestId);
		}

		public IControlDataBase GetOrDefault(ControlDataKind kind)
		{
		ControlDataBase result;
			// ExtFields is _controlData, so this overload and the generic one see the same
			// entries.
			if (ExtFields.TryGetValue(kind, out result))
				return result;
			if (_state.DefaultControlData.Get(kind) != null)
				return _state.DefaultControlData.Get(kind);
			return null;
		}

		public bool IsDefault(NeedleDataKind kind)
		{
			// find the _needleData entry
			return !_needleData.ContainsKey(kind);
		}

		/// <summary>Whether the row holds needle data of this kind of its own (as RowData answers).</summary>
		public bool IsMirrorable(NeedleDataKind kind)
		{
			return _needleData.ContainsKey(kind);
		}

		public bool IsDefault(ControlDataKind kind)
		{
			// find the _controlData entry
			return !ExtFields.ContainsKey(kind);
		}

        public int RowNumber
        {
            // Falls back to the state's row number control data when the row sets none of its own.
            get { return this.GetOrDefault<IControlDataRowNumber>(ControlDataKind.RowNumber).Number; }
        }

        public Key32 RowId
        {
			get { return this.GetOrDefault<IControlDataRowUid>(ControlDataKind.RowUid).RowUid; }
        }

        public ControlDataKind[] UsedControlData
        {
            // Lists only the kinds the row holds itself, never the state's defaults.
            get { return ExtFields.Keys.ToArray(); }
        }
        public NeedleDataKind[] UsedNeedleData
        {
            get { return _needleData.Keys.ToArray(); }
        }

        /// <summary>
        /// Gets or sets the needle data of the row.
        /// </summary>
        public Dictionary<NeedleDataKind, NeedleDataBase> NeedleFields
        {
            get { return this._needleData; }
            // The given dictionary itself becomes the row's needle data, so later lookups and
            // IsDefault read it directly.
            set { this._needleData = value; }
        }

        /// <summary>
        /// Gets or sets the control data of the row.
        /// </summary>
        internal VectorList<ControlDataBase> ExtFields
        {
            get { return this._controlData; }
            set { this._controlData = value; }
        }
    }
}
