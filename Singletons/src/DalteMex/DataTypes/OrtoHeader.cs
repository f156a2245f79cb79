namespace DalteMex.DataTypes
{
    /// <summary>
    /// Header types of the device protocol. Only the connection state is used here.
    /// </summary>
    public sealed class OrtoHeader
    {
        public enum COM_State
        {
        }
    }
}
