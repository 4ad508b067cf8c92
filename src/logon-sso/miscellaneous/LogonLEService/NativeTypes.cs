// The native records, handles and Win32 types that Module1 works on, in the decompiled C++/CLI form.
// Each size is the furthest field that Module1 writes, rounded to the record's alignment; the types only passed by pointer are opaque.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Sequential layout with an explicit Size and no fields makes each record a blank block of exactly
/// that many bytes. That way sizeof and pointer steps match the native record, while its fields are
/// reached only by byte offset; NativeCppClass marks each one to the runtime as a native C++ type.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 2128)]
[NativeCppClass]
internal struct TLSUpdateData
{
}

[StructLayout(LayoutKind.Sequential, Size = 2760)]
[NativeCppClass]
internal struct TLSProgressPara
{
}

/// <summary>
/// Same size as tag_TCERT_LS_PINFOInt, 1056 bytes, while TCertInfoRec and tag_TCertInfoRecInt
/// differ, 2700 against 1576.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 1056)]
[NativeCppClass]
internal struct CERT_LS_PINFO
{
}

[StructLayout(LayoutKind.Sequential, Size = 1056)]
[NativeCppClass]
internal struct tag_TCERT_LS_PINFOInt
{
}

/// <summary>
/// The example allocates exactly these 732 bytes for InitUserConfig and reads four int fields
/// between offsets 40 and 84.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 732)]
[NativeCppClass]
internal struct TLSUserConfig
{
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct SBlock
{
}

[StructLayout(LayoutKind.Sequential, Size = 2700)]
[NativeCppClass]
internal struct TCertInfoRec
{
}

[StructLayout(LayoutKind.Sequential, Size = 1576)]
[NativeCppClass]
internal struct tag_TCertInfoRecInt
{
}

[StructLayout(LayoutKind.Sequential, Size = 3212)]
[NativeCppClass]
internal struct TSigInfo
{
}

[StructLayout(LayoutKind.Sequential, Size = 3212)]
[NativeCppClass]
internal struct tag_TSigInfoInt
{
}

[StructLayout(LayoutKind.Sequential, Size = 200)]
[NativeCppClass]
internal struct TLSSkin
{
}

[StructLayout(LayoutKind.Sequential, Size = 44)]
[NativeCppClass]
internal struct TLSFilAttr
{
}

[StructLayout(LayoutKind.Sequential, Size = 1036)]
[NativeCppClass]
internal struct TLSDriveImage
{
}

[StructLayout(LayoutKind.Sequential, Size = 1040)]
[NativeCppClass]
internal struct tag_TLSDriveMountInt
{
}

/// <summary>
/// 112 bytes larger than tag_TLSDriveMountInt, 1152 against 1040.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 1152)]
[NativeCppClass]
internal struct TLSDriveMount
{
}

[StructLayout(LayoutKind.Sequential, Size = 776)]
[NativeCppClass]
internal struct TLSDriveFormat
{
}

[StructLayout(LayoutKind.Sequential, Size = 268)]
[NativeCppClass]
internal struct TLSOption
{
}

/// <summary>
/// 620 bytes, the amount the example allocates before InitProcess; the strings it reads start at
/// offsets 0, 256, 321 and 578, with a byte at 611 and an int at 612.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 620)]
[NativeCppClass]
internal struct TLSProcess
{
}

[StructLayout(LayoutKind.Sequential, Size = 1552)]
[NativeCppClass]
internal struct TLSSetRegText
{
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct TLSPipeCom
{
}

[StructLayout(LayoutKind.Sequential, Size = 20)]
[NativeCppClass]
internal struct TLSDesktop
{
}

[StructLayout(LayoutKind.Sequential, Size = 12)]
[NativeCppClass]
internal struct TCertDatabaseRec
{
}

[StructLayout(LayoutKind.Sequential, Size = 260)]
[NativeCppClass]
internal struct TLSAddSysCerts
{
}

[StructLayout(LayoutKind.Sequential, Size = 264)]
[NativeCppClass]
internal struct TLSRmvFileViaSystem
{
}

[StructLayout(LayoutKind.Sequential, Size = 32)]
[NativeCppClass]
internal struct TSerThread
{
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct TSerRun
{
}

// Module1 reads the alternate gauge window handle at offset 36; nothing more of it is known.
[StructLayout(LayoutKind.Sequential, Size = 40)]
[NativeCppClass]
internal struct TLSOwner
{
}

/// <summary>
/// Handle types are four bytes, the width of a pointer in a 32-bit process.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 4)]
[NativeCppClass]
internal struct HWND__
{
}

[StructLayout(LayoutKind.Sequential, Size = 4)]
[NativeCppClass]
internal struct HKEY__
{
}

[StructLayout(LayoutKind.Sequential, Size = 4)]
[NativeCppClass]
internal struct SC_HANDLE__
{
}

[StructLayout(LayoutKind.Sequential, Size = 4)]
[NativeCppClass]
internal struct HINSTANCE__
{
}

/// <summary>
/// Eight bytes, the two 32-bit halves of a Win32 FILETIME.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct _FILETIME
{
}

/// <summary>
/// 28 bytes, the seven 32-bit fields of a Win32 SERVICE_STATUS.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 28)]
[NativeCppClass]
internal struct _SERVICE_STATUS
{
}

/// <summary>
/// 12 bytes with 32-bit pointers: length, security descriptor pointer and inherit flag.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 12)]
[NativeCppClass]
internal struct _SECURITY_ATTRIBUTES
{
}

/// <summary>
/// 20 bytes with 32-bit pointers: two status words, the two halves of the file offset and the event
/// handle.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 20)]
[NativeCppClass]
internal struct _OVERLAPPED
{
}

/// <summary>
/// 20 bytes with 32-bit pointers: encoding type, encoded data pointer and length, info pointer and
/// store handle.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 20)]
[NativeCppClass]
internal struct _CERT_CONTEXT
{
}

/// <summary>
/// Eight bytes: revision, a padding byte, size, entry count and a second padding word of the Win32
/// ACL header.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct _ACL
{
}

/// <summary>
/// Size 1 is the least a struct may occupy, so these types give a distinct pointer type with no
/// bytes to index into.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 1)]
[NativeCppClass]
internal struct TfrmDlgProgress
{
}

[StructLayout(LayoutKind.Sequential, Size = 1)]
[NativeCppClass]
internal struct TZenritorDyn
{
}

[StructLayout(LayoutKind.Sequential, Size = 1)]
[NativeCppClass]
internal struct TLSCryptCert
{
}

[StructLayout(LayoutKind.Sequential, Size = 1)]
[NativeCppClass]
internal struct TLSStore
{
}

[StructLayout(LayoutKind.Sequential, Size = 1)]
[NativeCppClass]
internal struct TLSStringList
{
}

[StructLayout(LayoutKind.Sequential, Size = 1)]
[NativeCppClass]
internal struct TLSErrHandler
{
}

[StructLayout(LayoutKind.Sequential, Size = 1)]
[NativeCppClass]
internal struct TLSErr
{
}

[StructLayout(LayoutKind.Sequential, Size = 1)]
[NativeCppClass]
internal struct TShellAPI
{
}

[StructLayout(LayoutKind.Sequential, Size = 1)]
[NativeCppClass]
internal struct TLSTools
{
}

[StructLayout(LayoutKind.Sequential, Size = 1)]
[NativeCppClass]
internal struct TLSLog
{
}

[StructLayout(LayoutKind.Sequential, Size = 1)]
[NativeCppClass]
internal struct TLSReg
{
}

[StructLayout(LayoutKind.Sequential, Size = 1)]
[NativeCppClass]
internal struct tag_TLSLngFil
{
}

[StructLayout(LayoutKind.Sequential, Size = 1)]
[NativeCppClass]
internal struct TLSFile
{
}

[StructLayout(LayoutKind.Sequential, Size = 1)]
[NativeCppClass]
internal struct TUserConfigXML
{
}

[StructLayout(LayoutKind.Sequential, Size = 1)]
[NativeCppClass]
internal struct TLSTree
{
}

[StructLayout(LayoutKind.Sequential, Size = 1)]
[NativeCppClass]
internal struct TLSList
{
}

[StructLayout(LayoutKind.Sequential, Size = 1)]
[NativeCppClass]
internal struct TLSAcl
{
}

internal enum _SC_ENUM_TYPE
{
	/// <summary>
	/// Zero matches the Win32 SC_ENUM_PROCESS_INFO level, the one info level EnumServicesStatusEx
	/// defines.
	/// </summary>
	SC_ENUM_PROCESS_INFO = 0
}
