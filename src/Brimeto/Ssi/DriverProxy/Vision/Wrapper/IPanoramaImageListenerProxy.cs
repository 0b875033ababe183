namespace Brimeto.Ssi.DriverProxy.Vision.Wrapper {
  using System;
  using System.Runtime.InteropServices;

    /// <summary>
    /// Managed proxy for a native panorama image listener. Subclass it and override
    /// onPanoramaUpdate to receive native callbacks.
    /// </summary>
    public class IPanoramaImageListenerProxy : global::System.IDisposable {
      private HandleRef swigCPtr;
      protected bool swigCMemOwn;
      private GCHandle directorHandle;
      /// <summary>
      /// Held in a static field so the delegate whose function pointer native code keeps is never
      /// collected.
      /// </summary>
      private static SwigDelegateIPanoramaImageListenerProxy_0 swigDelegate0 = new SwigDelegateIPanoramaImageListenerProxy_0(SwigDirectorOnPanoramaUpdate);
      private static global::System.Type[] swigMethodTypes0 = new global::System.Type[] { typeof(PanoramaUpdateEventProxy) };
      /// <summary>
      /// Maps each native listener address to its managed instance, for the static callback.
      /// </summary>
      private static global::System.Collections.Generic.Dictionary<global::System.IntPtr, GCHandle> directorTargets = new global::System.Collections.Generic.Dictionary<global::System.IntPtr, GCHandle>();

      public delegate void SwigDelegateIPanoramaImageListenerProxy_0(global::System.IntPtr cPtr, global::System.IntPtr panoramaUpdate);

      public IPanoramaImageListenerProxy(global::System.IntPtr cPtr, bool cMemoryOwn) {
        this.swigCMemOwn = cMemoryOwn;
        this.swigCPtr = new HandleRef(this, cPtr);
      }

      public static HandleRef getCPtr(IPanoramaImageListenerProxy obj) {
        return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
      }

      ~IPanoramaImageListenerProxy() {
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
              global::CaptureParameters.Native.delete_IPanoramaImageListenerProxy(this.swigCPtr);
            }
            this.swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
          }
          global::System.GC.SuppressFinalize(this);
        }
      }

      public override bool Equals(object obj) {
        IPanoramaImageListenerProxy other = obj as IPanoramaImageListenerProxy;
        if (other == null) {
          return false;
        }
        return other.swigCPtr.Handle.ToInt64() == this.swigCPtr.Handle.ToInt64();
      }

      public override int GetHashCode() {
        return (int)this.swigCPtr.Handle.ToInt64();
      }

      public IPanoramaImageListenerProxy() : this(global::CaptureParameters.Native.new_IPanoramaImageListenerProxy(), true) {
        if (!global::CaptureParameters.Native.NativeErrorState.Pending) SwigDirectorConnect(); else throw global::CaptureParameters.Native.NativeErrorState.Retrieve();
      }

      public virtual void onPanoramaUpdate(PanoramaUpdateEventProxy panoramaUpdate) {
        global::CaptureParameters.Native.IPanoramaImageListenerProxy_onPanoramaUpdate(swigCPtr, PanoramaUpdateEventProxy.getCPtr(panoramaUpdate));
        if (global::CaptureParameters.Native.NativeErrorState.Pending) throw global::CaptureParameters.Native.NativeErrorState.Retrieve();
      }

      private void SwigDirectorConnect() {
        this.directorHandle = GCHandle.Alloc(this);
        if (SwigMethodIsOverriden("onPanoramaUpdate", swigMethodTypes0)) {
          lock (directorTargets) {
            directorTargets.Add(this.swigCPtr.Handle, this.directorHandle);
          }
        }
        global::CaptureParameters.Native.IPanoramaImageListenerProxy_director_connect(swigCPtr, swigDelegate0);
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
        return methodInfo != null && methodInfo.DeclaringType.IsSubclassOf(typeof(IPanoramaImageListenerProxy));
      }

      /// <summary>
      /// Called on a device thread. A listener that did not override the method, or that is
      /// already disposed, has no map entry and the call is dropped.
      /// </summary>
      private static void SwigDirectorOnPanoramaUpdate(global::System.IntPtr cPtr, global::System.IntPtr panoramaUpdate) {
        IPanoramaImageListenerProxy listener;
        lock (directorTargets) {
          GCHandle target;
          if (!directorTargets.TryGetValue(cPtr, out target)) {
            return;
          }
          listener = (IPanoramaImageListenerProxy)target.Target;
        }
        // The event is borrowed for the duration of the callback.
        listener.onPanoramaUpdate(new PanoramaUpdateEventProxy(panoramaUpdate, false));
      }
    }
}
