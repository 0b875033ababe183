/*
 * Wraps a native object holding two radial distortion coefficients, K1 and K2, and reads each
 * through a native call that throws any error the call left pending. Dispose deletes the native
 * object only when this wrapper owns it, then zeroes the handle, so later disposal, including the
 * finalizer's, does nothing.
 */
using System;
using System.Runtime.InteropServices;
using CaptureParameters;

namespace Brimeto.ContractsProxy.Wrapper {
/// <summary>
/// Radial distortion coefficients of a capture's camera.
/// </summary>
public class IIntrinsicDistortionImagePropertyProxy : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  public IIntrinsicDistortionImagePropertyProxy(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Returns a zero handle for a null wrapper instead of throwing.
  /// </summary>
  public static HandleRef getCPtr(IIntrinsicDistortionImagePropertyProxy obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~IIntrinsicDistortionImagePropertyProxy() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        // The flag is cleared before the delete call, so even if that call throws, a retry cannot
        // delete the object twice.
        if (swigCMemOwn) {
          swigCMemOwn = false;
          Native.delete_IIntrinsicDistortionImagePropertyProxy(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public override bool Equals(System.Object obj) {
    if (!(obj is IIntrinsicDistortionImagePropertyProxy)) {
      return false;
    }
    return ((IIntrinsicDistortionImagePropertyProxy)obj).swigCPtr.Handle.ToInt64() == this.swigCPtr.Handle.ToInt64();
  }

  public override int GetHashCode() {
    return (int)swigCPtr.Handle.ToInt64();
  }

  public virtual double getK1() {
    double ret = Native.IIntrinsicDistortionImagePropertyProxy_getK1(swigCPtr);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return ret;
  }

  public virtual double getK2() {
    double ret = Native.IIntrinsicDistortionImagePropertyProxy_getK2(swigCPtr);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return ret;
  }

}

}
