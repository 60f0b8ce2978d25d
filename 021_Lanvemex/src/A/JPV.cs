using System.Linq;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data.PatternData.State;
using Vision.TestCreation;

namespace A
{
	/// <summary>
	/// Hit navigator of the search and replace worker (SearchAndReplace): Vision's test creation InteractionManager
	/// under another name, which it hands on to over an image state of SearchAndReplace's state, hit matrix,
	/// element size and search direction: acsx() is its ResetSelections (the first hit from the start
	/// row), HH() its SelectNeighbours2 (the next hit in the search direction, wrapping round once),
	/// CH() its SelectNeighbours (the current hit's marks cleared), WH() its AdditionalProceeding (the
	/// current hit marked again where it still is one), J its AllowSelectHighlighting. The search
	/// context is SearchAndReplace's constraints (a knitting element or pattern element searches areas); the
	/// current hit, its selection type and size are kept in SearchAndReplace's status.
	/// </summary>
	internal sealed class JPV
	{
		private readonly SearchAndReplace owner;

		private ImageState imageState;

		private InteractionManager navigator;

		public JPV(SearchAndReplace owner)
		{
			this.owner = owner;
		}

		public bool IsActualHitPositionFound
		{
			get { return navigator != null && navigator.IsActualHitPositionFound; }
		}

		public bool J
		{
			get
			{
				return Navigator.AllowSelectHighlighting;
			}
		}

		public void acsx()
		{
			Navigator.ResetSelections();
			KeepHit();
		}

		public void CH()
		{
			Navigator.SelectNeighbours();
		}

		public void WH()
		{
			Navigator.AdditionalProceeding();
			KeepHit();
		}

		public void HH()
		{
			Navigator.SelectNeighbours2();
			KeepHit();
		}

		/// <summary>The navigator over SearchAndReplace's current state, its image state set from SearchAndReplace's status and constraints.</summary>
		private InteractionManager Navigator
		{
			get
			{
				if (navigator == null || imageState.StateDataBase != owner.StateData)
				{
					imageState = new ImageState(owner.StateData) { SelectionSource = owner.GetSelectionMatrix, ElementSizeSource = owner.GetElementSize };
					navigator = new InteractionManager(imageState);
				}
				PPV status = owner.CurrentStatus;
				imageState.SelectedPosition = status.SelectionPosition;
				imageState.SelectionMode = status.SelectionType;
				imageState.SearchDirection = owner.SearchDirection;
				imageState.ContextInformation.NeedleData.Clear();
				imageState.ContextInformation.ControlData.Clear();
				if (status.IsPatternElementMode)
				{
					imageState.ContextInformation.NeedleData.Add(new ContextObject<int>((int)ContextObjectClassification.Nda));
				}
				imageState.ContextInformation.NeedleData.AddRange(status.SearchConstraintsNeedleData.Select(constraint => new ContextObject<int>(constraint.Kind == NeedleDataKind.KeKeys ? (int)ContextObjectClassification.Nda : 0)));
				imageState.ContextInformation.ControlData.AddRange(status.SearchConstraintsControlData.Select(constraint => new ContextObject<ControlDataKind>(constraint.Kind)));
				return navigator;
			}
		}

		/// <summary>Keeps the navigator's current hit, its selection type and size in SearchAndReplace's status.</summary>
		private void KeepHit()
		{
			if (navigator.IsActualHitPositionFound)
			{
				PPV status = owner.CurrentStatus;
				status.SelectionPosition = imageState.SelectedPosition.Value;
				status.SelectionType = imageState.SelectionMode;
				status.SelectionSize = imageState.NeedleSelectionSize;
			}
		}
	}
}
