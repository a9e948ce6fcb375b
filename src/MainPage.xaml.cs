/*
 * Main menu code-behind, where one shared click handler sends each menu button, picked by its
 * Name, to its page.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;

namespace Mathematical_Quiz
{
    public partial class MainPage : PhoneApplicationPage
    {
        // Constructor
        public MainPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The switch keys on each button's Name as set in markup. A button whose Name matches no
        /// case does nothing when clicked.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Button b = sender as Button;
            switch (b.Name)
            {
                case "GameButton":
                    NavigationService.Navigate(new Uri("/Multiplayer.xaml", UriKind.Relative));
                    break;
                case "LearningButton":
                    NavigationService.Navigate(new Uri("/Learning.xaml", UriKind.Relative));
                    break;
                case "OptionsButton":
                    NavigationService.Navigate(new Uri("/Options.xaml", UriKind.Relative));
                    break;
                case "InstructionButton":
                    NavigationService.Navigate(new Uri("/Instruction.xaml", UriKind.Relative));
                    break;
            }
        }
    }
}
