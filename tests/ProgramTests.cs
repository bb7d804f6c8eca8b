/*
 * Runs the wsprMsgConv program's entry point in-process on temporary input files and checks its
 * console output: bytes for a 162-symbol block, the usage line with no argument, nothing for a
 * wrong symbol count, and which digits count as block symbols.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;

public class ProgramTests
{
    // Symbols 3 3 0 2 (0xf2), 156 zeros (39 bytes of 0x0), then 1 2 padded with 0 0 (0x60).
    static readonly string Block = "3 3 0 2\n" + string.Concat(Enumerable.Repeat("0 ", 156)) + "\n1 2\n";
    /// <summary>
    /// At two bits per symbol, 162 symbols fill 40.5 bytes, so the output has 41 bytes.
    /// </summary>
    static readonly string Expected = "0xf2, " + string.Concat(Enumerable.Repeat("0x0, ", 39)) + "0x60, ";

    static string Run(params string[] args)
    {
        var output = new StringWriter();
        Console.SetOut(output);
        // The args array is wrapped in an object[] so that Invoke passes it as the entry point's
        // single string[] parameter.
        Assembly.Load("wsprMsgConv").EntryPoint!.Invoke(null, new object[] { args });
        return output.ToString();
    }

    static string Input(string text)
    {
        string path = Path.GetTempFileName();
        File.WriteAllText(path, text);
        return path;
    }

    [Fact]
    public void ConvertPrints41Bytes() => Assert.Equal(Expected, Run(Input("Channel symbols:\n" + Block)));

    [Fact]
    public void NoArgumentPrintsUsage() =>
        Assert.Equal("Enter filename of file (output of WSPRcode.exe)" + Environment.NewLine, Run());

    [Fact]
    public void Not162SymbolsPrintsNothing() => Assert.Equal("", Run(Input("Channel symbols:\n" + Block.Substring(2))));

    [Theory]
    [InlineData("Message: 12 3\nChannel symbols: 1 2\n{0}")] // digits on and before the heading
    [InlineData("Channel symbols:\n{0}\n1 2 3\n")] // a blank line ends the block
    [InlineData("Channel symbols:\n{0}4 5 6 7 8 9\n")] // only digits 0 to 3 are symbols
    public void OnlyBlockSymbolsCount(string layout) =>
        Assert.Equal(Expected, Run(Input(string.Format(layout, Block))));
}
