/*
 * Generic envelope pairing a success flag with a typed data payload.
 */
namespace SDKMerge.Analytics.Entity
{
    public class ResponseHelper<T>
    {
        public T data;
        public bool success;
    }
}
