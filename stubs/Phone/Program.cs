// Stand-in for the phone: a console program that hosts the app as the phone did. It creates App, raises
// Launching and opens the start page that WMAppManifest.xml names; then it shows the screen as text and
// takes taps, slider values and the Back key from standard input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using Mathematical_Quiz;
using Microsoft.Phone.Shell;

namespace Phone
{
    public static class Program
    {
        private static readonly List<FrameworkElement> controls = new List<FrameworkElement>();
        private static string keys = "";

        public static int Main()
        {
            App app = new App();
            PhoneApplicationService.Current.OnLaunching();
            XElement manifest = XElement.Load(Path.Combine(AppContext.BaseDirectory, "WMAppManifest.xml"));
            string startPage = manifest.Descendants("DefaultTask").First().Attribute("NavigationPage").Value;
            app.RootFrame.Navigate(new Uri("/" + startPage, UriKind.Relative));
            while (true)
            {
                controls.Clear();
                Print(app.RootFrame);
                Console.Write("> ");
                string line = Console.ReadLine();
                if (line == null)
                    return 0;
                string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                if (line.Trim() == "back")
                {
                    if (!app.RootFrame.CanGoBack)
                    {
                        PhoneApplicationService.Current.OnClosing();
                        return 0;
                    }
                    app.RootFrame.GoBack();
                }
                else if (words.Length == 1 && ControlAt(words[0]) is ButtonBase button)
                    button.OnClick();
                else if (words.Length == 2 && ControlAt(words[0]) is Slider slider
                         && double.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out double value))
                    slider.Value = value;
                else
                    Console.WriteLine("Commands: n taps element n; n value sets slider n to value; back is the Back key.");
            }
        }

        private static FrameworkElement ControlAt(string number)
        {
            return int.TryParse(number, out int n) && n >= 1 && n <= controls.Count ? controls[n - 1] : null;
        }

        // The page in tree order: each visible text on its line, each control numbered; the buttons of
        // one panel (a keypad) share a line.
        private static void Print(object element)
        {
            switch (element)
            {
                case TextBlock text when text.Text != "" && text.Opacity > 0:
                    Line(text.Text);
                    break;
                case CheckBox checkBox:
                    controls.Add(checkBox);
                    Line($"[{controls.Count}] [{(checkBox.IsChecked == true ? "x" : " ")}] {checkBox.Content}");
                    break;
                case Button button:
                    controls.Add(button);
                    keys += (keys == "" ? "" : " ") + $"[{controls.Count}] {button.Content}";
                    break;
                case Slider slider:
                    controls.Add(slider);
                    Line($"[{controls.Count}] {slider.Name} = {slider.Value.ToString(CultureInfo.InvariantCulture)}");
                    break;
                case Panel panel:
                    foreach (UIElement child in panel.Children)
                        Print(child);
                    Line(null);
                    break;
                case ContentControl content:
                    Print(content.Content);
                    break;
            }
        }

        private static void Line(string text)
        {
            if (keys != "")
                Console.WriteLine(keys);
            keys = "";
            if (text != null)
                Console.WriteLine(text);
        }
    }
}
