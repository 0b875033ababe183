/*
 * Wraps a native JPEG image format as a subtype of IImageFormatProxy, adding a quality getter and
 * setter. Both pass a double straight through to Native and throw any native error left pending.
 * The constructor hands the upcast pointer to the base and keeps the original for its own calls.
 * Dispose deletes the native object only when this wrapper owns it, then chains to base.Dispose.
 */
namespace Brimeto.Ssi.DriverProxy.Vision.Wrapper {
    using System;
    using System.Runtime.InteropServices;
    using CaptureParameters;

    public class IImageFormatJpegProxy : IImageFormatProxy {
        private HandleRef swigCPtr;

        public IImageFormatJpegProxy(IntPtr cPtr, bool cMemoryOwn) : base(Native.IImageFormatJpegProxy_SWIGUpcast(cPtr), cMemoryOwn) {
            swigCPtr = new HandleRef(this, cPtr);
        }

        public static HandleRef getCPtr(IImageFormatJpegProxy obj) {
            return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
        }

        ~IImageFormatJpegProxy() {
            Dispose();
        }

        public override void Dispose() {
            lock(this) {
                // The inherited ownership flag is cleared before the delete, so a later call or
                // the finalizer finds nothing left to delete.
                if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
                    swigCMemOwn = false;
                    Native.delete_IImageFormatJpegProxy(swigCPtr);
                }
                swigCPtr = new HandleRef(null, IntPtr.Zero);
                GC.SuppressFinalize(this);
                base.Dispose();
            }
        }

        public override bool Equals(object obj) {
            bool equal = false;
            if( obj is IImageFormatJpegProxy ) {
                IImageFormatJpegProxy p = (IImageFormatJpegProxy)obj;
                equal = (p.swigCPtr.Handle.ToInt64()==swigCPtr.Handle.ToInt64()) ;
            }
            return equal;
        }

        public override int GetHashCode() {
            return (int)swigCPtr.Handle.ToInt64();
        }

  public virtual double getQuality() {
    // The value comes back from native unchanged; no scaling or range check is applied here.
    double ret = Native.IImageFormatJpegProxy_getQuality(swigCPtr);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return ret;
  }

  public virtual void setQuality(double quality) {
    // No range is checked on this side. The value goes to native unchanged, and only a native
    // error recorded by that call raises an exception here.
    Native.IImageFormatJpegProxy_setQuality(swigCPtr, quality);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
  }
    }
}
