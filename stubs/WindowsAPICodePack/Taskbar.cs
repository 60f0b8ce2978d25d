// Stand-in for the Windows API Code Pack taskbar (Microsoft.WindowsAPICodePack.Taskbar): the taskbar
// progress and the jump list. The Windows shell is their host, so here they take what they are given
// and show nothing.

namespace Microsoft.WindowsAPICodePack.Taskbar
{
	public enum TaskbarProgressBarState
	{
		Indeterminate = 1,
		Normal = 2
	}

	/// <summary>The taskbar button of the application.</summary>
	public class TaskbarManager
	{
		public static TaskbarManager Instance { get; } = new TaskbarManager();

		public void SetProgressState(TaskbarProgressBarState state)
		{
		}
	}

	/// <summary>An icon in a file, by index.</summary>
	public struct IconReference
	{
		public IconReference(string moduleName, int resourceId)
		{
		}
	}

	/// <summary>An item of a jump list category.</summary>
	public interface IJumpListItem
	{
	}

	/// <summary>A task of a jump list.</summary>
	public abstract class JumpListTask
	{
	}

	/// <summary>A link that starts a program with arguments.</summary>
	public class JumpListLink : JumpListTask, IJumpListItem
	{
		public JumpListLink(string pathValue, string titleValue)
		{
		}

		public string Arguments { get; set; }

		public IconReference IconReference { get; set; }
	}

	/// <summary>A named category of a jump list.</summary>
	public class JumpListCustomCategory
	{
		public JumpListCustomCategory(string categoryName)
		{
		}

		public void AddJumpListItems(params IJumpListItem[] items)
		{
		}
	}

	/// <summary>The jump list of the application's taskbar button.</summary>
	public class JumpList
	{
		public static JumpList CreateJumpList()
		{
			return new JumpList();
		}

		public void AddCustomCategories(params JumpListCustomCategory[] customCategories)
		{
		}

		public void AddUserTasks(params JumpListTask[] userTasks)
		{
		}

		public void Refresh()
		{
		}
	}
}
