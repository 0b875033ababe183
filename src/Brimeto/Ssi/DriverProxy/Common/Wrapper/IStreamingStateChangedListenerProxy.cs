namespace Brimeto.Ssi.DriverProxy.Common.Wrapper {
  using System;
  using System.Runtime.InteropServices;

    /// <summary>
    /// Managed proxy for a native streaming state listener. Subclass it and override
    /// onStreamingStateChanged to receive native callbacks.
    /// </summary>
    public class IStreamingStateChangedListenerProxy : global::System.IDisposable {
      private HandleRef swigCPtr;
      protected bool swigCMemOwn;
      private GCHandle directorHandle;
      /// <summary>
      /// Held in a static field so the delegate whose function pointer native code keeps is never
      /// collected.
      /// </summary>
      private static SwigDelegateIStreamingStateChangedListenerProxy_0 swigDelegate0 = new SwigDelegateIStreamingStateChangedListenerProxy_0(SwigDirectorOnStreamingStateChanged);
      private static global::System.Type[] swigMethodTypes0 = new global::System.Type[] { typeof(StreamingStateProxy) };
      /// <summary>
      /// Maps each native listener address to its managed instance, for the static callback.
      /// </summary>
      private static global::System.Collections.Generic.Dictionary<global::System.IntPtr, GCHandle> directorTargets = new global::System.Collections.Generic.Dictionary<global::System.IntPtr, GCHandle>();

      public delegate void SwigDelegateIStreamingStateChangedListenerProxy_0(global::System.IntPtr cPtr, int state);

      public IStreamingStateChangedListenerProxy(global::System.IntPtr cPtr, bool cMemoryOwn) {
        this.swigCMemOwn = cMemoryOwn;
        this.swigCPtr = new HandleRef(this, cPtr);
      }

      public static HandleRef getCPtr(IStreamingStateChangedListenerProxy obj) {
        return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
      }

      ~IStreamingStateChangedListenerProxy() {
        Dispose();
      }

      public virtual void Dispose() {
        lock(this) {
          if(this.swigCPtr.Handle != global::System.IntPtr.Zero) {
            if (swigCMemOwn) {
              swigCMemOwn = false;
              // Must run before swigCPtr is zeroed and before the delete frees the native address:
              // the map entry is keyed by it.
              SwigDirectorDisconnect();
              global::CaptureParameters.Native.delete_IStreamingStateChangedListenerProxy(this.swigCPtr);
            }
            this.swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
          }
          global::System.GC.SuppressFinalize(this);
        }
      }

      public override bool Equals(object obj) {
        IStreamingStateChangedListenerProxy other = obj as IStreamingStateChangedListenerProxy;
        if (other == null) {
          return false;
        }
        return other.swigCPtr.Handle.ToInt64() == this.swigCPtr.Handle.ToInt64();
      }

      public override int GetHashCode() {
        return (int)this.swigCPtr.Handle.ToInt64();
      }

      public IStreamingStateChangedListenerProxy() : this(global::CaptureParameters.Native.new_IStreamingStateChangedListenerProxy(), true) {
        if (!global::CaptureParameters.Native.NativeErrorState.Pending) SwigDirectorConnect(); else throw global::CaptureParameters.Native.NativeErrorState.Retrieve();
      }

      public virtual void onStreamingStateChanged(StreamingStateProxy state) {
        global::CaptureParameters.Native.IStreamingStateChangedListenerProxy_onStreamingStateChanged(swigCPtr, (int)state);
        if (global::CaptureParameters.Native.NativeErrorState.Pending) throw global::CaptureParameters.Native.NativeErrorState.Retrieve();
      }

      private void SwigDirectorConnect() {
        this.directorHandle = GCHandle.Alloc(this);
        if (SwigMethodIsOverriden("onStreamingStateChanged", swigMethodTypes0)) {
          lock (directorTargets) {
            directorTargets.Add(this.swigCPtr.Handle, this.directorHandle);
          }
        }
        global::CaptureParameters.Native.IStreamingStateChangedListenerProxy_director_connect(swigCPtr, swigDelegate0);
      }

      private void SwigDirectorDisconnect() {
        lock (directorTargets) {
          directorTargets.Remove(this.swigCPtr.Handle);
        }
        // Freeing the handle lets a disposed listener be collected.
        if (this.directorHandle.IsAllocated) {
          this.directorHandle.Free();
        }
      }

      private bool SwigMethodIsOverriden(string methodName, Type[] methodTypes) {
        global::System.Reflection.MethodInfo methodInfo = null;
        global::System.Reflection.MethodInfo[] methods = GetType().GetMethods(global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance);
        foreach (global::System.Reflection.MethodInfo method in methods) {
          if (method.Name != methodName) {
            continue;
          }
          global::System.Reflection.ParameterInfo[] parameters = method.GetParameters();
          if (parameters != null && parameters.Length == methodTypes.Length) {
            bool methodDoesntMatchSignature = false;
            for (int j = 0; j < parameters.Length; j++) {
              if (parameters[j].ParameterType != methodTypes[j]) {
                methodDoesntMatchSignature = true;
                break;
              }
            }
            if (!methodDoesntMatchSignature) {
              methodInfo = method;
              break;
            }
          }
        }
        // The base declaration itself does not count as an override.
        return methodInfo != null && methodInfo.DeclaringType.IsSubclassOf(typeof(IStreamingStateChangedListenerProxy));
      }

      /// <summary>
      /// Called on a device thread. A listener that did not override the method, or that is
      /// already disposed, has no map entry and the call is dropped.
      /// </summary>
      private static void SwigDirectorOnStreamingStateChanged(global::System.IntPtr cPtr, int state) {
        IStreamingStateChangedListenerProxy listener;
        lock (directorTargets) {
          GCHandle target;
          if (!directorTargets.TryGetValue(cPtr, out target)) {
            return;
          }
          listener = (IStreamingStateChangedListenerProxy)target.Target;
        }
        listener.onStreamingStateChanged((StreamingStateProxy)state);
      }
    }
}
