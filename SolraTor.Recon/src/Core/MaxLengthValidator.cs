/*
 * On every text change, shortens the attached entry's text to the bindable MaxLength; writing Text
 * raises TextChanged again, and the shorter text then passes the check.
 */
using Xamarin.Forms;

namespace SolraTor.Recon.Core
{
    /// <summary>
    /// Cuts the entry's text back to MaxLength characters.
    /// </summary>
    public class MaxLengthValidator : Behavior<Entry>
    {
        /// <summary>
        /// The default is 0, so while MaxLength is unset any non-empty text is cut to "".
        /// </summary>
        public static readonly BindableProperty MaxLengthProperty = BindableProperty.Create("MaxLength", typeof(int), typeof(MaxLengthValidator), 0);

        public int MaxLength
        {
            get { return (int)GetValue(MaxLengthProperty); }
            set { SetValue(MaxLengthProperty, value); }
        }

        protected override void OnAttachedTo(Entry bindable)
        {
            base.OnAttachedTo(bindable);
            bindable.TextChanged += OnTextChanged;
        }

        void OnTextChanged(object sender, TextChangedEventArgs e)
        {
            var entry = (Entry)sender;
            if (entry.Text != null && entry.Text.Length > MaxLength)
            {
                // Example: with MaxLength 8, "ABCD1234X" (9 characters) becomes "ABCD1234".
                entry.Text = entry.Text.Substring(0, MaxLength);
            }
        }
    }
}
