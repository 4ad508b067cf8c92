/*
 * Collects the native entry points and raw-memory helpers a logon service relies on. These include
 * C runtime memory and string routines, Win32 service, pipe, file, security and window calls, and
 * a large set of owner, registry, file, certificate and tools functions that take a TLSOwner or an
 * object obtained from one. Most members are extern declarations, and a few forward to User32,
 * Kernel32 or LSCore. The other methods lay out native structures by writing fields at fixed byte
 * offsets, or build registry and pipe operations on top of the declarations. Init routines for
 * nested structures run the inner initializer first and then overwrite parts of the same memory,
 * so their call order decides the final contents.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows.Forms;

internal partial class Module1
{
	/// <summary>
	/// MethodImplOptions.Unmanaged with no DllImport marks the body as native code bound to this
	/// method rather than a library export. The three ProgressDialog methods all take the same
	/// TfrmDlgProgress pointer, so one dialog object is passed through show, close and destroy.
	/// </summary>
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ProgressDialogDestroy(TfrmDlgProgress* pDialog);

	/// <summary>
	/// Returns a uint produced by the native dialog code. Nothing in this class reads it, so its
	/// meaning is defined entirely on the native side.
	/// </summary>
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe uint ProgressDialogShow(TfrmDlgProgress* pDialog);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe uint ProgressDialogClose(TfrmDlgProgress* pDialog);

	/// <summary>
	/// Bound to memset in msvcrt.dll with the cdecl convention that runtime export uses. The Init
	/// methods below use it to clear fixed-size regions, and every caller here ignores the returned
	/// destination pointer.
	/// </summary>
	[System.Runtime.InteropServices.DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "memset", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* memset(void* pDest, int iValue, uint dwCount);

	/// <summary>
	/// Thin forwarder to User32.SendMessageW. SendMessage further down calls this, so both names
	/// reach the same Win32 call, with wParam as a 32-bit uint and lParam as a 32-bit int.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	internal static unsafe int SendMessageW(HWND__* hWnd, uint Msg, uint wParam, int lParam)
	{
		return User32.SendMessageW(hWnd, Msg, wParam, lParam);
	}

	/// <summary>
	/// Returns the Win32 IsWindow result as an int that is nonzero when the handle names an
	/// existing window. LSGetAltGaugeWnd uses it to reject a stale handle stored in the owner.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	internal static unsafe int IsWindow(HWND__* hWnd)
	{
		return User32.IsWindow(hWnd);
	}

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe uint strlen(sbyte* pText);

	/// <summary>
	/// One of two DeletePath overloads: this one works through a TLSOwner and the other through a
	/// TLSFile, and C# picks one at compile time by pointer type. MarshalAs U1 on the bool return
	/// and parameters marshals each as a single byte, matching a native one-byte bool rather than
	/// the four-byte Win32 BOOL.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Winapi, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool DeletePath(TLSOwner* pLSOwner, sbyte* pPath, [MarshalAs(UnmanagedType.U1)] bool bFlag);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void delete(void* pMemory, uint dwSize);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void delete(void* pMemory);

	/// <summary>
	/// The @ escape is needed because new is a C# keyword. Like delete, NewArray and both
	/// DeleteArray overloads, it is declared Unmanaged with PreserveSig and no DllImport.
	/// </summary>
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* @new(uint dwSize);

	[DllImport("", CallingConvention = CallingConvention.Winapi, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool SplitPath(sbyte* pPath, sbyte* pDirectory, sbyte* pName, sbyte* pExtension);

	/// <summary>
	/// Copies up to and including the terminating zero byte. InitDriveFormat, InitProcess,
	/// InitSetRegText, InitAddSysCerts and InitRmvFileViaSystem call it only after checking that
	/// the source pointer is non-null.
	/// </summary>
	[System.Runtime.InteropServices.DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "strcpy", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe sbyte* strcpy(sbyte* pDest, sbyte* pSource);

	/// <summary>
	/// Used by InitCertPInfo, InitOption and InitDriveMount. The byte count comes either from a
	/// length field inside the structure or from a fixed size written in the caller.
	/// </summary>
	[System.Runtime.InteropServices.DllImport("msvcrt.dll", CallingConvention = CallingConvention.Cdecl, EntryPoint = "memcpy", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* memcpy(void* pDest, void* pSource, uint dwCount);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* memmove(void* pDest, void* pSource, uint dwCount);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DeleteArray(void* pMemory, uint dwSize);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int FlushFileBuffers(void* hFile);

	/// <summary>
	/// Under the C runtime contract malloc returns null when it cannot allocate, and memory from it
	/// is returned with the cdecl free declared further down.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* malloc(uint dwSize);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool GetWCHandle(void** ppHandle, void* pvParam);

	/// <summary>
	/// Under the Win32 contract, ConnectNamedPipe waits on a server pipe handle such as the one
	/// TryConnectPipeOn creates, and DisconnectNamedPipe ends that connection so the same handle
	/// can accept another client.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int ConnectNamedPipe(void* hNamedPipe, _OVERLAPPED* lpOverlapped);

	/// <summary>
	/// ThisCall passes pThis as the hidden object argument, so the caller provides the storage and
	/// the constructor returns that same object pointer. TreeConstruct and AclConstruct follow the
	/// same pattern and sit next to their own Alloc and Free declarations.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern TZenritorDyn* ZenritorDynConstruct(TZenritorDyn* pThis, TLSOwner* pLSOwner, sbyte* pName, [MarshalAs(UnmanagedType.U1)] bool bFlag);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe uint ZenritorDynRelease(TZenritorDyn* pThis);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* ZenritorDynAlloc(uint dwSize);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ZenritorDynFree(void* pMemory);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool ZenritorDynGetCertificates(TZenritorDyn* pThis, TLSOwner* pLSOwner, void* pvContext, TLSCryptCert** ppCerts, uint* pdwCount, TLSStore* pStore, uint dwFlags, bool* pbCancel);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool ZenritorDynVerify(TZenritorDyn* pThis, TLSOwner* pLSOwner, void* pvContext, uint dwFlags, bool* pbResult, void* pvParam, [MarshalAs(UnmanagedType.U1)] bool bSilent);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool OwnerCheckPath(TLSOwner* pLSOwner, sbyte* pPath, [MarshalAs(UnmanagedType.U1)] bool bFlag, bool* pbResult, [MarshalAs(UnmanagedType.U1)] bool bSilent);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool OwnerShowMessage(TLSOwner* pLSOwner, int iType, sbyte* pText, uint dwStyle, uint dwDefault, uint dwTimeout, [MarshalAs(UnmanagedType.U1)] bool bFlag1, [MarshalAs(UnmanagedType.U1)] bool bFlag2, sbyte* pTitle, void* pvParam, [MarshalAs(UnmanagedType.U1)] bool bFlag3, [MarshalAs(UnmanagedType.U1)] bool bFlag4);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool OwnerCopyPath(TLSOwner* pLSOwner, sbyte* pSource, sbyte* pDest, [MarshalAs(UnmanagedType.U1)] bool bFlag1, [MarshalAs(UnmanagedType.U1)] bool bFlag2);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe sbyte* StringListGetAt(TLSStringList* pList, uint dwIndex);

	/// <summary>
	/// CreateServiceA, OpenServiceA, EnumServicesStatusExA and ChangeServiceConfig2A take ANSI
	/// sbyte strings, while OpenSCManagerW takes wide char strings. Under the Win32 contract, each
	/// SC_HANDLE__ these return is released with CloseServiceHandle.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe SC_HANDLE__* CreateServiceA(SC_HANDLE__* hSCManager, sbyte* lpServiceName, sbyte* lpDisplayName, uint dwDesiredAccess, uint dwServiceType, uint dwStartType, uint dwErrorControl, sbyte* lpBinaryPathName, sbyte* lpLoadOrderGroup, uint* lpdwTagId, sbyte* lpDependencies, sbyte* lpServiceStartName, sbyte* lpPassword);

	/// <summary>
	/// Under Win32 the tick count is milliseconds since system start in 32 bits, so it wraps after
	/// about 49.7 days. Differences should therefore be taken with unsigned subtraction.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern uint GetTickCount();

	/// <summary>
	/// Under the Win32 contract the descriptor passed here must first go through
	/// InitializeSecurityDescriptor. A descriptor built this way can be placed in the
	/// _SECURITY_ATTRIBUTES that TryConnectPipeOn passes to the pipe.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int SetSecurityDescriptorDacl(void* pSecurityDescriptor, int bDaclPresent, _ACL* pDacl, int bDaclDefaulted);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void GetLSError(TLSErrHandler* pErrHandler, TLSErr* pErr);

	/// <summary>
	/// Under the Win32 contract, the buffer NetGetDCName returns through its byte** argument has to
	/// be freed with this call.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe uint NetApiBufferFree(void* Buffer);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int EnumServicesStatusExA(SC_HANDLE__* hSCManager, _SC_ENUM_TYPE InfoLevel, uint dwServiceType, uint dwServiceState, byte* lpServices, uint cbBufSize, uint* pcbBytesNeeded, uint* lpServicesReturned, uint* lpResumeHandle, sbyte* pszGroupName);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern TShellAPI* GetTShellAPI(TLSOwner* pLSOwner, [MarshalAs(UnmanagedType.U1)] bool bFlag);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern TLSTools* GetTLSTools(TLSOwner* pLSOwner);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool GetCertificatesBySubject(void* pvContext, TCertDatabaseRec* pDatabase, TCertInfoRec* pCertInfo, uint dwMaxCount, uint* pdwCount);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe TLSLog* LS_TRACE_INIT(TLSOwner* pLSOwner, void* pvModule, int iLevel, sbyte* pName, [MarshalAs(UnmanagedType.U1)] bool bFlag);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern uint GetCurrentProcessId();

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int QueryServiceStatus(SC_HANDLE__* hService, _SERVICE_STATUS* lpServiceStatus);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void free(void* pMemory);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool FLS_IS_LOGONSSO(TLSOwner* pLSOwner);

	/// <summary>
	/// Declared cdecl here, while __stricmp further down is declared stdcall. Under the C runtime
	/// contract _stricmp returns 0 when the two ANSI strings match without regard to case.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int _stricmp(sbyte* pText1, sbyte* pText2);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool OwnerSetPath(TLSOwner* pLSOwner, sbyte* pPath, [MarshalAs(UnmanagedType.U1)] bool bFlag);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool OwnerGetUserInfo(TLSOwner* pLSOwner, sbyte* pUser, sbyte* pDomain, sbyte* pPassword, bool* pbResult, [MarshalAs(UnmanagedType.U1)] bool bFlag);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool OwnerGetUserName(TLSOwner* pLSOwner, sbyte* pUser);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool OwnerIsAdmin(TLSOwner* pLSOwner);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool OwnerGetDomainName(TLSOwner* pLSOwner, sbyte* pDomain);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool OwnerGetComputerName(TLSOwner* pLSOwner, sbyte* pComputer);

	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* NewArray(uint dwSize);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int CloseServiceHandle(SC_HANDLE__* hSCObject);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe sbyte* strcat(sbyte* pDest, sbyte* pSource);

	/// <summary>
	/// The only wide-string entry of the service-control group. Passing null for both names refers
	/// to the local machine's default service database under the Win32 contract.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe SC_HANDLE__* OpenSCManagerW(char* lpMachineName, char* lpDatabaseName, uint dwDesiredAccess);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool OpenCertDatabase(void* pvContext, TLSStore* pStore, TCertDatabaseRec* pDatabase);

	/// <summary>
	/// Forwards to LSCore and casts the result to TLSReg*. DoRmvRegKey, DoRmvRegVal and DoSetRegKey
	/// treat a null result as failure, and hand any non-null object back to ReleaseTLSReg when they
	/// finish.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static TLSReg* GetTLSReg(TLSOwner* pLSOwner)
	{
		return (TLSReg*)LSCore.GetTLSReg(pLSOwner);
	}

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int CloseHandle(void* hObject);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool OwnerGetProgramPath(TLSOwner* pLSOwner, sbyte* pPath);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool OwnerWriteLog(TLSOwner* pLSOwner, sbyte* pText, uint dwLevel);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool OwnerShowError(TLSOwner* pLSOwner, HWND__* hWnd, sbyte* pText, sbyte* pTitle, sbyte* pDetails);

	/// <summary>
	/// Forwards to LSCore. The three Do registry helpers call it only when GetTLSReg returned
	/// non-null.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static uint ReleaseTLSReg(TLSReg* pLSReg)
	{
		return LSCore.ReleaseTLSReg(pLSReg);
	}

	/// <summary>
	/// Forwards every argument unchanged to LSCore. DoSetRegKey calls it with bFlag false and
	/// dwFlags 0.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool LSRegSetValue(TLSReg* pLSReg, HKEY__* hKey, sbyte* pRegPath, sbyte* pRegName, byte* pData, uint dwType, uint dwSize, [MarshalAs(UnmanagedType.U1)] bool bFlag, uint dwFlags)
	{
		return LSCore.LSRegSetValue(pLSReg, hKey, pRegPath, pRegName, pData, dwType, dwSize, bFlag, dwFlags);
	}

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool LSRegGetValue(TLSReg* pLSReg, HKEY__* hKey, sbyte* pRegPath, sbyte* pRegName, byte* pData, uint dwType, uint dwSize, uint* pdwSize, [MarshalAs(UnmanagedType.U1)] bool bFlag, uint dwFlags);

	/// <summary>
	/// Forwards to LSCore. DoRmvRegKey reaches it only after rejecting a null key handle and a null
	/// or empty key path.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool LSRegDeleteKey(TLSReg* pLSReg, HKEY__* hKey, sbyte* pRegKey, [MarshalAs(UnmanagedType.U1)] bool bFlag, uint dwFlags)
	{
		return LSCore.LSRegDeleteKey(pLSReg, hKey, pRegKey, bFlag, dwFlags);
	}

	/// <summary>
	/// Forwards to LSCore. DoRmvRegVal calls it with bFlag false and dwFlags 0 once all three
	/// inputs have passed its checks.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool LSRegDeleteValue(TLSReg* pLSReg, HKEY__* hKey, sbyte* pRegKey, sbyte* pRegVal, [MarshalAs(UnmanagedType.U1)] bool bFlag, uint dwFlags)
	{
		return LSCore.LSRegDeleteValue(pLSReg, hKey, pRegKey, pRegVal, bFlag, dwFlags);
	}

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool LSRegEnumKeys(TLSReg* pLSReg, HKEY__* hKey, sbyte* pRegKey, tag_TLSLngFil* pList, uint* pdwCount, [MarshalAs(UnmanagedType.U1)] bool bFlag, uint dwFlags);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool LSRegEnumValues(TLSReg* pLSReg, HKEY__* hKey, sbyte* pRegKey, tag_TLSLngFil* pList, uint* pdwCount, [MarshalAs(UnmanagedType.U1)] bool bFlag, uint dwFlags);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe sbyte* XLS_PROGRAM_ORDERNO(TLSOwner* pLSOwner, sbyte* pBuffer, sbyte* pDefault);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int DeleteService(SC_HANDLE__* hService);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern sbyte* GetSidString(TLSOwner* pLSOwner, sbyte* pUser, sbyte* pDomain, sbyte* pSid);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern uint GetLastError();

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe uint ReleaseLSOwner(TLSOwner* pLSOwner);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe uint OwnerGetState(TLSOwner* pLSOwner);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe uint ReleaseTLSFile(TLSFile* pLSFile);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* OwnerCreateFile(TLSOwner* pLSOwner, sbyte* pFileName, uint dwDesiredAccess, uint dwShareMode, _SECURITY_ATTRIBUTES* pSec, uint dwCreationDisposition, uint dwFlagsAndAttributes, void* hTemplateFile);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool FileExists(TLSFile* pLSFile, sbyte* pFileName);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool FileFindFiles(TLSFile* pLSFile, sbyte* pPath, tag_TLSLngFil* pList, uint* pdwCount, sbyte* pMask, sbyte* pExclude);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool OwnerSetFileAttributes(TLSOwner* pLSOwner, sbyte* pFileName, uint dwAttributes, [MarshalAs(UnmanagedType.U1)] bool bFlag);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool FileDelete(TLSFile* pLSFile, sbyte* pFileName);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool CreateDirectoryPath(TLSFile* pLSFile, sbyte* pPath);

	/// <summary>
	/// Overload of CreateDirectoryPath that takes the owner instead of a TLSFile. The compiler
	/// selects it by the static type of the first pointer argument.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool CreateDirectoryPath(TLSOwner* pLSOwner, sbyte* pPath);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool FileCopy(TLSFile* pLSFile, sbyte* pSource, sbyte* pDest, [MarshalAs(UnmanagedType.U1)] bool bOverwrite, [MarshalAs(UnmanagedType.U1)] bool bFlag);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool FileWipe(TLSFile* pLSFile, sbyte* pFileName, uint dwSecure, [MarshalAs(UnmanagedType.U1)] bool bFastMode);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool DirectoryExists(TLSFile* pLSFile, sbyte* pPath);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool DeletePath(TLSFile* pLSFile, sbyte* pPath, [MarshalAs(UnmanagedType.U1)] bool bFlag);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool FileMove(TLSFile* pLSFile, sbyte* pSource, sbyte* pDest, sbyte* pMask, [MarshalAs(UnmanagedType.U1)] bool bFlag1, [MarshalAs(UnmanagedType.U1)] bool bFlag2, uint dwFlags);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool FileGetAttributes(TLSFile* pLSFile, sbyte* pFileName, TLSFilAttr* pAttributes);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool OwnerGetTempPath(TLSOwner* pLSOwner, sbyte* pPath);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool FileWrite(TLSFile* pLSFile, sbyte* pFileName, void* pData, uint dwSize, [MarshalAs(UnmanagedType.U1)] bool bAppend, uint dwAttributes, uint dwFlags, [MarshalAs(UnmanagedType.U1)] bool bFlag);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool FileSetOwnerAccess(TLSFile* pLSFile, TLSOwner* pLSOwner, sbyte* pPath, [MarshalAs(UnmanagedType.U1)] bool bFlag);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe uint OwnerGetLogonCount(TLSOwner* pLSOwner, bool* pbResult, HKEY__* hKey);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool OwnerSetRegString(TLSOwner* pLSOwner, sbyte* pRegPath, sbyte* pRegName, sbyte* pRegVal, uint dwType, HKEY__* hKey, [MarshalAs(UnmanagedType.U1)] bool bFlag);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool OwnerGetRegString(TLSOwner* pLSOwner, bool* pbResult, sbyte* pRegPath, sbyte* pRegName, uint dwSize, HKEY__* hKey);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool OwnerGetIniPath(TLSOwner* pLSOwner, sbyte* pPath, sbyte* pName);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool OwnerIsUserLoggedOn(TLSOwner* pLSOwner, sbyte* pUser, bool* pbResult);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool OwnerLogoffUser(TLSOwner* pLSOwner, sbyte* pUser, [MarshalAs(UnmanagedType.U1)] bool bForce);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool OwnerRunScript(TLSOwner* pLSOwner, sbyte* pScript, [MarshalAs(UnmanagedType.U1)] bool bWait, [MarshalAs(UnmanagedType.U1)] bool bHidden, sbyte* pParams);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool OwnerLockWorkstation(TLSOwner* pLSOwner);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool OwnerUnlockWorkstation(TLSOwner* pLSOwner);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool OwnerLoadUserConfig(TLSOwner* pLSOwner, TUserConfigXML* pConfig, sbyte* pFileName, [MarshalAs(UnmanagedType.U1)] bool bFlag);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe uint ReleaseTShellAPI(TShellAPI* pShellAPI);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool ShellExecutePath(TShellAPI* pShellAPI, sbyte* pPath, uint dwFlags);

	/// <summary>
	/// Under the Win32 contract, ControlService and QueryServiceStatus both fill the caller's
	/// _SERVICE_STATUS with the service's current state, and the int result is nonzero on success.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int ControlService(SC_HANDLE__* hService, uint dwControl, _SERVICE_STATUS* lpServiceStatus);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void ClearLSError(TLSErrHandler* pErrHandler);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int MessageBoxA(HWND__* hWnd, sbyte* lpText, sbyte* lpCaption, uint uType);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool CopyCertContext(void* pvContext, _CERT_CONTEXT* pCertContext, TLSStore* pStore, [MarshalAs(UnmanagedType.U1)] bool bFlag, uint dwFlags);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int DisconnectNamedPipe(void* hNamedPipe);

	/// <summary>
	/// Constructs a tree in caller-provided storage using the same ThisCall convention as
	/// ZenritorDynConstruct. TreeAlloc and TreeFree are declared directly below it.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern TLSTree* TreeConstruct(TLSTree* pThis, TLSOwner* pLSOwner, [MarshalAs(UnmanagedType.U1)] bool bFlag1, [MarshalAs(UnmanagedType.U1)] bool bFlag2, [MarshalAs(UnmanagedType.U1)] bool bFlag3, [MarshalAs(UnmanagedType.U1)] bool bFlag4);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* TreeAlloc(uint dwSize);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void TreeFree(void* pMemory);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool TreeScan(TLSTree* pTree, sbyte* pPath, uint dwFlags, [MarshalAs(UnmanagedType.U1)] bool bRecursive, [MarshalAs(UnmanagedType.U1)] bool bFlag);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe uint ReleaseTLSList(TLSList* pList);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern TLSFile* GetTLSFile(TLSOwner* pLSOwner);

	/// <summary>
	/// ServerName and DomainName are wide strings. The DC name comes back in a buffer that must be
	/// freed with NetApiBufferFree.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint NetGetDCName(char* ServerName, char* DomainName, byte** Buffer);

	/// <summary>
	/// Under the Win32 contract the uint result identifies which wait outcome occurred.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe uint WaitForSingleObject(void* hHandle, uint dwMilliseconds);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern TLSOwner* GetLSOwnerHandle(sbyte* pName, TLSOwner* pParent, bool* pbResult, [MarshalAs(UnmanagedType.U1)] bool bFlag, sbyte* pParam);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool CloseCertDatabase(void* pvContext, TCertDatabaseRec* pDatabase);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool XLS_IsTrialOK(TLSOwner* pLSOwner, sbyte* pText);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool IsPVKCert(void* pvContext, _CERT_CONTEXT* pCertContext, [MarshalAs(UnmanagedType.U1)] bool bFlag);

	/// <summary>
	/// Wide-string start call. Under the Win32 contract, dwNumServiceArgs of 0 with a null vector
	/// starts the service without arguments.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int StartServiceW(SC_HANDLE__* hService, uint dwNumServiceArgs, char** lpServiceArgVectors);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int __stricmp(sbyte* pText1, sbyte* pText2);

	/// <summary>
	/// Under the Win32 contract this must run before SetSecurityDescriptorDacl, and it is given
	/// revision 1 by convention.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int InitializeSecurityDescriptor(void* pSecurityDescriptor, uint dwRevision);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool OwnerStartSession(TLSOwner* pLSOwner);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool ReleaseHandle(void* hHandle);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool OwnerStopSession(TLSOwner* pLSOwner);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool OwnerIsSessionActive(TLSOwner* pLSOwner);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool OwnerSetEvent(TLSOwner* pLSOwner, [MarshalAs(UnmanagedType.U1)] bool bSignal, void* hEvent);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool OwnerIsService(TLSOwner* pLSOwner);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* OwnerOpenEvent(TLSOwner* pLSOwner, sbyte* pName, uint dwAccess, sbyte* pPrefix, [MarshalAs(UnmanagedType.U1)] bool bCreate);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool OwnerGetUserSid(TLSOwner* pLSOwner, sbyte* pSid, sbyte* pUser);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool OwnerCloseEvent(TLSOwner* pLSOwner, void* hEvent);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool OwnerIsTerminalServer(TLSOwner* pLSOwner);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool IsWow64(bool* pbResult);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool OwnerIsVistaOrLater(TLSOwner* pLSOwner);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool OwnerGetProfilePath(TLSOwner* pLSOwner, sbyte* pPath, sbyte* pUser);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool OwnerOpenDesktop(TLSOwner* pLSOwner, TLSDesktop* pDesktop);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void CloseDesktop(TLSDesktop* pDesktop);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool OwnerTerminateProcess(TLSOwner* pLSOwner, void* hProcess);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool OwnerGetUserToken(TLSOwner* pLSOwner, void** phToken);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool OwnerImpersonate(TLSOwner* pLSOwner, bool* pbImpersonated, void** phToken, bool* pbResult, uint dwFlags);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool OwnerImpersonate(TLSOwner* pLSOwner, sbyte* pUser, sbyte* pDomain, sbyte* pPassword, bool* pbImpersonated, void** phToken, bool* pbResult);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void RevertImpersonation([MarshalAs(UnmanagedType.U1)] bool bImpersonated, void* hToken);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int SetThreadPriority(void* hThread, int nPriority);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe uint GetProcessId(void* Process);

	/// <summary>
	/// Wide-character counterpart of _stricmp, declared cdecl. It returns 0 when the two strings
	/// match without regard to case.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int _wcsicmp(char* pText1, char* pText2);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern uint ReleaseTLSTools(TLSTools* pLSTools);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool AnsiToWide(sbyte* pSource, char* pDest);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool WideToAnsi(char* pSource, sbyte* pDest);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe sbyte* FormatErrorText(uint dwError, sbyte* pBuffer);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool GetWindowsDirectoryPath(sbyte* pPath);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool GetSystemDirectoryPath(sbyte* pPath);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool ParseVersion(sbyte* pFileName, sbyte* pVersion, uint* pdwVersion, [MarshalAs(UnmanagedType.U1)] bool bFlag1, [MarshalAs(UnmanagedType.U1)] bool bFlag2);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool OwnerWaitForProcess(TLSOwner* pLSOwner, void* hProcess, bool* pbResult, [MarshalAs(UnmanagedType.U1)] bool bFlag);

	/// <summary>
	/// Forwards to LSCore.ProcessMessages. OnLogonFile calls it with a null window and a filter
	/// range of 0 to 0.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ProcessMessages(HWND__* hWnd, uint dwMsgFilterMin, uint dwMsgFilterMax)
	{
		return LSCore.ProcessMessages(hWnd, dwMsgFilterMin, dwMsgFilterMax);
	}

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void Delay(uint dwMilliseconds);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool ToolsRunFile(TLSTools* pLSTools, sbyte* pFileName);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool ToolsRegisterFile(TLSTools* pLSTools, sbyte* pFileName);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool OwnerIsSafeMode(TLSOwner* pLSOwner);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool ToolsRestart(TLSTools* pLSTools, [MarshalAs(UnmanagedType.U1)] bool bForce, [MarshalAs(UnmanagedType.U1)] bool bShutdown);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool ToolsIsRestartPending(TLSTools* pLSTools, bool* pbResult);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool SetServiceStartMode(sbyte* pServiceName, [MarshalAs(UnmanagedType.U1)] bool bAutoStart, [MarshalAs(UnmanagedType.U1)] bool bFlag);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool IsServiceRunning(sbyte* pServiceName);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool ToolsStartProcess(TLSTools* pLSTools, sbyte* pCmdStr, [MarshalAs(UnmanagedType.U1)] bool bWaitFor, uint swWndStyle, sbyte* pDirectory, void** phProcess, [MarshalAs(UnmanagedType.U1)] bool bFlag1, [MarshalAs(UnmanagedType.U1)] bool bFlag2, uint dwFlags);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool ToolsStartProcessWithToken(TLSTools* pLSTools, void* hToken, sbyte* pCmdStr, [MarshalAs(UnmanagedType.U1)] bool bWaitFor, uint swWndStyle, sbyte* pDirectory, void** phProcess, [MarshalAs(UnmanagedType.U1)] bool bFlag);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool ToolsStartProcessAsUser(TLSTools* pLSTools, sbyte* pUsrNam, sbyte* pPasWrd, sbyte* pDomain, sbyte* pCmdStr, sbyte* pParams, [MarshalAs(UnmanagedType.U1)] bool bWaitFor, uint swWndStyle, sbyte* pDirectory, void** phProcess);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe uint ToolsGetProcessCount(TLSTools* pLSTools, sbyte* pProcessName, bool* pbResult);

	/// <summary>
	/// Under the Win32 contract, WriteFile and ReadFile report the number of bytes transferred
	/// through the uint* argument. A null _OVERLAPPED makes the call synchronous on handles opened
	/// without overlapped mode.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int WriteFile(void* hFile, void* lpBuffer, uint nNumberOfBytesToWrite, uint* lpNumberOfBytesWritten, _OVERLAPPED* lpOverlapped);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int ChangeServiceConfig2A(SC_HANDLE__* hService, uint dwInfoLevel, void* lpInfo);

	/// <summary>
	/// Forwards to Kernel32.CreateNamedPipeA. TryConnectPipeOn is the caller in this class and
	/// supplies fixed mode, instance and buffer values.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static void* CreateNamedPipeA(sbyte* lpName, uint dwOpenMode, uint dwPipeMode, uint nMaxInstances, uint nOutBufferSize, uint nInBufferSize, uint nDefaultTimeOut, _SECURITY_ATTRIBUTES* lpSecurityAttributes)
	{
		return Kernel32.CreateNamedPipeA(lpName, dwOpenMode, dwPipeMode, nMaxInstances, nOutBufferSize, nInBufferSize, nDefaultTimeOut, lpSecurityAttributes);
	}

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void SetDefError(TLSErrHandler* pErrHandler, [MarshalAs(UnmanagedType.U1)] bool bFlag, sbyte* pText, int iCode, int iLine, sbyte* pSource);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool LS_TRACE_CLOSE(TLSOwner* pLSOwner);

	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern TLSAcl* AclConstruct(TLSAcl* pThis, TLSOwner* pLSOwner);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* AclAlloc(uint dwSize);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void AclFree(void* pMemory);

	[DllImport("", CallingConvention = CallingConvention.ThisCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool AclGrantAccess(TLSAcl* pThis, sbyte* pObjectName, sbyte* pUser, sbyte* pAccess, [MarshalAs(UnmanagedType.U1)] bool bFlag);

	/// <summary>
	/// Under the Win32 contract the result is -1, 0 or 1 as the first file time is earlier than,
	/// equal to or later than the second.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int CompareFileTime(_FILETIME* lpFileTime1, _FILETIME* lpFileTime2);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe SC_HANDLE__* OpenServiceA(SC_HANDLE__* hSCManager, sbyte* lpServiceName, uint dwDesiredAccess);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern unsafe bool FreeWCHandle(void* pHandle);

	/// <summary>
	/// Unsized overload of DeleteArray, declared next to the sized one; the compiler chooses it
	/// when only a pointer is passed.
	/// </summary>
	[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DeleteArray(void* pMemory);

	/// <summary>
	/// Under the Win32 contract a null module handle yields the path of the running executable. The
	/// result is the number of characters copied, and 0 means failure.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe uint GetModuleFileNameA(HINSTANCE__* hModule, sbyte* lpFilename, uint nSize);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int ReadFile(void* hFile, void* lpBuffer, uint nNumberOfBytesToRead, uint* lpNumberOfBytesRead, _OVERLAPPED* lpOverlapped);

	/// <summary>
	/// Under the C runtime contract this ends the process and does not return to the caller.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void exit(int iStatus);

	[DllImport("", CallingConvention = CallingConvention.StdCall, EntryPoint = "", SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void Sleep(uint dwMilliseconds);

	/// <summary>
	/// Second name for SendMessageW, so a call reaches User32.SendMessageW through two forwarding
	/// steps with the same arguments.
	/// </summary>
	internal static unsafe int SendMessage(HWND__* hWnd, uint Msg, uint wParam, int lParam)
	{
		return Module1.SendMessageW(hWnd, Msg, wParam, lParam);
	}

	/// <summary>
	/// Sets defaults in a TLSUpdateData by byte offset. The int at 0 and the 64-bit fields at 8,
	/// 16, 24 and 32 become 0, and the first bytes of the regions at 40, 551 and 1062 (511 bytes
	/// apart) become 0, so those regions read as empty text. Ints at 2088, 2092 and 2100 become 0,
	/// while the int at 2096 gets 3, the only nonzero default. Bytes 2104 and 2105 and the 64-bit
	/// fields at 2112 and 2120 become 0. Unlisted bytes keep their previous contents.
	/// </summary>
	internal unsafe static TLSUpdateData* InitUpdateData(TLSUpdateData* pThis)
	{
		*(int*)((int)pThis) = 0;
		*(long*)((int)pThis + 8) = 0L;
		*(long*)((int)pThis + 16) = 0L;
		*(long*)((int)pThis + 24) = 0L;
		*(long*)((int)pThis + 32) = 0L;
		*((sbyte*)pThis + 551) = 0;
		*((sbyte*)pThis + 40) = 0;
		*((sbyte*)pThis + 1062) = 0;
		*(int*)((int)pThis + 2088) = 0;
		*(int*)((int)pThis + 2092) = 0;
		*(int*)((int)pThis + 2096) = 3;
		*(int*)((int)pThis + 2100) = 0;
		*((sbyte*)pThis + 2104) = 0;
		*((sbyte*)pThis + 2105) = 0;
		*(long*)((int)pThis + 2112) = 0L;
		*(long*)((int)pThis + 2120) = 0L;
		// Returns its argument, as every Init method and CopySBlock here do, so a call can be
		// nested inside another expression.
		return pThis;
	}

	/// <summary>
	/// Fills a TLSProgressPara field by field. The int at 0 is cleared, and the one-byte flags from
	/// 4 through 24 get a fixed pattern in which 8, 11, 12, 13, 14, 17 and 24 are 1 and all others
	/// are 0. The ints at 56 and 60, the 64-bit fields at 32 and 40 and the double at 48 are
	/// zeroed. The first byte of each region at 64, 129, 194, 1219, 2244 and 2500 is cleared, and
	/// so are bytes 2756 and 2757. Region starts are 65, 65, 1025, 1025 and 256 bytes apart.
	/// </summary>
	internal unsafe static TLSProgressPara* InitProgressPara(TLSProgressPara* pThis)
	{
		*(int*)((int)pThis) = 0;
		*((sbyte*)pThis + 4) = 0;
		*((sbyte*)pThis + 5) = 0;
		*((sbyte*)pThis + 6) = 0;
		*((sbyte*)pThis + 7) = 0;
		*((sbyte*)pThis + 8) = 1;
		*((sbyte*)pThis + 9) = 0;
		*((sbyte*)pThis + 10) = 0;
		*((sbyte*)pThis + 11) = 1;
		*((sbyte*)pThis + 12) = 1;
		*((sbyte*)pThis + 13) = 1;
		*((sbyte*)pThis + 14) = 1;
		*((sbyte*)pThis + 15) = 0;
		*((sbyte*)pThis + 16) = 0;
		*((sbyte*)pThis + 17) = 1;
		*((sbyte*)pThis + 18) = 0;
		*((sbyte*)pThis + 19) = 0;
		*((sbyte*)pThis + 20) = 0;
		*((sbyte*)pThis + 21) = 0;
		*((sbyte*)pThis + 22) = 0;
		*((sbyte*)pThis + 23) = 0;
		*((sbyte*)pThis + 24) = 1;
		*(int*)((int)pThis + 56) = 0;
		*(int*)((int)pThis + 60) = 0;
		*(long*)((int)pThis + 32) = 0L;
		*(long*)((int)pThis + 40) = 0L;
		*(double*)((int)pThis + 48) = 0.0;
		*((sbyte*)pThis + 64) = 0;
		*((sbyte*)pThis + 129) = 0;
		*((sbyte*)pThis + 194) = 0;
		*((sbyte*)pThis + 1219) = 0;
		*((sbyte*)pThis + 2244) = 0;
		*((sbyte*)pThis + 2500) = 0;
		*((sbyte*)pThis + 2756) = 0;
		*((sbyte*)pThis + 2757) = 0;
		// Bytes 25 to 31 and the interiors of the cleared regions are never written, so code
		// reading the structure must not expect them to be zero.
		return pThis;
	}

	/// <summary>
	/// Prepares a CERT_LS_PINFO. The int at 0 is always 401, and the byte at 4 records whether a
	/// source was given. The 12 bytes at 5 and the 1025-byte buffer at 24 are zeroed, and the
	/// length at 20 and the int at 1052 start at 0. With a non-null pLSPInfo the flag becomes 1,
	/// and the length, the int at 1052 and that many buffer bytes are copied across.
	/// </summary>
	internal unsafe static CERT_LS_PINFO* InitCertPInfo(CERT_LS_PINFO* pThis, tag_TCERT_LS_PINFOInt* pLSPInfo)
	{
		*(int*)((int)pThis) = 401;
		*((sbyte*)pThis + 4) = 0;
		// Clears bytes 5 through 16. Together with the int at 20, this leaves bytes 17 to 19
		// unwritten.
		Module1.memset((void*)((int)pThis + 5), 0, 12u);
		*(int*)((int)pThis + 20) = 0;
		// Clears the buffer from byte 24 through byte 1048, so any tail beyond a shorter copied
		// source stays zero.
		Module1.memset((void*)((int)pThis + 24), 0, 1025u);
		*(int*)((int)pThis + 1052) = 0;
		// pLSPInfo is optional. InitCertInfoRecInt passes null to get the empty form with the flag
		// left at 0.
		if (pLSPInfo != null)
		{
			*((sbyte*)pThis + 4) = 1;
			*(int*)((int)pThis + 20) = *(int*)((int)pLSPInfo + 20);
			*(int*)((int)pThis + 1052) = *(int*)((int)pLSPInfo + 1052);
			// The byte count is the source's own length field, the same value just stored at
			// offset 20, so the recorded length always equals the number of bytes copied. Example:
			// a source length of 300 copies into offsets 24 to 323, and 324 to 1048 stay zero.
			Module1.memcpy((void*)((int)pThis + 24), (void*)((int)pLSPInfo + 24), (uint)(*(int*)((int)pLSPInfo + 20)));
		}
		return pThis;
	}

	/// <summary>
	/// Loads default settings into a TLSUserConfig through direct writes. The byte at 0 is cleared.
	/// The ints at 36, 40, 44 and 48 get 0, 256, 0 and 20, and the int at 56 gets 20. The flags at
	/// 52 and 60 are 1 and the flag at 61 is 0. The ints from 64 to 92 get 0, 0, 7, 1, 1, 30, 10
	/// and 1, and the int at 148 gets 1. The first byte at 415 and the int at 672 are 0. Most
	/// one-byte flags from 96 to 159 and 676 to 728 default to 1.
	/// </summary>
	internal unsafe static TLSUserConfig* InitUserConfig(TLSUserConfig* pThis)
	{
		*((sbyte*)pThis) = 0;
		*(int*)((int)pThis + 36) = 0;
		*(int*)((int)pThis + 40) = 256;
		*(int*)((int)pThis + 44) = 0;
		*(int*)((int)pThis + 48) = 20;
		*((sbyte*)pThis + 52) = 1;
		*(int*)((int)pThis + 56) = 20;
		*((sbyte*)pThis + 60) = 1;
		*((sbyte*)pThis + 61) = 0;
		*(int*)((int)pThis + 64) = 0;
		*(int*)((int)pThis + 68) = 0;
		*(int*)((int)pThis + 72) = 7;
		*(int*)((int)pThis + 76) = 1;
		*(int*)((int)pThis + 80) = 1;
		*(int*)((int)pThis + 84) = 30;
		*(int*)((int)pThis + 88) = 10;
		*(int*)((int)pThis + 92) = 1;
		*((sbyte*)pThis + 119) = 1;
		*((sbyte*)pThis + 120) = 1;
		*((sbyte*)pThis + 121) = 0;
		*((sbyte*)pThis + 122) = 1;
		*((sbyte*)pThis + 123) = 1;
		*((sbyte*)pThis + 124) = 1;
		*((sbyte*)pThis + 126) = 0;
		*((sbyte*)pThis + 127) = 1;
		*((sbyte*)pThis + 125) = 1;
		*((sbyte*)pThis + 128) = 1;
		*((sbyte*)pThis + 129) = 1;
		*((sbyte*)pThis + 130) = 1;
		*((sbyte*)pThis + 131) = 1;
		*((sbyte*)pThis + 132) = 0;
		*((sbyte*)pThis + 133) = 0;
		*((sbyte*)pThis + 134) = 1;
		*((sbyte*)pThis + 135) = 1;
		*((sbyte*)pThis + 142) = 0;
		*((sbyte*)pThis + 140) = 0;
		*((sbyte*)pThis + 141) = 0;
		*((sbyte*)pThis + 143) = 1;
		*((sbyte*)pThis + 144) = 1;
		*((sbyte*)pThis + 145) = 1;
		*((sbyte*)pThis + 146) = 1;
		*(int*)((int)pThis + 148) = 1;
		*((sbyte*)pThis + 136) = 1;
		*((sbyte*)pThis + 137) = 1;
		*((sbyte*)pThis + 138) = 1;
		*((sbyte*)pThis + 139) = 1;
		*((sbyte*)pThis + 152) = 1;
		*((sbyte*)pThis + 153) = 1;
		*((sbyte*)pThis + 154) = 1;
		*((sbyte*)pThis + 96) = 1;
		*((sbyte*)pThis + 97) = 1;
		*((sbyte*)pThis + 98) = 1;
		*((sbyte*)pThis + 99) = 1;
		*((sbyte*)pThis + 100) = 1;
		*((sbyte*)pThis + 101) = 1;
		*((sbyte*)pThis + 102) = 0;
		*((sbyte*)pThis + 103) = 1;
		*((sbyte*)pThis + 104) = 1;
		*((sbyte*)pThis + 105) = 1;
		*((sbyte*)pThis + 106) = 1;
		*((sbyte*)pThis + 107) = 1;
		*((sbyte*)pThis + 108) = 1;
		*((sbyte*)pThis + 109) = 1;
		*((sbyte*)pThis + 110) = 1;
		*((sbyte*)pThis + 111) = 1;
		*((sbyte*)pThis + 112) = 1;
		*((sbyte*)pThis + 113) = 0;
		*((sbyte*)pThis + 114) = 1;
		*((sbyte*)pThis + 115) = 1;
		*((sbyte*)pThis + 116) = 0;
		*((sbyte*)pThis + 155) = 0;
		*((sbyte*)pThis + 156) = 1;
		*((sbyte*)pThis + 157) = 1;
		*((sbyte*)pThis + 158) = 1;
		*((sbyte*)pThis + 159) = 0;
		*((sbyte*)pThis + 415) = 0;
		*(int*)((int)pThis + 672) = 0;
		*((sbyte*)pThis + 676) = 0;
		*((sbyte*)pThis + 677) = 1;
		*((sbyte*)pThis + 678) = 1;
		*((sbyte*)pThis + 679) = 1;
		*((sbyte*)pThis + 680) = 1;
		*((sbyte*)pThis + 681) = 1;
		*((sbyte*)pThis + 682) = 1;
		*((sbyte*)pThis + 683) = 1;
		*((sbyte*)pThis + 684) = 1;
		*((sbyte*)pThis + 685) = 0;
		*((sbyte*)pThis + 686) = 1;
		*((sbyte*)pThis + 687) = 0;
		*((sbyte*)pThis + 688) = 1;
		*((sbyte*)pThis + 689) = 1;
		*((sbyte*)pThis + 690) = 1;
		*((sbyte*)pThis + 691) = 1;
		*((sbyte*)pThis + 692) = 1;
		*((sbyte*)pThis + 693) = 1;
		*((sbyte*)pThis + 694) = 1;
		*((sbyte*)pThis + 695) = 1;
		*((sbyte*)pThis + 697) = 1;
		*((sbyte*)pThis + 696) = 1;
		*((sbyte*)pThis + 698) = 1;
		*((sbyte*)pThis + 699) = 1;
		*((sbyte*)pThis + 700) = 1;
		*((sbyte*)pThis + 701) = 1;
		*((sbyte*)pThis + 702) = 1;
		*((sbyte*)pThis + 703) = 1;
		*((sbyte*)pThis + 704) = 1;
		*((sbyte*)pThis + 705) = 1;
		*((sbyte*)pThis + 706) = 1;
		*((sbyte*)pThis + 707) = 1;
		*((sbyte*)pThis + 708) = 0;
		*((sbyte*)pThis + 709) = 1;
		*((sbyte*)pThis + 710) = 1;
		*((sbyte*)pThis + 711) = 1;
		*((sbyte*)pThis + 712) = 1;
		*((sbyte*)pThis + 713) = 1;
		*((sbyte*)pThis + 714) = 1;
		*((sbyte*)pThis + 715) = 1;
		*((sbyte*)pThis + 716) = 1;
		*((sbyte*)pThis + 717) = 0;
		*((sbyte*)pThis + 718) = 1;
		*((sbyte*)pThis + 719) = 1;
		*((sbyte*)pThis + 720) = 1;
		*((sbyte*)pThis + 721) = 1;
		*((sbyte*)pThis + 722) = 1;
		*((sbyte*)pThis + 723) = 1;
		*((sbyte*)pThis + 724) = 1;
		*((sbyte*)pThis + 725) = 1;
		*((sbyte*)pThis + 726) = 1;
		*((sbyte*)pThis + 727) = 1;
		*((sbyte*)pThis + 728) = 0;
		// Flags that default to 0 inside those ranges are 102, 113, 116, 121, 126, 132, 133, 140,
		// 141, 142, 155, 159, 676, 685, 687, 708, 717 and 728. Each offset is written exactly
		// once, so statement order does not matter. Bytes 1 to 35, 53 to 55, 62, 63, 117, 118, 160
		// to 414 and 416 to 671 are never written and keep whatever the caller's memory held.
		return pThis;
	}

	/// <summary>
	/// Copies the two 32-bit words at offsets 0 and 4, 8 bytes in all, from roBlock into pThis one
	/// word at a time. roBlock is only read, and passing the same pointer for both arguments leaves
	/// the block unchanged.
	/// </summary>
	internal unsafe static SBlock* CopySBlock(SBlock* pThis, SBlock* roBlock)
	{
		*(int*)((int)pThis) = *(int*)((int)roBlock);
		*(int*)((int)pThis + 4) = *(int*)((int)roBlock + 4);
		return pThis;
	}

	/// <summary>
	/// Builds an empty TCertInfoRec. InitCertInfoRecInt first sets up the embedded CERT_LS_PINFO at
	/// 520. Then the int at 0 and every field after it are zeroed in layout order: 257-byte buffers
	/// at 4 and 261, the 1056-byte block at 520, 8-byte fields at 1576, 1584 and 1596 around the
	/// int at 1592, a 65-byte field at 1604, and 257-byte buffers at 1669, 1926, 2183 and 2440,
	/// ending before byte 2697.
	/// </summary>
	internal unsafe static TCertInfoRec* InitCertInfoRec(TCertInfoRec* pThis)
	{
		// Must stay first. Moving it after the memsets would restore the 401 and the flag that the
		// zeroing at 520 otherwise removes.
		Module1.InitCertInfoRecInt((tag_TCertInfoRecInt*)pThis);
		*(int*)((int)pThis) = 0;
		Module1.memset((void*)((int)pThis + 4), 0, 257u);
		// Ends at byte 517. Bytes 518 and 519, just before the block at 520, are not written.
		Module1.memset((void*)((int)pThis + 261), 0, 257u);
		// Covers offsets 520 to 1575, the whole area InitCertPInfo set up a moment earlier. As a
		// result the embedded block ends all zero, including the int that routine had set to 401.
		Module1.memset((void*)((int)pThis + 520), 0, 1056u);
		Module1.memset((void*)((int)pThis + 1576), 0, 8u);
		Module1.memset((void*)((int)pThis + 1584), 0, 8u);
		*(int*)((int)pThis + 1592) = 0;
		Module1.memset((void*)((int)pThis + 1596), 0, 8u);
		Module1.memset((void*)((int)pThis + 1604), 0, 65u);
		Module1.memset((void*)((int)pThis + 1669), 0, 257u);
		Module1.memset((void*)((int)pThis + 1926), 0, 257u);
		Module1.memset((void*)((int)pThis + 2183), 0, 257u);
		Module1.memset((void*)((int)pThis + 2440), 0, 257u);
		return pThis;
	}

	/// <summary>
	/// Initializes only the CERT_LS_PINFO located 520 bytes into the record, in its empty form with
	/// a null source. All other fields are left to InitCertInfoRec.
	/// </summary>
	internal unsafe static tag_TCertInfoRecInt* InitCertInfoRecInt(tag_TCertInfoRecInt* pThis)
	{
		Module1.InitCertPInfo((CERT_LS_PINFO*)((int)pThis + 520), null);
		return pThis;
	}

	/// <summary>
	/// Initializes the nested TCertInfoRec first through InitSigInfoInt and then clears the byte at
	/// 0. The inner record begins at 512, so the two writes never overlap.
	/// </summary>
	internal unsafe static TSigInfo* InitSigInfo(TSigInfo* pThis)
	{
		Module1.InitSigInfoInt((tag_TSigInfoInt*)pThis);
		*((sbyte*)pThis) = 0;
		return pThis;
	}

	/// <summary>
	/// Chains three levels: the TCertInfoRec at +512 holds the CERT_LS_PINFO at +520, which puts
	/// the latter 1032 bytes from the start of the TSigInfo.
	/// </summary>
	internal unsafe static tag_TSigInfoInt* InitSigInfoInt(tag_TSigInfoInt* pThis)
	{
		Module1.InitCertInfoRec((TCertInfoRec*)((int)pThis + 512));
		return pThis;
	}

	/// <summary>
	/// Fills a TLSSkin with fixed 32-bit constants at offsets 0 to 196, and chooses between two
	/// sets for a few slots using bClassic. Offsets 0 to 40, 72 to 104, 144 to 172 and 184 to 192
	/// receive the same values either way, and the byte at 196 is cleared. The constants are stored
	/// exactly as written; nothing here computes them.
	/// </summary>
	internal unsafe static TLSSkin* InitSkin(TLSSkin* pThis, [MarshalAs(UnmanagedType.U1)] bool bClassic)
	{
		*(int*)((int)pThis) = 6684672;
		*(int*)((int)pThis + 4) = 10040064;
		*(int*)((int)pThis + 8) = 16751001;
		*(int*)((int)pThis + 12) = 13369599;
		*(int*)((int)pThis + 16) = 204;
		*(int*)((int)pThis + 20) = 6684774;
		*(int*)((int)pThis + 24) = 39423;
		*(int*)((int)pThis + 28) = 52479;
		*(int*)((int)pThis + 32) = 6697881;
		*(int*)((int)pThis + 36) = 16751052;
		*(int*)((int)pThis + 40) = 10066176;
		*(int*)((int)pThis + 72) = 8388608;
		*(int*)((int)pThis + 76) = 8421504;
		*(int*)((int)pThis + 80) = -16777208;
		*(int*)((int)pThis + 84) = 255;
		*(int*)((int)pThis + 88) = 32768;
		*(int*)((int)pThis + 92) = 8388736;
		*(int*)((int)pThis + 96) = 8388608;
		*(int*)((int)pThis + 100) = 8421376;
		*(int*)((int)pThis + 104) = 8421504;
		*(int*)((int)pThis + 144) = 0;
		*(int*)((int)pThis + 148) = 0;
		*(int*)((int)pThis + 152) = 0;
		*(int*)((int)pThis + 156) = 255;
		*(int*)((int)pThis + 160) = 32768;
		*(int*)((int)pThis + 164) = 0;
		*(int*)((int)pThis + 168) = 0;
		*(int*)((int)pThis + 172) = 8388608;
		*(int*)((int)pThis + 184) = 200;
		*(int*)((int)pThis + 188) = 0;
		*(int*)((int)pThis + 192) = 1;
		*((sbyte*)pThis + 196) = 0;
		// Both branches write the same offsets (44 to 68, 108 to 140, 176 and 180) and differ only
		// at 60, 68 and 108. For example, offset 60 is 0 when bClassic is true and 8388608
		// otherwise.
		if (bClassic)
		{
			*(int*)((int)pThis + 44) = 16777215;
			*(int*)((int)pThis + 48) = 15790320;
			*(int*)((int)pThis + 52) = 16777215;
			*(int*)((int)pThis + 56) = 15790320;
			*(int*)((int)pThis + 60) = 0;
			*(int*)((int)pThis + 64) = 8421504;
			*(int*)((int)pThis + 68) = -16777201;
			*(int*)((int)pThis + 108) = -16777201;
			*(int*)((int)pThis + 112) = 16777215;
			*(int*)((int)pThis + 116) = 16777215;
			*(int*)((int)pThis + 120) = 16777215;
			*(int*)((int)pThis + 124) = 16056319;
			*(int*)((int)pThis + 128) = 0;
			*(int*)((int)pThis + 132) = 8388608;
			*(int*)((int)pThis + 136) = 8388608;
			*(int*)((int)pThis + 140) = 8388608;
			*(int*)((int)pThis + 176) = 0;
			*(int*)((int)pThis + 180) = 0;
		}
		else
		{
			*(int*)((int)pThis + 44) = 16777215;
			*(int*)((int)pThis + 48) = 15790320;
			*(int*)((int)pThis + 52) = 16777215;
			*(int*)((int)pThis + 56) = 15790320;
			*(int*)((int)pThis + 60) = 8388608;
			*(int*)((int)pThis + 64) = 8421504;
			*(int*)((int)pThis + 68) = 15132390;
			*(int*)((int)pThis + 108) = 15132390;
			*(int*)((int)pThis + 112) = 16777215;
			*(int*)((int)pThis + 116) = 16777215;
			*(int*)((int)pThis + 120) = 16777215;
			*(int*)((int)pThis + 124) = 16056319;
			*(int*)((int)pThis + 128) = 0;
			*(int*)((int)pThis + 132) = 8388608;
			*(int*)((int)pThis + 136) = 8388608;
			*(int*)((int)pThis + 140) = 8388608;
			*(int*)((int)pThis + 176) = 0;
			*(int*)((int)pThis + 180) = 0;
		}
		// Between the shared writes and either branch, every 4-byte slot from 0 through 192 is
		// assigned, so the table up to byte 195 is fully defined after the call.
		return pThis;
	}

	/// <summary>
	/// Reads a window handle stored as the tenth 32-bit value of the owner (byte offset 36). It
	/// returns that handle only when the owner is non-null, the value is nonzero and IsWindow
	/// confirms a live window. In every other case the result is null, so callers get either a
	/// usable handle or nothing.
	/// </summary>
	internal unsafe static HWND__* LSGetAltGaugeWnd(TLSOwner* pLSOwner)
	{
		HWND__* hWnd = null;
		// The && chain short-circuits, so a null owner is never dereferenced and IsWindow is never
		// called with a zero handle.
		if (pLSOwner != null && *((int*)pLSOwner + 9) != 0 && Module1.IsWindow((HWND__*)(*((int*)pLSOwner + 9))) != 0)
		{
			hWnd = (HWND__*)(*((int*)pLSOwner + 9));
		}
		return hWnd;
	}

	/// <summary>
	/// Zeroes the int at 0 and the byte at 4, then clears 8-byte fields at 8, 16 and 24 and a
	/// 12-byte field at 32, covering bytes through 43. Bytes 5 to 7 are not written.
	/// </summary>
	internal unsafe static TLSFilAttr* InitFilAttr(TLSFilAttr* pThis)
	{
		*(int*)((int)pThis) = 0;
		*((sbyte*)pThis + 4) = 0;
		Module1.memset((void*)((int)pThis + 8), 0, 8u);
		Module1.memset((void*)((int)pThis + 16), 0, 8u);
		Module1.memset((void*)((int)pThis + 24), 0, 8u);
		Module1.memset((void*)((int)pThis + 32), 0, 12u);
		return pThis;
	}

	/// <summary>
	/// Empties the four regions at 0, 256, 512 and 768 by clearing their first byte, zeroes the
	/// ints at 1024 and 1028, and sets the int at 1032 to 1. The written extent of 1036 bytes
	/// matches the size InitDriveMount copies for an image.
	/// </summary>
	internal unsafe static TLSDriveImage* InitDriveImage(TLSDriveImage* pThis)
	{
		*((sbyte*)pThis) = 0;
		*((sbyte*)pThis + 256) = 0;
		*((sbyte*)pThis + 512) = 0;
		*((sbyte*)pThis + 768) = 0;
		*(int*)((int)pThis + 1024) = 0;
		*(int*)((int)pThis + 1028) = 0;
		*(int*)((int)pThis + 1032) = 1;
		return pThis;
	}

	/// <summary>
	/// Marks the regions at 0, 256 and 512 empty before any copy, so a null pDrive, pLabel or
	/// pFormat leaves its field empty. The two flags go to bytes 768 and 769 and the cluster size
	/// to the int at 772. Bytes 770 and 771 are not written.
	/// </summary>
	internal unsafe static TLSDriveFormat* InitDriveFormat(TLSDriveFormat* pThis, sbyte* pDrive, sbyte* pLabel, sbyte* pFormat, [MarshalAs(UnmanagedType.U1)] bool bQuickFormatP, [MarshalAs(UnmanagedType.U1)] bool bCompressP, uint dwClusterSizeP)
	{
		*((sbyte*)pThis) = 0;
		*((sbyte*)pThis + 256) = 0;
		*((sbyte*)pThis + 512) = 0;
		*(bool*)((int)pThis + 768) = bQuickFormatP;
		*(bool*)((int)pThis + 769) = bCompressP;
		*(int*)((int)pThis + 772) = (int)dwClusterSizeP;
		if (pDrive != null)
		{
			Module1.strcpy((sbyte*)pThis, pDrive);
		}
		if (pLabel != null)
		{
			Module1.strcpy((sbyte*)((int)pThis + 256), pLabel);
		}
		if (pFormat != null)
		{
			Module1.strcpy((sbyte*)((int)pThis + 512), pFormat);
		}
		return pThis;
	}

	/// <summary>
	/// Stores the option code at 0 and the byte count at 264, zeroes the 257-byte buffer from 4 to
	/// 260, and copies pBuffer when it is given. Example: dwSize 10 copies bytes 0 to 9 of pBuffer
	/// into offsets 4 to 13 and leaves 14 to 260 zero. With pBuffer null, the size field still
	/// records dwSize while the buffer stays all zero.
	/// </summary>
	internal unsafe static TLSOption* InitOption(TLSOption* pThis, uint dwOptionP, sbyte* pBuffer, uint dwSize)
	{
		*(int*)((int)pThis) = (int)dwOptionP;
		*(int*)((int)pThis + 264) = (int)dwSize;
		Module1.memset((void*)((int)pThis + 4), 0, 257u);
		if (pBuffer != null)
		{
			// The count is read back from the field just written at 264, so it is the caller's
			// dwSize unchanged.
			Module1.memcpy((void*)((int)pThis + 4), pBuffer, (uint)(*(int*)((int)pThis + 264)));
		}
		return pThis;
	}

	/// <summary>
	/// Fills four text fields at 0, 256, 321 and 578 from pCmdStr, pUsrNam, pPasWrd and pDomain,
	/// writing an empty string wherever the argument is null. It then stores bWaitForP as a byte at
	/// 611, the window style at 612 and 0 at 616. The field starts are 256, 65, 257 and 33 bytes
	/// apart.
	/// </summary>
	internal unsafe static TLSProcess* InitProcess(TLSProcess* pThis, sbyte* pCmdStr, [MarshalAs(UnmanagedType.U1)] bool bWaitForP, uint swWndStyleP, sbyte* pUsrNam, sbyte* pPasWrd, sbyte* pDomain)
	{
		if (pCmdStr != null)
		{
			Module1.strcpy((sbyte*)pThis, pCmdStr);
		}
		else
		{
			*((sbyte*)pThis) = 0;
		}
		if (pUsrNam != null)
		{
			Module1.strcpy((sbyte*)((int)pThis + 256), pUsrNam);
		}
		else
		{
			*((sbyte*)pThis + 256) = 0;
		}
		if (pPasWrd != null)
		{
			Module1.strcpy((sbyte*)((int)pThis + 321), pPasWrd);
		}
		else
		{
			*((sbyte*)pThis + 321) = 0;
		}
		if (pDomain != null)
		{
			Module1.strcpy((sbyte*)((int)pThis + 578), pDomain);
		}
		else
		{
			*((sbyte*)pThis + 578) = 0;
		}
		*(bool*)((int)pThis + 611) = bWaitForP;
		*(int*)((int)pThis + 612) = (int)swWndStyleP;
		*(int*)((int)pThis + 616) = 0;
		return pThis;
	}

	/// <summary>
	/// Stores the key handle as a 32-bit int at 0, and empties the three text fields at 4, 517 and
	/// 1030, which are 513 bytes apart. It records dwTypeP and dwBinSizeP at 1544 and 1548, and
	/// only then copies pRegKey, pRegNam and pRegVal. Because the empty markers are written first,
	/// a null argument leaves its field holding a single zero byte.
	/// </summary>
	internal unsafe static TLSSetRegText* InitSetRegText(TLSSetRegText* pThis, HKEY__* hKeyP, sbyte* pRegKey, sbyte* pRegNam, sbyte* pRegVal, uint dwTypeP, uint dwBinSizeP)
	{
		*(int*)((int)pThis) = (int)hKeyP;
		*((sbyte*)pThis + 4) = 0;
		*((sbyte*)pThis + 517) = 0;
		*((sbyte*)pThis + 1030) = 0;
		*(int*)((int)pThis + 1544) = (int)dwTypeP;
		*(int*)((int)pThis + 1548) = (int)dwBinSizeP;
		if (pRegKey != null)
		{
			Module1.strcpy((sbyte*)((int)pThis + 4), pRegKey);
		}
		if (pRegNam != null)
		{
			Module1.strcpy((sbyte*)((int)pThis + 517), pRegNam);
		}
		if (pRegVal != null)
		{
			Module1.strcpy((sbyte*)((int)pThis + 1030), pRegVal);
		}
		return pThis;
	}

	/// <summary>
	/// Writes only the common header: the structure type at 0 and its size at 4. The payload after
	/// the header is left to the caller, and the size is stored exactly as passed.
	/// </summary>
	internal unsafe static TLSPipeCom* InitPipeCom(TLSPipeCom* pThis, uint dwStructureTypeP, uint dwStructureSizeP)
	{
		*(int*)((int)pThis) = (int)dwStructureTypeP;
		*(int*)((int)pThis + 4) = (int)dwStructureSizeP;
		return pThis;
	}

	/// <summary>
	/// Zeroes five consecutive ints, bytes 0 to 19. OwnerOpenDesktop and CloseDesktop take the same
	/// TLSDesktop pointer type.
	/// </summary>
	internal unsafe static TLSDesktop* InitDesktop(TLSDesktop* pThis)
	{
		*(int*)((int)pThis) = 0;
		*(int*)((int)pThis + 4) = 0;
		*(int*)((int)pThis + 8) = 0;
		*(int*)((int)pThis + 12) = 0;
		*(int*)((int)pThis + 16) = 0;
		return pThis;
	}

	/// <summary>
	/// Clears the byte at 0 and the ints at 4 and 8. OpenCertDatabase, GetCertificatesBySubject and
	/// CloseCertDatabase all take a pointer of this type.
	/// </summary>
	internal unsafe static TCertDatabaseRec* InitCertDatabaseRec(TCertDatabaseRec* pThis)
	{
		*((sbyte*)pThis) = 0;
		*(int*)((int)pThis + 4) = 0;
		*(int*)((int)pThis + 8) = 0;
		return pThis;
	}

	/// <summary>
	/// Stores the filter list pointer as a 32-bit value at 256 and does not copy the list's
	/// contents. It copies pSelCert into the text field at 0 when given; otherwise that field stays
	/// empty from the first write.
	/// </summary>
	internal unsafe static TLSAddSysCerts* InitAddSysCerts(TLSAddSysCerts* pThis, TLSStringList* pLSFilterListP, sbyte* pSelCert)
	{
		*((sbyte*)pThis) = 0;
		*(int*)((int)pThis + 256) = (int)pLSFilterListP;
		if (pSelCert != null)
		{
			Module1.strcpy((sbyte*)pThis, pSelCert);
		}
		return pThis;
	}

	/// <summary>
	/// Copies pFileName to offset 0 or leaves an empty string there, then records dwSecureP at 256
	/// and bFastModeP as one byte at 260. The FileWipe declaration takes the same three values as
	/// parameters.
	/// </summary>
	internal unsafe static TLSRmvFileViaSystem* InitRmvFileViaSystem(TLSRmvFileViaSystem* pThis, sbyte* pFileName, uint dwSecureP, [MarshalAs(UnmanagedType.U1)] bool bFastModeP)
	{
		if (pFileName != null)
		{
			Module1.strcpy((sbyte*)pThis, pFileName);
		}
		else
		{
			*((sbyte*)pThis) = 0;
		}
		*(int*)((int)pThis + 256) = (int)dwSecureP;
		*(bool*)((int)pThis + 260) = bFastModeP;
		return pThis;
	}

	/// <summary>
	/// Builds a TLSDriveMount from a device number, an optional TLSDriveImage copied whole, four
	/// flags and an optional 108-byte device key. InitDriveMountInt first sets the embedded image
	/// at 4 to its defaults, but the memset that follows clears those same 1036 bytes. Without
	/// pLSDriveImageP the embedded image is therefore all zeros, including the int InitDriveImage
	/// had set to 1.
	/// </summary>
	internal unsafe static TLSDriveMount* InitDriveMount(TLSDriveMount* pThis, int iDeviceNumberP, TLSDriveImage* pLSDriveImageP, [MarshalAs(UnmanagedType.U1)] bool bGBP, [MarshalAs(UnmanagedType.U1)] bool bCDRomP, [MarshalAs(UnmanagedType.U1)] bool bUnmountP, void* pvDeviceKeyP, [MarshalAs(UnmanagedType.U1)] bool bUseRestCryptP)
	{
		Module1.InitDriveMountInt((tag_TLSDriveMountInt*)pThis);
		Module1.memset((void*)((int)pThis + 4), 0, 1036u);
		// Clears the key region from 1044 to 1151 before the optional copy, so a null pvDeviceKeyP
		// leaves 108 zero bytes there.
		Module1.memset((void*)((int)pThis + 1044), 0, 108u);
		*(int*)pThis = iDeviceNumberP;
		*(bool*)((int)pThis + 1040) = bGBP;
		*(bool*)((int)pThis + 1041) = bCDRomP;
		*(bool*)((int)pThis + 1042) = bUnmountP;
		*(bool*)((int)pThis + 1043) = bUseRestCryptP;
		if (pLSDriveImageP != null)
		{
			// Always copies 1036 bytes, the full extent InitDriveImage writes, so the source has
			// to be a complete TLSDriveImage.
			Module1.memcpy((void*)((int)pThis + 4), pLSDriveImageP, 1036u);
		}
		if (pvDeviceKeyP != null)
		{
			// pvDeviceKeyP is untyped, and the copy always takes exactly 108 bytes from it.
			Module1.memcpy((void*)((int)pThis + 1044), pvDeviceKeyP, 108u);
		}
		return pThis;
	}

	/// <summary>
	/// Initializes only the TLSDriveImage that starts 4 bytes in. InitDriveMount clears that area
	/// again immediately afterward.
	/// </summary>
	internal unsafe static tag_TLSDriveMountInt* InitDriveMountInt(tag_TLSDriveMountInt* pThis)
	{
		Module1.InitDriveImage((TLSDriveImage*)((int)pThis + 4));
		return pThis;
	}

	/// <summary>
	/// Increments the count at offset 0, which InitSerThread starts at 1, and returns the new
	/// value. The first call after initialization therefore returns 2.
	/// </summary>
	internal unsafe static uint AddRefSerThread(TSerThread* pThis)
	{
		*(int*)((int)pThis) = *(int*)((int)pThis) + 1;
		return (uint)(*(int*)((int)pThis));
	}

	/// <summary>
	/// Starts the count at offset 0 at 1 so AddRefSerThread counts up from there. It also zeroes
	/// the six ints from 4 to 24 and the byte at 28.
	/// </summary>
	internal unsafe static TSerThread* InitSerThread(TSerThread* pThis)
	{
		*(int*)((int)pThis) = 1;
		*(int*)((int)pThis + 4) = 0;
		*(int*)((int)pThis + 8) = 0;
		*(int*)((int)pThis + 12) = 0;
		*(int*)((int)pThis + 16) = 0;
		*(int*)((int)pThis + 20) = 0;
		*(int*)((int)pThis + 24) = 0;
		*((sbyte*)pThis + 28) = 0;
		return pThis;
	}

	/// <summary>
	/// Zeroes the two ints at 0 and 4, the whole of what this initializer writes.
	/// </summary>
	internal unsafe static TSerRun* InitSerRun(TSerRun* pThis)
	{
		*(int*)((int)pThis) = 0;
		*(int*)((int)pThis + 4) = 0;
		return pThis;
	}

	/// <summary>
	/// Returns false when pvParam is null. Otherwise it handles pending window messages twice,
	/// first through LSCore.ProcessMessages and then through WinForms Application.DoEvents, and
	/// returns true. Queued messages are thus processed each time it is called with a context.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool OnLogonFile(sbyte* pFileName, uint dwCur, void* pvParam)
	{
		bool result;
		if (pvParam == null)
		{
			result = false;
		}
		else
		{
			// Both message steps run on every call, and the LSCore pass always comes before
			// DoEvents.
			Module1.ProcessMessages(null, 0u, 0u);
			Application.DoEvents();
			result = true;
		}
		return result;
	}

	/// <summary>
	/// Creates a named pipe but does not connect it. A null pPipeName gives null; otherwise the
	/// CreateNamedPipeA result is returned as is. Under the Win32 contract a failed create returns
	/// INVALID_HANDLE_VALUE rather than null, so callers have to test for both. Waiting for a
	/// client is a separate ConnectNamedPipe call.
	/// </summary>
	internal unsafe static void* TryConnectPipeOn(sbyte* pPipeName, _SECURITY_ATTRIBUTES* pSec)
	{
		bool bOk = true;
		void* result = null;
		if (pPipeName != null)
		{
			bOk = true;
		}
		else
		{
			bOk = false;
		}
		if (bOk)
		{
			// In Win32 terms, open mode 3 is duplex access and pipe mode 0 is byte type with byte
			// reads and blocking waits. 255 allows unlimited instances, both buffers are 16376
			// bytes, and a timeout of 0 selects the default of 50 ms. pSec may be null for default
			// security.
			result = Module1.CreateNamedPipeA(pPipeName, 3u, 0u, 255u, 16376u, 16376u, 0u, pSec);
		}
		return result;
	}

	/// <summary>
	/// Deletes the key pRegKey under hKey through a TLSReg obtained from the owner. It returns
	/// false when hKey or pRegKey is null, when pRegKey is an empty string, or when no TLSReg is
	/// available. Otherwise the result is LSRegDeleteKey's own return value.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool DoRmvRegKey(TLSOwner* pLSOwner, HKEY__* hKey, sbyte* pRegKey)
	{
		bool bOk = true;
		TLSReg* pLSReg = null;
		// && ensures *pRegKey is read only after pRegKey has been found non-null.
		if (hKey != null && pRegKey != null && *pRegKey != 0)
		{
			bOk = true;
		}
		else
		{
			bOk = false;
		}
		if (bOk)
		{
			pLSReg = Module1.GetTLSReg(pLSOwner);
			if (pLSReg != null)
			{
				bOk = true;
			}
			else
			{
				bOk = false;
			}
		}
		if (bOk)
		{
			// bFlag false and dwFlags 0 are fixed here, so callers of this helper cannot change
			// them.
			bOk = Module1.LSRegDeleteKey(pLSReg, hKey, pRegKey, false, 0u);
		}
		// Release depends on pLSReg rather than bOk, so a TLSReg obtained before a failed delete
		// is still released, and released exactly once.
		if (pLSReg != null)
		{
			Module1.ReleaseTLSReg(pLSReg);
		}
		return bOk;
	}

	/// <summary>
	/// Same flow as DoRmvRegKey for a single value. hKey, pRegKey and pRegVal must be non-null and
	/// pRegKey must be non-empty, while an empty pRegVal passes the check and reaches
	/// LSRegDeleteValue.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool DoRmvRegVal(TLSOwner* pLSOwner, HKEY__* hKey, sbyte* pRegKey, sbyte* pRegVal)
	{
		bool bOk = true;
		TLSReg* pLSReg = null;
		if (hKey != null && pRegKey != null && pRegVal != null && *pRegKey != 0)
		{
			bOk = true;
		}
		else
		{
			bOk = false;
		}
		if (bOk)
		{
			pLSReg = Module1.GetTLSReg(pLSOwner);
			if (pLSReg != null)
			{
				bOk = true;
			}
			else
			{
				bOk = false;
			}
		}
		if (bOk)
		{
			bOk = Module1.LSRegDeleteValue(pLSReg, hKey, pRegKey, pRegVal, false, 0u);
		}
		if (pLSReg != null)
		{
			// As in DoRmvRegKey, the TLSReg is released whenever it was obtained, whatever the
			// delete returned.
			Module1.ReleaseTLSReg(pLSReg);
		}
		return bOk;
	}

	/// <summary>
	/// Writes text as a registry value. pRegPath becomes the key path, pRegKey the value name and
	/// pRegVal the data, which is a different order from this method's parameter list. All four
	/// pointers must be non-null, but unlike the delete helpers, empty strings are not rejected.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool DoSetRegKey(TLSOwner* pLSOwner, HKEY__* hKey, sbyte* pRegVal, sbyte* pRegPath, sbyte* pRegKey)
	{
		bool bOk = true;
		TLSReg* pLSReg = null;
		if (hKey != null && pRegVal != null && pRegPath != null && pRegKey != null)
		{
			bOk = true;
		}
		else
		{
			bOk = false;
		}
		if (bOk)
		{
			pLSReg = Module1.GetTLSReg(pLSOwner);
			if (pLSReg != null)
			{
				bOk = true;
			}
			else
			{
				bOk = false;
			}
		}
		if (bOk)
		{
			// The data pointer is the pRegVal text cast to bytes, with type 1 and size 0 passed as
			// fixed values. How a size of 0 is treated is decided inside LSRegSetValue.
			bOk = Module1.LSRegSetValue(pLSReg, hKey, pRegPath, pRegKey, (byte*)pRegVal, 1u, 0u, false, 0u);
		}
		if (pLSReg != null)
		{
			// Releases the TLSReg on both success and failure, matching the two delete helpers.
			Module1.ReleaseTLSReg(pLSReg);
		}
		return bOk;
	}
}
