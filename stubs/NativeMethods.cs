// Stand-in for the native side: the MFC/Win32 window calls, the platform's AcGe copy routines and
// the native tunnel dialog library, all Windows-only native code that cannot be had here.
// Windows are real Windows Forms windows and a CWnd* is the window's handle value. The dialog
// library's other dialogs are not rebuilt: each call keeps what it is handed in the fields below.
using System;
using System.Windows.Forms;

internal static unsafe class NativeMethods
{
	// What the dialog library's dialogs were last handed
	internal static IntPtr m_pEditCrossRoom;
	internal static IntPtr m_pEditParent;
	internal static IntPtr m_pLayEquipmentSection;
	internal static bool m_bWiringCadPlateform;
	internal static IntPtr m_pWiringParent;
	internal static IntPtr m_pWiringWnd;
	internal static IntPtr m_pConnectDataExchange;
	internal static bool m_bConnectEquipment;
	internal static IntPtr m_pConnectWnd;
	internal static IntPtr m_pConnectParent;
	internal static bool m_bChangeSelType;
	internal static bool m_bHbimTxsLoaded;
	internal static IntPtr m_pPipeSystemEnumerator;
	internal static IntPtr m_pDeletedPipeSystemEnumerator;

	internal static CWnd* FromHandle(HWND__* hWnd)
	{
		// An unknown handle stays unresolved.
		if (Control.FromHandle((IntPtr)hWnd) == null)
			return null;
		return (CWnd*)hWnd;
	}

	internal static int ShowWindow(CWnd* pWnd, int nCmdShow)
	{
		Control pControl = Control.FromHandle((IntPtr)pWnd);
		if (pControl == null)
			return 0;
		pControl.Visible = nCmdShow != 0;
		return 1;
	}

	internal static void UpdateWindow(CWnd* pWnd)
	{
		Control pControl = Control.FromHandle((IntPtr)pWnd);
		if (pControl != null)
			pControl.Update();
	}

	internal static void CopyVector3d(AcGeVector3d* pTarget, AcGeVector3d* pSource)
	{
		Buffer.MemoryCopy(pSource, pTarget, sizeof(AcGeVector3d), sizeof(AcGeVector3d));
	}

	internal static void CopyPoint3d(AcGePoint3d* pTarget, AcGePoint3d* pSource)
	{
		Buffer.MemoryCopy(pSource, pTarget, sizeof(AcGePoint3d), sizeof(AcGePoint3d));
	}

	internal static CDialog* CreateTestShareDialog(IDialogDataExchange* pDataExchange, CWnd* pParent)
	{
		if (pDataExchange == null)
			return null;
		// A hidden form, owned by the parent's form when there is one
		Form pDialog = new Form();
		Control pParentControl = Control.FromHandle((IntPtr)pParent);
		if (pParentControl != null)
			pDialog.Owner = pParentControl.FindForm();
		return (CDialog*)pDialog.Handle;
	}

	internal static bool CallTestPlatformShareDialog(IDialogDataExchange* pDataExchange, CWnd* pParent)
	{
		return ShowWindow((CWnd*)CreateTestShareDialog(pDataExchange, pParent), 5) != 0;
	}

	internal static bool EditTunnel(CTunnelCrossRoom* pCrossRoom, CWnd* pParent)
	{
		m_pEditCrossRoom = (IntPtr)pCrossRoom;
		m_pEditParent = (IntPtr)pParent;
		return true;
	}

	internal static bool SetLayEquipmentDlgSection(CTunnelSection* pSection)
	{
		m_pLayEquipmentSection = (IntPtr)pSection;
		return true;
	}

	internal static bool SetLayEquipmentDlgSection(CTunnelCrossRoom* pCrossRoom)
	{
		m_pLayEquipmentSection = (IntPtr)pCrossRoom;
		return true;
	}

	internal static void HyCloseAndDeleteLayEquipmentDlg()
	{
		m_pLayEquipmentSection = IntPtr.Zero;
	}

	internal static bool HySetLayEquipmentsPipelineDlg(bool bIsCadPlateform, CWnd* pParent, HWND__* hWnd)
	{
		m_bWiringCadPlateform = bIsCadPlateform;
		m_pWiringParent = (IntPtr)pParent;
		m_pWiringWnd = (IntPtr)hWnd;
		return true;
	}

	internal static void HyCloseAndDeleteWiringDlg()
	{
		m_bWiringCadPlateform = false;
		m_pWiringParent = IntPtr.Zero;
		m_pWiringWnd = IntPtr.Zero;
	}

	internal static void CreateEquipmentConnectDialog(IDialogDataExchange* pDataExchange, bool bIsConnectEquipment, HWND__* hWnd, CWnd* pParent)
	{
		m_pConnectDataExchange = (IntPtr)pDataExchange;
		m_bConnectEquipment = bIsConnectEquipment;
		m_pConnectWnd = (IntPtr)hWnd;
		m_pConnectParent = (IntPtr)pParent;
	}

	internal static void HyCloseAndDeleteEquipmentConnectDlg()
	{
		m_pConnectDataExchange = IntPtr.Zero;
		m_bConnectEquipment = false;
		m_pConnectWnd = IntPtr.Zero;
		m_pConnectParent = IntPtr.Zero;
	}

	internal static bool HyIsChangeSelType()
	{
		return m_bChangeSelType;
	}

	internal static void HyLoadHbimTxs()
	{
		m_bHbimTxsLoaded = true;
	}

	internal static void HySetPipeSystemEnumerator(CPipeSystemEnumerator* pEnumerator)
	{
		m_pPipeSystemEnumerator = (IntPtr)pEnumerator;
	}

	internal static void DeletePipeSystemEnumerator(CPipeSystemEnumerator* pEnumerator)
	{
		// The host allocates native objects with Marshal.AllocHGlobal.
		System.Runtime.InteropServices.Marshal.FreeHGlobal((IntPtr)pEnumerator);
		m_pDeletedPipeSystemEnumerator = (IntPtr)pEnumerator;
	}
}
