/*
 * Generates a four-digit check code, draws it as a PNG with interference lines and noise pixels,
 * sends the image with caching disabled, and stores the code in session as CheckCode for the login
 * page to compare against. The digits come from a cryptographic generator, while System.Random
 * only picks colors, fonts and positions.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing;
using System.IO;
using System.Drawing.Imaging;
using System.Security.Cryptography;

public class ValidCode : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        string checkCode = string.Empty;

        Color[] baseColors ={ Color.FromArgb(0x7c, 0xb5, 0xec), Color.FromArgb(0x43, 0x43, 0x48) };
        string[] fonts ={ "仿宋","华文中宋", "华文仿宋", "华文宋体", "华文彩云", "华文新魏", "华文楷体",
                           "华文琥珀", "华文细黑", "华文行楷", "华文隶书", "宋体","幼圆","微软雅黑",
                           "新宋体","方正姚体","方正舒体","楷体","隶书","黑体"};
        char[] srcChars = { '0', '1', '2', '3', '4', '5', '6', '8', '9' };

        Random random = new Random();

        //生成默认的验证序列
        using (RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider())
        {
            byte[] buffer = new byte[4];
            for (int i = 0; i < 4; i++)
            {
                rng.GetBytes(buffer);
                // Each digit comes from four random bytes read as an unsigned integer and reduced
                // modulo the nine-character set; for example 4000000000 % 9 = 4 picks srcChars[4],
                // which is '4'.
                checkCode += srcChars[BitConverter.ToUInt32(buffer, 0) % (uint)srcChars.Length];
            }
        }
        Bitmap img = new Bitmap(400, 45);
        Graphics graph = Graphics.FromImage(img);

        graph.Clear(Color.FromArgb(0xe2, 0xe2, 0xe2));
        //画干扰线
        for (int i = 0; i < 5; i++)
        {
            int sx = random.Next(400);
            int sy = random.Next(45);
            int ex = random.Next(400);
            int ey = random.Next(45);
            Color c = baseColors[random.Next(baseColors.Length)];
            using (Pen pen = new Pen(c))
            {
                graph.DrawLine(pen, sx, sy, ex, ey);
            }
        }

        int fontCount = fonts.Length;
        //画验证字符
        for (int i = 0; i < checkCode.Length; i++)
        {

            string fontName = fonts[random.Next(fontCount)];
            Color c = baseColors[random.Next(baseColors.Length)];
            using (Font font = new Font(fontName, 30))
            using (SolidBrush brush = new SolidBrush(c))
            {
                // Each character gets its own 80-pixel slot across the 400-pixel width, starting 8
                // pixels in: x = 8, 88, 168, 248.
                graph.DrawString(checkCode[i].ToString(), font, brush, i * 80 + 8, 3);
            }
        }

        //画噪点
        for (int i = 0; i < 20; i++)
        {
            int px = random.Next(img.Width);
            int py = random.Next(img.Height);
            Color c = baseColors[random.Next(baseColors.Length)];
            img.SetPixel(px, py, c);
        }


        
        //输出 
        Response.Buffer = true;
        // These settings stop browsers and proxies from caching, so each reload requests a new
        // image and code.
        Response.ExpiresAbsolute = System.DateTime.Now.AddMilliseconds(0);
        Response.Expires = 0;
        Response.CacheControl = "no-cache";
        Response.AppendHeader("Pragma", "No-Cache");
        MemoryStream stream = new MemoryStream();
        try
        {
            img.Save(stream, ImageFormat.Png);
            Response.ClearContent();
            Response.ContentType = "image/Png";
            Response.BinaryWrite(stream.ToArray());
        }
        finally
        {
            img.Dispose();
            graph.Dispose();
        }
        
        // The session value is replaced only after the image is written, and the next login
        // attempt compares against this code.
        Session["CheckCode"] = checkCode;
    }
}
