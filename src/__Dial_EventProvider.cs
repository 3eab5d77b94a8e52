/*
 * Connects managed handlers for LineOn, LineOff and LineError to a COM connection point. The point
 * is looked up lazily on the first add. Each added handler gets its own sink helper, advised
 * separately, whose cookie is kept for unadvising. All three events share one sink list, so the
 * connection point is released and the lookup reset only when the last sink of any kind is
 * removed. Every subscription change locks on the provider instance.
 */
#pragma warning disable 1591

namespace BelbeVia
{
	using System.Runtime.InteropServices.ComTypes;

	internal sealed partial class __Dial_EventProvider : __Dial_Event, System.IDisposable
	{
		private IConnectionPointContainer m_ConnectionPointContainer;
		/// <summary>
		/// Holds one sink per added handler across all three events. It is null before the first
		/// add and again after the last remove.
		/// </summary>
		private System.Collections.ArrayList m_aEventSinkHelpers;
		private IConnectionPoint m_ConnectionPoint;
		private void Init()
		{
			// Finds the connection point for the interface with this ID and starts an empty sink
			// list. It runs again after a full teardown.
			System.Guid g = new System.Guid(0x39719467, 0xFCC4, 0x11D2, 0x8D, 0x0E, 0x00, 0x40, 0x05, 0x37, 0x23, 0x44);
			m_ConnectionPointContainer.FindConnectionPoint(ref g, out m_ConnectionPoint);
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}

		public void add_LineOn(__Dial_LineOnEventHandler pHandler)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				// A null connection point means no add has happened yet or the last sink was
				// removed, so both it and the list are rebuilt here.
				if (m_ConnectionPoint == null)
				Init();
				__Dial_SinkHelper pSink = new __Dial_SinkHelper();
				// Advise fills the sink's cookie, which the remove methods and Finalize later pass
				// to Unadvise for this exact sink.
				m_ConnectionPoint.Advise(pSink, out pSink.m_dwCookie);
				pSink.m_LineOnDelegate = pHandler;
				m_aEventSinkHelpers.Add(pSink);
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}

		public void remove_LineOn(__Dial_LineOnEventHandler pHandler)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers != null)
				{
					// Only the first sink whose LineOn delegate equals the handler is removed. A
					// handler added twice has two sinks and needs two removes.
					int nSinkHelpers = m_aEventSinkHelpers.Count;
					for (int nIndex = 0; nIndex < nSinkHelpers; ++ nIndex)
					{
						__Dial_SinkHelper pSink = (__Dial_SinkHelper) m_aEventSinkHelpers[nIndex];
						if (pSink.m_LineOnDelegate != null && pSink.m_LineOnDelegate.Equals(pHandler))
						{
							m_aEventSinkHelpers.RemoveAt(nIndex);
							m_ConnectionPoint.Unadvise(pSink.m_dwCookie);
							// nSinkHelpers is the count before removal, so 1 means the list is now
							// empty. With two sinks, removing one keeps the connection point;
							// removing the second releases it and nulls both fields so the next
							// add calls Init.
							if (nSinkHelpers == 1)
							{
								System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							// Breaking right after RemoveAt stops the loop from indexing the
							// shortened list with the stale count.
							break;
						}
					}
				}
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}

		public void add_LineOff(__Dial_LineOffEventHandler pHandler)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
				Init();
				__Dial_SinkHelper pSink = new __Dial_SinkHelper();
				m_ConnectionPoint.Advise(pSink, out pSink.m_dwCookie);
				pSink.m_LineOffDelegate = pHandler;
				m_aEventSinkHelpers.Add(pSink);
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}

		public void remove_LineOff(__Dial_LineOffEventHandler pHandler)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers != null)
				{
					int nSinkHelpers = m_aEventSinkHelpers.Count;
					for (int nIndex = 0; nIndex < nSinkHelpers; ++ nIndex)
					{
						__Dial_SinkHelper pSink = (__Dial_SinkHelper) m_aEventSinkHelpers[nIndex];
						if (pSink.m_LineOffDelegate != null && pSink.m_LineOffDelegate.Equals(pHandler))
						{
							m_aEventSinkHelpers.RemoveAt(nIndex);
							m_ConnectionPoint.Unadvise(pSink.m_dwCookie);
							if (nSinkHelpers == 1)
							{
								System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}

		public void add_LineError(__Dial_LineErrorEventHandler pHandler)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint == null)
				Init();
				__Dial_SinkHelper pSink = new __Dial_SinkHelper();
				m_ConnectionPoint.Advise(pSink, out pSink.m_dwCookie);
				pSink.m_LineErrorDelegate = pHandler;
				m_aEventSinkHelpers.Add(pSink);
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}

		public void remove_LineError(__Dial_LineErrorEventHandler pHandler)
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				if (m_aEventSinkHelpers != null)
				{
					int nSinkHelpers = m_aEventSinkHelpers.Count;
					for (int nIndex = 0; nIndex < nSinkHelpers; ++ nIndex)
					{
						__Dial_SinkHelper pSink = (__Dial_SinkHelper) m_aEventSinkHelpers[nIndex];
						if (pSink.m_LineErrorDelegate != null && pSink.m_LineErrorDelegate.Equals(pHandler))
						{
							m_aEventSinkHelpers.RemoveAt(nIndex);
							m_ConnectionPoint.Unadvise(pSink.m_dwCookie);
							if (nSinkHelpers == 1)
							{
								System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
								m_ConnectionPoint = null;
								m_aEventSinkHelpers = null;
							}
							break;
						}
					}
				}
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}

		public __Dial_EventProvider(object pUnkCP)
		{
			m_ConnectionPointContainer = (IConnectionPointContainer) pUnkCP;
		}

		/// <summary>
		/// Unadvises each recorded sink and releases the connection point, swallowing any exception
		/// raised along the way.
		/// </summary>
		void Finalize()
		{
			System.Threading.Monitor.Enter(this);
			try
			{
				if (m_ConnectionPoint != null)
				{
					foreach (__Dial_SinkHelper pSink in m_aEventSinkHelpers)
						m_ConnectionPoint.Unadvise(pSink.m_dwCookie);
					System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
				}
			}
			catch (System.Exception)
			{
			}
			finally
			{
				System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Runs the Finalize teardown, then asks the GC not to finalize this object.
		/// </summary>
		public void Dispose()
		{
			Finalize();
			System.GC.SuppressFinalize(this);
		}
	}
}
#pragma warning restore 1591
