/*
 * Bridges a native communicator and a managed subclass in both directions. Managed calls go to
 * native code through the Native entry points, and each is followed by a check that throws any
 * pending native error. For calls the other way, the parameterless constructor creates the native
 * object and uses reflection to record which of the three virtual methods the subclass overrides.
 * It then registers the instance in a static address-to-handle map and hands three static
 * delegates to native code. A native callback finds the instance by address and forwards only to
 * overridden methods.
 */
namespace Brimeto.Ssi.DriverProxy.Common.Wrapper {
  using System;
  using System.Runtime.InteropServices;

    /// <summary>
    /// Managed proxy for the native communicator that carries the video datagrams. Subclass it and
    /// override connect, disconnect and pushMessage; hand received datagrams to the driver through
    /// messageReceived.
    /// </summary>
    public class ICommunicatorProxy : global::System.IDisposable {
      /// <summary>
      /// The native address, wrapped with this instance so the instance stays reachable during each
      /// native call. It is zeroed on dispose, after which Equals and GetHashCode work on zero.
      /// </summary>
      private HandleRef swigCPtr;
      /// <summary>
      /// True only when this wrapper created the native object or was told it owns it. Dispose
      /// deletes native memory only while this is set and clears it first, so a second Dispose or
      /// the finalizer cannot delete twice.
      /// </summary>
      protected bool swigCMemOwn;
      /// <summary>
      /// A normal handle from GCHandle.Alloc, which roots the instance until SwigDirectorDisconnect
      /// frees it.
      /// </summary>
      private GCHandle directorHandle;
      /// <summary>
      /// Which of connect, disconnect and pushMessage the managed subclass overrides; a callback for
      /// a method that is not overridden does nothing.
      /// </summary>
      private bool[] overridden = new bool[3];
      /// <summary>
      /// Held in static fields so the delegates whose function pointers native code keeps are never
      /// collected.
      /// </summary>
      private static SwigDelegateICommunicatorProxy_0 swigDelegate0 = new SwigDelegateICommunicatorProxy_0(SwigDirectorOnConnect);
      private static SwigDelegateICommunicatorProxy_1 swigDelegate1 = new SwigDelegateICommunicatorProxy_1(SwigDirectorOnDisconnect);
      private static SwigDelegateICommunicatorProxy_2 swigDelegate2 = new SwigDelegateICommunicatorProxy_2(SwigDirectorOnPushMessage);
      /// <summary>
      /// Parameter type lists used to find each method by signature: connect and disconnect take
      /// none, and pushMessage takes one byte array.
      /// </summary>
      private static global::System.Type[] swigMethodTypes0 = new global::System.Type[] { };
      private static global::System.Type[] swigMethodTypes1 = new global::System.Type[] { };
      private static global::System.Type[] swigMethodTypes2 = new global::System.Type[] { typeof(byte[]) };
      /// <summary>
      /// Maps each native communicator address to its managed instance, for the static callbacks.
      /// </summary>
      private static global::System.Collections.Generic.Dictionary<global::System.IntPtr, GCHandle> directorTargets = new global::System.Collections.Generic.Dictionary<global::System.IntPtr, GCHandle>();

      public delegate bool SwigDelegateICommunicatorProxy_0(global::System.IntPtr cPtr);
      public delegate bool SwigDelegateICommunicatorProxy_1(global::System.IntPtr cPtr);
      /// <summary>
      /// Native code passes a raw buffer pointer and its length instead of an array;
      /// SwigDirectorOnPushMessage copies the buffer into a managed array.
      /// </summary>
      public delegate void SwigDelegateICommunicatorProxy_2(global::System.IntPtr cPtr, global::System.IntPtr data, int length);

      public ICommunicatorProxy(global::System.IntPtr cPtr, bool cMemoryOwn) {
        this.swigCMemOwn = cMemoryOwn;
        this.swigCPtr = new HandleRef(this, cPtr);
      }

      public static HandleRef getCPtr(ICommunicatorProxy obj) {
        // A null wrapper yields a zero handle, so native code receives a null pointer.
        return (obj == null) ? new HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
      }

      ~ICommunicatorProxy() {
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
              global::CaptureParameters.Native.delete_ICommunicatorProxy(this.swigCPtr);
            }
            this.swigCPtr = new HandleRef(null, global::System.IntPtr.Zero);
          }
          global::System.GC.SuppressFinalize(this);
        }
      }

      public override bool Equals(object obj) {
        ICommunicatorProxy other = obj as ICommunicatorProxy;
        if (other == null) {
          return false;
        }
        // Identity is the native address. Two wrappers of the same native object are equal, and
        // all disposed wrappers (address zero) are equal to one another.
        return other.swigCPtr.Handle.ToInt64() == this.swigCPtr.Handle.ToInt64();
      }

      public override int GetHashCode() {
        // Keeps only the low 32 bits of the address; equal addresses still give equal hashes,
        // which matches Equals.
        return (int)this.swigCPtr.Handle.ToInt64();
      }

      public ICommunicatorProxy() : this(global::CaptureParameters.Native.new_ICommunicatorProxy(), true) {
        // Callbacks are connected only when native construction raised no error; otherwise the
        // pending error is thrown and nothing is registered.
        if (!global::CaptureParameters.Native.NativeErrorState.Pending) SwigDirectorConnect(); else throw global::CaptureParameters.Native.NativeErrorState.Retrieve();
      }

      public virtual bool connect() {
        bool ret = global::CaptureParameters.Native.ICommunicatorProxy_connect(swigCPtr);
        if (global::CaptureParameters.Native.NativeErrorState.Pending) throw global::CaptureParameters.Native.NativeErrorState.Retrieve();
        return ret;
      }

      public virtual bool disconnect() {
        bool ret = global::CaptureParameters.Native.ICommunicatorProxy_disconnect(swigCPtr);
        if (global::CaptureParameters.Native.NativeErrorState.Pending) throw global::CaptureParameters.Native.NativeErrorState.Retrieve();
        return ret;
      }

      public virtual void pushMessage(byte[] message) {
        // A null message is sent with length zero; otherwise the whole array length is sent.
        global::CaptureParameters.Native.ICommunicatorProxy_pushMessage(swigCPtr, message, (message == null) ? 0 : message.Length);
        if (global::CaptureParameters.Native.NativeErrorState.Pending) throw global::CaptureParameters.Native.NativeErrorState.Retrieve();
      }

      /// <summary>
      /// Hands the first length bytes of a received datagram to the driver, which copies them.
      /// </summary>
      public void messageReceived(byte[] message, int length) {
        global::CaptureParameters.Native.ICommunicatorProxy_messageReceived(swigCPtr, message, length);
        if (global::CaptureParameters.Native.NativeErrorState.Pending) throw global::CaptureParameters.Native.NativeErrorState.Retrieve();
      }

      private void SwigDirectorConnect() {
        this.directorHandle = GCHandle.Alloc(this);
        // Indexes 0, 1 and 2 must match the order of the three delegates passed to
        // director_connect and the index each static handler checks.
        overridden[0] = SwigMethodIsOverriden("connect", swigMethodTypes0);
        overridden[1] = SwigMethodIsOverriden("disconnect", swigMethodTypes1);
        overridden[2] = SwigMethodIsOverriden("pushMessage", swigMethodTypes2);
        // An instance with no overrides is never put in the map. Native callbacks for it then find
        // nothing and return false or do nothing.
        if (overridden[0] || overridden[1] || overridden[2]) {
          lock (directorTargets) {
            directorTargets.Add(this.swigCPtr.Handle, this.directorHandle);
          }
        }
        // The delegates are static and shared by all instances; native code tells instances apart
        // by the cPtr it passes back.
        global::CaptureParameters.Native.ICommunicatorProxy_director_connect(swigCPtr, swigDelegate0, swigDelegate1, swigDelegate2);
      }

      private void SwigDirectorDisconnect() {
        lock (directorTargets) {
          // Remove on a missing key returns false without throwing, so an instance that was never
          // registered is handled the same way.
          directorTargets.Remove(this.swigCPtr.Handle);
        }
        // Freeing the handle lets a disposed communicator be collected.
        if (this.directorHandle.IsAllocated) {
          this.directorHandle.Free();
        }
      }

      private bool SwigMethodIsOverriden(string methodName, Type[] methodTypes) {
        global::System.Reflection.MethodInfo methodInfo = null;
        // Searches the runtime type, so a method declared in a subclass is found. Matching is by
        // name, then by exact parameter types; for example, a pushMessage(string) overload is
        // skipped.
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
        return methodInfo != null && methodInfo.DeclaringType.IsSubclassOf(typeof(ICommunicatorProxy));
      }

      /// <summary>
      /// Returns null for any address not in the map, which covers unregistered, disposed and
      /// unknown instances. It takes the same lock as registration, so a lookup never sees the
      /// dictionary mid-update.
      /// </summary>
      private static ICommunicatorProxy SwigDirectorTarget(global::System.IntPtr cPtr) {
        lock (directorTargets) {
          GCHandle target;
          return directorTargets.TryGetValue(cPtr, out target) ? (ICommunicatorProxy)target.Target : null;
        }
      }

      private static bool SwigDirectorOnConnect(global::System.IntPtr cPtr) {
        ICommunicatorProxy communicator = SwigDirectorTarget(cPtr);
        // Because of short-circuit order, it returns false without calling connect when there is
        // no instance or connect is not overridden. The base method is therefore never reached
        // from here.
        return communicator != null && communicator.overridden[0] && communicator.connect();
      }

      private static bool SwigDirectorOnDisconnect(global::System.IntPtr cPtr) {
        ICommunicatorProxy communicator = SwigDirectorTarget(cPtr);
        return communicator != null && communicator.overridden[1] && communicator.disconnect();
      }

      /// <summary>
      /// The native buffer is only valid during the call, so it is copied into a managed array.
      /// </summary>
      private static void SwigDirectorOnPushMessage(global::System.IntPtr cPtr, global::System.IntPtr data, int length) {
        ICommunicatorProxy communicator = SwigDirectorTarget(cPtr);
        if (communicator == null || !communicator.overridden[2]) {
          return;
        }
        // A null pointer or a negative length yields an empty array. For example, length -1 gives
        // new byte[0] and no copy, while length 5 copies five bytes.
        byte[] message = new byte[(data == global::System.IntPtr.Zero || length < 0) ? 0 : length];
        if (message.Length > 0) {
          Marshal.Copy(data, message, 0, message.Length);
        }
        // An empty array is still delivered, so the override runs even for a zero-length datagram.
        communicator.pushMessage(message);
      }
    }
}
