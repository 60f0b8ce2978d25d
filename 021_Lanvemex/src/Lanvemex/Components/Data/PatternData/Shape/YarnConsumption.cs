using System.Collections.Generic;
using JetBrains.Annotations;

namespace Lanvemex.Components.Data.PatternData.Shape {
	/// <summary>Collect all yarn number of a shape with percent value and shape weight.</summary>
	[System.Runtime.InteropServices.Guid("16E65E98-B26B-48AC-B228-E3153B44A546")]
	public interface IYarnConsumption : IDataContractRef {
		/// <summary>Copy the values to target.</summary>
		/// <param name="target">target object.</param>
		void CopyTo([NotNull] IYarnConsumption target);

		/// <summary>Enumeration of yarn number key on a shape.</summary>
		[NotNull]
		IEnumerable<Key16> YarnNumbers { get; }

		/// <summary>Adds a yarn to yarn consumption.</summary>
		/// <param name="yarnKey">usage of yarn.</param>
		/// <param name="percentValue">percent of yarn for total shape.</param>
		void Add(Key16 yarnKey, double percentValue);

		/// <summary>Remove yarn from yarn consumption.</summary>
		/// <param name="key">yarn to remove.</param>
		void Remove(Key16 key);

		/// <summary>Enumeration of yarn number key and percent value on a shape.</summary>
		[NotNull]
		IEnumerable<KeyValuePair<Key16, double>> YarnNumbersAndValues { get; }

		/// <summary>Percent value of a yarn on the shape; 0 for a yarn with no entry.</summary>
		double this[Key16 yarnKey] { get; }

		/// <summary>Gets or sets the weight of shape.</summary>
		double Weight { get; set; }

		/// <summary>Is Weight inserted by user, then Weight is not overwrited by automatically setting.</summary>
		bool IsWeightSetByUser { get; set; }

		/// <summary>Gets or sets the stitch count.</summary>
		int StitchCount { get; set; }
	} //interface

	/// <summary>Defines properties of <see cref="IYarnConsumption"/>.</summary>
	public enum YarnConsumptionProperties {
		/// <summary>Specifies <see cref="IYarnConsumption.YarnNumbersAndValues"/></summary>
		YarnNumbersAndValues,

		/// <summary>Specifies <see cref="IYarnConsumption.Weight"/></summary>
		Weight,

		/// <summary>Specifies <see cref="IYarnConsumption.IsWeightSetByUser"/></summary>
		IsWeightSetByUser,

		/// <summary>Specifies <see cref="IYarnConsumption.StitchCount"/></summary>
		StitchCount,
	} //enum YarnConsumptionProperties
}
