/*
 * A plain string container for an upload or playback response, with no parsing or decoding done
 * here.
 */
namespace SELNONO.APP.Domain
{
    public class Video
    {
        public string RequestId { get; set; }//本次请求的ID

        public string UploadAddress { get; set; }//文件的上传地址，一个BASE64编码的JSON格式的字符串，这个地址是OSS上传需要的地址，主要包括上传地址Endpoint、Bucket和对象名FileName等

        public string UploadAuth { get; set; }//上传时所需要的凭证，一个JSON格式的字符串经BASE64编码后的字符串，这个凭证是OSS上传时鉴权使用的，加密的，主要包括访问凭证AccessKeyID、访问凭证密钥AccessKeySecret和访问凭证Token等

        /// <summary>
        /// Status is kept as raw text, so callers must compare strings rather than an enum.
        /// </summary>
        public string Status { get; set; }//获取上传地址和凭证的状态

        public string Title { get; set; }//文件标题

        public string PlayAuth { get; set; }//播放凭证，播放地址
    }
}
