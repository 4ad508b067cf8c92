// Stand-in for kernel32's CreateNamedPipeA: the pipe is a System.IO.Pipes server stream, and its handle a GCHandle to it.
using System;
using System.IO.Pipes;
using System.Runtime.InteropServices;

public static class Kernel32
{
	private const string sPipePrefix = @"\\.\pipe\";
	private const uint PIPE_UNLIMITED_INSTANCES = 255;

	public static unsafe void* CreateNamedPipeA(sbyte* lpName, uint dwOpenMode, uint dwPipeMode, uint nMaxInstances, uint nOutBufferSize, uint nInBufferSize, uint nDefaultTimeOut, void* lpSecurityAttributes)
	{
		void* INVALID_HANDLE_VALUE = (void*)(-1);
		string sName = new string(lpName);
		if (!sName.StartsWith(sPipePrefix, StringComparison.OrdinalIgnoreCase))
		{
			return INVALID_HANDLE_VALUE;
		}
		try
		{
			// PIPE_ACCESS_INBOUND 1, OUTBOUND 2 and DUPLEX 3 have the values of PipeDirection's In, Out and InOut.
			int iMaxInstances = nMaxInstances == PIPE_UNLIMITED_INSTANCES ? NamedPipeServerStream.MaxAllowedServerInstances : (int)nMaxInstances;
			NamedPipeServerStream pPipe = new NamedPipeServerStream(sName.Substring(sPipePrefix.Length), (PipeDirection)(dwOpenMode & 3), iMaxInstances, PipeTransmissionMode.Byte, PipeOptions.None, (int)nInBufferSize, (int)nOutBufferSize);
			return (void*)GCHandle.ToIntPtr(GCHandle.Alloc(pPipe));
		}
		catch (Exception)
		{
			return INVALID_HANDLE_VALUE;
		}
	}
}
