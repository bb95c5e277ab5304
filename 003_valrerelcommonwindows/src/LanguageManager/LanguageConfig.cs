/*
 * Holds the UI language settings read from an XML configuration file, shared through a lazily
 * created singleton. InitXmlLangConfigFile must be called first. It loads the document, selects
 * the element under /Settings/Languages named after the lowercased language, and then fills the
 * right-to-left flag, font, file path, display name, list of available languages and default font
 * from it. Font falls back to the default font, which comes from the first font entry under the en
 * element or from the system default font.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace valrerel.common.windows.LanguageManager
{
    public class LanguageConfig
    {
        #region Private Members

        private const string LangXPath = "/Settings/Languages/";

        private string _xmlPath;
        private XmlNode _langNode;

        private string _langName;
        private bool _rightToLeft;
        private string _langFilePath;
        private string _name;
        private Font _font;
        private Dictionary<string, string> _languagesList;
        private MessageBoxOptions _messageBoxOption;
        private static LanguageConfig _instance;
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(LanguageConfig));
        private XmlDocument _langDoc;
        private Font _defaultFont;
        #endregion

        #region properties
        public Dictionary<string, string> LanguagesList { get => _languagesList; set => _languagesList = value; }

        public MessageBoxOptions MessageBoxOption { get => _messageBoxOption; }

        /// <summary>
        /// Created on first read. The setter can replace the instance; setting null makes the next
        /// read create a fresh, uninitialized one.
        /// </summary>
        public static LanguageConfig Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new LanguageConfig();
                }

                return _instance;
            }

            set => _instance = value;
        }
        #endregion
        #region Constructor
        private LanguageConfig()
        {
        }
        /// <summary>
        /// For "EN" the selected path is /Settings/Languages/en. A missing element throws. The Init
        /// steps below read _langDoc and _langNode, so they must follow the load. A missing rtl or
        /// name attribute, or a repeated language element, also throws out of this method.
        /// </summary>
        public void InitXmlLangConfigFile(string path, string langName)
        {
            _xmlPath = path;
            _langDoc = new XmlDocument();
            _langDoc.Load(path);
            this._langName = langName;
            this._langNode = _langDoc.SelectSingleNode(LangXPath + this._langName.ToLower());
            if (this._langNode == null)
            {
                throw new Exception(string.Format("Cant find language in the language's config file => {0}", this._langName));
            }
            InitRtl();
            InitFont();
            InitFilePath();
            InitName();
            InitLanguagesList();
            InitDefaultFont();
        }
        #endregion
        #region Public Methods
        public string LangName
        {
            get => _langName; set => _langName = value;
        }

        public bool RightToLeft { get => _rightToLeft; set => _rightToLeft = value; }
        public string LangFilePath { get => _langFilePath; set => _langFilePath = value; }
        public Font Font { get
            {
                if (_font == null)
                {
                    return DefaultFont;
                }
                return _font;
                } 
            set => _font = value;
        }

        /// <summary>
        /// Built lazily when unset. If no document has been loaded yet, the font list is empty and
        /// the system default font is used.
        /// </summary>
        public Font DefaultFont { get
            {
                if (_defaultFont == null)
                {
                    InitDefaultFont();
                }
                return _defaultFont;
            }
                set => _defaultFont = value;
        }



        #endregion
        #region Private Methods
        private void InitRtl()
        {
            // This if governs the whole if/else below. With attributes present, rtl must exist;
            // any value other than yes (case-insensitive) means left-to-right with no message box
            // options.
            if (this._langNode.Attributes != null)

                if (this._langNode.Attributes["rtl"].Value.ToLower() == "yes")
                {
                    this._rightToLeft = true;
                    this._messageBoxOption = MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading;
                }
                else
                {
                    this._rightToLeft = false;
                    this._messageBoxOption = 0;
                }
        }
        /// <summary>
        /// GetFontList returns a list or throws, never null. So an empty en list throws on index 0,
        /// and the catch picks the system default font.
        /// </summary>
        private void InitDefaultFont()
        {
            try
            {
                var fonts = GetFontList("en");
                if (fonts != null)
                    this._defaultFont = ConvertStringToFont(fonts[0]);
                else
                    this._defaultFont = SystemFonts.DefaultFont;
            }
            catch (Exception ex)
            {
                this._defaultFont = SystemFonts.DefaultFont;
            }
        }
        /// <summary>
        /// A conversion failure is logged at debug level and replaced by the system default font.
        /// </summary>
        private Font ConvertStringToFont(string sFont)
        {
            try
            {
                string familyName = sFont.Split(new[] { ',' })[0];

                var fc = new FontConverter();

                return fc.ConvertFromString(sFont) as Font;
            }
            catch (Exception ex)
            {
                log.Debug(ex.Message);
                log.Debug("Return the default font.");
                return SystemFonts.DefaultFont;
            }
        }
        /// <summary>
        /// Keeps the first entry whose converted font retains the requested family, e.g. "Arial,
        /// 12pt" must come back named Arial. If none does, or on any error, _font is null and Font
        /// falls back to DefaultFont.
        /// </summary>
        private void InitFont()
        {
            try
            {
                if (this._langNode.Attributes != null)
                {
                    foreach (string fontStr in GetFontList(this._langNode.Name))
                    {
                        string familyName = fontStr.Split(new[] { ',' })[0];

                        var fc = new FontConverter();

                        this._font = fc.ConvertFromString(fontStr) as Font;

                        // A name mismatch means the converter substituted another family, so the
                        // next entry is tried.
                        if (this._font.Name == familyName)
                            return;
                    }

                    this._font = null;
                    log.Info("Didn't find a font from the xml. Loading the default font.");
                }
            }
            catch (Exception ex)
            {
                log.Info("Failed to load the font from the xml or font setting not found.");
                this._font = null;
            }
        }
        /// <summary>
        /// Leaves the path unchanged when the file attribute is absent.
        /// </summary>
        private void InitFilePath()
        {
            try
            {
                if (this._langNode.Attributes?["file"] != null)
                    this._langFilePath = this._langNode.Attributes["file"].Value;
            }
            catch (Exception ex)
            {
            }
        }
        private void InitName()
        {
            try
            {
                if (this._langNode.Attributes != null)
                    this._name = this._langNode.Attributes["name"].Value;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Maps each language element's tag name to its name attribute. A repeated tag or a missing
        /// name attribute throws out of InitXmlLangConfigFile.
        /// </summary>
        private void InitLanguagesList()
        {
            try
            {
                this._languagesList = new Dictionary<string, string>();
                XmlNodeList languageNodes = this._langDoc.SelectNodes(LangXPath + "*");

                if (languageNodes != null)
                {
                    foreach (XmlNode node in languageNodes)
                    {
                        this._languagesList.Add(node.Name, node.Attributes["name"].Value);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the inner text of every child of the given language element, in document order,
        /// or an empty list when no document is loaded.
        /// </summary>
        private List<string> GetFontList(string lang)
        {
            try
            {
                List<string> fontList = new List<string>();

                if (_langDoc != null)
                {
                    XmlNodeList fontNodes = this._langDoc.SelectNodes(LangXPath + lang + "/*");

                    if (fontNodes != null)
                    {
                        foreach (XmlNode node in fontNodes)
                        {
                            fontList.Add(node.InnerText);
                        }
                    }
                }
                return fontList;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion
    }
}
