using System;
using System.Text;

namespace Lanvemex.Components.Native
{
	/// <summary>
	/// Bracket compression of a jacquard row, one byte per needle symbol: a stretch of the row
	/// that repeats a unit is written as the count and the unit in brackets, e.g. "ABABABAB"
	/// becomes "4(AB)" and "AAAAAAAAAAAAB" becomes "12(A)B". Digits and brackets belong to the
	/// notation; McJacBracketDeCompressing expands it again.
	/// </summary>
	public partial class McJacBracketCompressing
	{
		/// <summary>
		/// Compresses the row. Rows that are not worth it (kl_rentabel) come back unchanged; so
		/// does every stretch whose bracket would not be shorter than the stretch itself.
		/// </summary>
		public unsafe static string Compress(string row)
		{
			int len = row.Length;
			byte* inbuf = (byte*)Module1.malloc((uint)len + 1);
			void* runs = Module1.malloc((uint)(len + 1) * 12);
			void** owner = (void**)Module1.malloc((uint)((len + 1) * sizeof(void*)));
			last_rep = (void**)Module1.malloc((uint)((len + 1) * sizeof(void*)));
			bldbuf = (sbyte*)Module1.malloc((uint)len + 1);
			try
			{
				for (int i = 0; i < len; i++)
				{
					inbuf[i] = (byte)row[i];
					last_rep[i] = null;
				}
				inbuf[len] = 0;
				if (kl_rentabel((sbyte*)inbuf, len) == 0)
				{
					return row;
				}
				init_prd_pool();
				// The period lists per start place: runs give the periods of step 1, every
				// stretch that repeats a longer unit one of that step.
				byte* tmpl = stackalloc byte[28];
				int count = find_runs(inbuf, runs, owner);
				*(ushort*)(tmpl + 20) = 1;
				*(ushort*)(tmpl + 24) = (ushort)min_length(1);
				for (int r = 0; r < count; r++)
				{
					int* run = (int*)((byte*)runs + r * 12);
					if (run[2] >= *(ushort*)(tmpl + 24))
					{
						copy_period(tmpl, run[1], run[2]);
					}
				}
				for (int step = 2; step <= len / 2; step++)
				{
					*(ushort*)(tmpl + 20) = (ushort)step;
					*(ushort*)(tmpl + 24) = (ushort)min_length(step);
					int start = 0;
					// A stretch repeats the unit of this step as long as each byte equals the one
					// a step further on; it starts where that first holds.
					for (int i = 0; i + step <= len; i++)
					{
						if (i + step < len && inbuf[i] == inbuf[i + step])
						{
							continue;
						}
						int reps = (i + step - start) / step;
						if (reps * step >= *(ushort*)(tmpl + 24) && !has_shorter_unit(inbuf + start, step))
						{
							copy_period(tmpl, start, reps);
						}
						start = i + 1;
					}
				}
				// Left to right: the period that saves most is written, and the periods that
				// start inside it and reach past it keep only their part behind it.
				int outlen = 0;
				int place = 0;
				while (place < len)
				{
					void* best = null;
					int saving = 0;
					bool afterDigit = outlen > 0 && bldbuf[outlen - 1] >= '0' && bldbuf[outlen - 1] <= '9';
					for (void* per = last_rep[place]; per != null && !afterDigit; per = *(void**)per)
					{
						int s = *(ushort*)((byte*)per + 22) - bracket_length(per);
						if (s > saving)
						{
							saving = s;
							best = per;
						}
					}
					if (best == null)
					{
						bldbuf[outlen++] = (sbyte)inbuf[place++];
						continue;
					}
					string reps = (*(short*)((byte*)best + 18)).ToString();
					foreach (char digit in reps)
					{
						bldbuf[outlen++] = (sbyte)digit;
					}
					bldbuf[outlen++] = (sbyte)'(';
					int step = *(ushort*)((byte*)best + 20);
					for (int i = 0; i < step; i++)
					{
						bldbuf[outlen++] = (sbyte)inbuf[place + i];
					}
					bldbuf[outlen++] = (sbyte)')';
					int end = place + *(ushort*)((byte*)best + 22);
					for (int q = place + 1; q < end; q++)
					{
						void* per = last_rep[q];
						if (per != null && *(ushort*)((byte*)per + 22) + q > end)
						{
							split_periods(per, end, last_rep + q);
						}
					}
					place = end;
				}
				StringBuilder result = new StringBuilder(outlen);
				for (int i = 0; i < outlen; i++)
				{
					result.Append((char)(byte)bldbuf[i]);
				}
				return result.ToString();
			}
			finally
			{
				Module1.free(inbuf);
				Module1.free(runs);
				Module1.free(owner);
				Module1.free(last_rep);
				Module1.free(bldbuf);
				last_rep = null;
				bldbuf = null;
				M3_JED_Free_equicon_buffers();
			}
		}

		/// <summary>
		/// The shortest stretch of this step whose bracket ("count(unit)") is shorter than the
		/// stretch: 5 for step 1, 6 for step 2, 9 for step 3, twice the step from step 4 on.
		/// </summary>
		private static int min_length(int step)
		{
			int reps = 2;
			while (reps * step <= reps.ToString().Length + 2 + step)
			{
				reps++;
			}
			return reps * step;
		}

		private unsafe static int bracket_length(void* perptr)
		{
			return (*(short*)((byte*)perptr + 18)).ToString().Length + 2 + *(ushort*)((byte*)perptr + 20);
		}

		/// <summary>
		/// True when the unit is itself a repeat of a shorter unit (as "ABAB" of "AB"); that
		/// stretch is a period of the shorter step.
		/// </summary>
		private unsafe static bool has_shorter_unit(byte* unit, int step)
		{
			for (int d = 1; d < step; d++)
			{
				if (step % d != 0)
				{
					continue;
				}
				int i = d;
				while (i < step && unit[i] == unit[i - d])
				{
					i++;
				}
				if (i == step)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Finds the first free slot of the node table from the hash of node and sign, hands its
		/// record to *loc and returns its number; the caller marks the slot as taken.
		/// </summary>
		private unsafe static int search_child_node(int node, int sign, void** loc)
		{
			int num = (int)((uint)(node * 31 + sign) % (uint)hash_tbl_size);
			while (node_type[num] != 0)
			{
				num = (num + 1) % hash_tbl_size;
			}
			*loc = (byte*)node_table + num * (20 + sizeof(void*));
			return num;
		}

		/// <summary>
		/// Adds a period of count repetitions of perptr's unit (its step and minimum length),
		/// starting at place, to the list of that place, which is kept longest first.
		/// </summary>
		private unsafe static void copy_period(void* perptr, int place, int count)
		{
			if (freeprd == null)
			{
				get_new_prd_page();
				if (freeprd == null)
				{
					throw new OutOfMemoryException();
				}
			}
			void* per = freeprd;
			freeprd = *(void**)per;
			int step = *(ushort*)((byte*)perptr + 20);
			*(short*)((byte*)per + 16) = (short)place;
			*(short*)((byte*)per + 18) = (short)count;
			*(ushort*)((byte*)per + 20) = (ushort)step;
			*(ushort*)((byte*)per + 22) = (ushort)(step * count);
			*(ushort*)((byte*)per + 24) = *(ushort*)((byte*)perptr + 24);
			void** link = last_rep + place;
			while (*link != null && *(ushort*)((byte*)*link + 22) >= step * count)
			{
				link = (void**)*link;
			}
			*(void**)per = *link;
			*link = per;
		}

		/// <summary>
		/// Takes the period out of the list that starts at *qhead and gives it back to the pool.
		/// </summary>
		private unsafe static void delete_period(void* perptr, void** qhead)
		{
			void** link = qhead;
			while (*link != perptr)
			{
				link = (void**)*link;
			}
			*link = *(void**)perptr;
			*(void**)perptr = freeprd;
			freeprd = perptr;
		}
	}
}
