/*
 * Subscribes to TextChanged when attached and rewrites any text that differs from its
 * current-culture upper-case form.
 */
using Xamarin.Forms;

namespace SolraTor.Recon.Core
{
    /// <summary>
    /// Upper-cases the entry's text as it is typed.
    /// </summary>
    public class AutoCapitalize : Behavior<Entry>
    {
        protected override void OnAttachedTo(Entry bindable)
        {
            base.OnAttachedTo(bindable);
            bindable.TextChanged += OnTextChanged;
        }

        void OnTextChanged(object sender, TextChangedEventArgs e)
        {
            var entry = (Entry)sender;
            // The rewrite fires TextChanged again, and that second pass finds nothing to change
            // and stops; null text is left as it is.
            if (entry.Text != entry.Text?.ToUpper())
            {
                entry.Text = entry.Text.ToUpper();
            }
        }
    }
}
