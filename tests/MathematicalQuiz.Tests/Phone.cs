/*
 * Drives the app as the tests see it: a single static App is shared by every test, the current
 * page is whatever its root frame shows, and controls are looked up by name on that page. Open
 * returns to the main page and then clicks a menu button, so each screen is reached from the menu.
 * Key and Answer press keypad buttons by their caption, and Solve computes the expected integer
 * from a puzzle's text. The assembly attribute runs the tests one at a time, so they never
 * navigate the shared frame at once.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Controls;
using Mathematical_Quiz;
using Microsoft.Phone.Controls;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MathematicalQuiz.Tests
{
    // The app as the phone runs it: one App for the whole run, its pages opened from the menu.
    static class Phone
    {
        public static readonly App App = new App();

        public static PhoneApplicationPage Page => (PhoneApplicationPage)App.RootFrame.Content;

        public static T Find<T>(string name) => (T)Page.FindName(name);

        public static string Text(string name) => Find<TextBlock>(name).Text;

        public static PhoneApplicationPage Open(string menuButton)
        {
            App.RootFrame.Navigate(new Uri("/MainPage.xaml", UriKind.Relative));
            // Clicking here changes the frame's content, so Page now returns the page that was
            // opened.
            Find<Button>(menuButton).OnClick();
            return Page;
        }

        // Taps the keys on a page's keypad: digits, "Clear" or "OK".
        public static void Key(string keyboard, params string[] keys)
        {
            foreach (string key in keys)
                Find<Grid>(keyboard).Children.OfType<Button>().Single(b => (string)b.Content == key).OnClick();
        }

        public static void Answer(string keyboard, int number)
        {
            // Each digit becomes its own key press, e.g. 42 taps "4", then "2", then "OK".
            Key(keyboard, number.ToString().Select(c => c.ToString()).ToArray());
            Key(keyboard, "OK");
        }

        // The answer that a puzzle's text asks for.
        public static int Solve(string puzzle)
        {
            // The first form matches "a op b = " and the second matches "sqrt[n](m) = ". Both end
            // in a trailing space, and group 4 is set only by the root form.
            Match m = Regex.Match(puzzle, @"^(\d+) ([-+*/^]) (\d+) = $|^sqrt\[(\d+)\]\((\d+)\) = $");
            Assert.True(m.Success, puzzle);
            if (m.Groups[4].Success)
                return (int)Math.Round(Math.Pow(int.Parse(m.Groups[5].Value), 1.0 / int.Parse(m.Groups[4].Value)));
            int x = int.Parse(m.Groups[1].Value), y = int.Parse(m.Groups[3].Value);
            switch (m.Groups[2].Value)
            {
                case "+": return x + y;
                case "-": return x - y;
                case "*": return x * y;
                // Integer division truncates, which matches the exact quotients the puzzles ask
                // for.
                case "/": return x / y;
                // The regex admits only "^" here.
                default: return (int)Math.Pow(x, y);
            }
        }
    }
}
