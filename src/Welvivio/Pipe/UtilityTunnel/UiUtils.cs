/*
 * Passes managed calls through to native tunnel dialogs, while CCivRevitAvoidSetting only carries
 * avoidance parameters as public fields. Each UiUtils method turns its IntPtr arguments into typed
 * native pointers and makes one native call. Where a parent handle is given, FromHandle maps it to
 * a CWnd, but only when the handle is non-zero. The CloseAndDelete methods and the other
 * argument-less methods take no pointer, so the dialog or data they act on is held on the native
 * side and not in this class.
 */
using System;
using System.Windows.Forms;

namespace Welvivio.Pipe.UtilityTunnel
{
    /// <summary>
    /// 避让设置参数
    /// </summary>
    public class CCivRevitAvoidSetting
    {
        /// <summary>
        /// Tunnel(0)/Tag(1)
        /// </summary>
        public int m_nIndex;

        /// <summary>
        /// 半径
        /// </summary>
        public double m_dRadius;

        /// <summary>
        /// 截面之间高度间距
        /// </summary>
        public double m_dClearDis;

        /// <summary>
        /// 截面左侧宽度
        /// </summary>
        public double m_dLeftDis;

        /// <summary>
        /// 截面右侧宽度
        /// </summary>
        public double m_dRightDis;

        /// <summary>
        /// 左上角半径
        /// </summary>
        public double m_dLeftTopRadius;

        /// <summary>
        /// 左下角半径
        /// </summary>
        public double m_dLeftBottomRadius;

        /// <summary>
        /// 左角度
        /// </summary>
        public double m_dLeftAngle;

        /// <summary>
        /// 右上角半径
        /// </summary>
        public double m_dRightTopRadius;

        /// <summary>
        /// 右下角半径
        /// </summary>
        public double m_dRightBottomRadius;

        /// <summary>
        /// 右角度
        /// </summary>
        public double m_dRightAngle;
    }

    /// <summary>
    /// Class with static members to various UI functions.
    /// </summary>
    public static class UiUtils
    {
        internal static System.Delegate[] m_superDlt = null;

        /// <summary>
        /// 编辑隧道交叉间
        /// </summary>
        /// <param name="crossRoomPointer">隧道交叉间的非托管指针</param>
        /// <param name="parentHandle">父窗口句柄</param>
        /// <returns>是否编辑成功</returns>
        public static unsafe bool EditTunnelCrossRoom(System.IntPtr crossRoomPointer, System.IntPtr parentHandle)
		{
			// A zero crossRoomPointer becomes a null pointer, so the check below returns false
			// before any native call.
			CTunnelCrossRoom* crossRoom = (CTunnelCrossRoom*)crossRoomPointer.ToPointer();
            if ( crossRoom == null )
                return false;

           // A zero parentHandle leaves parentWnd null, and the editor is then called with no
           // parent window.
           HWND__* parentHwnd = (HWND__*)parentHandle.ToPointer();
           CWnd* parentWnd = null;
            if (parentHwnd != null)
                parentWnd = NativeMethods.FromHandle(parentHwnd);

			// The native editor's result is returned unchanged.
			return NativeMethods.EditTunnel(crossRoom, parentWnd);
        }

		/// <summary>
		/// 调取平台界面模板公共文件窗口。判断是否调出此文件窗口
		/// </summary>
		/// <param name="dataExchangePointer">IDialogDataExchange</param>
		/// <param name="parentHandle">父窗口句柄</param>
		/// <returns>调取平台界面模板公共文件窗口是否成功</returns>
		public static unsafe bool CallTestPlatformShareDialog(System.IntPtr dataExchangePointer, System.IntPtr parentHandle)
		{
			// Unlike the cross-room and section methods, this one does not reject a null
			// data-exchange pointer; it is passed on as is.
			IDialogDataExchange* pDataExchange = (IDialogDataExchange*)dataExchangePointer.ToPointer();
			HWND__* parentHwnd = (HWND__*)parentHandle.ToPointer();
			CWnd* parentWnd = null;

			if (parentHwnd != null)
				parentWnd = NativeMethods.FromHandle(parentHwnd);

			// The if/else only restates the native result, so the method returns exactly what
			// CallTestPlatformShareDialog returns.
			if (!NativeMethods.CallTestPlatformShareDialog(pDataExchange, parentWnd))
			{
				return false;
			}
			else
				return true;
		}

		/// <summary>
        /// 创建平台界面模板公共文件窗口
        /// </summary>
        /// <param name="dataExchangePointer">IDialogDataExchange</param>
        /// <param name="parentHandle">父窗口句柄</param>
        /// <returns>调取平台界面模板公共文件窗口托管类</returns>
        public static unsafe Dialog CreateTestShareDialog(System.IntPtr dataExchangePointer, System.IntPtr parentHandle)
        {
            IDialogDataExchange* pDataExchange = (IDialogDataExchange*)dataExchangePointer.ToPointer();
            HWND__* parentHwnd = (HWND__*)parentHandle.ToPointer();
            CWnd* parentWnd = null;

            if (parentHwnd != null)
                parentWnd = NativeMethods.FromHandle(parentHwnd);

            // A Dialog is built even when the native call yields null; its Show then returns false
            // and Update does nothing, since both test the pointer.
            CDialog* dlg = NativeMethods.CreateTestShareDialog(pDataExchange, parentWnd);
            // The returned Dialog does not own the native window: its Close and Dispose only drop
            // the pointer and never destroy it.
            return new Dialog((IntPtr)dlg);
        }

		/// <summary>
		/// 调取电力电气器材配置界面文件
		/// </summary>
		/// <param name="pTunnelSection">Cs数据指针</param>
		/// <returns>调取电力电气器材配置界面文件是否成功</returns>
		public static unsafe bool SetTunnelSectionToLayEquipmentDlg(System.IntPtr pTunnelSection)
		{
			// A zero pTunnelSection gives false without reaching the native side.
			CTunnelSection* pSection = (CTunnelSection*)pTunnelSection.ToPointer();
			if (pSection == null)
				return false;

			// The section and cross-room variants both call SetLayEquipmentDlgSection, and
			// overload resolution on the pointer type picks which native entry runs.
			return NativeMethods.SetLayEquipmentDlgSection(pSection);
		}

		/// <summary>
		/// 调取电力电气器材配置界面文件
		/// </summary>
		/// <param name="crossRoomPointer">交叉间非托管指针</param>
		/// <returns>调取电力电气器材配置界面文件是否成功</returns>
		public static unsafe bool SetTunnelCrossRoomToLayEquipmentDlg(System.IntPtr crossRoomPointer)
		{
			CTunnelCrossRoom* crossRoom = (CTunnelCrossRoom*)crossRoomPointer.ToPointer();
			if (crossRoom == null)
				return false;

			return NativeMethods.SetLayEquipmentDlgSection(crossRoom);
		}

        /// <summary>
        /// 关闭电力电气器材配置界面文件
        /// </summary>
        public static void CloseAndDeleteLayEquipmentDlg()
        {
            // No argument is passed, so the dialog to close must already be tracked natively.
            NativeMethods.HyCloseAndDeleteLayEquipmentDlg();
        }

		/// <summary>
		/// 调取电力电气器材配置界面文件
		/// </summary>
		/// <param name="bIsCadPlateform">是否Cad平台</param>
		/// <param name="hWnd">显示窗口句柄</param>
		/// <param name="parentHandle">父窗口句柄</param>
		/// <returns>调取电力电气器材配置界面文件是否成功</returns>
		public static unsafe bool SetLayEquipmentsPipelineDlg(bool bIsCadPlateform, System.IntPtr hWnd, System.IntPtr parentHandle)
		{
			// hWnd is forwarded without a null check; only the parent handle is tested.
			HWND__* hwnd = (HWND__*)hWnd.ToPointer();
			HWND__* parentHwnd = (HWND__*)parentHandle.ToPointer();
			CWnd* parentWnd = null;
			if (parentHwnd != null)
				parentWnd = NativeMethods.FromHandle(parentHwnd);
			// Here a parent is required: a zero handle, or FromHandle yielding null, returns false
			// with no native call.
			if (parentWnd == null)
				return false;

			// The native call takes the parent before the target window, the reverse of
			// CreateEquipmentConnectDialog.
			if (!NativeMethods.HySetLayEquipmentsPipelineDlg(bIsCadPlateform, parentWnd, hwnd))
				return false;

			return true;
		}

        /// <summary>
        /// 关闭电力电气电缆走向配置界面文件
        /// </summary>
        public static void CloseAndDeleteWiringDlg()
        {
            NativeMethods.HyCloseAndDeleteWiringDlg();
        }

        /// <summary>
        /// 创建器材连通方式配置窗口
        /// </summary>
        /// <param name="dataExchangePointer">IDialogDataExchange</param>
        /// <param name="bIsConnectEquipment">true：器材连接；false：器盒器材连接</param>
        /// <param name="hWnd">器材连通方式选择窗口句柄</param>
        /// <param name="parentHandle">父窗口句柄</param>
        public static unsafe void CreateEquipmentConnectDialog(System.IntPtr dataExchangePointer, bool bIsConnectEquipment, System.IntPtr hWnd, System.IntPtr parentHandle)
        {
            // The parent is optional here, and with no return value a native failure is not
            // reported to the caller.
            HWND__* parentHwnd = (HWND__*)parentHandle.ToPointer();
            HWND__* hwnd = (HWND__*)hWnd.ToPointer();
            CWnd* parentWnd = null;

            if (parentHwnd != null)
                parentWnd = NativeMethods.FromHandle(parentHwnd);

            IDialogDataExchange* pDataExchange = (IDialogDataExchange*)dataExchangePointer.ToPointer();
            // The target window hwnd comes before parentWnd in this call.
            NativeMethods.CreateEquipmentConnectDialog(pDataExchange, bIsConnectEquipment, hwnd, parentWnd);
        }

        /// <summary>
        /// 关闭器材连接方式选择窗口
        /// </summary>
        public static void CloseAndDeleteEquipmentConnectDlg()
        {
            NativeMethods.HyCloseAndDeleteEquipmentConnectDlg();
        }

		/// <summary>
		/// 主平台窗口是否发生工作空间类型变化
		/// </summary>
		/// <returns>主平台窗口是否发生工作空间类型变化</returns>
		public static bool IsChangeSelType()
		{
			// Passes through the native result about a workspace type change.
			return NativeMethods.HyIsChangeSelType();
		}

		/// <summary>
		/// 加载当前项目电桥设备/电箱大样媒体库文件
		/// </summary>
		public static void LoadHbimTxs()
		{
            // No result is returned, so callers cannot tell whether the load succeeded.
            NativeMethods.HyLoadHbimTxs();
		}
    }
}
