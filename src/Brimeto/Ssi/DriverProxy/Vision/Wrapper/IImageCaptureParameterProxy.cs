/*
 * Wraps a native image capture parameter as a subtype of ICaptureParameterProxy. The derived
 * native pointer is kept here while the base holds the upcast one, and both are released through a
 * Dispose chain that ends in base.Dispose.
 */
namespace Brimeto.Ssi.DriverProxy.Vision.Wrapper {
    using System;
    using System.Runtime.InteropServices;
    using CaptureParameters;

    public class IImageCaptureParameterProxy : ICaptureParameterProxy {
        private HandleRef swigCPtr;

        /// <summary>
        /// The base is given the pointer converted by
        /// Native.IImageCaptureParameterProxy_SWIGUpcast, while this class stores cPtr unchanged
        /// for its own handle.
        /// </summary>
        internal IImageCaptureParameterProxy(IntPtr cPtr, bool cMemoryOwn) : base(Native.IImageCaptureParameterProxy_SWIGUpcast(cPtr), cMemoryOwn) {
            swigCPtr = new HandleRef(this, cPtr);
        }

        internal static HandleRef GetCPtr(IImageCaptureParameterProxy obj) {
            return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
        }

        ~IImageCaptureParameterProxy() {
            Dispose();
        }

        public override void Dispose() {
            lock(this) {
                // swigCMemOwn is the inherited flag; it is checked and cleared here before the
                // derived native delete runs.
                if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
                    swigCMemOwn = false;
                    Native.delete_IImageCaptureParameterProxy(swigCPtr);
                }
                swigCPtr = new HandleRef(null, IntPtr.Zero);
                GC.SuppressFinalize(this);
                // Runs after this object's handle is zeroed and swigCMemOwn is cleared, so the
                // base's cleanup sees the flag already false.
                base.Dispose();
            }
        }

        public override bool Equals(object obj) {
            bool equal = false;
            if( obj is IImageCaptureParameterProxy ) {
                IImageCaptureParameterProxy p = (IImageCaptureParameterProxy)obj;
                equal = (p.swigCPtr.Handle.ToInt64()==swigCPtr.Handle.ToInt64()) ;
            }
            return equal;
        }

        public override int GetHashCode() {
            return (int)swigCPtr.Handle.ToInt64();
        }

     }
}
