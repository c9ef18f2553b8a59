/*
 * Plain public-field classes forming a settings tree, where ConfigData groups the font,
 * node-generation, color and general settings as separate objects.
 */
using System.Windows.Forms;

namespace SubtitleFactory
{
    public class FontSetting
    {
        public int size;
        public string family;
    }
    public class GenNodeSetting
    {
        public float sFilter;
        public float eFilter;
        public float height;
        public float peak;
        public string showTime;
    }
    public class ColorSetting
    {
        public int backColor;
        public int fontColor;
        public int idColor;
    }

    // -------------- Other ------------
    public class GeneralSetting
    {
        public bool bShowPath;
    }

    public class ConfigData
    {
        /// <summary>
        /// Each group is a reference field, so it stays null until an instance is assigned to it.
        /// </summary>
        public FontSetting fontSetting;
        public GenNodeSetting genNodeSetting;
        public ColorSetting colorSetting;
        public GeneralSetting generalSetting;
    }
}
