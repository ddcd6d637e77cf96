/*
 * Keeps protocol feature settings as text in a dictionary whose keys are lower-cased on every
 * write and lookup, so names match regardless of case. The default constructor seeds
 * protocolVersion with "legacy", and the copying constructor runs it first, so a supplied
 * protocolVersion replaces that seed. The typed getters find the lowered key and convert its text
 * to int, DateTime or bool. They return a default or null when the key is null or empty, is
 * absent, or its text fails the matching api validation extension.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelneRen.API.Common;

namespace JalneTix
{
    public class EvleviaProtocolFeatures
    {
        /// <summary>
        /// Every key stored here has already been lower-cased by addItem, so read entries only
        /// through the lowered key.
        /// </summary>
        private Dictionary<string, string> features { get; set; }
        public EvleviaProtocolFeatures()
        {
            features = new Dictionary<string, string>();
            addItem("protocolVersion", "legacy");
        }
        public EvleviaProtocolFeatures( Dictionary<string,string> newFeatures) : this()
        {
            // newFeatures must not be null, since addRange enumerates its keys directly.
            addRange(newFeatures);
        }

        public string protocolVersion
        {
            get { return getStingValue("protocolVersion"); }
            set { addItem("protocolVersion", value); }
        }
        public bool hashedToken
        {
            get
            {
                // A missing key, or text that apiIsValidBoolean rejects, gives null here, and the
                // next line turns that into false.
                bool? result = getNullableBooleanValue("hashedToken");
                return result.HasValue ? result.Value : false; 
            }
            set { addItem("hashedToken", value.ToString()); }
        }

        public void addItem(string key, string value)
        {
            if (string.IsNullOrEmpty(key))
                return;
            // Keys that differ only in case share one entry, so the last write wins; a null or
            // empty key is dropped silently.
            if (features.Keys.Contains(key.ToLower()))
            {
                features[key.ToLower()] = value;
            }
            else
            {
                features.Add(key.ToLower(), value);
            }
        }
        public void addRange(Dictionary<string, string> newFeatures)
        {
            // If newFeatures holds both "Foo" and "foo", both map to "foo", and whichever is
            // enumerated later keeps its value.
            foreach (string sKey in newFeatures.Keys)
            {
                if (string.IsNullOrEmpty(sKey))
                    continue;
                addItem(sKey, newFeatures[sKey]);
            }
        }
        public string getStingValue( string key, string defaultValue = null)
        {
            if (string.IsNullOrEmpty(key))
                return defaultValue;
            if (features.Keys.Contains(key.ToLower()))
                return features[key.ToLower()];
            return defaultValue;

        }
        public int getIntValue(string key, int defalutValue =0)
        {
            if (string.IsNullOrEmpty(key))
                return defalutValue;
            if (features.Keys.Contains(key.ToLower()))
            {
                string item = features[key.ToLower()];
                // int.Parse is reached only after apiIsValidNumber accepts the text; otherwise the
                // default comes back.
                if (item.apiIsValidNumber())
                    return int.Parse(item);
            }
            return defalutValue;

        }
        public int? getNullableIntValue(string key)
        {
            if (string.IsNullOrEmpty(key))
                return null;
            if (features.Keys.Contains(key.ToLower()))
            {
                string item = features[key.ToLower()];
                if (item.apiIsValidNumber())
                    return int.Parse(item);
            }
            return null;

        }
        public DateTime? getDateValue(string key)
        {
            if (string.IsNullOrEmpty(key))
                return null;
            if (features.Keys.Contains(key.ToLower()))
            {
                string item = features[key.ToLower()];
                if (item.apiIsValidDate())
                    return DateTime.Parse(item);
            }
            return null;

        }
        public bool getBooleanValue(string key, bool defaultValue = false)
        {
            if (string.IsNullOrEmpty(key))
                return defaultValue;
            // Unlike getNullableBooleanValue, no validity check runs first; the default is handed
            // to apiGetBooleanValue instead.
            if (features.Keys.Contains(key.ToLower()))
                return features[key.ToLower()].apiGetBooleanValue(defaultValue);
            return defaultValue;

        }
        public bool? getNullableBooleanValue(string key)
        {
            if (string.IsNullOrEmpty(key))
                return null;
            if (features.Keys.Contains(key.ToLower()))
            {
                string item = features[key.ToLower()];
                if( item.apiIsValidBoolean())
                return item.apiGetBooleanValue(false);
            }
            return null;

        }

    }
}
