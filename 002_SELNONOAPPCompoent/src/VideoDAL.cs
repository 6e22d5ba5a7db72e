/*
 * Creates an Alibaba Cloud ACS client bound to the cn-shanghai region from the access key pair the
 * caller passes in.
 */
using Aliyun.Acs.Core.Profile;
using Aliyun.Acs.Core;
namespace SELNONO.APP.Compoent
{
    /// <summary>
    /// 视屏访问类
    /// </summary>
    public class VideoDAL
    {

        public static DefaultAcsClient InitVodClient(string accessKeyId, string accessKeySecret)
        {
            DefaultProfile profile = DefaultProfile.GetProfile("cn-shanghai", accessKeyId, accessKeySecret);
            return new DefaultAcsClient(profile);
        }

    }
}
