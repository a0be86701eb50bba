using System;
using System.IO;

// What the stand-in prints to the console (sounds, URLs, scenes, exceptions of the frame loop) while an action runs.
static class Captured
{
    public static string Printed(Action action)
    {
        TextWriter old = Console.Out;
        StringWriter printed = new StringWriter();
        // The console is restored in finally, so a failing assertion inside the action does not
        // leave it redirected.
        Console.SetOut(printed);
        try {
            action();
        } finally {
            Console.SetOut(old);
        }
        return printed.ToString();
    }
}
