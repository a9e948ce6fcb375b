/*
 * Checks the Puzzle generator. Each newPuzzle call writes the question into a string and returns
 * its answer, and Next confirms that answer against Phone.Solve before splitting the text into
 * tokens. One test turns on a single operation at a time for several difficulties and checks the
 * operands and answers over 300 puzzles. The other checks the order in which the enabled
 * operations are used.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Mathematical_Quiz;
using Xunit;

namespace MathematicalQuiz.Tests
{
    public class PuzzleTests
    {
        private static string[] Next(Puzzle puzzle, out int answer)
        {
            string text = null;
            answer = puzzle.newPuzzle(ref text);
            Assert.Equal(Phone.Solve(text), answer);
            // "12 + 7 = " yields ["12","+","7"], and "sqrt[2](49) = " yields ["sqrt","2","49"], so
            // a root's degree lands in t[1] and its radicand in t[2].
            return Regex.Matches(text, @"\d+|[-+*/^]|sqrt").Select(m => m.Value).ToArray();
        }

        [Theory]
        [InlineData(0)]
        [InlineData(2)]
        [InlineData(3)]
        [InlineData(4)]
        public void EachOperationAloneAsksWhatItAnswersWithinItsRanges(int difficulty)
        {
            // For difficulty 2, hundreds is 10000 and tens is 1000.
            int hundreds = 100 * (int)Math.Pow(10, difficulty), tens = 10 * (int)Math.Pow(10, difficulty);
            // small is 10·2^difficulty, e.g. 40 at difficulty 2, and the exponent bound is never
            // below 2, e.g. 3 at difficulty 2.
            int small = 10 << difficulty, maxExponent = Math.Max(2, difficulty + 1);
            for (int operation = 0; operation < 6; ++operation)
            {
                bool[] operations = new bool[6];
                operations[operation] = true;
                Puzzle puzzle = new Puzzle(operations, difficulty);
                for (int i = 0; i < 300; ++i)
                {
                    string[] t = Next(puzzle, out int answer);
                    string symbol = t[0] == "sqrt" ? "sqrt" : t[1];
                    Assert.Equal(new[] { "+", "-", "*", "/", "^", "sqrt" }[operation], symbol);
                    int a = int.Parse(t[0] == "sqrt" ? t[1] : t[0]), b = int.Parse(t[2]);
                    switch (symbol)
                    {
                        case "+":
                            Assert.InRange(a, 0, hundreds - 1);
                            Assert.InRange(b, 0, hundreds - 1);
                            break;
                        case "-":
                            Assert.InRange(a, 0, hundreds - 1);
                            // The subtrahend stays below the minuend, unless it is zero.
                            Assert.True(b < a || b == 0, string.Join(" ", t));
                            break;
                        case "*":
                            Assert.InRange(a, 0, small - 1);
                            Assert.InRange(b, 0, small - 1);
                            break;
                        case "/":
                            Assert.InRange(b, 1, small - 1);
                            Assert.InRange(answer, 0, tens - 1);
                            // Division is exact: the dividend is the answer times the divisor.
                            Assert.Equal(a, answer * b);
                            break;
                        case "^":
                            Assert.InRange(a, 1, small - 1);
                            Assert.InRange(b, 2, maxExponent);
                            break;
                        default:
                            Assert.InRange(a, 2, maxExponent);
                            Assert.InRange(answer, 1, small - 1);
                            // The radicand is exactly the answer raised to the degree, e.g.
                            // sqrt[3](27) has answer 3.
                            Assert.Equal(Math.Pow(answer, a), b);
                            break;
                    }
                }
            }
        }

        [Fact]
        public void OperationsAreTakenInTurnSkippingThoseThatAreOff()
        {
            Puzzle puzzle = new Puzzle(new[] { true, false, false, true, false, true }, 1);
            string[] symbols = Enumerable.Range(0, 6).Select(i => Next(puzzle, out _)).Select(t => t[0] == "sqrt" ? "sqrt" : t[1]).ToArray();
            // Addition, division and root are on. The sequence starts at division rather than
            // addition and repeats every three puzzles.
            Assert.Equal(new[] { "/", "sqrt", "+", "/", "sqrt", "+" }, symbols);
        }
    }
}
