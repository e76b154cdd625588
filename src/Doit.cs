/*
 * Static helpers for a Unity mod. They find a folder beside the loaded assembly, create a
 * persistent GKeys host, and build one shared dynamic OS font for labels. They also shrink NGUI
 * print sizes, dump atlas textures as PNG files, and swap text assets for a language file. The
 * path and the font are static state, created once and reused.
 */
using System;
using System.Text;
using System.IO;
using System.Reflection;
using UnityEngine;
using System.Windows.Forms;
namespace GALSAVIK
{
    public class Doit : MonoBehaviour
    {
        public static long GetFileSize(string path)
        {
            FileInfo f = new FileInfo(path);

            return f.Length;
        }
        public static string ReadMe = "如果你看到了这个,请加QQ:123456789";
        /// <summary>
        /// Set once when the class is first used, so every dump goes to a GalsaVik folder beside
        /// the assembly.
        /// </summary>
        public static string strPath = GetPath() + "/GalsaVik/";

        public static string loccsv = "";

        public static Font myfont = null;
        public static string GetPath()
        {
            string path = Assembly.GetExecutingAssembly().CodeBase;
            int start = path[9] == ':' ? 8 : 7;
            int end = path.LastIndexOf('/');
            return path.Substring(start, end - start);
        }
        public static void GKeysObj()
        {

            GameObject obj = new GameObject("GKeys");
            GKeys gkeys = obj.AddComponent<GKeys>();
            // Keeps the host object alive across scene loads.
            GameObject.DontDestroyOnLoad(gkeys);
        }
        public static void LBInit(UILabel txt)
        {
            // The font is built once. Requesting U+4E00 to U+5DFF, which is 4096 ideographs,
            // pre-renders them into its texture.
            if (Doit.myfont == null)
            {
                Doit.myfont = Font.CreateDynamicFontFromOSFont("方正准圆简体", 32);
                string strChars = "";
                for (int i = 0x4E00; i < 0x5E00; i++)
                {
                    strChars += (char)i;
                }
                Doit.myfont.RequestCharactersInTexture(strChars);
            }

            // Only labels that lack a dynamic font get the shared one.
            if (txt.trueTypeFont == null)
            {
                txt.trueTypeFont = Doit.myfont;
            }
        }
        public static void Msgbox(string msg)
        {
            MessageBox.Show(msg);
        }
        public static void Print(ref string txt)
        {
            if (NGUIText.dynamicFont != null)
            {
                // Above 16, the size drops by a fifth, so 30 becomes 24.
                if (NGUIText.finalSize > 16)
                {
                    NGUIText.finalSize = (int)(NGUIText.finalSize * 0.8f);
                }
            }
        }
        public static void SaveDDS(UIAtlas ua, UISpriteData us)
        {
            Texture2D t = ua.spriteMaterial.mainTexture as Texture2D;
            if (t != null)
            {
                // Copies the pixels into a new ARGB32 texture before PNG encoding. The file is
                // named after the source texture and overwrites any earlier dump of that name.
                Texture2D tex = new Texture2D(t.width, t.height, TextureFormat.ARGB32, false);
                tex.SetPixels(0, 0, t.width, t.height, t.GetPixels());
                tex.Apply();
                byte[] b = tex.EncodeToPNG();
                Directory.CreateDirectory(strPath);
                FileStream fs = new FileStream(strPath + t.name + ".png", FileMode.Create);
                BinaryWriter bw = new BinaryWriter(fs);
                bw.Write(b);
                bw.Close();
                fs.Close();
            }
        }
        public static byte[] SaveTxt(TextAsset asset)
        {
            byte[] b=asset.bytes;
            // The asset's own bytes go unused. The language file text is cached in loccsv and
            // returned as UTF-8.
            loccsv = Resource1.Localization;
            return Encoding.UTF8.GetBytes(loccsv);
        }
    }
}
