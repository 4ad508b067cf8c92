// Stand-in for the 32-bit address space LogonLEService was built for: Module1 keeps addresses in ints,
// so every record handed to it on a 64-bit runtime comes from here, zeroed and below 2 GB.
using System;
using System.Runtime.InteropServices;

public static class LowMemory
{
	private const ulong dwHintAddress = 0x10000000;
	private const ulong dwRegionSize = 0x1000000;
	private const int PROT_READ_WRITE = 3;
	private const int MAP_PRIVATE_ANONYMOUS = 0x22;

	private static readonly object pLock = new object();
	private static ulong dwRegion;
	private static ulong dwUsed;

	[DllImport("libc", EntryPoint = "mmap", SetLastError = true)]
	private static extern unsafe void* mmap(void* pAddress, UIntPtr dwLength, int iProt, int iFlags, int iFd, IntPtr iOffset);

	public static unsafe void* Alloc(uint dwSize)
	{
		lock (pLock)
		{
			if (dwRegion == 0)
			{
				ulong dwStart = (ulong)mmap((void*)dwHintAddress, (UIntPtr)dwRegionSize, PROT_READ_WRITE, MAP_PRIVATE_ANONYMOUS, -1, IntPtr.Zero);
				if (dwStart > 0x80000000 - dwRegionSize)
				{
					throw new OutOfMemoryException("no memory region below 2 GB could be mapped");
				}
				dwRegion = dwStart;
			}
			if (dwUsed + dwSize > dwRegionSize)
			{
				throw new OutOfMemoryException("the low memory region is used up");
			}
			void* pBlock = (void*)(dwRegion + dwUsed);
			dwUsed += (dwSize + 7) & ~7u;
			return pBlock;
		}
	}
}
