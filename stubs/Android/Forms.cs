// Stand-in for Xamarin.Forms' Android platform, which needs the Android host: Forms.Init, the
// activity that shows the app's pages, and the renderers. Xamarin.Forms itself finds the app's
// [Dependency] and [ExportRenderer] attributes.
using System.Reflection;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;

namespace Xamarin.Forms
{
    public static class Forms
    {
        public static global::Android.Content.Context Context { get; private set; }

        public static void Init(global::Android.Content.Context activity, global::Android.OS.Bundle bundle)
        {
            Context = activity;
            Device.PlatformServices = new PlatformServices();
            DependencyService.Register<ISystemResourcesProvider, SystemResourcesProvider>();
            Registrar.RegisterAll(new[] { typeof(ExportRendererAttribute) });
        }
    }

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class ExportRendererAttribute : HandlerAttribute
    {
        public ExportRendererAttribute(Type handler, Type target) : base(handler, target)
        {
        }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    /// <summary>
    /// The phone has one thread: main-thread calls run at once.
    /// </summary>
    class PlatformServices : IPlatformServices
    {
        public bool IsInvokeRequired => false;
        public string RuntimePlatform => Device.Android;
        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        /// <summary>
        /// This makes SearchViewModel's result callback run on its Task.Run thread, inside that
        /// work, instead of being queued to a UI thread.
        /// </summary>
        public void BeginInvokeOnMainThread(Action action) => action();
        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => new double[] { 14, 10, 14, 17, 22, 16, 14, 24, 16, 12 }[(int)size];
        public Color GetNamedColor(string name) => Color.Default;
        public Ticker CreateTicker() => throw new NotSupportedException();
        public string GetHash(string input) => throw new NotSupportedException();
        public string GetMD5Hash(string input) => throw new NotSupportedException();
        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => throw new NotSupportedException();
        public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException();
        public void OpenUriAction(Uri uri) => throw new NotSupportedException();
        public void StartTimer(TimeSpan interval, Func<bool> callback) => throw new NotSupportedException();
        public void QuitApplication() => throw new NotSupportedException();
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => throw new NotSupportedException();
    }

    class SystemResourcesProvider : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources() => new ResourceDictionary();
    }

    public class FormsAppCompatActivity : global::Android.App.Activity
    {
        public static int TabLayoutResource { get; set; }
        public static int ToolbarResource { get; set; }

        /// <summary>
        /// The renderer of each view shown so far.
        /// </summary>
        public readonly Dictionary<Element, IVisualElementRenderer> Renderers = new();

        Page shown;

        protected void LoadApplication(Application application)
        {
            // Only a TabbedPage main page works here, and any other page type throws
            // InvalidCastException; the real activity shows any Page.
            var tabs = (TabbedPage)application.MainPage;
            tabs.CurrentPageChanged += (sender, e) => Show(tabs.CurrentPage);
            Show(tabs.CurrentPage);
        }

        void Show(Page page)
        {
            shown?.SendDisappearing();
            shown = page;
            Render(page);
            page.SendAppearing();
        }

        void Render(Element element)
        {
            foreach (var child in element.LogicalChildren)
            {
                // Each element gets its renderer once, and the renderer is kept; the page passed
                // in gets none, only its descendants do.
                if (!Renderers.ContainsKey(child) && Registrar.Registered.GetHandlerForObject<IVisualElementRenderer>(child) is IVisualElementRenderer renderer)
                {
                    Renderers[child] = renderer;
                    renderer.SetElement((VisualElement)child);
                }
                Render(child);
            }
        }
    }

    public interface IVisualElementRenderer : IRegisterable
    {
        void SetElement(VisualElement element);
    }

    public class ElementChangedEventArgs<TElement> : EventArgs where TElement : Element
    {
    }

    public class ViewRenderer<TView, TNativeView> : IVisualElementRenderer where TView : View where TNativeView : global::Android.Views.View
    {
        public TNativeView Control { get; private set; }

        public void SetElement(VisualElement element)
        {
            // The element argument is dropped, and the event args carry neither OldElement nor
            // NewElement, which the real renderer sets.
            OnElementChanged(new ElementChangedEventArgs<TView>());
        }

        protected virtual void OnElementChanged(ElementChangedEventArgs<TView> e)
        {
        }

        protected void SetNativeControl(TNativeView control)
        {
            Control = control;
        }
    }

    public class EntryRenderer : ViewRenderer<Entry, global::Android.Widget.EditText>
    {
        protected override void OnElementChanged(ElementChangedEventArgs<Entry> e)
        {
            base.OnElementChanged(e);
            if (Control == null)
            {
                SetNativeControl(new global::Android.Widget.EditText());
            }
        }
    }
}
