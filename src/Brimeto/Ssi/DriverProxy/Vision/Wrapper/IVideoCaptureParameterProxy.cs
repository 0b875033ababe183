/*
 * Wraps one native video capture parameter. It keeps its own pointer and passes the upcast pointer
 * to ICaptureParameterProxy, so this class and its base each hold a handle. Disposal, whether
 * explicit or from the finalizer, deletes the native object only when this wrapper owns it, then
 * lets the base clean up. Equality and hashing use the native address.
 */
namespace Brimeto.Ssi.DriverProxy.Vision.Wrapper {
    using System;
    using System.Runtime.InteropServices;
    using Native = global::CaptureParameters.Native;
    
    public class IVideoCaptureParameterProxy : ICaptureParameterProxy {
        private HandleRef swigCPtr;

        /// <summary>
        /// The upcast pointer goes to the base, while swigCPtr keeps the pointer exactly as it was
        /// given.
        /// </summary>
        internal IVideoCaptureParameterProxy(global::System.IntPtr cPtr, bool cMemoryOwn) : 
                base(Native.IVideoCaptureParameterProxy_SWIGSmartPtrUpcast(cPtr), cMemoryOwn) {
            swigCPtr = new HandleRef(this, cPtr);
        }
        
        internal static HandleRef GetCPtr(IVideoCaptureParameterProxy obj) {
            return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
        }
        
        ~IVideoCaptureParameterProxy() {
            Dispose();
        }
        
        public  override void Dispose() {
            lock(this) {
                // A zero handle marks a finished Dispose, so repeated calls skip the native
                // delete.
                if(swigCPtr.Handle != global::System.IntPtr.Zero) {
                    if (swigCMemOwn) {
                        // Ownership is dropped before the delete, so base.Dispose sees a false
                        // flag.
                        swigCMemOwn = false;
                        Native.delete_IVideoCaptureParameterProxy(swigCPtr);
                    }
                    swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
                }
                global::System.GC.SuppressFinalize(this);
                base.Dispose();
            }
        }

        public override bool Equals(object obj) {
            IVideoCaptureParameterProxy o = obj as IVideoCaptureParameterProxy;
            // Only addresses are compared, so wrappers over the same native object, or two
            // disposed wrappers, are equal.
            if ((o == null) || (o.swigCPtr.Handle.ToInt64() != this.swigCPtr.Handle.ToInt64()))
                return false;
            return true;
        }
        
        public  override int GetHashCode() {
             // The truncating cast keeps the low 32 bits of the pointer.
             return (int)this.swigCPtr.Handle.ToInt64();
        }
    }
}
