using System;
using System.Runtime.InteropServices;
using Lanvemex.Components.Data.IO.KnittingElements;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.Data.PatternData.State;

namespace Lanvemex.Vision.Business
{
	/// <summary>How a knitting element of the library was loaded.</summary>
	public enum KnittingElementLoadState
	{
		Loaded,
		NotFound,
		ResourceMissing
	}

	/// <summary>
	/// The pattern core the jacquard editor (<see cref="DesignJacquard"/>) loads the knitting elements of
	/// the library through.
	/// </summary>
	[Guid("a6ee2d18-8551-42fc-96b1-2bdbecefd6c3")]
	public interface IPatternCore
	{
		/// <summary>The state the core works on (kept as set).</summary>
		IStateDataBase StateData { get; set; }

		KnittingElementLoadState GetKnittingElementDataFromKE(Guid id, out IKnittingElementData knittingElement, IKnittingElementsDataPresenter requestor);
	}

	/// <summary>
	/// The element of the library of an id is the allocation table's element of that id, its data the
	/// element's data: not found where the library holds no knitting element of the id, resource missing
	/// where it holds one without its data.
	/// </summary>
	internal sealed class PatternCore : IPatternCore
	{
		public IStateDataBase StateData { get; set; }

		public KnittingElementLoadState GetKnittingElementDataFromKE(Guid id, out IKnittingElementData knittingElement, IKnittingElementsDataPresenter requestor)
		{
			knittingElement = null;
			var fatElement = DependencyInjectionFactory.GetInstance<IKnittingElementAllocationTable>().GetFatElement(id) as IFatKnittingElement;
			if (fatElement == null)
			{
				return KnittingElementLoadState.NotFound;
			}

			knittingElement = fatElement.KnittingElementData;
			return knittingElement == null ? KnittingElementLoadState.ResourceMissing : KnittingElementLoadState.Loaded;
		}
	}
}
