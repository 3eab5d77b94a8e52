#pragma warning disable 1591

namespace BelbeVia
{
	internal delegate void __Dial_LineOnEventHandler();
	internal delegate void __Dial_LineOffEventHandler();
	internal delegate void __Dial_LineErrorEventHandler(int Code, string pDescription);

	internal interface __Dial_Event
	{
		// Methods:
		void add_LineOn(__Dial_LineOnEventHandler pHandler);
		void remove_LineOn(__Dial_LineOnEventHandler pHandler);
		void add_LineOff(__Dial_LineOffEventHandler pHandler);
		void remove_LineOff(__Dial_LineOffEventHandler pHandler);
		void add_LineError(__Dial_LineErrorEventHandler pHandler);
		void remove_LineError(__Dial_LineErrorEventHandler pHandler);
	}
}
#pragma warning restore 1591
