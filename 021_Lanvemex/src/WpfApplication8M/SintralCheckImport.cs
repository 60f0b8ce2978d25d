/*
 * Imports an XML document whose root is named sintral into a newly created pattern data object,
 * row by row. ImportPattern walks the root's sections: knittingarea sizes the machine and supplies
 * the state data, and each pattern element goes to ReadPattern, which hands every row_dialog to
 * ReadRowDialog. For each row, ReadRowDialog resets the shared racking settings and
 * reserved-needle flags. It then lets ReadMachineSettings (through ParseRacking),
 * ReadTransferSettings and ReadNeedleStates write control and needle data into the current row
 * held in rowData. These readers share that instance state, so the order of child elements
 * matters: racking and transfer settings only affect needle states that follow them in the same
 * row. Needle states arrive either as plain characters or as Base64 data that Decompress expands
 * into a fixed 1024-byte buffer.
 */
using System;
using System.IO;
using System.Xml.Linq;
using Lanvemex.Components.Business.Importers;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Machine;
using Lanvemex.Components.Data.PatternData.Pattern;
using Lanvemex.Components.Data.PatternData.State;
using CarriageDirection = Lanvemex.Components.Data.PatternData.State.IControlDataEnums.CarriageDirection;
using KnittingSystem = Lanvemex.Components.Data.PatternData.State.IControlDataEnums.KnittingSystem;
using RackingType = Lanvemex.Components.Data.PatternData.State.IControlDataEnums.RackingType;

namespace WpfApplication8M
{
	/// <summary>
	/// The readers pass data through the instance fields below rather than through parameters, so
	/// one instance carries the state of one import at a time.
	/// </summary>
	internal sealed class SintralCheckImport : ISintralCheckImport
	{
		/// <summary>
		/// Created through the dependency injection factory at the start of each ImportPattern call
		/// and returned to the caller at the end.
		/// </summary>
		private IPatternData patternData;

		/// <summary>
		/// Assigned only when a knittingarea element is read. ReadRowDialog and the first pattern's
		/// AssureStandardRows call both depend on it, so knittingarea must come before pattern in
		/// the file.
		/// </summary>
		private IStateDataBase stateData;

		/// <summary>
		/// The row being filled, set by ReadRowDialog from the row number attribute. The settings
		/// readers and the needle reader all write into it.
		/// </summary>
		private IRowData rowData;

		/// <summary>
		/// One flag per needle. It is allocated on the first row dialog with the state data's
		/// needle count and cleared at the start of every row. ReadTransferSettings sets flags, and
		/// ReadNeedleStates reads them to choose reserve variants of the needle actions.
		/// </summary>
		private bool[] reservedNeedles;

		/// <summary>
		/// Rear racking from machine_settings. Its amount shifts every rear needle index written by
		/// ReadNeedleStates.
		/// </summary>
		private RackingSettings rearRacking = new RackingSettings();

		/// <summary>
		/// Left and right racking are written to the row as additional values. ReadNeedleStates
		/// also checks their bUndefined flags for the alternate codes '=', '&gt;', '?' and '@'.
		/// </summary>
		private RackingSettings leftRacking = new RackingSettings();

		private RackingSettings rightRacking = new RackingSettings();

		/// <summary>
		/// Top rear and top front flags are the second choice in ReadNeedleStates, tried after left
		/// and right, for the same alternate codes.
		/// </summary>
		private RackingSettings topRearRacking = new RackingSettings();

		private RackingSettings topFrontRacking = new RackingSettings();

		/// <summary>
		/// Shared scratch buffer for one row's needle codes. Its size caps both the accepted needle
		/// count and the decompressed output, and it is zeroed before each needle_states element.
		/// </summary>
		private byte[] needleBuffer = new byte[1024u];

		public SintralCheckImport()
		{
		}

		/// <summary>
		/// Initialises the machine data for the Sintral setup. ImportPattern calls it once, after
		/// the first pattern element has been read.
		/// </summary>
		private void CreateMachine()
		{
			patternData.MachineData.Init(0, 0, 0, SetupType.Sintral, false, 0, false);
		}

		/// <summary>
		/// Translates one character code per needle into front and rear needle actions for the
		/// current row, then stores both arrays back into rowData.
		/// </summary>
		private void ReadNeedleStates(byte[] states, int count)
		{
			// Two code tables exist, and this scan picks one. It stops at the first character that
			// identifies a table: a whitespace or backspace code selects the alternate table,
			// while '!', '"', '$', '/', '1', '2' or '3' selects the standard one. All other
			// characters are skipped, and if no deciding character occurs the standard table is
			// used.
			bool alternateCoding = false;
			INeedleDataNeedleActionRw front = rowData.GetOrDefault<INeedleDataNeedleActionFront>(NeedleDataKind.NeedleActionsFront).GetWriteable();
			INeedleDataNeedleActionRw rear = rowData.GetOrDefault<INeedleDataNeedleActionRear>(NeedleDataKind.NeedleActionsRear).GetWriteable();
			for (int i = 0; i < count; i++)
			{
				switch ((char)states[i])
				{
				case '\b':
				case '\t':
				case '\n':
				case '\u000b':
				case '\f':
				case '\r':
				case ' ':
					alternateCoding = true;
					break;
				default:
					continue;
				case '!':
				case '"':
				case '$':
				case '/':
				case '1':
				case '2':
				case '3':
					break;
				}
				// Reached only after one of the deciding cases, so the first deciding character
				// ends the scan.
				break;
			}
			for (int j = 0; j < count; j++)
			{
				// The rear index is j minus the rear racking amount, unless that would be
				// negative; then offset cancels the shift and the rear index is j. Example: with
				// amount 2, j = 5 gives rear index 3, but j = 1 gives index 1 because 1 - 2 is
				// negative. A negative amount such as -3 moves every rear index up by 3.
				int offset = 0;
				if (0 > j + offset - rearRacking.sbAmount)
				{
					offset = rearRacking.sbAmount;
				}
				// Defaults for codes that leave a bed in its standard state. Reserved needles get
				// the reserve variants instead.
				NeedleActionId frontDefault = NeedleActionId.SelectMiss;
				NeedleActionId rearDefault = NeedleActionId.SelectMiss;
				if (reservedNeedles[j])
				{
					frontDefault = NeedleActionId.ReserveSelectMiss;
					rearDefault = NeedleActionId.SelectReserveMiss;
				}
				char state = (char)states[j];
				// Standard table. Any character not listed in this switch raises
				// InvalidDataException, so a single unexpected code stops the whole import.
				if (!alternateCoding)
				{
					switch (state)
					{
					case '!':
					{
						if (reservedNeedles[j])
						{
							front.SetAt(j, NeedleActionId.ReserveSelectHit);
						}
						else
						{
							front.SetAt(j, NeedleActionId.SelectHit);
						}
						rear.SetAt(j - rearRacking.sbAmount + offset, rearDefault);
						break;
					}
					case '#':
					{
						front.SetAt(j, frontDefault);
						if (reservedNeedles[j])
						{
							rear.SetAt(j + offset - rearRacking.sbAmount, NeedleActionId.ReserveShogun);
						}
						else
						{
							rear.SetAt(j + offset - rearRacking.sbAmount, NeedleActionId.ShogunReserve);
						}
						break;
					}
					case '%':
					{
						if (reservedNeedles[j])
						{
							front.SetAt(j, NeedleActionId.ReserveShogun);
							rear.SetAt(j + offset - rearRacking.sbAmount, NeedleActionId.SelectReserveHit);
						}
						else
						{
							front.SetAt(j, NeedleActionId.ShogunReserve);
							rear.SetAt(j + offset - rearRacking.sbAmount, NeedleActionId.ReserveSelectHit);
						}
						break;
					}
					case '&':
					{
						if (!reservedNeedles[j])
						{
							front.SetAt(j, NeedleActionId.ShogunUndefined);
						}
						else
						{
							front.SetAt(j, NeedleActionId.ReserveShogunUndefined);
						}
						rear.SetAt(j + offset - rearRacking.sbAmount, rearDefault);
						break;
					}
					case '\'':
					{
						front.SetAt(j, frontDefault);
						if (!reservedNeedles[j])
						{
							rear.SetAt(j + offset - rearRacking.sbAmount, NeedleActionId.HitShoulderMove);
						}
						else
						{
							rear.SetAt(j + offset - rearRacking.sbAmount, NeedleActionId.ReserveHitShoulderMove);
						}
						break;
					}
					case '(':
					{
						if (reservedNeedles[j])
						{
							front.SetAt(j, NeedleActionId.ReserveShogunUndefined);
							rear.SetAt(j + offset - rearRacking.sbAmount, NeedleActionId.ReserveHitMove);
						}
						else
						{
							front.SetAt(j, NeedleActionId.ShogunUndefined);
							rear.SetAt(j + offset - rearRacking.sbAmount, NeedleActionId.HitMove);
						}
						break;
					}
					case '*':
					{
						if (reservedNeedles[j])
						{
							front.SetAt(j, NeedleActionId.ReserveSelectShoulder);
							rear.SetAt(j + offset - rearRacking.sbAmount, NeedleActionId.ReserveSelectShoulder);
						}
						else
						{
							front.SetAt(j, NeedleActionId.SelectReserveShoulder);
							rear.SetAt(j + offset - rearRacking.sbAmount, NeedleActionId.SelectReserveShoulder);
						}
						break;
					}
					case '+':
					{
						if (reservedNeedles[j])
						{
							front.SetAt(j, NeedleActionId.ReserveShogunShoulder);
							rear.SetAt(j + offset - rearRacking.sbAmount, NeedleActionId.ReserveShogunShoulder);
						}
						else
						{
							front.SetAt(j, NeedleActionId.ShogunReserveShoulder);
							rear.SetAt(j + offset - rearRacking.sbAmount, NeedleActionId.ShogunReserveShoulder);
						}
						break;
					}
					// Zero bytes also appear where decompressed data is shorter than the needle
					// count, because the buffer is cleared first; they are handled like '8'. On
					// reserved needles both codes write hit actions rather than the miss defaults.
					case '\0':
					case '8':
					{
						if (!reservedNeedles[j])
						{
							front.SetAt(j, frontDefault);
							rear.SetAt(j + offset - rearRacking.sbAmount, rearDefault);
						}
						else
						{
							front.SetAt(j, NeedleActionId.ReserveSelectHit);
							rear.SetAt(j + offset - rearRacking.sbAmount, NeedleActionId.SelectReserveHit);
						}
						break;
					}
					// Codes '4' to '7', '9' and ':' set only one bed and leave the other bed
					// holding whatever the row already had.
					case '4':
					{
						front.SetAt(j, NeedleActionId.HitFixing);
						break;
					}
					case '5':
					{
						rear.SetAt(j + offset - rearRacking.sbAmount, NeedleActionId.HitFixing);
						break;
					}
					case '6':
					{
						front.SetAt(j, NeedleActionId.ReserveHitFixing);
						break;
					}
					case '7':
					{
						rear.SetAt(j + offset - rearRacking.sbAmount, NeedleActionId.ReserveHitFixing);
						break;
					}
					// '-' and '.' are accepted but change neither bed.
					case '-':
					case '.':
						break;
					case '9':
					{
						front.SetAt(j, NeedleActionId.SelectHit);
						break;
					}
					case ':':
					{
						rear.SetAt(j + offset - rearRacking.sbAmount, NeedleActionId.SelectHit);
						break;
					}
					default:
						throw new InvalidDataException();
					}
				}
				else
				{
					// Alternate table. It has no default case, so unlisted characters leave both
					// beds untouched; the one exception is '+', which is rejected.
					switch (state)
					{
					case '!':
					{
						front.SetAt(j, NeedleActionId.ShogunHit);
						rear.SetAt(j + offset - rearRacking.sbAmount, rearDefault);
						break;
					}
					case '#':
					{
						front.SetAt(j, frontDefault);
						rear.SetAt(j + offset - rearRacking.sbAmount, NeedleActionId.ShogunHit);
						break;
					}
					case '%':
					{
						front.SetAt(j, NeedleActionId.SelectShoulder);
						rear.SetAt(j + offset - rearRacking.sbAmount, NeedleActionId.SelectShoulder);
						break;
					}
					case '&':
					{
						rear.SetAt(j + offset - rearRacking.sbAmount, NeedleActionId.HitFixing);
						break;
					}
					case '\'':
					{
						front.SetAt(j, frontDefault);
						rear.SetAt(j + offset - rearRacking.sbAmount, NeedleActionId.HitMove);
						break;
					}
					case '(':
					{
						front.SetAt(j, NeedleActionId.HitFixing);
						break;
					}
					case '*':
					{
						front.SetAt(j, NeedleActionId.HitMove);
						rear.SetAt(j + offset - rearRacking.sbAmount, rearDefault);
						break;
					}
					case '\0':
					case '8':
					{
						front.SetAt(j, frontDefault);
						rear.SetAt(j + offset - rearRacking.sbAmount, rearDefault);
						break;
					}
					case '+':
						throw new InvalidDataException();
					case ',':
					{
						front.SetAt(j, NeedleActionId.HitShoulderMove);
						rear.SetAt(j + offset - rearRacking.sbAmount, NeedleActionId.HitShoulderMove);
						break;
					}
					case ';':
					{
						front.SetAt(j, NeedleActionId.ReserveSelectHit);
						break;
					}
					case '<':
					{
						rear.SetAt(j + offset - rearRacking.sbAmount, NeedleActionId.SelectReserveHit);
						break;
					}
					// For '=' to '@' the action depends on this row's racking flags. Reset clears
					// bUndefined, so the first branch applies unless parsing marked left or right
					// as undefined. That branch splits the needles at count / 2: for count 10,
					// needles 0 to 5 take the first action and 6 to 9 the second. Otherwise top
					// rear and top front are tried, then a final fallback.
					case '=':
					{
						if (!leftRacking.bUndefined && !rightRacking.bUndefined)
						{
							if (j <= count / 2)
							{
								front.SetAt(j, NeedleActionId.ShogunHit);
							}
							else
							{
								front.SetAt(j, NeedleActionId.HitShogun);
							}
						}
						else if (!topRearRacking.bUndefined && !topFrontRacking.bUndefined)
						{
							front.SetAt(j, NeedleActionId.ShogunHit);
						}
						else
						{
							front.SetAt(j, NeedleActionId.ReserveShogunHit);
						}
						break;
					}
					case '>':
					{
						if (!leftRacking.bUndefined && !rightRacking.bUndefined)
						{
							if (j <= count / 2)
							{
								rear.SetAt(j + offset - rearRacking.sbAmount, NeedleActionId.HitShogun);
							}
							else
							{
								rear.SetAt(j + offset - rearRacking.sbAmount, NeedleActionId.ShogunHit);
							}
						}
						else if (!topRearRacking.bUndefined && !topFrontRacking.bUndefined)
						{
							rear.SetAt(j + offset - rearRacking.sbAmount, NeedleActionId.ShogunHit);
						}
						else
						{
							rear.SetAt(j + offset - rearRacking.sbAmount, NeedleActionId.HitShogun);
						}
						break;
					}
					case '?':
					{
						if (!leftRacking.bUndefined && !rightRacking.bUndefined)
						{
							if (j <= count / 2)
							{
								front.SetAt(j, NeedleActionId.HitShogun);
							}
							else
							{
								front.SetAt(j, NeedleActionId.ShogunHit);
							}
						}
						else if (!topRearRacking.bUndefined && !topFrontRacking.bUndefined)
						{
							front.SetAt(j, NeedleActionId.ShogunHit);
						}
						else
						{
							front.SetAt(j, NeedleActionId.HitShogun);
						}
						break;
					}
					case '@':
					{
						if (!leftRacking.bUndefined && !rightRacking.bUndefined)
						{
							if (j <= count / 2)
							{
								rear.SetAt(j + offset - rearRacking.sbAmount, NeedleActionId.ShogunHit);
							}
							else
							{
								rear.SetAt(j + offset - rearRacking.sbAmount, NeedleActionId.HitShogun);
							}
						}
						else if (!topRearRacking.bUndefined && !topFrontRacking.bUndefined)
						{
							rear.SetAt(j + offset - rearRacking.sbAmount, NeedleActionId.ShogunHit);
						}
						else
						{
							rear.SetAt(j + offset - rearRacking.sbAmount, NeedleActionId.ShogunHit);
						}
						break;
					}
					}
				}
			}
			// Stores the edited front and rear actions under their kinds. This is the same
			// GetOrDefault, GetWriteable, Set sequence the other readers use.
			rowData.Set(NeedleDataKind.NeedleActionsFront, front);
			rowData.Set(NeedleDataKind.NeedleActionsRear, rear);
		}

		/// <summary>
		/// Reads one machine_settings element. The first attribute chooses which racking the text
		/// describes, ParseRacking fills the matching field, and the result is written to the row.
		/// </summary>
		private void ReadMachineSettings(XElement settings)
		{
			// Without attributes, or with a value not listed below, the text is parsed as rear
			// racking. 'Back' is treated the same as 'Rear', and both map to the top rear side,
			// not to Rear.
			RackingSide side = RackingSide.Rear;
			if (settings.HasAttributes)
			{
				switch (settings.FirstAttribute.Value)
				{
				case "Front":
				{
					side = RackingSide.TopFront;
					break;
				}
				case "Rear":
				{
					side = RackingSide.TopRear;
					break;
				}
				case "Left":
				{
					side = RackingSide.TopLeft;
					break;
				}
				case "Right":
				{
					side = RackingSide.TopRight;
					break;
				}
				// 'None' skips both parsing and writing, leaving the row's racking data as it was.
				case "None":
				{
					return;
				}
				case "Back":
				{
					side = RackingSide.TopRear;
					break;
				}
				}
			}
			ParseRacking(settings.Value.ToCharArray(), side);
			switch (side)
			{
				default:
					return;
				// Only the Rear side writes a racking type; the other sides store just the amount.
				case RackingSide.Rear:
				{
					IControlDataRackingRearTypeRw iControlDataRackingRearTypeRw = rowData.GetOrDefault<IControlDataRackingRearType>(ControlDataKind.RackingRearType).GetWriteable();
					iControlDataRackingRearTypeRw.RackingType = rearRacking.rType;
					rowData.Set(ControlDataKind.RackingRearType, iControlDataRackingRearTypeRw);
					IControlDataRackingRearValueRw iControlDataRackingRearValueRw = rowData.GetOrDefault<IControlDataRackingRearValue>(ControlDataKind.RackingRearValue).GetWriteable();
					iControlDataRackingRearValueRw.Value = rearRacking.sbAmount;
					rowData.Set(ControlDataKind.RackingRearValue, iControlDataRackingRearValueRw);
					break;
				}
				case RackingSide.TopFront:
				{
					IControlDataRackingAdditionalFrontValueRw iControlDataRackingAdditionalFrontValueRw = rowData.GetOrDefault<IControlDataRackingAdditionalFrontValue>(ControlDataKind.RackingAdditionalFrontValue).GetWriteable();
					iControlDataRackingAdditionalFrontValueRw.Value = topFrontRacking.sbAmount;
					rowData.Set(ControlDataKind.RackingAdditionalFrontValue, iControlDataRackingAdditionalFrontValueRw);
					break;
				}
				case RackingSide.TopRear:
				{
					IControlDataRackingAdditionalRearValueRw iControlDataRackingAdditionalRearValueRw = rowData.GetOrDefault<IControlDataRackingAdditionalRearValue>(ControlDataKind.RackingAdditionalRearValue).GetWriteable();
					iControlDataRackingAdditionalRearValueRw.Value = topRearRacking.sbAmount;
					rowData.Set(ControlDataKind.RackingAdditionalRearValue, iControlDataRackingAdditionalRearValueRw);
					break;
				}
				case RackingSide.TopLeft:
				{
					IControlDataRackingAdditionalLeftValueRw iControlDataRackingAdditionalLeftValueRw = rowData.GetOrDefault<IControlDataRackingAdditionalLeftValue>(ControlDataKind.RackingAdditionalLeftValue).GetWriteable();
					iControlDataRackingAdditionalLeftValueRw.Value = leftRacking.sbAmount;
					rowData.Set(ControlDataKind.RackingAdditionalLeftValue, iControlDataRackingAdditionalLeftValueRw);
					break;
				}
				case RackingSide.TopRight:
				{
					IControlDataRackingAdditionalRightValueRw iControlDataRackingAdditionalRightValueRw = rowData.GetOrDefault<IControlDataRackingAdditionalRightValue>(ControlDataKind.RackingAdditionalRightValue).GetWriteable();
					iControlDataRackingAdditionalRightValueRw.Value = rightRacking.sbAmount;
					rowData.Set(ControlDataKind.RackingAdditionalRightValue, iControlDataRackingAdditionalRightValueRw);
					break;
				}
			}
		}

		/// <summary>
		/// Reads the racking text as a sequence of tokens, moving pos to next after each one, and
		/// stores amounts, types and undefined flags into the racking fields. The branch used
		/// depends on side, and the first character must match that side's expected prefix.
		/// </summary>
		private void ParseRacking(char[] text, RackingSide side)
		{
			int value = 0;
			int digitIndex;
			// amountSet is shared by every field during one call. Explicit digit tokens always
			// overwrite an amount, but tokens without a digit apply the default of 4 only while
			// amountSet is still false, even when the earlier amount went to a different field.
			bool amountSet = false;
			bool additionalFound = false;
			bool alignFound = false;
			int next = 0;
			int pos = 0;
			if (side == RackingSide.Rear)
			{
				// Rear text must start with 'R'. Otherwise rear racking is marked undefined and
				// nothing else is parsed.
				if ('R' == text[pos])
				{
					for (; pos < text.Length; pos = next)
					{
						// Any character other than 'R' at a token start sets next to the end of
						// the text and so ends the scan. This includes a '/' left after a value.
						if ('R' == text[pos])
						{
							// 'RM', with an optional trailing 'S', selects aligning racking with a
							// default amount of 4. It also sets alignFound, which makes any later
							// 'RA' token end the scan.
							if (pos + 1 < text.Length && 'M' == text[pos + 1])
							{
								rearRacking.bUndefined = false;
								if (!amountSet)
								{
									rearRacking.sbAmount = 4;
									amountSet = true;
								}
								if (pos + 2 < text.Length && 'S' == text[pos + 2])
								{
									next = pos + 3;
								}
								else
								{
									next = pos + 2;
								}
								rearRacking.rType = RackingType.Aligning;
								alignFound = true;
							}
							else if (pos + 1 < text.Length && 'B' == text[pos + 1])
							{
								// 'RB' followed by a digit 1 to 9 sets a negative amount; a '0' or
								// non-digit there ends the scan. Only one digit is read, so 'RB12'
								// gives -1. The characters up to '/' are skipped, and reaching the
								// end of the text sets type I. Example: 'RB3' gives amount -3 and
								// type I.
								digitIndex = pos + 2;
								if (digitIndex < text.Length)
								{
									if (!IsNonZeroDigit(text[digitIndex]))
									{
										next = digitIndex;
										for (; next < text.Length; next++)
										{
										}
										continue;
									}
								}
								next = pos + 3;
								for (; next < text.Length && '/' != text[next]; next++)
								{
								}
								int.TryParse(text[digitIndex].ToString(), out value);
								rearRacking.bUndefined = false;
								rearRacking.sbAmount = (sbyte)(-value);
								amountSet = true;
								if (next < text.Length && '/' != text[next])
								{
									next++;
								}
								if (next == text.Length)
								{
									rearRacking.rType = RackingType.I;
								}
							}
							else if ('F' == text[pos + 1])
							{
								// 'RF' works like 'RB' but keeps the digit's positive sign.
								digitIndex = pos + 2;
								if (digitIndex < text.Length)
								{
									if (!IsNonZeroDigit(text[digitIndex]))
									{
										next = digitIndex;
										for (; next != text.Length; next++)
										{
										}
										continue;
									}
								}
								next = pos + 3;
								for (; next != text.Length && '/' != text[next]; next++)
								{
								}
								int.TryParse(text[digitIndex].ToString(), out value);
								rearRacking.bUndefined = false;
								rearRacking.sbAmount = (sbyte)value;
								amountSet = true;
								if (next < text.Length && '/' != text[next])
								{
									next++;
								}
								if (next == text.Length)
								{
									rearRacking.rType = RackingType.I;
								}
							}
							else if ('W' == text[pos + 1])
							{
								// 'RW' and 'RN' both select AlignW. Each consumes one extra
								// character when it is not '/'.
								if (pos + 2 < text.Length && '/' != text[pos + 2])
								{
									next = pos + 3;
								}
								else
								{
									next = pos + 2;
								}
								rearRacking.rType = RackingType.AlignW;
							}
							else if (pos + 1 < text.Length && 'N' == text[pos + 1])
							{
								if (pos + 2 < text.Length && '/' != text[pos + 2])
								{
									next = pos + 3;
								}
								else
								{
									next = pos + 2;
								}
								rearRacking.rType = RackingType.AlignW;
							}
							else if (pos + 1 < text.Length && 'A' == text[pos + 1])
							{
								// 'RA' is followed by L, R, F or B to pick left, right, top front
								// or top rear racking, then a letter. T gives Partial. A and N
								// give a negated or plain single-digit amount. P gives the default
								// amount, and U gives the default amount plus the undefined flag.
								// A, N, P and U all give type M. After an 'RM' token, or with
								// nothing after 'RA', the token ends the scan.
								if (!alignFound && pos + 2 < text.Length)
								{
									additionalFound = true;
									switch (text[pos + 2])
									{
									case 'L':
										switch (text[pos + 3])
										{
										case 'T':
											if ('S' == text[pos + 4])
											{
												next = pos + 5;
											}
											else
											{
												next = pos + 4;
											}
											if (!amountSet)
											{
												leftRacking.sbAmount = 4;
												amountSet = true;
											}
											leftRacking.bUndefined = false;
											leftRacking.rType = RackingType.Partial;
											continue;
										case 'A':
											digitIndex = pos + 4;
											// A missing, zero or non-digit amount skips the token
											// without setting anything. After a valid digit, the
											// scan moves on to the next '/' or 'S'.
											if (digitIndex == text.Length || !IsNonZeroDigit(text[digitIndex]))
											{
												next = digitIndex;
												continue;
											}
											next = pos + 5;
											for (; next < text.Length && ('/' != text[next] && 'S' != text[next]); next++)
											{
											}
											int.TryParse(text[digitIndex].ToString(), out value);
											leftRacking.bUndefined = false;
											leftRacking.sbAmount = (sbyte)(-value);
											amountSet = true;
											leftRacking.rType = RackingType.M;
											continue;
										case 'N':
											digitIndex = pos + 4;
											if (digitIndex == text.Length || !IsNonZeroDigit(text[digitIndex]))
											{
												next = digitIndex;
												continue;
											}
											next = pos + 5;
											for (; next < text.Length && ('/' != text[next] && 'S' != text[next]); next++)
											{
											}
											int.TryParse(text[digitIndex].ToString(), out value);
											leftRacking.bUndefined = false;
											leftRacking.sbAmount = (sbyte)value;
											amountSet = true;
											leftRacking.rType = RackingType.M;
											continue;
										case 'P':
											if (pos + 4 < text.Length && '/' != text[pos + 4])
											{
												next = pos + 5;
											}
											else
											{
												next = pos + 4;
											}
											if (!amountSet)
											{
												leftRacking.sbAmount = 4;
												amountSet = true;
											}
											leftRacking.bUndefined = false;
											leftRacking.rType = RackingType.M;
											continue;
										case 'U':
											if (pos + 4 < text.Length && '/' != text[pos + 4])
											{
												next = pos + 5;
											}
											else
											{
												next = pos + 4;
											}
											if (!amountSet)
											{
												leftRacking.sbAmount = 4;
												amountSet = true;
											}
											leftRacking.bUndefined = true;
											leftRacking.rType = RackingType.M;
											continue;
										default:
											next = pos + 4;
											continue;
										}
									case 'R':
										switch (text[pos + 3])
										{
										case 'T':
											if (pos + 4 < text.Length && '/' != text[pos + 4])
											{
												next = pos + 5;
											}
											else
											{
												next = pos + 4;
											}
											if (!amountSet)
											{
												rightRacking.sbAmount = 4;
												amountSet = true;
											}
											rightRacking.bUndefined = false;
											rightRacking.rType = RackingType.Partial;
											continue;
										case 'A':
											digitIndex = pos + 4;
											if (digitIndex == text.Length || !IsNonZeroDigit(text[digitIndex]))
											{
												next = digitIndex;
												continue;
											}
											next = pos + 5;
											for (; next < text.Length && ('/' != text[next] && 'S' != text[next]); next++)
											{
											}
											int.TryParse(text[digitIndex].ToString(), out value);
											rightRacking.bUndefined = false;
											rightRacking.sbAmount = (sbyte)(-value);
											amountSet = true;
											rightRacking.rType = RackingType.M;
											continue;
										case 'N':
											digitIndex = pos + 4;
											if (digitIndex == text.Length || !IsNonZeroDigit(text[digitIndex]))
											{
												next = digitIndex;
												continue;
											}
											next = pos + 5;
											for (; next < text.Length && ('/' != text[next] && 'S' != text[next]); next++)
											{
											}
											int.TryParse(text[digitIndex].ToString(), out value);
											rightRacking.bUndefined = false;
											rightRacking.sbAmount = (sbyte)value;
											amountSet = true;
											rightRacking.rType = RackingType.M;
											continue;
										case 'P':
											if (pos + 4 < text.Length && '/' != text[pos + 4])
											{
												next = pos + 5;
											}
											else
											{
												next = pos + 4;
											}
											if (!amountSet)
											{
												rightRacking.sbAmount = 4;
												amountSet = true;
											}
											rightRacking.bUndefined = false;
											rightRacking.rType = RackingType.M;
											continue;
										case 'U':
											if (pos + 4 < text.Length && '/' != text[pos + 4])
											{
												next = pos + 5;
											}
											else
											{
												next = pos + 4;
											}
											if (!amountSet)
											{
												rightRacking.sbAmount = 4;
												amountSet = true;
											}
											rightRacking.bUndefined = true;
											rightRacking.rType = RackingType.M;
											continue;
										default:
											next = pos + 4;
											continue;
										}
									case 'F':
										switch (text[pos + 3])
										{
										case 'T':
											if (pos + 4 < text.Length && '/' != text[pos + 4])
											{
												next = pos + 5;
											}
											else
											{
												next = pos + 4;
											}
											if (!amountSet)
											{
												topFrontRacking.sbAmount = 4;
												amountSet = true;
											}
											topFrontRacking.bUndefined = false;
											topFrontRacking.rType = RackingType.Partial;
											continue;
										case 'A':
											digitIndex = pos + 4;
											if (digitIndex == text.Length || !IsNonZeroDigit(text[digitIndex]))
											{
												next = digitIndex;
												continue;
											}
											next = pos + 5;
											for (; next < text.Length && ('/' != text[next] && 'S' != text[next]); next++)
											{
											}
											int.TryParse(text[digitIndex].ToString(), out value);
											topFrontRacking.bUndefined = false;
											topFrontRacking.sbAmount = (sbyte)(-value);
											amountSet = true;
											topFrontRacking.rType = RackingType.M;
											continue;
										case 'N':
											digitIndex = pos + 4;
											if (digitIndex == text.Length || !IsNonZeroDigit(text[digitIndex]))
											{
												next = digitIndex;
												continue;
											}
											next = pos + 5;
											for (; next < text.Length && ('/' != text[next] && 'S' != text[next]); next++)
											{
											}
											int.TryParse(text[digitIndex].ToString(), out value);
											topFrontRacking.bUndefined = false;
											topFrontRacking.sbAmount = (sbyte)value;
											amountSet = true;
											topFrontRacking.rType = RackingType.M;
											continue;
										case 'P':
											if (pos + 4 < text.Length && '/' != text[pos + 4])
											{
												next = pos + 5;
											}
											else
											{
												next = pos + 4;
											}
											if (!amountSet)
											{
												topFrontRacking.sbAmount = 4;
												amountSet = true;
											}
											topFrontRacking.bUndefined = false;
											topFrontRacking.rType = RackingType.M;
											continue;
										case 'U':
											if (pos + 4 < text.Length && '/' != text[pos + 4])
											{
												next = pos + 5;
											}
											else
											{
												next = pos + 4;
											}
											if (!amountSet)
											{
												topFrontRacking.sbAmount = 4;
												amountSet = true;
											}
											topFrontRacking.bUndefined = true;
											topFrontRacking.rType = RackingType.M;
											continue;
										default:
											next = pos + 4;
											continue;
										}
									case 'B':
										switch (text[pos + 3])
										{
										case 'T':
											if (pos + 4 < text.Length && '/' != text[pos + 4])
											{
												next = pos + 5;
											}
											else
											{
												next = pos + 4;
											}
											if (!amountSet)
											{
												topRearRacking.sbAmount = 4;
												amountSet = true;
											}
											topRearRacking.bUndefined = false;
											topRearRacking.rType = RackingType.Partial;
											continue;
										case 'A':
											digitIndex = pos + 4;
											if (digitIndex == text.Length || !IsNonZeroDigit(text[digitIndex]))
											{
												next = digitIndex;
												continue;
											}
											next = pos + 5;
											for (; next < text.Length && ('/' != text[next] && 'S' != text[next]); next++)
											{
											}
											int.TryParse(text[digitIndex].ToString(), out value);
											topRearRacking.bUndefined = false;
											topRearRacking.sbAmount = (sbyte)(-value);
											amountSet = true;
											topRearRacking.rType = RackingType.M;
											continue;
										case 'N':
											digitIndex = pos + 4;
											if (digitIndex == text.Length || !IsNonZeroDigit(text[digitIndex]))
											{
												next = digitIndex;
												continue;
											}
											next = pos + 5;
											for (; next < text.Length && ('/' != text[next] && 'S' != text[next]); next++)
											{
											}
											int.TryParse(text[digitIndex].ToString(), out value);
											topRearRacking.bUndefined = false;
											topRearRacking.sbAmount = (sbyte)value;
											amountSet = true;
											topRearRacking.rType = RackingType.M;
											continue;
										case 'P':
											if (pos + 4 < text.Length && '/' != text[pos + 4])
											{
												next = pos + 5;
											}
											else
											{
												next = pos + 4;
											}
											if (!amountSet)
											{
												topRearRacking.sbAmount = 4;
												amountSet = true;
											}
											topRearRacking.bUndefined = false;
											topRearRacking.rType = RackingType.M;
											continue;
										case 'U':
											if (pos + 4 < text.Length && '/' != text[pos + 4])
											{
												next = pos + 5;
											}
											else
											{
												next = pos + 4;
											}
											if (!amountSet)
											{
												topRearRacking.sbAmount = 4;
												amountSet = true;
											}
											topRearRacking.bUndefined = true;
											topRearRacking.rType = RackingType.M;
											continue;
										default:
											next = pos + 4;
											continue;
										}
									// An unknown letter after 'RA' skips three characters, and
									// parsing continues.
									default:
										next = pos + 3;
										break;
									}
								}
								else
								{
									next = pos + 2;
									for (; next < text.Length; next++)
									{
									}
								}
							}
							else
							{
								next = pos + 2;
							}
						}
						else
						{
							next = pos + 3;
							for (; next < text.Length; next++)
							{
							}
						}
					}
					// Any 'RA' token marks rear racking undefined, even when an earlier token gave
					// it an amount.
					if (additionalFound)
					{
						rearRacking.bUndefined = true;
						return;
					}
				}
				else
				{
					rearRacking.bUndefined = true;
					return;
				}
			}
			else if (side == RackingSide.TopLeft)
			{
				// Top left text is a sequence of 'LRM' plus one letter, with the same letter
				// meanings as the 'RA' tokens except that every letter yields type Partial. Any
				// other character at a token start ends the scan.
				for (; pos < text.Length; pos = next)
				{
					if ('L' == text[pos])
					{
						if (pos + 1 < text.Length && 'R' == text[pos + 1])
						{
							if (pos + 2 < text.Length && 'M' == text[pos + 2])
							{
								switch (text[pos + 3])
								{
								case 'T':
									next = pos + 4;
									leftRacking.bUndefined = false;
									if (!amountSet)
									{
										leftRacking.sbAmount = 4;
										amountSet = true;
									}
									leftRacking.rType = RackingType.Partial;
									continue;
								case 'A':
									digitIndex = pos + 4;
									if (digitIndex == text.Length || !IsNonZeroDigit(text[digitIndex]))
									{
										next = digitIndex;
										continue;
									}
									next = pos + 5;
									for (; next < text.Length && ('/' != text[next] && 'S' != text[next]); next++)
									{
									}
									int.TryParse(text[digitIndex].ToString(), out value);
									leftRacking.bUndefined = false;
									leftRacking.sbAmount = (sbyte)(-value);
									amountSet = true;
									leftRacking.rType = RackingType.Partial;
									continue;
								case 'N':
									digitIndex = pos + 4;
									if (digitIndex == text.Length || !IsNonZeroDigit(text[digitIndex]))
									{
										next = digitIndex;
										continue;
									}
									next = pos + 5;
									for (; next < text.Length && ('/' != text[next] && 'S' != text[next]); next++)
									{
									}
									int.TryParse(text[digitIndex].ToString(), out value);
									leftRacking.bUndefined = false;
									leftRacking.sbAmount = (sbyte)value;
									amountSet = true;
									leftRacking.rType = RackingType.Partial;
									continue;
								case 'P':
									next = pos + 4;
									leftRacking.bUndefined = false;
									if (!amountSet)
									{
										leftRacking.sbAmount = 4;
										amountSet = true;
									}
									leftRacking.rType = RackingType.Partial;
									continue;
								case 'U':
									next = pos + 4;
									leftRacking.bUndefined = true;
									if (!amountSet)
									{
										leftRacking.sbAmount = 4;
										amountSet = true;
									}
									leftRacking.rType = RackingType.Partial;
									continue;
								default:
									// For an unknown letter, four characters are skipped and the
									// scan goes on.
									next = pos + 4;
									break;
								}
							}
							else
							{
								next = pos + 3;
							}
						}
						else
						{
							next = pos + 2;
						}
					}
					else
					{
						next = pos + 3;
						for (; next < text.Length; next++)
						{
						}
					}
				}
				return;
			}
			else if (side == RackingSide.TopRight)
			{
				// Top right text must start with 'R' or 'F'. A leading 'F' and the character after
				// it are skipped before the 'RRM' tokens are read. Any other start leaves right
				// racking unchanged, and every letter case sets type Partial.
				if ('R' == text[pos] || 'F' == text[pos])
				{
					if ('F' == text[pos])
					{
						pos += 2;
					}
					while (pos < text.Length)
					{
						if ('R' == text[pos])
						{
							if (pos + 1 < text.Length && 'R' == text[pos + 1])
							{
								if (pos + 2 < text.Length && 'M' == text[pos + 2])
								{
									switch (text[pos + 3])
									{
									case 'T':
										next = pos + 4;
										rightRacking.bUndefined = false;
										if (!amountSet)
										{
											rightRacking.sbAmount = 4;
											amountSet = true;
										}
										rightRacking.rType = RackingType.Partial;
										// In this loop, break only leaves the switch, and the
										// position advances at the bottom of the while loop; the
										// left and front branches use continue with the for loop
										// instead.
										break;
									case 'A':
										digitIndex = pos + 4;
										if (digitIndex == text.Length || !IsNonZeroDigit(text[digitIndex]))
										{
											next = digitIndex;
											break;
										}
										next = pos + 5;
										for (; next < text.Length && ('/' != text[next] && 'S' != text[next]); next++)
										{
										}
										int.TryParse(text[digitIndex].ToString(), out value);
										rightRacking.bUndefined = false;
										rightRacking.sbAmount = (sbyte)(-value);
										amountSet = true;
										rightRacking.rType = RackingType.Partial;
										break;
									case 'N':
										digitIndex = pos + 4;
										if (digitIndex == text.Length || !IsNonZeroDigit(text[digitIndex]))
										{
											next = digitIndex;
											break;
										}
										next = pos + 5;
										for (; next < text.Length && ('/' != text[next] && 'S' != text[next]); next++)
										{
										}
										int.TryParse(text[digitIndex].ToString(), out value);
										rightRacking.bUndefined = false;
										rightRacking.sbAmount = (sbyte)value;
										amountSet = true;
										rightRacking.rType = RackingType.Partial;
										break;
									case 'P':
										next = pos + 4;
										rightRacking.bUndefined = false;
										rightRacking.bUndefined = false;
										if (!amountSet)
										{
											rightRacking.sbAmount = 4;
											amountSet = true;
										}
										rightRacking.rType = RackingType.Partial;
										break;
									case 'U':
										next = pos + 4;
										rightRacking.bUndefined = true;
										rightRacking.bUndefined = false;
										if (!amountSet)
										{
											rightRacking.sbAmount = 4;
											amountSet = true;
										}
										rightRacking.rType = RackingType.Partial;
										break;
									default:
										next = pos + 4;
										break;
									}
								}
								else
								{
									next = pos + 3;
								}
							}
							else
							{
								next = pos + 2;
							}
						}
						else
						{
							next = pos + 3;
							for (; next < text.Length; next++)
							{
							}
						}
						pos = next;
					}
					return;
				}
			}
			else if (side == RackingSide.TopRear)
			{
				// Top rear text starts with 'B' or 'F', with 'F' and the character after it
				// skipped. It holds 'BRM' tokens that set top rear racking with type Partial; U
				// also sets the undefined flag.
				if ('B' == text[pos] || 'F' == text[pos])
				{
					if ('F' == text[pos])
					{
						pos += 2;
					}
					while (pos < text.Length)
					{
						if ('B' == text[pos])
						{
							if (pos + 1 < text.Length && 'R' == text[pos + 1])
							{
								if (pos + 2 < text.Length && 'M' == text[pos + 2])
								{
									switch (text[pos + 3])
									{
									case 'T':
										next = pos + 4;
										topRearRacking.bUndefined = false;
										if (!amountSet)
										{
											topRearRacking.sbAmount = 4;
											amountSet = true;
										}
										topRearRacking.rType = RackingType.Partial;
										break;
									case 'A':
										digitIndex = pos + 4;
										if (digitIndex == text.Length || !IsNonZeroDigit(text[digitIndex]))
										{
											next = digitIndex;
											break;
										}
										next = pos + 5;
										for (; next < text.Length && ('/' != text[next] && 'S' != text[next]); next++)
										{
										}
										int.TryParse(text[digitIndex].ToString(), out value);
										topRearRacking.bUndefined = false;
										topRearRacking.sbAmount = (sbyte)(-value);
										amountSet = true;
										topRearRacking.rType = RackingType.Partial;
										break;
									case 'N':
										digitIndex = pos + 4;
										if (digitIndex == text.Length || !IsNonZeroDigit(text[digitIndex]))
										{
											next = digitIndex;
											break;
										}
										next = pos + 5;
										for (; next < text.Length && ('/' != text[next] && 'S' != text[next]); next++)
										{
										}
										int.TryParse(text[digitIndex].ToString(), out value);
										topRearRacking.bUndefined = false;
										topRearRacking.sbAmount = (sbyte)value;
										amountSet = true;
										topRearRacking.rType = RackingType.Partial;
										break;
									case 'P':
										next = pos + 4;
										topRearRacking.bUndefined = false;
										if (!amountSet)
										{
											topRearRacking.sbAmount = 4;
											amountSet = true;
										}
										topRearRacking.rType = RackingType.Partial;
										break;
									case 'U':
										next = pos + 4;
										topRearRacking.bUndefined = true;
										if (!amountSet)
										{
											topRearRacking.sbAmount = 4;
											amountSet = true;
										}
										topRearRacking.rType = RackingType.Partial;
										break;
									default:
										next = pos + 4;
										break;
									}
								}
								else
								{
									next = pos + 3;
								}
							}
							else
							{
								next = pos + 2;
							}
						}
						else
						{
							next = pos + 3;
							for (; next < text.Length; next++)
							{
							}
						}
						pos = next;
					}
					return;
				}
			}
			else if (side == RackingSide.TopFront && 'F' == text[pos])
			{
				// Top front text is parsed only when it starts with 'F'. Its tokens are 'FRM' plus
				// a letter, and all of them set type Partial.
				for (; pos < text.Length; pos = next)
				{
					if ('F' == text[pos])
					{
						if (pos + 1 < text.Length && 'R' == text[pos + 1])
						{
							if (pos + 2 < text.Length && 'M' == text[pos + 2])
							{
								switch (text[pos + 3])
								{
								case 'T':
									next = pos + 4;
									topFrontRacking.bUndefined = false;
									if (!amountSet)
									{
										topFrontRacking.sbAmount = 4;
										amountSet = true;
									}
									topFrontRacking.rType = RackingType.Partial;
									continue;
								case 'A':
									digitIndex = pos + 4;
									if (digitIndex == text.Length || !IsNonZeroDigit(text[digitIndex]))
									{
										next = digitIndex;
										continue;
									}
									next = pos + 5;
									for (; next < text.Length && ('/' != text[next] && 'S' != text[next]); next++)
									{
									}
									int.TryParse(text[digitIndex].ToString(), out value);
									topFrontRacking.bUndefined = false;
									topFrontRacking.sbAmount = (sbyte)(-value);
									amountSet = true;
									topFrontRacking.rType = RackingType.Partial;
									continue;
								case 'N':
									digitIndex = pos + 4;
									if (digitIndex == text.Length || !IsNonZeroDigit(text[digitIndex]))
									{
										next = digitIndex;
										continue;
									}
									next = pos + 5;
									for (; next < text.Length && ('/' != text[next] && 'S' != text[next]); next++)
									{
									}
									int.TryParse(text[digitIndex].ToString(), out value);
									topFrontRacking.bUndefined = false;
									topFrontRacking.sbAmount = (sbyte)value;
									amountSet = true;
									topFrontRacking.rType = RackingType.Partial;
									continue;
								// Unlike the other branches, 'P' and 'U' here set the amount to 4
								// even when an earlier token already set one.
								case 'P':
									next = pos + 4;
									topFrontRacking.bUndefined = false;
									topFrontRacking.sbAmount = 4;
									amountSet = true;
									topFrontRacking.rType = RackingType.Partial;
									continue;
								case 'U':
									next = pos + 4;
									topFrontRacking.bUndefined = true;
									topFrontRacking.sbAmount = 4;
									amountSet = true;
									topFrontRacking.rType = RackingType.Partial;
									continue;
								default:
									next = pos + 4;
									break;
								}
							}
							else
							{
								next = pos + 3;
							}
						}
						else
						{
							next = pos + 2;
						}
					}
					else
					{
						next = pos + 3;
						for (; next < text.Length; next++)
						{
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns true for any character char.IsDigit accepts except '0'. The racking parser uses
		/// it to reject zero or missing amounts.
		/// </summary>
		private static bool IsNonZeroDigit(char a)
		{
			if (!char.IsDigit(a) || a == '0')
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Loads the file and builds pattern data from it. It returns null when the file is absent,
		/// has no root, or has a root not named sintral in any letter case. Malformed numbers or
		/// needle codes surface as exceptions instead.
		/// </summary>
		public IPatternData ImportPattern(string fileName)
		{
			if (!File.Exists(fileName))
			{
				return null;
			}
			XDocument xDocument = XDocument.Load(fileName);
			if (xDocument.Root == null)
			{
				return null;
			}
			if (xDocument.Root.Name.LocalName.ToLower() != "sintral")
			{
				return null;
			}
			// If no pattern data implementation is available, this is a contract failure and
			// throws rather than returning null.
			patternData = Lanvemex.DependencyInjectionFactory.GetInstance<IPatternData>();
			if (patternData == null)
			{
				throw Lanvemex.Components.Infrastructure.StandardExceptions.ContractFailure<IPatternData>();
			}
			// Change events and notifications are switched off while rows are created in bulk. The
			// previous event setting is put back just before returning.
			bool changeTrackingEnabled = Lanvemex.Components.Infrastructure.ApplicationSettings.ApplicationConfiguration.IsDataChangeEventEnabled;
			Lanvemex.Components.Infrastructure.ApplicationSettings.ApplicationConfiguration.IsDataChangeEventEnabled = false;
			ChangeNotification.IsSuspended = true;
			// Records the file's last write time in UTC and its path on the new pattern.
			patternData.Info.MachineTimestamp = File.GetLastWriteTimeUtc(fileName);
			patternData.MetaData.FilePath = fileName;
			// Reset so that the first row dialog allocates the flags with this import's needle
			// count.
			reservedNeedles = null;
			// The needle plate state is only applied when knittingarea is read, so
			// needleplattestate must come first to take effect; otherwise 0 is passed.
			int needlePlateState = 0;
			bool firstPattern = true;
			foreach (XNode section in xDocument.Root.Nodes())
			{
				// The root's children are sections, and their children are examined here. The
				// direct casts require every node at both levels to be an element.
				foreach (XNode node in ((XElement)section).Nodes())
				{
					XElement xElement = (XElement)node;
					switch (xElement.Name.LocalName)
					{
					case "pattern":
					{
						// Rows are read before the machine is created for the first pattern.
						// CreateMachine, AssureStandardRows and template loading run only once,
						// after that first pattern.
						ReadPattern(xElement);
						if (!firstPattern)
						{
							break;
						}
						CreateMachine();
						firstPattern = false;
						stateData.AssureStandardRows();
						Lanvemex.DependencyInjectionFactory.GetInstance<ITemplateManager>().LoadTemplates(patternData);
						break;
					}
					case "needleplattestate":
					{
						needlePlateState = int.Parse(xElement.Value);
						break;
					}
					case "knittingarea":
					{
						// knittingarea holds 'first,last' needle numbers, counted inclusively; for
						// example, '1,200' gives 200 needles. This is also where stateData is
						// obtained.
						string[] array = xElement.Value.Split(new char[1]
						{
							','
						});
						int first = int.Parse(array[0]);
						int last = int.Parse(array[1]);
						patternData.SetMachineParameters(last - first + 1, needlePlateState);
						stateData = patternData.StateData;
						break;
					}
					}
				}
			}
			// This final pass ensures minimal and standard rows exist even if the file held no
			// pattern element.
			patternData.SetMinimalRows();
			patternData.StateData.AssureStandardRows();
			Lanvemex.Components.Infrastructure.ApplicationSettings.ApplicationConfiguration.IsDataChangeEventEnabled = changeTrackingEnabled;
			ChangeNotification.IsSuspended = false;
			return patternData;
		}

		/// <summary>
		/// Passes each row_dialog to ReadRowDialog with the carriage direction known so far. A type
		/// element of plain_floating only affects the rows after it, and other type values keep the
		/// direction Undefined.
		/// </summary>
		private void ReadPattern(XElement pattern)
		{
			CarriageDirection direction = CarriageDirection.Undefined;
			foreach (XNode node in pattern.Nodes())
			{
				XElement xElement = (XElement)node;
				switch (xElement.Name.LocalName)
				{
				case "type":
				{
					if (xElement.Value == "plain_floating")
					{
						direction = CarriageDirection.Plain;
					}
					break;
				}
				case "row_dialog":
				{
					ReadRowDialog(xElement, direction);
					break;
				}
				}
			}
		}

		/// <summary>
		/// Builds one row. It resets per-row racking and reserve state, creates the row from the
		/// dialog's first attribute and records the carriage direction, then handles the child
		/// elements in document order.
		/// </summary>
		private void ReadRowDialog(XElement rowDialog, CarriageDirection direction)
		{
			// Racking values from the previous row must not carry into this one, because
			// ReadNeedleStates reads them.
			rearRacking.Reset();
			leftRacking.Reset();
			rightRacking.Reset();
			topRearRacking.Reset();
			topFrontRacking.Reset();
			if (reservedNeedles == null)
			{
				reservedNeedles = new bool[stateData.NrOfNeedles];
			}
			for (int i = 0; i < reservedNeedles.Length; i++)
			{
				reservedNeedles[i] = false;
			}
			// The first attribute must hold the row number as an integer; int.Parse throws
			// otherwise.
			int row = int.Parse(rowDialog.FirstAttribute.Value);
			rowData = stateData.ConvertToRow(row);
			IControlDataCarriageDirectionRw carriageDirection = rowData.GetOrDefault<IControlDataCarriageDirection>(ControlDataKind.CarriageDirection).GetWriteable();
			carriageDirection.CarriageDirectionInstruction = direction;
			rowData.Set(ControlDataKind.CarriageDirection, carriageDirection);
			foreach (XNode node in rowDialog.Nodes())
			{
				XElement xElement = (XElement)node;
				switch (xElement.Name.LocalName)
				{
				case "kss":
				{
					IControlDataKnittingSystemRw iControlDataKnittingSystemRw = rowData.GetOrDefault<IControlDataKnittingSystem>(ControlDataKind.KnittingSystem).GetWriteable();
					// An unknown system name leaves the instruction as the writable object
					// supplied it, but it is still written back.
					switch (xElement.Value)
					{
					case "ryskn1":
					{
						iControlDataKnittingSystemRw.KnittingSystemInstruction = KnittingSystem.RyskN1;
						break;
					}
					case "rysrx":
					{
						iControlDataKnittingSystemRw.KnittingSystemInstruction = KnittingSystem.RyskRx;
						break;
					}
					case "kx4rx":
					{
						iControlDataKnittingSystemRw.KnittingSystemInstruction = KnittingSystem.Kx4Rx;
						break;
					}
					case "krx4":
					{
						iControlDataKnittingSystemRw.KnittingSystemInstruction = KnittingSystem.Krx4;
						break;
					}
					case "rysrd2":
					{
						iControlDataKnittingSystemRw.KnittingSystemInstruction = KnittingSystem.RyskRd2;
						break;
					}
					case "krd2":
					{
						iControlDataKnittingSystemRw.KnittingSystemInstruction = KnittingSystem.Krd2;
						break;
					}
					case "rysk":
					{
						iControlDataKnittingSystemRw.KnittingSystemInstruction = KnittingSystem.Ryskr;
						break;
					}
					}
					rowData.Set(ControlDataKind.KnittingSystem, iControlDataKnittingSystemRw);
					break;
				}
				case "machine_settings":
				{
					ReadMachineSettings(xElement);
					break;
				}
				// Must come before needle_states in the same row for its reserve flags to change
				// the needle actions.
				case "transfer_settings":
				{
					ReadTransferSettings(xElement);
					break;
				}
				case "needle_states":
				{
					// Both attributes are required. The count must fit both the 1024-byte buffer
					// and the reserved flag array; otherwise the data is rejected.
					int needleCount = int.Parse(xElement.Attribute("emd_needle_count").Value);
					int compression = int.Parse(xElement.Attribute("emd_packet_compression").Value);
					if (needleCount < 0 || needleCount > needleBuffer.Length || needleCount > reservedNeedles.Length)
					{
						throw new InvalidDataException();
					}
					// Clearing matters because codes past the decoded data are read as zero, which
					// ReadNeedleStates treats like '8'.
					for (int i = 0; i < needleBuffer.Length; i++)
					{
						needleBuffer[i] = 0;
					}
					// With compression 3 the element text is Base64 decoded and expanded by
					// Decompress. Any other value reads one character per needle, each cast to a
					// byte.
					if (compression == 3)
					{
						byte[] array = ArrayBase64.FromBase64<byte>(xElement.Value, false);
						Decompress(array, needleBuffer, array.Length);
						ReadNeedleStates(needleBuffer, needleCount);
					}
					else
					{
						// Plain text must supply at least one character per needle.
						if (needleCount > xElement.Value.Length)
						{
							throw new InvalidDataException();
						}
						for (int j = 0; j < needleCount; j++)
						{
							needleBuffer[j] = (byte)xElement.Value[j];
						}
						ReadNeedleStates(needleBuffer, needleCount);
					}
					break;
				}
				}
			}
		}

		/// <summary>
		/// Expands run-length data. The first source byte is a marker, and every other byte is
		/// copied unchanged unless it equals the marker. After a marker, a count byte of 35 or less
		/// writes the marker count + 1 times, so marker 7E followed by 02 yields three 7E bytes.
		/// Any read past length or write past target raises InvalidDataException.
		/// </summary>
		private void Decompress(byte[] source, byte[] target, int length)
		{
			byte[] repeated = new byte[2];
			// Fewer than three bytes produce no output, leaving target as the caller cleared it.
			if (length < 3)
			{
				return;
			}
			if (length > source.Length)
			{
				length = source.Length;
			}
			int readIndex = 0;
			byte marker = source[readIndex++];
			int writeIndex = 0;
			do
			{
				byte current = source[readIndex++];
				if (current == marker)
				{
					if (readIndex >= length)
					{
						throw new InvalidDataException();
					}
					int runLength = source[readIndex++];
					// For a count byte above 35: if bit 0x80 is set, its low seven bits give the
					// pattern length, at most 2, and the next byte becomes the count; otherwise
					// the pattern is one byte. If the count then has bit 0x40, its low six bits
					// form the high byte of a count completed by the next byte. The pattern bytes
					// follow and are written count - 35 times. Example: 7E 28 41 writes 41 five
					// times, since 0x28 is 40.
					if (runLength > 35)
					{
						int patternLength;
						if ((runLength & 0x80) != 0)
						{
							patternLength = runLength & 0x7F;
							if (readIndex >= length)
							{
								throw new InvalidDataException();
							}
							runLength = source[readIndex++];
						}
						else
						{
							patternLength = 1;
						}
						if ((runLength & 0x40) != 0)
						{
							if (readIndex >= length)
							{
								throw new InvalidDataException();
							}
							runLength = ((runLength & 0x3F) << 8) + source[readIndex++];
						}
						if (patternLength > repeated.Length || readIndex + patternLength > length)
						{
							throw new InvalidDataException();
						}
						for (int i = 0; i < patternLength; i++)
						{
							repeated[i] = source[readIndex++];
						}
						for (int j = 35; j < runLength; j++)
						{
							for (int k = 0; k < patternLength; k++)
							{
								if (writeIndex >= target.Length)
								{
									throw new InvalidDataException();
								}
								target[writeIndex++] = repeated[k];
							}
						}
					}
					else
					{
						// Count 0 still writes one marker byte, because the loop runs count + 1
						// times.
						for (int l = 0; l <= runLength; l++)
						{
							if (writeIndex >= target.Length)
							{
								throw new InvalidDataException();
							}
							target[writeIndex++] = marker;
						}
					}
				}
				else
				{
					if (writeIndex >= target.Length)
					{
						throw new InvalidDataException();
					}
					target[writeIndex++] = current;
				}
			}
			while (readIndex < length);
		}

		/// <summary>
		/// Marks a needle range as reserved for the current row and writes one key into the front
		/// and rear color indexes of each needle in it.
		/// </summary>
		private void ReadTransferSettings(XElement settings)
		{
			// Without a range attribute the key stays Key16.Empty, but the range is still marked.
			Key16 key = Key16.Empty;
			int rangeNumber = 0;
			if (settings.HasAttributes)
			{
				foreach (XAttribute xAttribute in settings.Attributes())
				{
					if (xAttribute.Name.LocalName == "range")
					{
						char[] array = xAttribute.Value.ToCharArray();
						string text = "";
						// Only the leading digits form the range number. If there are no leading
						// digits, the method returns and the whole element is ignored.
						foreach (char character in array)
						{
							if (!char.IsDigit(character))
							{
								break;
							}
							text += character;
						}
						if (!int.TryParse(text, out rangeNumber))
						{
							return;
						}
						int letterOffset = 0;
						// The letter is read right after a three-digit number, or a four-digit one
						// from 1000 up. A to D give offsets 0 to 3, and any other letter leaves 0.
						// Example: range '012B' gives number 12 and offset 1, so the key is 8 + 11
						// * 4 + 1 - 1 = 52.
						switch ((rangeNumber >= 1000) ? (array[4] - 65) : (array[3] - 65))
						{
						case 0:
						{
							letterOffset = 0;
							break;
						}
						case 1:
						{
							letterOffset = 1;
							break;
						}
						case 2:
						{
							letterOffset = 2;
							break;
						}
						case 3:
						{
							letterOffset = 3;
							break;
						}
						}
						key = (Key16)(8 + (rangeNumber - 1) * 4 + letterOffset - 1);
					}
				}
			}
			INeedleDataColorIndexFrontRw iNeedleDataColorIndexFrontRw = rowData.GetOrDefault<INeedleDataColorIndexFront>(NeedleDataKind.ColorIndexesFront).GetWriteable();
			INeedleDataColorIndexRearRw iNeedleDataColorIndexRearRw = rowData.GetOrDefault<INeedleDataColorIndexRear>(NeedleDataKind.ColorIndexesRear).GetWriteable();
			// The value's first comma field is the 1-based start needle. An optional 'TR', in any
			// letter case, gives the 1-based end; without it the range runs to the last needle.
			// Example: '5,TR8' covers indexes 4 to 7.
			int end = patternData.StateData.NrOfNeedles - 1;
			int start = int.Parse(settings.Value.Split(new char[1]
			{
				','
			})[0]);
			start--;
			int targetIndex = settings.Value.IndexOf("TR", StringComparison.OrdinalIgnoreCase);
			if (targetIndex > 0)
			{
				if (targetIndex + 2 < settings.Value.Length)
				{
					// If the text after 'TR' is not a plain integer, TryParse yields 0 and end
					// becomes -1, so the range covers needles 0 to start.
					int.TryParse(settings.Value.Substring(targetIndex + 2), out end);
					end--;
				}
			}
			// The range may be given in either order. Needles outside 0 to NrOfNeedles - 1 are
			// skipped.
			if (start < end)
			{
				for (int needle = start; needle <= end; needle++)
				{
					if (needle >= 0)
					{
						if (needle < patternData.StateData.NrOfNeedles)
						{
							reservedNeedles[needle] = true;
							iNeedleDataColorIndexFrontRw[needle] = key;
							iNeedleDataColorIndexRearRw[needle] = key;
						}
					}
				}
			}
			else
			{
				for (int needle = end; needle <= start; needle++)
				{
					if (needle >= 0)
					{
						if (needle < patternData.StateData.NrOfNeedles)
						{
							reservedNeedles[needle] = true;
							iNeedleDataColorIndexFrontRw[needle] = key;
							iNeedleDataColorIndexRearRw[needle] = key;
						}
					}
				}
			}
			rowData.Set(NeedleDataKind.ColorIndexesFront, iNeedleDataColorIndexFrontRw);
			rowData.Set(NeedleDataKind.ColorIndexesRear, iNeedleDataColorIndexRearRw);
		}

		/// <summary>
		/// Mutable racking values for one side. ParseRacking, ReadMachineSettings and
		/// ReadNeedleStates share them, and Reset clears them at every row.
		/// </summary>
		internal sealed class RackingSettings
		{
			/// <summary>
			/// A signed amount: positive from 'RF' and 'N' tokens, negative from 'RB' and 'A'
			/// tokens, and 4 when a token sets the default.
			/// </summary>
			public sbyte sbAmount;

			/// <summary>
			/// Set by 'U' tokens and by the rear rules in ParseRacking. ReadNeedleStates checks it
			/// for the left, right, top rear and top front fields.
			/// </summary>
			public bool bUndefined;

			public RackingType rType;

			public RackingSettings()
			{
			}

			/// <summary>
			/// ReadRowDialog calls this for all five racking fields at the start of each row
			/// dialog.
			/// </summary>
			public void Reset()
			{
				sbAmount = 0;
				bUndefined = false;
				rType = default(RackingType);
			}
		}

		/// <summary>
		/// Selects which racking a machine_settings element describes. Rear applies when the
		/// element has no attributes or an unrecognised attribute value.
		/// </summary>
		internal enum RackingSide
		{
			Rear = 0,
			TopFront = 1,
			TopRear = 2,
			TopLeft = 3,
			TopRight = 4
		}
	}
}
