/*
 * Maps a MapInfo table charset name to the charset name the Spectrum Spatial writer expects, using
 * one static lookup table. The input is lowercased before the lookup, so matching ignores case.
 * Unknown names, and names mapped to "Invalid", make the call throw ArgumentException instead of
 * returning a value.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace ObdaLor.MiProInterOp
{
    /// <summary>
    /// Exposes methods to convert a MapInfo table charset to the Spectrum Spatial writer charset.
    /// </summary>
    public static class CharsetConverter
    {
        /// <summary>
        /// Keys must stay lowercase because the input is lowercased with ToLowerInvariant before
        /// matching, so a mixed-case key could never be found. Entries mapped to "Invalid" are
        /// recognised names with no writer equivalent, and the lookup rejects them. A duplicate key
        /// in this initializer would make Add throw when the type is first initialized.
        /// </summary>
        private static readonly IDictionary<string, string> MiProToSpectrumSpatialCharsetsMap = new Dictionary<string, string>{
            {"neutral", "ASCII" },
            {"iso8859_1", "ISO-8859-1" },
            {"iso8859_2", "ISO-8859-2" },
            {"iso8859_3", "ISO-8859-3" },
            {"iso8859_4", "ISO-8859-4" },
            {"iso8859_5", "ISO-8859-5" },
            {"iso8859_6", "ISO-8859-6" },
            {"iso8859_7", "ISO-8859-7" },
            {"iso8859_8", "ISO-8859-8" },
            {"iso8859_9", "ISO-8859-9" },
            {"windowslatin1", "windows-1252" },
            {"windowslatin2", "windows-1250" },
            {"windowsarabic", "windows-1256" },
            {"windowscyrillic", "windows-1251" },
            {"windowsgreek", "windows-1253" },
            {"windowshebrew", "windows-1255" },
            {"windowsturkish", "windows-1254" },
            {"windowstradchinese", "x-windows-950" },
            {"windowssimpchinese", "x-mswin-936" },
            {"windowsjapanese", "windows-31j" },
            {"windowskorean", "x-windows-949" },
            {"macroman", "x-macRoman" },
            {"macarabic", "x-macArabic" },
            {"macgreek", "x-macGreek" },
            {"machebrew", "x-macHebrew" },
            {"maccentraleuropean", "x-macCentralEurope" },
            {"maccroatian", "x-macCroatian" },
            {"maccyrillic", "x-macCyrillic" },
            {"macicelandic", "x-macIceland" },
            {"macthai", "x-macThai" },
            {"macturkish", "x-macTurkish" },
            {"mactradchinese", "Big5" },
            {"macjapanese", "SJIS" },
            {"mackorean", "EUC_KR" },
            {"macsimpchinese", "EUC_CN" },
            {"codepage437", "Cp437" },
            {"codepage850", "Cp850" },
            {"codepage852", "Cp852" },
            {"codepage857", "Cp857" },
            {"codepage860", "Cp860" },
            {"codepage861", "Cp861" },
            {"codepage863", "Cp863" },
            {"codepage865", "Cp865" },
            {"codepage855", "Cp855" },
            {"codepage864", "Cp864" },
            {"codepage869", "Cp869" },
            {"packedeucjapanese", "EUC-JP" },
            {"windowsthai", "x-windows-874" },
            {"windowsbalticrim", "windows-1257" },
            {"windowsvietnamese", "windows-1258" },
            {"utf-8", "UTF-8" },
            {"utf-16", "UTF-16" },
            {"lics", "Invalid" },
            {"lmbcs", "Invalid" },
            {"lmbcs1", "Invalid" },
            {"lmbcs2", "Invalid" }
        };

        /// <summary>
        /// Counts every entry, including the four mapped to "Invalid", so it is not the number of
        /// charsets that convert successfully.
        /// </summary>
        public static int CharsetsCount { get {return MiProToSpectrumSpatialCharsetsMap.Count; } }

        /// <summary>
        /// Returns the Spectrum Spatial Charset for a given a MapInfo charset.
        /// </summary>
        /// <param name="charset">The charset of the MapInfo Table.</param>
        /// <returns>Returns the charset for Spectrum Spatial writer.</returns>
        public static string GetCharsetForSpectrumSpatial(string charset)
        {
            string spectrumSpatialConvertedCharset;
            // When the key is missing, TryGetValue leaves the out value null, and the check below
            // rejects it. A null charset throws from ToLowerInvariant before any lookup. For
            // example, "WindowsLatin1" becomes "windowslatin1" and yields "windows-1252".
            MiProToSpectrumSpatialCharsetsMap.TryGetValue(charset.ToLowerInvariant(), out spectrumSpatialConvertedCharset);
            // Rejects both unknown names and entries marked "Invalid". For example, "LMBCS"
            // lowercases to "lmbcs", finds "Invalid", and throws.
            if (spectrumSpatialConvertedCharset == null || spectrumSpatialConvertedCharset.Equals("") || spectrumSpatialConvertedCharset.Equals("Invalid"))
            {
                // The message shows the caller's original spelling, not the lowercased key.
                throw new ArgumentException("Invalid Charset Specified: " + charset);
            }

            return spectrumSpatialConvertedCharset;
        }
    }
}
