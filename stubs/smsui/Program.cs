// Stand-in for the phone's SMS composer, smsui.exe (not part of the SDK): it shows the user the
// number and the text it was started with, as its screen would. "-n NUMBER▓TEXT" opens a new
// message to NUMBER holding TEXT.
using System;
using System.Text;

static class Program
{
    static int Main(string[] args)
    {
        Console.OutputEncoding = new UTF8Encoding(false);
        string line = string.Join(" ", args);
        if (!line.StartsWith("-n "))
        {
            Console.WriteLine("smsui: " + line);
            return 1;
        }
        string[] parts = line.Substring(3).Split(new[] { '▓' }, 2);
        Console.WriteLine("smsui: new message to " + parts[0] + ": " + (parts.Length > 1 ? parts[1] : string.Empty));
        return 0;
    }
}
