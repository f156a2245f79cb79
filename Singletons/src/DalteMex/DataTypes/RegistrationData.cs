namespace DalteMex.DataTypes
{
    /// <summary>
    /// What the loader hands on to the device application: the parameters of the chosen device and
    /// operation, and the release date the update server reports (null until the server answered).
    /// </summary>
    public sealed class RegistrationData
    {
        private string parentReleaseDate;
        private string appParam;

        public string ParentReleaseDate
        {
            get
            {
                return this.parentReleaseDate;
            }
            set
            {
                this.parentReleaseDate = value;
            }
        }

        public string AppParam
        {
            get
            {
                return this.appParam;
            }
            set
            {
                this.appParam = value;
            }
        }
    }
}
