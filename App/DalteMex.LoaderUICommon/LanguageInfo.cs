namespace DalteMex.LoaderUICommon
{
    /// <summary>
    /// One entry of the language list: its name as the combo box shows it, its culture code and the
    /// resource name of its flag image.
    /// </summary>
    public sealed class LanguageInfo
    {
        private readonly string name;
        private readonly string code;
        private readonly string imageResource;

        public LanguageInfo(string name, string code, string imageResource)
        {
            this.name = name;
            this.code = code;
            this.imageResource = imageResource;
        }

        public string Code
        {
            get
            {
                return this.code;
            }
        }

        public override string ToString()
        {
            return this.name;
        }
    }
}
