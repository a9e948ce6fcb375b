/*
 * Opens the main menu in the root frame and checks that each of its four buttons navigates to its
 * own page, and that going back returns the very same menu instance, not a new one.
 */
using System;
using Mathematical_Quiz;
using Xunit;

namespace MathematicalQuiz.Tests
{
    public class MenuTests
    {
        [Fact]
        public void EachMenuButtonOpensItsPageAndBackShowsTheSameMenu()
        {
            Phone.App.RootFrame.Navigate(new Uri("/MainPage.xaml", UriKind.Relative));
            MainPage menu = Assert.IsType<MainPage>(Phone.Page);
            // The frame must be the app's RootVisual, so that the pages it holds are what is
            // shown.
            Assert.Same(Phone.App.RootFrame, Phone.App.RootVisual);
            foreach (var (button, page) in new[] { ("GameButton", typeof(Multiplayer)), ("LearningButton", typeof(Learning)),
                                                    ("OptionsButton", typeof(Options)), ("InstructionButton", typeof(Instruction)) })
            {
                ((System.Windows.Controls.Button)menu.FindName(button)).OnClick();
                Assert.IsType(page, Phone.Page);
                Phone.App.RootFrame.GoBack();
                Assert.Same(menu, Phone.Page);
            }
        }
    }
}
