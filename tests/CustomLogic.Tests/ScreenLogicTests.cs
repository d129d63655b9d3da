/*
 * Checks the behaviour of the screen logic against the tag table. Open seeds five tags under
 * "Pump/" plus a prefix: the value, a minimum of 0, a maximum of 10, the step and the label "Run".
 * It then binds the three screen tags to them and attaches a document that holds m_Button2. The
 * tag table is static and shared by all tests, so each test passes its own prefix to keep its tags
 * apart.
 */
using System.Collections.Generic;
using Graphics;
using Graphics.Objects.ScriptObjects;
using Kernel.AppClient;
using Kernel.Logic;
using Kernel.Tag;
using Xunit;

namespace ValroVo.CustomLogic.Tests
{
public class ScreenLogicTests
{
    /// <summary>
    /// xUnit builds a new instance of the class for each test, so every test gets an undisposed
    /// button.
    /// </summary>
    private readonly ScriptButton m_Button2 = new ScriptButton();

    private Red_Green_MomentaryBtn_02 Open(string tag, double value, double increment)
    {
        TagTable.Get("Pump/" + tag).Value = value;
        TagTable.Get("Pump/" + tag + ".MinValue").Value = 0.0;
        TagTable.Get("Pump/" + tag + ".MaxValue").Value = 10.0;
        TagTable.Get("Pump/" + tag + "Step").Value = increment;
        TagTable.Get("Pump/" + tag + "Label").Value = "Run";
        var screen = new Red_Green_MomentaryBtn_02();
        screen.setScreenTag("fValue", new ScriptTagWrapper("Pump/" + tag));
        screen.setScreenTag("fIncrement", new ScriptTagWrapper("Pump/" + tag + "Step"));
        screen.setScreenTag("sLabel", new ScriptTagWrapper("Pump/" + tag + "Label"));
        var document = new GDocument(new GWindow());
        document.Add("Button2", m_Button2);
        screen.Document = document;
        return screen;
    }

    [Fact]
    public void BindingMatchesNamesAndFiresChangingThenChangedOncePerHandler()
    {
        var screen = Open("Bind", 1, 1);
        var seen = new List<string>();
        ScreenTagChangingHandler changing = name => seen.Add("changing " + name);
        ScreenTagChangedHandler changed = name => seen.Add("changed " + name);
        ScreenTagChangedHandler unregistered = name => seen.Add("unregistered " + name);
        screen.RegisterOnScreenTagChanging(changing);
        // The handler is registered twice but is expected to fire only once.
        screen.RegisterOnScreenTagChanging(changing);
        screen.RegisterOnScreenTagChanged(changed);
        screen.RegisterOnScreenTagChanged(unregistered);
        screen.UnregisterOnScreenTagChanged(unregistered);

        // Across these three calls, the test expects exactly one changing and changed pair,
        // reported under the declared name fValue. It expects no binding for the unknown name
        // "nothing".
        screen.setScreenTag("FVALUE", new ScriptTagWrapper("Pump/Other"));
        screen.setScreenTag("fvalue", new ScriptTagWrapper("Pump/Other"));
        screen.setScreenTag("nothing", new ScriptTagWrapper("Pump/Bind"));

        Assert.Equal(new[] { "changing fValue", "changed fValue" }, seen);
        Assert.Equal("Pump/Other", screen.getScreenTag("fValue")._Name);
        Assert.Null(screen.getScreenTag("nothing"));
    }

    [Fact]
    public void ScreenTagValueReadsTheRuntimeTagAndItsMembers()
    {
        var screen = Open("Level", 4, 1);

        Assert.Equal(4.0, screen.getScreenTagValue("#fValue"));
        Assert.Equal(10.0, screen.getScreenTagValue("#fValue.MaxValue"));
        // The member tag "Pump/Level.Unheld" was never seeded, so its value is null. An unbound
        // name also gives null.
        Assert.Null(screen.getScreenTagValue("#fValue.Unheld"));
        Assert.Null(screen.getScreenTagValue("#nothing"));
    }

    [Fact]
    public void HoldingButton2StepsValueWithinMinAndMax()
    {
        // Up goes from 7 to 9, and the next step would reach 11, which is above the maximum of 10.
        // Down goes from 3 to 1, and the next step would reach -1, which is below 0. The expected
        // values 9 and 1 show that a step leaving the range is skipped, not clamped.
        var up = Open("Up", 7, 2);
        var down = Open("Down", 3, -2);

        for (int i = 0; i < 3; i++)
        {
            up.Button2_MouseWhile(m_Button2);
            down.Button2_MouseWhile(m_Button2);
        }

        Assert.Equal(9.0, TagTable.Get("Pump/Up").Value);
        Assert.Equal(1.0, TagTable.Get("Pump/Down").Value);
    }

    [Fact]
    public void SubscriptionsAndLabelGiveTheBoundTags()
    {
        var screen = Open("Sub", 1, 1);

        // TagTable.Get returns the same object for a given name, so the order and identity of the
        // subscriptions can be compared directly. The expected order is value, step, minimum,
        // maximum.
        Assert.Equal(new[] { TagTable.Get("Pump/Sub"), TagTable.Get("Pump/SubStep"), TagTable.Get("Pump/Sub.MinValue"), TagTable.Get("Pump/Sub.MaxValue") },
            screen.GetScreenTags3de9b908_78b5_4666_b85a_7b912bcf83e9());
        var labelTags = screen.GetScreenTagsf9157e9a_b5b2_4124_a1d3_2d81944bcc7f();
        Assert.Equal(new[] { TagTable.Get("Pump/SubLabel") }, labelTags);
        Assert.Equal("Run", screen.Func____f9157e9a_b5b2_4124_a1d3_2d81944bcc7f(labelTags));
    }

    [Fact]
    public void StartupRunsTheServiceClientAndDisposeDisposesButton2()
    {
        var screen = Open("Life", 1, 1);

        // Running is a static list that is never cleared, so the assertion uses Contains rather
        // than an exact match.
        screen.Startup(m_Button2);
        screen.Dispose();

        Assert.Contains("Startup", RunServiceClientHelper.Running);
        Assert.True(m_Button2.IsDisposed);
    }
}
}
