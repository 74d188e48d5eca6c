// Stand-in for the Silverlight runtime: what src/ uses, and Start, Stop and Dispatcher.Run for the plug-in's part.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Threading;
using System.Xml.Linq;
using Jint;
using Jint.Runtime;

namespace System.Windows
{
    public class UIElement
    {
    }

    public class StartupEventArgs : EventArgs
    {
    }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public Exception ExceptionObject { get; init; }
        public bool Handled { get; set; }
    }

    public class Deployment
    {
        public static readonly Deployment Current = new Deployment();
        public readonly Dispatcher Dispatcher = new Dispatcher();
    }

    public class Application
    {
        static readonly XNamespace x = "http://schemas.microsoft.com/winfx/2006/xaml";
        static readonly Dictionary<string, string[]> clrNamespaces = new Dictionary<string, string[]>
        {
            { "http://schemas.microsoft.com/winfx/2006/xaml/presentation", ["System.Windows.Controls"] },
            { "http://schemas.telerik.com/2008/xaml/presentation", ["Telerik.Windows.Controls", "Telerik.Windows.Controls.Charting"] },
        };

        public Application()
        {
            Current = this;
        }

        public static Application Current { get; private set; }
        public UIElement RootVisual { get; set; }
        public event EventHandler<StartupEventArgs> Startup;
        public event EventHandler Exit;
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        public void Start()
        {
            Guard(() => Startup?.Invoke(this, new StartupEventArgs()));
        }

        public void Stop()
        {
            Guard(() => Exit?.Invoke(this, EventArgs.Empty));
        }

        internal void Guard(Action work)
        {
            try
            {
                work();
            }
            catch (Exception exception)
            {
                ApplicationUnhandledExceptionEventArgs e = new ApplicationUnhandledExceptionEventArgs { ExceptionObject = exception };
                UnhandledException?.Invoke(this, e);
                if (!e.Handled)
                    throw;
            }
        }

        /// <summary>
        /// Unlike Silverlight, which converts attribute text through type converters and handles
        /// the full XAML language, this stub sets each plain attribute as a raw string, knows only
        /// the two mapped namespaces, and puts child elements into Content, or into Children when
        /// there is no Content.
        /// </summary>
        public static void LoadComponent(object component, Uri resourceLocator)
        {
            string[] parts = resourceLocator.OriginalString.TrimStart('/').Split(";component/");
            using (IO.Stream xaml = Assembly.Load(parts[0]).GetManifestResourceStream(parts[1]))
                Build(component, XElement.Load(xaml), component);
        }

        static object Build(object component, XElement element, object target)
        {
            Type type = target.GetType();
            foreach (XAttribute attribute in element.Attributes())
                if (attribute.Name == x + "Name")
                    component.GetType().GetField(attribute.Value, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(component, target);
                else if (attribute.Name.Namespace == XNamespace.None && !attribute.IsNamespaceDeclaration)
                    type.GetProperty(attribute.Name.LocalName).SetValue(target, attribute.Value);
            foreach (XElement child in element.Elements())
            {
                string[] name = child.Name.LocalName.Split('.');
                if (name.Length == 2)
                    foreach (XElement value in child.Elements())
                        Add(target, type.GetProperty(name[1]), Build(component, value, Create(value.Name)));
                else
                    Add(target, type.GetProperty("Content") ?? type.GetProperty("Children"), Build(component, child, Create(child.Name)));
            }
            return target;
        }

        static object Create(XName name)
        {
            return Activator.CreateInstance(clrNamespaces[name.NamespaceName].Select(clr => typeof(Application).Assembly.GetType(clr + "." + name.LocalName)).First(t => t != null));
        }

        static void Add(object target, PropertyInfo property, object value)
        {
            if (property.GetValue(target) is IList list)
                list.Add(value);
            else
                property.SetValue(target, value);
        }
    }
}

namespace System.Windows.Controls
{
    public class UserControl : UIElement
    {
        public UIElement Content { get; set; }
    }

    public class Grid : UIElement
    {
        /// <summary>
        /// Background is a string here, while in Silverlight it is a Brush.
        /// </summary>
        public string Background { get; set; }
        public List<UIElement> Children { get; } = new List<UIElement>();
    }
}

namespace System.Windows.Threading
{
    public class Dispatcher
    {
        readonly Queue<Action> queue = new Queue<Action>();

        /// <summary>
        /// In Silverlight the UI thread runs queued work by itself, but here actions wait until Run
        /// executes them in order, each passed through Guard.
        /// </summary>
        public void BeginInvoke(Action a)
        {
            queue.Enqueue(a);
        }

        public void Run()
        {
            while (queue.Count > 0)
                Application.Current.Guard(queue.Dequeue());
        }
    }
}

namespace System.Windows.Browser
{
    public static class HtmlPage
    {
        public static readonly HtmlWindow Window = new HtmlWindow();
    }

    // A script that throws shows its error on standard error, as a browser's console does.
    public class HtmlWindow
    {
        readonly Engine engine = new Engine();

        public object Eval(string code)
        {
            try
            {
                return engine.Evaluate(code).ToObject();
            }
            catch (JavaScriptException e)
            {
                Console.Error.WriteLine("Uncaught " + e.Error);
                throw;
            }
        }
    }
}

// Namespaces that src/ imports and does not use.
namespace System.Windows.Ink
{
    class Stroke
    {
    }
}

namespace System.Windows.Media.Animation
{
    class Storyboard
    {
    }
}
