// Stand-in for the ThoughtWorks.QRCode SDK (not served by any registry here): only the member that
// 002's tool.createQRCode calls. The QR code itself is made by the QRCoder package.
using System.Drawing;
using System.Text;
using QRCoder;

namespace ThoughtWorks.QRCode.Codec
{
    /// <summary>
    /// Encodes text as a QR code picture.
    /// </summary>
    public class QRCodeEncoder
    {
        /// <summary>
        /// The QR code of content, with its text in the given encoding (UTF-8 is marked as such in the code), as a bitmap.
        /// </summary>
        public Bitmap Encode(string content, Encoding encoding)
        {
            using (var generator = new QRCodeGenerator())
            using (QRCodeData data = generator.CreateQrCode(content, QRCodeGenerator.ECCLevel.M, encoding.WebName == Encoding.UTF8.WebName))
            using (var code = new QRCoder.QRCode(data))
            {
                return code.GetGraphic(4);
            }
        }
    }
}
