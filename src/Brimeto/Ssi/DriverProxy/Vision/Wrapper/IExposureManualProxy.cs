using System;
using System.Runtime.InteropServices;
using CaptureParameters;
namespace Brimeto.Ssi.DriverProxy.Vision.Wrapper
{
  /// <summary>
  /// Exposure in manual mode
  /// </summary>
  public class IExposureManualProxy : IExposureProxy
  {
    private HandleRef swigCPtr;

    /// <summary>
    /// The manual wrapper keeps the derived pointer for its own calls while the base keeps the
    /// upcast one for getExposureType.
    /// </summary>
    internal IExposureManualProxy(IntPtr cPtr, bool cMemoryOwn) : base(Native.IExposureManualProxy_SWIGUpcast(cPtr), cMemoryOwn)
    {
      swigCPtr = new HandleRef(this, cPtr);
    }

    internal static HandleRef GetCPtr(IExposureManualProxy obj)
    {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    ~IExposureManualProxy()
    {
      Dispose();
    }

    /// <summary>
    /// Releases resources used by this object and its containing objects.
    /// </summary>
    public override void Dispose()
    {
      lock(this)
      {
        if(swigCPtr.Handle != IntPtr.Zero)
        {
          if(swigCMemOwn)
          {
            // Clearing ownership first makes the later base Dispose skip its delete, so the native
            // object is freed once, by the derived delete.
            swigCMemOwn = false;
            Native.delete_IExposureManualProxy(swigCPtr);
          }
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
        System.GC.SuppressFinalize(this);
        // Runs last so the base only clears its handle; calling it before the derived release
        // would leave this handle pointing at deleted memory.
        base.Dispose();
      }
    }

    /// <summary>
    /// Returns whether or not this object is equal to another object
    /// </summary>
    /// <param name="obj">The other object</param>
    /// <returns>True if this is the same object as the provided input, false otherwise.</returns>
    public override bool Equals(object obj)
    {
      bool equal = false;
      if (obj is IExposureManualProxy)
      {
        var other = (IExposureManualProxy)obj;
        // Compares native addresses, not references; after Dispose every instance holds zero and
        // compares equal.
        equal = other.swigCPtr.Handle.ToInt64() == swigCPtr.Handle.ToInt64();
      }
      return equal;
    }
     /// <summary>
     /// Returns the unique hash code for this object
     /// </summary>
     /// <returns>Hash code as an integer</returns>
    public override int GetHashCode()
    {
        return (int)swigCPtr.Handle.ToInt64();
    }


    /// <summary>
    /// Returns the minimum exposure time that the camera supports
    /// </summary>
    /// <returns>exposure time in milliseconds</returns>
    public virtual double getMinExposureMilliseconds() {
      // The pending error is checked after every native call; without it a failure would return
      // whatever value the native side left.
      double ret = Native.IExposureManualProxy_getMinExposureMilliseconds(swigCPtr);
      if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
      return ret;
    }

    /// <summary>
    /// Returns the maximum exposure time that the camera supports
    /// </summary>
    /// <returns>exposure time in milliseconds</returns>
    public virtual double getMaxExposureMilliseconds() {
      double ret = Native.IExposureManualProxy_getMaxExposureMilliseconds(swigCPtr);
      if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
      return ret;
    }

    /// <summary>
    /// Returns the exposure time
    /// </summary>
    /// <returns>Exposure time in milliseconds</returns>
    public virtual double getMilliseconds() {
      double ret = Native.IExposureManualProxy_getMilliseconds(swigCPtr);
      if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
      return ret;
    }

    /// <summary>
    /// Sets the exposure time in milliseconds
    /// </summary>
    /// <param name="milliseconds">exposure time in milliseconds</param>
    public virtual void setMilliseconds(double milliseconds) {
      // No range check happens here; a value outside the min and max is passed through and any
      // error comes back from the native side as an exception.
      Native.IExposureManualProxy_setMilliseconds(swigCPtr, milliseconds);
      if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    }

  }

}
