namespace DalteMex.DataTypes
{
    /// <summary>
    /// Message types of the device protocol. Only the body text is used here.
    /// </summary>
    public sealed class MsgBox
    {
        public sealed class BodyText
        {
        }
    }
}
