/*
 * Loads pump tags into the runtime tag table from the command line and binds the screen tags
 * fValue, fIncrement and sLabel of a Red_Green_MomentaryBtn_02 screen to them. It then gives the
 * screen a document that holds a button under "Button2", starts the screen and holds that button
 * for a given number of ticks, printing fValue after each tick. The tags must be filled before
 * binding, and the document must be set before Startup.
 */
using System;
using Graphics;
using Graphics.Objects.ScriptObjects;
using Kernel.AppClient;
using Kernel.Logic;
using Kernel.Tag;

namespace ValroVo.CustomLogic.Example
{
public static class Program
{
    public static void Main(string[] args)
    {
        // Main needs six arguments: value, step, minimum, maximum, tick count and label. A missing
        // argument throws IndexOutOfRangeException, and a non-numeric one throws FormatException
        // before anything is bound.
        TagTable.Get("Pump/Speed").Value = double.Parse(args[0]);
        TagTable.Get("Pump/SpeedStep").Value = double.Parse(args[1]);
        // The limits are stored under the tag name plus a member suffix, which is the same key
        // that ScriptTagWrapper.GetMember builds from "Pump/Speed".
        TagTable.Get("Pump/Speed.MinValue").Value = double.Parse(args[2]);
        TagTable.Get("Pump/Speed.MaxValue").Value = double.Parse(args[3]);
        TagTable.Get("Pump/SpeedLabel").Value = args[5];

        var screen = new Red_Green_MomentaryBtn_02();
        IDocumentLogic logic = screen;
        // The handler is registered before the three setScreenTag calls so that it can report each
        // binding as it happens.
        logic.RegisterOnScreenTagChanged(name => Console.WriteLine("bound " + name + " to " + logic.getScreenTag(name)._Name));
        logic.setScreenTag("fValue", new ScriptTagWrapper("Pump/Speed"));
        logic.setScreenTag("fIncrement", new ScriptTagWrapper("Pump/SpeedStep"));
        logic.setScreenTag("sLabel", new ScriptTagWrapper("Pump/SpeedLabel"));
        var button = new ScriptButton();
        var document = new GDocument(new GWindow());
        document.Add("Button2", button);
        logic.Document = document;

        screen.Startup(document);
        Console.WriteLine("service clients running: " + string.Join(", ", RunServiceClientHelper.Running));
        Console.WriteLine("Button2 label: " + screen.Func____f9157e9a_b5b2_4124_a1d3_2d81944bcc7f(screen.GetScreenTagsf9157e9a_b5b2_4124_a1d3_2d81944bcc7f()));
        // args[4] is parsed again on each pass, and a count of zero or less runs no ticks.
        for (int tick = 1; tick <= int.Parse(args[4]); tick++)
        {
            screen.Button2_MouseWhile(button);
            Console.WriteLine("tick " + tick + ": fValue = " + logic.getScreenTagValue("#fValue"));
        }
        // The tests expect Dispose to dispose the button that is held under "Button2".
        screen.Dispose();
        Console.WriteLine("Button2 disposed: " + button.IsDisposed);
    }
}
}
