/*
 * Wraps a native captured image as a subtype of ICaptureProxy. After construction or
 * getIImageCapture, callers read its size, format, time stamp and byte stream, and look up imaging
 * properties by type. Each getter forwards the derived handle to a Native function, then throws
 * any pending native error. Property and cast results are wrapped with ownership false. This
 * object's own native memory is released through Dispose, which then calls base.Dispose.
 */
namespace Brimeto.Ssi.DriverProxy.Vision.Wrapper {
    using System;
    using System.Runtime.InteropServices;
    using CaptureParameters;

    public class IImageCaptureProxy : ICaptureProxy {
        private HandleRef swigCPtr;

        /// <summary>
        /// The base keeps the upcast pointer from Native.IImageCaptureProxy_SWIGUpcast; the getters
        /// below use the unconverted cPtr held here.
        /// </summary>
        public IImageCaptureProxy(IntPtr cPtr, bool cMemoryOwn) : base(Native.IImageCaptureProxy_SWIGUpcast(cPtr), cMemoryOwn) {
            swigCPtr = new HandleRef(this, cPtr);
        }

        public static HandleRef getCPtr(IImageCaptureProxy obj) {
            return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
        }

        ~IImageCaptureProxy() {
            Dispose();
        }

        public override void Dispose() {
            lock(this) {
                // Deletes only when owned; the inherited flag is cleared first, so a repeated
                // Dispose or the later finalizer skips the delete.
                if(swigCPtr.Handle != IntPtr.Zero && swigCMemOwn) {
                    swigCMemOwn = false;
                    Native.delete_IImageCaptureProxy(swigCPtr);
                }
                swigCPtr = new HandleRef(null, IntPtr.Zero);
                GC.SuppressFinalize(this);
                // base.Dispose runs with this handle already zeroed and swigCMemOwn cleared.
                base.Dispose();
            }
        }

        public override bool Equals(object obj) {
            bool equal = false;
            if( obj is IImageCaptureProxy ) {
                IImageCaptureProxy p = (IImageCaptureProxy)obj;
                equal = (p.swigCPtr.Handle.ToInt64()==swigCPtr.Handle.ToInt64()) ;
            }
            return equal;
        }

        public override int GetHashCode() {
            return (int)swigCPtr.Handle.ToInt64();
        }

  public virtual int getStreamLength() {
    int ret = Native.IImageCaptureProxy_getStreamLength(swigCPtr);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return ret;
  }

  /// <summary>
  /// Copies the image bytes into buffer, which must hold getStreamLength() bytes; returns the count.
  /// </summary>
  public virtual int getStream(byte[] buffer) {
    // Only the array reaches the native call, with no separate length, so sizing it from
    // getStreamLength() beforehand is up to the caller.
    int ret = Native.IImageCaptureProxy_getStream(swigCPtr, buffer);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return ret;
  }

  public virtual uint getWidth() {
    uint ret = Native.IImageCaptureProxy_getWidth(swigCPtr);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return ret;
  }

  public virtual uint getHeight() {
    uint ret = Native.IImageCaptureProxy_getHeight(swigCPtr);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return ret;
  }

  public virtual ImageFormatTypeProxy getFormat() {
    int ret = Native.IImageCaptureProxy_getFormat(swigCPtr);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    // The native int is cast to ImageFormatTypeProxy without checking that it names a defined
    // member.
    return (ImageFormatTypeProxy)ret;
  }

  public virtual long getTimeStamp() {
    long ret = Native.IImageCaptureProxy_getTimeStamp(swigCPtr);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return ret;
  }

  public virtual bool hasProperty(ImagingPropertyTypeProxy type) {
    // The enum is passed to native as its int value; getProperty uses the same conversion.
    bool ret = Native.IImageCaptureProxy_hasProperty(swigCPtr, (int)type);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return ret;
  }

  public virtual IImagingPropertyProxy getProperty(ImagingPropertyTypeProxy type) {
    IntPtr cPtr = Native.IImageCaptureProxy_getProperty(swigCPtr, (int)type);
    // A zero pointer becomes null, so callers can check hasProperty first or test the result. A
    // non-zero result is wrapped with ownership false.
    IImagingPropertyProxy ret = (cPtr == IntPtr.Zero) ? null : new IImagingPropertyProxy(cPtr, false);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return ret;
  }

  /// <summary>
  /// Converts a general capture wrapper into the image wrapper. A null iObj becomes a zero handle
  /// through ICaptureProxy.getCPtr, a zero result becomes null, and any other result is wrapped
  /// with ownership false.
  /// </summary>
  public static IImageCaptureProxy getIImageCapture(ICaptureProxy iObj) {
    IntPtr cPtr = Native.IImageCaptureProxy_getIImageCapture(ICaptureProxy.getCPtr(iObj));
    IImageCaptureProxy ret = (cPtr == IntPtr.Zero) ? null : new IImageCaptureProxy(cPtr, false);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return ret;
  }
    }
}
