/*
 * Holds a group of nullable numeric settings, a yarn length control working mode and their comment
 * or description strings, and copies them into pattern configuration data. J is the entry point.
 * For each group of settings whose table kind appears in the given list, it reads each value
 * through a helper that receives this instance and runs it through a check before storing it. When
 * design regions are given, each value is passed to designRegions.ForEach with a matching private
 * Apply method, so it lands in each region's configuration. Otherwise the value is written once
 * into the configuration taken from the pattern data. The Apply methods pair the same reader and
 * writer as the pattern-level branch, so the two paths must be changed together.
 */
using System;
using System.Linq;
using Lanvemex.Components.Data.PatternData.Config;
using Lanvemex.Components.Data.PatternData.Pattern;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.ExtensionMethods;

namespace A
{
	/// <summary>
	/// A deserializer part whose state is set through its properties and then pushed into
	/// configurations by J. Only the fields behind the properties are shared between J and the
	/// Apply methods.
	/// </summary>
	internal sealed class BMV : Lanvemex.Components.Converter.ImplCommon.M1Spf.SpfDeserializerPart
	{
		/// <summary>
		/// Backing fields for the public properties below, one field per property and in the same
		/// order. The accessors store and return them unchanged, with no validation or conversion.
		/// </summary>
		private string axv;

		private short? axw;

		private string axx;

		private short? axy;

		private string axz;

		private short? aya;

		private short? ayb;

		private short? ayc;

		private short? ayd;

		private string aye;

		private short? ayf;

		private string ayg;

		private short? ayh;

		private string ayi;

		private ushort? ayj;

		private string ayk;

		private ushort? ayl;

		private string aym;

		private ushort? ayn;

		private ushort? ayo;

		private string ayp;

		private YarnLengthControlWorkingMode? ayq;

		private string ayr;

		private short? ays;

		private string ayt;

		private short? ayu;

		private short? ayv;

		private string ayw;

		private short? ayx;

		private string ayy;

		private ushort? ayz;

		private string aza;

		/// <summary>
		/// Plain pass-through properties. No setter triggers any write into configuration data;
		/// that happens only when J runs.
		/// </summary>
		public string Comment
		{
			get
			{
				return axv;
			}
			set
			{
				axv = value;
			}
		}

		public short? Npk
		{
			get
			{
				return axw;
			}
			set
			{
				axw = value;
			}
		}

		public string NpkComment
		{
			get
			{
				return axx;
			}
			set
			{
				axx = value;
			}
		}

		public short? Npsk
		{
			get
			{
				return axy;
			}
			set
			{
				axy = value;
			}
		}

		public string NpskComment
		{
			get
			{
				return axz;
			}
			set
			{
				axz = value;
			}
		}

		public short? ValueNprFrontToLeft
		{
			get
			{
				return aya;
			}
			set
			{
				aya = value;
			}
		}

		public short? ValueNprRearToLeft
		{
			get
			{
				return ayb;
			}
			set
			{
				ayb = value;
			}
		}

		public short? ValueNprFrontToRight
		{
			get
			{
				return ayc;
			}
			set
			{
				ayc = value;
			}
		}

		public short? ValueNprRearToRight
		{
			get
			{
				return ayd;
			}
			set
			{
				ayd = value;
			}
		}

		public string NprComment
		{
			get
			{
				return aye;
			}
			set
			{
				aye = value;
			}
		}

		public short? ValueWmP
		{
			get
			{
				return ayf;
			}
			set
			{
				ayf = value;
			}
		}

		public string CommentWmP
		{
			get
			{
				return ayg;
			}
			set
			{
				ayg = value;
			}
		}

		public short? ValueWmKP
		{
			get
			{
				return ayh;
			}
			set
			{
				ayh = value;
			}
		}

		public string CommentWmKP
		{
			get
			{
				return ayi;
			}
			set
			{
				ayi = value;
			}
		}

		public ushort? ValueMsecI
		{
			get
			{
				return ayj;
			}
			set
			{
				ayj = value;
			}
		}

		public string CommentMsecI
		{
			get
			{
				return ayk;
			}
			set
			{
				ayk = value;
			}
		}

		public ushort? ValueMsecC
		{
			get
			{
				return ayl;
			}
			set
			{
				ayl = value;
			}
		}

		public string CommentMsecC
		{
			get
			{
				return aym;
			}
			set
			{
				aym = value;
			}
		}

		public ushort? ValueMsecK
		{
			get
			{
				return ayn;
			}
			set
			{
				ayn = value;
			}
		}

		/// <summary>
		/// Written next to ValueMsecK, but J checks it on its own, so either of the two can be
		/// written without the other.
		/// </summary>
		public ushort? MsecKRows
		{
			get
			{
				return ayo;
			}
			set
			{
				ayo = value;
			}
		}

		public string CommentMsecK
		{
			get
			{
				return ayp;
			}
			set
			{
				ayp = value;
			}
		}

		public YarnLengthControlWorkingMode? YlcWorkingMode
		{
			get
			{
				return ayq;
			}
			set
			{
				ayq = value;
			}
		}

		public string YlcWorkingModeDescription
		{
			get
			{
				return ayr;
			}
			set
			{
				ayr = value;
			}
		}

		public short? YlcCorrectionOriginal
		{
			get
			{
				return ays;
			}
			set
			{
				ays = value;
			}
		}

		public string YlcCorrectionOriginalDescription
		{
			get
			{
				return ayt;
			}
			set
			{
				ayt = value;
			}
		}

		public short? YlcMinDistanceOriginal
		{
			get
			{
				return ayu;
			}
			set
			{
				ayu = value;
			}
		}

		/// <summary>
		/// In J this value is written only together with YlcMinDistanceOriginal, and only when both
		/// values pass their checks.
		/// </summary>
		public short? YlcMinDistanceOriginalChangedNeedles
		{
			get
			{
				return ayv;
			}
			set
			{
				ayv = value;
			}
		}

		public string YlcMinDistanceOriginalDescription
		{
			get
			{
				return ayw;
			}
			set
			{
				ayw = value;
			}
		}

		public short? YlcCorrectionAllWheels
		{
			get
			{
				return ayx;
			}
			set
			{
				ayx = value;
			}
		}

		public string YlcCorrectionAllWheelsDescription
		{
			get
			{
				return ayy;
			}
			set
			{
				ayy = value;
			}
		}

		public ushort? YlcMaxDeviationPerRow
		{
			get
			{
				return ayz;
			}
			set
			{
				ayz = value;
			}
		}

		public string YlcMaxDeviationPerRowDescription
		{
			get
			{
				return aza;
			}
			set
			{
				aza = value;
			}
		}

		/// <summary>
		/// Returns only after every enabled block has run. The tableKinds list decides which blocks
		/// run, and designRegions being null or not decides where the values go. Example: three
		/// regions, and tableKinds enabling only the Npr block, with the front-to-left and
		/// rear-to-right values passing their checks. ApplyNprFrontToLeft and ApplyNprRearToRight
		/// are then each handed to ForEach over the three regions. The other two Npr values and
		/// every other group are left untouched.
		/// </summary>
		public bool J(IPatternData patternData, IDesignRegionData[] designRegions, TableKind[] tableKinds)
		{
			// This step sits outside every tableKinds block and every designRegions branch. It
			// always targets the configuration taken from patternData through FYT.J, even when
			// regions are supplied.
			if (!YHY.J(KIL.J(this)))
			{
				MIL.J(FYT.J(patternData), KIL.J(this));
			}
			short? shortValue;
			// Each block tests Contains once, so a table kind listed twice in tableKinds does not
			// cause a second write. The blocks are independent and run in a fixed order, so a list
			// naming several kinds writes several groups in one call.
			if (tableKinds.Contains((TableKind)CUJ.J(96624)))
			{
				// Only null selects the pattern-level path. An empty array is still non-null, so
				// it takes this branch and the pattern-level configuration is not written.
				if (designRegions != null)
				{
					shortValue = QIL.J(this);
					// The check takes shortValue by ref. The Apply methods do not repeat it; they
					// read and write the value themselves, so this guard is what keeps them from
					// running on values that fail the check.
					if (HZF.J(ref shortValue))
					{
						designRegions.ForEach(ApplyNpk);
					}
					// Comment strings are checked separately from their value. A comment can
					// therefore be written even when the value next to it fails its check, and the
					// reverse also holds.
					if (!YHY.J(IIL.J(this)))
					{
						designRegions.ForEach(ApplyNpkComment);
					}
				}
				else
				{
					shortValue = QIL.J(this);
					if (HZF.J(ref shortValue))
					{
						IConfigurationData configuration = PKT.J(patternData);
						// After the check, which receives the variable by ref, the value is read
						// again through QIL.J. The write uses that fresh read instead of whatever
						// the variable holds after the call.
						shortValue = QIL.J(this);
						FIL.J(configuration, BNF.J(ref shortValue));
					}
					if (!YHY.J(IIL.J(this)))
					{
						LIL.J(PKT.J(patternData), IIL.J(this));
					}
				}
			}
			if (tableKinds.Contains((TableKind)CUJ.J(96628)))
			{
				if (designRegions != null)
				{
					shortValue = SIL.J(this);
					if (HZF.J(ref shortValue))
					{
						designRegions.ForEach(ApplyNpsk);
					}
					if (!YHY.J(EIL.J(this)))
					{
						designRegions.ForEach(ApplyNpskComment);
					}
				}
				else
				{
					shortValue = SIL.J(this);
					if (HZF.J(ref shortValue))
					{
						IConfigurationData configuration = PKT.J(patternData);
						shortValue = SIL.J(this);
						UIL.J(configuration, BNF.J(ref shortValue));
					}
					if (!YHY.J(EIL.J(this)))
					{
						ZIL.J(PKT.J(patternData), EIL.J(this));
					}
				}
			}
			if (tableKinds.Contains((TableKind)CUJ.J(96632)))
			{
				if (designRegions != null)
				{
					shortValue = NIL.J(this);
					if (HZF.J(ref shortValue))
					{
						designRegions.ForEach(ApplyNprFrontToLeft);
					}
					shortValue = TIL.J(this);
					if (HZF.J(ref shortValue))
					{
						designRegions.ForEach(ApplyNprRearToLeft);
					}
					shortValue = YIL.J(this);
					if (HZF.J(ref shortValue))
					{
						designRegions.ForEach(ApplyNprFrontToRight);
					}
					shortValue = DIL.J(this);
					if (HZF.J(ref shortValue))
					{
						designRegions.ForEach(ApplyNprRearToRight);
					}
					if (!YHY.J(AIL.J(this)))
					{
						designRegions.ForEach(ApplyNprComment);
					}
				}
				else
				{
					shortValue = NIL.J(this);
					if (HZF.J(ref shortValue))
					{
						IConfigurationData configuration = PKT.J(patternData);
						shortValue = NIL.J(this);
						XIL.J(configuration, BNF.J(ref shortValue));
					}
					shortValue = TIL.J(this);
					if (HZF.J(ref shortValue))
					{
						IConfigurationData configuration = PKT.J(patternData);
						shortValue = TIL.J(this);
						RIL.J(configuration, BNF.J(ref shortValue));
					}
					shortValue = YIL.J(this);
					if (HZF.J(ref shortValue))
					{
						IConfigurationData configuration = PKT.J(patternData);
						shortValue = YIL.J(this);
						JIL.J(configuration, BNF.J(ref shortValue));
					}
					shortValue = DIL.J(this);
					if (HZF.J(ref shortValue))
					{
						IConfigurationData configuration = PKT.J(patternData);
						shortValue = DIL.J(this);
						VIL.J(configuration, BNF.J(ref shortValue));
					}
					if (!YHY.J(AIL.J(this)))
					{
						PIL.J(PKT.J(patternData), AIL.J(this));
					}
				}
			}
			// Either of the two table kinds enables this block. If both are present, the block
			// still runs only once.
			if (tableKinds.Contains((TableKind)CUJ.J(96636)) || tableKinds.Contains((TableKind)CUJ.J(96640)))
			{
				if (designRegions != null)
				{
					shortValue = CIL.J(this);
					if (HZF.J(ref shortValue))
					{
						designRegions.ForEach(ApplyWmP);
					}
					if (!YHY.J(WIL.J(this)))
					{
						designRegions.ForEach(ApplyWmPComment);
					}
					shortValue = OLL.J(this);
					if (HZF.J(ref shortValue))
					{
						designRegions.ForEach(ApplyWmKP);
					}
					if (!YHY.J(GLL.J(this)))
					{
						designRegions.ForEach(ApplyWmKPComment);
					}
				}
				else
				{
					shortValue = CIL.J(this);
					if (HZF.J(ref shortValue))
					{
						IConfigurationData configuration = PKT.J(patternData);
						shortValue = CIL.J(this);
						HIL.J(configuration, BNF.J(ref shortValue));
					}
					if (!YHY.J(WIL.J(this)))
					{
						BLL.J(PKT.J(patternData), WIL.J(this));
					}
					shortValue = OLL.J(this);
					if (HZF.J(ref shortValue))
					{
						IConfigurationData configuration = PKT.J(patternData);
						shortValue = OLL.J(this);
						ULL.J(configuration, BNF.J(ref shortValue));
					}
					if (!YHY.J(GLL.J(this)))
					{
						KLL.J(PKT.J(patternData), GLL.J(this));
					}
				}
			}
			ushort? ushortValue;
			// The ushort settings follow the same pattern, using WHN as the check and FLZ in place
			// of BNF before the write.
			if (tableKinds.Contains((TableKind)CUJ.J(96644)))
			{
				if (designRegions != null)
				{
					ushortValue = MLL.J(this);
					if (WHN.J(ref ushortValue))
					{
						designRegions.ForEach(ApplyMsecI);
					}
					if (!YHY.J(ILL.J(this)))
					{
						designRegions.ForEach(ApplyMsecIComment);
					}
					ushortValue = FLL.J(this);
					if (WHN.J(ref ushortValue))
					{
						designRegions.ForEach(ApplyMsecC);
					}
					if (!YHY.J(ZLL.J(this)))
					{
						designRegions.ForEach(ApplyMsecCComment);
					}
					ushortValue = XLL.J(this);
					if (WHN.J(ref ushortValue))
					{
						designRegions.ForEach(ApplyMsecK);
					}
					ushortValue = RLL.J(this);
					if (WHN.J(ref ushortValue))
					{
						designRegions.ForEach(ApplyMsecKRows);
					}
					if (!YHY.J(JLL.J(this)))
					{
						designRegions.ForEach(ApplyMsecKComment);
					}
				}
				else
				{
					ushortValue = MLL.J(this);
					if (WHN.J(ref ushortValue))
					{
						IConfigurationData configuration = PKT.J(patternData);
						ushortValue = MLL.J(this);
						QLL.J(configuration, FLZ.J(ref ushortValue));
					}
					if (!YHY.J(ILL.J(this)))
					{
						SLL.J(PKT.J(patternData), ILL.J(this));
					}
					ushortValue = FLL.J(this);
					if (WHN.J(ref ushortValue))
					{
						IConfigurationData configuration = PKT.J(patternData);
						ushortValue = FLL.J(this);
						ELL.J(configuration, FLZ.J(ref ushortValue));
					}
					if (!YHY.J(ZLL.J(this)))
					{
						NLL.J(PKT.J(patternData), ZLL.J(this));
					}
					ushortValue = XLL.J(this);
					if (WHN.J(ref ushortValue))
					{
						IConfigurationData configuration = PKT.J(patternData);
						ushortValue = XLL.J(this);
						TLL.J(configuration, FLZ.J(ref ushortValue));
					}
					ushortValue = RLL.J(this);
					if (WHN.J(ref ushortValue))
					{
						IConfigurationData configuration = PKT.J(patternData);
						ushortValue = RLL.J(this);
						YLL.J(configuration, FLZ.J(ref ushortValue));
					}
					if (!YHY.J(JLL.J(this)))
					{
						DLL.J(PKT.J(patternData), JLL.J(this));
					}
				}
			}
			// Unlike the earlier blocks, each description here is nested inside its value's check.
			// A description is written only when the value it belongs to has passed, so a
			// description alone is never stored.
			if (tableKinds.Contains((TableKind)CUJ.J(96648)))
			{
				YarnLengthControlWorkingMode? workingMode;
				if (designRegions != null)
				{
					workingMode = HLL.J(this);
					if (CLL.J(ref workingMode))
					{
						designRegions.ForEach(ApplyYlcWorkingMode);
						if (!YHY.J(OSL.J(this)))
						{
							designRegions.ForEach(ApplyYlcWorkingModeDescription);
						}
					}
					shortValue = GSL.J(this);
					if (HZF.J(ref shortValue))
					{
						designRegions.ForEach(ApplyYlcCorrectionOriginal);
						if (!YHY.J(MSL.J(this)))
						{
							designRegions.ForEach(ApplyYlcCorrectionOriginalDescription);
						}
					}
					// Both values must pass, VLL.J's first and then ALL.J's. If either fails,
					// neither value and no description is written.
					shortValue = VLL.J(this);
					if (HZF.J(ref shortValue))
					{
						shortValue = ALL.J(this);
						if (HZF.J(ref shortValue))
						{
							designRegions.ForEach(ApplyYlcMinDistanceOriginal);
							if (!YHY.J(PLL.J(this)))
							{
								designRegions.ForEach(ApplyYlcMinDistanceOriginalDescription);
							}
						}
					}
					shortValue = ISL.J(this);
					if (HZF.J(ref shortValue))
					{
						designRegions.ForEach(ApplyYlcCorrectionAllWheels);
						if (!YHY.J(SSL.J(this)))
						{
							designRegions.ForEach(ApplyYlcCorrectionAllWheelsDescription);
						}
					}
					ushortValue = ESL.J(this);
					if (WHN.J(ref ushortValue))
					{
						designRegions.ForEach(ApplyYlcMaxDeviationPerRow);
						if (!YHY.J(NSL.J(this)))
						{
							designRegions.ForEach(ApplyYlcMaxDeviationPerRowDescription);
						}
					}
				}
				else
				{
					workingMode = HLL.J(this);
					if (CLL.J(ref workingMode))
					{
						IConfigurationData configuration = PKT.J(patternData);
						workingMode = HLL.J(this);
						BSL.J(configuration, WLL.J(ref workingMode));
						if (!YHY.J(OSL.J(this)))
						{
							USL.J(PKT.J(patternData), OSL.J(this));
						}
					}
					shortValue = GSL.J(this);
					if (HZF.J(ref shortValue))
					{
						IConfigurationData configuration = PKT.J(patternData);
						shortValue = GSL.J(this);
						KSL.J(configuration, BNF.J(ref shortValue));
						if (!YHY.J(MSL.J(this)))
						{
							QSL.J(PKT.J(patternData), MSL.J(this));
						}
					}
					shortValue = VLL.J(this);
					if (HZF.J(ref shortValue))
					{
						shortValue = ALL.J(this);
						if (HZF.J(ref shortValue))
						{
							IConfigurationData configuration = PKT.J(patternData);
							shortValue = VLL.J(this);
							BIL.J(configuration, BNF.J(ref shortValue));
							// The configuration is fetched from patternData a second time for the
							// changed-needles write. Both writes happen in the same order as in
							// ApplyYlcMinDistanceOriginal.
							IConfigurationData changedNeedlesConfiguration = PKT.J(patternData);
							shortValue = ALL.J(this);
							OIL.J(changedNeedlesConfiguration, BNF.J(ref shortValue));
							if (!YHY.J(PLL.J(this)))
							{
								WQL.J(PKT.J(patternData), PLL.J(this));
							}
						}
					}
					shortValue = ISL.J(this);
					if (HZF.J(ref shortValue))
					{
						IConfigurationData configuration = PKT.J(patternData);
						shortValue = ISL.J(this);
						LSL.J(configuration, BNF.J(ref shortValue));
						if (!YHY.J(SSL.J(this)))
						{
							FSL.J(PKT.J(patternData), SSL.J(this));
						}
					}
					ushortValue = ESL.J(this);
					if (WHN.J(ref ushortValue))
					{
						IConfigurationData configuration = PKT.J(patternData);
						ushortValue = ESL.J(this);
						ZSL.J(configuration, FLZ.J(ref ushortValue));
						if (!YHY.J(NSL.J(this)))
						{
							XSL.J(PKT.J(patternData), NSL.J(this));
						}
					}
				}
			}
			// The result comes from CUJ.J alone. It does not look at which blocks ran or which
			// values were written.
			return CUJ.J(96652) != 0;
		}

		public override bool Serialize(IPatternData patternData, IDesignRegionData[] designRegions)
		{
			throw GIL.J(HUJ.J(96144));
		}

		/// <summary>
		/// Per-region counterpart of the pattern-level Npk write. It does no check of its own and
		/// relies on J having checked the value before handing this method to ForEach.
		/// </summary>
		private void ApplyNpk(IDesignRegionData designRegion)
		{
			IConfigurationData configuration = PKT.J(designRegion);
			short? value = QIL.J(this);
			FIL.J(configuration, BNF.J(ref value));
		}

		/// <summary>
		/// Writes the comment through the same LIL.J call as the pattern-level branch. Only the
		/// configuration source, PKT.J of the region, differs.
		/// </summary>
		private void ApplyNpkComment(IDesignRegionData designRegion)
		{
			LIL.J(PKT.J(designRegion), IIL.J(this));
		}

		private void ApplyNpsk(IDesignRegionData designRegion)
		{
			IConfigurationData configuration = PKT.J(designRegion);
			short? value = SIL.J(this);
			UIL.J(configuration, BNF.J(ref value));
		}

		private void ApplyNpskComment(IDesignRegionData designRegion)
		{
			ZIL.J(PKT.J(designRegion), EIL.J(this));
		}

		/// <summary>
		/// The four Npr methods each pair one reader with one writer: NIL with XIL, TIL with RIL,
		/// YIL with JIL, and DIL with VIL. J checks each pair on its own, so any subset of the four
		/// can run.
		/// </summary>
		private void ApplyNprFrontToLeft(IDesignRegionData designRegion)
		{
			IConfigurationData configuration = PKT.J(designRegion);
			short? value = NIL.J(this);
			XIL.J(configuration, BNF.J(ref value));
		}

		private void ApplyNprRearToLeft(IDesignRegionData designRegion)
		{
			IConfigurationData configuration = PKT.J(designRegion);
			short? value = TIL.J(this);
			RIL.J(configuration, BNF.J(ref value));
		}

		private void ApplyNprFrontToRight(IDesignRegionData designRegion)
		{
			IConfigurationData configuration = PKT.J(designRegion);
			short? value = YIL.J(this);
			JIL.J(configuration, BNF.J(ref value));
		}

		private void ApplyNprRearToRight(IDesignRegionData designRegion)
		{
			IConfigurationData configuration = PKT.J(designRegion);
			short? value = DIL.J(this);
			VIL.J(configuration, BNF.J(ref value));
		}

		private void ApplyNprComment(IDesignRegionData designRegion)
		{
			PIL.J(PKT.J(designRegion), AIL.J(this));
		}

		private void ApplyWmP(IDesignRegionData designRegion)
		{
			IConfigurationData configuration = PKT.J(designRegion);
			short? value = CIL.J(this);
			HIL.J(configuration, BNF.J(ref value));
		}

		private void ApplyWmPComment(IDesignRegionData designRegion)
		{
			BLL.J(PKT.J(designRegion), WIL.J(this));
		}

		private void ApplyWmKP(IDesignRegionData designRegion)
		{
			IConfigurationData configuration = PKT.J(designRegion);
			short? value = OLL.J(this);
			ULL.J(configuration, BNF.J(ref value));
		}

		private void ApplyWmKPComment(IDesignRegionData designRegion)
		{
			KLL.J(PKT.J(designRegion), GLL.J(this));
		}

		/// <summary>
		/// The ushort settings go through FLZ before the write, matching the pattern-level branch
		/// of the same block.
		/// </summary>
		private void ApplyMsecI(IDesignRegionData designRegion)
		{
			IConfigurationData configuration = PKT.J(designRegion);
			ushort? value = MLL.J(this);
			QLL.J(configuration, FLZ.J(ref value));
		}

		private void ApplyMsecIComment(IDesignRegionData designRegion)
		{
			SLL.J(PKT.J(designRegion), ILL.J(this));
		}

		private void ApplyMsecC(IDesignRegionData designRegion)
		{
			IConfigurationData configuration = PKT.J(designRegion);
			ushort? value = FLL.J(this);
			ELL.J(configuration, FLZ.J(ref value));
		}

		private void ApplyMsecCComment(IDesignRegionData designRegion)
		{
			NLL.J(PKT.J(designRegion), ZLL.J(this));
		}

		private void ApplyMsecK(IDesignRegionData designRegion)
		{
			IConfigurationData configuration = PKT.J(designRegion);
			ushort? value = XLL.J(this);
			TLL.J(configuration, FLZ.J(ref value));
		}

		private void ApplyMsecKRows(IDesignRegionData designRegion)
		{
			IConfigurationData configuration = PKT.J(designRegion);
			ushort? value = RLL.J(this);
			YLL.J(configuration, FLZ.J(ref value));
		}

		private void ApplyMsecKComment(IDesignRegionData designRegion)
		{
			DLL.J(PKT.J(designRegion), JLL.J(this));
		}

		/// <summary>
		/// The nullable working mode is passed through WLL before BSL.J stores it. This mirrors the
		/// pattern-level write in J.
		/// </summary>
		private void ApplyYlcWorkingMode(IDesignRegionData designRegion)
		{
			IConfigurationData configuration = PKT.J(designRegion);
			YarnLengthControlWorkingMode? value = HLL.J(this);
			BSL.J(configuration, WLL.J(ref value));
		}

		private void ApplyYlcWorkingModeDescription(IDesignRegionData designRegion)
		{
			USL.J(PKT.J(designRegion), OSL.J(this));
		}

		private void ApplyYlcCorrectionOriginal(IDesignRegionData designRegion)
		{
			IConfigurationData configuration = PKT.J(designRegion);
			short? value = GSL.J(this);
			KSL.J(configuration, BNF.J(ref value));
		}

		private void ApplyYlcCorrectionOriginalDescription(IDesignRegionData designRegion)
		{
			QSL.J(PKT.J(designRegion), MSL.J(this));
		}

		/// <summary>
		/// Writes both minimum-distance values into the same region, fetching the configuration
		/// twice just as the pattern-level branch does. J hands this method to ForEach only after
		/// both values pass their checks.
		/// </summary>
		private void ApplyYlcMinDistanceOriginal(IDesignRegionData designRegion)
		{
			IConfigurationData configuration = PKT.J(designRegion);
			short? value = VLL.J(this);
			BIL.J(configuration, BNF.J(ref value));
			IConfigurationData changedNeedlesConfiguration = PKT.J(designRegion);
			value = ALL.J(this);
			OIL.J(changedNeedlesConfiguration, BNF.J(ref value));
		}

		private void ApplyYlcMinDistanceOriginalDescription(IDesignRegionData designRegion)
		{
			WQL.J(PKT.J(designRegion), PLL.J(this));
		}

		private void ApplyYlcCorrectionAllWheels(IDesignRegionData designRegion)
		{
			IConfigurationData configuration = PKT.J(designRegion);
			short? value = ISL.J(this);
			LSL.J(configuration, BNF.J(ref value));
		}

		private void ApplyYlcCorrectionAllWheelsDescription(IDesignRegionData designRegion)
		{
			FSL.J(PKT.J(designRegion), SSL.J(this));
		}

		/// <summary>
		/// Uses the same ESL and ZSL pairing as the pattern-level write, with FLZ applied to the
		/// ushort value before storing it.
		/// </summary>
		private void ApplyYlcMaxDeviationPerRow(IDesignRegionData designRegion)
		{
			IConfigurationData configuration = PKT.J(designRegion);
			ushort? value = ESL.J(this);
			ZSL.J(configuration, FLZ.J(ref value));
		}

		private void ApplyYlcMaxDeviationPerRowDescription(IDesignRegionData designRegion)
		{
			XSL.J(PKT.J(designRegion), NSL.J(this));
		}
	}
}
