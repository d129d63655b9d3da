/*
 * Drives a momentary button on a display: while Button2 is held, the value tag is stepped by the
 * increment tag, as long as the result stays within the value tag's MinValue and MaxValue members.
 * The Document setter takes the window and the button from the document. setScreenTag binds each
 * named screen tag, raising changing and changed events around each rebinding. The GetScreenTags
 * methods list the properties to subscribe to, paired with their handlers by a shared suffix.
 * Dispose releases the button and clears the window.
 */
using System;
using System.Windows.Forms;
using Kernel.Utilities;
using Kernel.Logger.SecurityLog;
using Kernel.Logger;
using Graphics;
using System.Linq;
using Graphics.Objects.ScriptObjects; // do not remove this line

using Kernel.Logic;
using Kernel.Tag;
using Kernel.AppClient;

namespace ValroVo.CustomLogic // do not change this line
{
public class Red_Green_MomentaryBtn_02 : IDocumentLogic, IDisposable // do not change this line
{
#region Members

/// <summary>
/// Static, so every instance shares one window: setting Document on any instance replaces it, and
/// Dispose on any instance clears it for all.
/// </summary>
private static IGWindow m_oWindow = null;
private IButton m_Button2;
private static bool IsRunningWeb = false;

/// <summary>
/// Each tag starts as ScriptTagWrapper.Default and keeps it until setScreenTag binds a real tag
/// under the matching name.
/// </summary>
private ScriptTagWrapper m_fValue = ScriptTagWrapper.Default;
private ScriptTagWrapper m_fIncrement = ScriptTagWrapper.Default;
private ScriptTagWrapper m_sLabel = ScriptTagWrapper.Default;

#endregion
#region Document property

//************************************************************************
//************************ DOCUMENT RELATED.BEG **************************
//************************************************************************

//******* DO NOT MODIFY THIS CODE ********
public IGDocumentWrapper Document // do not change this line
{
    set // do not change this line
    {
        m_oWindow = value.getWindow(); // do not change this line
        // The cast throws if the object named "Button2" is not an IButton; a null lookup result
        // stays null, which Dispose checks for.
        m_Button2 = (IButton)value.getScriptGraphicObjectByName("Button2");
    }
}
//******* DO NOT MODIFY THIS CODE ********

//*************************************************************************
//************************* DOCUMENT RELATED END **************************
//*************************************************************************

#endregion
#region Window properties/methods

//*************************************************************************
//************ WINDOW RELATED.BEG.AA. DO NOT MODIFY THIS CODE *************
//*************************************************************************

private static IGWindow Window
{
    get
    {
        return m_oWindow;
    }
}

/// <summary>
/// These window members dereference m_oWindow directly, so they throw NullReferenceException before
/// Document is set or after Dispose.
/// </summary>
private static double Width
{
    get
    {
        return (double)m_oWindow.Width;
    }
    set
    {
        m_oWindow.Width = value;
    }
}

private static double Height
{
    get
    {
        return (double)m_oWindow.Height;
    }
    set
    {
        m_oWindow.Height = value;
    }
}

private static double Left
{
    get
    {
        return (double)m_oWindow.Left;
    }
    set
    {
        m_oWindow.Left = value;
    }
}

private static double Top
{
    get
    {
        return (double)m_oWindow.Top;
    }
    set
    {
        m_oWindow.Top = value;
    }
}

private static string Title
{
    get
    {
        return (string)m_oWindow.Title;
    }
    set
    {
        m_oWindow.Title = value;
    }
}

private static void Maximize()
{
    m_oWindow.Maximize();
}

private static void Minimize()
{
    m_oWindow.Minimize();
}

private static void Restore()
{
    m_oWindow.Restore();
}

private static void Close()
{
    m_oWindow.Close();
}

private static void Print(string title)
{
    m_oWindow.Print(title);
}

//*************************************************************************
//************* WINDOW RELATED.END. DO NOT MODIFY THIS CODE ***************
//*************************************************************************

#endregion

#region Graphical Objects properties/methods

//*************************************************************************
//************ GRAPHICAL OBJECTS RELATED.BEG.AA. DO NOT MODIFY THIS CODE **
//*************************************************************************

private IButton Button2
{
    get
    {
        return m_Button2;
    }
}

//*************************************************************************
//******** GRAPHICAL OBJECTS RELATED.END. DO NOT MODIFY THIS CODE *********
//*************************************************************************

#endregion
#region Screen tags

//***********************************************************************************
//******************* SCREEN TAGS RELATED.BEG.AA. DO NOT MODIFY THIS CODE ***********
//***********************************************************************************

private ScriptTagWrapper fValue
{
    get
    {
        return m_fValue;
    }
    set
    {
        // Tags are compared by _Name only, so a new wrapper with the same name is dropped and no
        // events fire; otherwise Changing fires while the old tag is still stored and Changed
        // fires after the new one is.
        if (m_fValue._Name != value._Name)
        {
            OnScreenTagChanging("fValue");
            m_fValue = value;
            OnScreenTagChanged("fValue");
        }
    }
}

private ScriptTagWrapper fIncrement
{
    get
    {
        return m_fIncrement;
    }
    set
    {
        if (m_fIncrement._Name != value._Name)
        {
            OnScreenTagChanging("fIncrement");
            m_fIncrement = value;
            OnScreenTagChanged("fIncrement");
        }
    }
}

private ScriptTagWrapper sLabel
{
    get
    {
        return m_sLabel;
    }
    set
    {
        if (m_sLabel._Name != value._Name)
        {
            OnScreenTagChanging("sLabel");
            m_sLabel = value;
            OnScreenTagChanged("sLabel");
        }
    }
}

public void setScreenTag(string varName, ScriptTagWrapper tag)
{
    // The match ignores case ("fvalue" and "FVALUE" both bind fValue); unknown names are ignored
    // and a null name throws.
    switch (varName.ToUpper())
    {
        case "FVALUE":
            fValue = tag;
            break;
        case "FINCREMENT":
            fIncrement = tag;
            break;
        case "SLABEL":
            sLabel = tag;
            break;
    }
}

public Kernel.Tag.ScriptTagWrapper getScreenTag(string varName)
{
    switch (varName.ToUpper())
    {
        case "FVALUE":
            return fValue;
        case "FINCREMENT":
            return fIncrement;
        case "SLABEL":
            return sLabel;
    }
    // Reached only for names that match no case.
    return null;
}

public object getScreenTagValue(string screenTagExpr)
{
    try
    {
        // Splits a dotted expression: "#fValue.MinValue" gives ["#fValue", "MinValue"], the first
        // part loses every '#', fValue's _Name is cut to its last '/' segment (for example "X/T"
        // becomes "T"), and "T.MinValue" is then normalized.
        var parts = new string[] { screenTagExpr };
        if (screenTagExpr.Contains('.'))
        {
            parts = screenTagExpr.Split('.');
        }
        var tagName = getScreenTag(parts[0].Replace('#'.ToString(), ""))._Name.Split('/').Last();
        if (parts.Length > 1)
        {
            for (int i = 1; i < parts.Length; i++)
            {
                tagName = tagName + "." + parts[i];
            }
        }
        return ScreenTagItem.NormalizeRuntimeCall(tagName);
    }
    catch { }
    return null;
}


public event ScreenTagChangingHandler ScreenTagChanging;
public void RegisterOnScreenTagChanging(ScreenTagChangingHandler handler)
{
    // When handlers already exist, copies of this one are removed before it is added, so repeated
    // registration leaves one copy.
    if (ScreenTagChanging == null)
    {
        ScreenTagChanging = handler;
    }
    else
    {
        UnregisterOnScreenTagChanging(handler);
        ScreenTagChanging += handler;
    }
}
public void UnregisterOnScreenTagChanging(ScreenTagChangingHandler handler)
{
    if (ScreenTagChanging != null)
    {
        foreach (ScreenTagChangingHandler d in ScreenTagChanging.GetInvocationList())
        {
            // Matches on Method and Target, not delegate identity, so an equivalent new delegate
            // still removes every registered copy.
            if (d.Method == handler.Method && d.Target == handler.Target)
            {
                ScreenTagChanging -= d;
            }
        }
    }
}
private void OnScreenTagChanging(string screenTag)
{
    if (ScreenTagChanging != null)
    {
        ScreenTagChanging(screenTag);
    }
}

public event ScreenTagChangedHandler ScreenTagChanged;
public void RegisterOnScreenTagChanged(ScreenTagChangedHandler handler)
{
    if (ScreenTagChanged == null)
    {
        ScreenTagChanged = handler;
    }
    else
    {
        UnregisterOnScreenTagChanged(handler);
        ScreenTagChanged += handler;
    }
}
public void UnregisterOnScreenTagChanged(ScreenTagChangedHandler handler)
{
    if (ScreenTagChanged != null)
    {
        foreach (ScreenTagChangedHandler d in ScreenTagChanged.GetInvocationList())
        {
            if (d.Method == handler.Method && d.Target == handler.Target)
            {
                ScreenTagChanged -= d;
            }
        }
    }
}
private void OnScreenTagChanged(string screenTag)
{
    if (ScreenTagChanged != null)
    {
        ScreenTagChanged(screenTag);
    }
}
//***********************************************************************************
//**************** SCREEN TAGS RELATED.END. DO NOT MODIFY THIS CODE *****************
//***********************************************************************************

#endregion

#region Clean Up

//*************************************************************************
//********************** CLEAN UP.AA. DO NOT MODIFY THIS CODE *************
//*************************************************************************

public void Dispose()
{
    // Disposes the button only when the lookup found one, then clears the window shared by all
    // instances.
    if (Button2 != null)
    {
        Button2.Dispose();
    }
    m_oWindow = null;
}
//*************************************************************************
//**************************** CLEAN UP.END.**********************************
//*************************************************************************

#endregion


// user functions

public void Button2_MouseWhile(ILogicalUnit sender)
{
    // These are unboxing casts, so each Value must hold a boxed double; a boxed int or float
    // throws InvalidCastException.
    double value = (double)fValue.Value;
    double delta = (double)fIncrement.Value;
    double nextValue = value + delta;
    var min = (double)fValue.GetMember(".MinValue").Value;
    var max = (double)fValue.GetMember(".MaxValue").Value;
    // Both bounds are inclusive and nothing is clamped: with value 9, delta 2 and max 10,
    // nextValue 11 fails the test and the value stays 9 rather than becoming 10. A negative
    // increment steps downward against min in the same way.
    if ((nextValue >= min) && (nextValue <= max))
    {
        fValue.Value = nextValue;
    }
}
// user functions
public ITagProperty[] GetTags3de9b908_78b5_4666_b85a_7b912bcf83e9()
{ var tags = new ITagProperty[0]; return tags; }

public ITagProperty[] GetScreenTags3de9b908_78b5_4666_b85a_7b912bcf83e9()
{ 
// The slot order matches the tags read by Button2_MouseWhile: the value, the increment, and the
// two limit members.
var tags = new ITagProperty[4];
try
{
// If any lookup throws, the exception is swallowed: slots filled before it are kept and the rest
// stay null.
tags[0] = fValue.GetSubscribedProperty();
tags[1] = fIncrement.GetSubscribedProperty();
tags[2] = fValue.GetMember( ".MinValue" ).GetSubscribedProperty();
tags[3] = fValue.GetMember( ".MaxValue" ).GetSubscribedProperty();
}
catch (Exception) { }
return tags; 
}

/// <summary>
/// Returns the label tag's current value. Its subscription list is the sLabel property returned by
/// the GetScreenTags method with the same suffix.
/// </summary>
public  object Func____f9157e9a_b5b2_4124_a1d3_2d81944bcc7f (ITagProperty[] Dynamic_Tag_Var_For_Script)
{ 
//Return Value  = \Configuration\Data Model\Display\Red_Green_MomentaryBtn_02\sLabel.Value
    return sLabel.Value;
}

/// <summary>
/// This binding uses no tags outside the screen tags, so the list is empty.
/// </summary>
public ITagProperty[] GetTagsf9157e9a_b5b2_4124_a1d3_2d81944bcc7f()
{ var tags = new ITagProperty[0]; return tags; }

public ITagProperty[] GetScreenTagsf9157e9a_b5b2_4124_a1d3_2d81944bcc7f()
{ var tags = new ITagProperty[]
{
sLabel.GetSubscribedProperty() 
 }; return tags; }

// startup
public void Startup(ILogicalUnit sender)
{
    // Passes the "Startup" string to RunServiceClientHelper.RunServiceClient.
    RunServiceClientHelper.RunServiceClient("Startup");
}
}
} // do not change this line
