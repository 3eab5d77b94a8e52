// Stand-in for the BelbeVia Dial ActiveX control, the COM server that DialClass wraps on Windows:
// Windows COM and the line device can't be had here, so this plain in-memory class plays the
// control's interfaces and its connection point for __Dial. No line is really dialled.

namespace BelbeVia.Stubs
{
	using System;
	using System.Collections.Generic;
	using System.Runtime.InteropServices.ComTypes;

	public class DialControl : _Dial, Dial, IConnectionPointContainer, IConnectionPoint
	{
		private readonly Dictionary<int, __Dial> m_Sinks = new Dictionary<int, __Dial>();
		private int m_nLastCookie;
		private string m_Address;
		private string m_LastNumber = "";
		private Status m_Status = Status.LineOff;
		private string m_RejectInfo = "";
		private int m_BearerCapability;
		private string m_ModeId = "";
		private int m_LineType;

		public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
		{
			// Any other interface id gives null here, whereas a COM connection point container
			// fails the call with CONNECT_E_NOCONNECTION.
			ppCP = riid == typeof(__Dial).GUID ? this : null;
		}

		public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum)
		{
			throw new NotImplementedException();
		}

		public void GetConnectionInterface(out Guid pIID)
		{
			pIID = typeof(__Dial).GUID;
		}

		public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC)
		{
			ppCPC = this;
		}

		public void Advise(object pUnkSink, out int pdwCookie)
		{
			pdwCookie = ++m_nLastCookie;
			// A sink that is not a __Dial throws InvalidCastException in this stub, whereas COM
			// Advise returns CONNECT_E_CANNOTCONNECT.
			m_Sinks.Add(pdwCookie, (__Dial) pUnkSink);
		}

		public void Unadvise(int dwCookie)
		{
			// An unknown cookie is silently ignored in this stub, whereas COM Unadvise returns
			// CONNECT_E_NOCONNECTION for it.
			m_Sinks.Remove(dwCookie);
		}

		public void EnumConnections(out IEnumConnections ppEnum)
		{
			throw new NotImplementedException();
		}

		private void Raise(Action<__Dial> pEvent)
		{
			foreach (__Dial pSink in new List<__Dial>(m_Sinks.Values))
				pEvent(pSink);
		}

		public void InitConnectivity(string pAddressee, string pUserData)
		{
			m_Address = pAddressee;
			m_Status = Status.Ready;
		}

		public void UnInitConnectivity()
		{
			m_Address = null;
			m_Status = Status.LineOff;
		}

		public bool Connect(string pAddressee, string pUserData)
		{
			m_LastNumber = pAddressee;
			if (m_Address == null || string.IsNullOrEmpty(pAddressee))
			{
				m_Status = m_Address == null ? Status.ErrOpen : Status.ErrOnLine;
				m_RejectInfo = m_Address == null ? "connectivity not initialised" : "no number to dial";
				Raise(pSink => pSink.LineError());
				return false;
			}
			m_Status = Status.LineOn;
			Raise(pSink => pSink.LineOn());
			return true;
		}

		public void Disconnect()
		{
			m_Status = Status.LineOff;
			Raise(pSink => pSink.LineOff());
		}

		public void ResetLine()
		{
			m_Status = m_Address == null ? Status.LineOff : Status.Ready;
			m_RejectInfo = "";
		}

		public void Dial()
		{
			Connect(m_LastNumber, "");
		}

		public void Cancel()
		{
			Disconnect();
		}

		public void ShowAboutBox()
		{
			Console.WriteLine("BelbeVia Dial stand-in control (stubs/DialControl.cs)");
		}

		public int ConnectivityStatus
		{
			get { return (int) m_Status; }
		}

		public void SetBearerCapability(int BearerCapability)
		{
			m_BearerCapability = BearerCapability;
		}

		public int GetBearerCapability()
		{
			return m_BearerCapability;
		}

		public void SetModeId(string rModeId)
		{
			m_ModeId = rModeId;
		}

		public string GetModeId()
		{
			return m_ModeId;
		}

		public void SetLineType(int LineType)
		{
			m_LineType = LineType;
		}

		public int GetLineType()
		{
			return m_LineType;
		}

		public object GetRejectInfo()
		{
			return m_RejectInfo;
		}
	}
}
