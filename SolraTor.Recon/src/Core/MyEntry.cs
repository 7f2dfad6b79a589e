/*
 * An Entry subtype that adds no members, so it differs from Entry only by its type.
 */
using Xamarin.Forms;

namespace SolraTor.Recon.Core
{
    public class MyEntry : Entry
    {
    }
}
