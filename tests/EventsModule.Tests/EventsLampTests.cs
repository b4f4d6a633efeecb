/*
 * Checks that an item put on the events queue of the shared EventsModule view model sets its lamp
 * colours, and that ClearEventsModel turns them off again.
 */
using System.Threading;
using Xunit;

namespace EventsModule.Tests
{
    public class EventsLampTests
    {
        [Fact]
        public void TheEventsByteOfEachStreamItemLightsItsLamps()
        {
            var events = EventsModule.eventsViewModel;
            events.StartListeningEvents();

            // {system flags, events, trackpad flags}: Prox (bit 0), Trackpad (bit 2) and Swipe (bit 5).
            events.events_queue.Add(new byte[] { 0xFF, 0b0100101, 0xFF });
            // The item is handled once StartListeningEvents picks it up, so the test polls for up
            // to about ten seconds (1000 × 10 ms) until Swipe, the highest bit set, turns on.
            for (int wait = 0; wait < 1000 && events.SwipeColor != EventsViewModel.LampOn; wait++)
                Thread.Sleep(10);

            // Lamps in bit order: 0b0100101 has bits 0, 2 and 5 set, so Prox, Trackpad and Swipe
            // are on; the all-ones bytes around it light nothing.
            Assert.Equal(new[] { EventsViewModel.LampOn, EventsViewModel.LampOff, EventsViewModel.LampOn, EventsViewModel.LampOff, EventsViewModel.LampOff, EventsViewModel.LampOn, EventsViewModel.LampOff },
                new[] { events.ProxColor, events.TouchColor, events.TrackpadColor, events.ATIColor, events.TapColor, events.SwipeColor, events.LPColor });

            events.ClearEventsModel();
            Assert.Equal(EventsViewModel.LampOff, events.ProxColor);
            Assert.Equal(EventsViewModel.LampOff, events.SwipeColor);
        }
    }
}
