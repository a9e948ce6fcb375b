/*
 * Runs a single-player practice round. Puzzles come from a Puzzle built from the app-wide
 * operation and difficulty settings, and the player types answers on an on-screen keypad. Digit
 * buttons build answer1 one digit at a time and Clear resets it. OK compares answer1 with the
 * stored result, adjusts the score, shows feedback and fetches the next puzzle. Feedback plays a
 * sound only while the app-wide Sounds flag is on.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework;
using System.IO;

namespace Mathematical_Quiz
{
    public partial class Learning : PhoneApplicationPage
    {
        private Puzzle puz;
        private string puzzleContent;
        /// <summary>
        /// result holds the expected answer of the puzzle on screen, answer1 the number typed so
        /// far, and pts1 the running score, which can drop below zero.
        /// </summary>
        private int answer1, pts1, result;
        public Learning()
        {
            InitializeComponent();
            CreateGrid(Keyboard1);
            NewGame();
        }
        private void NewGame()
        {
            answer1 = 0;
            pts1 = 0;
            // Puzzle copies the operations flags when it is built, and NewGame runs only from the
            // constructor, so option changes take effect on the next Learning page.
            puz = new Puzzle(((App)App.Current).Operations, ((App)App.Current).Difficulty);
	        Next();
        }
        private void Next()
        {
	        // newPuzzle writes the question text into puzzleContent and returns the answer, which
	        // Confirm checks against.
	        result = puz.newPuzzle(ref puzzleContent);
	        Puzzle1.Text = puzzleContent;
            Points1.Text = "Points: " + Convert.ToString(pts1);
	        Res1.Text = "";
	        answer1 = 0;
        }
        /// <summary>
        /// Builds a 3x4 keypad. Digits 1-9 fill the first three columns row by row, with i/3 giving
        /// the row and i%3 the column, so 5 (i=4) lands at row 1, column 1. The fourth column holds
        /// 0, Clear and OK from top to bottom.
        /// </summary>
        private void CreateGrid(Grid keyboard)
        {
            for (int i = 0; i < 3; ++i)
            {
                keyboard.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(80) });
            }
            for (int i = 0; i < 4; ++i)
            {
                keyboard.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(120) });
            }
            Button b = new Button();
            for (int i = 0; i < 9; ++i)
            {
                b = new Button();
                b.SetValue(Grid.RowProperty, (i/3));
                b.SetValue(Grid.ColumnProperty, (i % 3));
                b.Content = Convert.ToString(i + 1);
                b.Click += new RoutedEventHandler(AddNumeral);
                keyboard.Children.Add(b);
            }
            b = new Button();
            b.SetValue(Grid.RowProperty, 0);
            b.SetValue(Grid.ColumnProperty, 3);
            b.Content = Convert.ToString(0);
            b.Click += new RoutedEventHandler(AddNumeral);
            keyboard.Children.Add(b);
            b = new Button();
            b.SetValue(Grid.RowProperty, 1);
            b.SetValue(Grid.ColumnProperty, 3);
            b.Foreground = new SolidColorBrush(Colors.Red);
            b.Content = "Clear";
            b.Click += new RoutedEventHandler(Clear);
            keyboard.Children.Add(b);
            b = new Button();
            b.SetValue(Grid.RowProperty, 2);
            b.SetValue(Grid.ColumnProperty, 3);
            b.Foreground = new SolidColorBrush(Colors.Green);
            b.Content = "OK";
            b.Click += new RoutedEventHandler(Confirm);
            keyboard.Children.Add(b);
        }
        private void AddNumeral(object sender, RoutedEventArgs e)
        {
            Button b = sender as Button;
            // Appends the pressed digit as the new last digit, so 12 followed by 3 gives 123. The
            // value changes only when the new number tests as non-negative and below
            // Int32.MaxValue, and the display is refreshed either way.
            if(answer1*10 + Convert.ToInt32(b.Content) < Int32.MaxValue && answer1*10 + Convert.ToInt32(b.Content) >= 0)
            {
                answer1 = answer1 * 10 + Convert.ToInt32(b.Content);
            }
            Res1.Text = Convert.ToString(answer1);
        }
        private void Clear(object sender, RoutedEventArgs e)
        {
            Res1.Text = "";
            answer1 = 0;
        }
        private void Confirm(object sender, RoutedEventArgs e)
        {
            // An empty entry counts as 0, so confirming without typing is right only when the
            // answer is 0. Every confirm moves on to a new puzzle, whether the answer was right or
            // wrong.
            if(answer1 == result)
            {
                ++pts1;
                Player1Win();
            }
            else
            {
                --pts1;
                Player1Lose();
            }
            Next();
        }
        private void Player1Win()
        {
            Info1.Text = "Good!";
            Info1.Foreground = new SolidColorBrush(Colors.Green);
            Info1_animation.Begin();
            if(((App)App.Current).Sounds)
                PlaySound("true.wav");
        }
        private void Player1Lose()
        {
            // On a wrong answer the correct result is shown in place of a message.
            Info1.Text = Convert.ToString(result);
            Info1.Foreground = new SolidColorBrush(Colors.Red);
            Info1_animation.Begin();
            if (((App)App.Current).Sounds)
                PlaySound("false.wav");
        }
        public void PlaySound(string soundFile)
        {
            // Opens the named sound from the app package. FrameworkDispatcher.Update runs before
            // Play because XNA audio needs its dispatcher pumped when used outside an XNA game
            // loop.
            using (Stream fs = TitleContainer.OpenStream(soundFile))
            {
                SoundEffect se = SoundEffect.FromStream(fs);

                // Play the sound using play method
                FrameworkDispatcher.Update();
                se.Play();
                
            }
        }
    }
}
