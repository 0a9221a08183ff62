/*
 * Response payload holding only the server's message, which ToString prints.
 */
namespace SDKMerge.Analytics.Entity
{
    public class LogInfoRes
    {
        public string msg;
        public override string ToString()
        {
            return "msg: " + msg;
        }
    }
}
