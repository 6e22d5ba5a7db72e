// Stand-in for the Aliyun SDK core (not served by any registry here): the profile and client that
// 002's VideoDAL.InitVodClient creates. The video service is not rebuilt: the client only keeps
// the profile it was given, for a caller that makes requests with it.
using Aliyun.Acs.Core.Profile;

namespace Aliyun.Acs.Core.Profile
{
    /// <summary>
    /// The region and keys that requests to the service are signed with.
    /// </summary>
    public class DefaultProfile
    {
        public string RegionId { get; private set; }
        public string AccessKeyId { get; private set; }
        public string AccessKeySecret { get; private set; }

        public static DefaultProfile GetProfile(string regionId, string accessKeyId, string secret)
        {
            return new DefaultProfile { RegionId = regionId, AccessKeyId = accessKeyId, AccessKeySecret = secret };
        }
    }
}

namespace Aliyun.Acs.Core
{
    /// <summary>
    /// A client of the service, for the profile it was made with.
    /// </summary>
    public class DefaultAcsClient
    {
        public DefaultAcsClient(DefaultProfile profile)
        {
            Profile = profile;
        }

        public DefaultProfile Profile { get; private set; }
    }
}
