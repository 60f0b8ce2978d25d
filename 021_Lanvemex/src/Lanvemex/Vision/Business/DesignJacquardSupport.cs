using System.IO;
using System.Windows.Input;
using Lanvemex.Components.Data.PatternData.State;

namespace Lanvemex.Vision.Business
{
	/// <summary>
	/// The work-in-progress block the jacquard editor (<see cref="DesignJacquard"/>) holds while it
	/// draws: the wait cursor over the application, as the new grading shape control shows it, and back.
	/// </summary>
	internal static class WorkInProg
	{
		/// <summary>Shows the wait cursor; the block handed back is the cursor it replaced.</summary>
		public static Cursor GetWorkInProgBlockDialog(bool isBlocking)
		{
			var oldCursor = Mouse.OverrideCursor;
			Mouse.OverrideCursor = Cursors.Wait;
			return oldCursor;
		}

		/// <summary>Ends the block: the cursor it replaced comes back.</summary>
		public static void KillBlockDialog(Cursor block)
		{
			Mouse.OverrideCursor = block;
		}
	}

	/// <summary>
	/// The undo handling around the jacquard editor's updates: the state records its changes for undo
	/// itself where undo is on (<see cref="IStateDataBase.IsUndoAbility"/>); the stream taken before an
	/// update is the state's selection, which is written back after it.
	/// </summary>
	internal static class EditingHandler
	{
		public static bool CheckIfUndo(IStateDataBase stateData)
		{
			return stateData.IsUndoAbility;
		}

		public static Stream GetStreamForUndo(IStateDataBase stateData)
		{
			return stateData.SaveSelection();
		}

		public static void WriteStream(IStateDataBase stateData, Stream stream)
		{
			stateData.RestoreSelection(stream);
		}
	}

	/// <summary>The output window fields the jacquard editor publishes its messages under, by name.</summary>
	internal static class OutputWindowFields
	{
		public const string JacquardAreas = "JacquardAreas";
		public const string JacquardUniform = "JacquardUniform";
		public const string JacquardLineUp = "JacquardLineUp";
		public const string KnittingElement = "KnittingElement";
	}

	/// <summary>
	/// The relief flag the jacquard editor sets on a needle's jacquard key (the key's top bit) and the
	/// mask that gives the table key without it.
	/// </summary>
	internal static class ConstantValues
	{
		public const ushort JacquardKeyReliefFlag = 0x8000;
		public const ushort JacquardKeyMask = 0x7FFF;
	}

	/// <summary>
	/// The library id of the jacquard border element that the jacquard editor draws a border with.
	/// </summary>
	internal static class KnittingElementIds
	{
		public const string BorderJacquard = "5e1e446f-97f5-4e06-af1c-9ce2fc151725";
	}
}
