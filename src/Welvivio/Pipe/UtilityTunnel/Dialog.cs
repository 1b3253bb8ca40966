using System;

namespace Welvivio.Pipe.UtilityTunnel
{
    /// <summary>
    /// 对话框窗口托管类包装
    /// </summary>
    public partial class Dialog : IDisposable
    {
        // Pointer back to the wrapped CDialog object
        internal unsafe CDialog* m_pImp = null;

		/// <summary>
		/// 通过对话框窗口类的非托管指针构造
		/// </summary>
		/// <param name="unmanagedPointer">对话框类的非托管指针</param>
        public unsafe Dialog(System.IntPtr unmanagedPointer)
        {
			// No null check here; Show and Update test m_pImp themselves and do nothing when it is
			// null.
			m_pImp = (CDialog*)unmanagedPointer.ToPointer();
        }

		/// <summary>
		/// 显示对话框
		/// </summary>
		/// <param name="nCmdShow">ShowWindow中的int类型常量</param>
		/// <returns>显示窗口是否成功</returns>
		public unsafe bool Show(int nCmdShow)
		{
			// A wrapper round a null dialog, as CreateTestShareDialog can return, makes Show
			// return false.
			if (m_pImp != null)
			{
				// SW_HIDE
				if (nCmdShow == 0)
				{
					// Zero hides the window. Any other value, whatever the caller passed, is sent
					// as 5 (show) further down.
					if (NativeMethods.ShowWindow((CWnd*)m_pImp, 0) != 0)
						return true;
				}
				else
				{
					// Every non-zero nCmdShow is sent as 5, so variants such as minimise or
					// maximise are not passed through.
					if (NativeMethods.ShowWindow((CWnd*)m_pImp, 5) != 0)
						return true;
				}
			}
			// False covers both a null dialog and a zero result from ShowWindow.
			return false;
		}

		/// <summary>
        /// 更新对话框
        /// </summary>
        public unsafe void Update()
        {
            // Skipped silently when there is no wrapped dialog.
            if (m_pImp != null)
                NativeMethods.UpdateWindow((CWnd*)m_pImp);
        }

		/// <summary>
		/// 关闭对话框托管包装，不销毁非托管对话框
		/// </summary>
		public unsafe void Close()
		{
			// The wrapper does not own the native dialog, so it only lets go of it.
			m_pImp = null;
		}

        // Dispose(bool disposing) executes in two distinct scenarios.
        // If disposing equals true, the method has been called directly
        // or indirectly by a user's code. Managed and unmanaged resources
        // can be disposed.
        // If disposing equals false, the method has been called by the
        // runtime from inside the finalizer and you should not reference
        // other objects. Only unmanaged resources can be disposed.
		protected virtual void Dispose(bool disposing)
        {
            // Close runs only on explicit disposal, never from a finalizer.
            if(disposing)
            {
                // Dispose managed resources.
                Close();
            }
        }
        //Implement IDisposable.
        public void Dispose()
        {
            Dispose(true);
            // The finalizer is suppressed so cleanup does not run twice.
            GC.SuppressFinalize(this);
        }

    }
}
