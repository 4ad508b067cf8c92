/*
 * Checks window lookup and message handling with real Windows Forms forms, whose handles an owner
 * record carries as an int at offset 36.
 */
using System.Windows.Forms;
using Xunit;
using static Native;

// The window tests run one after another, in one class.
public unsafe class WindowTests
{
	private const uint WM_CLOSE = 0x0010;

	private static TLSOwner* Owner(Form pForm)
	{
		TLSOwner* pLSOwner = (TLSOwner*)Record(40);
		*(int*)((byte*)pLSOwner + 36) = pForm != null ? (int)pForm.Handle : 0;
		return pLSOwner;
	}

	[Fact]
	public void LSGetAltGaugeWndFindsTheWindowThatSendMessageCloses()
	{
		Form pForm = new Form();
		pForm.Show();
		HWND__* hWnd = Module1.LSGetAltGaugeWnd(Owner(pForm));
		Assert.Equal(pForm.Handle, (System.IntPtr)hWnd);
		Module1.SendMessage(hWnd, WM_CLOSE, 0u, 0);
		Assert.True(pForm.IsDisposed);
	}

	[Fact]
	public void LSGetAltGaugeWndGivesNullWithoutALiveWindow()
	{
		Assert.True(Module1.LSGetAltGaugeWnd(null) == null);
		Assert.True(Module1.LSGetAltGaugeWnd(Owner(null)) == null);
		Form pForm = new Form();
		pForm.Show();
		TLSOwner* pLSOwner = Owner(pForm);
		pForm.Close();
		// Once closed, the form is disposed and its handle no longer maps to a live window, so
		// null is expected.
		Assert.True(Module1.LSGetAltGaugeWnd(pLSOwner) == null);
	}

	[Fact]
	public void OnLogonFileRunsPendingWindowWork()
	{
		using (Form pForm = new Form())
		{
			pForm.Show();
			bool bRan = false;
			// The queued delegate runs only when the form's messages are pumped, so bRan shows
			// OnLogonFile pumped them.
			pForm.BeginInvoke((MethodInvoker)(() => bRan = true));
			Assert.True(Module1.OnLogonFile(Text("logon.dat"), 1u, pForm.Handle.ToPointer()));
			Assert.True(bRan);
		}
	}

	[Fact]
	public void OnLogonFileWithoutParameterReturnsFalse()
	{
		Assert.False(Module1.OnLogonFile(Text("logon.dat"), 1u, null));
	}
}
