namespace SolraTor.Recon.Droid
{
    public partial class Resource
    {
        public partial class Layout
        {
            public const int Tabbar = 0x7f030000;
            public const int Toolbar = 0x7f030001;
        }
    }
}
