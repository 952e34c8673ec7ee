/*
 * Tests seed a language code in the registry default value, build a LanguageList, and check its
 * entries, selection, displayed string and what it writes back. Open must set the value before
 * construction, since the list reads it then. An unknown code is expected to leave no selection
 * and be rewritten as eng.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DraroBex.Properties;
using Microsoft.Win32;
using Xunit;

namespace DraroBex.Tests
{
    /// <summary>
    /// Every test that touches the registry lives in this one class, so none of them run in
    /// parallel; each stores the code it reads first.
    /// </summary>
    public class LanguageListTests
    {
        const string Key = @"HKEY_CURRENT_USER\Software\BelneLia\Engineering\Language";
        const string Current = "Current language is \n";

        /// <summary>
        /// Writing the empty-named default value first lets the constructor pick up the seeded
        /// code.
        /// </summary>
        static LanguageList Open(string stored)
        {
            Registry.SetValue(Key, "", stored);
            return new LanguageList();
        }

        /// <summary>
        /// A null name reads the same default value Open writes, and null comes back if the value
        /// is missing.
        /// </summary>
        static object Stored() => Registry.GetValue(Key, null, null);

        [Fact]
        public void OpensOnTheLanguageInUse()
        {
            var list = Open("jpn");

            Assert.Equal(new[] { "English", "日本語 (Shift_JIS)", "简体中文 (GB2312)", "Русский (Windows-1251)" }, list.Select(l => l.Name));
            Assert.Equal(new[] { "eng", "jpn", "chs", "rus" }, list.Select(l => l.Code));
            // Index 1 is jpn in the order checked above.
            Assert.Same(list[1], list.CurrentSelection);
            Assert.Equal(Current + "日本語 (Shift_JIS)", list.CurrentString);
            Assert.Equal("Select user interface language", list.Description);
            Assert.Equal(new[] { "Select your language", "OK", "Apply", "Cancel" },
                new[] { Resources.strTitle, Resources.strOK, Resources.strApply, Resources.strCancel });
        }

        [Fact]
        public void StoresTheChosenLanguage()
        {
            var list = Open("jpn");
            var changed = new List<string>();
            ((INotifyPropertyChanged)list).PropertyChanged += (s, e) => changed.Add(e.PropertyName);

            list.CurrentSelection = list[2];
            list.SetRegistryToCurrent();

            Assert.Equal("chs", Stored());
            Assert.Equal(Current + "简体中文 (GB2312)", list.CurrentString);
            // Applying a new selection must notify listeners that CurrentString changed.
            Assert.Contains("CurrentString", changed);
        }

        [Fact]
        public void MatchesTheStoredCodeIgnoringCaseAndResetsAnUnknownOne()
        {
            // RUS should match the lowercase rus entry.
            Assert.Equal("rus", Open("RUS").CurrentSelection.Code);

            var list = Open("xyz");
            Assert.Null(list.CurrentSelection);
            Assert.Equal(Current + "English", list.CurrentString);
            Assert.Equal("eng", Stored());
        }

        [Fact]
        public void ApplyWithNothingSelectedChangesNothing()
        {
            var list = Open("xyz");

            // With no selection, Apply should leave the reset eng value in place.
            list.SetRegistryToCurrent();

            Assert.Equal("eng", Stored());
            Assert.Equal(Current + "English", list.CurrentString);
        }
    }
}
