/*
 * Lists the add/remove pairs for the three line events of the __Dial source interface. The
 * ComEventInterface attribute names __Dial_EventProvider as the class that carries out these
 * subscriptions.
 */
#pragma warning disable 1591

namespace BelbeVia
{
	[System.Runtime.InteropServices.ComEventInterface(typeof(__Dial), typeof(__Dial_EventProvider))]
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
