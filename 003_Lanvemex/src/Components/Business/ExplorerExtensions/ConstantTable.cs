/*
 * Loads a byte table from an embedded manifest resource once, in the static constructor, and
 * serves typed values from it by byte offset. Every accessor reads the shared static data array,
 * so none of them can work unless the constructor found the resource.
 */
namespace Lanvemex.Components.Business.ExplorerExtensions
{
	using System;
	using System.IO;
	using System.Reflection;
	using System.Text;

	internal sealed
	class ConstantTable
	{
		internal static readonly byte[] data;

		internal readonly int reserved;

		static ConstantTable( )
		{
			if (data == null)
			{
				string text =
					"UGh4LkNvbXBvbmVudHMuQnVzaW5lc3MuRXhwbG9yZXJFeHRlbnNpb25zJQ==";
				byte[] bytes =
					Convert.FromBase64String(text);
				text =
					Encoding.UTF8.GetString(
						bytes,
						0,
						bytes.Length);

				Stream manifestResourceStream =
					Assembly.GetExecutingAssembly( )
						.GetManifestResourceStream(
							text);

				data =
					A.ML.J(
						97L,
						manifestResourceStream);
			}
		}

		public ConstantTable( )
		{
		}

		/// <summary>
		/// BitConverter reads in the machine's byte order and throws when fewer than four bytes
		/// remain after offset.
		/// </summary>
		internal static int GetInt32(int offset)
		{
			return
				BitConverter.ToInt32(
					data,
					offset);
		}

		internal static long GetInt64(int offset)
		{
			return
				BitConverter.ToInt64(
					data,
					offset);
		}

		internal static float GetSingle(int offset)
		{
			return
				BitConverter.ToSingle(
					data,
					offset);
		}

		internal static double GetDouble(int offset)
		{
			return
				BitConverter.ToDouble(
					data,
					offset);
		}

		internal static void CopyTo(Array target, int offset)
		{
			int length = 0;
			// The top bits of the first byte pick the prefix size. With the top bit clear, that
			// byte is the length (0x05 gives 5). With only the top bit set, two bytes are used, so
			// 0x81 0x02 gives 1<<8|2 = 258. Otherwise four bytes are read with both flag bits
			// masked off.
			if ((data[offset] & 128) == 0)
			{
				length =
					data[offset];
				offset++;
			}

			else if ((data[offset] & 64) == 0)
			{
				length =
					(data[offset] & -129)
						<< 8;

				length |= data[offset + 1];
				offset += 2;
			}

			else
			{
				length =
					(data[offset] & -193)
						<< 24;

				length |=
					data[offset + 1]
						<< 16;

				length |= data[offset + 2] << 8;
				length |= data[offset + 3];
				offset += 4;
			}

			if (length < 1)
			{
				return;
			}

			// Copies into target from its first byte. A zero length returns earlier without
			// copying anything.
			Buffer.BlockCopy(
				data,
				offset,
				target,
				0,
				length);
		}
	}
}
