using System;

// Builds the level given (0 if none) and reads commands, one a line, until the end of input.
var host = new Host (Console.Out);
host.Start (args.Length > 0 ? int.Parse (args [0]) : 0);
string line;
while ((line = Console.ReadLine ()) != null) {
	host.Run (line);
}
