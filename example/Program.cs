/*
 * Reads commands from standard input until the input ends, drives one DialControl through both its
 * Dial and _Dial interfaces, and prints the status fields after each known command. Handlers
 * registered on a __Dial_EventProvider over the same control print LineOn, LineOff and LineError
 * as the control raises them.
 */
namespace BelbeVia.Example
{
	using System;
	using BelbeVia.Stubs;

	internal static class Program
	{
		private static void Main()
		{
			// On Windows the control is new DialClass(), and the runtime makes the
			// __Dial_EventProvider for its add_/remove_ calls; here both are done by hand.
			DialControl pControl = new DialControl();
			Dial pDial = pControl;
			_Dial pDialer = pControl;
			__Dial_EventProvider pEvents = new __Dial_EventProvider(pControl);
			// Kept in a variable so that the quiet command can hand remove_LineOff the same
			// delegate instance that was added.
			__Dial_LineOffEventHandler pLineOff = () => Console.WriteLine("event LineOff");
			pEvents.add_LineOn(() => Console.WriteLine("event LineOn"));
			pEvents.add_LineOff(pLineOff);
			pEvents.add_LineError(() => Console.WriteLine("event LineError: " + pDial.GetRejectInfo()));

			string sLine;
			while ((sLine = Console.ReadLine()) != null)
			{
				// The added space makes Split always give two parts: "init" becomes ["init", ""],
				// "connect 0301 x" becomes ["connect", "0301 x"], and an empty line gives an empty
				// command that falls to default.
				string[] aWords = (sLine.Trim() + " ").Split(' ', 2);
				string sArgument = aWords[1].Trim();
				switch (aWords[0])
				{
					case "init": pDial.InitConnectivity(); break;
					case "uninit": pDial.UnInitConnectivity(); break;
					case "connect": Console.WriteLine("Connect: " + pDial.Connect(sArgument)); break;
					case "disconnect": pDial.Disconnect(); break;
					case "reset": pDial.ResetLine(); break;
					case "dial": pDialer.Dial(); break;
					case "cancel": pDialer.Cancel(); break;
					case "about": pDialer.ShowAboutBox(); break;
					case "bearer": pDial.SetBearerCapability(int.Parse(sArgument)); break;
					case "mode": pDial.SetModeId(sArgument); break;
					case "linetype": pDial.SetLineType(int.Parse(sArgument)); break;
					case "quiet": pEvents.remove_LineOff(pLineOff); break;
					default: Console.WriteLine("unknown command: " + sLine); continue;
				}
				Console.WriteLine("status " + (Status) pDial.ConnectivityStatus + ", bearer " + pDial.GetBearerCapability()
					+ ", mode " + pDial.GetModeId() + ", line type " + pDial.GetLineType() + ", reject info " + pDial.GetRejectInfo());
			}
			pEvents.Dispose();
		}
	}
}
