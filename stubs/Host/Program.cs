// Stands in for the Android head: starts the app, prints the screen after each step, and reads
// one command a line: tap TEXT, type TEXT, slide SECONDS, scan CODE, wait SECONDS.
using System;
using System.Globalization;
using SignLexicon.Host;

var phone = Phone.Start();
Console.Write(phone.Screen);

string line;
while ((line = Console.ReadLine()) != null)
{
    string[] words = line.Trim().Split(' ', 2);
    string argument = words.Length > 1 ? words[1] : string.Empty;
    try
    {
        switch (words[0])
        {
            case "tap":
                phone.Tap(argument);
                break;
            case "type":
                phone.Type(argument);
                break;
            case "slide":
                phone.Slide(double.Parse(argument, CultureInfo.InvariantCulture));
                break;
            case "scan":
                phone.Scan(argument);
                break;
            case "wait":
                phone.Wait(TimeSpan.FromSeconds(double.Parse(argument, CultureInfo.InvariantCulture)));
                break;
            default:
                Console.WriteLine("commands: tap TEXT, type TEXT, slide SECONDS, scan CODE, wait SECONDS");
                continue;
        }
    }
    catch (InvalidOperationException e)
    {
        Console.WriteLine(e.Message);
        continue;
    }

    Console.WriteLine("--- " + line);
    Console.Write(phone.Screen);
}
