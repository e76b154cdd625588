using System;
using System.Linq;
using GALSAVIK;
using UnityEngine;

namespace Example
{
    // Does the game's part: it makes the labels from the command line and calls the mod as the game does.
    class Program
    {
        static void Main(string[] args)
        {
            // Registers a font first, so a font is already there to be handed to the fontless
            // labels.
            new Font("Arial");
            UILabel[] labels = args.Select(text => new UILabel { text = text, fontSize = 20 }).ToArray();
            Doit.GKeysObj();
            // The label changes happen only during these frames; each frame walks a snapshot of
            // the object list.
            MonoBehaviour.RunFrames(3);
            foreach (UILabel label in labels)
            {
                Console.WriteLine("label: {0} | font {1} | size {2}", label.text, label.trueTypeFont.name, label.fontSize);
            }

            UILabel plain = new UILabel();
            Doit.LBInit(plain);
            Console.WriteLine("LBInit: a label with no font gets {0}", plain.trueTypeFont.name);

            // Per the tests, a dynamic font with a size above 16 comes back as 16.
            NGUIText.dynamicFont = Doit.myfont;
            NGUIText.finalSize = 25;
            string printed = "";
            Doit.Print(ref printed);
            Console.WriteLine("Print: finalSize 25 becomes {0}", NGUIText.finalSize);

            Texture2D texture = new Texture2D(2, 2, TextureFormat.ARGB32, false) { name = "atlas" };
            texture.SetPixels(0, 0, 2, 2, new[] { new Color(1, 0, 0, 1), new Color(0, 1, 0, 1), new Color(0, 0, 1, 1), new Color(1, 1, 1, 1) });
            Doit.SaveDDS(new UIAtlas { spriteMaterial = new Material { mainTexture = texture } }, new UISpriteData());
            string dump = Doit.strPath + texture.name + ".png";
            Console.WriteLine("SaveDDS: wrote {0}, GetFileSize: {1} bytes", dump, Doit.GetFileSize(dump));

            byte[] localization = Doit.SaveTxt(new TextAsset { bytes = new byte[0] });
            Console.WriteLine("SaveTxt: {0} bytes of Language.txt; loccsv starts \"{1}\"", localization.Length, Doit.loccsv.Split('\n')[0]);

            Doit.Msgbox("GALSAVIK: " + string.Join(", ", labels.Select(label => label.text)));
        }
    }
}
