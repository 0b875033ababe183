/*
 * Wraps a native camera-specification object behind a handle and reads its focal length and pixel
 * size through native calls. Each getter checks the native error state after its call and throws
 * any pending error instead of returning the value. Dispose deletes the native object only when
 * this wrapper owns it, then zeroes the handle, so later calls, including the finalizer's, do
 * nothing further.
 */
using System;
using System.Runtime.InteropServices;
using CaptureParameters;

namespace Brimeto.ContractsProxy.Wrapper {
/// <summary>
/// Camera specifications of a capture.
/// </summary>
public class ICameraPropertyProxy : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  public ICameraPropertyProxy(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(ICameraPropertyProxy obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ICameraPropertyProxy() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          Native.delete_ICameraPropertyProxy(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public override bool Equals(System.Object obj) {
    if (!(obj is ICameraPropertyProxy)) {
      return false;
    }
    // Two wrappers are equal when they hold the same native address, whatever their ownership;
    // after Dispose every wrapper holds zero, so disposed wrappers compare equal.
    return ((ICameraPropertyProxy)obj).swigCPtr.Handle.ToInt64() == this.swigCPtr.Handle.ToInt64();
  }

  public override int GetHashCode() {
    return (int)swigCPtr.Handle.ToInt64();
  }

  /// <summary>
  /// Focal length in millimetres.
  /// </summary>
  public virtual double getFocalLength() {
    double ret = Native.ICameraPropertyProxy_getFocalLength(swigCPtr);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return ret;
  }

  /// <summary>
  /// Pixel size in micrometres.
  /// </summary>
  public virtual double getPixelSize() {
    double ret = Native.ICameraPropertyProxy_getPixelSize(swigCPtr);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return ret;
  }

}

}
