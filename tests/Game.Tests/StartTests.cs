using System;
using System.IO;
using Xunit;

public class StartTests : Play
{
    [Fact]
    public void TheStartLoadsTheMenuAndAnswersItsCommands()
    {
        TextReader oldIn = Console.In;
        TextWriter oldOut = Console.Out;
        StringWriter output = new StringWriter();
        try
        {
            Console.SetIn(new StringReader("screen\nwait 1\nbogus\nquit\nscreen\n"));
            Console.SetOut(output);
            Assert.Equal(0, Program.Main(new string[0]));
        }
        finally
        {
            Console.SetIn(oldIn);
            Console.SetOut(oldOut);
        }
        string text = output.ToString();
        Assert.Contains("[scene Menu]", text);
        Assert.Contains("unknown command bogus", text);
        // Nothing runs after quit: the screen is shown once.
        Assert.Equal(2, text.Split("[scene Menu]").Length);
    }
}
