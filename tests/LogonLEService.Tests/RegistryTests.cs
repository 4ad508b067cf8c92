/*
 * Runs DoSetRegKey, DoRmvRegVal and DoRmvRegKey against HKEY_CURRENT_USER under a fresh key path
 * and checks the results through Microsoft.Win32.Registry. The owner record only needs to be
 * non-null; a missing argument, a null owner or a key name the registry refuses must each give
 * false and change nothing.
 */
using System;
using Microsoft.Win32;
using Xunit;
using static Native;

public unsafe class RegistryTests
{
	private static readonly HKEY__* HKEY_CURRENT_USER = (HKEY__*)0x80000001;

	/// <summary>
	/// xUnit builds a new instance for each test, so every test gets its own GUID-named key.
	/// </summary>
	private readonly string sPath = "Software\\LogonLEService.Tests." + Guid.NewGuid().ToString("N");

	[Fact]
	public void DoSetRegKeyWritesAValueThatDoRmvRegValAndDoRmvRegKeyRemove()
	{
		TLSOwner* pLSOwner = (TLSOwner*)Record(40);
		// The arguments run value, key path, value name.
		Assert.True(Module1.DoSetRegKey(pLSOwner, HKEY_CURRENT_USER, Text("C:\\LogonSSO"), Text(sPath), Text("InstallDir")));
		Assert.Equal("C:\\LogonSSO", Registry.CurrentUser.OpenSubKey(sPath).GetValue("InstallDir"));

		Assert.True(Module1.DoRmvRegVal(pLSOwner, HKEY_CURRENT_USER, Text(sPath), Text("InstallDir")));
		Assert.Null(Registry.CurrentUser.OpenSubKey(sPath).GetValue("InstallDir"));

		Assert.True(Module1.DoRmvRegKey(pLSOwner, HKEY_CURRENT_USER, Text(sPath)));
		Assert.Null(Registry.CurrentUser.OpenSubKey(sPath));
	}

	[Fact]
	public void MissingArgumentsOrOwnerGiveFalseAndWriteNothing()
	{
		TLSOwner* pLSOwner = (TLSOwner*)Record(40);
		Assert.False(Module1.DoSetRegKey(pLSOwner, null, Text("v"), Text(sPath), Text("n")));
		Assert.False(Module1.DoSetRegKey(pLSOwner, HKEY_CURRENT_USER, null, Text(sPath), Text("n")));
		Assert.False(Module1.DoSetRegKey(pLSOwner, HKEY_CURRENT_USER, Text("v"), null, Text("n")));
		Assert.False(Module1.DoSetRegKey(pLSOwner, HKEY_CURRENT_USER, Text("v"), Text(sPath), null));
		Assert.False(Module1.DoSetRegKey(null, HKEY_CURRENT_USER, Text("v"), Text(sPath), Text("n")));
		Assert.Null(Registry.CurrentUser.OpenSubKey(sPath));

		// The value is written first so that a false from DoRmvRegVal cannot come from it being
		// absent; the check after the calls shows it survived each one.
		Registry.CurrentUser.CreateSubKey(sPath).SetValue("n", "v");
		Assert.False(Module1.DoRmvRegVal(pLSOwner, null, Text(sPath), Text("n")));
		Assert.False(Module1.DoRmvRegVal(pLSOwner, HKEY_CURRENT_USER, Text(""), Text("n")));
		Assert.False(Module1.DoRmvRegVal(pLSOwner, HKEY_CURRENT_USER, Text(sPath), null));
		Assert.False(Module1.DoRmvRegVal(null, HKEY_CURRENT_USER, Text(sPath), Text("n")));
		Assert.False(Module1.DoRmvRegKey(pLSOwner, null, Text(sPath)));
		Assert.False(Module1.DoRmvRegKey(pLSOwner, HKEY_CURRENT_USER, Text("")));
		Assert.False(Module1.DoRmvRegKey(null, HKEY_CURRENT_USER, Text(sPath)));
		Assert.Equal("v", Registry.CurrentUser.OpenSubKey(sPath).GetValue("n"));
		Registry.CurrentUser.DeleteSubKeyTree(sPath);
	}

	[Fact]
	public void AKeyTheRegistryRefusesGivesFalse()
	{
		TLSOwner* pLSOwner = (TLSOwner*)Record(40);
		// The last segment is 256 characters, one past the registry's limit on key names, so .NET
		// refuses it and each call is expected to return false rather than throw.
		string sLongPath = sPath + "\\" + new string('k', 256);
		Assert.False(Module1.DoSetRegKey(pLSOwner, HKEY_CURRENT_USER, Text("v"), Text(sLongPath), Text("n")));
		Assert.False(Module1.DoRmvRegVal(pLSOwner, HKEY_CURRENT_USER, Text(sLongPath), Text("n")));
		Assert.False(Module1.DoRmvRegKey(pLSOwner, HKEY_CURRENT_USER, Text(sLongPath)));
	}
}
