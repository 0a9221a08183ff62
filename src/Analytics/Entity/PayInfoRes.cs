/*
 * Pay-report response with a message and a state, both printed by ToString.
 */
namespace SDKMerge.Analytics.Entity
{
    public class PayInfoRes
    {
        public string msg;
        public string state;
        public override string ToString()
        {
            return $"msg: {msg}, state: {state}";
        }
    }
}
