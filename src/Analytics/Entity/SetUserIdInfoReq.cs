namespace SDKMerge.Analytics.Entity
{
    /// <summary>
    /// Body of the set-user-id request: the server's numeric user id with the game's own user id.
    /// </summary>
    public class SetUserIdInfoReq
    {
        public int user_id;
        public string cp_user_id;

        public int target_api;

        public SetUserIdInfoReq(int userId, string cpUserId, int targetAPI)
        {
            user_id = userId;
            cp_user_id = cpUserId;
            target_api = targetAPI;
        }

        public override string ToString()
        {
            return $"{nameof(user_id)}: {user_id}, {nameof(cp_user_id)}: {cp_user_id}, {nameof(target_api)}: {target_api}";
        }
    }
}
