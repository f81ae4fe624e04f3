/*
 * Generates a four-digit image code and stores it in session under sysCheckCode for the login and
 * reset pages. Digits are chosen with a cryptographic generator. The 400x45 PNG's noise lines,
 * per-character fonts and colours, and noise pixels use System.Random instead. The image is sent
 * with no-cache headers, and the code is saved to session only after the image is written.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Text;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;

public partial class Order_admin_index_ValidCode : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        //创建随机数字符串
        string checkCode = string.Empty;

        string[] fontFamilys = {
        "仿宋", "华文中宋", "华文仿宋", "华文宋体", "华文彩云", 
        "华文新魏","华文楷体", "华文琥珀", "华文细黑", "华文行楷", "华文隶书", "宋体", "幼圆", "微软雅黑", "新宋体", "方正姚体", 
        "方正舒体", "楷体", "隶书","黑体"
        };

        // Noise lines, characters and noise pixels all draw their colour from these two entries.
        Color[] colors = { Color.FromArgb(0x7C, 0xB5, 0xEC), Color.FromArgb(0x43, 0x43, 0x48),  };

        ////【1】定义字符
        char[] chars = { '0', '1', '2', '3', '4', '5', '6', '8', '9' };
        // Used only for drawing positions, fonts and colours, never for the code itself.
        Random random = new Random();

        //产生一个随机字符串；
        using (System.Security.Cryptography.RandomNumberGenerator rng = System.Security.Cryptography.RandomNumberGenerator.Create())
        {
            byte[] buffer = new byte[4];
            for (int i = 0; i < 4; i++)
            {
                rng.GetBytes(buffer);
                // Each digit is a random 32-bit value modulo the nine entries. For example, 16 % 9
                // = 7 picks chars[7], which is '8' because the list has no '7'.
                checkCode = checkCode + chars[BitConverter.ToUInt32(buffer, 0) % (uint)chars.Length];
            }
        }

        // Characters are placed 80 pixels apart starting at x = 8 (8, 88, 168, 248 for four
        // digits), so a longer code needs a wider bitmap.
        Bitmap image = new Bitmap(400, 45);//注意 宽度要随着验证码字符长度控制
        Graphics g = Graphics.FromImage(image);
        g.Clear(Color.FromArgb(0xE2, 0xE2, 0xE2));//设置填充颜色；

        for (int i = 0; i < 5; i++)
        {
            int x1 = random.Next(image.Width);
            int y1 = random.Next(image.Height);
            int x2 = random.Next(image.Width);
            int y2 = random.Next(image.Height);
            Color clr = colors[random.Next(colors.Length)];
            using (Pen pen = new Pen(clr))
            {
                g.DrawLine(pen, x1, y1, x2, y2);
            }
        }

        int familyCount = fontFamilys.Length;
        for (int i = 0; i < checkCode.Length; i++)
        {
            string fontFamily = fontFamilys[random.Next(familyCount)];
            using (Font font = new Font(fontFamily, 30))  //字体号
            {
                Color clr = colors[random.Next(colors.Length)];
                using (SolidBrush brush = new SolidBrush(clr))
                {
                    g.DrawString(checkCode[i].ToString(), //字符串
                    font,//字体
                    brush,//填充色
                    i * 80 + 8, 3);//坐标位置
                }
            }
        }

        // 图片噪点
        for (int i = 0; i < 20; i++)
        {
            int x = random.Next(image.Width);
            int y = random.Next(image.Height);
            Color color = colors[random.Next(colors.Length)];

            image.SetPixel(x, y, color);
        }

        //禁止缓存
        Response.Buffer = true;
        // An expiry in the past plus no-cache headers make the browser request a new image, and so
        // a new code, on each load.
        Response.ExpiresAbsolute = DateTime.Now.AddMilliseconds(0);
        Response.Expires = 0;
        Response.CacheControl = "no-cache";
        Response.AppendHeader("Pragma", "No-Cache");

        //保存会话
        MemoryStream ms = new System.IO.MemoryStream();
        try
        {
            image.Save(ms, ImageFormat.Png);
            // ClearContent drops any page markup already buffered, so the response carries only
            // the PNG bytes.
            Response.ClearContent();
            Response.ContentType = "image/Png";
            Response.BinaryWrite(ms.ToArray());
        }
        finally
        {
            image.Dispose();
            g.Dispose();
        }
        // Set after the image is written; if saving throws, this line is skipped and any earlier
        // code stays in session.
        Session["sysCheckCode"] = checkCode;
    }
}
