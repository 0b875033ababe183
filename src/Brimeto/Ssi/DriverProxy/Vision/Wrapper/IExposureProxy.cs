using System;
using System.Runtime.InteropServices;
using CaptureParameters;
namespace Brimeto.Ssi.DriverProxy.Vision.Wrapper
{
  /// <summary>
  /// Holds exposure properties for a given image
  /// </summary>
  public class IExposureProxy : IDisposable {
    private HandleRef swigCPtr;
    protected bool swigCMemOwn;

    /// <summary>
    /// When cMemoryOwn is false the native object belongs to someone else and Dispose only drops
    /// the handle.
    /// </summary>
    internal IExposureProxy(IntPtr cPtr, bool cMemoryOwn) {
      swigCMemOwn = cMemoryOwn;
      swigCPtr = new HandleRef(this, cPtr);
    }

    internal static HandleRef GetCPtr(IExposureProxy obj) {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    ~IExposureProxy() {
      Dispose();
    }

    /// <summary>
    /// Releases resources used by this object and its containing objects.
    /// </summary>
    public virtual void Dispose() {
      // Locking on the instance keeps an explicit Dispose and the finalizer from both deleting the
      // native object.
      lock(this) {
        if (swigCPtr.Handle != IntPtr.Zero) {
          if (swigCMemOwn) {
            swigCMemOwn = false;
            // The native delete is virtual on the native side when reached through a derived
            // wrapper only if the derived Dispose has not already freed it; ownership being false
            // prevents a repeat.
            Native.delete_IExposureProxy(swigCPtr);
          }
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
        GC.SuppressFinalize(this);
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
      if (obj is IExposureProxy)
      {
        var other = (IExposureProxy)obj;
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
    /// Returns the exposure type for this image
    /// See ExposureTypeProxy for available types
    /// </summary>
    /// <returns>Exposure type</returns>
    public virtual ExposureTypeProxy getExposureType() {
      // The native integer is cast without a range check, so an unknown value becomes an undefined
      // ExposureTypeProxy member rather than an error.
      ExposureTypeProxy ret = (ExposureTypeProxy)Native.IExposureProxy_getExposureType(swigCPtr);
      if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
      return ret;
    }

  }

}
