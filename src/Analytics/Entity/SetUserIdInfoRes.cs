/*
 * Set-user-id response carrying only a message string, which ToString prints.
 */
namespace SDKMerge.Analytics.Entity
{
    public class SetUserIdInfoRes
    {
        public string msg; 
        public override string ToString()
        {
            return "msg: " + msg;
        }
    }
}
