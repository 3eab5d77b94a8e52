/*
 * Checks that __Dial_EventProvider routes each event the control raises to the handlers added for
 * it, and that remove_ and Dispose detach them. xUnit builds a new class instance for each fact,
 * so every test gets its own control and provider.
 */
namespace BelbeVia.Tests
{
	using BelbeVia.Stubs;
	using Xunit;

	public class EventProviderTests
	{
		private readonly DialControl m_Control = new DialControl();
		private readonly __Dial_EventProvider m_Provider;

		public EventProviderTests()
		{
			// Initialising first makes Connect with a number succeed and raise LineOn, while an
			// empty number still fails and raises LineError.
			m_Control.InitConnectivity("127.0.0.1", null);
			m_Provider = new __Dial_EventProvider(m_Control);
		}

		[Fact]
		public void EachEventReachesOnlyItsHandler()
		{
			int nOn = 0, nOff = 0, nError = 0;
			m_Provider.add_LineOn(() => nOn++);
			m_Provider.add_LineOff(() => nOff++);
			m_Provider.add_LineError(() => nError++);

			Assert.True(m_Control.Connect("0301234567", ""));
			m_Control.Disconnect();
			Assert.False(m_Control.Connect("", ""));

			Assert.Equal((1, 1, 1), (nOn, nOff, nError));
		}

		[Fact]
		public void RemoveDetachesOnlyThatHandler()
		{
			int nFirst = 0, nSecond = 0;
			__Dial_LineOnEventHandler pFirst = () => nFirst++;
			m_Provider.add_LineOn(pFirst);
			m_Provider.add_LineOn(() => nSecond++);

			m_Provider.remove_LineOn(pFirst);
			// A new lambda is a different delegate from any that was added, even though it has the
			// same body.
			m_Provider.remove_LineOn(() => nFirst++);
			m_Control.Connect("0301234567", "");

			// One sink stays advised: the last remove_ releases the connection point, Windows COM only.
			Assert.Equal((0, 1), (nFirst, nSecond));
		}

		[Fact]
		public void DisposeUnadvisesEverySink()
		{
			int nCalls = 0;
			m_Provider.add_LineOn(() => nCalls++);
			m_Provider.add_LineError(() => nCalls++);

			m_Provider.Dispose();
			m_Control.Connect("0301234567", "");
			m_Control.Connect("", "");

			Assert.Equal(0, nCalls);
		}
	}
}
