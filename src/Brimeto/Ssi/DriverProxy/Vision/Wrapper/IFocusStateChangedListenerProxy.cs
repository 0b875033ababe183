using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using CaptureParameters;
namespace Brimeto.Ssi.DriverProxy.Vision.Wrapper
{
  /// <summary>
  /// Interface for camera focus state changes. IFocusStateChangedListenerProxy instance should be subscribed in real time when the listener
  /// is added to the camera.
  /// </summary>
  public class IFocusStateChangedListenerProxy : IDisposable {
    private HandleRef swigCPtr;
    protected bool swigCMemOwn;
    private GCHandle gch;

    internal IFocusStateChangedListenerProxy(IntPtr cPtr, bool cMemoryOwn) {
      swigCMemOwn = cMemoryOwn;
      swigCPtr = new HandleRef(this, cPtr);
    }

    internal static HandleRef GetCPtr(IFocusStateChangedListenerProxy obj) {
      return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    ~IFocusStateChangedListenerProxy() {
      Dispose();
    }

    /// <summary>
    /// Releases resources used by this object and its containing objects.
    /// </summary>
    public virtual void Dispose() {
      lock(this) {
        if (swigCPtr.Handle != IntPtr.Zero) {
          if (swigCMemOwn) {
            swigCMemOwn = false;
            // The table entry is removed and the GCHandle freed, only for owned listeners, before
            // the native listener is deleted, so a new listener at the freed address finds no entry.
            SwigReleaseGCHandle();
            Native.delete_IFocusStateChangedListenerProxy(swigCPtr);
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
      if (obj is IFocusStateChangedListenerProxy)
      {
        var other = (IFocusStateChangedListenerProxy)obj;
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
    /// Invoked when the camera focus state changes
    /// </summary>
    /// <param name="arg0">Event triggered by the camera</param>
    public virtual void focusStateChanged(FocusStateChangedEventProxy arg0) {
      // Calling the base method goes back into native code, which for a director object forwards
      // to the native implementation, not to a C# override.
      Native.IFocusStateChangedListenerProxy_focusStateChanged(swigCPtr, FocusStateChangedEventProxy.GetEventHandle(arg0));
      if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
    }

    public IFocusStateChangedListenerProxy() : this(Native.new_IFocusStateChangedListenerProxy(), true) {
      if (Native.NativeErrorState.Pending) throw Native.NativeErrorState.Retrieve();
      // Connects only after the native object exists and no error is pending, so the table is
      // keyed by a valid pointer.
      SwigDirectorConnect();
    }

    private void SwigDirectorConnect() {
      gch = GCHandle.Alloc(this);
      // The instance is registered only when a subclass overrides focusStateChanged; otherwise
      // the dispatcher drops its callbacks, as they find no table entry.
      if (SwigDerivedClassHasMethod("focusStateChanged", swigMethodTypes0)) {
        lock (swigSymbolTable) {
          swigSymbolTable.Add(swigCPtr.Handle, gch);
        }
      }
      // The shared static delegate stays reachable for the program's lifetime, so native code can
      // keep calling it after this instance is collected.
      Native.IFocusStateChangedListenerProxy_director_connect(swigCPtr, swigDelegate0);
    }

    private void SwigReleaseGCHandle() {
      lock (swigSymbolTable) {
        swigSymbolTable.Remove(swigCPtr.Handle);
      }
      if (gch.IsAllocated) gch.Free();
    }

    private bool SwigDerivedClassHasMethod(string methodName, Type[] methodTypes) {
      System.Reflection.MethodInfo methodInfo = null;
      System.Reflection.MethodInfo[] methods = this.GetType().GetMethods(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
      for(int i = 0; i < methods.Length; i++)
      {
        if(methods[i].Name == methodName)
        {
          System.Reflection.ParameterInfo[] parameters = methods[i].GetParameters();
          if (parameters != null && parameters.Length == methodTypes.Length)
          {
            bool allMatch = true;
            for (int j = 0; j < parameters.Length; j++) 
            {
              if (parameters[j].ParameterType != methodTypes[j])
              { 
                allMatch = false;
                break; 
              }
            }
            if (allMatch) 
            {
              methodInfo = methods[i];
              break;                
            }
          }
        }
      }

      // A match declared on a class derived from IFocusStateChangedListenerProxy counts as an
      // override; the check requires exactly one parameter of type FocusStateChangedEventProxy.
      return methodInfo != null && methodInfo.DeclaringType.IsSubclassOf(typeof(IFocusStateChangedListenerProxy));
    }

    // IFocusStateChangedListenerProxy::focusStateChanged
    public delegate void SwigDelegateIFocusStateChangedListenerProxy_0(IntPtr objPtr, IntPtr arg0);

    private static void SwigDirectorfocusStateChanged(IntPtr cPtr, IntPtr focusStateChangedEvent) {
      IFocusStateChangedListenerProxy listener;
      lock (swigSymbolTable) {
        // A pointer with no entry, that is a listener without an override or one already
        // disposed, is dropped.
        GCHandle handle;
        if (!swigSymbolTable.TryGetValue(cPtr, out handle)) return;
        listener = (IFocusStateChangedListenerProxy)handle.Target;
      }
      listener.focusStateChanged(new FocusStateChangedEventProxy(focusStateChangedEvent, false));
    }

    /// <summary>
    /// Kept in a static field so the garbage collector never moves or frees the delegate that
    /// native code holds.
    /// </summary>
    private static SwigDelegateIFocusStateChangedListenerProxy_0 swigDelegate0 = new SwigDelegateIFocusStateChangedListenerProxy_0(SwigDirectorfocusStateChanged);

    private static Type[] swigMethodTypes0 = new Type[] { typeof(FocusStateChangedEventProxy) };

    /// <summary>
    /// Maps native listener addresses to their managed wrappers; all access takes its lock because
    /// callbacks arrive on native threads.
    /// </summary>
    private static Dictionary<IntPtr, GCHandle> swigSymbolTable = new Dictionary<IntPtr, GCHandle>();


  }

}
