// Stand-in for the Anthem library: its controls are the standard ASP.NET controls (they post back normally),
// and its attributes mark the methods and the script name a registered page or control offers to client script.
using System;

namespace Anthem
{
    public class TextBox : System.Web.UI.WebControls.TextBox { }

    public class HiddenField : System.Web.UI.WebControls.HiddenField { }

    public class Button : System.Web.UI.WebControls.Button { }

    /// <summary>A public method that client script may call (see Manager).</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class MethodAttribute : Attribute { }

    /// <summary>On a page class: its [Method]s are also offered in script as NAME.Method(args..., callback).</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class NamespaceAttribute : Attribute
    {
        public NamespaceAttribute(string name) { Name = name; }
        public string Name { get; private set; }
    }
}
