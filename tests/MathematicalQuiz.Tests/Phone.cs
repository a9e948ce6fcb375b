using System;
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

        public static PhoneApplicationPage Open(string menuButton)
        {
            App.RootFrame.Navigate(new Uri("/MainPage.xaml", UriKind.Relative));
            Find<Button>(menuButton).OnClick();
            return Page;
        }
    }
}
