/*
 * Loads a second embedded byte table the same way as ConstantTable but from another resource. It
 * decodes length-prefixed UTF-16 strings from that table by offset, and the providers take their
 * fixed texts from Get.
 */
namespace Lanvemex.Components.Business.ExplorerExtensions
{
	using System;
	using System.IO;
	using System.Reflection;
	using System.Text;

	internal sealed
	class StringTable
	{
		internal static readonly byte[] data;

		static StringTable( )
		{
			if (data == null)
			{
				string text =
					"UGh4LkNvbXBvbmVudHMuQnVzaW5lc3MuRXhwbG9yZXJFeHRlbnNpb25zJA==";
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

		public StringTable( )
		{
		}

		internal static string Get(int offset)
		{
			int length = 0;
			// Uses the same prefix scheme as ConstantTable.CopyTo. The length counts bytes, not
			// characters, so a prefix of 0x08 yields a four-character string.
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

			// A zero length returns an empty string without decoding.
			if (length < 1)
			{
				return string.Empty;
			}

			string text =
				Encoding.Unicode.GetString(
					data,
					offset,
					length);

			// Interning makes repeated lookups of the same text share one string instance.
			return string.Intern(text);
		}
	}
}
