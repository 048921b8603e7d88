/*
 * Writes one info line and one error with an exception through the static Log facade, then looks
 * through each .log file in ConfigHelper.LogsDirectory for both GUID markers. Passing shows that
 * the default configuration sends both levels, the exception message included, to files in that
 * folder.
 */
using System;
using System.IO;
using System.Linq;
using ALRITRA.Frameworks.Core.Configuration;
using ALRITRA.Frameworks.Core.Logging;
using Xunit;

namespace Tests
{
    public class LoggingTests
    {
        /// <summary>
        /// The logs folder comes from EVMEVIA_LOGS_DIR, set for the test run in Tests.csproj.
        /// </summary>
        [Fact]
        public void InfoLineLandsInTheLogFileThroughDefaultConfiguration()
        {
            var marker = "logging test " + Guid.NewGuid();
            Log.Info("{0}", marker);
            var failure = "logging failure " + Guid.NewGuid();
            Log.Error("logging test error", new InvalidOperationException(failure));
            Assert.Contains(Directory.GetFiles(ConfigHelper.LogsDirectory, "*.log"), path =>
            {
                // FileShare.ReadWrite lets the test open a log file that the logger still holds
                // open for writing.
                using (var reader = new StreamReader(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    var text = reader.ReadToEnd();
                    return text.Contains(marker) && text.Contains(failure);
                }
            });
        }
    }
}
