/*
 * Shows and edits the settings held on the App object: puzzle count, difficulty, enabled
 * operations and sounds. PrepareValues copies the current settings into the controls when the page
 * is built, and the event handlers write changes back. In trial mode each operation or slider
 * change is undone and a message shown instead. The stored values are read again only when another
 * page uses them.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;

namespace Mathematical_Quiz
{
    public partial class Options : PhoneApplicationPage
    {
        /// <summary>
        /// Each read of IsInTrialMode queries the license again.
        /// </summary>
        ApplicationLicense li = new ApplicationLicense();
        /// <summary>
        /// Flipped on every blocked slider change. Pushing the slider back raises the change
        /// handler a second time, and the flip lets only the first of those two calls show the
        /// message.
        /// </summary>
        bool showMessageBox;
        // Constructor
        public Options()
        {
            InitializeComponent();
            PrepareValues();
            showMessageBox = false;
        }
        private void PrepareValues()
        {
            Counter.Text = "Number of puzzles: " + ((App)App.Current).Counter;
            CounterSlider.Value = ((App)App.Current).Counter;
            // Difficulty is stored zero-based but shown and slid one-based, so a stored 0 appears
            // as level 1.
            Difficulty.Text = "Difficulty: " + (((App)App.Current).Difficulty + 1);
            DifficultySlider.Value = ((App)App.Current).Difficulty + 1;
            // Checkbox order follows the slot indices that Puzzle switches on: 0 add, 1 subtract,
            // 2 multiply, 3 divide, 4 power, 5 root.
            Addidtion.IsChecked = ((App)App.Current).Operations[0];
            Substitution.IsChecked = ((App)App.Current).Operations[1];
            Multiplication.IsChecked = ((App)App.Current).Operations[2];
            Division.IsChecked = ((App)App.Current).Operations[3];
            Power.IsChecked = ((App)App.Current).Operations[4];
            Root.IsChecked = ((App)App.Current).Operations[5];
            Sounds.IsChecked = ((App)App.Current).Sounds;
        }
        private void AddOperation(object sender, RoutedEventArgs e)
        {
            // The box has already toggled when this runs, so flipping IsChecked back restores it
            // and the stored flag stays as it was.
            if(li.IsInTrialMode)
            {
                CheckBox c = sender as CheckBox;
                c.IsChecked = !c.IsChecked;
                MessageBox.Show("You have to buy full version to change operations.");
            }
            else
            {
                CheckBox c = sender as CheckBox;
                // A puzzle needs an operation, so the last one that is on stays on.
                if (c.IsChecked == false && ((App)App.Current).Operations.Count(o => o) == 1)
                {
                    c.IsChecked = true;
                    MessageBox.Show("You have to choose at least one operation.");
                    return;
                }
                // Each case flips the stored flag instead of copying IsChecked, so the array
                // matches the box only while each click toggles both exactly once.
                switch (c.Name)
                {
                        case "Addidtion":
                        ((App)App.Current).Operations[0] = !((App)App.Current).Operations[0];
                        break;
                        case "Substitution":
                        ((App)App.Current).Operations[1] = !((App)App.Current).Operations[1];
                        break;
                        case "Multiplication":
                        ((App)App.Current).Operations[2] = !((App)App.Current).Operations[2];
                        break;
                        case "Division":
                        ((App)App.Current).Operations[3] = !((App)App.Current).Operations[3];
                        break;
                        case "Power":
                        ((App)App.Current).Operations[4] = !((App)App.Current).Operations[4];
                        break;
                        case "Root":
                        ((App)App.Current).Operations[5] = !((App)App.Current).Operations[5];
                        break;
                }
            }
        }
        /// <summary>
        /// Turns the one-based slider value back into the zero-based Difficulty, so a slider value
        /// of 3 stores 2, which Puzzle uses as the number of times it scales its ranges.
        /// </summary>
        private void DifficultyChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Skips changes raised before the Difficulty text block is assigned.
            if (Difficulty != null)
            {
                if(li.IsInTrialMode)
                {
                    DifficultySlider.Value = ((App)App.Current).Difficulty + 1;
                    showMessageBox = !showMessageBox;
                    if(showMessageBox)
                        MessageBox.Show("You have to buy full version to change options.");
                }
                else
                {
                    ((App)App.Current).Difficulty = (int)e.NewValue - 1;
                    Difficulty.Text = string.Format("Difficulty: {0}", (int)e.NewValue);
                }
            }
        }
        /// <summary>
        /// Stores the slider value truncated to an int as the puzzle count, so 7.6 becomes 7.
        /// </summary>
        private void CounterChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (Counter != null)
            {
                if(li.IsInTrialMode)
                {
                    CounterSlider.Value = ((App)App.Current).Counter;
                    showMessageBox = !showMessageBox;
                    if(showMessageBox)
                        MessageBox.Show("You have to buy full version to change options.");
                }
                else
                {
                        ((App)App.Current).Counter = (int)e.NewValue;
                        Counter.Text = string.Format("Number of puzzles: {0}", (int)e.NewValue);
                }
            }
        }

        /// <summary>
        /// Flips the stored flag instead of reading IsChecked, so each Checked or Unchecked event
        /// must match one user toggle.
        /// </summary>
        private void SoundsEnabled(object sender, RoutedEventArgs e)
        {
            ((App)App.Current).Sounds = !((App)App.Current).Sounds;
        }
    }
}
