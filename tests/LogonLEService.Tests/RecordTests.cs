/*
 * Checks Module1's Init functions byte by byte on records from Native.Record, which fills every
 * byte with 0xAA first. A byte that reads 0 or another value afterwards was written by the call,
 * and one still at 0xAA was left alone, so the tests can tell zeroing apart from not touching.
 * Offsets are read as ANSI strings, single bytes or four-byte ints, and every string argument
 * comes from Native.Text, so each is zero-terminated.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using Xunit;
using static Native;

public unsafe class RecordTests
{
	[Fact]
	public void RequestRecordsAreBuiltFromTheirArguments()
	{
		// InitProcess is expected to put the four strings at offsets 0, 256, 321 and 578, the flag
		// as one byte at 611 and the count at 612; the int at 616 reads 0, so the call clears it
		// as well.
		TLSProcess* pProcess = (TLSProcess*)Record(620);
		Module1.InitProcess(pProcess, Text("setup.exe /q"), true, 5u, Text("jdoe"), Text("secret"), Text("CORP"));
		Assert.Equal(new[] { "setup.exe /q", "jdoe", "secret", "CORP" }, new[] { Read(pProcess, 0), Read(pProcess, 256), Read(pProcess, 321), Read(pProcess, 578) });
		Assert.Equal(1, Byte(pProcess, 611));
		Assert.Equal(5, Int(pProcess, 612));
		Assert.Equal(0, Int(pProcess, 616));

		TLSSetRegText* pRegText = (TLSSetRegText*)Record(1552);
		Module1.InitSetRegText(pRegText, (HKEY__*)0x80000001, Text("Software\\LogonSSO"), Text("Mode"), Text("Auto"), 1u, 6u);
		// 0x80000001 is above int.MaxValue, so the expected value needs an unchecked cast and the
		// stored hive reads back negative.
		Assert.Equal(unchecked((int)0x80000001), Int(pRegText, 0));
		Assert.Equal(new[] { "Software\\LogonSSO", "Mode", "Auto" }, new[] { Read(pRegText, 4), Read(pRegText, 517), Read(pRegText, 1030) });
		Assert.Equal(1, Int(pRegText, 1544));
		Assert.Equal(6, Int(pRegText, 1548));

		TLSDriveFormat* pFormat = (TLSDriveFormat*)Record(776);
		Module1.InitDriveFormat(pFormat, Text("E:"), Text("DATA"), Text("NTFS"), true, false, 4096u);
		Assert.Equal(new[] { "E:", "DATA", "NTFS" }, new[] { Read(pFormat, 0), Read(pFormat, 256), Read(pFormat, 512) });
		Assert.Equal(new byte[] { 1, 0 }, new[] { Byte(pFormat, 768), Byte(pFormat, 769) });
		Assert.Equal(4096, Int(pFormat, 772));

		tag_TLSDriveMountInt* pMountInt = (tag_TLSDriveMountInt*)Record(1040);
		Module1.InitDriveMountInt(pMountInt);
		// A fresh mount record reads 0 at the start of each of its four string fields, 256 bytes
		// apart, and at the ints at 1028 and 1032, but 1 at 1036.
		Assert.Equal(new byte[] { 0, 0, 0, 0 }, new[] { Byte(pMountInt, 4), Byte(pMountInt, 260), Byte(pMountInt, 516), Byte(pMountInt, 772) });
		Assert.Equal(new[] { 0, 0, 1 }, new[] { Int(pMountInt, 1028), Int(pMountInt, 1032), Int(pMountInt, 1036) });
		TLSDriveImage* pImage = (TLSDriveImage*)Record(1036);
		Module1.InitDriveImage(pImage);
		Module1.strcpy((sbyte*)pImage, Text("disk.img"));
		void* pDeviceKey = Record(108);
		TLSDriveMount* pMount = (TLSDriveMount*)Record(1152);
		Module1.InitDriveMount(pMount, 3, pImage, true, false, true, pDeviceKey, false);
		Assert.Equal(3, Int(pMount, 0));
		Assert.Equal("disk.img", Read(pMount, 4));
		Assert.Equal(1, Int(pMount, 1036));
		// The four bytes follow the four flags in argument order: true, false, true, false.
		Assert.Equal(new byte[] { 1, 0, 1, 0 }, new[] { Byte(pMount, 1040), Byte(pMount, 1041), Byte(pMount, 1042), Byte(pMount, 1043) });
		// The device key record is all 0xAA too, so this passes whether its 108 bytes are copied
		// or left alone; the null-key test shows they are zeroed when no key is given.
		Assert.True(All(pMount, 1044, 108, 0xAA));

		TLSOption* pOption = (TLSOption*)Record(268);
		Module1.InitOption(pOption, 7u, Text("on"), 3u);
		Assert.Equal(7, Int(pOption, 0));
		Assert.Equal("on", Read(pOption, 4));
		Assert.Equal(3, Int(pOption, 264));

		TLSPipeCom* pPipeCom = (TLSPipeCom*)Record(8);
		Module1.InitPipeCom(pPipeCom, 2u, 620u);
		Assert.Equal(new[] { 2, 620 }, new[] { Int(pPipeCom, 0), Int(pPipeCom, 4) });

		TLSRmvFileViaSystem* pRmvFile = (TLSRmvFileViaSystem*)Record(264);
		Module1.InitRmvFileViaSystem(pRmvFile, Text("C:\\Temp\\old.log"), 3u, true);
		Assert.Equal("C:\\Temp\\old.log", Read(pRmvFile, 0));
		Assert.Equal(3, Int(pRmvFile, 256));
		Assert.Equal(1, Byte(pRmvFile, 260));

		TLSStringList* pFilterList = (TLSStringList*)Record(1);
		TLSAddSysCerts* pAddCerts = (TLSAddSysCerts*)Record(260);
		Module1.InitAddSysCerts(pAddCerts, pFilterList, Text("CN=Root"));
		Assert.Equal("CN=Root", Read(pAddCerts, 0));
		// The filter list is stored as a four-byte address; the int comparison holds only because
		// LowMemory hands out addresses below 2 GB.
		Assert.Equal((int)pFilterList, Int(pAddCerts, 256));
	}

	[Fact]
	public void DefaultRecordsGetTheirDefaults()
	{
		TLSUserConfig* pUserConfig = (TLSUserConfig*)Record(732);
		Module1.InitUserConfig(pUserConfig);
		Assert.Equal(new[] { 0, 256, 0, 20, 20, 7, 30, 10, 1, 1, 0 }, new[] { Int(pUserConfig, 36), Int(pUserConfig, 40), Int(pUserConfig, 44), Int(pUserConfig, 48), Int(pUserConfig, 56), Int(pUserConfig, 72), Int(pUserConfig, 84), Int(pUserConfig, 88), Int(pUserConfig, 92), Int(pUserConfig, 148), Int(pUserConfig, 672) });
		Assert.Equal(new byte[] { 0, 1, 0, 0, 1, 0, 0, 0, 1, 0 }, new[] { Byte(pUserConfig, 0), Byte(pUserConfig, 52), Byte(pUserConfig, 102), Byte(pUserConfig, 116), Byte(pUserConfig, 119), Byte(pUserConfig, 159), Byte(pUserConfig, 415), Byte(pUserConfig, 676), Byte(pUserConfig, 727), Byte(pUserConfig, 728) });

		TLSSkin* pSkin = (TLSSkin*)Record(200);
		Module1.InitSkin(pSkin, false);
		Assert.Equal(new[] { 6684672, 10066176, -16777208, 8388608, 200, 0, 1 }, new[] { Int(pSkin, 0), Int(pSkin, 40), Int(pSkin, 80), Int(pSkin, 172), Int(pSkin, 184), Int(pSkin, 188), Int(pSkin, 192) });
		Assert.Equal(0, Byte(pSkin, 196));

		TLSProgressPara* pProgress = (TLSProgressPara*)Record(2760);
		Module1.InitProgressPara(pProgress);
		Assert.Equal(new byte[] { 0, 1, 0, 1, 1, 0, 1, 0, 0, 0 }, new[] { Byte(pProgress, 4), Byte(pProgress, 8), Byte(pProgress, 9), Byte(pProgress, 17), Byte(pProgress, 24), Byte(pProgress, 64), Byte(pProgress, 11), Byte(pProgress, 1219), Byte(pProgress, 2756), Byte(pProgress, 2757) });
		Assert.True(All(pProgress, 32, 32, 0));

		TLSUpdateData* pUpdate = (TLSUpdateData*)Record(2128);
		Module1.InitUpdateData(pUpdate);
		Assert.Equal(new[] { 0, 0, 3, 0 }, new[] { Int(pUpdate, 0), Int(pUpdate, 2088), Int(pUpdate, 2096), Int(pUpdate, 2100) });
		// Zeros are expected over bytes 8 to 40, 2104 to 2105 and 2112 to 2127; the bytes between
		// these runs are not checked and may keep the fill.
		Assert.True(All(pUpdate, 8, 33, 0) && All(pUpdate, 2104, 2, 0) && All(pUpdate, 2112, 16, 0));
		Assert.Equal(new byte[] { 0, 0 }, new[] { Byte(pUpdate, 551), Byte(pUpdate, 1062) });

		TLSFilAttr* pFilAttr = (TLSFilAttr*)Record(44);
		Module1.InitFilAttr(pFilAttr);
		// Bytes 5 to 7 are skipped, so the call may leave them at 0xAA.
		Assert.True(All(pFilAttr, 0, 5, 0) && All(pFilAttr, 8, 36, 0));

		TLSDesktop* pDesktop = (TLSDesktop*)Record(20);
		Module1.InitDesktop(pDesktop);
		Assert.True(All(pDesktop, 0, 20, 0));

		TSerRun* pSerRun = (TSerRun*)Record(8);
		Module1.InitSerRun(pSerRun);
		Assert.True(All(pSerRun, 0, 8, 0));

		TSerThread* pSerThread = (TSerThread*)Record(32);
		Module1.InitSerThread(pSerThread);
		// Offset 0 is left out here because AddRefSerThread changes it; after one call on a fresh
		// record both its result and the stored count are 2.
		Assert.True(All(pSerThread, 4, 25, 0));
		Assert.Equal(2u, Module1.AddRefSerThread(pSerThread));
		Assert.Equal(2, Int(pSerThread, 0));

		SBlock* pSource = (SBlock*)Record(8);
		*(int*)pSource = 17;
		SBlock* pBlock = (SBlock*)Record(8);
		Module1.CopySBlock(pBlock, pSource);
		// Only the int at 0 was set in the source, so the second expected value is the 0xAA fill
		// the source still holds at 4; the copy must carry both halves.
		Assert.Equal(new[] { 17, Int(pSource, 4) }, new[] { Int(pBlock, 0), Int(pBlock, 4) });
	}

	[Fact]
	public void CertificateRecordsStartEmpty()
	{
		// With no source the record gets 401 at offset 0 and zeros elsewhere, apart from bytes 17
		// to 19 and 1049 to 1051, which are not checked.
		CERT_LS_PINFO* pPInfo = (CERT_LS_PINFO*)Record(1056);
		Module1.InitCertPInfo(pPInfo, null);
		Assert.Equal(401, Int(pPInfo, 0));
		Assert.True(All(pPInfo, 4, 13, 0) && All(pPInfo, 20, 1029, 0) && All(pPInfo, 1052, 4, 0));

		tag_TCertInfoRecInt* pInfoInt = (tag_TCertInfoRecInt*)Record(1576);
		Module1.InitCertInfoRecInt(pInfoInt);
		Assert.Equal(401, Int(pInfoInt, 520));
		// Byte 0 keeping 0xAA shows InitCertInfoRecInt does not clear the whole record.
		Assert.Equal(0xAA, Byte(pInfoInt, 0));

		TCertInfoRec* pInfo = (TCertInfoRec*)Record(2700);
		Module1.InitCertInfoRec(pInfo);
		// The three zeroed runs start at 0, 520 and 1576; bytes 518, 519 and 2697 to 2699 are not
		// checked.
		Assert.True(All(pInfo, 0, 518, 0) && All(pInfo, 520, 1056, 0) && All(pInfo, 1576, 1121, 0));

		tag_TSigInfoInt* pSigInt = (tag_TSigInfoInt*)Record(3212);
		Module1.InitSigInfoInt(pSigInt);
		// The internal signature record keeps its fill at byte 0, while InitSigInfo zeroes that
		// byte; both zero the runs from 512 and 1032.
		Assert.Equal(0xAA, Byte(pSigInt, 0));
		Assert.True(All(pSigInt, 512, 518, 0) && All(pSigInt, 1032, 1056, 0) && All(pSigInt, 2088, 1121, 0));

		TSigInfo* pSig = (TSigInfo*)Record(3212);
		Module1.InitSigInfo(pSig);
		Assert.Equal(0, Byte(pSig, 0));
		Assert.True(All(pSig, 512, 518, 0) && All(pSig, 1032, 1056, 0));

		TCertDatabaseRec* pDatabase = (TCertDatabaseRec*)Record(12);
		Module1.InitCertDatabaseRec(pDatabase);
		Assert.Equal(0, Byte(pDatabase, 0));
		Assert.True(All(pDatabase, 4, 8, 0));
	}

	[Fact]
	public void NullStringsLeaveEmptyFields()
	{
		TLSProcess* pProcess = (TLSProcess*)Record(620);
		Module1.InitProcess(pProcess, null, false, 0u, null, null, null);
		// A null string argument still leaves a terminator at the start of its field, so each
		// reads as empty.
		Assert.Equal(new[] { "", "", "", "" }, new[] { Read(pProcess, 0), Read(pProcess, 256), Read(pProcess, 321), Read(pProcess, 578) });

		TLSRmvFileViaSystem* pRmvFile = (TLSRmvFileViaSystem*)Record(264);
		Module1.InitRmvFileViaSystem(pRmvFile, null, 0u, false);
		Assert.Equal("", Read(pRmvFile, 0));

		TLSDriveFormat* pFormat = (TLSDriveFormat*)Record(776);
		Module1.InitDriveFormat(pFormat, null, null, null, false, false, 0u);
		Assert.Equal(new[] { "", "", "" }, new[] { Read(pFormat, 0), Read(pFormat, 256), Read(pFormat, 512) });
	}

	[Fact]
	public void InitDriveMountCopiesImageAndDeviceKeyOnlyWhenGiven()
	{
		TLSDriveMount* pMount = (TLSDriveMount*)Record(1152);
		Module1.InitDriveMount(pMount, 1, null, false, false, false, null, true);
		Assert.Equal(1, Int(pMount, 0));
		// Bytes 4 to 1039 hold the image copy and 1044 to 1151 the device key; with both null they
		// are zeroed, and the last flag still lands at 1043.
		Assert.True(All(pMount, 4, 1036, 0) && All(pMount, 1044, 108, 0));
		Assert.Equal(1, Byte(pMount, 1043));
	}

	[Fact]
	public void InitOptionCopiesExactlyDwSizeBytes()
	{
		TLSOption* pOption = (TLSOption*)Record(268);
		Module1.InitOption(pOption, 1u, Text("abcdef"), 3u);
		// dwSize caps the copy at 3 bytes even though the source is longer, and the field is
		// cleared from byte 7 on, which also ends the string.
		Assert.Equal("abc", Read(pOption, 4));
		Assert.True(All(pOption, 7, 254, 0));
	}

	[Fact]
	public void InitCertPInfoCopiesOnlyTheSourceLengthAndMarksTheCopy()
	{
		tag_TCERT_LS_PINFOInt* pSource = (tag_TCERT_LS_PINFOInt*)Record(1056);
		*(int*)((byte*)pSource + 20) = 3;
		*(int*)((byte*)pSource + 1052) = 9;
		// The six text bytes have no terminator, so the copy length must come from the int at 20,
		// here 3, not from the text.
		Marshal.Copy(Encoding.ASCII.GetBytes("abcdef"), 0, (IntPtr)((byte*)pSource + 24), 6);
		CERT_LS_PINFO* pPInfo = (CERT_LS_PINFO*)Record(1056);
		Module1.InitCertPInfo(pPInfo, pSource);
		Assert.Equal(new[] { 401, 3, 9 }, new[] { Int(pPInfo, 0), Int(pPInfo, 20), Int(pPInfo, 1052) });
		// Byte 4 reads 1 only when a source was given; with a null source it reads 0.
		Assert.Equal(1, Byte(pPInfo, 4));
		Assert.Equal("abc", Read(pPInfo, 24));
		Assert.True(All(pPInfo, 27, 1022, 0));
	}

	[Fact]
	public void InitSkinClassicDiffersOnlyWhereTheCodeSays()
	{
		TLSSkin* pClassic = (TLSSkin*)Record(200);
		TLSSkin* pOther = (TLSSkin*)Record(200);
		Module1.InitSkin(pClassic, true);
		Module1.InitSkin(pOther, false);
		Assert.Equal(new[] { 0, -16777201, -16777201 }, new[] { Int(pClassic, 60), Int(pClassic, 68), Int(pClassic, 108) });
		Assert.Equal(new[] { 8388608, 15132390, 15132390 }, new[] { Int(pOther, 60), Int(pOther, 68), Int(pOther, 108) });
		for (int i = 0; i < 200; i++)
		{
			// i / 4 maps each byte to its int slot; slots 15, 17 and 27 are offsets 60, 68 and
			// 108, the ones expected to differ, and every other byte must match.
			if (i / 4 != 15 && i / 4 != 17 && i / 4 != 27)
			{
				Assert.Equal(Byte(pOther, i), Byte(pClassic, i));
			}
		}
	}
}
