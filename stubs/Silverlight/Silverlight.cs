// Stand-in for the Silverlight 2 runtime and the part of its browser plug-in that hosts the
// application: only what src/ and example/ call. XAML is read from embedded resources at run time.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Threading;
using Jint;
using Jint.Runtime;

namespace System.Windows
{
    public class Application
    {
        public event EventHandler<StartupEventArgs> Startup;
        public event EventHandler Exit;
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        public FrameworkElement RootVisual { get; set; }

        public static void LoadComponent(object component, Uri resourceLocator)
        {
            string uri = resourceLocator.OriginalString;
            FrameworkElement element = component as FrameworkElement;
            Assembly assembly = component.GetType().Assembly;
            Xaml.Fill(component, Xaml.Read(assembly, uri.Substring(uri.IndexOf(";component/") + 11)), assembly, element == null ? new Dictionary<string, FrameworkElement>() : element.Names);
        }

        // The host's side: starting the application, passing on one user action, and exiting.
        public void Start()
        {
            Startup?.Invoke(this, new StartupEventArgs());
            RootVisual.OnLoaded();
        }

        public void Act(Action action)
        {
            try
            {
                action();
            }
            catch (Exception exception)
            {
                ApplicationUnhandledExceptionEventArgs args = new ApplicationUnhandledExceptionEventArgs { ExceptionObject = exception };
                UnhandledException?.Invoke(this, args);
                if (!args.Handled)
                    throw;
            }
            Deployment.Current.Dispatcher.Run();
        }

        public void Stop()
        {
            Exit?.Invoke(this, EventArgs.Empty);
        }
    }

    public class StartupEventArgs : EventArgs
    {
    }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public Exception ExceptionObject { get; set; }
        public bool Handled { get; set; }
    }

    public class Deployment
    {
        public static Deployment Current { get; } = new Deployment();
        public Dispatcher Dispatcher { get; } = new Dispatcher();
    }

    public class DependencyObject
    {
    }

    public class DependencyProperty
    {
        internal string Name;
    }

    public class FrameworkElement : DependencyObject
    {
        internal Dictionary<string, FrameworkElement> Names = new Dictionary<string, FrameworkElement>();

        public object DataContext { get; set; }
        public event RoutedEventHandler Loaded;
        public event RoutedEventHandler GotFocus;

        public object FindName(string name)
        {
            return Names.GetValueOrDefault(name);
        }

        public void SetBinding(DependencyProperty dp, Binding binding)
        {
            // The stub copies the binding's Source into the property once and ignores Mode and any
            // path, unlike Silverlight, where SetBinding sets up a binding that updates the target
            // when its source changes.
            GetType().GetProperty(dp.Name).SetValue(this, binding.Source);
        }

        internal void OnLoaded()
        {
            Loaded?.Invoke(this, new RoutedEventArgs());
        }

        internal void OnGotFocus()
        {
            GotFocus?.Invoke(this, new RoutedEventArgs());
        }
    }

    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    public class RoutedEventArgs : EventArgs
    {
    }

    public sealed class TemplatePartAttribute : Attribute
    {
        public string Name { get; set; }
        public Type Type { get; set; }
    }

    internal static class Xaml
    {
        private static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2006/xaml";

        public static XElement Read(Assembly assembly, string name)
        {
            using (Stream stream = assembly.GetManifestResourceStream(name))
                return XElement.Load(stream);
        }

        // The presentation namespace is this runtime's controls; clr-namespace:N;assembly=A is N in A.
        public static Type TypeOf(XName name, Assembly own)
        {
            if (!name.NamespaceName.StartsWith("clr-namespace:"))
                return typeof(Control).Assembly.GetType("System.Windows.Controls." + name.LocalName, true);
            string[] parts = name.NamespaceName.Substring(14).Split(";assembly=");
            return (parts.Length > 1 ? Assembly.Load(parts[1]) : own).GetType(parts[0] + "." + name.LocalName, true);
        }

        public static FrameworkElement Create(XElement element, Assembly own, Dictionary<string, FrameworkElement> names)
        {
            FrameworkElement item = (FrameworkElement)Activator.CreateInstance(TypeOf(element.Name, own));
            XAttribute name = element.Attribute(X + "Name");
            if (name != null)
                names[name.Value] = item;
            Fill(item, element, own, names);
            return item;
        }

        // Property elements such as Application.Resources are left out.
        public static void Fill(object target, XElement element, Assembly own, Dictionary<string, FrameworkElement> names)
        {
            // Only child elements become objects; attributes other than x:Name are never read,
            // unlike Silverlight's XAML loader, which sets the properties they name.
            foreach (XElement child in element.Elements().Where(e => !e.Name.LocalName.Contains('.')))
            {
                FrameworkElement item = Create(child, own, names);
                if (target is Grid)
                    ((Grid)target).Children.Add(item);
                else
                    ((UserControl)target).Content = item;
            }
        }
    }
}

namespace System.Windows.Controls
{
    public class Control : FrameworkElement
    {
        private Dictionary<string, FrameworkElement> templateParts;

        public bool IsEnabled { get; set; }
        protected object DefaultStyleKey { get; set; }

        // The template is the one of the style that themes/generic.xaml holds for DefaultStyleKey.
        public void ApplyTemplate()
        {
            Type type = (Type)DefaultStyleKey;
            XElement style = Xaml.Read(type.Assembly, "themes/generic.xaml").Elements().First(s =>
            {
                string[] target = s.Attribute("TargetType").Value.Split(':');
                return Xaml.TypeOf(s.GetNamespaceOfPrefix(target[0]) + target[1], type.Assembly) == type;
            });
            templateParts = new Dictionary<string, FrameworkElement>();
            Xaml.Create(style.Descendants().First(e => e.Name.LocalName == "ControlTemplate").Elements().First(), type.Assembly, templateParts);
            OnApplyTemplate();
        }

        public virtual void OnApplyTemplate()
        {
        }

        protected DependencyObject GetTemplateChild(string childName)
        {
            return templateParts.GetValueOrDefault(childName);
        }

        public void Focus()
        {
            // The stub raises GotFocus on every call and returns nothing, unlike Silverlight,
            // where Focus returns a bool telling whether the control took focus.
            OnGotFocus();
        }
    }

    public class UserControl : Control
    {
        public FrameworkElement Content { get; set; }
    }

    public class Grid : FrameworkElement
    {
        public List<FrameworkElement> Children { get; } = new List<FrameworkElement>();
    }

    public class ItemsControl : Control
    {
        public static readonly DependencyProperty ItemsSourceProperty = new DependencyProperty { Name = "ItemsSource" };
        public static readonly DependencyProperty DisplayMemberPathProperty = new DependencyProperty { Name = "DisplayMemberPath" };

        public IEnumerable ItemsSource { get; set; }
        public string DisplayMemberPath { get; set; }

        public IEnumerable Items
        {
            get { return ItemsSource; }
        }
    }

    public class ComboBox : ItemsControl
    {
    }
}

namespace System.Windows.Data
{
    public enum BindingMode
    {
        OneWay
    }

    public class Binding
    {
        public BindingMode Mode { get; set; }
        public object Source { get; set; }
    }
}

namespace System.Windows.Threading
{
    public class Dispatcher
    {
        private readonly Queue<Action> posted = new Queue<Action>();

        /// <summary>
        /// In the stub, posted actions run only when Act drains the queue after its action, not on
        /// a UI thread loop as in Silverlight.
        /// </summary>
        public void BeginInvoke(Action action)
        {
            posted.Enqueue(action);
        }

        internal void Run()
        {
            while (posted.Count > 0)
                posted.Dequeue()();
        }
    }
}

namespace System.Windows.Browser
{
    public static class HtmlPage
    {
        public static HtmlWindow Window { get; } = new HtmlWindow();
    }

    public class HtmlWindow
    {
        private readonly Engine engine = new Engine();

        // An error the script throws is shown as a browser's console would, then thrown on.
        public void Eval(string code)
        {
            try
            {
                engine.Execute(code);
            }
            catch (JavaScriptException exception)
            {
                Console.Error.WriteLine("Error: " + exception.Message);
                throw;
            }
        }
    }
}
