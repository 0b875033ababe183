/*
 * Wraps a native frame decoder behind a handle. The constructor stores the native pointer and
 * whether this wrapper owns it. Each instance method passes swigCPtr to a Native function, then
 * throws any error the native side left pending. Dispose or the finalizer deletes an owned native
 * object at most once.
 */
namespace Brimeto.Ssi.DriverProxy.Vision.Wrapper {
    using System;
    using System.Runtime.InteropServices;
    using CaptureParameters;

    public class IFrameDecoderProxy : IDisposable {
        private HandleRef swigCPtr;
        protected bool swigCMemOwn;

        public IFrameDecoderProxy(IntPtr cPtr, bool cMemoryOwn) {
            swigCMemOwn = cMemoryOwn;
            // HandleRef ties the pointer to this wrapper, so the wrapper stays reachable and is
            // not finalized while a native call using the handle is running.
            swigCPtr = new HandleRef(this, cPtr);
        }

        public static HandleRef getCPtr(IFrameDecoderProxy obj) {
            // A null wrapper maps to a zero handle, so null can be passed to native calls as a
            // null pointer.
            return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
        }

        ~IFrameDecoderProxy() {
            Dispose();
        }

        public virtual void Dispose() {
            lock(this) {
                // Deletes only when this wrapper owns the native object. The flag is cleared first
                // and the handle zeroed afterwards, so a second Dispose, including the
                // finalizer's, does nothing.
                if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
                    swigCMemOwn = false;
                    Native.delete_IFrameDecoderProxy(swigCPtr);
                }
                swigCPtr = new HandleRef(null, IntPtr.Zero);
                GC.SuppressFinalize(this);
            }
        }

        public override bool Equals(object obj) {
            bool equal = false;
            if( obj is IFrameDecoderProxy ) {
                IFrameDecoderProxy p = (IFrameDecoderProxy)obj;
                // Two distinct wrappers are equal when they hold the same native address.
                // GetHashCode uses that same address cast to int, which keeps its low 32 bits.
                equal = (p.swigCPtr.Handle.ToInt64()==swigCPtr.Handle.ToInt64()) ;
            }
            return equal;
        }

        public override int GetHashCode() {
            return (int)swigCPtr.Handle.ToInt64();
        }

  
        public virtual FrameDecoderTypeProxy Type() {
    int ret = Native.IFrameDecoderProxy_Type(swigCPtr);
    // Every native call is followed by this check. An error recorded by the native side is thrown
    // as the exception Retrieve returns, and the result is discarded.
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    // The int is cast to the enum without a range check, so a value with no named member still
    // comes through.
    return (FrameDecoderTypeProxy)ret;
  }

  public virtual void InitDecoder(int width, int height) {
    Native.IFrameDecoderProxy_InitDecoder(swigCPtr, width, height);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
  }

  public virtual void CloseDecoder() {
    Native.IFrameDecoderProxy_CloseDecoder(swigCPtr);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
  }

  /// <summary>
  /// Decodes one encoded frame from source into destination and returns the number of bytes
  /// written.
  /// </summary>
  public virtual int DecodeFrame(byte[] source, byte[] destination) {
    // Each array goes with its length, or 0 when the array is null. For a 4096-byte source and a
    // null destination, the native call gets 4096 and 0.
    int ret = Native.IFrameDecoderProxy_DecodeFrame(swigCPtr, source, (source == null) ? 0 : source.Length, destination, (destination == null) ? 0 : destination.Length);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return ret;
  }
    }
}
