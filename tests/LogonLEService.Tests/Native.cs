using System;
using System.Runtime.InteropServices;
using System.Text;

// Records for Module1 from LowMemory, and reads of the bytes it writes.
internal static unsafe class Native
{
	// A record filled with 0xAA, so that every field Module1 leaves alone shows.
	internal static void* Record(uint dwSize)
	{
		return Module1.memset(LowMemory.Alloc(dwSize), 0xAA, dwSize);
	}

	internal static sbyte* Text(string sText)
	{
		// The terminator is appended before allocating, so the byte count handed to Alloc includes
		// it.
		byte[] pBytes = Encoding.ASCII.GetBytes(sText + "\0");
		byte* pText = (byte*)LowMemory.Alloc((uint)pBytes.Length);
		Marshal.Copy(pBytes, 0, (IntPtr)pText, pBytes.Length);
		return (sbyte*)pText;
	}

	internal static string Read(void* pRecord, int iOffset)
	{
		return Marshal.PtrToStringAnsi((IntPtr)((byte*)pRecord + iOffset));
	}

	internal static int Int(void* pRecord, int iOffset)
	{
		// Offsets are byte offsets into the record, and the int is read in the runtime's native
		// byte order.
		return *(int*)((byte*)pRecord + iOffset);
	}

	internal static byte Byte(void* pRecord, int iOffset)
	{
		return *((byte*)pRecord + iOffset);
	}

	// True when dwCount bytes from iOffset all hold bValue.
	internal static bool All(void* pRecord, int iOffset, int dwCount, byte bValue)
	{
		for (int i = 0; i < dwCount; i++)
		{
			if (Byte(pRecord, iOffset + i) != bValue)
			{
				return false;
			}
		}
		return true;
	}
}
