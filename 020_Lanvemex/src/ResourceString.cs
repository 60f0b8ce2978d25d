using System;

namespace Lanvemex
{
    /// <summary>
    /// Pairs the translated text with its resource key; ToString decides which one is shown.
    /// </summary>
    public struct ResourceString // For Type Inference: var, Sort
    {
        /// <summary>
        /// Static switch shared by all instances; when set, keys are displayed instead of texts.
        /// </summary>
        public static bool ShowResource { get; set; } = false; // Only for Debugging

		private readonly string resourceName;
		private readonly string text;

		public ResourceString(string text, string resourceName)
		{
			this.text = text;
			this.resourceName = resourceName;
		}

		public override string ToString()
		{
			if (ShowResource) return resourceName; // Only for Debugging
			
			return text;
		}
	}
}
