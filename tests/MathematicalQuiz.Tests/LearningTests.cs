/*
 * Runs the one-player learning page: a right answer scores a point, shows Good! and deals a new
 * puzzle with an empty entry; a wrong one takes the point back and shows the right result; Clear
 * empties what the keypad typed.
 */
using Xunit;

namespace MathematicalQuiz.Tests
{
    public class LearningTests
    {
        [Fact]
        public void RightAndWrongAnswersScoreAndClearEmptiesTheEntry()
        {
            Assert.True(Phone.App.Sounds);
            Phone.Open("LearningButton");

            string puzzle = Phone.Text("Puzzle1");
            Phone.Answer("Keyboard1", Phone.Solve(puzzle));
            Assert.Equal("Points: 1", Phone.Text("Points1"));
            Assert.Equal("Good!", Phone.Text("Info1"));
            Assert.NotEqual(puzzle, Phone.Text("Puzzle1"));
            Assert.Equal("", Phone.Text("Res1"));

            int answer = Phone.Solve(Phone.Text("Puzzle1"));
            Phone.Answer("Keyboard1", answer + 1);
            Assert.Equal("Points: 0", Phone.Text("Points1"));
            Assert.Equal(answer.ToString(), Phone.Text("Info1"));

            Phone.Key("Keyboard1", "7");
            Assert.Equal("7", Phone.Text("Res1"));
            Phone.Key("Keyboard1", "Clear");
            Assert.Equal("", Phone.Text("Res1"));
        }
    }
}
