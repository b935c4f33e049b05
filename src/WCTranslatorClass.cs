using System;
using System.Net.Http;
using Newtonsoft.Json.Linq;

namespace WorldClock
{
    /// <summary>
    /// Translates text into English with Google's translate endpoint.
    /// </summary>
    public static class WCTranslatorClass
    {
        /// <summary>
        /// The reply is a nested array whose first element lists the translated segments, each
        /// an array beginning with the translated text. On any failure the text comes back as is.
        /// </summary>
        public static string GoogleTranslate(string text)
        {
            try
            {
                HttpResponseMessage response;
                string json = WH.GetHTTP("https://translate.googleapis.com/translate_a/single?client=gtx&sl=auto&tl=en&dt=t&q=" + Uri.EscapeDataString(text), out response);

                if (!response.IsSuccessStatusCode || String.IsNullOrWhiteSpace(json))
                    return text;

                string translated = "";
                foreach (JToken segment in JArray.Parse(json)[0])
                    translated += (string)segment[0];

                return translated;
            }
            catch (Exception)
            {
                return text;
            }
        }
    }
}
