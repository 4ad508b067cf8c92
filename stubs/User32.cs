// Stand-in for user32's window functions that Module1 calls: the windows are Windows Forms controls, found by their handle.
using System;
using System.Reflection;
using System.Windows.Forms;

public static class User32
{
	private static readonly MethodInfo pWndProc = typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);

	public static unsafe int IsWindow(void* hWnd)
	{
		return Control.FromHandle((IntPtr)hWnd) != null ? 1 : 0;
	}

	// Delivers the message to the window procedure of the control, on the control's own thread, and returns its result.
	public static unsafe int SendMessageW(void* hWnd, uint Msg, uint wParam, int lParam)
	{
		Control pControl = Control.FromHandle((IntPtr)hWnd);
		if (pControl == null)
		{
			return 0;
		}
		Func<IntPtr> pSend = () =>
		{
			object[] pArgs = { Message.Create((IntPtr)hWnd, (int)Msg, (IntPtr)wParam, (IntPtr)lParam) };
			pWndProc.Invoke(pControl, pArgs);
			return ((Message)pArgs[0]).Result;
		};
		IntPtr pResult = pControl.InvokeRequired ? (IntPtr)pControl.Invoke(pSend) : pSend();
		return (int)pResult;
	}
}
