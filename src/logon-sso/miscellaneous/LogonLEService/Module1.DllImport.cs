using System;
using System.Runtime.InteropServices;

internal partial class Module1
{
	// The original image linked these functions in and names no module for them: this attribute lets their empty DllImport lines compile as they stand.
	[AttributeUsage(AttributeTargets.Method)]
	private sealed class DllImportAttribute : Attribute
	{
		public CallingConvention CallingConvention;
		public string EntryPoint;
		public bool SetLastError;

		public DllImportAttribute(string pModuleName)
		{
		}
	}
}
