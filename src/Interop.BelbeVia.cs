/*
 * Declares managed views of a COM control so .NET code can create it, call its methods and receive
 * its three line events. Calls on DialClass have no managed bodies; the runtime forwards each one
 * to the COM object. Events flow the other way: the control calls the __Dial dispatch interface,
 * __Dial_SinkHelper implements it, and each callback forwards to the delegate stored in the
 * matching field. Handlers reach the class through the add_/remove_ method pairs.
 */
namespace BelbeVia
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	/// <summary>
	/// Members take the implicit values 0 through 4 in declaration order, so reordering them
	/// changes the numbers any caller compares against.
	/// </summary>
	[Guid("39719466-FCC4-11D2-8D0E-004005372344")]
	public enum Status
	{
		Ready,
		LineOn,
		LineOff,
		ErrOpen,
		ErrOnLine
	}

	/// <summary>
	/// Dual interface, so it can be called through its vtable or through IDispatch by the DispIds
	/// below; member order sets the vtable layout and must not change.
	/// </summary>
	[ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FHidden), Guid("39719465-FCC4-11D2-8D0E-004005372344")]
	public interface _Dial
	{
		/// <summary>
		/// -552 is the standard OLE dispatch ID for showing a control's About box.
		/// </summary>
		[DispId(-552)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void ShowAboutBox();
		[DispId(0x60030005)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void Cancel();
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(0x60030006)]
		void Dial();
	}

	/// <summary>
	/// Outgoing event interface called only through IDispatch, so DispIds 1 to 3, not method order,
	/// tie each incoming call to its method.
	/// </summary>
	[ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FHidden), Guid("39719467-FCC4-11D2-8D0E-004005372344"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface __Dial
	{
		/// <summary>
		/// PreserveSig keeps the signature as declared instead of rewriting it around an HRESULT
		/// return.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), PreserveSig, DispId(1)]
		void LineOn();
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2), PreserveSig]
		void LineOff();
		[PreserveSig, DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void LineError();
	}

	/// <summary>
	/// Creating this ComImport class activates the COM class by its Guid; the ComSourceInterfaces
	/// string names __Dial as the event interface, and the double null ends that list.
	/// </summary>
	[ComImport, TypeLibType(TypeLibTypeFlags.FControl), ClassInterface(ClassInterfaceType.None), Guid("53BC04CD-C03B-11D2-8D0E-004005372344"), ComSourceInterfaces("BelbeVia.__Dial\0\0")]
	public class DialClass : _Dial, Dial, __Dial_Event
	{
		[DispId(-552)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern void ShowAboutBox();
		
		[DispId(0x60030005)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern void Cancel();
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(0x60030006)]
		public virtual extern void Dial();
		/// <summary>
		/// Both arguments are optional and default to empty strings when the caller omits them.
		/// </summary>
		[DispId(7)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern bool Connect([In, Optional, DefaultParameterValue("")]  string pAddressee, [In, Optional, DefaultParameterValue("")]  string pUserData);
		[DispId(8)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern void Disconnect();
		[DispId(9)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern void ResetLine();
		/// <summary>
		/// Omitted arguments default to the loopback address and null, unlike the empty strings
		/// Connect uses.
		/// </summary>
		[DispId(11)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern void InitConnectivity([In, Optional, DefaultParameterValue("127.0.0.1")]  string pAddressee, [In, Optional, DefaultParameterValue(null)]  string pUserData);
		[DispId(13)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern void UnInitConnectivity();
		/// <summary>
		/// Exposed as a plain int rather than Status; no conversion between the two happens here.
		/// </summary>
		[DispId(10)]
		public virtual extern int ConnectivityStatus
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			get;
		}
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern void SetBearerCapability(int BearerCapability);
		[DispId(2)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern int GetBearerCapability();
		[DispId(3)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern void SetModeId(string rModeId);
		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern string GetModeId();
		[DispId(5)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern void SetLineType(int LineType);
		[DispId(6)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern int GetLineType();
		[DispId(12)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern object GetRejectInfo();
		/// <summary>
		/// Subscription methods for the three events, one add/remove pair per event, each typed
		/// with that event's delegate.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern void add_LineOn(__Dial_LineOnEventHandler pHandler);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern void remove_LineOn(__Dial_LineOnEventHandler pHandler);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern void add_LineOff(__Dial_LineOffEventHandler pHandler);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern void remove_LineOff(__Dial_LineOffEventHandler pHandler);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern void add_LineError(__Dial_LineErrorEventHandler pHandler);
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		public virtual extern void remove_LineError(__Dial_LineErrorEventHandler pHandler);
	}

	/// <summary>
	/// ComVisible(false) keeps these delegates out of any exported type library.
	/// </summary>
	[ComVisible(false)]
	public delegate void __Dial_LineErrorEventHandler();

	[ComVisible(false)]
	public delegate void __Dial_LineOffEventHandler();

	[ComVisible(false)]
	public delegate void __Dial_LineOnEventHandler();

	/// <summary>
	/// Receives the control's event calls by implementing __Dial; ClassInterface None exposes only
	/// that interface to COM.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FHidden), ClassInterface(ClassInterfaceType.None)]
	public sealed class __Dial_SinkHelper : __Dial
	{
		/// <summary>
		/// One delegate per event; a null field leaves that event unhandled.
		/// </summary>
		public __Dial_LineOnEventHandler m_LineOnDelegate;
		public __Dial_LineOffEventHandler m_LineOffDelegate;
		public __Dial_LineErrorEventHandler m_LineErrorDelegate;
		/// <summary>
		/// Public and zero after construction; nothing in this class changes it.
		/// </summary>
		public int m_dwCookie;

		public void LineOn()
		{
			// The null check lets the control fire LineOn with no handler attached without
			// throwing a NullReferenceException back into the COM caller.
			if(m_LineOnDelegate!=null){
				m_LineOnDelegate();
			}
		}

		public void LineOff()
		{
			if(m_LineOffDelegate!=null){
				m_LineOffDelegate();
			}
		}

		public void LineError()
		{
			if(m_LineErrorDelegate!=null){
				m_LineErrorDelegate();
			}
		}

		/// <summary>
		/// Internal, so only this assembly can create a sink; every delegate starts null, so events
		/// are dropped until a field is assigned.
		/// </summary>
		internal __Dial_SinkHelper()
		{
			m_dwCookie = 0;
			m_LineOnDelegate = null;
			m_LineOffDelegate = null;
			m_LineErrorDelegate = null;
		}
	}
}
