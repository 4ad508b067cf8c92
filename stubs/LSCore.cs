// Stand-in for the LogonSSO core library's functions that Module1 calls: the message pump and the registry object.
// The registry object is a reference count; the registry it edits is the runtime's own (Mono keeps it in files).
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Win32;

public static class LSCore
{
	private const uint REG_SZ = 1;

	public static unsafe bool ProcessMessages(void* hWnd, uint dwMsgFilterMin, uint dwMsgFilterMax)
	{
		Application.DoEvents();
		return true;
	}

	public static unsafe void* GetTLSReg(void* pLSOwner)
	{
		if (pLSOwner == null)
		{
			return null;
		}
		int* pLSReg = (int*)Marshal.AllocHGlobal(sizeof(int));
		*pLSReg = 1;
		return pLSReg;
	}

	public static unsafe uint ReleaseTLSReg(void* pLSReg)
	{
		int iCount = --*(int*)pLSReg;
		if (iCount == 0)
		{
			Marshal.FreeHGlobal((IntPtr)pLSReg);
		}
		return (uint)iCount;
	}

	// Writes a REG_SZ value, the one type Module1 writes: the zero-terminated ANSI string at pData.
	public static unsafe bool LSRegSetValue(void* pLSReg, void* hKey, sbyte* pRegPath, sbyte* pRegName, byte* pData, uint dwType, uint dwSize, bool bFlag, uint dwFlags)
	{
		if (pLSReg == null || dwType != REG_SZ)
		{
			return false;
		}
		try
		{
			using (RegistryKey pHive = OpenHive(hKey))
			using (RegistryKey pKey = pHive.CreateSubKey(new string(pRegPath)))
			{
				pKey.SetValue(new string(pRegName), new string((sbyte*)pData), RegistryValueKind.String);
			}
		}
		catch (Exception)
		{
			return false;
		}
		return true;
	}

	public static unsafe bool LSRegDeleteValue(void* pLSReg, void* hKey, sbyte* pRegKey, sbyte* pRegVal, bool bFlag, uint dwFlags)
	{
		string sName = new string(pRegVal);
		try
		{
			using (RegistryKey pHive = OpenHive(hKey))
			using (RegistryKey pKey = pHive.OpenSubKey(new string(pRegKey), true))
			{
				if (pKey == null || pKey.GetValue(sName) == null)
				{
					return false;
				}
				pKey.DeleteValue(sName);
			}
		}
		catch (Exception)
		{
			return false;
		}
		return true;
	}

	public static unsafe bool LSRegDeleteKey(void* pLSReg, void* hKey, sbyte* pRegKey, bool bFlag, uint dwFlags)
	{
		string sKey = new string(pRegKey);
		try
		{
			using (RegistryKey pHive = OpenHive(hKey))
			{
				using (RegistryKey pKey = pHive.OpenSubKey(sKey))
				{
					if (pKey == null)
					{
						return false;
					}
				}
				pHive.DeleteSubKeyTree(sKey);
			}
		}
		catch (Exception)
		{
			return false;
		}
		return true;
	}

	// HKEY_CLASSES_ROOT (0x80000000) to HKEY_USERS (0x80000003) have the values of RegistryHive's members.
	private static unsafe RegistryKey OpenHive(void* hKey)
	{
		return RegistryKey.OpenBaseKey((RegistryHive)(int)hKey, RegistryView.Default);
	}
}
