/*
 * Plays a two-player game to its end: five answers alternate between the two keyboards, a right
 * answer adds a point and a wrong one takes one away, and after the last puzzle both players must
 * press OK before a new game starts from zero.
 */
using Xunit;

namespace MathematicalQuiz.Tests
{
    public class GameTests
    {
        [Fact]
        public void AGameAsksItsNumberOfPuzzlesThenBothPlayersStartANewOne()
        {
            Phone.Open("GameButton");
            // Player, right answer?, then the points of player 1 and player 2.
            var answers = new[] { (1, true, 1, 0), (2, false, 1, -1), (1, true, 2, -1), (2, true, 2, 0), (1, false, 1, 0) };
            foreach (var (player, right, points1, points2) in answers)
            {
                string puzzle = Phone.Text("Puzzle1");
                Assert.Equal(puzzle, Phone.Text("Puzzle2"));
                int answer = Phone.Solve(puzzle);
                Phone.Answer("Keyboard" + player, right ? answer : answer + 1);
                Assert.Equal("Points: " + points1, Phone.Text("Points1"));
                Assert.Equal("Points: " + points2, Phone.Text("Points2"));
            }
            Assert.Equal("You won!", Phone.Text("Puzzle1"));
            Assert.Equal("You lost!", Phone.Text("Puzzle2"));

            Phone.Key("Keyboard2", "OK");
            Assert.Equal("Ready!", Phone.Text("Res2"));
            Assert.Equal("You won!", Phone.Text("Puzzle1"));

            Phone.Key("Keyboard1", "OK");
            Assert.Equal("Points: 0", Phone.Text("Points1"));
            Assert.Equal("Points: 0", Phone.Text("Points2"));
            Assert.Equal(Phone.Solve(Phone.Text("Puzzle1")), Phone.Solve(Phone.Text("Puzzle2")));
        }
    }
}
