/*
 * Drives the options page in trial mode and in paid mode, reading the app's MessageBox texts from
 * captured console output. In trial, operation checkboxes and sliders are put back with a message,
 * while Sounds still toggles. In paid mode, changes reach the app's settings and reappear when the
 * page opens again, and the finally block restores trial mode and the defaults for the other
 * tests.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Controls;
using Microsoft.Phone.Marketplace;
using Xunit;

namespace MathematicalQuiz.Tests
{
    public class OptionsTests
    {
        /// <summary>
        /// Swaps Console.Out for a StringWriter while the action runs, which catches what the stub
        /// MessageBox.Show prints; finally restores the console even if the action throws.
        /// </summary>
        private static string MessagesOf(Action action)
        {
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            try
            {
                action();
            }
            finally
            {
                Console.SetOut(console);
            }
            return output.ToString();
        }

        [Fact]
        public void TrialRefusesOperationsAndSlidersButSoundsToggle()
        {
            Phone.Open("OptionsButton");
            bool[] operations = Phone.App.Operations.ToArray();

            string messages = MessagesOf(() => Phone.Find<CheckBox>("Power").OnClick());
            // The stub CheckBox flips IsChecked before raising Click, so this false shows that the
            // app unticked it again.
            Assert.False(Phone.Find<CheckBox>("Power").IsChecked);
            Assert.Equal("MessageBox: You have to buy full version to change operations." + Environment.NewLine, messages);
            Assert.Equal(operations, Phone.App.Operations);

            messages = MessagesOf(() => Phone.Find<Slider>("DifficultySlider").Value = 3);
            // Slider value 1 is Difficulty 0: the app keeps the slider value minus one, as 3 gives
            // 2 in the paid test.
            Assert.Equal(1, Phone.Find<Slider>("DifficultySlider").Value);
            Assert.Single(Regex.Matches(messages, "MessageBox: You have to buy full version to change options."));
            Assert.Equal(0, Phone.App.Difficulty);
            Assert.Equal("Difficulty: 1", Phone.Text("Difficulty"));

            Phone.Find<CheckBox>("Sounds").OnClick();
            Assert.False(Phone.App.Sounds);
            Phone.Find<CheckBox>("Sounds").OnClick();
            Assert.True(Phone.App.Sounds);
        }

        [Fact]
        public void PaidChangesAreKeptAndShownWhenOptionsOpensAgain()
        {
            LicenseInformation.SetTrialForTests(false);
            try
            {
                Phone.Open("OptionsButton");
                Phone.Find<CheckBox>("Power").OnClick();
                // Power is index 4; Addidtion, Substitution and Multiplication are indexes 0 to 2,
                // as the final assertion and the finally block show.
                Assert.True(Phone.App.Operations[4]);
                Phone.Find<Slider>("DifficultySlider").Value = 3;
                Assert.Equal(2, Phone.App.Difficulty);
                Assert.Equal("Difficulty: 3", Phone.Text("Difficulty"));
                Phone.Find<Slider>("CounterSlider").Value = 10;
                Assert.Equal(10, Phone.App.Counter);
                Assert.Equal("Number of puzzles: 10", Phone.Text("Counter"));

                Phone.Open("OptionsButton");
                Assert.True(Phone.Find<CheckBox>("Power").IsChecked);
                Assert.Equal(3, Phone.Find<Slider>("DifficultySlider").Value);
                Assert.Equal("Difficulty: 3", Phone.Text("Difficulty"));
                Assert.Equal(10, Phone.Find<Slider>("CounterSlider").Value);
                Assert.Equal("Number of puzzles: 10", Phone.Text("Counter"));
                Phone.Find<CheckBox>("Power").OnClick();
                Assert.False(Phone.App.Operations[4]);

                Phone.Find<CheckBox>("Addidtion").OnClick();
                Phone.Find<CheckBox>("Substitution").OnClick();
                // With Addidtion, Substitution and Power off, Multiplication is the last operation
                // on, so unticking it is refused: it stays checked and a message is shown.
                string messages = MessagesOf(() => Phone.Find<CheckBox>("Multiplication").OnClick());
                Assert.True(Phone.Find<CheckBox>("Multiplication").IsChecked);
                Assert.Equal(new[] { false, false, true, false, false, false }, Phone.App.Operations);
                Assert.Equal("MessageBox: You have to choose at least one operation." + Environment.NewLine, messages);
            }
            finally
            {
                LicenseInformation.SetTrialForTests(true);
                Phone.App.Operations[4] = false;
                Phone.App.Operations[0] = Phone.App.Operations[1] = Phone.App.Operations[2] = true;
                Phone.App.Difficulty = 0;
                Phone.App.Counter = 5;
            }
        }
    }
}
