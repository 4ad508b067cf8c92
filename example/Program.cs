/*
 * Runs a sample of Module1's jobs against records taken from LowMemory and checks each result from
 * the managed side. Strings go in as unmanaged ANSI copies made by Ansi. Fields of the filled
 * records come back by raw byte offset, through Read or pointer casts. The registry steps run in
 * the order set, remove value, remove key, and each is confirmed through Microsoft.Win32.Registry.
 * The pipe handle is connected to with a client stream and then released as a GCHandle, and a
 * shown form's handle is put into the owner record before the window calls use it.
 */
using System;
using System.IO.Pipes;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Win32;

// One short caller of Module1's jobs, as LogonLEService's own code calls them, with its records from LowMemory.
internal static unsafe class Program
{
	/// <summary>
	/// Standard Win32 message asking a window to close, sent at the end of Main to shut the
	/// progress form.
	/// </summary>
	private const uint WM_CLOSE = 0x0010;

	private static sbyte* Ansi(string sText)
	{
		return (sbyte*)Marshal.StringToHGlobalAnsi(sText);
	}

	/// <summary>
	/// Reads a NUL-terminated ANSI string starting iOffset bytes into the record; for example,
	/// offset 256 of the process record gives the text printed as the user.
	/// </summary>
	private static string Read(void* pRecord, int iOffset)
	{
		return Marshal.PtrToStringAnsi((IntPtr)((byte*)pRecord + iOffset));
	}

	[STAThread]
	private static void Main()
	{
		// 620 bytes is the declared size of TLSProcess, and every offset read after InitProcess
		// falls inside it.
		TLSProcess* pProcess = (TLSProcess*)LowMemory.Alloc(620);
		Module1.InitProcess(pProcess, Ansi("notepad.exe C:\\logon.txt"), true, 1u, Ansi("jdoe"), null, Ansi("CORP"));
		Console.WriteLine("InitProcess: command \"{0}\", user \"{1}\", password \"{2}\", domain \"{3}\", wait {4}, window style {5}", Read(pProcess, 0), Read(pProcess, 256), Read(pProcess, 321), Read(pProcess, 578), *((byte*)pProcess + 611), *(int*)((byte*)pProcess + 612));
		TLSUserConfig* pUserConfig = (TLSUserConfig*)LowMemory.Alloc(732);
		Module1.InitUserConfig(pUserConfig);
		Console.WriteLine("InitUserConfig: field 40 = {0}, field 48 = {1}, field 72 = {2}, field 84 = {3}", *(int*)((byte*)pUserConfig + 40), *(int*)((byte*)pUserConfig + 48), *(int*)((byte*)pUserConfig + 72), *(int*)((byte*)pUserConfig + 84));

		TLSOwner* pLSOwner = (TLSOwner*)LowMemory.Alloc(40);
		HKEY__* HKEY_CURRENT_USER = (HKEY__*)0x80000001;
		string sPath = "Software\\LogonLEService.Example";
		bool bSet = Module1.DoSetRegKey(pLSOwner, HKEY_CURRENT_USER, Ansi("C:\\Program Files\\LogonSSO"), Ansi(sPath), Ansi("InstallDir"));
		Console.WriteLine("DoSetRegKey: {0}, read back \"{1}\"", bSet, Registry.CurrentUser.OpenSubKey(sPath).GetValue("InstallDir"));
		// The value is removed before the key, so the OpenSubKey check that follows still finds
		// the key and sees only the value gone.
		bool bRmvVal = Module1.DoRmvRegVal(pLSOwner, HKEY_CURRENT_USER, Ansi(sPath), Ansi("InstallDir"));
		Console.WriteLine("DoRmvRegVal: {0}, value left: {1}", bRmvVal, Registry.CurrentUser.OpenSubKey(sPath).GetValue("InstallDir") != null);
		bool bRmvKey = Module1.DoRmvRegKey(pLSOwner, HKEY_CURRENT_USER, Ansi(sPath));
		Console.WriteLine("DoRmvRegKey: {0}, key left: {1}", bRmvKey, Registry.CurrentUser.OpenSubKey(sPath) != null);

		void* hPipe = Module1.TryConnectPipeOn(Ansi("\\\\.\\pipe\\LogonLEService.Example"), null);
		using (NamedPipeClientStream pClient = new NamedPipeClientStream(".", "LogonLEService.Example", PipeDirection.InOut))
		{
			pClient.Connect(5000);
			Console.WriteLine("TryConnectPipeOn: handle 0x{0:X}, client connected: {1}", (long)hPipe, pClient.IsConnected);
		}
		// Target is read before Free, since a freed GCHandle no longer reaches its object.
		GCHandle pPipe = GCHandle.FromIntPtr((IntPtr)hPipe);
		((IDisposable)pPipe.Target).Dispose();
		pPipe.Free();

		Form pForm = new Form();
		pForm.Text = "LogonSSO progress";
		pForm.Show();
		*(int*)((byte*)pLSOwner + 36) = (int)pForm.Handle;
		HWND__* hWnd = Module1.LSGetAltGaugeWnd(pLSOwner);
		Console.WriteLine("LSGetAltGaugeWnd: 0x{0:X} (the form is 0x{1:X})", (long)hWnd, (long)pForm.Handle);
		Console.WriteLine("OnLogonFile: {0}", Module1.OnLogonFile(Ansi("logon.dat"), 1u, hWnd));
		// A form opened with Show is disposed when it closes, so if the message reaches its window
		// procedure, IsDisposed reports true.
		Module1.SendMessage(hWnd, WM_CLOSE, 0u, 0);
		Console.WriteLine("SendMessage(WM_CLOSE): window closed {0}", pForm.IsDisposed);
	}
}
