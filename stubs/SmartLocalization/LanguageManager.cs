// Stand-in for SmartLocalization's LanguageManager: real text lookups from language files.
//
// Language files: one JSON object of key -> text per language, at
//     src/Resources/Localization/<code>.json      e.g. Localization/en.json: { "SETTINGS_LANGUAGE": "English" }
// where <code> is the language code the game stores and passes to ChangeLanguage ("en", "es", "pt-BR"...).
// A language is supported when its file exists in the Resources folder (UnityEngine.Resources.RootPath,
// by default "Resources" beside the build output) under Localization/; its text is read through
// Resources.Load<TextAsset>("Localization/<code>").text.
// English ("en") is the default and is loaded first. GetTextValue returns the current language's text, or
// the key itself when that language has no such key (never null). The instance is dropped on Engine.OnReset.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using UnityEngine;

namespace SmartLocalization
{
    public class LanguageManager
    {
        public const string DefaultLanguageCode = "en";
        private const string FolderName = "Localization";

        private static readonly Dictionary<string, string> SystemLanguageCodes = new Dictionary<string, string>
        {
            { "English", "en" }
        };

        private static LanguageManager instance;

        private Dictionary<string, string> texts = new Dictionary<string, string>();
        private string currentLanguageCode;

        static LanguageManager()
        {
            Engine.OnReset += () => instance = null;
        }

        private LanguageManager()
        {
            if (!Load(DefaultLanguageCode))
            {
                currentLanguageCode = DefaultLanguageCode;
                Debug.LogWarning("LOCALIZATION: no " + FolderName + "/" + DefaultLanguageCode + ".json in Resources");
            }
        }

        public static LanguageManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new LanguageManager();
                }
                return instance;
            }
        }

        /// <summary>True when a language file exists for that code (case-insensitive).</summary>
        public bool IsLanguageSupported(string languageCode)
        {
            return FindSupportedCode(languageCode) != null;
        }

        /// <summary>The device language (Application.systemLanguage) when a file exists for it, else "en".</summary>
        public string GetSupportedSystemLanguageCode()
        {
            string code;
            if (!SystemLanguageCodes.TryGetValue(Application.systemLanguage.ToString(), out code))
            {
                return DefaultLanguageCode;
            }
            return FindSupportedCode(code) ?? DefaultLanguageCode;
        }

        /// <summary>Loads that language's texts; an unsupported code keeps the current language (with a warning line).</summary>
        public void ChangeLanguage(string languageCode)
        {
            if (!Load(languageCode))
            {
                Debug.LogWarning("LOCALIZATION: language " + languageCode + " is not supported, keeping " + currentLanguageCode);
            }
        }

        public string GetTextValue(string key)
        {
            if (key == null)
            {
                return string.Empty;
            }
            string text;
            if (texts.TryGetValue(key, out text) && text != null)
            {
                return text;
            }
            return key;
        }

        private bool Load(string languageCode)
        {
            string code = FindSupportedCode(languageCode);
            if (code == null)
            {
                return false;
            }
            TextAsset asset = Resources.Load<TextAsset>(FolderName + "/" + code);
            string json = asset == null ? null : asset.text;
            Dictionary<string, string> loaded = null;
            if (!string.IsNullOrEmpty(json))
            {
                try
                {
                    loaded = JsonConvert.DeserializeObject<Dictionary<string, string>>(json);
                }
                catch (JsonException ex)
                {
                    Debug.LogError("LOCALIZATION: " + FolderName + "/" + code + ".json is not a JSON object of texts: " + ex.Message);
                    return false;
                }
            }
            texts = loaded ?? new Dictionary<string, string>();
            currentLanguageCode = code;
            return true;
        }

        private static string FindSupportedCode(string languageCode)
        {
            if (string.IsNullOrEmpty(languageCode))
            {
                return null;
            }
            string folder = Path.Combine(Resources.RootPath, FolderName);
            if (!Directory.Exists(folder))
            {
                return null;
            }
            foreach (string file in Directory.GetFiles(folder, "*.json"))
            {
                string code = Path.GetFileNameWithoutExtension(file);
                if (string.Equals(code, languageCode, StringComparison.OrdinalIgnoreCase))
                {
                    return code;
                }
            }
            return null;
        }
    }
}
