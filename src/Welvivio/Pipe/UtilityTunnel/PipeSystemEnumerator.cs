using System;

namespace Welvivio.Pipe.UtilityTunnel
{
    /// <summary>
    /// Pipe System 管件系统类内托管类包装
    /// </summary>
    public partial class PipeSystemEnumerator : IDisposable
    {
        // Pointer back to the wrapped CPipeSystemEnumerator object
        internal unsafe CPipeSystemEnumerator* m_pImp;

		/// <summary>
		/// Auto-delete flag for the wrapped unmanaged object
		/// </summary>
		internal bool m_bAutoDelete;

        // Constructs a new instance, but does not take ownership
        // (to be used only by the derived classes).
        protected unsafe PipeSystemEnumerator()
        {
            // The protected constructor leaves no wrapped object, so ToIntPtr returns IntPtr.Zero
            // until a derived class sets m_pImp.
            m_pImp = null;
            m_bAutoDelete = false;
        }

		/// <summary>
		/// 通过管件系统类的非托管指针构造
		/// </summary>
		/// <param name="unmanagedPointer">管件系统类的非托管指针</param>
		/// <param name="bAutoDelete"></param>
        public unsafe PipeSystemEnumerator(System.IntPtr unmanagedPointer, bool bAutoDelete)
        {
			// The pointer is stored without a check; IntPtr.Zero gives a wrapper whose m_pImp is
			// null.
			m_pImp = (CPipeSystemEnumerator*)unmanagedPointer.ToPointer();
            // With false, the wrapper does not own the native enumerator and the caller keeps
            // responsibility for its lifetime.
            m_bAutoDelete = bAutoDelete;
        }

		/// <summary>
		/// ToIntPtr
		/// </summary>
		/// <returns>管件系统类的非托管指针</returns>
        public IntPtr ToIntPtr()
        {
            unsafe
            {
                // Returns the stored pointer unchanged, so a wrapper round IntPtr.Zero hands back
                // IntPtr.Zero.
                return (IntPtr)m_pImp;
            }
        }

        /// <summary>
        /// Lets code in this assembly pass ownership to or from the wrapper after construction.
        /// </summary>
        internal void SetAutoDelete(bool bAutoDelete)
        {
            m_bAutoDelete = bAutoDelete;
        }

        /// <summary>
        /// 关闭管件系统枚举器，自动删除时释放非托管对象
        /// </summary>
        public unsafe void Close()
        {
            // Only an owned enumerator is deleted; an unowned one stays with its caller.
            if (m_bAutoDelete && m_pImp != null)
                NativeMethods.DeletePipeSystemEnumerator(m_pImp);
            m_pImp = null;
        }

        // Dispose(bool disposing) executes in two distinct scenarios.
        // If disposing equals true, the method has been called directly
        // or indirectly by a user's code. Managed and unmanaged resources
        // can be disposed.
        // If disposing equals false, the method has been called by the
        // runtime from inside the finalizer and you should not reference
        // other objects. Only unmanaged resources can be disposed.
        protected virtual void Dispose (bool disposing)
        {
            // Close runs only on an explicit Dispose; the finalizer path (disposing false) touches
            // nothing.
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
            // Dispose has already released everything, so the finalizer must not run as well.
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// 设置管件系统枚举器公共函数
    /// </summary>
    public static class SetPipeSystemEnumerator
    {
        /// <summary>
        /// 设置管件系统枚举器
        /// </summary>
        /// <param name="unmanagedPointer">管件系统枚举器非托管指针</param>
        public static unsafe void SetPipeSystemEnumeratorPtr(IntPtr unmanagedPointer)
        {
            // The pointer is passed through without a null check, so IntPtr.Zero reaches the
            // native setter as a null enumerator.
            NativeMethods.HySetPipeSystemEnumerator((CPipeSystemEnumerator*) unmanagedPointer.ToPointer());
        }
    }
}
