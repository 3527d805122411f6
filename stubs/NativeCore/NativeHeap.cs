// Stand-in for the heap of the program's native C++ core (32-bit, not in the repository): native blocks are
// handed out from one region below 2 GB, so that the code's 32-bit pointer slots (pointers kept in an int, and
// the blocks' 4-byte pointer fields) hold them as the native program did.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Fenmelor.NativeCore
{
	public static unsafe class NativeHeap
	{
		private const long RegionSize = 256L << 20;
		private static readonly object s_lock = new object();
		private static readonly Dictionary<uint, Stack<int>> s_freeBlocks = new Dictionary<uint, Stack<int>>();
		private static readonly Dictionary<int, uint> s_blockSizes = new Dictionary<int, uint>();
		private static long s_next;
		private static long s_end;

		[DllImport("libc", SetLastError = true)]
		private static extern IntPtr mmap(IntPtr address, UIntPtr length, int protection, int flags, int fd, IntPtr offset);

		/// <summary>A zeroed block of the given size (at least 4 bytes), 8-byte aligned.</summary>
		public static void* Alloc(uint size)
		{
			size = Math.Max(4u, (size + 7u) & ~7u);
			lock (s_lock)
			{
				if (s_freeBlocks.TryGetValue(size, out Stack<int> free) && free.Count > 0)
				{
					byte* reused = (byte*)free.Pop();
					for (uint i = 0; i < size; i++)
					{
						reused[i] = 0;
					}
					s_blockSizes[(int)reused] = size;
					return reused;
				}
				if (s_end == 0)
				{
					Reserve();
				}
				if (s_next + size > s_end)
				{
					throw new OutOfMemoryException("The native stand-in's heap is full.");
				}
				void* block = (void*)s_next;
				s_next += size;
				s_blockSizes[(int)block] = size;
				return block;
			}
		}

		/// <summary>Gives the block back (a block the heap did not hand out, or gave back already, is left alone).</summary>
		public static void Free(void* block)
		{
			lock (s_lock)
			{
				if (!s_blockSizes.TryGetValue((int)block, out uint size))
				{
					return;
				}
				s_blockSizes.Remove((int)block);
				if (!s_freeBlocks.TryGetValue(size, out Stack<int> free))
				{
					s_freeBlocks[size] = free = new Stack<int>();
				}
				free.Push((int)block);
			}
		}

		/// <summary>Maps the region at the first free address of a few below 2 GB (anonymous, private, not reserved up front).</summary>
		private static void Reserve()
		{
			for (long hint = 0x10000000; hint + RegionSize <= int.MaxValue; hint += 0x10000000)
			{
				long region = (long)mmap((IntPtr)hint, (UIntPtr)(ulong)RegionSize, 3, 0x22 | 0x4000, -1, IntPtr.Zero);
				if (region > 0 && region + RegionSize <= int.MaxValue)
				{
					s_next = region;
					s_end = region + RegionSize;
					return;
				}
			}
			throw new OutOfMemoryException("No region below 2 GB for the native stand-in's heap.");
		}

		/// <summary>A zero-terminated UTF-16 copy of the text on the native heap (the data of an MFC CString).</summary>
		public static int AllocString(string text)
		{
			char* data = (char*)Alloc((uint)(text.Length + 1) * 2);
			for (int i = 0; i < text.Length; i++)
			{
				data[i] = text[i];
			}
			return (int)data;
		}
	}
}
