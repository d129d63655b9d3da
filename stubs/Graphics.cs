// Stand-in for the HMI runtime's API (Graphics): the runtime's screens, windows and graphic objects can't be had here.
using System;
using System.Collections.Generic;
using Kernel.Logic;

namespace Graphics
{
    public interface IGWindow
    {
        double Width { get; set; }
        double Height { get; set; }
        double Left { get; set; }
        double Top { get; set; }
        string Title { get; set; }
        void Maximize();
        void Minimize();
        void Restore();
        void Close();
        void Print(string title);
    }

    public interface IGDocumentWrapper
    {
        IGWindow getWindow();
        object getScriptGraphicObjectByName(string name);
    }

    public class GWindow : IGWindow
    {
        public double Width { get; set; }
        public double Height { get; set; }
        public double Left { get; set; }
        public double Top { get; set; }
        public string Title { get; set; }
        public void Maximize() { }
        public void Minimize() { }
        public void Restore() { }
        public void Close() { }
        public void Print(string title) { }
    }

    public class GDocument : IGDocumentWrapper, ILogicalUnit
    {
        private readonly IGWindow m_Window;
        private readonly Dictionary<string, object> m_Objects = new Dictionary<string, object>();

        public GDocument(IGWindow window)
        {
            m_Window = window;
        }

        public void Add(string name, object graphicObject)
        {
            m_Objects[name] = graphicObject;
        }

        public IGWindow getWindow()
        {
            return m_Window;
        }

        public object getScriptGraphicObjectByName(string name)
        {
            object graphicObject;
            m_Objects.TryGetValue(name, out graphicObject);
            return graphicObject;
        }
    }
}

namespace Graphics.Objects.ScriptObjects
{
    public interface IButton : ILogicalUnit, IDisposable { }

    public class ScriptButton : IButton
    {
        public bool IsDisposed { get; private set; }

        public void Dispose()
        {
            IsDisposed = true;
        }
    }
}
