/*
 * Runs a two-player arithmetic quiz on one page, with each player answering the same puzzle on
 * their own on-screen keypad. The constructor builds both keypads and starts a game; NewGame
 * resets scores and the remaining-puzzle count from App settings, and Next shows each new puzzle
 * on both sides. Each keypad button's Parent tells the shared handlers which player pressed it.
 * Confirm scores the answer, counts down and calls Next, and once the count reaches zero it waits
 * for both players to press OK before starting again.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Phone.Controls;
using System.Windows.Media;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework;
using System.IO;

namespace Mathematical_Quiz
{
    public partial class Multiplayer : PhoneApplicationPage
    {
        /// <summary>
        /// Produces each puzzle; its newPuzzle call returns the expected answer and fills
        /// puzzleContent through a ref parameter.
        /// </summary>
        private Puzzle puz;
        private string puzzleContent;
        private int answer1;
        private int pts1;
        private int answer2;
        private int pts2;
        private int result;
        /// <summary>
        /// Puzzles left in the current game, shared by both players rather than kept per player.
        /// </summary>
        private int counter;
        /// <summary>
        /// Ready flags only matter after the last puzzle: Next clears both, and each player's OK
        /// sets theirs again.
        /// </summary>
        private bool ready1;
        private bool ready2;

        public Multiplayer()
        {
            InitializeComponent();

            CreateGrid(Keyboard1);
            CreateGrid(Keyboard2);

            NewGame();
        }

        private void NewGame()
        {
            ready1 = true;
            ready2 = true;
            answer1 = 0;
            pts1 = 0;
            answer2 = 0;
            pts2 = 0;
            // If App.Counter is zero, the first Next call ends the game at once and shows the
            // result.
            counter = (Application.Current as App).Counter;

            puz = new Puzzle((Application.Current as App).Operations, (Application.Current as App).Difficulty);

            Next();
        }

        private void Next()
        {
            // The same puzzle and answer serve both players, so any partial answer the other
            // player had typed is wiped here.
            result = puz.newPuzzle(ref puzzleContent);
            Puzzle1.Text = puzzleContent;
            Points1.Text = "Points: " + Convert.ToString(pts1);
            Res1.Text = "";
            answer1 = 0;
            Puzzle2.Text = puzzleContent;
            Points2.Text = "Points: " + Convert.ToString(pts2);
            Res2.Text = "";
            answer2 = 0;

            // counter holds the puzzles still to answer. Once the last is answered, the game ends.
            if (counter == 0)
            {
                // The puzzle for this call is still generated first, but Results then overwrites
                // its text on both sides.
                Results();
                ready1 = false;
                ready2 = false;
            }
        }

        private void Results()
        {
            // Equal points give a draw, including when both scores are negative.
            if (pts1 > pts2)
            {
                Puzzle1.Text = "You won!";
                Puzzle2.Text = "You lost!";
            }
            else if (pts1 == pts2)
            {
                Puzzle1.Text = "Draw!";
                Puzzle2.Text = "Draw!";
            }
            else
            {
                Puzzle2.Text = "You won!";
                Puzzle1.Text = "You lost!";
            }
        }

        /// <summary>
        /// Lays out a 3x4 grid: digits 1 to 9 fill the first three columns row by row, and column 3
        /// holds 0, Clear and OK.
        /// </summary>
        private void CreateGrid(Grid keyboard)
        {
            for (int i = 0; i < 3; i++)
                keyboard.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(80) });

            for (int i = 0; i < 4; i++)
                keyboard.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(120) });

            Button button = new Button();

            for (int i = 0; i < 9; i++)
            {
                button = new Button();
                // Row and column come from the digit index: i = 4 gives row 1, column 1, labelled
                // "5".
                button.SetValue(Grid.RowProperty, i / 3);
                button.SetValue(Grid.ColumnProperty, i % 3);
                button.Content = Convert.ToString(i + 1);
                button.Click += new RoutedEventHandler(this.AddNumeral);

                keyboard.Children.Add(button);
            }

            button = new Button();
            button.SetValue(Grid.RowProperty, 0);
            button.SetValue(Grid.ColumnProperty, 3);
            button.Content = "0";
            button.Click += new RoutedEventHandler(AddNumeral);
            keyboard.Children.Add(button);

            button = new Button();
            button.SetValue(Grid.RowProperty, 1);
            button.SetValue(Grid.ColumnProperty, 3);
            button.Foreground = new SolidColorBrush(Colors.Red);
            button.Content = "Clear";
            button.Click += new RoutedEventHandler(this.Clear);
            keyboard.Children.Add(button);

            button = new Button();
            button.SetValue(Grid.RowProperty, 2);
            button.SetValue(Grid.ColumnProperty, 3);
            button.Foreground = new SolidColorBrush(Colors.Green);
            button.Content = "OK";
            button.Click += new RoutedEventHandler(this.Confirm);
            keyboard.Children.Add(button);
        }

        private void AddNumeral(object sender, RoutedEventArgs e)
        {
            Button b = sender as Button;

            if (b.Parent == Keyboard1)
            {
                // Appends the pressed digit as the new lowest place, e.g. 12 then 3 gives 123; the
                // digit is taken only when the new value tests as non-negative and below
                // int.MaxValue, otherwise the old answer is kept and redisplayed.
                if (answer1 * 10 + Convert.ToInt32(b.Content) < int.MaxValue && answer1 * 10 + Convert.ToInt32(b.Content) >= 0)
                    answer1 = answer1 * 10 + Convert.ToInt32(b.Content);
                Res1.Text = Convert.ToString(answer1);
            }
            else
            {
                if (answer2 * 10 + Convert.ToInt32(b.Content) < int.MaxValue && answer2 * 10 + Convert.ToInt32(b.Content) >= 0)
                    answer2 = answer2 * 10 + Convert.ToInt32(b.Content);
                Res2.Text = Convert.ToString(answer2);
            }
        }

        private void Clear(object sender, RoutedEventArgs e)
        {
            Button b = sender as Button;

            // Clears only the answer of the player whose keypad was pressed.
            if (b.Parent == Keyboard1)
            {
                Res1.Text = "";
                answer1 = 0;
            }
            else
            {
                Res2.Text = "";
                answer2 = 0;
            }
        }

        private void Confirm(object sender, RoutedEventArgs e)
        {
            // Whichever player presses OK first settles the shared puzzle: correct adds a point,
            // wrong takes one away, so scores can go negative. Each OK from either player uses up
            // one puzzle, so a count of 10 means 10 presses in total.
            if (counter > 0)
            {
                Button b = sender as Button;

                if (b.Parent == Keyboard1)
                {
                    if (answer1 == result)
                    {
                        pts1++;
                        Player1Win();
                    }
                    else
                    {
                        pts1--;
                        Player1Lose();
                    }
                }
                else
                {
                    if (answer2 == result)
                    {
                        pts2++;
                        Player2Win();
                    }
                    else
                    {
                        pts2--;
                        Player2Lose();
                    }
                }
                counter--;
                Next();
            }
            else
            {
                // With no puzzles left, OK only marks that player ready; the second player's OK
                // starts a new game.
                Button b = sender as Button;

                if (b.Parent == Keyboard1)
                {
                    ready1 = true;
                    Res1.Text = "Ready!";
                }
                else
                {
                    ready2 = true;
                    Res2.Text = "Ready!";
                }

                if (ready1 && ready2)
                    NewGame();
            }
        }
        
        /// <summary>
        /// The winner's side shows a green "Good!" and the other side shows the correct answer in
        /// red.
        /// </summary>
        private void Player1Win()
        {
            Info1.Text = "Good!";
            Info1.Foreground = new SolidColorBrush(Colors.Green);
            Info2.Text = Convert.ToString(result);
            Info2.Foreground = new SolidColorBrush(Colors.Red);
            Info1_animation.Begin();
            Info2_animation.Begin();

            if ((Application.Current as App).Sounds)
                PlaySound("true.wav");
        }

        private void Player2Win()
        {
            Info2.Text = "Good!";
            Info2.Foreground = new SolidColorBrush(Colors.Green);
            Info1.Text = Convert.ToString(result);
            Info1.Foreground = new SolidColorBrush(Colors.Red);
            Info1_animation.Begin();
            Info2_animation.Begin();

            if ((Application.Current as App).Sounds)
                PlaySound("true.wav");
        }

        /// <summary>
        /// On a wrong answer the loser's side shows the correct answer in red and the other side
        /// shows it in green.
        /// </summary>
        private void Player2Lose()
        {
            Info2.Text = Convert.ToString(result);
            Info2.Foreground = new SolidColorBrush(Colors.Red);
            Info1.Text = Convert.ToString(result);
            Info1.Foreground = new SolidColorBrush(Colors.Green);
            Info1_animation.Begin();
            Info2_animation.Begin();

            if ((Application.Current as App).Sounds)
                PlaySound("false.wav");
        }

        /// <summary>
        /// The sound is played only when the App's Sounds setting is on.
        /// </summary>
        private void Player1Lose()
        {
            Info2.Text = Convert.ToString(result);
            Info2.Foreground = new SolidColorBrush(Colors.Green);
            Info1.Text = Convert.ToString(result);
            Info1.Foreground = new SolidColorBrush(Colors.Red);
            Info1_animation.Begin();
            Info2_animation.Begin();

            if ((Application.Current as App).Sounds)
                PlaySound("false.wav");
        }

        public void PlaySound(string soundFile)
        {
            // Loads the named sound file from the app package and plays it.
            // FrameworkDispatcher.Update is called before Play because XNA audio needs it when
            // used outside an XNA game loop.
            using (Stream stream = TitleContainer.OpenStream(soundFile))
            {
                SoundEffect sound = SoundEffect.FromStream(stream);
                FrameworkDispatcher.Update();
                sound.Play();
            }
        }
    }
}
