using System;
using System.Runtime.InteropServices;
using CaptureParameters;
namespace Brimeto.Ssi.DriverProxy.Vision.Wrapper
{
  /// <summary>
  /// Exposure in automatic mode
  /// </summary>
  public class IExposureAutomaticProxy : IExposureProxy
  {
    private HandleRef swigCPtr;

    /// <summary>
    /// The native pointer is upcast before the base stores it, so base and derived each keep their
    /// own handle to the same native object.
    /// </summary>
    internal IExposureAutomaticProxy(IntPtr cPtr, bool cMemoryOwn) : base(Native.IExposureAutomaticProxy_SWIGUpcast(cPtr), cMemoryOwn)
    {
      swigCPtr = new HandleRef(this, cPtr);
    }

    internal static HandleRef GetCPtr(IExposureAutomaticProxy obj)
    {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    ~IExposureAutomaticProxy()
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
        // A zero handle marks an already-disposed object, so repeated Dispose calls and the
        // finalizer after an explicit Dispose do nothing here.
        if(swigCPtr.Handle != IntPtr.Zero)
        {
          if(swigCMemOwn)
          {
            // Ownership is cleared before the native delete so a second pass can never free the
            // same native object twice.
            swigCMemOwn = false;
            Native.delete_IExposureAutomaticProxy(swigCPtr);
          }
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
        System.GC.SuppressFinalize(this);
        // The base runs after this class has released its handle; the base then sees swigCMemOwn
        // false and skips its own delete.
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
      if (obj is IExposureAutomaticProxy)
      {
        var other = (IExposureAutomaticProxy)obj;
        // Equality compares native addresses, so two wrappers around one native object are equal
        // and any two disposed wrappers (both zero) are equal too.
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
        // On 64-bit the address is truncated to its low 32 bits, so distinct objects may share a
        // hash code.
        return (int)swigCPtr.Handle.ToInt64();
    }


  }

}
