/*
 * Checks that CommandLineParser splits a line at spaces while double quotes keep a spaced argument
 * whole, gives an empty string for an index past the last argument, finds and reads options, and
 * drops them on the next parse.
 */
using WelvoNor;
using Xunit;

namespace Backend.Tests.App
{
    public class CommandLineParserTests
    {
        [Fact]
        public void SplitsQuotedArgumentsAndReadsOptions()
        {
            var parser = new CommandLineParser();
            parser.ParseCommandLine("rename \"my file.txt\" new.txt --saveprofile --sitename home");

            Assert.Equal("rename", parser.GetArg(0));
            Assert.Equal("my file.txt", parser.GetArg(1));
            Assert.Equal("new.txt", parser.GetArg(2));
            Assert.Equal(string.Empty, parser.GetArg(7));
            Assert.True(parser.HasOption("--saveprofile"));
            Assert.True(parser.GetOption("--sitename", out string site));
            Assert.Equal("home", site);
        }

        [Fact]
        public void EachLineStartsWithoutTheOptionsOfTheLastOne()
        {
            var parser = new CommandLineParser();
            parser.ParseCommandLine("open site --saveprofile");
            // Parsing the same line twice still leaves --saveprofile set, so a repeated option or
            // repeated parse does not clear it.
            parser.ParseCommandLine("open site --saveprofile");
            Assert.True(parser.HasOption("--saveprofile"));

            parser.ParseCommandLine("dir");
            Assert.False(parser.HasOption("--saveprofile"));
        }
    }
}
