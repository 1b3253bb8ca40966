/*
 * Checks each UiUtils wrapper by calling it with real form handles and AllocHGlobal blocks, then
 * reading the pointers and flags that NativeMethods recorded in its static fields. Each test frees
 * the blocks it allocates, and the close-and-delete calls are asserted to zero the recorded state.
 * The enumerator test checks ownership: only an owning wrapper hands its pointer to
 * DeletePipeSystemEnumerator on Dispose. The last test checks that CopyFrom copies vectors and
 * points byte for byte.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Welvivio.Pipe.UtilityTunnel;
using Xunit;

// The native stand-in keeps its state in static fields.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public unsafe class UiUtilsTests
{
	[Fact]
	public void ShareDialogShowsHidesAndLetsGo()
	{
		IntPtr pDataExchange = Marshal.AllocHGlobal(8);
		using (Form pParent = new Form())
		{
			Dialog dialog = UiUtils.CreateTestShareDialog(pDataExchange, pParent.Handle);
			// m_pImp holds the handle of the hidden form behind the dialog, so Control.FromHandle
			// finds that form and its Visible can be checked.
			Control pDialog = Control.FromHandle((IntPtr)dialog.m_pImp);
			Assert.True(dialog.Show(5));
			Assert.True(pDialog.Visible);
			dialog.Update();
			// Hiding also returns true, because ShowWindow reports 1 whenever the handle resolves
			// to a control; command 0 only clears Visible.
			Assert.True(dialog.Show(0));
			Assert.False(pDialog.Visible);
			dialog.Dispose();
			Assert.False(dialog.Show(5));

			// A zero data exchange yields a null dialog, and Show on it returns false instead of
			// throwing.
			Assert.False(UiUtils.CreateTestShareDialog(IntPtr.Zero, pParent.Handle).Show(5));
			Assert.True(UiUtils.CallTestPlatformShareDialog(pDataExchange, pParent.Handle));
			Assert.False(UiUtils.CallTestPlatformShareDialog(IntPtr.Zero, pParent.Handle));
		}
		Marshal.FreeHGlobal(pDataExchange);
	}

	[Fact]
	public void EditTunnelCrossRoomHandsRoomAndParentToEditor()
	{
		IntPtr pCrossRoom = Marshal.AllocHGlobal(8);
		using (Form pParent = new Form())
		{
			Assert.False(UiUtils.EditTunnelCrossRoom(IntPtr.Zero, pParent.Handle));
			Assert.True(UiUtils.EditTunnelCrossRoom(pCrossRoom, pParent.Handle));
			Assert.Equal(pCrossRoom, NativeMethods.m_pEditCrossRoom);
			Assert.Equal(pParent.Handle, NativeMethods.m_pEditParent);
		}
		Marshal.FreeHGlobal(pCrossRoom);
	}

	[Fact]
	public void LayEquipmentDlgTakesSectionOrCrossRoom()
	{
		IntPtr pSection = Marshal.AllocHGlobal(8);
		IntPtr pCrossRoom = Marshal.AllocHGlobal(8);
		Assert.True(UiUtils.SetTunnelSectionToLayEquipmentDlg(pSection));
		Assert.Equal(pSection, NativeMethods.m_pLayEquipmentSection);
		Assert.False(UiUtils.SetTunnelCrossRoomToLayEquipmentDlg(IntPtr.Zero));
		// A rejected zero pointer leaves the previously set section in place.
		Assert.Equal(pSection, NativeMethods.m_pLayEquipmentSection);
		Assert.True(UiUtils.SetTunnelCrossRoomToLayEquipmentDlg(pCrossRoom));
		Assert.Equal(pCrossRoom, NativeMethods.m_pLayEquipmentSection);
		Assert.False(UiUtils.SetTunnelSectionToLayEquipmentDlg(IntPtr.Zero));
		Assert.Equal(pCrossRoom, NativeMethods.m_pLayEquipmentSection);
		UiUtils.CloseAndDeleteLayEquipmentDlg();
		Assert.Equal(IntPtr.Zero, NativeMethods.m_pLayEquipmentSection);
		Marshal.FreeHGlobal(pSection);
		Marshal.FreeHGlobal(pCrossRoom);
	}

	[Fact]
	public void WiringDlgNeedsAWindowAsParent()
	{
		using (Form pParent = new Form())
		using (Form pWnd = new Form())
		{
			// Both a zero parent and a value that no control owns are rejected, and nothing is
			// recorded for the wiring dialog.
			Assert.False(UiUtils.SetLayEquipmentsPipelineDlg(true, pWnd.Handle, IntPtr.Zero));
			Assert.False(UiUtils.SetLayEquipmentsPipelineDlg(true, pWnd.Handle, (IntPtr)0x7fff1234));
			Assert.Equal(IntPtr.Zero, NativeMethods.m_pWiringParent);
			Assert.True(UiUtils.SetLayEquipmentsPipelineDlg(true, pWnd.Handle, pParent.Handle));
			Assert.True(NativeMethods.m_bWiringCadPlateform);
			Assert.Equal(pParent.Handle, NativeMethods.m_pWiringParent);
			Assert.Equal(pWnd.Handle, NativeMethods.m_pWiringWnd);
			UiUtils.CloseAndDeleteWiringDlg();
			Assert.Equal(IntPtr.Zero, NativeMethods.m_pWiringParent);
		}
	}

	[Fact]
	public void EquipmentConnectDlgSelTypeAndTextures()
	{
		IntPtr pDataExchange = Marshal.AllocHGlobal(8);
		using (Form pParent = new Form())
		using (Form pWnd = new Form())
		{
			UiUtils.CreateEquipmentConnectDialog(pDataExchange, true, pWnd.Handle, pParent.Handle);
			Assert.Equal(pDataExchange, NativeMethods.m_pConnectDataExchange);
			Assert.True(NativeMethods.m_bConnectEquipment);
			Assert.Equal(pWnd.Handle, NativeMethods.m_pConnectWnd);
			Assert.Equal(pParent.Handle, NativeMethods.m_pConnectParent);
			UiUtils.CloseAndDeleteEquipmentConnectDlg();
			Assert.Equal(IntPtr.Zero, NativeMethods.m_pConnectDataExchange);
		}
		Marshal.FreeHGlobal(pDataExchange);

		// IsChangeSelType reports the native flag as it stands, so the test sets the flag both
		// ways and reads it back.
		NativeMethods.m_bChangeSelType = true;
		Assert.True(UiUtils.IsChangeSelType());
		NativeMethods.m_bChangeSelType = false;
		Assert.False(UiUtils.IsChangeSelType());

		UiUtils.LoadHbimTxs();
		Assert.True(NativeMethods.m_bHbimTxsLoaded);
	}

	[Fact]
	public void PipeSystemEnumeratorDeletesOnlyWhatItOwns()
	{
		IntPtr pOwned = Marshal.AllocHGlobal(8);
		IntPtr pUnowned = Marshal.AllocHGlobal(8);
		PipeSystemEnumerator owned = new PipeSystemEnumerator(pOwned, true);
		PipeSystemEnumerator unowned = new PipeSystemEnumerator(pUnowned, false);
		Assert.Equal(pOwned, owned.ToIntPtr());
		SetPipeSystemEnumerator.SetPipeSystemEnumeratorPtr(owned.ToIntPtr());
		Assert.Equal(pOwned, NativeMethods.m_pPipeSystemEnumerator);

		unowned.Dispose();
		// Disposing the unowned wrapper deletes nothing, yet it still clears its pointer; the test
		// frees pUnowned itself at the end.
		Assert.NotEqual(pUnowned, NativeMethods.m_pDeletedPipeSystemEnumerator);
		Assert.Equal(IntPtr.Zero, unowned.ToIntPtr());
		owned.Dispose();
		// pOwned is freed inside DeletePipeSystemEnumerator, so the test does not free it again.
		Assert.Equal(pOwned, NativeMethods.m_pDeletedPipeSystemEnumerator);
		Assert.Equal(IntPtr.Zero, owned.ToIntPtr());
		Marshal.FreeHGlobal(pUnowned);
	}

	[Fact]
	public void CopyFromCopiesAll24Bytes()
	{
		byte* pSource = stackalloc byte[24];
		byte* pVector = stackalloc byte[24];
		byte* pPoint = stackalloc byte[24];
		// The source bytes run from 1 to 24, each one different, so any byte copied from the wrong
		// offset or left uncopied fails the comparison.
		for (int i = 0; i < 24; i++)
			pSource[i] = (byte)(i + 1);
		AcGeVector3d.CopyFrom((AcGeVector3d*)pVector, (AcGeVector3d*)pSource);
		AcGePoint3d.CopyFrom((AcGePoint3d*)pPoint, (AcGePoint3d*)pSource);
		for (int i = 0; i < 24; i++)
		{
			Assert.Equal(pSource[i], pVector[i]);
			Assert.Equal(pSource[i], pPoint[i]);
		}
	}
}
