/*
 * Wraps a native object holding a camera's intrinsic calibration, its focal length in pixels and
 * its principal point X and Y. Each value is read through a native call followed by a check of the
 * native error state. Dispose and the finalizer share one path: the native object is deleted once,
 * only if owned, and the handle is then zeroed.
 */
using System;
using System.Runtime.InteropServices;
using CaptureParameters;

namespace Brimeto.ContractsProxy.Wrapper {
/// <summary>
/// Intrinsic calibration of a capture's camera.
/// </summary>
public class IIntrinsicImagePropertyProxy : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  /// <summary>
  /// With cMemoryOwn false, the native object belongs elsewhere and this wrapper never deletes it.
  /// </summary>
  public IIntrinsicImagePropertyProxy(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(IIntrinsicImagePropertyProxy obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~IIntrinsicImagePropertyProxy() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          Native.delete_IIntrinsicImagePropertyProxy(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public override bool Equals(System.Object obj) {
    if (!(obj is IIntrinsicImagePropertyProxy)) {
      return false;
    }
    return ((IIntrinsicImagePropertyProxy)obj).swigCPtr.Handle.ToInt64() == this.swigCPtr.Handle.ToInt64();
  }

  public override int GetHashCode() {
    return (int)swigCPtr.Handle.ToInt64();
  }

  /// <summary>
  /// Focal length in pixels.
  /// </summary>
  public virtual double getFocalLength() {
    double ret = Native.IIntrinsicImagePropertyProxy_getFocalLength(swigCPtr);
    // A pending error is retrieved and thrown, so the value read just before it is discarded.
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return ret;
  }

  public virtual double getPrincipalPointX() {
    double ret = Native.IIntrinsicImagePropertyProxy_getPrincipalPointX(swigCPtr);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return ret;
  }

  public virtual double getPrincipalPointY() {
    double ret = Native.IIntrinsicImagePropertyProxy_getPrincipalPointY(swigCPtr);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return ret;
  }

}

}
