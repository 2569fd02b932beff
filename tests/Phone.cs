using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using Xunit;

namespace QuickSms.Tests
{
    /// <summary>
    /// Runs the app on the phone stand-in, as `dotnet run --project example` does, with the
    /// device's commands on standard input, and returns every screen it printed. Each run is one
    /// start of the app; runs that share a phone share its storage.
    /// </summary>
    public class Phone
    {
        private readonly string storage = Path.Combine(Path.GetTempPath(), "quicksms-test-" + Guid.NewGuid());

        public string Theme = "dark";

        public string Run(string commands, string address = null)
        {
            var start = new ProcessStartInfo("dotnet")
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                StandardInputEncoding = new UTF8Encoding(false),
                StandardOutputEncoding = Encoding.UTF8,
            };
            start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "example.dll"));
            if (address != null)
                start.ArgumentList.Add(address);
            start.Environment["PHONE_STORAGE"] = storage;
            start.Environment["PHONE_THEME"] = Theme;
            using var app = Process.Start(start);
            app.StandardInput.Write(commands.Replace("\r", "") + "\nquit\n");
            app.StandardInput.Close();
            string screens = app.StandardOutput.ReadToEnd();
            app.WaitForExit();
            Assert.Equal(0, app.ExitCode);
            return screens;
        }

        /// <summary>
        /// The screen shown after the last command.
        /// </summary>
        public static string Last(string screens) => screens.Substring(screens.LastIndexOf("== "));

        /// <summary>
        /// Each part shows in the screens after the one before it.
        /// </summary>
        public static void InOrder(string screens, params string[] parts)
        {
            int at = 0;
            foreach (string part in parts)
            {
                int found = screens.IndexOf(part, at, StringComparison.Ordinal);
                Assert.True(found >= 0, $"'{part}' is not shown after position {at} in:\n{screens}");
                at = found + part.Length;
            }
        }
    }
}
