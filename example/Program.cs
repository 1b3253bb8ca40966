/*
 * Calls each public function of the library once from a console host and prints what each one
 * returns. A Windows Forms window supplies the parent handle, and 8-byte AllocHGlobal blocks serve
 * as the native objects. Each dialog that is created or set is closed and deleted before the next
 * one starts. The share dialog is shown, updated, hidden and disposed in that order, so the last
 * Show call reports on a disposed dialog.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Welvivio.Pipe.UtilityTunnel;

/// <summary>
/// 示例宿主程序：创建主窗口和非托管对象，逐一调用库的公共函数
/// </summary>
internal static class Program
{
	[STAThread]
	private static void Main()
	{
		// The host's main window and the native objects it hands over
		Form mainWindow = new Form();
		IntPtr hParent = mainWindow.Handle;
		// The native side shown only records, compares or frees these addresses, so distinct
		// non-null blocks are enough.
		IntPtr pDataExchange = Marshal.AllocHGlobal(8);
		IntPtr pCrossRoom = Marshal.AllocHGlobal(8);
		IntPtr pSection = Marshal.AllocHGlobal(8);
		IntPtr pEnumerator = Marshal.AllocHGlobal(8);

		Console.WriteLine("EditTunnelCrossRoom: " + UiUtils.EditTunnelCrossRoom(pCrossRoom, hParent));
		// A zero cross-room makes the call return false without reaching the editor.
		Console.WriteLine("EditTunnelCrossRoom(IntPtr.Zero): " + UiUtils.EditTunnelCrossRoom(IntPtr.Zero, hParent));

		Dialog dialog = UiUtils.CreateTestShareDialog(pDataExchange, hParent);
		Console.WriteLine("CreateTestShareDialog: done");
		Console.WriteLine("Show(5): " + dialog.Show(5));
		dialog.Update();
		Console.WriteLine("Update: done");
		Console.WriteLine("Show(0): " + dialog.Show(0));
		dialog.Dispose();
		// After Dispose the dialog no longer shows, so this prints False.
		Console.WriteLine("Dispose: Show(5) now " + dialog.Show(5));
		// This call makes its own dialog and shows it with command 5, so it is true whenever the
		// data exchange is non-zero.
		Console.WriteLine("CallTestPlatformShareDialog: " + UiUtils.CallTestPlatformShareDialog(pDataExchange, hParent));

		Console.WriteLine("SetTunnelSectionToLayEquipmentDlg: " + UiUtils.SetTunnelSectionToLayEquipmentDlg(pSection));
		Console.WriteLine("SetTunnelCrossRoomToLayEquipmentDlg: " + UiUtils.SetTunnelCrossRoomToLayEquipmentDlg(pCrossRoom));
		UiUtils.CloseAndDeleteLayEquipmentDlg();
		Console.WriteLine("CloseAndDeleteLayEquipmentDlg: done");

		// The third argument must be the handle of a live window, and hParent is one; the second
		// may be zero.
		Console.WriteLine("SetLayEquipmentsPipelineDlg: " + UiUtils.SetLayEquipmentsPipelineDlg(true, IntPtr.Zero, hParent));
		UiUtils.CloseAndDeleteWiringDlg();
		Console.WriteLine("CloseAndDeleteWiringDlg: done");

		UiUtils.CreateEquipmentConnectDialog(pDataExchange, true, IntPtr.Zero, hParent);
		Console.WriteLine("CreateEquipmentConnectDialog: done");
		UiUtils.CloseAndDeleteEquipmentConnectDlg();
		Console.WriteLine("CloseAndDeleteEquipmentConnectDlg: done");

		Console.WriteLine("IsChangeSelType: " + UiUtils.IsChangeSelType());
		UiUtils.LoadHbimTxs();
		Console.WriteLine("LoadHbimTxs: done");

		// The wrapper owns the enumerator and frees it on Dispose.
		PipeSystemEnumerator enumerator = new PipeSystemEnumerator(pEnumerator, true);
		SetPipeSystemEnumerator.SetPipeSystemEnumeratorPtr(enumerator.ToIntPtr());
		Console.WriteLine("SetPipeSystemEnumeratorPtr: " + enumerator.ToIntPtr());
		enumerator.Dispose();
		// Dispose clears the wrapper's pointer, so this prints zero.
		Console.WriteLine("Dispose: ToIntPtr now " + enumerator.ToIntPtr());

		// pEnumerator is left out here because the owning wrapper's Dispose passed it to
		// DeletePipeSystemEnumerator, which frees it; freeing it again would free it twice.
		Marshal.FreeHGlobal(pDataExchange);
		Marshal.FreeHGlobal(pCrossRoom);
		Marshal.FreeHGlobal(pSection);
		mainWindow.Dispose();
	}
}
