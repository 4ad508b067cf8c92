/*
 * Checks that TryConnectPipeOn opens a pipe a client can connect to from a zero-terminated path,
 * and gives null for a null name.
 */
using System;
using System.IO.Pipes;
using System.Runtime.InteropServices;
using Xunit;
using static Native;

public unsafe class PipeTests
{
	[Fact]
	public void TryConnectPipeOnOpensAPipeThatAClientConnectsTo()
	{
		string sName = "LogonLEService.Tests." + Guid.NewGuid().ToString("N");
		void* hPipe = Module1.TryConnectPipeOn(Text("\\\\.\\pipe\\" + sName), null);
		Assert.True(hPipe != null && hPipe != (void*)(-1));
		using (NamedPipeClientStream pClient = new NamedPipeClientStream(".", sName, PipeDirection.InOut))
		{
			pClient.Connect(5000);
			Assert.True(pClient.IsConnected);
		}
		// The test reads the handle as a GCHandle to the server stream, disposing the stream and
		// then freeing the handle.
		GCHandle pHandle = GCHandle.FromIntPtr((IntPtr)hPipe);
		((IDisposable)pHandle.Target).Dispose();
		pHandle.Free();
	}

	[Fact]
	public void TryConnectPipeOnWithNoNameReturnsNull()
	{
		Assert.True(Module1.TryConnectPipeOn(null, null) == null);
	}
}
