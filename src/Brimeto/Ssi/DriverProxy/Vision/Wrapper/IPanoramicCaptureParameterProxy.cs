/*
 * Wraps one native panoramic capture parameter in a managed object that holds two handles: its own
 * pointer in swigCPtr, and an upcast pointer passed to the ICaptureParameterProxy base. Dispose
 * can be called directly or run from the finalizer. It releases the native object only when this
 * wrapper owns it, then passes control to the base. Equality and hashing use the native address,
 * so two wrappers over the same native object compare equal.
 */
namespace Brimeto.Ssi.DriverProxy.Vision.Wrapper {
    using System;
    using System.Runtime.InteropServices;
    using Native = global::CaptureParameters.Native;
    
    public class IPanoramicCaptureParameterProxy : ICaptureParameterProxy {
        private HandleRef swigCPtr;

        /// <summary>
        /// The base receives the pointer returned by the upcast call, while this class keeps the
        /// pointer exactly as it was given.
        /// </summary>
        internal IPanoramicCaptureParameterProxy(global::System.IntPtr cPtr, bool cMemoryOwn) : 
                base(Native.IPanoramicCaptureParameterProxy_SWIGSmartPtrUpcast(cPtr), cMemoryOwn) {
            swigCPtr = new HandleRef(this, cPtr);
        }
        
        internal static HandleRef GetCPtr(IPanoramicCaptureParameterProxy obj) {
            return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
        }
        
        ~IPanoramicCaptureParameterProxy() {
            Dispose();
        }
        
        public  override void Dispose() {
            lock(this) {
                // A zero handle means Dispose has already run, so a second call skips the native
                // release.
                if(swigCPtr.Handle != global::System.IntPtr.Zero) {
                    if (swigCMemOwn) {
                        // The flag is cleared before the delete, so it is already false when
                        // base.Dispose runs.
                        swigCMemOwn = false;
                        Native.delete_IPanoramicCaptureParameterProxy(swigCPtr);
                    }
                    swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
                }
                global::System.GC.SuppressFinalize(this);
                base.Dispose();
            }
        }
        
        public  override bool Equals(object obj) {
             IPanoramicCaptureParameterProxy o = obj as IPanoramicCaptureParameterProxy;
            // Wrappers compare by address alone; two disposed wrappers both hold zero and
            // therefore compare equal.
            if ((o == null) || (o.swigCPtr.Handle.ToInt64() != this.swigCPtr.Handle.ToInt64()))
                return false;
            return true;
        }
        
        public  override int GetHashCode() {
             // The cast keeps only the low 32 bits of the address, so different pointers can share
             // a hash.
             return (int)this.swigCPtr.Handle.ToInt64();
        }
    }
}
