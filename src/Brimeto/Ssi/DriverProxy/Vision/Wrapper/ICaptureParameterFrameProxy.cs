/*
 * Wraps a native frame capture parameter derived from the panoramic capture parameter, letting
 * callers list frame types, create a frame of a given type, and read or set the current and
 * default frames. Results this wrapper owns, the frame-type vector and created frames, are freed
 * when disposed. The frames returned by getFrame and getDefaultFrame are borrowed and are not
 * freed. Every call ends with the native error check.
 */
namespace Brimeto.Ssi.DriverProxy.Vision.Wrapper {

using System;
using System.Runtime.InteropServices;
using CaptureParameters;

public class ICaptureParameterFrameProxy : IPanoramicCaptureParameterProxy {
  private global::System.Runtime.InteropServices.HandleRef swigCPtr;

  /// <summary>
  /// Native.ICaptureParameterFrameProxy_SWIGUpcast converts the pointer for the base class, while
  /// the unconverted pointer stays in swigCPtr for this class's own native calls.
  /// </summary>
  public ICaptureParameterFrameProxy(global::System.IntPtr cPtr, bool cMemoryOwn) : base(Native.ICaptureParameterFrameProxy_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  public static global::System.Runtime.InteropServices.HandleRef getCPtr(ICaptureParameterFrameProxy obj) {
    return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  ~ICaptureParameterFrameProxy() {
    Dispose();
  }

  public override void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != global::System.IntPtr.Zero) {
        // swigCMemOwn is inherited from the base and is cleared before base.Dispose runs, so when
        // the base runs, the flag no longer marks the object as owned.
        if (swigCMemOwn) {
          swigCMemOwn = false;
          Native.DELETE_ICaptureParameterFrameProxy(swigCPtr);
        }
        swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
      global::System.GC.SuppressFinalize(this);
      base.Dispose();
    }
  }

  public override bool Equals(object obj) {
    bool equal = false;
    if (obj is ICaptureParameterFrameProxy) {
      IntPtr cptrObj = ((ICaptureParameterFrameProxy)obj).swigCPtr.Handle;
      equal = (cptrObj.ToInt64() == swigCPtr.Handle.ToInt64());
    }
    return equal;
  }

  public override int GetHashCode() {
    return (int)swigCPtr.Handle.ToInt64();
  }

  public virtual FrameTypeVector listAllFrameTypes() {
    FrameTypeVector ret = new FrameTypeVector(Native.ICaptureParameterFrameProxy_listAllFrameTypes(swigCPtr), true);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return ret;
  }

  public virtual Brimeto.Ssi.DriverProxy.Common.Wrapper.IFrameProxy createFrame(Brimeto.Ssi.DriverProxy.Common.Wrapper.FrameTypeProxy frameType) {
    IntPtr cPtr = Native.ICaptureParameterFrameProxy_createFrame(swigCPtr, (int)frameType);
    // Built with ownership true: disposing or finalizing the returned frame deletes its native
    // object, unlike the frames from getFrame and getDefaultFrame.
    Brimeto.Ssi.DriverProxy.Common.Wrapper.IFrameProxy ret = (cPtr == global::System.IntPtr.Zero) ? null : new Brimeto.Ssi.DriverProxy.Common.Wrapper.IFrameProxy(cPtr, true);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return ret;
  }

  public virtual Brimeto.Ssi.DriverProxy.Common.Wrapper.IFrameProxy getFrame() {
    IntPtr cPtr = Native.ICaptureParameterFrameProxy_getFrame(swigCPtr);
    Brimeto.Ssi.DriverProxy.Common.Wrapper.IFrameProxy ret = (cPtr == global::System.IntPtr.Zero) ? null : new Brimeto.Ssi.DriverProxy.Common.Wrapper.IFrameProxy(cPtr, false);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return ret;
  }

  public virtual void setFrame(Brimeto.Ssi.DriverProxy.Common.Wrapper.IFrameProxy frame) {
    // getCPtr turns a null frame into a zero handle, which is what native code then receives.
    Native.ICaptureParameterFrameProxy_setFrame(swigCPtr, Brimeto.Ssi.DriverProxy.Common.Wrapper.IFrameProxy.getCPtr(frame));
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
  }

  public virtual Brimeto.Ssi.DriverProxy.Common.Wrapper.IFrameProxy getDefaultFrame() {
    IntPtr cPtr = Native.ICaptureParameterFrameProxy_getDefaultFrame(swigCPtr);
    Brimeto.Ssi.DriverProxy.Common.Wrapper.IFrameProxy ret = (cPtr == global::System.IntPtr.Zero) ? null : new Brimeto.Ssi.DriverProxy.Common.Wrapper.IFrameProxy(cPtr, false);
    if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    return ret;
  }

}

}
