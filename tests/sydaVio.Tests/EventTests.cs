using System;
using System.Collections.Generic;
using sydaVio.EventSystem;
using sydaVio.EventSystem.Streams;
using sydaVio.Observer;
using sydaVio.Observer.Unity;
using UnityEngine;
using Xunit;

namespace sydaVio.Tests
{
    public class EventTests
    {
        public enum Kind
        {
            Scored,
            Missed
        }

        private sealed class Score : EObject
        {
        }

        private sealed class Hud : EMonoBehaviour
        {
        }

        [Fact]
        public void EventDispatcherReachesTypedAndGlobalListenersPastOneThatThrows()
        {
            var dispatcher = new EventDispatcher();
            var heard = new List<string>();
            // A throwing listener must not keep the others from hearing the event.
            EventCallback throwing = e => throw new InvalidOperationException();
            EventCallback typed = e => heard.Add("typed " + e.Type);
            dispatcher.AddGlobalListener(throwing);
            dispatcher.AddGlobalListener(e => heard.Add("global " + e.Type));
            dispatcher.AddEventListener(Kind.Scored, throwing);
            dispatcher.AddEventListener(Kind.Scored, typed);

            dispatcher.DispatchEvent(new BaseEvent(Kind.Scored, this));
            dispatcher.DispatchEvent(new BaseEvent(Kind.Missed, this));
            // Global listeners hear an event before typed ones; Missed, with no typed listener,
            // reaches only the global one.
            Assert.Equal(new[] { "global Scored", "typed Scored", "global Missed" }, heard);

            dispatcher.RemoveEventListener(Kind.Scored, typed);
            // A type keeps its listener entry until its last callback is removed.
            Assert.True(dispatcher.HasEventListener(Kind.Scored));
            dispatcher.RemoveEventListener(Kind.Scored, throwing);
            Assert.False(dispatcher.HasEventListener(Kind.Scored));

            // A listener may remove itself while the event is dispatched; the rest still hear it.
            EventCallback onceGlobal = null, onceTyped = null;
            onceGlobal = e => dispatcher.RemoveGlobalListener(onceGlobal);
            onceTyped = e => dispatcher.RemoveEventListener(Kind.Missed, onceTyped);
            dispatcher.AddGlobalListener(onceGlobal);
            dispatcher.AddEventListener(Kind.Missed, onceTyped);
            dispatcher.AddEventListener(Kind.Missed, typed);
            heard.Clear();
            dispatcher.DispatchEvent(new BaseEvent(Kind.Missed, this));
            // onceGlobal and onceTyped log nothing; the two entries show the remaining listeners
            // still ran.
            Assert.Equal(new[] { "global Missed", "typed Missed" }, heard);
        }

        [Fact]
        public void GameStreamHandsTheDataToItsListener()
        {
            object data = null;
            // GameStream is static, so this listener stays registered after the test ends.
            GameStream<Kind>.AddEventListener(Kind.Scored, e => data = ((StreamEvent)e).Data);

            GameStream<Kind>.DispatchEvent(Kind.Scored, 42);
            Assert.Equal(42, data);
        }

        [Fact]
        public void ObserversGetOneRespondPerListenerUntilRemoved()
        {
            var score = new Score();
            var hud = new GameObject().AddComponent<Hud>();
            var heard = new List<object>();
            object sentBack = null;
            ChangedEventHandler listener = (sender, e) =>
            {
                heard.Add(e.Data);
                // MethOut hands the sender back to the callback given to ERespond.
                e.MethOut(sender);
            };
            // Adding the same listener twice still gives one call per dispatch, as heard shows.
            score.AddEventListener(listener);
            score.AddEventListener(listener);
            hud.AddEventListener(listener);
            hud.AddEventListener(listener);

            score.DispatchEvent(new ERespond(o => sentBack = o, 1, Kind.Scored));
            Assert.Same(score, sentBack);
            hud.DispatchEvent(new ERespond(o => sentBack = o, 2, Kind.Missed));
            Assert.Same(hud, sentBack);
            Assert.Equal(new object[] { 1, 2 }, heard);

            // One remove takes the listener off entirely, though it was added twice.
            score.RemoveEventListener(listener);
            hud.RemoveEventListener(listener);
            score.DispatchEvent(new ERespond(Kind.Scored));
            hud.DispatchEvent(new ERespond(Kind.Missed));
            Assert.Equal(2, heard.Count);
        }
    }
}
