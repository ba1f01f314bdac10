using System;
using System.Windows.Forms;

namespace TorreVio
{
	/// <summary>
	/// Raises the wrappers' events on the SDK thread. InvokeObject is the control that the SDK
	/// thread creates when it first reads it; BeginInvoke posts a call to that thread and returns at
	/// once.
	/// </summary>
	internal class Invoker
	{
		private static volatile Control s_invokeObject;

		public static Control InvokeObject
		{
			get
			{
				if (s_invokeObject == null)
				{
					Control invokeObject = new Control();
					_ = invokeObject.Handle;
					s_invokeObject = invokeObject;
				}
				return s_invokeObject;
			}
		}

		public static bool IsCreated
		{
			get { return s_invokeObject != null; }
		}

		/// <summary>
		/// Runs on the SDK thread as it stops, so that the next SDK thread creates its own control.
		/// </summary>
		public static void Release()
		{
			Control invokeObject = s_invokeObject;
			s_invokeObject = null;
			invokeObject.Dispose();
		}

		public IAsyncResult BeginInvoke(
			Delegate method,
			params object[] args)
		{
			return InvokeObject.BeginInvoke(method, args);
		}
	}
}
