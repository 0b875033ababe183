/*
 * Wraps a native image format object behind a pointer handle and forwards format-type queries,
 * cloning and JPEG lookup to CaptureParameters.Native calls. After every native call, a pending
 * NativeErrorState error is turned into a thrown exception. An ownership flag decides whether
 * Dispose, called directly or by the finalizer, deletes the native object.
 */
namespace Brimeto.Ssi.DriverProxy.Vision.Wrapper {
using System;
using System.Runtime.InteropServices;

public class IImageFormatProxy : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// True when this wrapper must delete the native object; Dispose clears it before deleting, so
  /// the delete happens at most once.
  /// </summary>
  protected bool swigCMemOwn;

  public IImageFormatProxy(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(IImageFormatProxy obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~IImageFormatProxy() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if(swigCMemOwn) {
          swigCMemOwn = false;
          global::CaptureParameters.Native.DeleteImageFormat(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public override bool Equals(object obj) {
    return (obj is IImageFormatProxy o) && swigCPtr.Handle == o.swigCPtr.Handle;
  }

  public override int GetHashCode() {
    // Casting truncates the 64-bit handle, so 0x100000010 hashes as 16; equal handles still give
    // equal hashes.
    return (int)swigCPtr.Handle.ToInt64();
  }

  public virtual ImageFormatTypeProxy getFormatType() {
    ImageFormatTypeProxy ret = (ImageFormatTypeProxy)global::CaptureParameters.Native.ImageFormatGetFormatType(swigCPtr);
    if (global::CaptureParameters.Native.NativeErrorState.Pending) throw global::CaptureParameters.Native.NativeErrorState.Retrieve();
    return ret;
  }

  public virtual IImageFormatProxy clone() {
    IntPtr cPtr = global::CaptureParameters.Native.ImageFormatClone(swigCPtr);
    // The copy is created as owning, so the caller must Dispose it or leave it to the finalizer,
    // which deletes the native clone.
    IImageFormatProxy ret = (cPtr == IntPtr.Zero) ? null : new IImageFormatProxy(cPtr, true);
    if (global::CaptureParameters.Native.NativeErrorState.Pending) throw global::CaptureParameters.Native.NativeErrorState.Retrieve();
    return ret;
  }

  public static IImageFormatJpegProxy getIImageFormatJpeg(IImageFormatProxy iObj) {
    IntPtr cPtr = global::CaptureParameters.Native.ImageFormatGetImageFormatJpeg(IImageFormatProxy.getCPtr(iObj));
    // The wrapper is created with ownership false, so disposing it does not delete the native
    // object. A null iObj is sent to the native call as a zero handle.
    IImageFormatJpegProxy ret = (cPtr == IntPtr.Zero) ? null : new IImageFormatJpegProxy(cPtr, false);
    if (global::CaptureParameters.Native.NativeErrorState.Pending) throw global::CaptureParameters.Native.NativeErrorState.Retrieve();
    return ret;
  }

}

}
