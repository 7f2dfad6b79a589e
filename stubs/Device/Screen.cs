// Stand-in for the phone's screen: the shown tab as text.
using Xamarin.Forms;

namespace Device;

public static class Screen
{
    /// <summary>
    /// Prints the tabs and the shown tab's visible labels, entries, buttons and list rows,
    /// numbered; returns them in that order.
    /// </summary>
    public static List<Element> Show(TabbedPage tabs)
    {
        Console.WriteLine(string.Join(" | ", tabs.Children.Select((page, i) => (page == tabs.CurrentPage ? "*" : "") + (i + 1) + " " + page.Title)));
        var shown = new List<Element>();
        Walk(tabs.CurrentPage, shown);
        return shown;
    }

    static void Walk(Element element, List<Element> shown)
    {
        if (element is VisualElement { IsVisible: false })
        {
            return;
        }
        var text = Text(element);
        if (text != null)
        {
            shown.Add(element);
            Console.WriteLine(shown.Count + ". " + text);
        }
        foreach (var child in element.LogicalChildren)
        {
            Walk(child, shown);
        }
    }

    static string Text(Element element)
    {
        switch (element)
        {
            case Label label:
                return label.Text;
            case Entry entry:
                return "[" + entry.Text + "]";
            case Button button:
                return "<" + button.Text + ">";
            case ListView list:
                // One line a row: the texts and images of its cell, bound to the row's item.
                return string.Concat((list.ItemsSource ?? new object[0]).Cast<object>().Select(item =>
                {
                    var cell = (ViewCell)list.ItemTemplate.CreateContent();
                    cell.BindingContext = item;
                    return "\n   " + string.Join("  ", Parts(cell.View));
                }));
            default:
                return null;
        }
    }

    static IEnumerable<string> Parts(Element element)
    {
        var part = element is Image image ? ((FileImageSource)image.Source).File : (element as Label)?.Text;
        return element.LogicalChildren.SelectMany(Parts).Prepend(part).Where(p => p != null);
    }
}
