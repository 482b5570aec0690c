using System.Collections.Generic;
using sydaVio.Observer;
using sydaVio.StateMachine;
using sydaVio.StateMachine.TODO;
using Xunit;

namespace sydaVio.Tests
{
    public class StateMachineTests
    {
        private sealed class Door : AsmObj<List<string>, IBaseState>
        {
        }

        private abstract class DoorState : ABaseState<Door, DoorState, IBaseState>
        {
            protected DoorState(Door door) : base(door)
            {
            }

            public override void Enabled()
            {
                // Body records each state entered, so the test can check the order of transitions.
                StateOwner.Body.Add(GetType().Name);
            }

            public override void Enabled(Pack data)
            {
                StateOwner.Body.Add(GetType().Name + data.Parameters[0]);
            }

            public override void Disabled()
            {
            }

            public void Go<TState>()
            {
                GotoState<TState>();
            }

            public void Go(DoorState state, Pack data)
            {
                GotoState(state, data);
            }
        }

        private sealed class Open : DoorState
        {
            public Open(Door door) : base(door)
            {
            }
        }

        private sealed class Closed : DoorState
        {
            public Closed(Door door) : base(door)
            {
            }
        }

        private sealed class Locked : DoorState
        {
            public Locked(Door door) : base(door)
            {
            }
        }

        [Fact]
        public void GotoStateOfTypeGoesToAnAvailableStateAndStaysPutOtherwise()
        {
            var door = new Door { Body = new List<string>() };
            var open = new Open(door);
            var closed = new Closed(door);
            open.AvailableStates = new DoorState[] { closed };
            closed.AvailableStates = new DoorState[] { open };
            // Entering the first state runs Enabled, which logs Open.
            door.SetAsFirstState(open);

            open.Go<Closed>();
            Assert.Same(closed, door.CurrentState);
            Assert.Same(open, door.PreviousState);

            // Locked is not among Closed's available states: the call logs an error instead of
            // throwing, and the state stays.
            var error = ErrorLog.Of(() => closed.Go<Locked>());
            Assert.Same(closed, door.CurrentState);
            Assert.Contains("Exception in GotoState for state Closed", error);

            closed.Go(open, new Pack { Parameters = new object[] { "!" } });
            // The failed move adds nothing; the move with a Pack goes through Enabled(Pack),
            // appending its first parameter.
            Assert.Equal(new[] { "Open", "Closed", "Open!" }, door.Body);
        }
    }
}
