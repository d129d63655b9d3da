// Stand-in for the HMI runtime's API (Kernel): the runtime itself can't be had here.
using System.Collections.Generic;
using System.Linq;
using Graphics;

namespace Kernel.Utilities { }
namespace Kernel.Logger { }
namespace Kernel.Logger.SecurityLog { }

namespace Kernel.Logic
{
    public interface ILogicalUnit { }

    public delegate void ScreenTagChangingHandler(string screenTag);
    public delegate void ScreenTagChangedHandler(string screenTag);

    public interface IDocumentLogic
    {
        IGDocumentWrapper Document { set; }
        void setScreenTag(string varName, Kernel.Tag.ScriptTagWrapper tag);
        Kernel.Tag.ScriptTagWrapper getScreenTag(string varName);
        object getScreenTagValue(string screenTagExpr);
        void RegisterOnScreenTagChanging(ScreenTagChangingHandler handler);
        void UnregisterOnScreenTagChanging(ScreenTagChangingHandler handler);
        void RegisterOnScreenTagChanged(ScreenTagChangedHandler handler);
        void UnregisterOnScreenTagChanged(ScreenTagChangedHandler handler);
    }
}

namespace Kernel.Tag
{
    public interface ITagProperty
    {
        object Value { get; set; }
    }

    public class TagProperty : ITagProperty
    {
        public object Value { get; set; }
    }

    public static class TagTable
    {
        private static readonly Dictionary<string, TagProperty> s_Tags = new Dictionary<string, TagProperty>();

        public static ITagProperty Get(string name)
        {
            TagProperty tag;
            if (!s_Tags.TryGetValue(name, out tag))
            {
                tag = new TagProperty();
                s_Tags[name] = tag;
            }
            return tag;
        }

        public static object Find(string shortName)
        {
            return s_Tags.Where(t => t.Key.Split('/').Last() == shortName).Select(t => t.Value.Value).FirstOrDefault();
        }
    }

    public class ScriptTagWrapper
    {
        public static readonly ScriptTagWrapper Default = new ScriptTagWrapper(null);

        public ScriptTagWrapper(string name)
        {
            _Name = name;
        }

        public string _Name { get; private set; }

        public object Value
        {
            get { return GetSubscribedProperty().Value; }
            set { GetSubscribedProperty().Value = value; }
        }

        public ScriptTagWrapper GetMember(string member)
        {
            return new ScriptTagWrapper(_Name + member);
        }

        public ITagProperty GetSubscribedProperty()
        {
            return TagTable.Get(_Name);
        }
    }

    public static class ScreenTagItem
    {
        public static object NormalizeRuntimeCall(string tagName)
        {
            return TagTable.Find(tagName);
        }
    }
}

namespace Kernel.AppClient
{
    public static class RunServiceClientHelper
    {
        public static readonly List<string> Running = new List<string>();

        public static void RunServiceClient(string name)
        {
            Running.Add(name);
        }
    }
}
