namespace SDKMerge.Analytics.Entity
{
    /// <summary>
    /// Server reply to the init request: the numeric user id that the server gives the device.
    /// </summary>
    public class InitInfoRes
    {
        public int id;
        public string msg;

        public override string ToString()
        {
            return $"{nameof(id)}: {id}, {nameof(msg)}: {msg}";
        }
    }
}
