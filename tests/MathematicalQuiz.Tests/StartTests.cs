/*
 * Runs Phone.dll in its own dotnet process, types keys into its standard input, and checks the
 * printed screens and the exit code.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace MathematicalQuiz.Tests
{
    public class StartTests
    {
        // The phone in its own process, as the README starts it: the menu, Options, Back twice.
        [Fact]
        public void PhoneOpensTheManifestsStartPageAndBackOnItExits()
        {
            ProcessStartInfo start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Phone.dll"))
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
            };
            using Process phone = Process.Start(start);
            // "3" picks Options from the menu, the first "back" returns to the menu, and the
            // second "back" leaves the start page.
            phone.StandardInput.Write("3\nback\nback\n");
            // Closing input before reading means the process sees the end of its keys rather than
            // waiting for more.
            phone.StandardInput.Close();
            string screen = phone.StandardOutput.ReadToEnd();
            phone.WaitForExit();

            string menu = "MATHEMATICAL QUIZ\nmenu\n[1] Game [2] Learning [3] Options [4] Instruction\n> ";
            Assert.StartsWith(menu + "MATHEMATICAL QUIZ\noptions\n[1] [x] Addition\n", screen);
            // The last options lines are followed directly by the menu, which shows that the first
            // "back" returned there.
            Assert.Contains("[7] DifficultySlider = 1\nNumber of puzzles: 5\n[8] CounterSlider = 5\n[9] [x] Sounds\n> " + menu, screen);
            Assert.Equal(0, phone.ExitCode);
        }
    }
}
