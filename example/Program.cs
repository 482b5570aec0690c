/*
 * Runs a small demo: queued commands are driven frame by frame through the Engine stub until
 * Commandor's transform has no children left, then a GameStream event is dispatched, and a Save is
 * written to a temp file and read back with BinarySerializer. The selective command's condition
 * closes over the same frame local that the loop advances, so it reads each frame's current
 * number. PauseAll is called on frame 2 and called again with false on frame 3, each time before
 * that frame's PlayFrame.
 */
using System;
using System.IO;
using sydaVio.Command;
using sydaVio.Command.Liniar;
using sydaVio.Command.Selective;
using sydaVio.Command.Util;
using sydaVio.EventSystem.Streams;
using sydaVio.Utils.Serializations;
using UnityEngine;

namespace sydaVio.Example
{
    internal enum GameEvent
    {
        LevelDone
    }

    [Serializable]
    public class Save
    {
        public string Player;
        public int Level;
    }

    // Prints its text each time it runs and ends after the given number of runs.
    internal sealed class PrintCommand : ABaseCommand
    {
        private readonly string _text;
        private int _runs;

        public PrintCommand(string text, int runs = 1)
        {
            _text = text;
            _runs = runs;
        }

        public override bool Execute()
        {
            Console.WriteLine(_text);
            // Decrements before comparing, so a runs value of 2 gives false and then true, and a
            // value of 0 or less ends on the first call.
            return --_runs <= 0;
        }
    }

    // Plays the engine's part: frames of the UnityEngine stand-in drive the command managers.
    internal static class Program
    {
        private static void Main()
        {
            var frame = 0;
            var linear = new LiniarCommandManager<HelperExecutionRunner>("Liniar", true);
            linear.Add(new PrintCommand("linear: walk to the door"));
            linear.Add(new PrintCommand("linear: open the door (two runs)", 2));
            linear.Add(new PrintCommand("linear: step through"));

            var selective = new SelectiveCommandManager<HelperExecutionRunner>("Selective", true);
            selective.Add(new SelectiveCommand { ConditionToExecute = () => frame >= 3, CommandAction = () => Console.WriteLine("selective: frame 3 or later, once"), ExecutionType = SelectiveCommandExecutionType.SingleRun });

            // The loop has no frame limit and ends only when Commandor's transform has no
            // children.
            for (frame = 1; Commandor.Instance.transform.childCount > 0; frame++)
            {
                Console.WriteLine("frame " + frame);
                if (frame == 2)
                {
                    Commandor.Instance.PauseAll();
                    Console.WriteLine("Commandor: all paused for this frame");
                }
                if (frame == 3)
                    Commandor.Instance.PauseAll(false);
                Engine.PlayFrame();
            }
            Console.WriteLine("both managers released themselves when empty");

            GameStream<GameEvent>.AddEventListener(GameEvent.LevelDone, e => Console.WriteLine("event: level done, score " + ((StreamEvent)e).Data));
            GameStream<GameEvent>.DispatchEvent(GameEvent.LevelDone, 120);

            var file = Path.Combine(Path.GetTempPath(), "sydaVio-example.sav");
            BinarySerializer.Serialize(new Save { Player = "Ann", Level = 2 }, file);
            var result = BinarySerializer.Deserialize(file);
            // The cast holds because the file was written from a Save just above.
            var save = (Save)result.Data;
            Console.WriteLine("save: " + result.Type + ", " + save.Player + " at level " + save.Level);
        }
    }
}
