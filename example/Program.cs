using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace SDKMerge.Example
{
    /// <summary>
    /// Does the Unity host's part for the test screen: makes its scene object, then takes one
    /// button a line from standard input ("SignIn", "SetSandbox true", "key A") and prints what
    /// the button added to the screen's log.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            var demo = new GameObject("TestDemo").AddComponent<TestDemo.TestDemo>();
            demo.logText = new Text { text = "" };
            demo.scrollbar = new Scrollbar();
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0)
                {
                    continue;
                }
                var before = demo.logText.text;
                try
                {
                    if (words[0] == "key")
                    {
                        EngineLoop.PressKey(Enum.Parse<KeyCode>(words[1]));
                    }
                    else
                    {
                        var button = typeof(TestDemo.TestDemo).GetMethod(words[0]) ?? throw new MissingMethodException("no such button");
                        button.Invoke(demo, words.Skip(1).Select(word => (object)bool.Parse(word)).ToArray());
                    }
                }
                catch (Exception error)
                {
                    Console.WriteLine($"{line}: {error.GetBaseException().Message}");
                    continue;
                }
                EngineLoop.RunFrames(10);
                Console.Write(demo.logText.text.Substring(0, demo.logText.text.Length - before.Length));
            }
        }
    }
}
