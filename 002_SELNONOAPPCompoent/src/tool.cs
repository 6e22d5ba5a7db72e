/*
 * Collects unrelated static helpers: deserialising an Employee from JSON, writing QR code images
 * to disk, sending form-encoded HTTP POST requests, finding the first and last day of the current
 * month, and saving a compressed copy of an image. productImage may rewrite the target path from
 * configuration and CommonDAL before saving, uses GetEncoder to pick the codec, and then disposes
 * the image it was given. The other helpers share no state.
 */
using System.Web;
using System.Web.Script.Serialization;
using System.Configuration;
using SELNONO.APP.Domain;
using System.Net;
using System.Collections.Generic;
using ThoughtWorks.QRCode.Codec;
using System.IO;
using System;
using System.Text;
using System.Drawing;
using System.Drawing.Imaging;
namespace SELNONO.APP.Compoent
{

    public class tool
    {

        /// <summary>
        /// 传递进来的字符串反序列化（实体）
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static SELNONO.APP.Domain.Employee deSerializerModel(string str)
        {

            var json = new JavaScriptSerializer();
            // The serializer's default length limit would reject large payloads, so it is raised
            // to the largest int value.
            json.MaxJsonLength = int.MaxValue;
            return json.Deserialize<SELNONO.APP.Domain.Employee>(str);

        }

        public static string createQRCode(string enCodeString, string filepath)
        {
            string errorMessage = string.Empty;


            // An existing file is left as it is, so a different enCodeString is not written to a
            // path already used.
            if (!File.Exists(filepath))
            {

                string directory = Path.GetDirectoryName(filepath);
                if (!Directory.Exists(directory))
                {

                    Directory.CreateDirectory(directory);
                    
                }
             
                // The string is encoded as UTF-8 and the bitmap is disposed after saving.
                // Exceptions from directory creation, encoding or saving propagate, and the
                // returned message is empty on every normal return.
                using (var qrCode = new QRCodeEncoder().Encode(enCodeString, System.Text.Encoding.UTF8))
                {
                    qrCode.Save(filepath);
                }
            }
            return errorMessage;
        }

        /// <summary>
        /// 
        ///  POST MODE
        /// </summary>
        /// <param name="url"></param>
        /// <param name="dic"></param>
        /// <returns></returns>
        public static string GetPostJson(string url, Dictionary<string, string> dic)
        {    
            Encoding encoding = Encoding.UTF8;        
            string result = "";
            try
            {                
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);                
                req.Method = "POST";                
                req.ContentType = "application/x-www-form-urlencoded";
                StringBuilder builder = new StringBuilder();
                int i = 0;
                // Pairs are joined with & in the dictionary's enumeration order; values are
                // URL-encoded as UTF-8, but names are not encoded.
                foreach (var item in dic)
                {                    
                    if (i > 0)                        
                        builder.Append("&");
                    int a=0;
                    // An integer key marks a value of the form name|value, so the same field name
                    // can appear under several keys. For key 1 with value a|b c, a becomes the
                    // name and b c is encoded, giving a=b+c. A value without | gives IndexOf -1,
                    // Substring throws, and that exception's message is returned.
                    if (int.TryParse(item.Key, out a))
                    {
                        a = item.Value.IndexOf('|');
                        builder.AppendFormat("{0}={1}", item.Value.Substring(0, a), HttpUtility.UrlEncode(item.Value.Substring(a + 1), encoding));                       
                    }
                    else
                    {
                        builder.AppendFormat("{0}={1}", item.Key, HttpUtility.UrlEncode(item.Value, encoding));
                    }
                    i++;                    

                }             
                // ContentLength is the UTF-8 byte count of the body, not its character count.
                byte[] data = System.Text.Encoding.UTF8.GetBytes(builder.ToString());                
                req.ContentLength = data.Length;                
                using (Stream reqStream = req.GetRequestStream())                
                {                    
                    reqStream.Write(data, 0, data.Length);               
                    reqStream.Close();                   
                    reqStream.Dispose();               
                }             
                using (var resp = (HttpWebResponse)req.GetResponse())               
                {                    
                    using (var reader = new StreamReader(resp.GetResponseStream(), System.Text.Encoding.UTF8))                    
                    {                        
                        result = reader.ReadToEnd();               
                    }              
                }          
            }            
            catch (Exception ex)     
            {
                // Any failure, including the WebException GetResponse throws for an HTTP error
                // status, comes back as the exception message in place of a response body.
                result = ex.Message;
            }             
            return result;     
        }

        /// <summary>
        /// 得到每个月的最后一天
        /// </summary>
        /// <returns></returns>
        public static DateTime getLastMonthDay()
        {
            DateTime date = DateTime.Now;
            // Takes the first of the current month at midnight, moves one month forward and steps
            // back one day. For April this gives the 30th, and for February the 28th or 29th as
            // the year requires.
            DateTime result = new DateTime(date.Year, date.Month, 1);
            result = result.AddMonths(1);
            result = result.AddDays(-1);
            return result;
        }

        /// <summary>
        /// 获得每月第一天
        /// </summary>
        /// <returns></returns>
        public static DateTime getFirstMonthDay()
        {
            DateTime date = DateTime.Now;
            // Uses local time from DateTime.Now, and the result has a zero time of day.
            return new DateTime(date.Year, date.Month, 1);
        }

        /// <summary>
        /// 压缩图片
        /// </summary>
        /// <param name="big"></param>
        /// <param name="Saveurl"></param>
        /// <param name="isPng">是否是Png图片</param>
        /// <param name="city">所属城市</param>
        public static void productImage(Image big, string Saveurl, bool isPng,string city)
        {
            try
            {
                // The sjl setting chooses between two path rules. Only the two named values fall
                // back to the kcimg folder when no FTP name is found.
                string sjl = ConfigurationManager.AppSettings["sjl"];
                string FtpName = "";
                if (sjl == "FZREMY" || sjl == "LSHJ")
                {
                    // Only HouseKC or BuildKC paths that contain 1.png are moved. The kcpic check
                    // stops a path that already contains kcpic from being prefixed twice.
                    if ((Saveurl.Contains("HouseKC") || Saveurl.Contains("BuildKC"))
                                                                 && (Saveurl.Contains("1.png") && !Saveurl.Contains(CommonTool.kcpic)))
                    {
                        string strIOS = "【" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "】" + (CommonTool.isios() ? "苹果" : "安卓") + ":" + Saveurl;
                        FtpName = CommonDAL.getFtpName(city);
                        if (string.IsNullOrEmpty(FtpName))
                        {
                            Saveurl = CommonTool.kcpic + CommonTool.kcimg + Saveurl;
                        }
                        else
                        {
                            // Here FtpName is non-empty, so the result is kcpic, a backslash, the
                            // FTP name and the original path.
                            Saveurl = CommonTool.kcpic + (string.IsNullOrEmpty(FtpName) ? "" : "\\" + FtpName) + Saveurl;
                        }
                    }
                }
                else if (Saveurl.Contains("HouseKC") || Saveurl.Contains("BuildKC"))
                {
                    if (Saveurl.Contains("1.png") && !Saveurl.Contains(CommonTool.kcpic))
                    {
                        string strIOS = "【" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "】" + (CommonTool.isios() ? "苹果" : "安卓") + ":" + Saveurl;
                        FtpName = CommonDAL.getFtpName(city);
                        // For other sjl values, a missing FTP name just drops that segment, with
                        // no kcimg fallback.
                        Saveurl = CommonTool.kcpic + (string.IsNullOrEmpty(FtpName) ? "" : "\\" + FtpName) + Saveurl;
                    }
                }
                // The folder is created first because saving into a missing directory fails.
                string dir = Path.GetDirectoryName(Saveurl);
                if (!Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }
                using (var encoderParams = new EncoderParameters(1))
                {
                    // PNG is used only when isPng is true; every other call saves as JPEG.
                    ImageCodecInfo info = GetEncoder(isPng ? ImageFormat.Png : ImageFormat.Jpeg);
                    using (EncoderParameter q = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, 50L))
                    {
                        encoderParams.Param[0] = q;
                        // The image is saved at quality 50. If no matching codec is found, info is
                        // null and Save fails, and that failure is thrown to the caller below.
                        big.Save(Saveurl, info, encoderParams);
                    }
                }

            }
            catch (Exception)
            {
                // The image is disposed on both the failure path and the success path, so the
                // caller hands over ownership and must not use big after this call.
                big.Dispose();
                throw;
            }
            big.Dispose();
        }

        /// <summary>
        /// Finds the image codec for the given format, searching the decoder list.
        /// </summary>
        /// <param name="format">The format.</param>
        /// <returns></returns>
        private static ImageCodecInfo GetEncoder(ImageFormat format)
        {
            ImageCodecInfo[] codecs = ImageCodecInfo.GetImageDecoders();

            foreach (ImageCodecInfo codec in codecs)
            {
                // Returns the first codec whose format ID equals the format's GUID, or null when
                // none matches.
                if (codec.FormatID == format.Guid)
                {
                    return codec;
                }
            }
            return null;
        }
    }


}
