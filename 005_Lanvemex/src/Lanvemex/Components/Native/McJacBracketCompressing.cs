/*
 * Finds runs of equal bytes, splits nodes inside a pointer-linked chain and trims period records
 * against a position, all in native memory. Period cells come from pages chained through their
 * first word in prd_pages and are threaded onto freeprd. M3_JED_Free_equicon_buffers frees every
 * page and both node arrays, empties the free chain and restores the hash settings.
 */
namespace Lanvemex.Components.Native
{
	public partial class McJacBracketCompressing
	{
		private unsafe static int anfcnt;
		private unsafe static int hash_signal = 1;
		private unsafe static int hash_tbl_size = 31709;
		private unsafe static int nodes;
		private unsafe static int periods = 1;
		private unsafe static int periods_expanded;
		private unsafe static int shift;
		/// <summary>
		/// Each page links through its first word to the page allocated before it.
		/// </summary>
		private unsafe static void* prd_pages;
		private unsafe static void* freeprd;
		private unsafe static void** last_rep;
		private unsafe static sbyte* bldbuf;
		private unsafe static sbyte* node_type;
		private unsafe static void* node_table;
		private unsafe static int nonosign;

		public unsafe static void M3_JED_Free_equicon_buffers()
		{
			hash_signal = 1;
			hash_tbl_size = 31709;
			Module1.free(node_table);
			Module1.free(node_type);
			node_table = null;
			node_type = null;
			if (prd_pages != null)
			{
				do
				{
					void* next;
					next = prd_pages;
					// The link is read before the page that holds it is freed.
					prd_pages = *(void**)prd_pages;
					Module1.free(next);
				} while (prd_pages != null);
			}
			freeprd = null;
		}

		private unsafe static void* split_node(void* splptr, int newanz, void** splloc, int width)
		{
			void* efptr;
			// Follows the offset-16 links until reaching the slot that holds splptr.
			if (*splloc != splptr)
			{
				do
				{
					splloc = (void**)((byte*)*splloc + 16);
				} while (*splloc != splptr);
			}
			int num = search_child_node(((int*)splptr)[1], ((byte*)splptr)[1] | 32768, splloc);
			((int*)splptr)[1] = num;
			efptr = *splloc;
			// The node now in the slot takes newanz of the count at offset 2: a count of 10 with
			// newanz 4 leaves 4 in the new node and 6 in splptr.
			node_type[num] = 1;
			*(short*)((byte*)efptr + 2) = (short)newanz;
			*(short*)((byte*)splptr + 2) = (short)(*(ushort*)((byte*)splptr + 2) - newanz);
			*(short*)((byte*)efptr + 8) = *(short*)((byte*)splptr + 8);
			*(short*)((byte*)efptr + 10) = (short)(*(ushort*)((byte*)splptr + 10) - *(ushort*)((byte*)splptr + 2) * width);
			*(ushort*)((byte*)efptr + 12) = *(ushort*)((byte*)splptr + 12);
			*(void**)((byte*)efptr + 16) = *(void**)((byte*)splptr + 16);
			*(void**)((byte*)splptr + 16) = null;
			*(void**)((byte*)efptr + 20) = splptr;
			return efptr;
		}

		/// <summary>
		/// Writes one 12-byte record per run (symbol at 0, start at 4, length at 8) and points each
		/// input position's sptr slot at its run's record; "aab" gives a at 0 length 2, b at 2
		/// length 1, a zero terminator at 3, and returns 2.
		/// </summary>
		private unsafe static int find_runs(byte* inbuf, void* rptr, void** sptr)
		{
			sbyte symbol;
			byte* pnt;
			int count;
			count = 0;
			pnt = inbuf;
			((int*)rptr)[1] = 0;
			symbol = (sbyte)inbuf[0];
			*(sbyte*)rptr = symbol;
			if (symbol != 0)
			{
				do
				{
					((int*)rptr)[2] = 0;
					do
					{
						((int*)rptr)[2]++;
						*sptr = rptr;
						sptr++;
						pnt++;
					} while ((sbyte)pnt[0] == symbol);
					rptr = (byte*)rptr + 12;
					count++;
					((int*)rptr)[1] = (int)(pnt - inbuf);
					symbol = (sbyte)pnt[0];
					*(sbyte*)rptr = symbol;
				} while (symbol != 0);
			}
			((int*)rptr)[2] = 1;
			*sptr = rptr;
			return count;
		}

		/// <summary>
		/// Returns 0 for three bytes or fewer. Up to ten bytes, it also returns 0 when buf[1]
		/// matches the first or last byte and repeats through index len-2, so "aaaab" gives 0 and
		/// "xaaab" gives 1. Every other case returns 1.
		/// </summary>
		private unsafe static int kl_rentabel(sbyte* buf, int len)
		{
			int n;
			if (len <= 3)
			{
				return 0;
			}
			else
			{
				if (len <= 10)
				{
					sbyte ch;
					ch = buf[1];
					len--;
					if (buf[len] == ch || buf[0] == ch)
					{
						n = 2;
						sbyte* pnt;
						pnt = buf + 2;
						while (n < len && pnt[0] == ch)
						{
							n++;
							pnt = pnt + 1;
						}
						return n == len ? 0 : 1;
					}
				}
			}
			return 1;
		}

		/// <summary>
		/// Checks at most count bytes and stops at a zero byte: searching "abc" for 'c' returns
		/// null for count 2 and the match for count 3.
		/// </summary>
		private unsafe static sbyte* strchrn(sbyte* addr, int sign, int count)
		{
			if (count > 0)
			{
				sbyte schar;
				schar = (sbyte)sign;
				if (addr[0] != schar)
				{
					for (; addr[0] != 0; count--, addr = addr + 1)
					{
						if (count == 1)
						{
							break;
						}
						if (addr[0] == schar)
						{
							break;
						}
					}
				}
				if (count != 0 && addr[0] == schar)
				{
					return addr;
				}
			}
			return null;
		}

		/// <summary>
		/// With nxtper 10, place 25, step 4, offset 22 = 20 and offset 24 = 8, the end is 30. That
		/// leaves 5 past place, too few to copy. The 15 before place keep 3 steps, so offset 22
		/// becomes 12; fewer than 8 before place would delete the record.
		/// </summary>
		private unsafe static void split_periods(void* perptr, int place, void** qhead)
		{
			int i;
			int nxtper;
			int dist;
			int latis;
			int step;
			void* ptr;
			nxtper = *(short*)((byte*)perptr + 16);
			dist = place - nxtper;
			do
			{
				latis = *(ushort*)((byte*)perptr + 22) + nxtper;
				i = latis - place;
				if (i >= *(ushort*)((byte*)perptr + 24))
				{
					step = *(ushort*)((byte*)perptr + 20);
					i = i / step;
					copy_period(perptr, latis - step * i, i);
				}
				if (dist < *(ushort*)((byte*)perptr + 24))
				{
					ptr = *(void**)perptr;
					delete_period(perptr, qhead);
					perptr = ptr;
				}
				else
				{
					step = *(ushort*)((byte*)perptr + 20);
					i = dist / step;
					*(short*)((byte*)perptr + 18) = (short)i;
					*(short*)((byte*)perptr + 22) = (short)(step * i);
					perptr = *(void**)perptr;
				}
			} while (perptr != null && *(ushort*)((byte*)perptr + 22) + nxtper > place);
		}

		private unsafe static void init_prd_pool()
		{
			void* ptr;
			ptr = prd_pages;
			if (ptr != null)
			{
				void* current;
				do
				{
					current = ((int*)ptr + 7);
					freeprd = current;
					for (int i = 126; i > 0; i--)
					{
						void* next = (int*)current + 7;
						*(void**)current = next;
						current = next;
					}
					freeprd = *(void**)current;
					ptr = *(void**)ptr;
				} while (ptr != null);
			}
			freeprd = null;
		}

		private unsafe static void get_new_prd_page()
		{
			// Each page is a 28-byte link header followed by 127 chained 28-byte cells, and the
			// last cell ends with null.
			void* pg = Module1.malloc(3584);
			if (pg != null)
			{
				*(void**)pg = prd_pages;
				prd_pages = pg;
				pg = (int*)pg + 7;
				freeprd = pg;

				for (int i = 126; i > 0; i--)
				{
					void* next = (int*)pg + 7;
					*(void**)pg = next;
					pg = next;
				}
				*(void**)pg = null;
			}
		}
	}
}
