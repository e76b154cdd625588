using System;
using System.IO;
using System.Text;
using GALSAVIK;
using UnityEngine;
using Xunit;

// One class, so the tests run one at a time over the engine stand-in's shared objects.
public class DoitTests
{
    // Mono can abort at exit while xunit's runner is starting its exit watchdog; a short wait lets it start first.
    static int Main(string[] args)
    {
        int result = Xunit.Runner.InProc.SystemConsole.ConsoleRunner.Run(args).GetAwaiter().GetResult();
        System.Threading.Thread.Sleep(100);
        return result;
    }

    /// <summary>
    /// The folder where SaveTxt is expected to find Language.txt.
    /// </summary>
    static readonly string Languages = AppDomain.CurrentDomain.BaseDirectory + "7DaysToDie_Data/Managed/Languages/";

    [Fact]
    public void GKeysObj_TranslatesKnownLabelsAndGivesFontlessOnesTheFirstFont()
    {
        Font own = new Font("Arial");
        UILabel known = new UILabel { text = "New Game", fontSize = 20 };
        UILabel unknown = new UILabel { text = "Hello", trueTypeFont = own, fontSize = 20 };
        UILabel chinese = new UILabel { text = "你好", trueTypeFont = own, fontSize = 20 };

        Doit.GKeysObj();
        MonoBehaviour.RunFrames(2);

        Assert.Equal("新游戏", known.text);
        // Index 0 is the earliest Font built in the whole process, not necessarily own.
        Assert.Same(Resources.FindObjectsOfTypeAll<Font>()[0], known.trueTypeFont);
        // Only a translated label shrinks, from 20 to 19; the unknown one keeps 20.
        Assert.Equal(19, known.fontSize);
        Assert.Equal("Hello", unknown.text);
        // Text with no mapping, Chinese or not, is left as it is.
        Assert.Equal("你好", chinese.text);
        Assert.Equal(20, unknown.fontSize);
    }

    [Fact]
    public void Dictionary_DecodesEscapesStripsEndKeepsFirstMappingAndSkipsLinesWithoutSeparator()
    {
        Font own = new Font("Arial");
        UILabel escaped = new UILabel { text = "Press\r\nStart", trueTypeFont = own };
        UILabel duplicate = new UILabel { text = "Save", trueTypeFont = own };
        UILabel noSeparator = new UILabel { text = "Load", trueTypeFont = own };

        // AddComponent only constructs the behaviour, which registers it; one frame then runs its
        // Start and Update.
        new GameObject("MyToolObj").AddComponent<MyToolObj>();
        MonoBehaviour.RunFrames(1);

        // A label holding CR LF must map to a value whose escape decodes to a bare LF.
        Assert.Equal("按\n开始", escaped.text);
        // Expects the first mapping for "Save" to win over later ones.
        Assert.Equal("保存", duplicate.text);
        // A dictionary line without the separator is skipped, so the text stays.
        Assert.Equal("Load", noSeparator.text);
    }

    [Fact]
    public void LBInit_GivesTheSharedFontOnlyToLabelsWithoutOne()
    {
        Font own = new Font("Arial");
        UILabel bare = new UILabel();
        UILabel styled = new UILabel { trueTypeFont = own };

        Doit.LBInit(bare);
        Doit.LBInit(styled);

        Assert.NotNull(bare.trueTypeFont);
        Assert.Same(Doit.myfont, bare.trueTypeFont);
        // A label that already has a font keeps it.
        Assert.Same(own, styled.trueTypeFont);
    }

    [Fact]
    public void Print_ShrinksOnlyDynamicFontSizesAboveSixteen()
    {
        string text = "x";
        NGUIText.dynamicFont = new Font("Arial");
        NGUIText.finalSize = 20;
        Doit.Print(ref text);
        Assert.Equal(16, NGUIText.finalSize);
        // A second call at 16 must not shrink further.
        Doit.Print(ref text);
        Assert.Equal(16, NGUIText.finalSize);

        // Without a dynamic font the size is left alone.
        NGUIText.dynamicFont = null;
        NGUIText.finalSize = 20;
        Doit.Print(ref text);
        Assert.Equal(20, NGUIText.finalSize);
    }

    [Fact]
    public void SaveDDS_WritesTheTextureAsPngBesideTheModAndReplacesAnOlderDump()
    {
        Assert.Equal(Path.GetDirectoryName(typeof(Doit).Assembly.Location) + "/GalsaVik/", Doit.strPath);
        // Deleting the folder makes SaveDDS create it itself.
        if (Directory.Exists(Doit.strPath))
        {
            Directory.Delete(Doit.strPath, true);
        }
        Texture2D big = new Texture2D(64, 64, TextureFormat.ARGB32, false) { name = "dump" };
        Color[] colors = new Color[64 * 64];
        for (int i = 0; i < colors.Length; i++)
        {
            // Red is column×4 and green is row×4, steps that survive the /255 and back; e.g. i=65
            // gives (4, 4, 0).
            colors[i] = new Color(i % 64 * 4 / 255f, i / 64 * 4 / 255f, 0, 1);
        }
        big.SetPixels(0, 0, 64, 64, colors);

        Doit.SaveDDS(new UIAtlas { spriteMaterial = new Material { mainTexture = big } }, new UISpriteData());

        using (System.Drawing.Bitmap image = new System.Drawing.Bitmap(new MemoryStream(File.ReadAllBytes(Doit.strPath + "dump.png"))))
        {
            Assert.Equal(64, image.Width);
            Assert.Equal(64, image.Height);
            for (int i = 0; i < colors.Length; i++)
            {
                // Row 0 is the bottom row, so row r lands at image y 63−r; i=0 is checked at (0,
                // 63).
                Assert.Equal(System.Drawing.Color.FromArgb(255, i % 64 * 4, i / 64 * 4, 0), image.GetPixel(i % 64, 63 - i / 64));
            }
        }

        Texture2D small = new Texture2D(2, 2, TextureFormat.ARGB32, false) { name = "dump" };
        Doit.SaveDDS(new UIAtlas { spriteMaterial = new Material { mainTexture = small } }, new UISpriteData());
        // The same name overwrites the 64×64 dump, and the file must equal the small texture's PNG
        // exactly.
        Assert.Equal(small.EncodeToPNG(), File.ReadAllBytes(Doit.strPath + "dump.png"));
    }

    [Fact]
    public void SaveDDS_WritesNothingWhenTheMainTextureIsNotATexture2D()
    {
        // A plain Texture is not a Texture2D, so no file may appear.
        Doit.SaveDDS(new UIAtlas { spriteMaterial = new Material { mainTexture = new Texture { name = "plain" } } }, new UISpriteData());

        Assert.False(File.Exists(Doit.strPath + "plain.png"));
    }

    [Fact]
    public void SaveTxt_ReturnsLanguageTxtWhateverTheAssetHolds()
    {
        byte[] result = Doit.SaveTxt(new TextAsset { bytes = Encoding.UTF8.GetBytes("ignored") });

        // The asset's own bytes are ignored.
        Assert.Equal(File.ReadAllBytes(Languages + "Language.txt"), result);
        Assert.Equal(File.ReadAllText(Languages + "Language.txt"), Doit.loccsv);
    }

    [Fact]
    public void GetFileSize_GivesTheLengthAndThrowsForAMissingFile()
    {
        string path = Path.GetTempFileName();
        File.WriteAllBytes(path, new byte[5]);
        Assert.Equal(5, Doit.GetFileSize(path));

        File.Delete(path);
        // A missing file throws rather than giving 0.
        Assert.Throws<FileNotFoundException>(() => Doit.GetFileSize(path));
    }
}
