/*
 * Runs Rhino.Program.Main in-process by redirecting Console input and output, then returns the
 * non-empty printed lines. Each case checks that a plug-in prints its load message on first use,
 * before the result line. When both plug-ins list the .dup extension, a bare Import takes the
 * first matching menu entry, while an explicit number picks the other one.
 */
using System;
using System.IO;
using Xunit;

namespace Tests;

// Runs the Rhino stand-in with both plug-ins; it prints the eight menu lines first.
public class ImportTests
{
    private static string[] Run(params string[] commands)
    {
        var output = new StringWriter();
        Console.SetIn(new StringReader(string.Join("\n", commands)));
        Console.SetOut(output);
        Rhino.Program.Main(new[] { "FileImportPlugins.dll", "CSProjectTemplate1_file_import_plug_in_1.dll" });
        return output.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
    }

    [Theory]
    [InlineData("Import a.super", "Loaded FileImportPluginsPlugIn", "PLUGIN-1: a.super: Expected 0, got 0")]
    [InlineData("Import b.less", "Loaded CSProjectTemplate1PlugIn", "PLUGIN-2: b.less: Expected 2, got 2")]
    [InlineData("FileImportPluginsCommand", "Loaded FileImportPluginsPlugIn", "FileImportPluginsCommand: Success")]
    [InlineData("Import x.txt 1", "Loaded FileImportPluginsPlugIn", "Unable to import x.txt")]
    public void PlugInLoadsWhenNeededThenRuns(string command, string loaded, string printed)
    {
        Assert.Equal(new[] { loaded, printed }, Run(command)[8..]);
    }

    [Fact]
    public void SharedTypeGoesToTheChosenPlugIn()
    {
        // The slice starts at 7 so that it keeps the eighth menu line, which shows that number 8
        // is the .dup entry registered by the second plug-in.
        Assert.Equal(new[]
        {
            "8 My duplicate File (*.dup)",
            "Loaded FileImportPluginsPlugIn", "PLUGIN-1: c.dup: Expected 1, got 1",
            "Loaded CSProjectTemplate1PlugIn", "PLUGIN-2: c.dup: Expected 3, got 3",
        }, Run("Import c.dup", "Import c.dup 8")[7..]);
    }
}
