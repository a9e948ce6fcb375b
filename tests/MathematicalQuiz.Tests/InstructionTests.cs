/*
 * Checks that the instruction page's ContentPanel grid holds exactly one TextBlock, and that its
 * text covers the Game, Learning and Options sections.
 */
using System.Linq;
using System.Windows.Controls;
using Xunit;

namespace MathematicalQuiz.Tests
{
    public class InstructionTests
    {
        [Fact]
        public void InstructionPageExplainsGameLearningAndOptions()
        {
            Phone.Open("InstructionButton");
            string text = Phone.Find<Grid>("ContentPanel").Children.OfType<TextBlock>().Single().Text;
            Assert.Contains("Game:", text);
            Assert.Contains("Learning:", text);
            Assert.Contains("Options:", text);
        }
    }
}
