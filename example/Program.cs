using System;

// Plays one level (1 to 10, default 1) from input lines, one status line after each.
int level = 1;
if (args.Length > 0 && !(int.TryParse(args[0], out level) && level >= 1 && level <= 10))
{
    Console.Error.WriteLine("usage: Example [LEVEL 1-10] < input");
    return 2;
}
var player = new Player(level);
Console.WriteLine(player.Status());
string line;
while ((line = Console.ReadLine()) != null)
{
    player.Run(line);
    Console.WriteLine(player.Status());
}
return 0;
