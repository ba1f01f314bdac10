/*
 * Query never answers inline: it posts the reply through the Invoker, so ResultFrameReceived fires
 * later on the thread that owns the Invoker's control. The counters always report an idle
 * requestor, and Dispose releases only the callback proxy made in the constructor.
 */
using System;

namespace TorreVio
{
	/// <summary>
	/// Asks the server for recorded images. The stand-in server holds no recorded frames, so each
	/// request is answered NotFound with no frame.
	/// </summary>
	internal class Requestor
		: IRequestor
	{
		public Requestor(
			Invoker invoker)
		{
			this.m_invoker = invoker;
			this.m_pCbProxy = new RequestorCbProxy(this);
		}

		[Obsolete("ResultReceived has been replaced by ResultFrameReceived")]
		public virtual event RequestResultHandler ResultReceived;

		public virtual event RequestResultFrameHandler ResultFrameReceived;

		public virtual uint OutstandingImageCount
		{
			get { return 0; }
		}

		public virtual bool IsBusy
		{
			get { return false; }
		}

		public virtual void Query(
			uint requestId,
			RequestParams @params)
		{
			// The trailing arguments bind in order to requestId, error and frame. The handler is
			// read when the posted call runs, so one attached just after Query returns still gets
			// the result.
			this.m_invoker.BeginInvoke((RequestResultFrameHandler)this.RaiseResultFrameReceivedGuiT_, requestId, AvgError.NotFound, null);
		}

		public void Dispose()
		{
			this.m_pCbProxy.Dispose();
		}

		private void RaiseResultFrameReceivedGuiT_(
			uint requestId,
			AvgError error,
			IFrame frame)
		{
			// Copying the delegate first means a handler removed between the null check and the
			// call cannot cause a null dereference.
			RequestResultFrameHandler handler = this.ResultFrameReceived;
			if (handler != null)
			{
				handler(requestId, error, frame);
			}
		}

		private readonly Invoker m_invoker;
		private readonly RequestorCbProxy m_pCbProxy;
	}
}
