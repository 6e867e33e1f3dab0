/*
 * Calls writeFileFromString twice, once per case. It first writes over an existing, longer file
 * and expects exactly the new text plus NewLine, with no leftover tail. It then writes into a
 * missing folder with Console.Out redirected, and expects a "writeFile problem:" message instead
 * of an exception.
 */
using System.IO;
using Xunit;

namespace SetPath.Tests
{
    public class WriteFileFromStringTests
    {
        [Fact]
        public void WritesContentsWithLineEndReplacingTheFileAndReportsProblemsWithoutThrowing()
        {
            var installer = new Installer1();
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            try
            {
                string file = Path.Combine(folder, "out.txt");
                File.WriteAllText(file, "what the file held before, longer than the new contents");
                installer.writeFileFromString(file, "new contents");
                Assert.Equal("new contents" + System.Environment.NewLine, File.ReadAllText(file));

                var console = new StringWriter();
                var previous = System.Console.Out;
                System.Console.SetOut(console);
                try
                {
                    installer.writeFileFromString(Path.Combine(folder, "missing", "out.txt"), "x");
                }
                finally
                {
                    // Restoring in finally keeps later output off the captured writer even if the
                    // call throws.
                    System.Console.SetOut(previous);
                }
                // \S requires some detail after the prefix.
                Assert.Matches(@"^writeFile problem: \S", console.ToString());
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
