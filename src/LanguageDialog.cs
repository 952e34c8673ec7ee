/*
 * Lets the user pick an interface language in a WPF dialog and stores the chosen code in a
 * per-user registry value. The window finds a LanguageList in its resources under "myDataSource".
 * The list builds four items with localized names and reads the stored code when it is
 * constructed. It then selects the item whose code matches. OK and Apply write the selected item's
 * code back and refresh the status text.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Collections.ObjectModel;
using Microsoft.Win32;
using DraroBex.Properties;

namespace DraroBex
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
    }

    /// <summary>
    /// Interaction logic for Window1.xaml
    /// </summary>
    public partial class Window1 : Window
    {
        public Window1()
        {
            InitializeComponent();

            // Captions come from the resource strings, so they follow the resource culture and
            // override any text set in the XAML.
            Title = Properties.Resources.strTitle;
            OKButton.Content = Properties.Resources.strOK;
            ApplyButton.Content = Properties.Resources.strApply;
            CancelButton.Content = Properties.Resources.strCancel;
        }

        
        void OnCancelClick(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Apply writes the choice and leaves the dialog open, so the user can change it again.
        /// </summary>
        void OnApplyClick(object sender, RoutedEventArgs e)
        {
            ((LanguageList)this.FindResource("myDataSource")).SetRegistryToCurrent();
        }

        void OnOKClick(object sender, RoutedEventArgs e)
        {
            ((LanguageList)this.FindResource("myDataSource")).SetRegistryToCurrent();
            // Close runs only after the registry write, so the choice is saved before the window
            // goes.
            this.Close();
        }
    }

    public class LanguageItem : System.ComponentModel.INotifyPropertyChanged
    {
        private string _name;
        public string Code { get; set; }
        /// <summary>
        /// Only Name raises PropertyChanged; changing Code does not refresh any bindings.
        /// </summary>
        public string Name { get => _name; set { _name = value; FirePropertyChanged("Name"); } }
        public LanguageItem(string name, string code) { Name = name; Code = code; }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void FirePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }

    public class LanguageList : System.Collections.ObjectModel.ObservableCollection<LanguageItem>
    {
        private string _currentString;
        /// <summary>
        /// The path includes the hive name, as Registry.GetValue and SetValue require. Both calls
        /// use the key's unnamed default value.
        /// </summary>
        private string regentry = @"HKEY_CURRENT_USER\Software\BelneLia\Engineering\Language";

        public LanguageList()
        {
            Add(new LanguageItem(Resources.strEnglish, "eng"));
            Add(new LanguageItem(Resources.strJapanese, "jpn"));
            Add(new LanguageItem(Resources.strChinese, "chs"));
            Add(new LanguageItem(Resources.strRussian, "rus"));
            // GetValue returns "eng" if the value is absent, but null if the key is absent. The
            // `as string` cast also gives null for a non-string value, hence the next check.
            string code = Registry.GetValue(regentry, null, "eng") as string;
            if (code == null) code = "eng";
            string name = null;
            foreach (LanguageItem lang in this) {
                // The match ignores case, so a stored "JPN" still selects the Japanese item.
                if (0 == string.Compare(lang.Code, code, StringComparison.InvariantCultureIgnoreCase)) {
                    name = lang.Name;
                    CurrentSelection = lang;
                    break;
                }
            }
            // If no item matched, the stored code is reset to "eng", but CurrentSelection stays
            // null and the shown name is the literal "English".
            if (name == null)
            {
                name = "English";
                Registry.SetValue(regentry, "", "eng");
            }
            CurrentString = Resources.strCurrent + name;
        }

        public void SetRegistryToCurrent()
        {
            // With no selection, nothing is written and CurrentString keeps its old text.
            if (CurrentSelection != null) {
                Registry.SetValue(regentry, "", CurrentSelection.Code);
                CurrentString = Resources.strCurrent + CurrentSelection.Name;
            }
        }

        public LanguageItem CurrentSelection { get; set; }
        public string Description => Resources.strDescription;

        public string CurrentString
        {
            get => _currentString;
            // The collection's own OnPropertyChanged is used, so bindings on the list itself see
            // the new status text.
            set { _currentString = value; OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("CurrentString")); }
        }
    }
}
