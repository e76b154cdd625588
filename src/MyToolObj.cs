/*
 * Replaces UI label text from a dictionary loaded from a language file, and gives labels without a
 * dynamic font a fallback font. Start takes one snapshot of the loaded labels, fonts and textures,
 * then parses the dictionary. After that, Update scans those same labels every frame and counts
 * frames for an FPS figure. Labels created after Start are only seen once GKeys recreates this
 * object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using System.Windows.Forms;
namespace GALSAVIK
{
    public class MyToolObj:MonoBehaviour
    {
        public GUIStyle style_lb;
        private float btWidth = 80f;
        private float btHeight = 30f;
        #region public VoidCall
        private void Awake()
        {
            
        }
        // Use this for initialization
        void Start()
        {
            // Resets the FPS window so the first measurement starts now.
            lastInterval = Time.realtimeSinceStartup;
            frames = 0;
            m_ReplacedFiles.Clear();
            // FindObjectsOfTypeAll also returns inactive objects and assets, so this snapshot
            // covers hidden labels too.
            m_labels = Resources.FindObjectsOfTypeAll<UILabel>();
            m_textures = Resources.FindObjectsOfTypeAll<Texture2D>();
            m_uifonts = Resources.FindObjectsOfTypeAll<UIFont>().ToList<UIFont>();
            m_UEfonts = Resources.FindObjectsOfTypeAll<Font>().ToList<Font>();
            m_uiinputs = Resources.FindObjectsOfTypeAll<UIInput>().ToList<UIInput>();
            
            m_idx_max = m_textures.Length;

            UIFont f;
            foreach(UIFont uf in m_uifonts)
            {
                if(uf!=null&&uf.dynamicFont==null)
                {
                    f=uf;
                }
            }
            if (m_font == null)
            {
                // The glyph request covers the dictionary, the language file, ASCII letters and
                // digits, plus the ideograph block, so they are rendered in advance.
                string strChars = Resource1.dic+Resource1.Localization+ "qwertyuiopasdfghjklzxcvbnmQWERTYUIOPLKJHGFDSAZXCVBNM1234567890";
                m_font = Font.CreateDynamicFontFromOSFont("方正准圆简体", 32);
                for (int i = 0x4E00; i < 0x5E00; i++)
                {
                    strChars += (char)i;
                }
                m_font.RequestCharactersInTexture(strChars);
            }
            foreach (Texture2D tex in m_textures)
            {
            }
            // Each line has the form key==value. Literal \r and \n become real control characters,
            // and [end] is stripped from the value. For example, "A\nB==C[end]" maps "A", newline,
            // "B" to "C". Lines with fewer than two non-empty parts are skipped, and only the
            // first two parts are used. For a repeated key, the first one wins.
            string[] dicstr = Resource1.dic.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < dicstr.Length; i++)
            {
                string str = dicstr[i];
                if (str == "" || str == null)
                {
                    continue;
                }
                string[] str2 = str.Split(new string[] { "==" }, StringSplitOptions.RemoveEmptyEntries);
                if (str2.Length >= 2)
                {
                    str2[1] = str2[1].Replace(@"\r", "\r");
                    str2[0] = str2[0].Replace(@"\r", "\r");
                    str2[1] = str2[1].Replace(@"\n", "\n");
                    str2[0] = str2[0].Replace(@"\n", "\n");
                    str2[1] = str2[1].Replace(@"[end]", "");
                    if (!m_English.ContainsKey(str2[0]))
                    {
                        m_English.Add(str2[0], str2[1]);
                    }
                }

            }
        }
        void FixedUpdate()
        {
        }
        private float fps;
        void Update()
        {
            

            foreach(UILabel l in m_labels)
            {
                if (l == null)
                {
                    continue;
                }
                string strText = l.text;
                bool hasChinese = false;

                foreach (char c in strText)
                {
                    // Any character above U+2000 marks the text as already translated, so it is
                    // skipped.
                    if (c > 0x2000)
                    {
                        hasChinese = true;
                        break;
                    }
                }
                if (!hasChinese)
                {
                    // Unknown text is stored mapped to itself, so later frames leave it as it is.
                    // Known text is swapped for its value.
                    if (!m_English.ContainsKey(strText))
                    {
                        m_English.Add(strText, strText);
                    }
                    else
                    {

                        l.text = m_English[strText];
                    }
                }
                // Applies once per label, because the font is no longer null afterwards. It uses
                // the first loaded Font, not m_font, and shrinks the size by 5 percent, so 20
                // becomes 19.
                if(l.trueTypeFont==null)
                {
                    l.trueTypeFont = m_UEfonts[0];
                    l.fontSize = (int)(l.fontSize*0.95f);
                }
            }
            GetFps();
        }
        private void GetFps()
        {
             frames++;
             float time = Time.realtimeSinceStartup;
             // After more than updateInterval seconds, fps is the frame count divided by the
             // elapsed time, so 75 frames in 1.25 s gives 60. Real time ignores timeScale.
             if (time > lastInterval + updateInterval)
             {
                 fps = frames / (time - lastInterval);
                 frames = 0;
                 lastInterval = time;
             }
        }
        void WaitForEndOfFrame()
        {

        }
        void OnGUI()
        {

        }
        void OnDisable()
        {

        }


        void OnApplicationQuit()
        {

        }
        #endregion

        #region private Fun&vars
        public Font m_font;
        float updateInterval = 1f;//间隔
        private float lastInterval;//最后的时间读取
        private int frames;//帧
        private int m_idx_max = 0;
        private int m_idx_cur = 0;
        private Texture2D m_tex2D = null;
        private Texture m_tex = null;
        private GameObject[] m_Objs;
        private Material[] m_Materials;
        private Renderer[] m_renderers;
        private Texture2D[] m_textures;
        private List<UIInput> m_uiinputs;
        private List<UIFont> m_uifonts;
        private List<UnityEngine.Font> m_UEfonts;
        private UILabel[]  m_labels;
        /// <summary>
        /// Maps source label text to its replacement. It also grows with every untranslated text
        /// seen.
        /// </summary>
        private Dictionary<string, string> m_English = new Dictionary<string, string>();
        private Dictionary<string, bool> m_ReplacedFiles = new Dictionary<string, bool>();
        private string strPath = GALSAVIK.Doit.strPath;
        #endregion
    }
}
