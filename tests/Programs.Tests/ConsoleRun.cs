using System.Reflection;

// Both console programs write to the one Console, so no two tests run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class ConsoleRun
{
    // Runs the Main of the named program's assembly with the lines as standard input and returns what it printed.
    public static string Run(string assembly, params object[] lines)
    {
        TextReader stdin = Console.In;
        TextWriter stdout = Console.Out;
        var output = new StringWriter();
        Console.SetIn(new StringReader(string.Join("\n", lines) + "\n"));
        Console.SetOut(output);
        try
        {
            Assembly.Load(assembly).EntryPoint!.Invoke(null, new object[] { Array.Empty<string>() });
        }
        finally
        {
            Console.SetIn(stdin);
            Console.SetOut(stdout);
        }
        return output.ToString();
    }
}
