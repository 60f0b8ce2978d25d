// Stand-in for Actipro WPF Ribbon (ActiproSoftware.Windows.Controls.Ribbon.Input): the ribbon's routed
// UI command with its label and images, the interface a command hands a ribbon control its texts through,
// and the parameter a checkable ribbon control passes to it.
using System;
using System.Collections.Generic;
using System.Windows.Input;
using System.Windows.Media;

namespace ActiproSoftware.Windows.Controls.Ribbon.Input
{
	/// <summary>A routed UI command with the label, images and key tip a ribbon control shows for it.</summary>
	public class RibbonCommand : RoutedUICommand
	{
		public RibbonCommand(string name, Type ownerType)
			: base(name, name, ownerType)
		{
		}

		public RibbonCommand(string name, Type ownerType, string label, ImageSource imageSourceLarge, ImageSource imageSourceSmall)
			: base(label, name, ownerType)
		{
			Label = label;
			ImageSourceLarge = imageSourceLarge;
			ImageSourceSmall = imageSourceSmall;
		}

		public string Label { get; set; }

		public ImageSource ImageSourceLarge { get; set; }

		public ImageSource ImageSourceSmall { get; set; }

		public string KeyTipAccessText { get; set; }

		/// <summary>The command's description, shown under its label.</summary>
		public string Description { get; set; }

		/// <summary>The menu path the command is listed under.</summary>
		public string MenuPath { get; set; }

		/// <summary>The header of the command's screen tip.</summary>
		public object ScreenTipHeader { get; set; }

		/// <summary>The text of the command's screen tip.</summary>
		public object ScreenTipDescription { get; set; }

		/// <summary>Data the application keeps with the command.</summary>
		public object Tag { get; set; }

		/// <summary>The key of the command's key gesture.</summary>
		public GestureKeys GestureKey { get; set; }

		/// <summary>The modifier keys of the command's key gesture.</summary>
		public ActiproSoftware.Windows.Input.GestureModifierKeys GestureModifierKeys { get; set; }

		/// <summary>Where the command's image is found; <see cref="ImageType"/> says how to read it.</summary>
		public string ImageSourcePath { get; set; }

		/// <summary>How <see cref="ImageSourcePath"/> is read.</summary>
		public RibbonCommandImageType ImageType { get; set; }

		/// <summary>Whether the command's controls are drawn with a shadow.</summary>
		public bool IsShadowed { get; set; }

		/// <summary>The search terms under which the command is suggested.</summary>
		public IList<RibbonCommandSuggestion> Suggestions { get; } = new List<RibbonCommandSuggestion>();

		/// <summary>The name of the property whose state the command shows.</summary>
		public string DependsOn { get; set; }

		/// <summary>The name of the property of <see cref="DependsOn"/> that the command shows.</summary>
		public string DependOnProperties { get; set; }

		/// <summary>The command's key gesture.</summary>
		public KeyGesture HotKey { get; set; }

		/// <summary>Further key gestures of the command.</summary>
		public IList<KeyGesture> HotKeys { get; set; }

		/// <summary>The translation id that describes <see cref="HotKey"/>.</summary>
		public Enum HotKeyDescriptor { get; set; }

		/// <summary>The translation id that describes <see cref="HotKeys"/>.</summary>
		public Enum HotKeysDescriptor { get; set; }

		/// <summary>The resource key of the command's icon.</summary>
		public string IconKey { get; set; }

		/// <summary>The type of the tool the command starts.</summary>
		public Type TargetType { get; set; }

		/// <summary>The translation id of the command's text.</summary>
		public Enum TranslationCmdId { get; set; }

		/// <summary>The translation id of the screen tip's description.</summary>
		public Enum ToolTipDescriptionTranslationId { get; set; }

		/// <summary>The image of the screen tip's footer.</summary>
		public ImageSource ToolTipFooterImageSource { get; set; }

		/// <summary>The title of the screen tip's footer.</summary>
		public string ToolTipFooterTitle { get; set; }

		/// <summary>The translation ids of the command's text, its secondary and tertiary texts and its help text.</summary>
		public Enum TranslationId { get; private set; }

		public Enum SecondaryTranslationId { get; private set; }

		public Enum TertiaryTranslationId { get; private set; }

		public Enum HelpTextTranslationId { get; private set; }

		/// <summary>The image file names of the command's 16 and 32 pixel icons, and their pack paths.</summary>
		public string IconUri16 { get; private set; }

		public string IconUri32 { get; private set; }

		public string NewIconUri16 { get; private set; }

		public string NewIconUri32 { get; private set; }

		/// <summary>The translation ids of a help entry's text, its alternate text, its image and its tool tip media.</summary>
		public Enum TextLocalId { get; set; }

		public Enum TextLocalIdAlternate { get; set; }

		public Enum ImageId { get; set; }

		public Enum ToolTipMediaUri { get; set; }

		/// <summary>The help file a help entry opens, and the anchor in it.</summary>
		public string File { get; set; }

		public string Anchor { get; set; }

		/// <summary>The paths of the command's small (20 pixel) and medium (30 pixel) images.</summary>
		public string SmallImageSourceName { get; set; }

		public string MediumImageSourceName { get; set; }

		/// <summary>The largest size the command's controls take ("Large", "Medium" or "Small").</summary>
		public string SizeDefinition { get; set; }

		/// <summary>The command's menu, tool tip and status bar texts (the application's translation references).</summary>
		public object MenuText { get; set; }

		public object ToolTipText { get; set; }

		public object StatusBarText { get; set; }

		/// <summary>The routed command the ribbon command raises, its key binding and what it hands its handler.</summary>
		public RoutedUICommand RoutedCommand { get; set; }

		public object KeyBinding { get; set; }

		public object Command { get; set; }

		/// <summary>The texts the command shows once its input is validated, and while it is.</summary>
		public string ValidatedText { get; set; }

		public string ValidatingText { get; set; }

		/// <summary>The command's image and small image (the application's image resources).</summary>
		public object Image { get; set; }

		public object SmallImage { get; set; }

		public object LargeImage { get; set; }

		/// <summary>The suite's binding of the command's enabled and checked states to a condition (as object).</summary>
		public object EnabledFragmentBinding { get; set; }

		public object CheckedFragmentBinding { get; set; }

		/// <summary>Whether the command is hidden and collapsed, its translation reference and the further references it is given (as object).</summary>
		public bool IsHidden { get; set; }

		public bool IsCollapsed { get; set; }

		public object Translation { get; set; }

		public IList<object> TranslationReferences { get; } = new List<object>();

		/// <summary>When the command is enabled, its tooltip's title and description, its key tip's id, and how it is shown as a gallery
		/// (priority, image alignment, item size, drop-down list, key tips).</summary>
		public Func<bool> IsEnabledDelegate { get; set; }

		public string TooltipTitle { get; set; }

		public string TooltipDescription { get; set; }

		public Enum DescriptionKeytip { get; set; }

		public int GalleryGroupsPriority { get; set; }

		public string ActiveImageAlignment { get; set; }

		public bool IsGallery { get; set; }

		public Func<string> GalleryAdvancedKeyTips { get; set; }

		public double GalleryItemsWidth { get; set; }

		public double GalleryItemsHeight { get; set; }

		public bool HasDropDownList { get; set; }

		public Func<bool> HasDropDownListDelegate { get; set; }

		public object ToolTip { get; set; }

		/// <summary>Where the command is pinned, its priority among stable commands and its priority (the suite's enums).</summary>
		public Enum Pin { get; set; }

		public Enum StablePriority { get; set; }

		public Enum Priority { get; set; }

		/// <summary>What the command hands its handler.</summary>
		public object CommandParameter { get; set; }

		/// <summary>Whether a ribbon control shows and enables the command, and the ids of its text and short help (typed Enum, as its other ids).</summary>
		public bool IsVisible { get; set; }

		public bool IsEnabled { get; set; }

		public Enum TextMessageId { get; set; }

		public Enum ShortHelpMessageId { get; set; }

		/// <summary>The key tips of the command relative to its group, the content a licence gives it, and its texts where it is enabled and disabled (the suite's types, as object).</summary>
		public object RelativeKeyTips { get; set; }

		public object RelativeKeys { get; set; }

		public object LicenseNeedleActionIds { get; set; }

		public string ModeEnabled { get; set; }

		public string ModeDisabled { get; set; }

		/// <summary>The ids of the command's name, caption and tooltip (typed Enum, as its other ids).</summary>
		public Enum NameTranslationId { get; set; }

		public Enum CaptionTranslationId { get; set; }

		public Enum TooltipTranslationId { get; set; }

		/// <summary>The input the command hands its handler (the needle action insert commands' texts and actions).</summary>
		public object Input { get; private set; }

		public void SetInput(object input)
		{
			Input = input;
		}

		public void SetTranslationId(Enum id)
		{
			TranslationId = id;
		}

		public void SetSecondaryTranslationId(Enum id)
		{
			SecondaryTranslationId = id;
		}

		public void SetTertiaryTranslationId(Enum id)
		{
			TertiaryTranslationId = id;
		}

		public void SetHelpTextTranslationId(Enum id)
		{
			HelpTextTranslationId = id;
		}

		public void SetIconUri16(string uri)
		{
			IconUri16 = uri;
		}

		public void SetIconUri32(string uri)
		{
			IconUri32 = uri;
		}

		public void SetNewIconUri16(string uri)
		{
			NewIconUri16 = uri;
		}

		public void SetNewIconUri32(string uri)
		{
			NewIconUri32 = uri;
		}
	}

	/// <summary>The keys of a command's key gesture (those the suite assigns).</summary>
	public enum GestureKeys
	{
		None = 0,
		S,
		Y
	}

	/// <summary>How a command's image path is read.</summary>
	public enum RibbonCommandImageType
	{
		/// <summary>The path names a resource embedded in an assembly.</summary>
		EmbeddedImage
	}

	/// <summary>A search term under which a command is suggested, with its description.</summary>
	public class RibbonCommandSuggestion
	{
		public RibbonCommandSuggestion(string key, string description)
		{
			Key = key;
			Description = description;
		}

		public string Key { get; }

		public string Description { get; }
	}

	/// <summary>A command that gives a ribbon control its label, images and screen tip (a ribbon button shows its label).</summary>
	public interface IRibbonCommandUIProvider
	{
		string Label { get; }
	}

	/// <summary>The parameter a checkable ribbon control passes to its command, to ask for or set the check state.</summary>
	public interface ICheckableCommandParameter
	{
		bool Handled { get; set; }

		bool? IsChecked { get; set; }

		bool IsVisible { get; set; }
	}

	/// <summary>The parameter a checkable ribbon control passes to its command.</summary>
	public class CheckableCommandParameter : ICheckableCommandParameter
	{
		public bool Handled { get; set; }

		public bool? IsChecked { get; set; }

		public bool IsVisible { get; set; }
	}
}
