namespace A
{
    // Token: 0x02000012 RID: 18
    internal partial class DefaultFont
    {
        // Token: 0x17000002 RID: 2
        // (get) Token: 0x0600006F RID: 111 RVA: 0x000067B8 File Offset: 0x000049B8
        public static HOC Instance
        {
            // Creates the instance on first read, calls ZB with the result of J once, then returns
            // the same instance on every later read.
            get
            {
                if (DefaultFont.instance == null)
                {
                    // The instance is stored before ZB runs, so a read from inside ZB gets it
                    // without setup.
                    DefaultFont.instance = new HOC();
                    DefaultFont.instance.ZB(DefaultFont.J());
                }
                return DefaultFont.instance;
            }
        }

        // Token: 0x04000010 RID: 16
        private static HOC instance;
    }
}
