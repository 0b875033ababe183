namespace Brimeto.Ssi.DriverProxy.Vision.Wrapper {

using System;
using System.Runtime.InteropServices;
using CaptureParameters;

/// <summary>
/// Image feature wrapper. It holds its own pointer to the derived type, while the base holds the
/// upcast pointer.
/// </summary>
public class ICameraFeatureImageProxy : ICameraFeatureProxy {
  private HandleRef swigCPtr;

  public ICameraFeatureImageProxy(IntPtr cPtr, bool cMemoryOwn) : base(Native.ICameraFeatureImageProxy_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public static HandleRef getCPtr(ICameraFeatureImageProxy obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ICameraFeatureImageProxy() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        // swigCMemOwn is shared with the base; clearing it here keeps base.Dispose from deleting
        // the same object again through the upcast pointer.
        if (swigCMemOwn) {
          swigCMemOwn = false;
          Native.delete_ICameraFeatureImageProxy(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public override bool Equals(object obj) {
    bool equal = false;
    if (obj is ICameraFeatureImageProxy) {
      equal = (this.swigCPtr.Handle == ((ICameraFeatureImageProxy) obj).swigCPtr.Handle);
    }

    return equal;
  }

  public override int GetHashCode() {
    return (int) this.swigCPtr.Handle.ToInt64();
  }

	/// <summary>
	/// The capture is borrowed: the feature keeps its last capture, so clone what you keep.
	/// </summary>
	public virtual ICaptureProxy captureImage() {
    IntPtr cPtr = Native.ICameraFeatureImageProxy_captureImage__SWIG_0(swigCPtr);
    ICaptureProxy ret = (cPtr == IntPtr.Zero) ? null : new ICaptureProxy(cPtr, false);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return ret;
  }

	public virtual ICaptureProxy captureImage(ICaptureParameterVector parameters) {
    IntPtr cPtr = Native.ICameraFeatureImageProxy_captureImage__SWIG_1(swigCPtr, ICaptureParameterVector.getCPtr(parameters));
    ICaptureProxy ret = (cPtr == IntPtr.Zero) ? null : new ICaptureProxy(cPtr, false);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return ret;
  }

}

}
