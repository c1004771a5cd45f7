/*
 * Launches the built game as its own process with a separate XDG data directory, finds its window
 * with xdotool, focuses it and sends Escape. It then expects the process to exit within twenty
 * seconds with code zero and no "Exception" text on standard error; Run executes each xdotool
 * command and returns its trimmed output.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Doodle.Tests
{
    /// <summary>
    /// Starts the program as a user does (the host example calls Activity1) and closes it with
    /// Escape on the menu.
    /// </summary>
    [Collection("game")]
    public class StartTests
    {
        static string Run(string file, string arguments)
        {
            using var process = Process.Start(new ProcessStartInfo(file, arguments) { RedirectStandardOutput = true });
            // Reads all output before waiting for exit, so Run returns once the command closes its
            // output.
            string output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            return output.Trim();
        }

        [Fact]
        public void TheHostStartsTheMenuThroughActivity1AndEscapeEndsTheLifecycle()
        {
            var start = new ProcessStartInfo("dotnet", "Doodle.dll")
            {
                WorkingDirectory = AppContext.BaseDirectory,
                RedirectStandardError = true,
                RedirectStandardOutput = true,
            };
            // Points the game's data directory at a host subfolder of GameDriver.DataHome.
            start.Environment["XDG_DATA_HOME"] = Path.Combine(GameDriver.DataHome, "host");
            using var game = Process.Start(start);

            // The --sync option blocks until a window owned by the game's process exists; only the
            // first listed window id is used.
            string window = Run("xdotool", "search --sync --pid " + game.Id).Split('\n')[0];
            game.WaitForExit(3000);
            Run("xdotool", "windowfocus --sync " + window);
            // Holds Escape for 0.2 seconds between key down and key up.
            Run("xdotool", "keydown Escape sleep 0.2 keyup Escape");

            Assert.True(game.WaitForExit(20000), "the game window did not close");
            string errors = game.StandardError.ReadToEnd();
            Assert.Equal(0, game.ExitCode);
            Assert.DoesNotContain("Exception", errors);
        }
    }
}
