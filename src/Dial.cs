#pragma warning disable 1591

namespace BelbeVia

{
	using System.Runtime.InteropServices;

	/// <summary>
	/// With InterfaceIsIDispatch, every member is invoked through IDispatch. Member order is
	/// irrelevant, but changing a DispId breaks the call.
	/// </summary>
	[ComImport, Guid("C0917103-DC2D-11D4-89CC-0060089F1D05"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
	public interface Dial
	{
		[DispId(7), TypeLibFunc(TypeLibFuncFlags.FHidden)]
		bool Connect([In, Optional, DefaultParameterValue("")]  string pAddressee, [In, Optional, DefaultParameterValue("")]  string pUserData);
		[DispId(8), TypeLibFunc(TypeLibFuncFlags.FHidden)]
		void Disconnect();
		[DispId(9), TypeLibFunc(TypeLibFuncFlags.FHidden)]
		void ResetLine();
		[DispId(11), TypeLibFunc(TypeLibFuncFlags.FHidden)]
		void InitConnectivity([In, Optional, DefaultParameterValue("127.0.0.1")]  string pAddressee, [In, Optional, DefaultParameterValue(null)]  string pUserData);
		[DispId(13), TypeLibFunc(TypeLibFuncFlags.FHidden)]
		void UnInitConnectivity();
		/// <summary>
		/// This is the only member not marked hidden in the type library.
		/// </summary>
		[DispId(10)]
        int ConnectivityStatus { get; }

		[DispId(1), TypeLibFunc(TypeLibFuncFlags.FHidden)]
		void SetBearerCapability(int BearerCapability);
		[DispId(2), TypeLibFunc(TypeLibFuncFlags.FHidden)]
		int GetBearerCapability();
		[DispId(3), TypeLibFunc(TypeLibFuncFlags.FHidden)]
		void SetModeId(string rModeId);
		[DispId(4), TypeLibFunc(TypeLibFuncFlags.FHidden)]
		string GetModeId();
		[DispId(5), TypeLibFunc(TypeLibFuncFlags.FHidden)]
		void SetLineType(int LineType);
		[DispId(6), TypeLibFunc(TypeLibFuncFlags.FHidden)]
		int GetLineType();
		[DispId(12), TypeLibFunc(TypeLibFuncFlags.FHidden)]
		object GetRejectInfo();
	}

}
#pragma warning restore 1591
